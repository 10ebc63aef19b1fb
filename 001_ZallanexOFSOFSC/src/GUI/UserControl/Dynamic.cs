/*
 * Hosts a header bar and a property browser grid that shows and edits the dynamic-device
 * configuration. The constructor fetches the resource and configuration services, builds the
 * layout and hooks the header's event, which hides or shows the browser. On Load, a
 * DefaultDeviceInfoGridManager is created once and fills the grid; cell-change and leave handlers
 * are hooked at the same time, and the fifth entry is then selected. GridCellChanged colours the
 * selected label and fills the description area from resource strings keyed by the label's name.
 * The other public methods re-read texts for the current culture, lock the grid or switch it to a
 * newly opened configuration.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.GUI;
using Zallanex.Windows.Forms;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Components;

namespace Zallanex.OFS.OFSC.GUI.UserControl
{
    public class Dynamic : System.Windows.Forms.UserControl
    {
        private Zallanex.OFS.OFSC.Services.Resource.IResourceService resService = null;
        private System.Windows.Forms.Panel panel1;
        private Zallanex.OFS.OFSC.GUI.UserControl.GenericPanel genericPanel1;
        private Zallanex.OFS.OFSC.Services.Configuration.MultiConfigService configService = null;
        /// <summary>
        /// Created once by InitDeviceWithoutAlias; null until the control loads or an archive is
        /// opened.
        /// </summary>
        private Zallanex.OFS.OFSC.Core.DefaultDeviceInfoGridManager dynamicDeviceInfoGridManager;

        /// <summary>
        /// Colour given to the selected label: the highlight colour after a real cell change, the
        /// disabled colour after the browser loses focus.
        /// </summary>
        private Color currentColour = System.Drawing.Color.Empty;
        public Zallanex.Windows.Forms.GridDescriptionControl descCtrl;
        public Zallanex.Windows.Forms.GridLabel gridLabel1;

        private Zallanex.OFS.OFSC.Components.BalloonHoverToolTip bHoverToolTip = new
           Zallanex.OFS.OFSC.Components.BalloonHoverToolTip();

        private string tooltipString = string.Empty;

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private Zallanex.Windows.Forms.PropertyBrowser propertyBrowserdynamic;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// A NullReferenceException anywhere in this setup is caught, and the control keeps
        /// whatever was built before it.
        /// </summary>
        public Dynamic()
        {
            try
            {
                resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
                configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));

                InitializeComponent();

                //init the flagbar
                genericPanel1.SetLabel(resService.GetString("MainForm.panelBarDynamic"));
                genericPanel1.riseEventhandler += new riseEvent(genericPanel1_riseEventhandler);

                //init tooltips
                InitializeDeviceWithoutAliasGridToolTips();
            }
            catch (System.NullReferenceException ex)
            {
                string ss = ex.Message;
            }
        }

        #region indispensable
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		#endregion

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.genericPanel1 = new Zallanex.OFS.OFSC.GUI.UserControl.GenericPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.propertyBrowserdynamic = new Zallanex.Windows.Forms.PropertyBrowser();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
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
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 24);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 344);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.propertyBrowserdynamic);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(800, 344);
            this.panel3.TabIndex = 2;
            // 
            // propertyBrowserdynamic
            // 
            this.propertyBrowserdynamic.AliasTitle = "";
            this.propertyBrowserdynamic.BackColor = System.Drawing.SystemColors.Control;
            this.propertyBrowserdynamic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyBrowserdynamic.InternalWidth = 0;
            this.propertyBrowserdynamic.Location = new System.Drawing.Point(0, 0);
            this.propertyBrowserdynamic.Name = "propertyBrowserdynamic";
            this.propertyBrowserdynamic.Size = new System.Drawing.Size(800, 344);
            this.propertyBrowserdynamic.TabIndex = 0;
            this.propertyBrowserdynamic.ToolBarVisible = true;
            // 
            // Dynamic
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "Dynamic";
            this.Size = new System.Drawing.Size(800, 368);
            this.Load += new System.EventHandler(this.Dynamic_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Index 0 hides the property browser; any other value shows it.
        /// </summary>
        void genericPanel1_riseEventhandler()
        {
            switch (genericPanel1.i)
            {
                case 0:
                    this.propertyBrowserdynamic.Hide();
                    break;
                default:
                    this.propertyBrowserdynamic.Show();
                    break;
            }
        }

        private void PropertyBrowser_Leave(object sender, EventArgs e)
        {
            // Passing a null sender keeps the disabled colour, so the previously selected label is
            // repainted as inactive.
            currentColour = PropertyBrowser.DisabledColour;
            GridCellChanged(null, new Zallanex.Windows.Forms.CellEventArgs(((PropertyBrowser)sender).GridInternal.PrevGridCell));
        }

        private void Dynamic_Load(object sender, System.EventArgs e)
        {
            // The fifth grid entry (index 4) is passed straight to the grid's cell-changed handler
            // so a cell is selected when the page first appears.
            InitDeviceWithoutAlias();
            Zallanex.Windows.Forms.GridCellEntry gce =
                this.propertyBrowserdynamic.GridInternal.GetGridCellEntry(4);
            this.propertyBrowserdynamic.GridInternal.gridCellInfo_CellChanged(gce.CellInfo, new Zallanex.Windows.Forms.CellEventArgs(gce));

            propertyBrowserdynamic.ToolBarVisible = false;
            // Repeated after InitDeviceWithoutAlias so controls the grid holds by now also get
            // tooltips.
            InitializeDeviceWithoutAliasGridToolTips();
        }

        public void InitDynamicDeviceInfoGrid()
        {
            // Hooked only once, since InitDeviceWithoutAlias calls this only when it creates the
            // manager.
            propertyBrowserdynamic.GridInternal.GridCellChanged +=
                new Zallanex.Windows.Forms.PropertyGrid.GridCellChangedEventHandler(GridCellChanged);
            this.propertyBrowserdynamic.Leave +=new EventHandler(PropertyBrowser_Leave);
        }

        #region Tooltip
        /// <summary>
        /// Initializes the tooltips.
        /// </summary>
        public void InitializeDeviceWithoutAliasGridToolTips()
        {
            foreach (Control c in this.propertyBrowserdynamic.GridInternal._gridInfoValuePnl.Controls)
            {
                InitToolTip(c);
            }
        }

        private void InitToolTip(Control control)
        {
            // Children are handled first, so every nested control gets its own tooltip.
            foreach (Control c in control.Controls)
            {
                InitToolTip(c);
            }
            tooltipString = resService.GetString(control.Name + ".ToolTip");
            Type t = control.GetType();
            Type pictureBoxType = typeof(PictureBox);
            // Fallback for controls named "Display…": the first seven characters are dropped, so
            // "DisplayFoo" looks up "DeviceGridFoo.ToolTip".
            if (tooltipString == string.Empty)
            {
                if (control.Name.StartsWith("Display"))
                {
                    tooltipString = resService.GetString("DeviceGrid" + control.Name.Substring(7) + ".ToolTip");
                }
            }
            // The tooltip is set even when no text was found.
            bHoverToolTip.SetToolTip(control, tooltipString);
        }

        #endregion

        /// <summary>
        /// Sets up the values for devices without alias
        /// </summary>
        public void InitDeviceWithoutAlias()
        {
            // Later calls do nothing, so handlers are not hooked twice and the grid is filled only
            // once.
            if (this.dynamicDeviceInfoGridManager == null)
            {
                dynamicDeviceInfoGridManager = new Zallanex.OFS.OFSC.Core.DefaultDeviceInfoGridManager(propertyBrowserdynamic.GridInternal, configService.DynamicDevice,true);
                InitDynamicDeviceInfoGrid();
                dynamicDeviceInfoGridManager.PopulateGrid();
            }
        }

        public void ChangeGridCultureDevicesWithoutAlias()
        {
            this.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarDynamic"));

            Zallanex.Windows.Forms.GridLabel gridlabel;
            //ForTitle
            ControlCollection controls =
                this.propertyBrowserdynamic.GridInternal._gidInfoPnl.Controls;
            // Titles are refreshed only for header cells whose first child is a GridLabel; each
            // text is looked up by the control's name.
            foreach (Control c in controls)
            {
                if (c.Controls[0] is Zallanex.Windows.Forms.GridLabel)
                {
                    gridlabel = c.Controls[0] as Zallanex.Windows.Forms.GridLabel;
                    gridlabel.Title =
                        resService.GetString(gridlabel.Name);
                }
            }

            //ForLabel
            controls =
                this.propertyBrowserdynamic.GridInternal._gridInfoValuePnl.Controls;
            System.Windows.Forms.Label lblTemp;
            foreach (Control c in controls)
            {
                foreach (Control ctrl in c.Controls)
                {
                    // Radio buttons and check boxes get their Text, labels their Title and
                    // labelled text boxes their label text, each from the resource string named
                    // after the control.
                    if (ctrl is Zallanex.Windows.Forms.GridRadioButton ||
                        ctrl is Zallanex.Windows.Forms.GridCheckBox)
                    {
                        ctrl.Text = resService.GetString(ctrl.Name);
                    }
                    else if (ctrl is Zallanex.Windows.Forms.GridLabel)
                    {
                        gridlabel = ctrl as Zallanex.Windows.Forms.GridLabel;
                        gridlabel.Title =
                            resService.GetString(gridlabel.Name);
                    }
                    else if (ctrl is Zallanex.Windows.Forms.GridLabeledTextBox)
                    {
                        lblTemp = ((Zallanex.Windows.Forms.GridLabeledTextBox)ctrl).LabelControl;
                        lblTemp.Text = resService.GetString(lblTemp.Name);
                    }
                }
            }
        }

        #region PropertyBrowser
        private void GridCellChanged(object sender, Zallanex.Windows.Forms.CellEventArgs e)
        {
            // A real grid event highlights the label; the null sender from PropertyBrowser_Leave
            // keeps the colour already set.
            if (sender != null)
            {
                this.currentColour = PropertyBrowser.HighLightColour;
            }

            if (e.CellInfo == null)
            {
                return;
            }
            Zallanex.Windows.Forms.GridCell currentGridCell = e.CellInfo;
            Zallanex.Windows.Forms.PropertyBrowser propertyBrowser = currentGridCell.Grid.Browser;
            this.descCtrl = propertyBrowser.DescriptionArea;
            // Only cells whose first child is a GridLabel are coloured and described; the caption
            // uses the label's name as key and the description adds ".Desc".
            if (currentGridCell.Controls[0] is Zallanex.Windows.Forms.GridLabel)
            {
                this.gridLabel1 = currentGridCell.Controls[0] as Zallanex.Windows.Forms.GridLabel;
                this.gridLabel1.BackColor = this.currentColour;
                Zallanex.OFS.OFSC.Services.Resource.IResourceService resourceService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
                this.descCtrl.CaptionLabel.Text = string.Empty;
                this.descCtrl.CaptionLabel.Text += resourceService.GetString(this.gridLabel1.Name);
                this.descCtrl.DescriptionLabel.Text = string.Empty;
                this.descCtrl.DescriptionLabel.Text += resourceService.GetString(this.gridLabel1.Name + ".Desc");
            }
        }

        public void LockDevicesWithoutAlias()
        {
            this.propertyBrowserdynamic.GridInternal.Disable();
        }
        #endregion

        public void RunOpenArchiveDynamicDevices()
        {
            // A manager not built yet is built as the page's load builds it, with its handlers and
            // rows. The grid is then switched to the current dynamic-device configuration.
            InitDeviceWithoutAlias();
            dynamicDeviceInfoGridManager.ChangeContext(configService.DynamicDevice);
        }
    }
}
