/*
 * Modal window that shows a bug summary beside a resource image, with the details in a multiline
 * text box. Send closes it with DialogResult.OK and Close with DialogResult.Abort, and the caller
 * acts on the result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Components;

namespace Zallanex.OFS.OFSC.GUI.Dialogs
{
	public class BugDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picBug;
		private System.Windows.Forms.TextBox txtBugInfo;
		private System.Windows.Forms.Label lblBugInfo;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnSend;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BugDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Chains to the default constructor so the controls exist before the two texts are
		/// assigned.
		/// </summary>
		public BugDialog(string bugInfo, string detail)
			: this()
		{
			lblBugInfo.Text = bugInfo;
			txtBugInfo.Text = detail;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components held in the container are released only on explicit disposal, not from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BugDialog));
			this.picBug = new System.Windows.Forms.PictureBox();
			this.txtBugInfo = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSend = new System.Windows.Forms.Button();
			this.lblBugInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// picBug
			// 
			this.picBug.Image = ((System.Drawing.Image)(resources.GetObject("picBug.Image")));
			this.picBug.Location = new System.Drawing.Point(8, 16);
			this.picBug.Name = "picBug";
			this.picBug.Size = new System.Drawing.Size(79, 77);
			this.picBug.TabIndex = 0;
			this.picBug.TabStop = false;
			// 
			// txtBugInfo
			// 
			this.txtBugInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBugInfo.Location = new System.Drawing.Point(8, 112);
			this.txtBugInfo.Multiline = true;
			this.txtBugInfo.Name = "txtBugInfo";
			this.txtBugInfo.Size = new System.Drawing.Size(528, 128);
			this.txtBugInfo.TabIndex = 1;
			this.txtBugInfo.Text = "";
			// 
			// btnClose
			// 
			this.btnClose.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.btnClose.Location = new System.Drawing.Point(456, 248);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "&Close";
			// 
			// btnSend
			// 
			this.btnSend.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSend.Location = new System.Drawing.Point(368, 248);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(80, 24);
			this.btnSend.TabIndex = 3;
			this.btnSend.Text = "Send";
			// 
			// lblBugInfo
			// 
			this.lblBugInfo.Location = new System.Drawing.Point(104, 24);
			this.lblBugInfo.Name = "lblBugInfo";
			this.lblBugInfo.Size = new System.Drawing.Size(432, 64);
			this.lblBugInfo.TabIndex = 4;
			// 
			// BugDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(544, 279);
			this.Controls.Add(this.lblBugInfo);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtBugInfo);
			this.Controls.Add(this.picBug);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BugDialog";
			this.Text = " OFS Configuration Tool";
			this.Load += new System.EventHandler(this.BugDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void BugDialog_Load(object sender, System.EventArgs e)
		{
		}
	}
}
