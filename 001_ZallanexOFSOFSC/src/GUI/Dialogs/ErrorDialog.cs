/*
 * Modal form that lists ErrorInfo entries as InformationPanels in a PanelHolder. Close returns
 * Cancel, and Continue returns OK. Clicking an entry's link returns Retry and puts the number from
 * the link's Tag into SelectedLink. Continue is hidden as soon as any entry is not a Warning, so
 * the user can continue only when every entry is a warning. InitializeUI runs after
 * InitializeComponent so that resource strings replace the designer's default texts.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Zallanex.Windows.Forms;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Resource;


namespace Zallanex.OFS.OFSC.GUI.Dialogs
{
	/// <summary>
	/// Summary description for ErrorDialog.
	/// </summary>
	public class ErrorDialog : System.Windows.Forms.Form
	{
		private Zallanex.Windows.Forms.PanelHolder panelHolder1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnContinue;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set only by LinkControl_Click. It stays 0 if no link was clicked or the link's Tag could
		/// not be parsed.
		/// </summary>
		private int selectedLink;
		public ErrorDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeUI();			
		}
		private void InitializeUI()
		{
			IResourceService resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
			this.Text = resService.GetString("ErrorMessage.Text");
			this.btnContinue.Text = resService.GetString("ErrorMessage.buttonContinue");
			this.btnCancel.Text = resService.GetString("ErrorMessage.buttonCancel");
		}

		public int SelectedLink
		{ 
			get
			{
				return this.selectedLink;
			}
		}
		/// <summary>
		/// Every element of errorList must be an ErrorInfo; any other element makes the cast throw
		/// InvalidCastException. An empty list shows no panels and leaves Continue visible.
		/// </summary>
		public ErrorDialog(ArrayList errorList)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeUI();						
			//
			// Null all the panels present 
			//
			if(this.panelHolder1.Controls.Count != 0)
			{
				this.panelHolder1.Panels.Clear();
			}
			foreach(object message in errorList)
			{
				InformationPanel iPanel = new InformationPanel();
							
				ErrorInfo error = (ErrorInfo)message;

				iPanel.Message = error.Info;
				iPanel.Link = error.Link;
				iPanel.Errortype = error.ErrorType;
				iPanel.LinkControl.Click +=new EventHandler(LinkControl_Click);
				// A single error-level entry is enough to hide Continue for the whole dialog,
				// whatever order the entries come in.
				if(error.ErrorType != ErrorInfo.EnumErrorType.Warning)
				{
					this.btnContinue.Visible = false;
				}
				
				this.panelHolder1.AddPanel(iPanel);	
			}
			
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
  		private void InitializeComponent()
		{
			this.panelHolder1 = new Zallanex.Windows.Forms.PanelHolder();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnContinue = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// panelHolder1
			// 
			this.panelHolder1.AutoScroll = true;
			this.panelHolder1.DockPadding.Top = 26;
			this.panelHolder1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panelHolder1.Location = new System.Drawing.Point(0, 0);
			this.panelHolder1.Name = "panelHolder1";
			this.panelHolder1.Size = new System.Drawing.Size(672, 344);
			this.panelHolder1.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(584, 352);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Close";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnContinue
			// 
			this.btnContinue.Location = new System.Drawing.Point(480, 352);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(88, 23);
			this.btnContinue.TabIndex = 2;
			this.btnContinue.Text = "&Continue";
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			// 
			// ErrorDialog
			// 
			this.AcceptButton = this.btnContinue;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(682, 390);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.panelHolder1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ErrorDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = " Save Configuration";
			this.Load += new System.EventHandler(this.ErrorDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void ErrorDialog_Load(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// DialogResult is set to Retry before parsing. If the Tag is not a string or not an
		/// integer, the exception is swallowed, and the dialog still closes with Retry while
		/// SelectedLink keeps its earlier value.
		/// </summary>
		private void LinkControl_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Retry;
			//
			//Finding which was the clicked link
			//
			try
			{
				string selectedLnk = (string)((System.Windows.Forms.LinkLabel)sender).Tag;
				selectedLink = int.Parse(selectedLnk);
			}
			catch
			{
			}
			this.Close();
		}		
	}
}
