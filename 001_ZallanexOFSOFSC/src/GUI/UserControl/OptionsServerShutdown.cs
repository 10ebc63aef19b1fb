/*
 * User control for the server-shutdown options: a batch-file path chosen through a file dialog,
 * and a wait time in seconds. The constructor fetches the resource and configuration services
 * before building the controls. The header panel's event shows or hides the grid that holds the
 * fields. The public methods bind both fields to the configuration's ServerSettings, disable the
 * grid, or reload texts after a culture change.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.GUI.UserControl;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Services.Configuration;

namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	public class OptionsServerShutdown : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		public GenericPanel genericPanel1;
		private System.Windows.Forms.Panel panel2;
		private Zallanex.OFS.OFSC.Components.Grid gridServer;
		private System.Windows.Forms.PictureBox pictureClock;
		private System.Windows.Forms.Button btnBatchFile;
		private System.Windows.Forms.TextBox txtBatchFile;
		private System.Windows.Forms.TextBox txtServerTempo;
		private System.Windows.Forms.Label labelTempo;
		private System.Windows.Forms.Label labelBatchFile;
		
		private BalloonHoverToolTip bHoverToolTip = new BalloonHoverToolTip();
		private Zallanex.OFS.OFSC.Services.Resource.IResourceService resService;
		private Zallanex.OFS.OFSC.Services.Configuration.MultiConfigService configService;
		private System.ComponentModel.Container components = null;

		public OptionsServerShutdown()
		{
			// A NullReferenceException thrown during setup is caught and its message discarded, so
			// the remaining constructor steps are skipped.
			try
			{
				resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
				// Registered under IConfigService but cast to MultiConfigService, whose
				// ServerSettings the bindings read; the cast throws if the service is another
				// type.
				configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
				InitializeComponent();
				// Init the panel
				genericPanel1.SetLabel(resService.GetString("MainForm.panelBarServerMode"));
				genericPanel1.riseEventhandler += new riseEvent(genericPanel1_riseEventhandler);

				gridServer.ColWidth[0] = 220;
				pictureClock.Image = resService.GetBitmap("MainForm.pictureClock");
			}
			catch (NullReferenceException ex)
			{
				string msg = ex.Message;
			}
		}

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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.genericPanel1 = new GenericPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.gridServer = new Zallanex.OFS.OFSC.Components.Grid();
			this.pictureClock = new System.Windows.Forms.PictureBox();
			this.btnBatchFile = new System.Windows.Forms.Button();
			this.txtBatchFile = new System.Windows.Forms.TextBox();
			this.txtServerTempo = new System.Windows.Forms.TextBox();
			this.labelTempo = new System.Windows.Forms.Label();
			this.labelBatchFile = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.gridServer.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.genericPanel1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(776, 24);
			this.panel1.TabIndex = 0;
			// 
			// genericPanel1
			// 
			this.genericPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.genericPanel1.Location = new System.Drawing.Point(0, 0);
			this.genericPanel1.Name = "genericPanel1";
			this.genericPanel1.Size = new System.Drawing.Size(776, 24);
			this.genericPanel1.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.gridServer);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 24);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(776, 48);
			this.panel2.TabIndex = 1;
			// 
			// gridServer
			// 
			this.gridServer.BackColor = System.Drawing.Color.White;
			this.gridServer.Border = true;
			this.gridServer.Columns = 2;
			this.gridServer.ColumnWidth = 45;
			this.gridServer.Controls.Add(this.pictureClock);
			this.gridServer.Controls.Add(this.btnBatchFile);
			this.gridServer.Controls.Add(this.txtBatchFile);
			this.gridServer.Controls.Add(this.txtServerTempo);
			this.gridServer.Controls.Add(this.labelTempo);
			this.gridServer.Controls.Add(this.labelBatchFile);
			this.gridServer.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gridServer.GridColor = System.Drawing.SystemColors.GrayText;
			this.gridServer.GridLineWidth = 1f;
			this.gridServer.Location = new System.Drawing.Point(0, 0);
			this.gridServer.Name = "gridServer";
			this.gridServer.Rows = 2;
			this.gridServer.Size = new System.Drawing.Size(800, 50);
			this.gridServer.TabIndex = 3;
			this.gridServer.Text = "grid2";
			// 
			// pictureClock
			// 
			this.pictureClock.Location = new System.Drawing.Point(184, 0);
			this.pictureClock.Name = "pictureClock";
			this.pictureClock.Size = new System.Drawing.Size(22, 22);
			this.pictureClock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureClock.TabIndex = 20;
			this.pictureClock.TabStop = false;
			// 
			// btnBatchFile
			// 
			this.btnBatchFile.BackColor = System.Drawing.SystemColors.Control;
			this.btnBatchFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBatchFile.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBatchFile.Location = new System.Drawing.Point(700, 1);
			this.btnBatchFile.Name = "btnBatchFile";
			this.btnBatchFile.Size = new System.Drawing.Size(32, 22);
			this.btnBatchFile.TabIndex = 1;
			this.btnBatchFile.Text = "...";
			this.btnBatchFile.Click += new System.EventHandler(this.btnBatchFile_Click);
			// 
			// txtBatchFile
			// 
			this.txtBatchFile.BackColor = System.Drawing.Color.White;
			this.txtBatchFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBatchFile.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtBatchFile.Location = new System.Drawing.Point(288, 2);
			this.txtBatchFile.Name = "txtBatchFile";
			this.txtBatchFile.ReadOnly = true;
			this.txtBatchFile.Size = new System.Drawing.Size(408, 21);
			this.txtBatchFile.TabIndex = 0;
			this.txtBatchFile.Text = "";
			this.txtBatchFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBatchFile_KeyDown);
			// 
			// txtServerTempo
			// 
			this.txtServerTempo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtServerTempo.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtServerTempo.Location = new System.Drawing.Point(288, 27);
			this.txtServerTempo.MaxLength = 5;
			this.txtServerTempo.Name = "txtServerTempo";
			this.txtServerTempo.Size = new System.Drawing.Size(40, 21);
			this.txtServerTempo.TabIndex = 2;
			this.txtServerTempo.Text = "";
			this.txtServerTempo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// labelTempo
			// 
			this.labelTempo.BackColor = System.Drawing.Color.White;
			this.labelTempo.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTempo.Location = new System.Drawing.Point(16, 29);
			this.labelTempo.Name = "labelTempo";
			this.labelTempo.Size = new System.Drawing.Size(240, 16);
			this.labelTempo.TabIndex = 6;
			this.labelTempo.Text = "Tempo after Server Shutdown (s)";
			// 
			// labelBatchFile
			// 
			this.labelBatchFile.BackColor = System.Drawing.Color.White;
			this.labelBatchFile.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelBatchFile.Location = new System.Drawing.Point(16, 5);
			this.labelBatchFile.Name = "labelBatchFile";
			this.labelBatchFile.Size = new System.Drawing.Size(152, 16);
			this.labelBatchFile.TabIndex = 5;
			this.labelBatchFile.Text = "Batch File (*.bat)";
			// 
			// OptionsServerShutdown
			// 
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "OptionsServerShutdown";
			this.Size = new System.Drawing.Size(776, 72);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.gridServer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Walks the control tree depth-first and reloads each Label, RadioButton, Button and
		/// CheckBox text from the key "MainForm." plus the control name. Each PictureBox image is
		/// reloaded from the same key. The type checks are exact, so subclasses of these controls
		/// are not matched.
		/// </summary>
		void InitializeStringResources(Control control)
		{
			string gen_root = "MainForm.";
			string ToolTip = ".ToolTip";
			
			foreach (Control subControl in control.Controls)
			{
				if (subControl.Controls.Count > 0)
					InitializeStringResources(subControl);

				Type t = subControl.GetType();

				if ((t == typeof(Label)) || (t == typeof(RadioButton)) || (t == typeof(Button)) || (t == typeof(CheckBox)))
				{
					subControl.Text = resService.GetString(gen_root + subControl.Name);
				}
				if ((t == typeof(CheckBox)) || (t == typeof(RadioButton)) || (t == typeof(System.Windows.Forms.TextBox)) || (t == typeof(Button)) || (t == typeof(System.Windows.Forms.PictureBox)))
				{
					string toolTip = resService.GetString(gen_root + subControl.Name + ToolTip);
				}
				// To reset the pictures
				if (t == typeof(System.Windows.Forms.PictureBox))
				{
					((System.Windows.Forms.PictureBox)subControl).Image = (Image)resService.GetImage(gen_root + subControl.Name);
				}
			}
		}

		#region Events
		/// <summary>
		/// Hides the grid when genericPanel1.i equals 0 and shows it for any other value.
		/// </summary>
		private void genericPanel1_riseEventhandler()
		{
			if (genericPanel1.i == 0)
				gridServer.Hide();
			else
				gridServer.Show();
		}

		// 
		// properties for the batch file opening
		//
		private void btnBatchFile_Click(object sender, System.EventArgs e)
		{
			// The dialog result is not checked; a cancelled dialog leaves FileName empty, and the
			// method returns at the next check.
			FileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Batch files (*.bat;*.cmd;*.exe)|*.bat;*.cmd;*.exe";
			dlg.ShowDialog(this);

			CheckUnicodeChar unicodeController = new CheckUnicodeChar();

			if (dlg.FileName == string.Empty)
				return;

			// A path rejected by CheckUnicodeChar produces an error box and leaves the text box
			// unchanged.
			if (unicodeController.checkUnicodeCharacter(dlg.FileName) == false)
			{
				MessageBox.Show(resService.GetString("Message.Unicode2"), resService.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// The comparison ignores case, so "RUN.BAT" is accepted, while a name typed into the
			// dialog such as "x.txt" is dropped without a message.
			string ext = Path.GetExtension(dlg.FileName);
			string extLower = ext.ToLower();
			if (extLower!=".bat" && extLower!=".cmd" && extLower!=".exe")
				return;

			txtBatchFile.Text = dlg.FileName;
			// Puts the caret at the end so a long path shows its file name. Focusing the text box
			// and then leaving it for the button lets the box's Validating and Validated events
			// run.
			txtBatchFile.Select(txtBatchFile.Text.Length, 0);
			txtBatchFile.Focus();
			btnBatchFile.Focus();
		}

		private void txtBatchFile_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The box is read-only, so Delete or Backspace is the only keyboard way to clear it,
			// and either key empties the whole path.
			if (e.KeyCode == System.Windows.Forms.Keys.Delete || e.KeyCode == System.Windows.Forms.Keys.Back)
			{
				txtBatchFile.Text = string.Empty;
			}
		}
		#endregion
		#region Service
		public void CreateBindingsOptionsServerShutdown()
		{
			// Existing bindings are cleared first, because adding a second binding for the same
			// Text property would throw.
			txtBatchFile.DataBindings.Clear();
			txtServerTempo.DataBindings.Clear();

			txtBatchFile.DataBindings.Add("Text", (configService.ServerSettings), "BatchFilePath");			
			txtServerTempo.DataBindings.Add("Text", (configService.ServerSettings), "WaitAfterShutdown");
			// CustomValidator.Validate runs when the tempo box is validated; the batch path has no
			// validator.
			txtServerTempo.Validating += new System.ComponentModel.CancelEventHandler(Zallanex.OFS.OFSC.Core.CustomValidator.Validate);
		}

		/// <summary>
		/// Disabling the grid also disables every control on it, including the browse button.
		/// </summary>
		public void LockOptionsServerShutdown()
		{
			// Lock every item
			this.gridServer.Enabled = false;
		}

		/// <summary>
		/// The header label is set separately because GenericPanel is not one of the types
		/// InitializeStringResources matches.
		/// </summary>
		public void CultureChangedOptionsServerShutdown()
		{
			InitializeStringResources(this);
			// Init the panel
			genericPanel1.SetLabel(resService.GetString("MainForm.panelBarServerMode"));
		}
		#endregion
	}
}
