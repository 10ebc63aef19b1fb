namespace Zallanex.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for ProgressDialog.
	/// </summary>
	public class ProgressDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelInfo;
		private System.Threading.ManualResetEvent initEvent = new System.Threading.ManualResetEvent( false );
		private System.Threading.ManualResetEvent abortEvent = new System.Threading.ManualResetEvent( false );
		// delegate for invoking functions
		public delegate void SetTextInvoker( string text );
		public delegate void IncrementInvoker( int val );

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private ProgressShower progressBar1;
		private System.ComponentModel.Container components = null;

		public ProgressDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.progressBar1.MarqueEnable = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void UpdateStatusText()
		{
			this.Text = "Loading Configuration !!";
		}

		private void AbortWork()
		{
			abortEvent.Set();
			System.Threading.Thread.Sleep( 100);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelInfo = new System.Windows.Forms.Label();
			this.progressBar1 = new ProgressShower();
			this.SuspendLayout();
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new System.Drawing.Point( 8, 16 );
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size( 288, 16 );
			this.labelInfo.TabIndex = 0;
			this.labelInfo.Text = "Saving Configuration, Please Wait ...";
			this.progressBar1.ColorBackGround = System.Drawing.Color.White;
			this.progressBar1.ColorBarBorder = System.Drawing.Color.FromArgb(((System.Byte)(170)),((System.Byte)(240)),((System.Byte)(170)));
			this.progressBar1.ColorBarCenter = System.Drawing.Color.FromArgb(((System.Byte)(10)),((System.Byte)(150)),((System.Byte)(10)));
			this.progressBar1.ColorText = System.Drawing.Color.Black;
			this.progressBar1.Location = new System.Drawing.Point(8, 48);
			this.progressBar1.MarqueEnable = false;
			this.progressBar1.MarqueInterval = 50;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Position = 50;
			this.progressBar1.PositionMax = 100;
			this.progressBar1.PositionMin = 0;
			this.progressBar1.Size = new System.Drawing.Size(294, 24);
			this.progressBar1.TabIndex = 3;
			this.progressBar1.TextShadow = false;

			// 
			// ProgressDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 14 );
			this.ClientSize = new System.Drawing.Size( 310, 94 );
			this.ControlBox = false;
			this.Controls.Add(this.progressBar1);
			this.Controls.Add( this.labelInfo );
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));

			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "ProgressDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = " Saving Configuration";
			this.Load += new System.EventHandler(this.ProgressDialog_Load);
			this.ResumeLayout( false );

		}
		#endregion

		private void ProgressDialog_Load(object sender, System.EventArgs e)
		{
		
		}

		public void ShowDialog( System.Windows.Forms.Form frmParent, string title, string information )
		{
			this.Text = title;
			this.labelInfo.Text = information;
			this.ShowDialog( frmParent );
		}
	}
}
