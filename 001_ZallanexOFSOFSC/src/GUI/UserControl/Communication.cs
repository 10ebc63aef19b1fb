/*
 * User control for the communication settings: a collapsible header above a Grid of text boxes,
 * check boxes and overrun radio buttons. Each of these is bound to a property of the configuration
 * service's CommunicationSettings. The constructor fetches the resource and configuration services
 * from ServiceManager and wires the header event that hides or shows the grid.
 * CreateBindingsCommunication clears and re-adds the bindings, RunOpenArchiveCommunication rebinds
 * only the overrun selector, and CultureChangedCommunication reloads texts and tooltips from
 * resources. The OPC extension and PLC status boxes are kept consistent, because turning PLC
 * status on turns OPC extensions on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;

namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	public class Communication : System.Windows.Forms.UserControl
	{
		private Panel panel1;

		public GenericPanel genericPanel1;

		private IResourceService resService;

		private MultiConfigService configService;

		private BalloonHoverToolTip bHoverToolTip = new BalloonHoverToolTip();

		private Panel panel2;

		private Panel panel3;

		private Grid gridCommunication;
        /// <summary>
        /// Holds the two overrun radio buttons; the binding targets this holder's Index property,
        /// not the buttons.
        /// </summary>
        private ControlHolder panelComOverrun;
        private RadioButton radioBtnRateAdapt;
        private RadioButton radioBtnBadQlty;
        private Label labelGate;
        private TextBox txtXwayPushData;
        private TextBox txtSamplingRate;
        private TextBox txtGroupUpdateRate;
        private Label labelSpecificItems;
        private Label labelAdvFeature;
        private Label labelGrpRate;
        private Label labelXway;
        private Label labelComBehavior;
        private Label labelSampleRate;
        private CheckBox checkBoxPLCStatus;
        private CheckBox checkBoxItemValid;
        private CheckBox checkBoxOPCExt;
        private CheckBox checkBoxModbusRTUReconfigDisabled;
        private Label labelModbusSerial;
        private CheckBox checkBoxEnableDiscontiMemAccess;
        private Label labelModbusRequestOptimization;
        private CheckBox checkBoxQuickSetActiveState;

        private System.ComponentModel.Container components = null;

        public Communication()
		{
			// Any NullReferenceException, for example when ServiceManager returns no resource
			// service, is swallowed, and the remaining steps are skipped.
			try
			{
				resService = (IResourceService) ServiceManager.Services.GetService(typeof(IResourceService));
				// The IConfigService entry is cast to the concrete MultiConfigService; any other
				// implementation throws InvalidCastException, which the catch below does not
				// handle.
				configService = (MultiConfigService) ServiceManager.Services.GetService(typeof(IConfigService));
				InitializeComponent();
				// These steps come after InitializeComponent because they need genericPanel1 and
				// gridCommunication to exist.
				genericPanel1.SetLabel(resService.GetString("MainForm.panelBarCommunication"));
				genericPanel1.riseEventhandler += genericPanel1_riseEventhandler;
				gridCommunication.ColWidth[0] = 230;
			}
			catch (NullReferenceException)
			{
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.genericPanel1 = new Zallanex.OFS.OFSC.GUI.UserControl.GenericPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.gridCommunication = new Zallanex.OFS.OFSC.Components.Grid();
            this.checkBoxQuickSetActiveState = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableDiscontiMemAccess = new System.Windows.Forms.CheckBox();
            this.labelModbusRequestOptimization = new System.Windows.Forms.Label();
            this.checkBoxModbusRTUReconfigDisabled = new System.Windows.Forms.CheckBox();
            this.labelModbusSerial = new System.Windows.Forms.Label();
            this.panelComOverrun = new Zallanex.OFS.OFSC.Components.ControlHolder();
            this.radioBtnRateAdapt = new System.Windows.Forms.RadioButton();
            this.radioBtnBadQlty = new System.Windows.Forms.RadioButton();
            this.labelGate = new System.Windows.Forms.Label();
            this.txtXwayPushData = new System.Windows.Forms.TextBox();
            this.txtSamplingRate = new System.Windows.Forms.TextBox();
            this.txtGroupUpdateRate = new System.Windows.Forms.TextBox();
            this.labelSpecificItems = new System.Windows.Forms.Label();
            this.labelAdvFeature = new System.Windows.Forms.Label();
            this.labelGrpRate = new System.Windows.Forms.Label();
            this.labelXway = new System.Windows.Forms.Label();
            this.labelComBehavior = new System.Windows.Forms.Label();
            this.labelSampleRate = new System.Windows.Forms.Label();
            this.checkBoxPLCStatus = new System.Windows.Forms.CheckBox();
            this.checkBoxItemValid = new System.Windows.Forms.CheckBox();
            this.checkBoxOPCExt = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.gridCommunication.SuspendLayout();
            this.panelComOverrun.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.genericPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 24);
            this.panel1.TabIndex = 0;
            // 
            // genericPanel1
            // 
            this.genericPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.genericPanel1.Location = new System.Drawing.Point(0, 0);
            this.genericPanel1.Name = "genericPanel1";
            this.genericPanel1.Size = new System.Drawing.Size(800, 24);
            this.genericPanel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 24);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 192);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.gridCommunication);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(800, 192);
            this.panel3.TabIndex = 2;
            // 
            // gridCommunication
            // 
            this.gridCommunication.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gridCommunication.Border = true;
            this.gridCommunication.Columns = 2;
            this.gridCommunication.ColumnWidth = 56;
            this.gridCommunication.Controls.Add(this.checkBoxQuickSetActiveState);
            this.gridCommunication.Controls.Add(this.checkBoxEnableDiscontiMemAccess);
            this.gridCommunication.Controls.Add(this.labelModbusRequestOptimization);
            this.gridCommunication.Controls.Add(this.checkBoxModbusRTUReconfigDisabled);
            this.gridCommunication.Controls.Add(this.labelModbusSerial);
            this.gridCommunication.Controls.Add(this.panelComOverrun);
            this.gridCommunication.Controls.Add(this.labelGate);
            this.gridCommunication.Controls.Add(this.txtXwayPushData);
            this.gridCommunication.Controls.Add(this.txtSamplingRate);
            this.gridCommunication.Controls.Add(this.txtGroupUpdateRate);
            this.gridCommunication.Controls.Add(this.labelSpecificItems);
            this.gridCommunication.Controls.Add(this.labelAdvFeature);
            this.gridCommunication.Controls.Add(this.labelGrpRate);
            this.gridCommunication.Controls.Add(this.labelXway);
            this.gridCommunication.Controls.Add(this.labelComBehavior);
            this.gridCommunication.Controls.Add(this.labelSampleRate);
            this.gridCommunication.Controls.Add(this.checkBoxPLCStatus);
            this.gridCommunication.Controls.Add(this.checkBoxItemValid);
            this.gridCommunication.Controls.Add(this.checkBoxOPCExt);
            this.gridCommunication.GridColor = System.Drawing.SystemColors.GrayText;
            this.gridCommunication.GridLineWidth = 1F;
            this.gridCommunication.Location = new System.Drawing.Point(0, 0);
            this.gridCommunication.Name = "gridCommunication";
            this.gridCommunication.Rows = 8;
            this.gridCommunication.Size = new System.Drawing.Size(800, 190);
            this.gridCommunication.TabIndex = 0;
            // 
            // checkBoxQuickSetActiveState
            // 
            this.checkBoxQuickSetActiveState.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxQuickSetActiveState.Location = new System.Drawing.Point(520, 101);
            this.checkBoxQuickSetActiveState.Name = "checkBoxQuickSetActiveState";
            this.checkBoxQuickSetActiveState.Size = new System.Drawing.Size(214, 16);
            this.checkBoxQuickSetActiveState.TabIndex = 25;
            this.checkBoxQuickSetActiveState.Text = "Quick SetActive State";
            // 
            // checkBoxEnableDiscontiMemAccess
            // 
            this.checkBoxEnableDiscontiMemAccess.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxEnableDiscontiMemAccess.Location = new System.Drawing.Point(290, 173);
            this.checkBoxEnableDiscontiMemAccess.Name = "checkBoxEnableDiscontiMemAccess";
            this.checkBoxEnableDiscontiMemAccess.Size = new System.Drawing.Size(477, 15);
            this.checkBoxEnableDiscontiMemAccess.TabIndex = 24;
            this.checkBoxEnableDiscontiMemAccess.Text = "Enable discontinuous memory access";
            // 
            // labelModbusRequestOptimization
            // 
            this.labelModbusRequestOptimization.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelModbusRequestOptimization.Location = new System.Drawing.Point(6, 172);
            this.labelModbusRequestOptimization.Name = "labelModbusRequestOptimization";
            this.labelModbusRequestOptimization.Size = new System.Drawing.Size(245, 16);
            this.labelModbusRequestOptimization.TabIndex = 23;
            this.labelModbusRequestOptimization.Text = "Modbus Request Optimization";
            // 
            // checkBoxModbusRTUReconfigDisabled
            // 
            this.checkBoxModbusRTUReconfigDisabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxModbusRTUReconfigDisabled.Location = new System.Drawing.Point(290, 149);
            this.checkBoxModbusRTUReconfigDisabled.Name = "checkBoxModbusRTUReconfigDisabled";
            this.checkBoxModbusRTUReconfigDisabled.Size = new System.Drawing.Size(477, 17);
            this.checkBoxModbusRTUReconfigDisabled.TabIndex = 22;
            this.checkBoxModbusRTUReconfigDisabled.Text = "Disable driver configuration on time out";
            // 
            // labelModbusSerial
            // 
            this.labelModbusSerial.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelModbusSerial.Location = new System.Drawing.Point(6, 150);
            this.labelModbusSerial.Name = "labelModbusSerial";
            this.labelModbusSerial.Size = new System.Drawing.Size(170, 16);
            this.labelModbusSerial.TabIndex = 21;
            this.labelModbusSerial.Text = "Specific Items";
            // 
            // panelComOverrun
            // 
            this.panelComOverrun.Controls.Add(this.radioBtnRateAdapt);
            this.panelComOverrun.Controls.Add(this.radioBtnBadQlty);
            this.panelComOverrun.Index = 0;
            this.panelComOverrun.Location = new System.Drawing.Point(290, 27);
            this.panelComOverrun.Name = "panelComOverrun";
            this.panelComOverrun.Size = new System.Drawing.Size(420, 20);
            this.panelComOverrun.TabIndex = 2;
            // 
            // radioBtnRateAdapt
            // 
            this.radioBtnRateAdapt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBtnRateAdapt.Location = new System.Drawing.Point(219, 3);
            this.radioBtnRateAdapt.Name = "radioBtnRateAdapt";
            this.radioBtnRateAdapt.Size = new System.Drawing.Size(220, 14);
            this.radioBtnRateAdapt.TabIndex = 3;
            this.radioBtnRateAdapt.Tag = "";
            this.radioBtnRateAdapt.Text = "Rate Adapt";
            // 
            // radioBtnBadQlty
            // 
            this.radioBtnBadQlty.Checked = true;
            this.radioBtnBadQlty.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBtnBadQlty.Location = new System.Drawing.Point(9, 3);
            this.radioBtnBadQlty.Name = "radioBtnBadQlty";
            this.radioBtnBadQlty.Size = new System.Drawing.Size(187, 14);
            this.radioBtnBadQlty.TabIndex = 2;
            this.radioBtnBadQlty.TabStop = true;
            this.radioBtnBadQlty.Tag = "";
            this.radioBtnBadQlty.Text = "Items to Bad Quality";
            // 
            // labelGate
            // 
            this.labelGate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGate.Location = new System.Drawing.Point(190, 53);
            this.labelGate.Name = "labelGate";
            this.labelGate.Size = new System.Drawing.Size(40, 16);
            this.labelGate.TabIndex = 20;
            this.labelGate.Text = "Gate";
            // 
            // txtXwayPushData
            // 
            this.txtXwayPushData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtXwayPushData.Location = new System.Drawing.Point(290, 50);
            this.txtXwayPushData.MaxLength = 3;
            this.txtXwayPushData.Name = "txtXwayPushData";
            this.txtXwayPushData.Size = new System.Drawing.Size(40, 20);
            this.txtXwayPushData.TabIndex = 4;
            this.txtXwayPushData.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtSamplingRate
            // 
            this.txtSamplingRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSamplingRate.Location = new System.Drawing.Point(290, 2);
            this.txtSamplingRate.MaxLength = 5;
            this.txtSamplingRate.Name = "txtSamplingRate";
            this.txtSamplingRate.Size = new System.Drawing.Size(40, 20);
            this.txtSamplingRate.TabIndex = 0;
            this.txtSamplingRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtGroupUpdateRate
            // 
            this.txtGroupUpdateRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGroupUpdateRate.Location = new System.Drawing.Point(290, 74);
            this.txtGroupUpdateRate.MaxLength = 5;
            this.txtGroupUpdateRate.Name = "txtGroupUpdateRate";
            this.txtGroupUpdateRate.Size = new System.Drawing.Size(40, 20);
            this.txtGroupUpdateRate.TabIndex = 5;
            this.txtGroupUpdateRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelSpecificItems
            // 
            this.labelSpecificItems.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpecificItems.Location = new System.Drawing.Point(6, 124);
            this.labelSpecificItems.Name = "labelSpecificItems";
            this.labelSpecificItems.Size = new System.Drawing.Size(216, 16);
            this.labelSpecificItems.TabIndex = 14;
            this.labelSpecificItems.Text = "Specific Items";
            // 
            // labelAdvFeature
            // 
            this.labelAdvFeature.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdvFeature.Location = new System.Drawing.Point(6, 100);
            this.labelAdvFeature.Name = "labelAdvFeature";
            this.labelAdvFeature.Size = new System.Drawing.Size(216, 16);
            this.labelAdvFeature.TabIndex = 9;
            this.labelAdvFeature.Text = "Adanced Feature";
            // 
            // labelGrpRate
            // 
            this.labelGrpRate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGrpRate.Location = new System.Drawing.Point(6, 77);
            this.labelGrpRate.Name = "labelGrpRate";
            this.labelGrpRate.Size = new System.Drawing.Size(280, 16);
            this.labelGrpRate.TabIndex = 8;
            this.labelGrpRate.Text = "Group Minimum Update Rate (ms)";
            // 
            // labelXway
            // 
            this.labelXway.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXway.Location = new System.Drawing.Point(6, 53);
            this.labelXway.Name = "labelXway";
            this.labelXway.Size = new System.Drawing.Size(128, 16);
            this.labelXway.TabIndex = 7;
            this.labelXway.Text = "XWAY for Push Data";
            // 
            // labelComBehavior
            // 
            this.labelComBehavior.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelComBehavior.Location = new System.Drawing.Point(6, 29);
            this.labelComBehavior.Name = "labelComBehavior";
            this.labelComBehavior.Size = new System.Drawing.Size(232, 16);
            this.labelComBehavior.TabIndex = 6;
            this.labelComBehavior.Text = "Communication Overrun Behavior";
            // 
            // labelSampleRate
            // 
            this.labelSampleRate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSampleRate.Location = new System.Drawing.Point(6, 6);
            this.labelSampleRate.Name = "labelSampleRate";
            this.labelSampleRate.Size = new System.Drawing.Size(265, 16);
            this.labelSampleRate.TabIndex = 5;
            this.labelSampleRate.Text = "Sampling Rate on Reception (ms)";
            // 
            // checkBoxPLCStatus
            // 
            this.checkBoxPLCStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxPLCStatus.Location = new System.Drawing.Point(520, 123);
            this.checkBoxPLCStatus.Name = "checkBoxPLCStatus";
            this.checkBoxPLCStatus.Size = new System.Drawing.Size(197, 16);
            this.checkBoxPLCStatus.TabIndex = 8;
            this.checkBoxPLCStatus.Text = "Change PLC Status";
            this.checkBoxPLCStatus.CheckedChanged += new System.EventHandler(this.checkBoxPLCStatus_CheckedChanged);
            // 
            // checkBoxItemValid
            // 
            this.checkBoxItemValid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxItemValid.Location = new System.Drawing.Point(290, 101);
            this.checkBoxItemValid.Name = "checkBoxItemValid";
            this.checkBoxItemValid.Size = new System.Drawing.Size(214, 16);
            this.checkBoxItemValid.TabIndex = 6;
            this.checkBoxItemValid.Text = "Quick Item Validation";
            // 
            // checkBoxOPCExt
            // 
            this.checkBoxOPCExt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxOPCExt.Location = new System.Drawing.Point(290, 123);
            this.checkBoxOPCExt.Name = "checkBoxOPCExt";
            this.checkBoxOPCExt.Size = new System.Drawing.Size(214, 16);
            this.checkBoxOPCExt.TabIndex = 7;
            this.checkBoxOPCExt.Text = "Enable OPC Extensions";
            this.checkBoxOPCExt.CheckedChanged += new System.EventHandler(this.checkBoxOPCExt_CheckedChanged);
            // 
            // Communication
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "Communication";
            this.Size = new System.Drawing.Size(800, 216);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.gridCommunication.ResumeLayout(false);
            this.gridCommunication.PerformLayout();
            this.panelComOverrun.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		public void CreateBindingsCommunication()
		{
			// Clearing first prevents a second binding on the same property, which Windows Forms
			// rejects with an ArgumentException.
			checkBoxPLCStatus.DataBindings.Clear();
			checkBoxOPCExt.DataBindings.Clear();
            checkBoxModbusRTUReconfigDisabled.DataBindings.Clear();
            checkBoxEnableDiscontiMemAccess.DataBindings.Clear();
            checkBoxQuickSetActiveState.DataBindings.Clear();
            checkBoxItemValid.DataBindings.Clear();
			txtGroupUpdateRate.DataBindings.Clear();
			txtSamplingRate.DataBindings.Clear();
			txtXwayPushData.DataBindings.Clear();
			panelComOverrun.DataBindings.Clear();
			checkBoxPLCStatus.DataBindings.Add("Checked", configService.CommunicationSettings, "ChangePlcStatus");
            checkBoxOPCExt.DataBindings.Add("Checked", configService.CommunicationSettings, "EnableOPC");
            checkBoxModbusRTUReconfigDisabled.DataBindings.Add("Checked", configService.CommunicationSettings, "ModbusRTUReconfigDisabled");
            checkBoxEnableDiscontiMemAccess.DataBindings.Add("Checked", configService.CommunicationSettings, "ModbusBreakOnGap");
            checkBoxQuickSetActiveState.DataBindings.Add("Checked", configService.CommunicationSettings, "QuickSetActiveState");
            checkBoxItemValid.DataBindings.Add("Checked", configService.CommunicationSettings, "QuickItemValidation");
			txtGroupUpdateRate.DataBindings.Add("Text", configService.CommunicationSettings, "MinUpdateRate");
			txtGroupUpdateRate.Validating += CustomValidator.Validate;
			txtSamplingRate.DataBindings.Add("Text", configService.CommunicationSettings, "SamplingRate");
			txtSamplingRate.Validating += CustomValidator.Validate;
			txtXwayPushData.DataBindings.Add("Text", configService.CommunicationSettings, "XwayPushdata");
			txtXwayPushData.Validating += CustomValidator.Validate;
			// The Tag values set here replace the empty strings assigned in InitializeComponent.
			radioBtnBadQlty.Tag = Overrun.BadQuality;
			radioBtnRateAdapt.Tag = Overrun.RateAdapt;
			// The overrun choice binds the holder's Index to IntOverrunBehaviour through
			// CustomBinding rather than the standard Binding.
			CustomBinding binding = new CustomBinding("Index", configService.CommunicationSettings, "IntOverrunBehaviour");
			panelComOverrun.DataBindings.Add(binding);
		}

		/// <summary>
		/// Walks the control tree, recursing into any control that has children before handling the
		/// control itself. Keys are "MainForm." plus the control Name, with ".ToolTip" added for
		/// tooltips; for example, checkBoxOPCExt gets its text from "MainForm.checkBoxOPCExt" and
		/// its tooltip from "MainForm.checkBoxOPCExt.ToolTip".
		/// </summary>
		private void InitializeStringResources(Control control)
		{
			string resBase = "MainForm.";
			string strToolTip = ".ToolTip";
			foreach (Control ctrl in control.Controls)
			{
				if (ctrl.Controls.Count != 0)
				{
					InitializeStringResources(ctrl);
				}
				Type ctrlType = ctrl.GetType();
				// Types are compared exactly, so a subclass of Label, CheckBox, RadioButton or
				// Button gets no text from here.
				if (ctrlType == typeof(Label) || ctrlType == typeof(RadioButton) || ctrlType == typeof(System.Windows.Forms.Button) || ctrlType == typeof(CheckBox))
				{
					ctrl.Text = resService.GetString(resBase + ctrl.Name);
				}
				if (ctrlType == typeof(CheckBox) || ctrlType == typeof(RadioButton) || ctrlType == typeof(TextBox) || ctrlType == typeof(System.Windows.Forms.Button) || ctrlType == typeof(PictureBox))
				{
					resService.GetString(resBase + ctrl.Name + strToolTip);
					bHoverToolTip.SetToolTip(ctrl, resService.GetString(resBase + ctrl.Name + strToolTip));
				}
				if (ctrlType == typeof(PictureBox))
				{
					((PictureBox)ctrl).Image = (Image)resService.GetImage(resBase + ctrl.Name);
				}
			}
		}

		private void genericPanel1_riseEventhandler()
		{
			// Fired by the header: an i of 0 hides the grid, and any other value shows it.
			if (genericPanel1.i == 0)
			{
				gridCommunication.Hide();
			}
			else
			{
				gridCommunication.Show();
			}
		}

		private void checkBoxOPCExt_CheckedChanged(object sender, EventArgs e)
		{
			// Unticking OPC extensions also clears PLC status, both in the settings and on its
			// box. Setting checkBoxPLCStatus.Checked raises that box's handler, which acts only on
			// ticking, so the two handlers do not loop.
			if (!((CheckBox)sender).Checked)
			{
                configService.CommunicationSettings.EnableOPC = false;
                configService.CommunicationSettings.ChangePlcStatus = false;
				checkBoxPLCStatus.Checked = false;
			}
		}

		private void checkBoxPLCStatus_CheckedChanged(object sender, EventArgs e)
		{
			// Ticking PLC status forces OPC extensions on. Setting checkBoxOPCExt.Checked to true
			// runs its handler, which acts only on unticking, so there is no loop.
			if (((CheckBox)sender).Checked)
			{
				configService.CommunicationSettings.EnableOPC = true;
                configService.CommunicationSettings.ChangePlcStatus = true;
				checkBoxOPCExt.Checked = true;
			}
		}

		public void LockCommunication()
		{
			// Disabling the grid also disables every control inside it, because child controls
			// follow their parent's Enabled state.
			gridCommunication.Enabled = false;
		}

		public void RunOpenArchiveCommunication()
		{
			// Only the overrun holder is rebound; the other bindings made by
			// CreateBindingsCommunication stay as they are.
			panelComOverrun.DataBindings.Clear();
			CustomBinding binding = new CustomBinding("Index", configService.CommunicationSettings, "IntOverrunBehaviour");
			panelComOverrun.DataBindings.Add(binding);
		}

		public void CultureChangedCommunication()
		{
			// Replaces the designer's literal captions and tooltips on every nested control, then
			// sets the header label from its own key.
			InitializeStringResources(this);
			genericPanel1.SetLabel(resService.GetString("MainForm.panelBarCommunication"));
		}
	}
}
