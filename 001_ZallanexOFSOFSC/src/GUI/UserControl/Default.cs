/*
 * User control that shows the default-device settings in a property browser below a header panel
 * that can hide it. The constructor takes the resource and config services from the shared service
 * manager. InitDefaultdevice creates the grid manager lazily, on first load or when an archive is
 * opened, and binds the browser's grid to the config service's device template. Cell-change and
 * leave events recolour the selected cell's label and fill the description area with localized
 * text, while tooltips and titles are looked up in the resource service by control name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.TypeConverters;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.Windows.Forms;

namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	public class Default : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;

		private GenericPanel genericPanel1;

		private IResourceService resService;

		private MultiConfigService configService;

		public DefaultDeviceInfoGridManager defaultDeviceInfoGridManager;

		private BalloonHoverToolTip bHoverToolTip = new BalloonHoverToolTip();

		public Zallanex.Windows.Forms.GridDescriptionControl descCtrl;

		public GridLabel gridLabel1;

		private Color currentColour;

		private string tooltipString = string.Empty;

		private System.Windows.Forms.Panel panel2;

		private System.Windows.Forms.Panel panel3;

		private Zallanex.Windows.Forms.PropertyBrowser propertyBrowserdefault;

		private System.ComponentModel.Container components;

		public Default()
		{
			// A NullReferenceException anywhere in this block is swallowed, so a missing service
			// leaves the control without the steps that follow it, such as the header label or
			// tooltips.
			try
			{
				resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
				configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
				InitializeComponent();
				this.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarDefault"));
				this.genericPanel1.riseEventhandler += new riseEvent(genericPanel1_riseEventhandler);
				this.InitializeDefaultDeviceToolTips();
			}
			catch (NullReferenceException ex)
			{
				string message = ex.Message;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.genericPanel1 = new GenericPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.propertyBrowserdefault = new Zallanex.Windows.Forms.PropertyBrowser();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			this.panel1.Controls.Add(this.genericPanel1);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(800, 24);
			this.panel1.TabIndex = 0;
			this.genericPanel1.Dock = DockStyle.Fill;
			this.genericPanel1.Location = new System.Drawing.Point(0, 0);
			this.genericPanel1.Name = "genericPanel1";
			this.genericPanel1.Size = new System.Drawing.Size(800, 24);
			this.genericPanel1.TabIndex = 0;
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Dock = DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 24);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(800, 600);
			this.panel2.TabIndex = 1;
			this.panel3.Controls.Add(this.propertyBrowserdefault);
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(800, 600);
			this.panel3.TabIndex = 2;
			this.propertyBrowserdefault.AliasTitle = "";
			((Control)(object)this.propertyBrowserdefault).BackColor = SystemColors.Control;
			((Control)(object)this.propertyBrowserdefault).Dock = DockStyle.Fill;
			this.propertyBrowserdefault.InternalWidth = 0;
			((Control)(object)this.propertyBrowserdefault).Location = new System.Drawing.Point(0, 0);
			((Control)(object)this.propertyBrowserdefault).Name = "propertyBrowserdefault";
			((Control)(object)this.propertyBrowserdefault).Size = new System.Drawing.Size(800, 600);
			((Control)(object)this.propertyBrowserdefault).TabIndex = 0;
			this.propertyBrowserdefault.ToolBarVisible = true;
			((Control)this).Controls.Add(this.panel2);
			((Control)this).Controls.Add(this.panel1);
			((Control)this).Name = "Default";
			((Control)this).Size = new System.Drawing.Size(800, 624);
			this.Load += new EventHandler(Default_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The null check means repeated calls, from load and from RunOpenArchiveDefaultDevices,
		/// build the manager and subscribe the grid events once; a second subscription would run
		/// GridCellChanged twice for each change.
		/// </summary>
		public void InitDefaultdevice()
		{
			if (defaultDeviceInfoGridManager == null)
			{
				defaultDeviceInfoGridManager = new DefaultDeviceInfoGridManager(this.propertyBrowserdefault.GridInternal, configService.DeviceTemplate, false);
				this.InitDefaultDeviceInfoGrid();
				this.defaultDeviceInfoGridManager.PopulateGrid();
			}
		}

		private void genericPanel1_riseEventhandler()
		{
			// The header panel's counter i being 0 hides the browser; any other value shows it.
			if (this.genericPanel1.i == 0)
			{
				((Control)(object)this.propertyBrowserdefault).Hide();
			}
			else
			{
				((Control)(object)this.propertyBrowserdefault).Show();
			}
		}

		private void PropertyBrowser_Leave(object sender, EventArgs e)
		{
			// Setting the disabled colour and replaying the previous cell with a null sender
			// repaints that cell's label as unselected, because a null sender stops
			// GridCellChanged from switching to the highlight colour.
			currentColour = PropertyBrowser.DisabledColour;
			this.GridCellChanged(null, new CellEventArgs(((PropertyBrowser)sender).GridInternal.PrevGridCell));
		}

		private void Default_Load(object sender, EventArgs e)
		{
			// The grid must be built before entry 4 is read; raising its cell change fills the
			// description area at start, and that cell is passed as a non-null sender, so it gets
			// the highlight colour.
			this.InitDefaultdevice();
			GridCellEntry gridCellEntry = this.propertyBrowserdefault.GridInternal.GetGridCellEntry(4);
			this.propertyBrowserdefault.GridInternal.gridCellInfo_CellChanged(gridCellEntry.CellInfo, new CellEventArgs(gridCellEntry));
			this.propertyBrowserdefault.ToolBarVisible = false;
			// Tooltips run again after the grid is populated, so controls added while populating
			// also get them.
			this.InitializeDefaultDeviceToolTips();
		}

		public void InitDefaultDeviceInfoGrid()
		{
			this.propertyBrowserdefault.GridInternal.GridCellChanged += new Zallanex.Windows.Forms.PropertyGrid.GridCellChangedEventHandler(GridCellChanged);
			((Control)(object)this.propertyBrowserdefault).Leave += new EventHandler(PropertyBrowser_Leave);
		}

		public void InitializeDefaultDeviceToolTips()
		{
			foreach (Control control in ((Control)(object)this.propertyBrowserdefault.GridInternal._gridInfoValuePnl).Controls)
			{
				InitToolTip(control);
			}
		}

		/// <summary>
		/// Children are handled first, so every nested control gets a tooltip. For example
		/// "Display.Foo" finds nothing under "Display.Foo.ToolTip", so Substring(7) drops the
		/// seven-letter "Display" prefix and "DeviceGrid.Foo.ToolTip" is tried. Whatever string is
		/// found last is assigned, even if empty.
		/// </summary>
		private void InitToolTip(Control control)
		{
			foreach (Control control2 in control.Controls)
			{
				InitToolTip(control2);
			}
			tooltipString = resService.GetString(control.Name + ".ToolTip");
			if (tooltipString == string.Empty && control.Name.StartsWith("Display"))
			{
				tooltipString = resService.GetString("DeviceGrid" + control.Name.Substring(7) + ".ToolTip");
			}
			bHoverToolTip.SetToolTip(control, tooltipString);
		}

		/// <summary>
		/// Reapplies localized text after a culture change. Each cell in the label panel must have
		/// a child, or Controls[0] throws.
		/// </summary>
		public void ChangeGridCultureDefaultDevices()
		{
			Control.ControlCollection controls = ((Control)(object)this.propertyBrowserdefault.GridInternal._gidInfoPnl).Controls;
			foreach (Control control in controls)
			{
				if (control.Controls[0] is GridLabel)
				{
					GridLabel gridLabel = control.Controls[0] as GridLabel;
					gridLabel.Title = resService.GetString(((Control)(object)gridLabel).Name);
				}
			}
			Control.ControlCollection controls2 = ((Control)(object)this.propertyBrowserdefault.GridInternal._gridInfoValuePnl).Controls;
			foreach (Control item in controls2)
			{
				foreach (Control control2 in item.Controls)
				{
					// Value-panel children are set by type: radio buttons and check boxes on Text,
					// grid labels on Title, and labeled text boxes on their inner label, each
					// keyed by that control's name.
					if (control2 is GridRadioButton || control2 is GridCheckBox)
					{
						((Control)control2).Text = resService.GetString(((Control)(object)control2).Name);
						continue;
					}
					if (control2 is GridLabel)
					{
						GridLabel gridLabel2 = control2 as GridLabel;
						gridLabel2.Title = resService.GetString(((Control)(object)gridLabel2).Name);
						continue;
					}
					if (control2 is GridLabeledTextBox)
					{
						System.Windows.Forms.Label labelControl = ((GridLabeledTextBox)(object)control2).LabelControl;
						((Control)labelControl).Text = resService.GetString(((Control)labelControl).Name);
					}
				}
			}
			this.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarDefault"));
		}

		private void GridCellChanged(object sender, CellEventArgs e)
		{
			// A non-null sender is a real grid event and selects the highlight colour; a null
			// sender keeps the colour set before, as PropertyBrowser_Leave needs.
			if (sender != null)
			{
				currentColour = PropertyBrowser.HighLightColour;
			}
			if (e.CellInfo == null)
			{
				return;
			}
			GridCell cellInfo = e.CellInfo;
			PropertyBrowser browser = cellInfo.Grid.Browser;
			descCtrl = browser.DescriptionArea;
			// Only cells whose first child is a GridLabel are recoloured and described.
			if (((Control)(object)cellInfo).Controls[0] is GridLabel)
			{
				gridLabel1 = ((Control)(object)cellInfo).Controls[0] as GridLabel;
				((Control)(object)gridLabel1).BackColor = currentColour;
				// The caption is keyed by the label name and the description by that name plus
				// ".Desc"; both are cleared before appending so text from an earlier cell does not
				// build up.
				IResourceService resourceService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
				((Control)((GridDescriptionControl)descCtrl).CaptionLabel).Text = string.Empty;
				((Control)((GridDescriptionControl)descCtrl).CaptionLabel).Text += resourceService.GetString(((Control)(object)gridLabel1).Name);
				((Control)((GridDescriptionControl)descCtrl).DescriptionLabel).Text = string.Empty;
				((Control)((GridDescriptionControl)descCtrl).DescriptionLabel).Text += resourceService.GetString(((Control)(object)gridLabel1).Name + ".Desc");
			}
		}

		public void LockDefaultDevices()
		{
			this.propertyBrowserdefault.GridInternal.Disable();
		}

		/// <summary>
		/// Reuses the existing manager when there is one, or builds it as the page's load does,
		/// and points it at the current device template.
		/// </summary>
		public void RunOpenArchiveDefaultDevices()
		{
			this.InitDefaultdevice();
			defaultDeviceInfoGridManager.ChangeContext(configService.DeviceTemplate);
		}
	}
}
