using System;
using System.Windows.Forms;

namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	/// <summary>
	/// Summary description for Options.
	/// </summary>
	public class Options : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		
		public OptionsFeatures optionsFeatures1;
		public OptionsServerShutdown optionsServerShutdown1;
		private System.ComponentModel.Container components;
        
		/// <summary>
		/// A NullReferenceException during construction is caught and dropped, so the control can
		/// come up only partly built.
		/// </summary>
		public Options()
		{
			try
			{
				InitializeComponent();


			}
			catch(NullReferenceException nullException)
			{
				string errMsg = nullException.Message;
			}
		}

		/// <summary> 
		/// Override dispose to free resources
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.optionsServerShutdown1 = new Zallanex.OFS.OFSC.GUI.UserControl.OptionsServerShutdown();
            this.optionsFeatures1 = new Zallanex.OFS.OFSC.GUI.UserControl.OptionsFeatures();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 177);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.optionsServerShutdown1);
            this.panel2.Controls.Add(this.optionsFeatures1);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 177);
            this.panel2.TabIndex = 1;
            // 
            // optionsServerShutdown1
            // 
            this.optionsServerShutdown1.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionsServerShutdown1.Location = new System.Drawing.Point(0, 105);
            this.optionsServerShutdown1.Name = "optionsServerShutdown1";
            this.optionsServerShutdown1.Size = new System.Drawing.Size(800, 72);
            this.optionsServerShutdown1.TabIndex = 1;
            // 
            // optionsFeatures1
            // 
            this.optionsFeatures1.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionsFeatures1.Location = new System.Drawing.Point(0, 0);
            this.optionsFeatures1.Name = "optionsFeatures1";
            this.optionsFeatures1.Size = new System.Drawing.Size(800, 105);
            this.optionsFeatures1.TabIndex = 0;
            // 
            // Options
            // 
            this.Controls.Add(this.panel1);
            this.Name = "Options";
            this.Size = new System.Drawing.Size(800, 177);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
		}
	}
}
