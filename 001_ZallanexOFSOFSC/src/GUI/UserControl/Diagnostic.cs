/*
 * Hosts the two diagnostic views, a log trace view above a server mode view, stacked at the top of
 * an 800 by 200 control.
 */
using System;
using System.Windows.Forms;

namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	/// <summary>
	/// Summary description for Diagnostic.
	/// </summary>
	public class Diagnostic : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		
		public DiagnosticServerMode diagnosticServerMode1;
		public DiagnosticLogTrace diagnosticLogTrace1;
		private System.ComponentModel.Container components;
        
		public Diagnostic()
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
		/// <summary>
		/// Both child views dock to the top, so the log trace (152 high) and the server mode view
		/// (48 high) stack to fill the 200-pixel panel.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.diagnosticServerMode1 = new Zallanex.OFS.OFSC.GUI.UserControl.DiagnosticServerMode();
            this.diagnosticLogTrace1 = new Zallanex.OFS.OFSC.GUI.UserControl.DiagnosticLogTrace();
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
            this.panel1.Size = new System.Drawing.Size(800, 200);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.diagnosticServerMode1);
            this.panel2.Controls.Add(this.diagnosticLogTrace1);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 200);
            this.panel2.TabIndex = 1;
            // 
            // diagnosticServerMode1
            // 
            this.diagnosticServerMode1.Dock = System.Windows.Forms.DockStyle.Top;
            this.diagnosticServerMode1.Location = new System.Drawing.Point(0, 152);
            this.diagnosticServerMode1.Name = "diagnosticServerMode1";
            this.diagnosticServerMode1.Size = new System.Drawing.Size(800, 48);
            this.diagnosticServerMode1.TabIndex = 1;
            // 
            // diagnosticLogTrace1
            // 
            this.diagnosticLogTrace1.Dock = System.Windows.Forms.DockStyle.Top;
            this.diagnosticLogTrace1.Location = new System.Drawing.Point(0, 0);
            this.diagnosticLogTrace1.Name = "diagnosticLogTrace1";
            this.diagnosticLogTrace1.Size = new System.Drawing.Size(800, 152);
            this.diagnosticLogTrace1.TabIndex = 0;
            // 
            // Diagnostic
            // 
            this.Controls.Add(this.panel1);
            this.Name = "Diagnostic";
            this.Size = new System.Drawing.Size(800, 200);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
		}
	}
}
