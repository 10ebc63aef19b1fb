/*
 * Provides the simulation settings page: a picture header, a collapsible bar and a grid of
 * controls for simulator mode, initial values (zero or random), maximum value and notification
 * adjust. The constructor loads the services and localized texts. CreateBindingsSimulation must
 * then be called to bind the controls to the configuration's SimulationSettings, and
 * RunOpenArchiveSimulation rebinds only the initial-value choice. CultureChangedSimulation
 * reapplies resource strings across the control tree, and the bar's event shows or hides the grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;

namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	/// <summary>
	/// Summary description for Simulation.
	/// </summary>
	public class Simulation : System.Windows.Forms.UserControl
	{
        private IResourceService resService;
        private MultiConfigService configService;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private Zallanex.OFS.OFSC.Components.Grid gridSimulator;
        private Zallanex.OFS.OFSC.Components.ControlHolder panelInitialValues;
        private System.Windows.Forms.RadioButton radioBtnRandom;
        private System.Windows.Forms.RadioButton radioBtnZero;
        private System.Windows.Forms.Label labelProbability;
        private System.Windows.Forms.TextBox txtNotifiyAdjust;
        private System.Windows.Forms.TextBox txtMaxValue;
        private System.Windows.Forms.Label labelNotifyAdjust;
        private System.Windows.Forms.Label labelMaxValue;
        private System.Windows.Forms.Label labelInitialValues;
        private System.Windows.Forms.Label labelSimMode;
        private System.Windows.Forms.CheckBox checkBoxSimMode;
        private System.Windows.Forms.Panel panel3;
        public GenericPanel genericPanel1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.PictureBox pictureSimulation;
        private System.Windows.Forms.Label labelMax;
        private System.ComponentModel.Container components;
        BalloonHoverToolTip bHoverToolTip = new BalloonHoverToolTip();
		/// <summary>
		/// Initializing all GUI components and resources...
		/// </summary>
		public Simulation()
		{
			try
			{
				// Both services are read from the shared ServiceManager; the binding and culture
				// methods use them later.
				resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
				configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
				InitializeComponent();
				this.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarSimulation"));
				this.genericPanel1.riseEventhandler += new riseEvent(genericPanel1_riseEventhandler);
				// The first grid column is widened to 200 to fit the setting labels.
				this.gridSimulator.ColWidth[0] = 200;
				this.labelMax.Text = resService.GetString("MainForm.labelMax");
				this.pictureSimulation.Image = (Image)resService.GetBitmap("MainForm.pictureSimulation");

			}			
			catch(NullReferenceException nullException)
			{
				string errMsg = nullException.Message;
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
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (Simulation));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.gridSimulator = new Zallanex.OFS.OFSC.Components.Grid();
            this.panelInitialValues = new Zallanex.OFS.OFSC.Components.ControlHolder();
            this.radioBtnRandom = new System.Windows.Forms.RadioButton();
            this.radioBtnZero = new System.Windows.Forms.RadioButton();
            this.labelProbability = new System.Windows.Forms.Label();
            this.txtNotifiyAdjust = new System.Windows.Forms.TextBox();
            this.txtMaxValue = new System.Windows.Forms.TextBox();
            this.labelNotifyAdjust = new System.Windows.Forms.Label();
            this.labelMaxValue = new System.Windows.Forms.Label();
            this.labelInitialValues = new System.Windows.Forms.Label();
            this.labelSimMode = new System.Windows.Forms.Label();
            this.checkBoxSimMode = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.genericPanel1 = new Zallanex.OFS.OFSC.GUI.UserControl.GenericPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.pictureSimulation = new System.Windows.Forms.PictureBox();
            this.labelMax = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.gridSimulator.SuspendLayout();
            this.panelInitialValues.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 336);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 336);
            this.panel2.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.gridSimulator);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 224);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(800, 112);
            this.panel4.TabIndex = 5;
            // 
            // gridSimulator
            // 
            this.gridSimulator.BackColor = System.Drawing.Color.White;
            this.gridSimulator.Border = true;
            this.gridSimulator.Columns = 2;
            this.gridSimulator.ColumnWidth = 45;
            this.gridSimulator.Controls.Add(this.panelInitialValues);
            this.gridSimulator.Controls.Add(this.labelProbability);
            this.gridSimulator.Controls.Add(this.txtNotifiyAdjust);
            this.gridSimulator.Controls.Add(this.txtMaxValue);
            this.gridSimulator.Controls.Add(this.labelNotifyAdjust);
            this.gridSimulator.Controls.Add(this.labelMaxValue);
            this.gridSimulator.Controls.Add(this.labelInitialValues);
            this.gridSimulator.Controls.Add(this.labelSimMode);
            this.gridSimulator.Controls.Add(this.checkBoxSimMode);
            this.gridSimulator.GridColor = System.Drawing.SystemColors.GrayText;
            this.gridSimulator.GridLineWidth = 1F;
            this.gridSimulator.Location = new System.Drawing.Point(0, 0);
            this.gridSimulator.Name = "gridSimulator";
            this.gridSimulator.Rows = 4;
            this.gridSimulator.Size = new System.Drawing.Size(800, 115);
            this.gridSimulator.TabIndex = 3;
            this.gridSimulator.Text = "grid1";
            // 
            // panelInitialValues
            // 
            this.panelInitialValues.Controls.Add(this.radioBtnRandom);
            this.panelInitialValues.Controls.Add(this.radioBtnZero);
            this.panelInitialValues.Index = 0;
            this.panelInitialValues.Location = new System.Drawing.Point(248, 32);
            this.panelInitialValues.Name = "panelInitialValues";
            this.panelInitialValues.Size = new System.Drawing.Size(192, 24);
            this.panelInitialValues.TabIndex = 1;
            // 
            // radioBtnRandom
            // 
            this.radioBtnRandom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBtnRandom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.radioBtnRandom.Location = new System.Drawing.Point(86, 4);
            this.radioBtnRandom.Name = "radioBtnRandom";
            this.radioBtnRandom.Size = new System.Drawing.Size(96, 16);
            this.radioBtnRandom.TabIndex = 12;
            this.radioBtnRandom.Text = "Random";
            // 
            // radioBtnZero
            // 
            this.radioBtnZero.Checked = true;
            this.radioBtnZero.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBtnZero.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.radioBtnZero.Location = new System.Drawing.Point(8, 4);
            this.radioBtnZero.Name = "radioBtnZero";
            this.radioBtnZero.Size = new System.Drawing.Size(72, 16);
            this.radioBtnZero.TabIndex = 11;
            this.radioBtnZero.TabStop = true;
            this.radioBtnZero.Text = "Zero";
            // 
            // labelProbability
            // 
            this.labelProbability.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelProbability.Location = new System.Drawing.Point(256, 91);
            this.labelProbability.Name = "labelProbability";
            this.labelProbability.Size = new System.Drawing.Size(147, 16);
            this.labelProbability.TabIndex = 14;
            this.labelProbability.Text = "Probability = 1 /";
            // 
            // txtNotifiyAdjust
            // 
            this.txtNotifiyAdjust.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNotifiyAdjust.Location = new System.Drawing.Point(404, 88);
            this.txtNotifiyAdjust.MaxLength = 2;
            this.txtNotifiyAdjust.Name = "txtNotifiyAdjust";
            this.txtNotifiyAdjust.Size = new System.Drawing.Size(48, 20);
            this.txtNotifiyAdjust.TabIndex = 3;
            this.txtNotifiyAdjust.Text = "";
            this.txtNotifiyAdjust.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtMaxValue
            // 
            this.txtMaxValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMaxValue.Location = new System.Drawing.Point(256, 61);
            this.txtMaxValue.MaxLength = 5;
            this.txtMaxValue.Name = "txtMaxValue";
            this.txtMaxValue.Size = new System.Drawing.Size(41, 20);
            this.txtMaxValue.TabIndex = 2;
            this.txtMaxValue.Text = "";
            this.txtMaxValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelNotifyAdjust
            // 
            this.labelNotifyAdjust.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelNotifyAdjust.Location = new System.Drawing.Point(16, 93);
            this.labelNotifyAdjust.Name = "labelNotifyAdjust";
            this.labelNotifyAdjust.Size = new System.Drawing.Size(218, 16);
            this.labelNotifyAdjust.TabIndex = 8;
            this.labelNotifyAdjust.Text = "Notification Adjust";
            // 
            // labelMaxValue
            // 
            this.labelMaxValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelMaxValue.Location = new System.Drawing.Point(16, 63);
            this.labelMaxValue.Name = "labelMaxValue";
            this.labelMaxValue.Size = new System.Drawing.Size(128, 16);
            this.labelMaxValue.TabIndex = 7;
            this.labelMaxValue.Text = "Max Value";
            // 
            // labelInitialValues
            // 
            this.labelInitialValues.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelInitialValues.Location = new System.Drawing.Point(16, 36);
            this.labelInitialValues.Name = "labelInitialValues";
            this.labelInitialValues.Size = new System.Drawing.Size(128, 16);
            this.labelInitialValues.TabIndex = 6;
            this.labelInitialValues.Text = "Initial Values";
            // 
            // labelSimMode
            // 
            this.labelSimMode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelSimMode.Location = new System.Drawing.Point(16, 8);
            this.labelSimMode.Name = "labelSimMode";
            this.labelSimMode.Size = new System.Drawing.Size(136, 16);
            this.labelSimMode.TabIndex = 5;
            this.labelSimMode.Text = "Simulator Mode";
            // 
            // checkBoxSimMode
            // 
            this.checkBoxSimMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxSimMode.Location = new System.Drawing.Point(256, 7);
            this.checkBoxSimMode.Name = "checkBoxSimMode";
            this.checkBoxSimMode.Size = new System.Drawing.Size(24, 16);
            this.checkBoxSimMode.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.genericPanel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 200);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(800, 24);
            this.panel3.TabIndex = 3;
            // 
            // genericPanel1
            // 
            this.genericPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.genericPanel1.Location = new System.Drawing.Point(0, 0);
            this.genericPanel1.Name = "genericPanel1";
            this.genericPanel1.Size = new System.Drawing.Size(800, 24);
            this.genericPanel1.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Gainsboro;
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(800, 200);
            this.panel5.TabIndex = 4;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Gainsboro;
            this.panel6.Controls.Add(this.pictureSimulation);
            this.panel6.Controls.Add(this.labelMax);
            this.panel6.Location = new System.Drawing.Point(120, 8);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(488, 160);
            this.panel6.TabIndex = 0;
            // 
            // pictureSimulation
            // 
            this.pictureSimulation.Image = ((System.Drawing.Image)(resources.GetObject("pictureSimulation.Image")));
            this.pictureSimulation.Location = new System.Drawing.Point(104, 32);
            this.pictureSimulation.Name = "pictureSimulation";
            this.pictureSimulation.Size = new System.Drawing.Size(280, 128);
            this.pictureSimulation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureSimulation.TabIndex = 9;
            this.pictureSimulation.TabStop = false;
            // 
            // labelMax
            // 
            this.labelMax.Location = new System.Drawing.Point(112, 8);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(104, 16);
            this.labelMax.TabIndex = 8;
            // 
            // Simulation
            // 
            this.Controls.Add(this.panel1);
            this.Name = "Simulation";
            this.Size = new System.Drawing.Size(800, 336);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.gridSimulator.ResumeLayout(false);
            this.panelInitialValues.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);

		}		
		
		///applying the international settings
		private void InitializeStringResources(Control control)
		{
			// Resource keys take the form MainForm.<control name>, so each control name must match
			// a resource entry.
			string mainFormString = "MainForm";
			string toolTip = ".ToolTip";
            foreach (Control ctl in control.Controls)
			{
				// Containers are walked first, which reaches nested controls such as the radio
				// buttons inside the initial-values holder.
				if (ctl.Controls.Count != 0)
				{
					InitializeStringResources(ctl);
				}
				
				Type ctlType = ctl.GetType();
				// Because the type comparison is exact, subclasses of these control types are
				// skipped.
				if (ctlType == typeof(Label) || ctlType == typeof(RadioButton)  || ctlType == typeof(Button) || ctlType == typeof(CheckBox))
					ctl.Text = resService.GetString(mainFormString + "." + ctl.Name);

				if (ctlType == typeof(CheckBox) || ctlType == typeof(RadioButton) || ctlType == typeof(TextBox) || ctlType == typeof(Button) || ctlType == typeof(PictureBox))
					resService.GetString(mainFormString + "." + ctl.Name + toolTip);

				// Picture boxes get their image from the resource service under the same key.
				if (ctlType == typeof(PictureBox))
					((PictureBox)ctl).Image = (Image)resService.GetImage(mainFormString + "." + ctl.Name);
			}
			
		}
		public void CreateBindingsSimulation()
		{

			// Existing bindings are cleared first so that repeated calls do not add a second
			// binding to the same property, which the binding collection would reject.
			this.txtMaxValue.DataBindings.Clear();
			this.txtNotifiyAdjust.DataBindings.Clear();
			this.checkBoxSimMode.DataBindings.Clear();
			this.panelInitialValues.DataBindings.Clear();
			this.txtMaxValue.DataBindings.Add("Text",configService.SimulationSettings,"MaxValue");
			this.txtMaxValue.Validating += new CancelEventHandler(CustomValidator.Validate);
			this.txtNotifiyAdjust.DataBindings.Add("Text",configService.SimulationSettings,"NotificationAdjust");
			this.txtNotifiyAdjust.Validating += new CancelEventHandler(CustomValidator.Validate);
			this.checkBoxSimMode.DataBindings.Add("Checked",configService.SimulationSettings,"SimulatorMode");
			// The Tags carry the InitialValue that each radio button stands for.
			this.radioBtnZero.Tag =InitialValue.Zero; 
			this.radioBtnRandom.Tag = InitialValue.Random; 
			
            // Binds the holder's Index property to the settings' IntInitialValue through
            // CustomBinding.
            CustomBinding customBinder = new CustomBinding("Index", configService.SimulationSettings, "IntInitialValue");
			
			this.panelInitialValues.DataBindings.Add(customBinder);
		}
		
		public void LockSimulation()
		{
			// Disabling the grid disables every setting control inside it.
			gridSimulator.Enabled = false;
		}

		public void RunOpenArchiveSimulation()
		{
			// Only the initial-value binding is rebuilt here, against the SimulationSettings
			// object that is current at call time.
			this.panelInitialValues.DataBindings.Clear();
            CustomBinding customBinder = new CustomBinding("Index", configService.SimulationSettings, "IntInitialValue");
			this.panelInitialValues.DataBindings.Add(customBinder);

		}
		public void CultureChangedSimulation()
		{

			InitializeStringResources(this);
			this.labelMax.Text = resService.GetString("MainForm.labelMax");
			// The bar's caption is set directly because GenericPanel is not among the types that
			// the resource walk handles.
			this.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarSimulation"));
		}

		private void genericPanel1_riseEventhandler()
		{
			// A value of 0 in the bar's i field collapses the section by hiding the grid and its
			// panel; any other value shows them.
			if (this.genericPanel1.i == 0)
			{
				this.gridSimulator.Hide();
				this.panel4.Hide();
			}
			else
			{
				this.gridSimulator.Show();
				this.panel4.Show();
			}
		}		
	}
}
