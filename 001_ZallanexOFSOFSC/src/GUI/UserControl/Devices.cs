/*
 * Shows the configured devices in a list view above a property browser that edits the selected
 * device's settings. Selecting a device first validates the grid. It then creates a
 * DeviceInfoGridManager on the first selection, or switches the existing one to the new device,
 * and refreshes the title, tooltips and data-dictionary state. Grid cell changes and leaving the
 * browser share currentColour to paint the active row label and fill the description area from
 * resource strings. Outside callers use DeviceStatusChanged, LockDevices and RunOpenArchiveDevices
 * to mark changes, disable the grid and reload after an archive is opened.
 */
namespace Zallanex.OFS.OFSC.GUI.UserControl
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Data;
    using Zallanex.OFS.OFSC;
    using Zallanex.OFS.OFSC.Components;
    using Zallanex.OFS.OFSC.Core;
    using Zallanex.OFS.OFSC.Services;
    using Zallanex.OFS.OFSC.Services.Configuration;
    using Zallanex.OFS.OFSC.Services.Resource;
    using Zallanex.Windows.Forms;

    public class Devices : System.Windows.Forms.UserControl
    {
        public DeviceListView listViewDevices;
        public System.Windows.Forms.ColumnHeader columnHeader1;
        public System.Windows.Forms.ColumnHeader columnHeader2;
        public System.Windows.Forms.ColumnHeader columnHeader3;
        public DeviceInfoGridManager deviceInfoGridManager;		
        private IResourceService resService;
        private Zallanex.OFS.OFSC.Services.Configuration.MultiConfigService configService;
        private BalloonHoverToolTip bHoverToolTip = new BalloonHoverToolTip();
        private string tooltipString = string.Empty;
        public GridDescriptionControl descCtrl;
        public GridLabel gridLabel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        public PropertyBrowser propertyBrowser1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel5;

        /// <summary>
        /// Label colour applied by GridCellChanged: the highlight colour when a cell is entered,
        /// the disabled colour after the browser loses focus.
        /// </summary>
        private Color currentColour;
        /// <summary>
        /// Index of the first selected item, stored only after a selection has passed grid
        /// validation.
        /// </summary>
        private int lastSelectedIndex;		

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Devices()
        {
            // A null service causes a NullReferenceException that is caught here, skipping the
            // construction steps that follow it.
            try
            {
                resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
                configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
                // Must run before InitializeComponent, which adds listViewDevices to panel5; in
                // the reverse order panel5 would be handed a null reference instead of the list.
                InitializeListViewDevice();
                InitializeComponent();
            }
            catch (NullReferenceException nrep)
            {
                String exmsg = nrep.Message;
            }
        }

        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.propertyBrowser1 = new Zallanex.Windows.Forms.PropertyBrowser();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 632);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 632);
            this.panel2.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.splitter1);
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(800, 638);
            this.panel3.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.propertyBrowser1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 223);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(800, 415);
            this.panel4.TabIndex = 2;
            // 
            // propertyBrowser1
            // 
            this.propertyBrowser1.AliasTitle = "";
            this.propertyBrowser1.BackColor = System.Drawing.SystemColors.Control;
            this.propertyBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyBrowser1.InternalWidth = 0;
            this.propertyBrowser1.Location = new System.Drawing.Point(0, 0);
            this.propertyBrowser1.Name = "propertyBrowser1";
            this.propertyBrowser1.Size = new System.Drawing.Size(800, 415);
            this.propertyBrowser1.TabIndex = 1;
            this.propertyBrowser1.ToolBarVisible = true;
            // 
            // splitter1
            // 
            this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 220);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(800, 3);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Controls.Add(this.listViewDevices);
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(800, 220);
            this.panel5.TabIndex = 0;
            // 
            // Devices
            // 
            this.Controls.Add(this.panel1);
            this.Name = "Devices";
            this.Size = new System.Drawing.Size(800, 632);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Builds the device list and its three columns in code; the column widths add up to 180 +
        /// 165 + 453 = 798 pixels.
        /// </summary>
        private void InitializeListViewDevice()
        {
            this.listViewDevices = new DeviceListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();

            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Alias Name";
            this.columnHeader1.Width = 180;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Device Address";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 165;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Symbol File Path";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader3.Width = 453;

            // 
            // listViewDevices
            // 
            this.listViewDevices.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.listViewDevices.AutoArrange = false;
            this.listViewDevices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                               this.columnHeader1,
                                                                                               this.columnHeader2,
                                                                                               this.columnHeader3});
            this.listViewDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewDevices.FullRowSelect = true;
            this.listViewDevices.HideSelection = false;
            this.listViewDevices.LabelEdit = true;
            this.listViewDevices.Location = new System.Drawing.Point(0, 0);
            // Several items can be selected, but the selection handler uses only the first
            // selected one.
            this.listViewDevices.MultiSelect = true;
            this.listViewDevices.Name = "listViewDevices";
            this.listViewDevices.Size = new System.Drawing.Size(732, 205);
            this.listViewDevices.TabIndex = 0;
            this.listViewDevices.TabStop = false;
            this.listViewDevices.Scrollable = true;
            this.listViewDevices.SelectedIndexChanged +=new EventHandler(listViewDevices_SelectedIndexChanged);
        }

        /// <summary>
        /// Hooks the grid cell, leave and resize events. It is called once, from the first device
        /// selection, because a second call would subscribe each handler again.
        /// </summary>
        public void InitDeviceInfoGrid()
        {
            this.propertyBrowser1.GridInternal.GridCellChanged+=new Zallanex.Windows.Forms.PropertyGrid.GridCellChangedEventHandler(GridCellChanged);
            this.propertyBrowser1.Leave+=new EventHandler(PropertyBrowser_Leave);
            this.propertyBrowser1.gridContainer1.SizeChanged+=new EventHandler(gridContainer1_SizeChanged);
        }
        /// <summary>
        /// Switches to the disabled colour, then replays the last cell with a null sender.
        /// GridCellChanged therefore keeps that colour instead of the highlight, and the label is
        /// repainted as inactive.
        /// </summary>
        private void PropertyBrowser_Leave(object sender, EventArgs e)
        {
            currentColour = PropertyBrowser.DisabledColour;
            GridCellEntry cell=((PropertyBrowser)sender).GridInternal.PrevGridCell;
            GridCellChanged(null,new CellEventArgs(cell));
        }

        /// <summary>
        /// Ignores events while the list is loading. With an empty selection it does nothing except
        /// keep the culture handler subscribed.
        /// </summary>
        private void listViewDevices_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if  (listViewDevices.Loading) 
                return;
            if (((DeviceListView)sender).SelectedItems.Count > 0)
            {
                // If the current grid values fail validation, the handler returns before
                // switching, and the grid stays on the previous device.
                this.propertyBrowser1.GridInternal.Validate();
                if (!DeviceInfoGridValidator.ValidState)
                    return;
                lastSelectedIndex=((DeviceListView)sender).SelectedIndices[0];
                DeviceInfo deviceInfo = (DeviceInfo)((DeviceListItem)((DeviceListView)sender).SelectedItems[0]).DeviceInfo;

				// On the first selection the manager is created, the browser width recorded,
				// events hooked and the grid filled before the context is set. Later selections
				// change the context only when a different DeviceInfo object is chosen.
				if (this.deviceInfoGridManager==null)
				{
					this.deviceInfoGridManager=new DeviceInfoGridManager(propertyBrowser1.GridInternal,deviceInfo);
                    this.propertyBrowser1.InternalWidth = this.propertyBrowser1.Width;
                    InitDeviceInfoGrid();
                    this.deviceInfoGridManager.PopulateGrid();
                    this.deviceInfoGridManager.ChangeContext(deviceInfo);
                    deviceInfoGridManager.aliasChange=true;
				}
				else
				{
					deviceInfoGridManager.aliasChange=true;
                    if(!object.ReferenceEquals(deviceInfoGridManager.DeviceInfoObj, deviceInfo))
						deviceInfoGridManager.ChangeContext(deviceInfo);
				}
				UpdateGridTitle(deviceInfo.DeviceName);
                propertyBrowser1.ShowGrid();
				InitializeDeviceGridToolTips();
                ((ListViewItem)this.listViewDevices.SelectedItems[0]).Focused = true;
                // The data-dictionary state is re-read for the device, and its state-change logic
                // is replayed only when the box is checked.
                this.deviceInfoGridManager.UpdateUsingDataDictionary();
                if (this.deviceInfoGridManager.UsingDataDictionary.Checked)
                    this.deviceInfoGridManager.UsingDataDictionary_StateChanged();
				this.deviceInfoGridManager.UpdateNewSymbolDetection();
                this.listViewDevices.AutoArrange = true;
            }
            // This runs on every selection event; the handler is removed before being added so it
            // is subscribed once. With an empty selection before any device was shown,
            // deviceInfoGridManager is still null here.
            if (deviceInfoGridManager != null)
            {
                deviceInfoGridManager.showRows -=new EventHandler(ChangeGridCultureDevices);
                deviceInfoGridManager.showRows +=new EventHandler(ChangeGridCultureDevices);
            }
        }
        public void listViewDevices_SizeChanged(object sender, EventArgs e)
        {
        }
        public void listViewDevices_DeviceLoadFailed(object sender, System.EventArgs e)
        {
            this.propertyBrowser1.HideGrid();
        }

        /// <summary>
        /// Any device status change marks the configuration as modified; an empty list also hides
        /// the grid.
        /// </summary>
        public void DeviceStatusChanged(object sender, EventArgs e)
        {
            configService.ConfigChanged=true;
            if(((DeviceListView)sender).Items.Count<=0)
                this.propertyBrowser1.HideGrid();
        }
        private void gridContainer1_SizeChanged(object sender, EventArgs e)
        {
        }
    
        /// <summary>
        /// Assigns tooltips to every control in the value panel and to all of their descendants.
        /// </summary>
        public void InitializeDeviceGridToolTips()
        {
            foreach (Control childControl in this.propertyBrowser1.GridInternal._gridInfoValuePnl.Controls)
            {
                InitToolTip(childControl);
            }
        }
        /// <summary>
        /// Visits children before the control itself. The text comes from the key formed by the
        /// control name plus ".ToolTip". When that lookup yields an empty string and the name
        /// starts with Display, the seven-character prefix is replaced, so DisplayAbc looks up
        /// DeviceGridAbc.ToolTip.
        /// </summary>
        private void InitToolTip(Control control)
        {
            foreach (Control childControl in control.Controls)
            {
                this.InitToolTip(childControl);
            }

            tooltipString = resService.GetString(control.Name + ".ToolTip");
            Type ctrlType = control.GetType();
			Type PBType=typeof(System.Windows.Forms.PictureBox);
            if (tooltipString == string.Empty && control.Name.StartsWith("Display"))
            {
                tooltipString = resService.GetString(("DeviceGrid" + control.Name.Substring(7)) + ".ToolTip");
            }           
            bHoverToolTip.SetToolTip(control, tooltipString);
        }
		 
        /// <summary>
        /// Titles longer than 15 characters are cut to their first 15 plus " ...", so a
        /// 20-character name becomes 19 characters; the result follows the localized device-name
        /// caption.
        /// </summary>
        public void UpdateGridTitle(string title)
        {
            int titleWidth=(int)this.CreateGraphics().MeasureString(title,new Font("Tahoma",10)).Width;
            if(title.Length>15)
                title=title.Substring(0,15)+" ...";
            this.propertyBrowser1.AliasTitle=resService.GetString("Display.DeviceName")+":    "+title;
        }

        /// <summary>
        /// Reloads the localized grid texts after its rows are shown, using each control's Name as
        /// the resource key. Every control in the label panel must have at least one child, since
        /// Controls[0] is read without a check.
        /// </summary>
        public void ChangeGridCultureDevices(object sender, System.EventArgs e)
        {
            ControlCollection cc = this.propertyBrowser1.GridInternal._gidInfoPnl.Controls;
            GridLabel gLabel;
            //change culture of DeviceInfo + new grid
            foreach ( Control control in cc)
            {
                if(control.Controls[0] is GridLabel)
                {
                    gLabel=control.Controls[0] as GridLabel;
                    gLabel.Title= resService.GetString(gLabel.Name);
                }
            }
            //change culture of device config grid
            cc = this.propertyBrowser1.GridInternal._gridInfoValuePnl.Controls;
            foreach (Control control in cc)
            {                 
                // Radio buttons and check boxes take their Text from resources, grid labels their
                // Title, and labeled text boxes the text of their inner label; other controls are
                // left unchanged.
                foreach(Control cntl in control.Controls)
                {
                    if(cntl is GridRadioButton || cntl is GridCheckBox)
                        cntl.Text= resService.GetString(cntl.Name);
                    else if(cntl is GridLabel)
                    {
                        gLabel=cntl as GridLabel;
                        gLabel.Title= resService.GetString(gLabel.Name);
                    }
                    else if(cntl is GridLabeledTextBox)
                    {
                        System.Windows.Forms.Label lbl=((GridLabeledTextBox)cntl).LabelControl;
                        lbl.Text=resService.GetString(lbl.Name);
                    }
                }
            }
        }

        /// <summary>
        /// A non-null sender sets the highlight colour, while the replay from PropertyBrowser_Leave
        /// passes null and keeps the disabled colour. Only cells whose first child is a GridLabel
        /// update the caption and description, read from the label name and from the name plus
        /// ".Desc".
        /// </summary>
        private void GridCellChanged(object sender, CellEventArgs e)
        {
			if(sender!=null)
				currentColour = PropertyBrowser.HighLightColour;
            if(e.CellInfo==null)
                return;
            GridCell cell=e.CellInfo;
            PropertyBrowser gridCtrl=cell.Grid.Browser;
            descCtrl=gridCtrl.DescriptionArea;
            if(cell.Controls[0] is GridLabel)
            {
                gridLabel1 = cell.Controls[0] as GridLabel;
                gridLabel1.BackColor = currentColour;
                IResourceService rService=(IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
                descCtrl.CaptionLabel.Text=string.Empty;
                descCtrl.CaptionLabel.Text += rService.GetString(gridLabel1.Name);
                descCtrl.DescriptionLabel.Text=string.Empty;
                descCtrl.DescriptionLabel.Text +=rService.GetString(gridLabel1.Name + ".Desc");
            }
        }
        public void LockDevices()
        {
            this.propertyBrowser1.GridInternal.Disable();
        }

        /// <summary>
        /// Requires a selected list item. The title and the grid context follow the selected device.
        /// </summary>
        public void RunOpenArchiveDevices()
        {
			DeviceInfo deviceInfo=(DeviceInfo)((DeviceListItem)this.listViewDevices.SelectedItems[0]).DeviceInfo;
            this.UpdateGridTitle(deviceInfo.DeviceName);
            // deviceInfoGridManager exists only after a device has been selected in the list once.
            // Unlike the selection handler, this call changes the context even when the device is
            // the same object.
            this.deviceInfoGridManager.ChangeContext(deviceInfo);
        }
	}
}
