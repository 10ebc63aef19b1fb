/*
 * A settings panel that edits the diagnostic section of the shared configuration. It has
 * checkboxes for overwrite, diagnostic, symbol manager, network and query logging, and path boxes
 * with browse buttons for the diagnostic and network log files. CreateBindingsDiagnosticLogTrace
 * binds these controls to configService.DiagnosticSettings, so edits go straight into that object.
 * The browse buttons, the Validating handlers and the CheckedChanged handlers set public flags
 * that mark a missing or badly typed path; nothing inside this control reads those flags. The
 * header panel's event hides or shows the settings grid, and CultureChangedDiagnosticLogTrace
 * reloads the captions.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Core ;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Components;


namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	/// <summary>
	/// Summary description for DiagnosticLogTrace.
	/// </summary>
	public class DiagnosticLogTrace : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		public GenericPanel genericPanel1;
		private System.Windows.Forms.Panel panel2;
		private Zallanex.OFS.OFSC.Components.Grid gridLogTrace;
		private System.Windows.Forms.Button btnNetworkLog;
		private System.Windows.Forms.TextBox txtNetworkLogPath;
		private System.Windows.Forms.Button btnDiagLog;
		private System.Windows.Forms.TextBox txtDiagLogPath;
		private System.Windows.Forms.Label labelQueryGen;
		private System.Windows.Forms.Label labelNetworkLog;
		private System.Windows.Forms.Label labelSymbManager;
		private System.Windows.Forms.Label labelDebugLog;
		private System.Windows.Forms.Label labelOverWriteLog;
		private System.Windows.Forms.CheckBox checkBoxQueryLog;
		private System.Windows.Forms.CheckBox checkBoxNetworkLog;
		private System.Windows.Forms.CheckBox checkBoxSymbManager;
		private System.Windows.Forms.CheckBox checkBoxDebugLog;
		private System.Windows.Forms.CheckBox checkBoxOverwrite;
		private MultiConfigService configService;
		private IResourceService resService;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Raised when a log is enabled or browsed for but has no usable path. Lowered once a .txt
		/// or .log path is accepted or the log is disabled.
		/// </summary>
		public bool checkDiagLogFile=false;
		public bool checkNetworkLogFile=false;
		/// <summary>
		/// ckDiagFile and ckNetFile mark typed paths that do not end in .txt or .log. ckDiagFile1
		/// and ckNetFile1 mark text that is only the extension, such as ".log".
		/// </summary>
		public bool ckDiagFile=false;
		public bool ckNetFile=false;
		public bool ckDiagFile1=false;
		public bool ckNetFile1=false;
		BalloonHoverToolTip bHoverToolTip = new BalloonHoverToolTip();

		public DiagnosticLogTrace()
		{
			try
			{
				// The services are fetched before InitializeComponent because the lines after it
				// call resService. If a lookup yields null, the NullReferenceException is caught
				// below and the rest of the constructor is skipped.
				resService = (Zallanex.OFS.OFSC.Services.Resource.IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
				configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				genericPanel1.SetLabel(resService.GetString("MainForm.panelBarLogTrace")); 
				genericPanel1.riseEventhandler += new riseEvent(genericPanel1_riseEventhandler);
				gridLogTrace.ColWidth[0] = 200; 
			}
			catch(NullReferenceException e){e.ToString();}
		}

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
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

			this.panel1 = new System.Windows.Forms.Panel();
			this.genericPanel1 = new Zallanex.OFS.OFSC.GUI.UserControl.GenericPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.gridLogTrace = new Zallanex.OFS.OFSC.Components.Grid();
			this.btnNetworkLog = new System.Windows.Forms.Button();
			this.txtNetworkLogPath = new System.Windows.Forms.TextBox();
			this.btnDiagLog = new System.Windows.Forms.Button();
			this.txtDiagLogPath = new System.Windows.Forms.TextBox();
			this.labelQueryGen = new System.Windows.Forms.Label();
			this.labelNetworkLog = new System.Windows.Forms.Label();
			this.labelSymbManager = new System.Windows.Forms.Label();
			this.labelDebugLog = new System.Windows.Forms.Label();
			this.labelOverWriteLog = new System.Windows.Forms.Label();
			this.checkBoxQueryLog = new System.Windows.Forms.CheckBox();
			this.checkBoxNetworkLog = new System.Windows.Forms.CheckBox();
			this.checkBoxSymbManager = new System.Windows.Forms.CheckBox();
			this.checkBoxDebugLog = new System.Windows.Forms.CheckBox();
			this.checkBoxOverwrite = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.gridLogTrace.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.genericPanel1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(768, 24);
			this.panel1.TabIndex = 0;
			// 
			// genericPanel1
			// 
			this.genericPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.genericPanel1.Location = new System.Drawing.Point(0, 0);
			this.genericPanel1.Name = "genericPanel1";
			this.genericPanel1.Size = new System.Drawing.Size(768, 24);
			this.genericPanel1.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.gridLogTrace);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 24);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(768, 137);
			this.panel2.TabIndex = 1;
			// 
			// gridLogTrace
			// 
			this.gridLogTrace.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.gridLogTrace.Border = true;
			this.gridLogTrace.Columns = 2;
			this.gridLogTrace.ColumnWidth = 45;
			this.gridLogTrace.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.btnNetworkLog,
																					   this.txtNetworkLogPath,
																					   this.btnDiagLog,
																					   this.txtDiagLogPath,
																					   this.labelQueryGen,
																					   this.labelNetworkLog,
																					   this.labelSymbManager,
																					   this.labelDebugLog,
																					   this.labelOverWriteLog,
																					   this.checkBoxQueryLog,
																					   this.checkBoxNetworkLog,
																					   this.checkBoxSymbManager,
																					   this.checkBoxDebugLog,
																					   this.checkBoxOverwrite});
			this.gridLogTrace.GridColor = System.Drawing.SystemColors.GrayText;
			this.gridLogTrace.GridLineWidth = 1F;
			this.gridLogTrace.Location = new System.Drawing.Point(0, 0);
			this.gridLogTrace.Name = "gridLogTrace";
			this.gridLogTrace.Rows = 5;
			this.gridLogTrace.Size = new System.Drawing.Size(800, 120);
			this.gridLogTrace.TabIndex = 2;
			this.gridLogTrace.Text = "grid1";
			// 
			// btnNetworkLog
			// 
			this.btnNetworkLog.BackColor = System.Drawing.SystemColors.Control;
			this.btnNetworkLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnNetworkLog.Location = new System.Drawing.Point(699, 73);
			this.btnNetworkLog.Name = "btnNetworkLog";
			this.btnNetworkLog.Size = new System.Drawing.Size(32, 22);
			this.btnNetworkLog.TabIndex = 8;
			this.btnNetworkLog.Text = "...";
			this.btnNetworkLog.Click += new System.EventHandler(this.btnNetworkLog_Click);
			// 
			// txtNetworkLogPath
			// 
			this.txtNetworkLogPath.BackColor = System.Drawing.Color.White;
			this.txtNetworkLogPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNetworkLogPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtNetworkLogPath.Location = new System.Drawing.Point(304, 74);
			this.txtNetworkLogPath.Name = "txtNetworkLogPath";
			this.txtNetworkLogPath.Size = new System.Drawing.Size(392, 21);
			this.txtNetworkLogPath.TabIndex = 7;
			this.txtNetworkLogPath.Text = "";
			this.txtNetworkLogPath.Validating += new System.ComponentModel.CancelEventHandler(this.txtNetworkLogPath_Validating);
			// 
			// btnDiagLog
			// 
			this.btnDiagLog.BackColor = System.Drawing.SystemColors.Control;
			this.btnDiagLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDiagLog.Location = new System.Drawing.Point(699, 25);
			this.btnDiagLog.Name = "btnDiagLog";
			this.btnDiagLog.Size = new System.Drawing.Size(32, 22);
			this.btnDiagLog.TabIndex = 4;
			this.btnDiagLog.Text = "...";
			this.btnDiagLog.Click += new System.EventHandler(this.btnDiagLog_Click);
			// 
			// txtDiagLogPath
			// 
			this.txtDiagLogPath.BackColor = System.Drawing.Color.White;
			this.txtDiagLogPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDiagLogPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtDiagLogPath.Location = new System.Drawing.Point(304, 26);
			this.txtDiagLogPath.Name = "txtDiagLogPath";
			this.txtDiagLogPath.Size = new System.Drawing.Size(392, 21);
			this.txtDiagLogPath.TabIndex = 3;
			this.txtDiagLogPath.Text = "";
			this.txtDiagLogPath.Validating += new System.ComponentModel.CancelEventHandler(this.txtDiagLogPath_Validating);
			// 
			// labelQueryGen
			// 
			this.labelQueryGen.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelQueryGen.Location = new System.Drawing.Point(16, 100);
			this.labelQueryGen.Name = "labelQueryGen";
			this.labelQueryGen.Size = new System.Drawing.Size(190, 16);
			this.labelQueryGen.TabIndex = 9;
			this.labelQueryGen.Text = "Query generator";
			// 
			// labelNetworkLog
			// 
			this.labelNetworkLog.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelNetworkLog.Location = new System.Drawing.Point(16, 77);
			this.labelNetworkLog.Name = "labelNetworkLog";
			this.labelNetworkLog.Size = new System.Drawing.Size(190, 16);
			this.labelNetworkLog.TabIndex = 8;
			this.labelNetworkLog.Text = "Networks";
			// 
			// labelSymbManager
			// 
			this.labelSymbManager.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSymbManager.Location = new System.Drawing.Point(16, 53);
			this.labelSymbManager.Name = "labelSymbManager";
			this.labelSymbManager.Size = new System.Drawing.Size(190, 16);
			this.labelSymbManager.TabIndex = 7;
			this.labelSymbManager.Text = "Symbol Manager";
			// 
			// labelDebugLog
			// 
			this.labelDebugLog.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDebugLog.Location = new System.Drawing.Point(16, 29);
			this.labelDebugLog.Name = "labelDebugLog";
			this.labelDebugLog.Size = new System.Drawing.Size(190, 16);
			this.labelDebugLog.TabIndex = 6;
			this.labelDebugLog.Text = "Diagnostic";
			// 
			// labelOverWriteLog
			// 
			this.labelOverWriteLog.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelOverWriteLog.Location = new System.Drawing.Point(16, 6);
			this.labelOverWriteLog.Name = "labelOverWriteLog";
			this.labelOverWriteLog.Size = new System.Drawing.Size(190, 16);
			this.labelOverWriteLog.TabIndex = 5;
			this.labelOverWriteLog.Text = "OverWrite Log File";
			// 
			// checkBoxQueryLog
			// 
			this.checkBoxQueryLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxQueryLog.Location = new System.Drawing.Point(272, 101);
			this.checkBoxQueryLog.Name = "checkBoxQueryLog";
			this.checkBoxQueryLog.Size = new System.Drawing.Size(24, 16);
			this.checkBoxQueryLog.TabIndex = 9;
			// 
			// checkBoxNetworkLog
			// 
			this.checkBoxNetworkLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxNetworkLog.Location = new System.Drawing.Point(272, 76);
			this.checkBoxNetworkLog.Name = "checkBoxNetworkLog";
			this.checkBoxNetworkLog.Size = new System.Drawing.Size(24, 16);
			this.checkBoxNetworkLog.TabIndex = 6;
			this.checkBoxNetworkLog.CheckedChanged += new System.EventHandler(this.checkBoxNetworkLog_CheckedChanged);
			// 
			// checkBoxSymbManager
			// 
			this.checkBoxSymbManager.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSymbManager.Location = new System.Drawing.Point(272, 54);
			this.checkBoxSymbManager.Name = "checkBoxSymbManager";
			this.checkBoxSymbManager.Size = new System.Drawing.Size(24, 16);
			this.checkBoxSymbManager.TabIndex = 5;
			// 
			// checkBoxDebugLog
			// 
			this.checkBoxDebugLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxDebugLog.Location = new System.Drawing.Point(272, 32);
			this.checkBoxDebugLog.Name = "checkBoxDebugLog";
			this.checkBoxDebugLog.Size = new System.Drawing.Size(24, 16);
			this.checkBoxDebugLog.TabIndex = 2;
			this.checkBoxDebugLog.CheckedChanged += new System.EventHandler(this.checkBoxDebugLog_CheckedChanged);
			// 
			// checkBoxOverwrite
			// 
			this.checkBoxOverwrite.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxOverwrite.Location = new System.Drawing.Point(272, 5);
			this.checkBoxOverwrite.Name = "checkBoxOverwrite";
			this.checkBoxOverwrite.Size = new System.Drawing.Size(24, 16);
			this.checkBoxOverwrite.TabIndex = 1;
			// 
			// DiagnosticLogTrace
			// 
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "DiagnosticLogTrace";
			this.Size = new System.Drawing.Size(768, 144);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.gridLogTrace.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Walks the control tree and sets the caption of each Label, RadioButton, Button and
		/// CheckBox from "MainForm." plus the control name, for example "MainForm.labelDebugLog".
		/// PictureBox images are loaded the same way. Because the test compares exact types,
		/// subclasses such as the custom Grid are only recursed into and never captioned.
		/// </summary>
		private void InitializeStringResources(Control control)
		{

			string strInternal = "MainForm.";
			string strToolTip = ".ToolTip";


			foreach(Control c in control.Controls)
			{
				// The recursion reaches nested controls, such as those inside gridLogTrace and the
				// two panels.
				if(c.Controls.Count!=0)
	
					InitializeStringResources(c);
				Type cType=c.GetType();
				if (cType== typeof(Label)|| cType== typeof(RadioButton)|| cType== typeof(Button)|| cType== typeof(CheckBox))
					c.Text=resService.GetString(strInternal + c.Name);
				if (cType== typeof(CheckBox)|| cType== typeof(RadioButton)|| cType== typeof(TextBox)|| cType== typeof(Button)|| cType== typeof(PictureBox))
					resService.GetString(strInternal + c.Name+strToolTip);
				if (cType== typeof(PictureBox))
					((PictureBox)c).Image=(Image)resService.GetImage(strInternal+c.Name);
			}

		}
		#endregion
		/// <summary>
		/// Hides the settings grid when the header panel's i is 0 and shows it otherwise.
		/// </summary>
		private void genericPanel1_riseEventhandler()
		{
			if (genericPanel1.i==0)
			{
				gridLogTrace.Hide(); 
			}
			else
				gridLogTrace.Show(); 
		}
		/// <summary>
		/// Lets the user pick a diagnostic log file with a save dialog. Cancelling the dialog
		/// leaves FileName empty, which the first branch handles.
		/// </summary>
		private void btnDiagLog_Click(object sender, System.EventArgs e)
		{
		
			FileDialog  fileD = new SaveFileDialog ();
			fileD.Filter="Txt files (*.txt)|*.txt|Log Files (*.log)|*.log";
			fileD.ShowDialog(this); 
			CheckUnicodeChar uniChar = new CheckUnicodeChar();

			// With no file chosen, the user is warned and the flag raised only if the settings
			// hold no path yet. An existing path is kept without a message.
			if(fileD.FileName == string.Empty)
			{
				if(configService.DiagnosticSettings.DiagnosticLogPath == string.Empty)
				{
					MessageBox.Show(resService.GetString("Display.Filename"));
					checkDiagLogFile = true;
				}
			}
			else 
			{
				// A name that fails the Unicode character check is rejected and the flag is
				// raised.
				if(uniChar.checkUnicodeCharacter(fileD.FileName)== false)
				{
					MessageBox.Show(resService.GetString("Message.Unicode1"),resService.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					checkDiagLogFile = true;
				}
				else
				{
					string strExten = System.IO.Path.GetExtension(fileD.FileName);
					string strLowerExte = strExten.ToLower();
					// Only .txt or .log names are accepted, compared in lower case, so "Trace.LOG"
					// passes. Any other extension leaves the text box and the flag unchanged.
					if(strLowerExte == ".txt" || strLowerExte == ".log")
					{
						checkDiagLogFile = false;
						txtDiagLogPath.Text = fileD.FileName;
						// Focusing the box and then the button moves focus out of the box, so its
						// Validating handler checks the new path.
						txtDiagLogPath.Focus();
						btnDiagLog.Focus();
					}
				}
			}
		}
		/// <summary>
		/// Same flow as btnDiagLog_Click, applied to the network log path and checkNetworkLogFile.
		/// </summary>
		private void btnNetworkLog_Click(object sender, System.EventArgs e)
		{
		
			FileDialog  fileD = new SaveFileDialog ();
			fileD.Filter="Txt files (*.txt)|*.txt|Log Files (*.log)|*.log";
			fileD.ShowDialog(this); 
			CheckUnicodeChar uniChar = new CheckUnicodeChar();

			if(fileD.FileName == string.Empty)
			{
				if(configService.DiagnosticSettings.NetworkLogPath == string.Empty)
				{
					MessageBox.Show(resService.GetString("Display.Filename"));
					checkNetworkLogFile = true;
				}
			}
			else if(uniChar.checkUnicodeCharacter(fileD.FileName)== false)
			{
				MessageBox.Show(resService.GetString("Message.Unicode1"),resService.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				checkNetworkLogFile = true;
			}
			else
			{
				string strExten = System.IO.Path.GetExtension(fileD.FileName);
				string strLowerExte = strExten.ToLower();
				if(strLowerExte == ".txt" || strLowerExte == ".log")
				{
					checkNetworkLogFile = false;
					txtNetworkLogPath.Text = fileD.FileName;
					txtNetworkLogPath.Focus();
					btnNetworkLog.Focus();
				}
			}
		}

		private void checkBoxDebugLog_CheckedChanged(object sender, System.EventArgs e)
		{
			// The path box's Visible is bound to this setting, and Mono reads the setting into the
			// box when the box is first made, so the setting follows the tick first.
			configService.DiagnosticSettings.EnableDiagnosticLog = ((CheckBox)sender).Checked;
			// Enabling with no stored path raises checkDiagLogFile. Disabling hides the path
			// controls, erases the stored path and lowers the flag, so a later re-enable starts
			// with an empty path.
			if(((CheckBox)sender).Checked)
			{
				txtDiagLogPath.Visible = true;
				btnDiagLog.Visible = true;

				if(configService.DiagnosticSettings.DiagnosticLogPath == string.Empty)
				{
					checkDiagLogFile = true;
				}
			}
			else
			{
				txtDiagLogPath.Visible = false;
				btnDiagLog.Visible = false;
				configService.DiagnosticSettings.DiagnosticLogPath = "";
				checkDiagLogFile = false;
			}

		}
		/// <summary>
		/// Network counterpart of checkBoxDebugLog_CheckedChanged. It writes EnableNetworkLog first
		/// and clears NetworkLogPath when unticked.
		/// </summary>
		private void checkBoxNetworkLog_CheckedChanged(object sender, System.EventArgs e)
		{
			configService.DiagnosticSettings.EnableNetworkLog = ((CheckBox)sender).Checked;
			if(((CheckBox)sender).Checked)
			{
				txtNetworkLogPath.Visible = true;
				btnNetworkLog.Visible = true;

				if(configService.DiagnosticSettings.NetworkLogPath == string.Empty)
				{
					checkNetworkLogFile = true;
				}
			}
			else
			{
				txtNetworkLogPath.Visible = false;
				btnNetworkLog.Visible = false;
				configService.DiagnosticSettings.NetworkLogPath = "";
				checkNetworkLogFile = false;
			}
		}

		/// <summary>
		/// Old bindings are cleared first because adding a second binding for the same property
		/// throws, which lets this method run more than once. The Visible bindings tie each path
		/// box and browse button to its enable flag.
		/// </summary>
		public void CreateBindingsDiagnosticLogTrace() 
		{

			checkBoxOverwrite.DataBindings.Clear();
			checkBoxDebugLog.DataBindings.Clear();
			checkBoxSymbManager.DataBindings.Clear();
			checkBoxNetworkLog.DataBindings.Clear();
			checkBoxQueryLog.DataBindings.Clear();
			txtDiagLogPath.DataBindings.Clear();
			txtNetworkLogPath.DataBindings.Clear();
			txtDiagLogPath.DataBindings.Clear();
			txtNetworkLogPath.DataBindings.Clear();
			btnNetworkLog.DataBindings.Clear();
			btnDiagLog.DataBindings.Clear();
			checkBoxOverwrite.DataBindings.Add("Checked",configService.DiagnosticSettings,"EnableOverwriteLogFile");
			checkBoxDebugLog.DataBindings.Add("Checked",configService.DiagnosticSettings,"EnableDiagnosticLog");
			checkBoxSymbManager.DataBindings.Add("Checked",configService.DiagnosticSettings,"EnableSymbolManager");
			checkBoxNetworkLog.DataBindings.Add("Checked",configService.DiagnosticSettings,"EnableNetworkLog");
			checkBoxQueryLog.DataBindings.Add("Checked",configService.DiagnosticSettings,"EnableQueryGenerator");
			txtDiagLogPath.DataBindings.Add("Text",configService.DiagnosticSettings,"DiagnosticLogPath");
			txtNetworkLogPath.DataBindings.Add("Text",configService.DiagnosticSettings,"NetworkLogPath");
			txtDiagLogPath.DataBindings.Add("Visible",configService.DiagnosticSettings,"EnableDiagnosticLog");
			txtNetworkLogPath.DataBindings.Add("Visible",configService.DiagnosticSettings,"EnableNetworkLog");
			btnNetworkLog.DataBindings.Add("Visible",configService.DiagnosticSettings,"EnableNetworkLog");
			btnDiagLog.DataBindings.Add("Visible",configService.DiagnosticSettings,"EnableDiagnosticLog");
		}

		/// <summary>
		/// Disabling the grid also disables every setting control inside it; the header panel stays
		/// usable.
		/// </summary>
		public void LockDiagnosticLogTrace()
		{
			gridLogTrace.Enabled = false;
		}

		/// <summary>
		/// Re-reads every caption and the header label from the resource service.
		/// </summary>
		public void CultureChangedDiagnosticLogTrace()
		{
			InitializeStringResources(this);
			genericPanel1.SetLabel(resService.GetString("MainForm.panelBarLogTrace")); 
		
		}

		/// <summary>
		/// Runs when focus leaves the diagnostic path box. An empty box passes but raises
		/// checkDiagLogFile. Text that is exactly ".txt" or ".log" sets ckDiagFile1, and text not
		/// ending in either extension sets ckDiagFile. Both failures show the same message and set
		/// e.Cancel, which keeps focus in the box. Example: "C:\logs\run.LOG" lowercases to end in
		/// ".log", so both flags are cleared.
		/// </summary>
		private void txtDiagLogPath_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string fullPath = txtDiagLogPath.Text; 
			if(fullPath != "")
			{
				string strLowerFile = fullPath.ToLower();
				if(strLowerFile == ".txt" || strLowerFile == ".log")
				{
					MessageBox.Show(resService.GetString("Diagnostic.LogFileType"));
					ckDiagFile1 = true;
					e.Cancel=true;
				}
				else
				{
					ckDiagFile1 = false;
					if( strLowerFile.EndsWith(".txt") || strLowerFile.EndsWith(".log"))
					{
						ckDiagFile = false;
						checkDiagLogFile = false;
					}
					else
					{
						MessageBox.Show(resService.GetString("Diagnostic.LogFileType"));
						ckDiagFile = true;
						e.Cancel=true;
					}
				}
			}
			else
			{
				ckDiagFile = false;
				checkDiagLogFile = true;
			}
		}

		/// <summary>
		/// Same checks as txtDiagLogPath_Validating, applied to the network log path and its flags.
		/// </summary>
		private void txtNetworkLogPath_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string fullPath = txtNetworkLogPath.Text; 

			if(fullPath != "")
			{
				string strLowerFile = fullPath.ToLower();

				if(strLowerFile == ".txt" || strLowerFile == ".log")
				{
					MessageBox.Show(resService.GetString("Diagnostic.LogFileType"));
					ckNetFile1 = true;
					e.Cancel=true;
				}
				else
				{
					ckNetFile1 = false;
					if( strLowerFile.EndsWith(".txt") || strLowerFile.EndsWith(".log"))
					{
						ckNetFile = false;
						checkNetworkLogFile = false;
					}
					else
					{
						MessageBox.Show(resService.GetString("Diagnostic.LogFileType"));
						ckNetFile = true;
						e.Cancel=true;
					}
				}
			}
			else
			{
				ckNetFile = false;
				checkNetworkLogFile = true;
			}
		}
	}
}
