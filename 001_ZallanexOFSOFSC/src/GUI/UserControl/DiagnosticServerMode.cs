/*
 * Shows the diagnostic server mode as four radio buttons (Hidden, Control, Diagnostic, Verbose)
 * inside a ControlHolder, under a header panel whose label comes from the resource service. The
 * header's riseEventhandler event hides or shows the button row.
 * CreateBindingsDiagnosticServerMode tags each button with its ServerMode value and binds the
 * holder's Index to IntServerMode on the configuration's DiagnosticSettings;
 * RunOpenArchiveDiagnosticServerMode rebinds the same property without retagging.
 * CultureChangedDiagnosticServerMode reapplies texts from resources.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Win32;
using Zallanex.OFS.OFSC.Win32.Enums;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Services.Print;


namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	public class DiagnosticServerMode : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		public GenericPanel genericPanel1;
		private System.Windows.Forms.Panel panel2;
		private Zallanex.OFS.OFSC.Components.ControlHolder panelServerMode;
        private RadioButton radioBtnVerbose;
        private RadioButton radioBtnDiagnostic;
        private RadioButton radioBtnControl;
        private RadioButton radioBtnHidden;
		/// <summary>
		/// Both services come from ServiceManager in the constructor; configService feeds the
		/// binding methods and resService the text refresh.
		/// </summary>
		private Zallanex.OFS.OFSC.Services.Configuration.MultiConfigService configService = null;
		private Zallanex.OFS.OFSC.Services.Resource.IResourceService resService	= null;
		BalloonHoverToolTip bHoverToolTip = new BalloonHoverToolTip();
		private System.ComponentModel.Container components = null;
		public DiagnosticServerMode()
		{
			// A NullReferenceException here is swallowed; if resService comes back null,
			// InitializeComponent has already run but SetLabel throws, so the label stays unset
			// and the header handler is never attached.
			try
			{
				resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
				configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
				InitializeComponent();
				genericPanel1.SetLabel(resService.GetString("MainForm.panelBarServerMode"));
				genericPanel1.riseEventhandler+= new riseEvent(genericPanel1_riseEventhandler);
			}
			catch(NullReferenceException)
			{
				
			}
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
			this.genericPanel1 = new GenericPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panelServerMode = new Zallanex.OFS.OFSC.Components.ControlHolder();
            this.radioBtnVerbose = new System.Windows.Forms.RadioButton();
            this.radioBtnDiagnostic = new System.Windows.Forms.RadioButton();
            this.radioBtnControl = new System.Windows.Forms.RadioButton();
            this.radioBtnHidden = new System.Windows.Forms.RadioButton();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelServerMode.SuspendLayout();
			this.SuspendLayout();

			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.genericPanel1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(760, 24);
			this.panel1.TabIndex = 0;
			// 
			// genericPanel1
			// 
			this.genericPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.genericPanel1.Location = new System.Drawing.Point(0, 0);
			this.genericPanel1.Name = "genericPanel1";
			this.genericPanel1.Size = new System.Drawing.Size(760, 24);
			this.genericPanel1.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panelServerMode);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 24);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(760, 24);
			this.panel2.TabIndex = 1;
			// 
			// panelServerMode
			// 
            this.panelServerMode.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panelServerMode.Controls.Add(this.radioBtnVerbose);
			this.panelServerMode.Controls.Add(this.radioBtnDiagnostic);
			this.panelServerMode.Controls.Add(this.radioBtnControl);
			this.panelServerMode.Controls.Add(this.radioBtnHidden);
			this.panelServerMode.Index = 0;
			this.panelServerMode.Location = new System.Drawing.Point(0, 0);
			this.panelServerMode.Name = "panelServerMode";
			this.panelServerMode.Size = new System.Drawing.Size(800, 24);
			this.panelServerMode.TabIndex = 3;

			// 
			// radioBtnVerbose
			// 
            this.radioBtnVerbose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBtnVerbose.Location = new System.Drawing.Point(407, 0);
            this.radioBtnVerbose.Name = "radioBtnVerbose";
            this.radioBtnVerbose.Size = new System.Drawing.Size(96, 24);
            this.radioBtnVerbose.TabIndex = 7;
            this.radioBtnVerbose.Text = "Verbose";
            // 
            // radioBtnDiagnostic
            // 
            this.radioBtnDiagnostic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBtnDiagnostic.Location = new System.Drawing.Point(274, 0);
            this.radioBtnDiagnostic.Name = "radioBtnDiagnostic";
            this.radioBtnDiagnostic.Size = new System.Drawing.Size(96, 24);
            this.radioBtnDiagnostic.TabIndex = 6;
            this.radioBtnDiagnostic.Text = "Diagnostic";
			// 
			// radioBtnControl
			// 
            this.radioBtnControl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBtnControl.Location = new System.Drawing.Point(141, 0);
            this.radioBtnControl.Name = "radioBtnControl";
            this.radioBtnControl.Size = new System.Drawing.Size(96, 24);
            this.radioBtnControl.TabIndex = 5;
            this.radioBtnControl.Text = "Control";
			// 
			// radioBtnHidden
			// 

            this.radioBtnHidden.Checked = true;
            this.radioBtnHidden.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBtnHidden.Location = new System.Drawing.Point(8, 4);
            this.radioBtnHidden.Name = "radioBtnHidden";
            this.radioBtnHidden.Size = new System.Drawing.Size(96, 16);
            this.radioBtnHidden.TabIndex = 4;
            this.radioBtnHidden.TabStop = true;
            this.radioBtnHidden.Text = "Hidden";
            // 
            // DiagnosticServerMode
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "DiagnosticServerMode";
            this.Size = new System.Drawing.Size(760, 48);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelServerMode.ResumeLayout(false);
            this.ResumeLayout(false);
            #endregion
		}
		#region public methods
		/// <summary>
		/// A recursive way to set all string and image resource values to each control on the form.
		/// The control resource name is specified in the following format
		/// 
		/// MainForm.[name of control]   example ==  MainForm.OpenButton
		/// </summary>
		/// <param name="control"></param> 
		private void InitializeStringResources(Control control)
		{
			string prefix = "MainForm.";
			string postfixToolTip = ".ToolTip";
			
			// Containers are entered first, so nested controls such as the radio buttons inside
			// the holder also get their texts.
			foreach (Control c in control.Controls)
			{
				if (c.Controls.Count != 0)
				{
					InitializeStringResources(c);
				}
				Type t = c.GetType();
				// Exact type comparison skips subclasses; the key is prefix plus Name, e.g.
				// "MainForm.radioBtnHidden", and ResResourceService returns string.Empty for
				// unknown keys, which would blank the text.
				if (t == typeof(Label) ||t == typeof(RadioButton) || t == typeof(Button)|| t == typeof(CheckBox))
				{
					c.Text = resService.GetString(prefix + c.Name);
				}
				if (t == typeof(CheckBox) ||t == typeof(RadioButton)|| t == typeof(TextBox)|| t == typeof(Button)|| t == typeof(PictureBox))
				{
					string s = resService.GetString(prefix + c.Name + postfixToolTip);
				}
				// PictureBox images use the same key without the tooltip suffix.
				if (t == typeof(PictureBox))
				{
					((PictureBox)c).Image = (Image)resService.GetImage(prefix + c.Name);
				}
			}
		}

		private void genericPanel1_riseEventhandler()
		{
			// The row is hidden when genericPanel1.i is 0 and shown for any other value.
			if (genericPanel1.i == 0)
			{
				this.panelServerMode.Hide();
			}
			else
			{
				this.panelServerMode.Show();
			}
		}

		public void CreateBindingsDiagnosticServerMode() 
		{
			// Clearing first is needed because binding Index a second time while a binding exists
			// throws.
			this.panelServerMode.DataBindings.Clear();
			// Tags are set only here; RunOpenArchiveDiagnosticServerMode rebinds without setting
			// them.
			this.radioBtnHidden.Tag = ServerMode.Hidden;
			this.radioBtnControl.Tag=ServerMode.Control;
			this.radioBtnDiagnostic.Tag=ServerMode.Diagnostic;
			this.radioBtnVerbose.Tag=ServerMode.VerboseDiagnostic;
			// The binding holds the DiagnosticSettings object current at this call, so a replaced
			// settings object needs a rebind.
			CustomBinding customBinding = new CustomBinding("Index", configService.DiagnosticSettings,"IntServerMode");
			this.panelServerMode.DataBindings.Add(customBinding);
		}
		public void RunOpenArchiveDiagnosticServerMode()
		{
			this.panelServerMode.DataBindings.Clear();
			CustomBinding customBinding = new CustomBinding("Index", configService.DiagnosticSettings,"IntServerMode");
			this.panelServerMode.DataBindings.Add(customBinding);
		}
		public void LockDiagnosticServerMode()
		{
			// Disabling the holder also disables its four child buttons.
			this.panelServerMode.Enabled = false;
		}
		public void CultureChangedDiagnosticServerMode()
		{
			InitializeStringResources(this);
			genericPanel1.SetLabel(resService.GetString("MainForm.panelBarServerMode"));
		}
        #endregion
	}
}
