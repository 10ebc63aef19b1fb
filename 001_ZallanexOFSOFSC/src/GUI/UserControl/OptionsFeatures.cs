/*
 * Builds the collapsible features panel for server settings, with two checkboxes in one grid and a
 * processor-affinity text box and keep-alive spinner in another. The constructor fetches the
 * resource and configuration services, builds the controls and hooks the header toggle. The owner
 * then calls CreateBindingsOptionsFeatures to bind the inputs to the configuration's
 * ServerSettings, LockOptionsFeatures to disable editing, and CultureChangedOptionsFeatures to
 * reload texts and tooltips.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services;


namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	/// <summary>
	/// panel used to define the server features and options
	/// </summary>
	public class OptionsFeatures : System.Windows.Forms.UserControl
	{
		#region WindowsDesigner Components
		private System.Windows.Forms.Panel panel1;
		public GenericPanel genericPanel1;
		private System.Windows.Forms.Panel panel2;
		private Zallanex.OFS.OFSC.Components.Grid gridFeatures;
		private System.Windows.Forms.CheckBox checkBoxDCOMsecurity;
		private System.Windows.Forms.CheckBox checkBoxDNSscan;
		private IResourceService resService;
		private Zallanex.OFS.OFSC.Services.Configuration.MultiConfigService configService;
		private BalloonHoverToolTip bHoverToolTip = new BalloonHoverToolTip();
		private System.Windows.Forms.TextBox txtProcessorAffinity;

		private Zallanex.OFS.OFSC.Components.Grid gridServer;
		private System.Windows.Forms.Label labelProcessorAffinity;
		private System.Windows.Forms.NumericUpDown numericUpDownKeepAlivetimeout;
		private System.Windows.Forms.Label labelKeepAlivetimeout;

		private System.ComponentModel.Container components = null;
		#endregion

		public OptionsFeatures()
		{
			// Any NullReferenceException in this block is swallowed, for example one raised by a
			// missing resource service, and the remaining steps are skipped.
			try
			{
				resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
				// The cast to the concrete MultiConfigService lies outside the catch filter, so a
				// differently typed config service throws InvalidCastException.
				configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));

				InitializeComponent();
				genericPanel1.SetLabel(resService.GetString("MainForm.panelBarFeatures"));
				genericPanel1.riseEventhandler += new riseEvent(genericPanel1_riseEventhandler);
				// Column widths can only be set after InitializeComponent has created the grids.
				gridFeatures.ColWidth[0] = 230;    
				this.gridServer.ColWidth[0] = 220;
				// An empty context menu means a right-click on the spinner shows no items.
				this.numericUpDownKeepAlivetimeout.ContextMenu = new System.Windows.Forms.ContextMenu();
			}
			catch (NullReferenceException)
			{    		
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


		/// <summary>
		/// Both grids dock to the top of panel2. WinForms docks the last-added control first, so
		/// gridFeatures sits above gridServer, matching their locations of y 0 and y 25. The
		/// spinner is read-only and steps by 2 from 0 up to 30, starting at 30.
		/// </summary>
		private void InitializeComponent()
		{
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.gridServer = new Zallanex.OFS.OFSC.Components.Grid();
      this.numericUpDownKeepAlivetimeout = new System.Windows.Forms.NumericUpDown();
      this.labelKeepAlivetimeout = new System.Windows.Forms.Label();
      this.txtProcessorAffinity = new System.Windows.Forms.TextBox();
      this.labelProcessorAffinity = new System.Windows.Forms.Label();
      this.gridFeatures = new Zallanex.OFS.OFSC.Components.Grid();
      this.checkBoxDCOMsecurity = new System.Windows.Forms.CheckBox();
      this.checkBoxDNSscan = new System.Windows.Forms.CheckBox();
      this.genericPanel1 = new GenericPanel();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.gridServer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeepAlivetimeout)).BeginInit();
      this.gridFeatures.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.panel2);
      this.panel1.Controls.Add(this.genericPanel1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(800, 105);
      this.panel1.TabIndex = 0;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.gridServer);
      this.panel2.Controls.Add(this.gridFeatures);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 24);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(800, 80);
      this.panel2.TabIndex = 1;
      // 
      // gridServer
      // 
      this.gridServer.BackColor = System.Drawing.Color.White;
      this.gridServer.Border = true;
      this.gridServer.Columns = 2;
      this.gridServer.ColumnWidth = 45;
      this.gridServer.Controls.Add(this.numericUpDownKeepAlivetimeout);
      this.gridServer.Controls.Add(this.labelKeepAlivetimeout);
      this.gridServer.Controls.Add(this.txtProcessorAffinity);
      this.gridServer.Controls.Add(this.labelProcessorAffinity);
      this.gridServer.Dock = System.Windows.Forms.DockStyle.Top;
      this.gridServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.gridServer.GridColor = System.Drawing.SystemColors.GrayText;
      this.gridServer.GridLineWidth = 1F;
      this.gridServer.Location = new System.Drawing.Point(0, 25);
      this.gridServer.Name = "gridServer";
      this.gridServer.Rows = 2;
      this.gridServer.Size = new System.Drawing.Size(800, 55);
      this.gridServer.TabIndex = 4;
      this.gridServer.Text = "grid2";
      // 
      // numericUpDownKeepAlivetimeout
      // 
      this.numericUpDownKeepAlivetimeout.BackColor = System.Drawing.SystemColors.Window;
      this.numericUpDownKeepAlivetimeout.Increment = new decimal(new int[] {
																				 2,
																				 0,
																				 0,
																				 0});
      this.numericUpDownKeepAlivetimeout.Location = new System.Drawing.Point(288, 30);
      this.numericUpDownKeepAlivetimeout.Maximum = new decimal(new int[] {
																			   30,
																			   0,
																			   0,
																			   0});
      this.numericUpDownKeepAlivetimeout.Name = "numericUpDownKeepAlivetimeout";
      this.numericUpDownKeepAlivetimeout.ReadOnly = true;
      this.numericUpDownKeepAlivetimeout.Size = new System.Drawing.Size(81, 21);
      this.numericUpDownKeepAlivetimeout.TabIndex = 11;
      this.numericUpDownKeepAlivetimeout.Value = new decimal(new int[] {
																		 30,
																		 0,
																		 0,
																		 0});
      // 
      // labelKeepAlivetimeout
      // 
      this.labelKeepAlivetimeout.BackColor = System.Drawing.Color.White;
      this.labelKeepAlivetimeout.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelKeepAlivetimeout.Location = new System.Drawing.Point(16, 32);
      this.labelKeepAlivetimeout.Name = "labelKeepAlivetimeout";
      this.labelKeepAlivetimeout.Size = new System.Drawing.Size(232, 16);
      this.labelKeepAlivetimeout.TabIndex = 10;
      this.labelKeepAlivetimeout.Text = "Client Alive time - out(s)";
      // 
      // txtProcessorAffinity
      // 
      this.txtProcessorAffinity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.txtProcessorAffinity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.txtProcessorAffinity.Location = new System.Drawing.Point(288, 2);
      this.txtProcessorAffinity.MaxLength = 2;
      this.txtProcessorAffinity.Name = "txtProcessorAffinity";
      this.txtProcessorAffinity.Size = new System.Drawing.Size(40, 21);
      this.txtProcessorAffinity.TabIndex = 7;
      this.txtProcessorAffinity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // labelProcessorAffinity
      // 
      this.labelProcessorAffinity.BackColor = System.Drawing.Color.White;
      this.labelProcessorAffinity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelProcessorAffinity.Location = new System.Drawing.Point(16, 5);
      this.labelProcessorAffinity.Name = "labelProcessorAffinity";
      this.labelProcessorAffinity.Size = new System.Drawing.Size(144, 16);
      this.labelProcessorAffinity.TabIndex = 9;
      this.labelProcessorAffinity.Text = "Processor Affinity";
      // 
      // gridFeatures
      // 
      this.gridFeatures.BackColor = System.Drawing.Color.White;
      this.gridFeatures.Border = true;
      this.gridFeatures.Columns = 1;
      this.gridFeatures.ColumnWidth = 45;
      this.gridFeatures.Controls.Add(this.checkBoxDCOMsecurity);
      this.gridFeatures.Controls.Add(this.checkBoxDNSscan);
      this.gridFeatures.Dock = System.Windows.Forms.DockStyle.Top;
      this.gridFeatures.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.gridFeatures.GridColor = System.Drawing.SystemColors.GrayText;
      this.gridFeatures.GridLineWidth = 1F;
      this.gridFeatures.Location = new System.Drawing.Point(0, 0);
      this.gridFeatures.Name = "gridFeatures";
      this.gridFeatures.Rows = 1;
      this.gridFeatures.Size = new System.Drawing.Size(800, 25);
      this.gridFeatures.TabIndex = 2;
      this.gridFeatures.Text = "grid1";
      // 
      // checkBoxDCOMsecurity
      // 
      this.checkBoxDCOMsecurity.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.checkBoxDCOMsecurity.Location = new System.Drawing.Point(16, 5);
      this.checkBoxDCOMsecurity.Name = "checkBoxDCOMsecurity";
      this.checkBoxDCOMsecurity.Size = new System.Drawing.Size(128, 18);
      this.checkBoxDCOMsecurity.TabIndex = 0;
      this.checkBoxDCOMsecurity.Text = "DCOM Security";
      // 
      // checkBoxDNSscan
      // 
      this.checkBoxDNSscan.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.checkBoxDNSscan.Location = new System.Drawing.Point(184, 6);
      this.checkBoxDNSscan.Name = "checkBoxDNSscan";
      this.checkBoxDNSscan.Size = new System.Drawing.Size(232, 16);
      this.checkBoxDNSscan.TabIndex = 1;
      this.checkBoxDNSscan.Text = "  DNS Scanning TCPIP";
      // 
      // genericPanel1
      // 
      this.genericPanel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.genericPanel1.Location = new System.Drawing.Point(0, 0);
      this.genericPanel1.Name = "genericPanel1";
      this.genericPanel1.Size = new System.Drawing.Size(800, 24);
      this.genericPanel1.TabIndex = 0;
      // 
      // OptionsFeatures
      // 
      this.Controls.Add(this.panel1);
      this.Name = "OptionsFeatures";
      this.Size = new System.Drawing.Size(800, 105);
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.gridServer.ResumeLayout(false);
      this.gridServer.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeepAlivetimeout)).EndInit();
      this.gridFeatures.ResumeLayout(false);
      this.ResumeLayout(false);

		}

		#region Private methods
		/// <summary>
		/// Walks the control tree depth-first, children before their parent, and looks up resources
		/// by "MainForm." plus the control name. For example, checkBoxDNSscan gets its text from
		/// "MainForm.checkBoxDNSscan" and its tooltip from "MainForm.checkBoxDNSscan.ToolTip".
		/// </summary>
		private void InitializeStringResources(Control control)
		{
			string key = "MainForm.";
			string tooltipKey = ".ToolTip";

			foreach(Control c in control.Controls)
			{
				if(c.Controls.Count != 0)
				{
					InitializeStringResources(c);
				}

				// The types are compared exactly, so subclasses such as Grid or GenericPanel match
				// none of the branches below.
				Type t = c.GetType();
				//text management
				if((t == typeof(Label)) || (t == typeof(RadioButton)) || (t == typeof(Button)) || (t == typeof(CheckBox)))
				{
					c.Text = resService.GetString(key + c.Name);
				} 
				//tooltip management
				if((t == typeof(CheckBox)) || (t == typeof(RadioButton)) || (t == typeof(TextBox)) || (t == typeof(Button)) || (t ==  typeof(PictureBox))
          || (t == typeof(NumericUpDown)) )
				{
					string toolTipString = resService.GetString(key + c.Name +  tooltipKey);
					bHoverToolTip.SetToolTip(c,resService.GetString(key + c.Name +  tooltipKey));
				}

				//image management
				if(t == typeof(PictureBox))
				{
					((PictureBox)c).Image = (System.Drawing.Image)resService.GetImage(key + c.Name);
				}
			}
		} 
		#endregion

		#region GenericPanel event handling
		/// <summary>
		/// A value of 0 in genericPanel1.i collapses the section by hiding both grids, and any
		/// other value shows them.
		/// </summary>
		private void genericPanel1_riseEventhandler() 
		{
			if(genericPanel1.i == 0)
			{
				gridFeatures.Hide();
        gridServer.Hide();
			}
			else
			{
				gridFeatures.Show();
        gridServer.Show();
			}
		}
		#endregion

		#region User methods
		/// <summary>
		/// Existing bindings are cleared first, because WinForms throws ArgumentException when a
		/// second binding targets the same property.
		/// </summary>
		public void CreateBindingsOptionsFeatures()
		{
			checkBoxDCOMsecurity.DataBindings.Clear();
			checkBoxDNSscan.DataBindings.Clear();
			txtProcessorAffinity.DataBindings.Clear();
			numericUpDownKeepAlivetimeout.DataBindings.Clear();

			checkBoxDCOMsecurity.DataBindings.Add("Checked",this.configService.ServerSettings,"DcomSecurity");
			checkBoxDNSscan.DataBindings.Add("Checked",this.configService.ServerSettings,"DnsScanning");

			txtProcessorAffinity.DataBindings.Add("Text",this.configService.ServerSettings,"ProcessorAffinity");
			this.txtProcessorAffinity.Validating += new System.ComponentModel.CancelEventHandler(Zallanex.OFS.OFSC.Core.CustomValidator.Validate);

			// The binding targets the spinner's Text, not its Value, so the setting is exchanged
			// as a string.
			numericUpDownKeepAlivetimeout.DataBindings.Add("Text",this.configService.ServerSettings,"KeepAlivetimeout");
			this.numericUpDownKeepAlivetimeout.Validating += new System.ComponentModel.CancelEventHandler(Zallanex.OFS.OFSC.Core.CustomValidator.Validate);
		}

		/// <summary>
		/// Disabling a grid also disables every control it contains.
		/// </summary>
		public void LockOptionsFeatures()
		{
			this.gridFeatures.Enabled = false;
			this.gridServer.Enabled = false;
		}

		/// <summary>
		/// This needs resService to have been set in the constructor.
		/// </summary>
		public void CultureChangedOptionsFeatures()
		{
			this.InitializeStringResources(this);
			this.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarFeatures"));
		}

		#endregion
	}
}
