/*
 * Shows a modal message dialog with a caller-chosen set of buttons, using one shared form instance
 * built once by the static constructor. Each Display call hides every button, then shows those
 * whose flag is set. It places them right to left, 80 pixels apart, starting at x = 360, and sets
 * the title, text and image before opening the dialog. The result is the DialogResult of the
 * button that closed it. Because the form is reused, settings from one call can stay in place for
 * the next.
 */
using System;
using System.Media;
using System.Drawing;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Core.Enums;

namespace Zallanex.OFS.OFSC.GUI.Dialogs
{
	/// <summary>
	/// Message box with a configurable set of buttons and an image.
	/// </summary>
	public class MessageBoxEx : System.Windows.Forms.Form
	{
		/// <summary>
		/// Private, so the static constructor's shared instance is the only one.
		/// </summary>
		private MessageBoxEx()
		{
		    InitializeComponent();
		}

		/// <summary>
		/// Runs once, before the first Display call, and builds the form that every call reuses.
		/// </summary>
		static MessageBoxEx()
		{
		    lStatus = new MessageBoxEx();
		}

		#region Methods

		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MessageBoxEx));
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.lblText = new System.Windows.Forms.Label();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnContinue = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnYes = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// picIcon
			// 
			this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
			this.picIcon.Location = new System.Drawing.Point(8, 8);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(79, 77);
			this.picIcon.TabIndex = 0;
			this.picIcon.TabStop = false;
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(96, 16);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(328, 64);
			this.lblText.TabIndex = 1;
			this.lblText.Text = "The Configuration files are currently locked by another application. OFS Configu" +
				"ration tool will run in readonly mode. Click Continue to open the application in" +
				" readonly mode or Exit to quit from the application";
			// 
			// btnExit
			// 
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnExit.Location = new System.Drawing.Point(360, 112);
			this.btnExit.Name = "btnExit";
			this.btnExit.TabIndex = 3;
			this.btnExit.Text = "E&xit";
			this.btnExit.Visible = false;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnContinue
			// 
			this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnContinue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnContinue.Location = new System.Drawing.Point(280, 112);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.TabIndex = 1;
			this.btnContinue.Text = "&Continue";
			this.btnContinue.Visible = false;
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(192, 112);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Visible = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(48, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&OK";
			this.btnOK.Visible = false;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(79, 77);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnYes
			// 
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnYes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnYes.Location = new System.Drawing.Point(120, 112);
			this.btnYes.Name = "btnYes";
			this.btnYes.TabIndex = 5;
			this.btnYes.Text = "&Yes";
			this.btnYes.Visible = false;
			// 
			// btnNo
			// 
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnNo.Location = new System.Drawing.Point(0, 112);
			this.btnNo.Name = "btnNo";
			this.btnNo.TabIndex = 6;
			this.btnNo.Text = "No";
			this.btnNo.Visible = false;
			// 
			// MessageBoxEx
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnExit;
			this.ClientSize = new System.Drawing.Size(440, 143);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.picIcon);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MessageBoxEx";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " Locked Configuration";
			this.Load += new System.EventHandler(this.LockStatus_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Wired to Load in InitializeComponent but does nothing.
		/// </summary>
		private void LockStatus_Load(object sender, System.EventArgs e)
		{
		}


		#endregion

		#region Events

		/// <summary>
		/// Display the message box.
		/// </summary>
		/// <param name="title">The title of text.</param>
		/// <param name="displayText">The display text.</param>
		/// <param name="msgButtons">The button combination.</param>
		/// <param name="image">The image to display.</param>
		/// <returns>OK or Cancel that button used to close</returns>
		public static DialogResult Display( string title, string displayText, MessageButtons2 msgButtons, Image image)
		{
			return Display( title, displayText, msgButtons, image, ImageType.Custom );
		}

		/// <summary>
		/// The buttons are checked in the order Exit, Continue, OK, Cancel, No, Yes, and each one
		/// shown takes the next slot to the left. For example, Exit with Continue puts Exit at 360
		/// and Continue at 280.
		/// </summary>
		public static DialogResult Display( string title, string displayText, MessageButtons2 msgButtons, Image image, ImageType imageType)
		{
			int buttonLeft = 360;
			
			// Hiding every button first clears the visibility left over from an earlier call on
			// the shared form.
			foreach( Control control in lStatus.Controls )
			{			
				if( control is Button )
				{
					control.Visible = false;
				}
			}

			if( (msgButtons & MessageButtons2.Exit) > 0 )
			{
				lStatus.btnExit.Visible = true;
				lStatus.btnExit.Left = buttonLeft;
				buttonLeft -= 80;
			}
			
			if( (msgButtons & MessageButtons2.Continue) > 0 )
			{
				lStatus.btnContinue.Visible = true;
				lStatus.btnContinue.Left = buttonLeft;
				// Enter then triggers Continue. AcceptButton stays assigned for later calls, since
				// nothing here clears it.
				lStatus.AcceptButton = lStatus.btnContinue;
				lStatus.Focus();
				buttonLeft -= 80;
			}

			if( (msgButtons & MessageButtons2.OK) > 0 )
			{
				lStatus.btnOK.Visible = true;
				lStatus.btnOK.Left = buttonLeft;
				buttonLeft -= 80;
			}

			if( (msgButtons & MessageButtons2.Cancel) > 0 )
			{
				lStatus.btnCancel.Visible = true;
				lStatus.btnCancel.Left = buttonLeft;
				buttonLeft -= 80;
			}

			if( (msgButtons & MessageButtons2.No) > 0 )
			{
				lStatus.btnNo.Visible = true;
				lStatus.btnNo.Left = buttonLeft;
				buttonLeft -= 80;
			}

			if( (msgButtons & MessageButtons2.Yes) > 0 )
			{
				lStatus.btnYes.Visible = true;
				lStatus.btnYes.Left = buttonLeft;
				buttonLeft -= 80;
			}

			lStatus.Text = " " + title;
			lStatus.lblText.Text = displayText;
			// Only Custom uses the image argument; any other type reloads the form's own resource
			// image.
			if( imageType == ImageType.Custom )
			{
				lStatus.picIcon.Image = image;
			}
			else
			{
			       System.Resources.ResourceManager resources = new System.Resources.ResourceManager(lStatus.GetType());
				lStatus.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
			}

			// Continue, OK and Yes all return DialogResult.Yes, Exit returns Abort, Cancel returns
			// Cancel and No returns No.
			return lStatus.ShowDialog();
		}

		#endregion

		#region Fields
		/// <summary>
		/// The single shared dialog that every Display call reconfigures and shows.
		/// </summary>
		private static MessageBoxEx lStatus;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnContinue;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.PictureBox picIcon;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Button btnNo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Properties

		/// <summary>
		/// Exposes the image list; Display does not read it.
		/// </summary>
		internal ImageList ImageSet
		{
			get
			{
				return imageList1;
			}
			set
			{
				imageList1 = value;
			}
		}

		#endregion

		/// <summary>
		/// The click handlers are empty; the result comes from each button's DialogResult property.
		/// </summary>
		private void btnContinue_Click(object sender, System.EventArgs e)
		{
		
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
		
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		
		}

	
	}
}
