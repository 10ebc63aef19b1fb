/*
 * Builds a collapsible panel with one text box for the PLC cyclic consistency check rate. The
 * constructor gets the resource and configuration services, builds the controls and wires the
 * header toggle. CreateBindingsPLCDynamicConsistency binds the text box to the PLCSettings
 * CheckRate value and attaches the shared validator, LockPLCDynamicConsistency disables the grid,
 * and CultureChangedPLCDynamicConsistency reloads the localized texts and header label.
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
	/// panel used to define the cyclic consistency check rate of the PLC
	/// </summary>
	public class PLCDynamicConsistency : System.Windows.Forms.UserControl
	{
		#region WindowsDesigner Components

		private System.Windows.Forms.Panel panel1;
		public GenericPanel genericPanel1;
		private System.Windows.Forms.Panel panel2;
		private Zallanex.OFS.OFSC.Components.Grid gridDynamic;
		private System.Windows.Forms.TextBox txtCheckRate;
		private System.Windows.Forms.Label labelCyclicRate;

		private IResourceService resService;
		private Zallanex.OFS.OFSC.Services.Configuration.MultiConfigService configService;
		private BalloonHoverToolTip bHoverToolTip = new BalloonHoverToolTip();

		private System.ComponentModel.Container components = null;
		#endregion

		public PLCDynamicConsistency()
		{
			// A NullReferenceException here, such as one from a missing resource service, is
			// swallowed and the remaining steps are skipped.
			try
			{
				resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
				configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));

				InitializeComponent();
				genericPanel1.SetLabel(resService.GetString("MainForm.panelBarDynamicConsistency"));
				genericPanel1.riseEventhandler += new riseEvent(genericPanel1_riseEventhandler);
				// This width applies to the label column and is set after the grid exists.
				gridDynamic.ColWidth[0] = 220;    			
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
		/// panel2 and panel1 both dock to the top. Because panel1 is added last, it is docked first
		/// and the header sits above the grid panel. The text box accepts at most 5 characters.
		/// </summary>
		private void InitializeComponent()
		{
      this.panel1 = new System.Windows.Forms.Panel();
      this.genericPanel1 = new GenericPanel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.gridDynamic = new Zallanex.OFS.OFSC.Components.Grid();
      this.txtCheckRate = new System.Windows.Forms.TextBox();
      this.labelCyclicRate = new System.Windows.Forms.Label();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.gridDynamic.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.genericPanel1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(744, 24);
      this.panel1.TabIndex = 0;
      // 
      // genericPanel1
      // 
      this.genericPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.genericPanel1.Location = new System.Drawing.Point(0, 0);
      this.genericPanel1.Name = "genericPanel1";
      this.genericPanel1.Size = new System.Drawing.Size(744, 24);
      this.genericPanel1.TabIndex = 0;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.gridDynamic);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 24);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(744, 44);
      this.panel2.TabIndex = 1;
      // 
      // gridDynamic
      // 
      this.gridDynamic.BackColor = System.Drawing.Color.White;
      this.gridDynamic.Border = true;
      this.gridDynamic.Columns = 2;
      this.gridDynamic.ColumnWidth = 95;
      this.gridDynamic.Controls.Add(this.txtCheckRate);
      this.gridDynamic.Controls.Add(this.labelCyclicRate);
      this.gridDynamic.GridColor = System.Drawing.SystemColors.GrayText;
      this.gridDynamic.GridLineWidth = 1F;
      this.gridDynamic.Location = new System.Drawing.Point(0, 0);
      this.gridDynamic.Name = "gridDynamic";
      this.gridDynamic.Rows = 1;
      this.gridDynamic.Size = new System.Drawing.Size(800, 27);
      this.gridDynamic.TabIndex = 2;
      // 
      // txtCheckRate
      // 
      this.txtCheckRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.txtCheckRate.Location = new System.Drawing.Point(330, 3);
      this.txtCheckRate.MaxLength = 5;
      this.txtCheckRate.Name = "txtCheckRate";
      this.txtCheckRate.Size = new System.Drawing.Size(60, 20);
      this.txtCheckRate.TabIndex = 6;
      this.txtCheckRate.Text = "";
      this.txtCheckRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // labelCyclicRate
      // 
      this.labelCyclicRate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelCyclicRate.Location = new System.Drawing.Point(3, 6);
      this.labelCyclicRate.Name = "labelCyclicRate";
      this.labelCyclicRate.Size = new System.Drawing.Size(310, 16);
      this.labelCyclicRate.TabIndex = 5;
      this.labelCyclicRate.Text = "Cyclic Consistency Check rate (s)";
      // 
      // PLCDynamicConsistency
      // 
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Name = "PLCDynamicConsistency";
      this.Size = new System.Drawing.Size(744, 48);
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.gridDynamic.ResumeLayout(false);
      this.ResumeLayout(false);

		}

		#region Private methods
		/// <summary>
		/// Recurses into child controls before handling each control, and builds keys as
		/// "MainForm." plus the control name. For example, labelCyclicRate reads
		/// "MainForm.labelCyclicRate". Exact type checks skip derived controls such as Grid or
		/// GenericPanel.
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

				Type t = c.GetType();
				//text management
				if((t == typeof(Label)) || (t == typeof(RadioButton)) || (t == typeof(Button)) || (t == typeof(CheckBox)))
				{
					c.Text = resService.GetString(key + c.Name);
				} 
				//tooltip management
				if((t == typeof(CheckBox)) || (t == typeof(RadioButton)) || (t == typeof(TextBox)) || (t == typeof(Button)) || (t ==  typeof(PictureBox)))
				{
					string toolTipString = resService.GetString(key + c.Name +  tooltipKey);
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
		/// A value of 0 in genericPanel1.i hides the grid, and any other value shows it again.
		/// </summary>
		private void genericPanel1_riseEventhandler() 
		{
      if(genericPanel1.i == 0)
      {
        gridDynamic.Hide();
      }
      else
      {
        gridDynamic.Show();
      }
		}
		#endregion

		#region User methods
		/// <summary>
		/// Clearing first prevents WinForms from throwing ArgumentException for a second binding on
		/// Text.
		/// </summary>
		public void CreateBindingsPLCDynamicConsistency()
		{
			//Dynamic Consistency
			txtCheckRate.DataBindings.Clear();
			txtCheckRate.DataBindings.Add("Text",this.configService.PLCSettings,"CheckRate");
			// CustomValidator.Validate runs when focus leaves the text box and can cancel the
			// focus change.
			this.txtCheckRate.Validating += new System.ComponentModel.CancelEventHandler(Zallanex.OFS.OFSC.Core.CustomValidator.Validate);
		}

		/// <summary>
		/// Disabling gridDynamic also disables the check-rate text box inside it.
		/// </summary>
		public void LockPLCDynamicConsistency()
		{
			this.gridDynamic.Enabled = false;
		}

		/// <summary>
		/// This depends on resService being set, since the constructor may have stopped early when
		/// an exception was swallowed.
		/// </summary>
		public void CultureChangedPLCDynamicConsistency()
		{
			this.InitializeStringResources(this);
			this.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarDynamicConsistency"));
		}

		#endregion
    
		}
	}
