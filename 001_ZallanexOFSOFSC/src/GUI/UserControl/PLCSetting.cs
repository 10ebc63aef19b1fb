using System;
using System.Windows.Forms;

namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	/// <summary>
	/// Summary description for PLCSetting.
	/// </summary>
	public class PLCSetting : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		
		public PLCDynamicConsistency plcDynamicConsistency1;
		public PLCProjectFilesOptions plcProjectFilesOptions1;
		private System.ComponentModel.Container components;
        
		/// <summary>
		/// A NullReferenceException during construction is caught and dropped, so the control can
		/// come up only partly built.
		/// </summary>
		public PLCSetting()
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
            this.plcProjectFilesOptions1 = new Zallanex.OFS.OFSC.GUI.UserControl.PLCProjectFilesOptions();
            this.plcDynamicConsistency1 = new Zallanex.OFS.OFSC.GUI.UserControl.PLCDynamicConsistency();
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
            this.panel1.Size = new System.Drawing.Size(800, 120);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.plcProjectFilesOptions1);
            this.panel2.Controls.Add(this.plcDynamicConsistency1);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 120);
            this.panel2.TabIndex = 1;
            // 
            // plcProjectFilesOptions1
            // 
            this.plcProjectFilesOptions1.Dock = System.Windows.Forms.DockStyle.Top;
            this.plcProjectFilesOptions1.Location = new System.Drawing.Point(0, 48);
            this.plcProjectFilesOptions1.Name = "plcProjectFilesOptions1";
            this.plcProjectFilesOptions1.Size = new System.Drawing.Size(800, 72);
            this.plcProjectFilesOptions1.TabIndex = 1;
            // 
            // plcDynamicConsistency1
            // 
            this.plcDynamicConsistency1.Dock = System.Windows.Forms.DockStyle.Top;
            this.plcDynamicConsistency1.Location = new System.Drawing.Point(0, 0);
            this.plcDynamicConsistency1.Name = "plcDynamicConsistency1";
            this.plcDynamicConsistency1.Size = new System.Drawing.Size(800, 48);
            this.plcDynamicConsistency1.TabIndex = 0;
            // 
            // PLCSetting
            // 
            this.Controls.Add(this.panel1);
            this.Name = "PLCSetting";
            this.Size = new System.Drawing.Size(800, 120);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
		}
	}
}
