/*
 * Builds a property grid for one DefaultDevice and data-binds each value control to a property of
 * the device's Generic, CommunicationInfo.PushData or CommunicationInfo.Adjustment object.
 * PopulateGrid creates rows in a fixed order: four rows with no controls, the generic section,
 * then the communication section with address rows, push-data rows and adjustment rows. It then
 * arranges the grid with a cell set chosen by the alias flag. Bound controls and enum binders are
 * kept in per-section lists, so ChangeContext can point the same controls at another device
 * without rebuilding them.
 */
#region Using Directives
using System;

using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Services;
using Zallanex.Windows.Forms;
using PropertyGrid = Zallanex.Windows.Forms.PropertyGrid;
#endregion
namespace Zallanex.OFS.OFSC.Core
{
    /// <summary>
    /// Responsible for creating UI and databinding the device objects to the grid.
    /// </summary>
    public class DefaultDeviceInfoGridManager
    {
        #region Private Vars
        /// <summary>
        /// The grid that receives every row. PopulateGrid also suspends and resumes layout on its
        /// two inner panels.
        /// </summary>
        private PropertyGrid _grid;
        /// <summary>
        /// The device whose sub-objects the controls are bound to. ChangeContext replaces it, and
        /// ClearBindings reads it to find the new binding targets.
        /// </summary>
        private DefaultDevice _deviceInfoObj;
        /// <summary>
        /// Per-section lists of the plain bound controls, one list per device sub-object.
        /// ClearBindings reads each control's binding at index 0 to re-create it on the current
        /// device. Each listed control therefore needs a binding at that index, and only that
        /// binding survives a rebind.
        /// </summary>
        private ArrayList _deviceInfoPropertyControls = new ArrayList();
        private ArrayList _deviceGenericInfoPropertyControls = new ArrayList();
        private ArrayList _deviceAddressPropertyControls = new ArrayList();
        private ArrayList _devicePushDataPropertyControls = new ArrayList();
        private ArrayList _deviceAdjustmentInfoProperrtyControls = new ArrayList();

        /// <summary>
        /// Enum binders build their own value controls in Bind. They are rebound as a whole through
        /// ReBind, not through their controls' bindings.
        /// </summary>
        private ArrayList _enumdeviceInfoBindingControls = new ArrayList();
        private ArrayList _enumdeviceGenericInfoBindingControls = new ArrayList();
        private ArrayList _enumdeviceAddressBindingControls = new ArrayList();
        private ArrayList _enumddevicePushDataBindingControls = new ArrayList();
        private ArrayList _enumdeviceAdjustmentInfoBindingControls = new ArrayList();

        /// <summary>
        /// Looked up once in the constructor. The as cast leaves it null when the service returned
        /// is missing or of another type. Every label and check box caption is fetched through it
        /// by resource key.
        /// </summary>
        private IResourceService _resService = null;
        /// <summary>
        /// Level-0 parent row of the communication section. CreateCommunicationInfoUI sets it, and
        /// the push-data and adjustment builders use it as their outer parent, so it must be set
        /// before they run.
        /// </summary>
        private GridCellEntry DeviceCommunicationCellEntry;
        /// <summary>
        /// Level-0 parent row of the generic section, set and used only in CreateGenericInfoUI.
        /// </summary>
        private GridCellEntry GeneralCellEntry;

        //If this is a device without alias, we need to hide some of the 
        //properties for this device.
        //We need to add this variable and check this to determine if we need
        //to do it.
        private bool _devicesWithoutAlias = false;
        
        //Controls
        private GridCheckBox DynamicConsistencyValue;
        /// <summary>
        /// One validator, built in the constructor on the device passed there, handles Validating
        /// for every text box in the push-data and adjustment sections.
        /// </summary>
        private DefaultDeviceInfoGridValidator deviceGridInfoValidator;
        #endregion

        #region Rectangle Display Properties
        /// <summary>
        /// Image and Text display location and size reference for level 0
        /// <list type="definition">
        /// <item term="root element">Text is displayed horizontally.Image is shown horizontally right aligned <see cref="TextRectLevel0"/>,<see cref="ImageRectLevel0"/></item>
        /// <item term="child level1">Show parent control cell's reference properties.<see cref="TextRectLevel0"/>,<see cref="ImageRectLevel0"/></item>
        /// <item term="child level2">Text is displayed horizontally.<see cref="TextRectLevel2"/>. No image is displayed</item>
        /// <item term="child other level ">Depends on above reference properties.</item>
        /// </list>
        /// <seealso cref="TextRectLevel1"/>
        /// <seealso cref="TextRectLevel2"/>
        /// <seealso cref="ImageRectLevel0"/>
        /// <seealso cref="ImageRectLevel1"/>
        /// <seealso cref="ImageRectLevel2"/>
        /// </summary>
        private readonly Rectangle TextRectLevel0 = new Rectangle(24, 1, 100, 100);
        /// <summary>
        /// Image location and size reference for level 1
        /// <list type="definition">
        /// <item term="child level1">Text is displayed horizontally.Image is shown horizontally right aligned <see cref="TextRectLevel1"/>,<see cref="ImageRectLevel1"/></item>
        /// <item term="child level2">Text is displayed horizontally.<see cref="TextRectLevel2"/>. No image is displayed</item>
        /// <item term="child other level ">Depends on above reference properties.</item>
        /// </list>
        /// <seealso cref="TextRectLevel0"/>
        /// <seealso cref="TextRectLevel2"/>
        /// <seealso cref="ImageRectLevel0"/>
        /// <seealso cref="ImageRectLevel1"/>
        /// <seealso cref="ImageRectLevel2"/>
        /// </summary>
        private readonly Rectangle TextRectLevel1 = new Rectangle(45, 1, 100, 100);
        /// <summary>
        /// <item term="child level2">Text is displayed horizontally.<see cref="TextRectLevel2"/>. No image is displayed</item>
        /// </summary>
        private readonly Rectangle TextRectLevel2 = new Rectangle(60, 1, 100, 100);


        /// <summary>
        /// Image boxes sit to the left of their text. Level 0 spans x 1 to 14 with text from x 24,
        /// and level 1 spans x 26 to 39 with text from x 45. Level 2 is a smaller 10 by 10 box from
        /// x 38, placed 3 pixels lower than the others.
        /// </summary>
        private readonly Rectangle ImageRectLevel0 = new Rectangle(1, 1, 13, 13);
        private readonly Rectangle ImageRectLevel1 = new Rectangle(26, 1, 13, 13);
        private readonly Rectangle ImageRectLevel2 = new Rectangle(38, 4, 10, 10);
        
        /// <summary>
        /// ctor that sets the grid and the <see cref="DefaultDevice"/> object for this grid manager
        /// </summary>
        /// <param name="grid"> grid where the information is to be shown </param>
        /// <param name="deviceInfoObject">the <see cref="DefaultDevice"/> object that is to be shown</param>
        public DefaultDeviceInfoGridManager(PropertyGrid grid, DefaultDevice deviceInfoObject,bool isDevicesWithoutAlias)
        {
            // With a null device the constructor returns before storing anything. The grid,
            // resource service and validator then stay null, so PopulateGrid must not be called on
            // such an instance.
            if(deviceInfoObject == null)
                return;

            _grid = grid;
            _deviceInfoObj = deviceInfoObject;

            _resService = ServiceManager.Services.GetService(typeof(IResourceService)) as IResourceService;
            deviceGridInfoValidator = new DefaultDeviceInfoGridValidator(deviceInfoObject);
            // Decides which cell set the grid is arranged with, both in PopulateGrid and in the
            // dynamic-consistency handler.
            _devicesWithoutAlias = isDevicesWithoutAlias;
        }
        #endregion

        #region Populate Grid
        /// <summary>
        /// This method layouts the grid with appropriate information.
        /// </summary>
        public void PopulateGrid()
        {
            // Layout is suspended on the grid and both inner panels while the 36 AddRow calls
            // below run. It is resumed only after ReArrangeControls has been given its cell set.
            _grid.SuspendLayout();
            _grid._gidInfoPnl.SuspendLayout();
            _grid._gridInfoValuePnl.SuspendLayout();

            // The builders create rows in this order: 4 device-info rows, 11 generic rows, then 21
            // communication rows. CreateCommunicationInfoUI must run before its subsections
            // because it assigns DeviceCommunicationCellEntry.
            CreateDeviceInfoUI();
            CreateGenericInfoUI();
            CreateCommunicationInfoUI();

            // Devices without an alias get CellContext's dynamic cell set. Others get the default
            // set, which the dynamic-consistency handler later swaps between its true and false
            // variants.
            if (_devicesWithoutAlias)
                _grid.ReArrangeControls(CellContext.Instance.GetDynamicDeviceCells());
            else
                _grid.ReArrangeControls(CellContext.Instance.GetDefaultDeviceCells());

            _grid._gidInfoPnl.ResumeLayout();
            _grid._gridInfoValuePnl.ResumeLayout();
            _grid.ResumeLayout();
        }
        /// <summary>
        /// Creates the level-0 communication header, then its subsections in row order: nine
        /// address rows, push data and adjustment.
        /// </summary>
        private void CreateCommunicationInfoUI()
        {
            DeviceCommunicationCellEntry = _grid.AddRow();
  
            GridLabel label =new GridLabel();
            label.Title = _resService.GetString("Display.CommunicationInfo");
            // Every label's Name here is the same resource key used to fetch its Title.
            label.Name = "Display.CommunicationInfo";
            // Level-0 rows draw an image box at the far left and indent their text to x 24.
            label.BitmapDrawRectangle = ImageRectLevel0;
            label.TextDrawRectangle = TextRectLevel0;

            // Both halves of the header row are marked as parent cells, yet only the label half
            // receives a control, so the value half stays empty.
            DeviceCommunicationCellEntry.CellInfo.IsParentCell = true;
            DeviceCommunicationCellEntry.CellInfoValue.IsParentCell = true;

            DeviceCommunicationCellEntry.CellInfo.AddControl(label);

            // These must follow the assignment of DeviceCommunicationCellEntry above, because the
            // push-data and adjustment builders attach their rows to it.
            CreateDeviceAddressUI();
            CreatePushDataInfoUI();
            CreateAdjustmentInfoUI();
        }

        /// <summary>
        /// Builds the level-1 push-data header and its five level-2 rows. Each child row is
        /// registered under both the push-data header and the communication header. The Service
        /// Support value cell then drives the state of the other four rows.
        /// </summary>
        private void CreatePushDataInfoUI()
        {
            GridCellEntry CellEntryPushData = _grid.AddRow();
            
            GridLabel label =new GridLabel();
            label.Title = _resService.GetString("Display.PushData");
            label.Name = "Display.PushData";
            label.BitmapDrawRectangle = ImageRectLevel1;
            label.TextDrawRectangle = TextRectLevel1;

            CellEntryPushData.CellInfo.IsParentCell = true;
            CellEntryPushData.CellInfoValue.IsParentCell = true;
            
            CellEntryPushData.CellInfo.AddControl(label);
            // The push-data header itself becomes a child of the communication header.
            DeviceCommunicationCellEntry.CellInfo.AddChildCell(CellEntryPushData);

            GridCellEntry ServiceSupportCellEntry = _grid.AddRow();
            GridLabel label1 =new GridLabel();
            label1.Title = _resService.GetString("Display.ServiceSupport");
            label1.Name = "Display.ServiceSupport";
            label1.TextDrawRectangle = TextRectLevel2;
            label1.Name = "Display.ServiceSupport";
           
            GridCellControlCollection cc = new GridCellControlCollection();
            GridCheckBox availableControl = new GridCheckBox();
            availableControl.Name = "Display.Available";
            availableControl.Text = _resService.GetString("Display.Available");
            // Binds Checked to PushData.ServiceSupport. The control is listed so that
            // ClearBindings can find it by that member name and rebind it.
            availableControl.DataBindings.Add("Checked",
                _deviceInfoObj.CommunicationInfo.PushData,"ServiceSupport");
            ServiceSupportCellEntry.CellInfo.AddControl((Control)label1);
            ServiceSupportCellEntry.CellInfoValue.AddControl((Control)availableControl);

            _devicePushDataPropertyControls.Add(availableControl);

            CellEntryPushData.CellInfo.AddChildCell(ServiceSupportCellEntry);
            // Registered under both parents; every level-2 row in this section follows the same
            // pattern.
            DeviceCommunicationCellEntry.CellInfo.AddChildCell(ServiceSupportCellEntry);



            GridCellEntry InitialValueCellEntry = _grid.AddRow();
            GridLabel label2 =new GridLabel();
            label2.Title = _resService.GetString("Display.InitialValue");
            label2.Name = "Display.InitialValue";
            label2.TextDrawRectangle = TextRectLevel2;
            
            // The initial value is shown through an enum binder whose Bind call produces the
            // value-cell controls. The binder itself is kept for rebinding, not those controls.
            PushDataInfoEnumBinder InitialValueCellControl = new PushDataInfoEnumBinder(_deviceInfoObj.CommunicationInfo.PushData,
                "InitialValue");
            _enumddevicePushDataBindingControls.Add(InitialValueCellControl);
            // Bind returns the value-cell controls as a collection, which AddControls places in
            // one step.
            GridCellControlCollection cc2 = InitialValueCellControl.Bind();
          
            InitialValueCellEntry.CellInfo.AddControl((Control)label2);
            InitialValueCellEntry.CellInfoValue.AddControls(cc2);

            CellEntryPushData.CellInfo.AddChildCell(InitialValueCellEntry);
            DeviceCommunicationCellEntry.CellInfo.AddChildCell(InitialValueCellEntry);




            GridCellEntry PushDataAreaCellEntry = _grid.AddRow();
            GridLabel label3 =new GridLabel();
            label3.Title = _resService.GetString("Display.PushDataArea");
            label3.Name = "Display.PushDataArea";
            label3.TextDrawRectangle = TextRectLevel2;
  
            GridCellControlCollection cc3 = new GridCellControlCollection();
            GridLabeledTextBox baseAddress = new GridLabeledTextBox();
            baseAddress.Name = "DeviceGrid.BaseAddress";
            baseAddress.LabelControl.Name = "Display.BaseAddress";
            baseAddress.LabelControl.Text = _resService.GetString("Display.BaseAddress");
            baseAddress.TextBoxControl.Name = "DeviceGrid.BaseAddress";
            // Base address text is capped at 10 characters, and the size box below at 5. The inner
            // text boxes are listed, not their labeled wrappers, because the bindings live on the
            // inner boxes.
            baseAddress.TextBoxControl.MaxLength = 10;
            baseAddress.TextBoxControl.DataBindings.Add("Text",
                _deviceInfoObj.CommunicationInfo.PushData,"BaseAddress");
            // Validating goes to the shared validator, whose CancelEventHandler signature lets it
            // cancel the event on input it rejects.
            baseAddress.TextBoxControl.Validating+= new CancelEventHandler(this.deviceGridInfoValidator.Validate);
            
            _devicePushDataPropertyControls.Add(baseAddress.TextBoxControl);      

            GridLabeledTextBox size = new GridLabeledTextBox();
            size.Name = "Size";
            size.LabelControl.Name = "Display.Size";
            size.LabelControl.Text = _resService.GetString("Display.Size");
            size.TextBoxControl.Name = "DeviceGrid.Size";
            size.TextBoxControl.MaxLength = 5;
            size.TextBoxControl.DataBindings.Add("Text",
                _deviceInfoObj.CommunicationInfo.PushData,"Size");
            size.TextBoxControl.Validating+= new CancelEventHandler(this.deviceGridInfoValidator.Validate);

            _devicePushDataPropertyControls.Add(size.TextBoxControl);

            // Both labeled boxes share one value cell and are added together as a collection.
            cc3.Add(baseAddress);
            cc3.Add(size);

            PushDataAreaCellEntry.CellInfo.AddControl((Control)label3);
            PushDataAreaCellEntry.CellInfoValue.AddControls(cc3);
            CellEntryPushData.CellInfo.AddChildCell(PushDataAreaCellEntry);
            DeviceCommunicationCellEntry.CellInfo.AddChildCell(PushDataAreaCellEntry);


            GridCellEntry StampOptionCellEntry = _grid.AddRow();
            GridLabel label4 =new GridLabel();
            label4.Title = _resService.GetString("Display.StampOption");
            label4.Name = "Display.StampOption";
            label4.TextDrawRectangle = TextRectLevel2;
            
            GridCheckBox stampOption = new GridCheckBox();
            stampOption.Name = "DeviceGrid.StampOption";
            // The check box has an empty caption, so the row label supplies the only text.
            stampOption.Text = string.Empty;
            stampOption.DataBindings.Add("Checked",
                _deviceInfoObj.CommunicationInfo.PushData,"StampOption");

            _devicePushDataPropertyControls.Add(stampOption);

            StampOptionCellEntry.CellInfo.AddControl((Control)label4);
            StampOptionCellEntry.CellInfoValue.AddControl((Control)stampOption);  
            CellEntryPushData.CellInfo.AddChildCell(StampOptionCellEntry);
            DeviceCommunicationCellEntry.CellInfo.AddChildCell(StampOptionCellEntry);



            GridCellEntry QualityCheckRateCellEntry = _grid.AddRow();
            GridLabel label5 =new GridLabel();
            label5.Title = _resService.GetString("Display.QualityCheckRate");
            label5.Name = "Display.QualityCheckRate";
            label5.TextDrawRectangle = TextRectLevel2;

            GridTextBox qualityCheckrate =  new GridTextBox();
            qualityCheckrate.Name = "Display.QualityCheckRate";
            // Capped at 5 characters. The rate is bound through the Text property, so converting
            // it to the property's type is left to the binding.
            qualityCheckrate.MaxLength=5;
            qualityCheckrate.DataBindings.Add("Text",
                _deviceInfoObj.CommunicationInfo.PushData,"QualityCheckRate");
            qualityCheckrate.Validating+= new CancelEventHandler(this.deviceGridInfoValidator.Validate);

            _devicePushDataPropertyControls.Add(qualityCheckrate);

            QualityCheckRateCellEntry.CellInfo.AddControl((Control)label5);
            QualityCheckRateCellEntry.CellInfoValue.AddControl((Control)qualityCheckrate);    
            CellEntryPushData.CellInfo.AddChildCell(QualityCheckRateCellEntry);
            DeviceCommunicationCellEntry.CellInfo.AddChildCell(QualityCheckRateCellEntry);



            //Register for Control State Event
            ServiceSupportCellEntry.CellInfoValue.CellControlStateChanged +=new EventHandler(InitialValueCellEntry.CellInfoValue.ChangeControlState);           
            // Each of the four dependent value cells subscribes its ChangeControlState to the
            // Service Support value cell, so one state change there reaches all of them.
            ServiceSupportCellEntry.CellInfoValue.CellControlStateChanged +=new EventHandler(PushDataAreaCellEntry.CellInfoValue.ChangeControlState);
            ServiceSupportCellEntry.CellInfoValue.CellControlStateChanged +=new EventHandler(StampOptionCellEntry.CellInfoValue.ChangeControlState);
            ServiceSupportCellEntry.CellInfoValue.CellControlStateChanged +=new EventHandler(QualityCheckRateCellEntry.CellInfoValue.ChangeControlState);

            // Controls[0] is the Available check box, the only control put in this value cell.
            // Flipping it and setting it back leaves its value unchanged but raises CheckedChanged
            // twice. This happens after the four subscriptions above, so any state change it
            // produces reaches the dependent rows when the grid is built.
            bool isChecked =((CheckBox)ServiceSupportCellEntry.CellInfoValue.Controls[0]).Checked;
            ((CheckBox)ServiceSupportCellEntry.CellInfoValue.Controls[0]).Checked = !isChecked;
            ((CheckBox)ServiceSupportCellEntry.CellInfoValue.Controls[0]).Checked = isChecked;
        }



        /// <summary>
        /// Builds the level-1 adjustment header and four level-2 text-box rows. Each row is bound
        /// to a member of CommunicationInfo.Adjustment, validated by the shared validator and
        /// registered under both the adjustment and communication headers.
        /// </summary>
        private void CreateAdjustmentInfoUI()
        {
            GridCellEntry CellEntryAdjustmentInfo = _grid.AddRow();

            GridLabel label =new GridLabel();
            label.Title = _resService.GetString("Display.Adjustment");
            label.Name = "Display.Adjustment";
            label.BitmapDrawRectangle = ImageRectLevel1;
            label.TextDrawRectangle = TextRectLevel1;

            CellEntryAdjustmentInfo.CellInfo.IsParentCell = true;
            CellEntryAdjustmentInfo.CellInfoValue.IsParentCell = true;

            CellEntryAdjustmentInfo.CellInfo.AddControl(label);
            DeviceCommunicationCellEntry.CellInfo.AddChildCell(CellEntryAdjustmentInfo);
            
            
            GridCellEntry MaxChannelCellEntry = _grid.AddRow();
            GridLabel label1 =new GridLabel();
            label1.Title = _resService.GetString("Display.MaxChannel");
            label1.Name = "Display.MaxChannel";
            label1.TextDrawRectangle = TextRectLevel2;

            GridTextBox maxChannel =  new GridTextBox();
            maxChannel.Name = "DeviceGrid.MaxChannel";
            // The channel and pending limits allow 3 characters; the two timeouts allow 5.
            maxChannel.MaxLength=3;
            
            maxChannel.DataBindings.Add("Text",
                _deviceInfoObj.CommunicationInfo.Adjustment,"MaxChannelDef");
            maxChannel.Validating+= new CancelEventHandler(this.deviceGridInfoValidator.Validate);
            
            MaxChannelCellEntry.CellInfo.AddControl((Control)label1);
            MaxChannelCellEntry.CellInfoValue.AddControl((Control)maxChannel);
            _deviceAdjustmentInfoProperrtyControls.Add(maxChannel);
            
            CellEntryAdjustmentInfo.CellInfo.AddChildCell(MaxChannelCellEntry);
            DeviceCommunicationCellEntry.CellInfo.AddChildCell(MaxChannelCellEntry);
            
            
            GridCellEntry DeviceTimeoutCellEntry = _grid.AddRow();
            GridLabel label2 =new GridLabel();
            label2.Title = _resService.GetString("Display.DeviceTimeout");
            label2.Name = "Display.DeviceTimeout";
            label2.TextDrawRectangle = TextRectLevel2;
            
            GridTextBox deviceTimeout =  new GridTextBox();
            deviceTimeout.Name = "DeviceGrid.DeviceTimeout";
            deviceTimeout.MaxLength=5;
            deviceTimeout.DataBindings.Add("Text",
                _deviceInfoObj.CommunicationInfo.Adjustment,"DeviceTimeout");
            
            deviceTimeout.Validating+= new CancelEventHandler(this.deviceGridInfoValidator.Validate);
            deviceTimeout.MaxLength=5;

            DeviceTimeoutCellEntry.CellInfo.AddControl((Control)label2);
            DeviceTimeoutCellEntry.CellInfoValue.AddControl((Control)deviceTimeout);
            _deviceAdjustmentInfoProperrtyControls.Add(deviceTimeout);
            CellEntryAdjustmentInfo.CellInfo.AddChildCell(DeviceTimeoutCellEntry);
            DeviceCommunicationCellEntry.CellInfo.AddChildCell(DeviceTimeoutCellEntry);


            GridCellEntry FrameTimeoutCellEntry = _grid.AddRow();
            GridLabel label3 =new GridLabel();
            label3.Title = _resService.GetString("Display.FrameTimeout");
            label3.Name = "Display.FrameTimeout";
            label3.TextDrawRectangle = TextRectLevel2;
            
            GridTextBox frameTimeout =  new GridTextBox();
            frameTimeout.Name = "DeviceGrid.FrameTimeout";
            frameTimeout.MaxLength=5;
            frameTimeout.DataBindings.Add("Text",
                _deviceInfoObj.CommunicationInfo.Adjustment,"FrameTimeout");
            
            frameTimeout.Validating+= new CancelEventHandler(this.deviceGridInfoValidator.Validate);

            FrameTimeoutCellEntry.CellInfo.AddControl((Control)label3);
            FrameTimeoutCellEntry.CellInfoValue.AddControl((Control)frameTimeout);
            _deviceAdjustmentInfoProperrtyControls.Add(frameTimeout);
            CellEntryAdjustmentInfo.CellInfo.AddChildCell(FrameTimeoutCellEntry);
            DeviceCommunicationCellEntry.CellInfo.AddChildCell(FrameTimeoutCellEntry);

            GridCellEntry MaxPendingCellEntry = _grid.AddRow();
            GridLabel label4 =new GridLabel();
            label4.Title = _resService.GetString("Display.MaxPending");
            label4.Name = "Display.MaxPending";
            label4.TextDrawRectangle = TextRectLevel2;
            
            GridTextBox maxPending =  new GridTextBox();
            maxPending.Name = "DeviceGrid.MaxPending";
            maxPending.MaxLength=3;
            maxPending.DataBindings.Add("Text",
                _deviceInfoObj.CommunicationInfo.Adjustment,"MaxPendingDef");
            maxPending.Validating+= new CancelEventHandler(this.deviceGridInfoValidator.Validate);

            MaxPendingCellEntry.CellInfo.AddControl((Control)label4);
            MaxPendingCellEntry.CellInfoValue.AddControl((Control)maxPending);
            _deviceAdjustmentInfoProperrtyControls.Add(maxPending);
            CellEntryAdjustmentInfo.CellInfo.AddChildCell(MaxPendingCellEntry);
            DeviceCommunicationCellEntry.CellInfo.AddChildCell(MaxPendingCellEntry);
        }

        /// <summary>
        /// Adds nine rows without placing any control or child link in them. They are created after
        /// the communication header and before the push-data rows.
        /// </summary>
        private void CreateDeviceAddressUI()
        {
            _grid.AddRow();
            _grid.AddRow();
            _grid.AddRow();
            _grid.AddRow();
            _grid.AddRow();
            _grid.AddRow();
            _grid.AddRow();
            _grid.AddRow();
            _grid.AddRow();
        }
        /// <summary>
        /// Builds the level-0 generic header, four rows with no controls, five level-1 rows bound
        /// to members of the device's Generic object, and one trailing empty row. Child rows here
        /// use the level-1 text offset and hang only under the generic header.
        /// </summary>
        private void CreateGenericInfoUI()
        {
            GeneralCellEntry = _grid.AddRow();
            GridLabel label =new GridLabel();
            label.Title = _resService.GetString("Display.GenericDeviceInfo");
            label.Name = "Display.GenericDeviceInfo";
            label.BitmapDrawRectangle = ImageRectLevel0;
            label.TextDrawRectangle = TextRectLevel0;

            GeneralCellEntry.CellInfo.IsParentCell = true;
            GeneralCellEntry.CellInfoValue.IsParentCell = true;

            GeneralCellEntry.CellInfo.AddControl(label);


            _grid.AddRow();
            _grid.AddRow();
            _grid.AddRow();
            _grid.AddRow();


            GridCellEntry PreLoadCellEntry = _grid.AddRow();
            GridLabel label1 =new GridLabel();
            label1.Title = _resService.GetString("Display.PreLoad");
            label1.Name = "Display.PreLoad";
            label1.TextDrawRectangle = TextRectLevel1;
            

            // PreLoad is shown through an enum binder, which is kept in the generic enum list so
            // ClearBindings can rebind it.
            EnumBinder generalConsistencyCboxEnumBinding = 
                new EnumBinder(_deviceInfoObj.Generic,"PreLoad");
            _enumdeviceGenericInfoBindingControls.Add(generalConsistencyCboxEnumBinding);
            GridCellControlCollection cc1 =generalConsistencyCboxEnumBinding.Bind();
            PreLoadCellEntry.CellInfo.AddControl((Control)label1);
            PreLoadCellEntry.CellInfoValue.AddControls(cc1);

            GeneralCellEntry.CellInfo.AddChildCell(PreLoadCellEntry);

            // Dynamic Consistency is a check box captioned with the same resource text as its row
            // label.
            GridCellEntry DynamicConsistencyCellEntry = _grid.AddRow();
            GridLabel label2 =new GridLabel();
            label2.Title = _resService.GetString("Display.DynamicConsistency");
            label2.Name = "Display.DynamicConsistency";
            label2.TextDrawRectangle = TextRectLevel1;
            // Kept in a field because its CheckedChanged handler reads Checked to choose the grid
            // arrangement.
            DynamicConsistencyValue = new GridCheckBox();
            DynamicConsistencyValue.Name = "Display.DynamicConsistency";
            DynamicConsistencyValue.Text = _resService.GetString("Display.DynamicConsistency");
            DynamicConsistencyValue.DataBindings.Add("Checked",
                _deviceInfoObj.Generic,"DynamicConsistency");
            // The handler stays attached through ClearBindings, which replaces only the data
            // binding. Binding the box to a device with a different value can therefore re-arrange
            // the grid.
            DynamicConsistencyValue.CheckedChanged +=new EventHandler(this.DynamicConsistencyValue_CheckedChanged);
            _deviceGenericInfoPropertyControls.Add(DynamicConsistencyValue);

            DynamicConsistencyCellEntry.CellInfo.AddControl((Control)label2);
            DynamicConsistencyCellEntry.CellInfoValue.AddControl((Control)DynamicConsistencyValue);

            GeneralCellEntry.CellInfo.AddChildCell(DynamicConsistencyCellEntry);

            // ConsistencyLevel uses a second enum binder in the generic enum list, so that list
            // holds two binders.
            GridCellEntry ConsistencyLevelCellEntry = _grid.AddRow();
            GridLabel label3 =new GridLabel();
            label3.Title = _resService.GetString("Display.ConsistencyLevel");
            label3.Name = "Display.ConsistencyLevel";
            label3.TextDrawRectangle = TextRectLevel1;
            
            EnumBinder generalPurposeMultivarsCboxEnumBinding = 
                new EnumBinder(_deviceInfoObj.Generic,"ConsistencyLevel");
            _enumdeviceGenericInfoBindingControls.Add(generalPurposeMultivarsCboxEnumBinding);
            GridCellControlCollection cc2 =generalPurposeMultivarsCboxEnumBinding.Bind();
            ConsistencyLevelCellEntry.CellInfo.AddControl((Control)label3);
            ConsistencyLevelCellEntry.CellInfoValue.AddControls(cc2);
            GeneralCellEntry.CellInfo.AddChildCell(ConsistencyLevelCellEntry);

            GridCellEntry OptionsCellEntry = _grid.AddRow();
            GridLabel label4 =new GridLabel();
            label4.Title = _resService.GetString("Display.Option");
            label4.Name = "Display.Option";
            label4.TextDrawRectangle = TextRectLevel1;

            // Simulated and ReadOnly share one value cell, but each is listed separately so that
            // both bindings are rebound.
            GridCellControlCollection cc3 = new GridCellControlCollection();
            GridCheckBox simulated = new GridCheckBox();
            simulated.Name = "Display.Simulated";
            simulated.Text = _resService.GetString("Display.Simulated");
            simulated.DataBindings.Add("Checked",
                _deviceInfoObj.Generic,"Simulated");
            _deviceGenericInfoPropertyControls.Add(simulated);

            GridCheckBox readOnly = new GridCheckBox();
            readOnly.Name = "Display.ReadOnly";
            readOnly.Text = _resService.GetString("Display.ReadOnly");
            readOnly.DataBindings.Add("Checked",
                _deviceInfoObj.Generic,"ReadOnly");
            _deviceGenericInfoPropertyControls.Add(readOnly);


            cc3.Add(simulated);
            cc3.Add(readOnly);

            OptionsCellEntry.CellInfo.AddControl((Control)label4);
            OptionsCellEntry.CellInfoValue.AddControls(cc3);

            GeneralCellEntry.CellInfo.AddChildCell(OptionsCellEntry);




            GridCellEntry UnlocatedSupportCellEntry = _grid.AddRow();
            GridLabel label5 =new GridLabel();
            label5.Title = _resService.GetString("Display.UnlocatedSupport");
            label5.Name = "Display.UnlocatedSupport";
            label5.TextDrawRectangle = TextRectLevel1;

            // The check box is captioned with the same resource text as its row label.
            GridCheckBox unLocated=new GridCheckBox();
            unLocated.Name="DeviceGrid.UnlocatedSupport";
            unLocated.Text=_resService.GetString("Display.UnlocatedSupport");
            unLocated.DataBindings.Add ("Checked",
                _deviceInfoObj.Generic,"UnlocatedSupport");
            _deviceGenericInfoPropertyControls.Add (unLocated);

            UnlocatedSupportCellEntry.CellInfo.AddControl((Control)label5);
            UnlocatedSupportCellEntry.CellInfoValue.AddControl((Control)unLocated);

            GeneralCellEntry.CellInfo.AddChildCell(UnlocatedSupportCellEntry);

            // A trailing row with no controls closes the generic section.
            _grid.AddRow(); 
        }

        /// <summary>
        /// Adds four rows with no controls. They come first in the grid because PopulateGrid calls
        /// this before any other builder.
        /// </summary>
        private void CreateDeviceInfoUI()
        {
            _grid.AddRow();
            _grid.AddRow();
            _grid.AddRow();
            _grid.AddRow();
        }
        #endregion

        #region Change Context and Clear Bindings
        /// <summary>
        /// Changes the context of the grid and rebinds the objects.
        /// </summary>
        /// <param name="deviceInfoObject"> <see cref="DefaultDevice"/> object which is to displayed in the grid</param>
        public void ChangeContext(DefaultDevice deviceInfoObject)
        {
            // The new device is stored before ClearBindings because ClearBindings reads
            // _deviceInfoObj for every rebinding target. It must not be null, since its Generic
            // and CommunicationInfo members are read there.
            _deviceInfoObj = deviceInfoObject;
            ClearBindings();
        }

        /// <summary>
        /// This method will clears the old binding and does a fresh bindings with the current
        /// <see cref="DefaultDevice"/> information object.
        /// </summary>
        public void ClearBindings()
        {
            // Reason for binding enums twice : due to some weird behaviour of the enum displaying
            // control and the fact that were serializing the device object
            // this problem does not occur when we manipulate to enum the object n o
            // the device object that is serialized but we have to have the display consistent
            // hence this hack work on this later to avoid this
            
            foreach(EnumBinder generalstateInfoBindingControl in _enumdeviceGenericInfoBindingControls)
            {
                // Before PopulateGrid has run, every list is empty and this method changes
                // nothing. Afterwards, each rebinding follows whatever device ChangeContext last
                // stored.
                generalstateInfoBindingControl.ReBind(_deviceInfoObj.Generic);
            }


            // Each loop reads a control's first binding, clears all of its bindings, and adds one
            // binding with the same control property and data member on the current device's
            // object. The local bd stays readable after Clear. For example, the box bound from
            // Checked to DynamicConsistency ends up bound from Checked to the new
            // Generic.DynamicConsistency.
            foreach (Control deviceInfoPropertyControl in _deviceGenericInfoPropertyControls)
            {
                Binding bd = deviceInfoPropertyControl.DataBindings[0];
                // Member names are compared exactly and must match the strings used when the
                // bindings were created in the builders.
                if (bd.BindingMemberInfo.BindingMember == "DynamicConsistency")
                {
                    deviceInfoPropertyControl.DataBindings.Clear();
                    deviceInfoPropertyControl.DataBindings.Add(
                        bd.PropertyName,
                        _deviceInfoObj.Generic,
                        bd.BindingMemberInfo.BindingMember);
                    // Only one control binds this member, so the loop stops at the first match.
                    break;
                }
            }
            
            foreach(EnumBinder generalstateInfoBindingControl in _enumdeviceGenericInfoBindingControls)
            {
                generalstateInfoBindingControl.ReBind(_deviceInfoObj.Generic);
            }
            foreach (Control deviceInfoPropertyControl in _deviceGenericInfoPropertyControls)
            {
                Binding bd = deviceInfoPropertyControl.DataBindings[0];
                // There is no break here because two controls, Simulated and ReadOnly, both match
                // and each must be rebound.
                if (bd.BindingMemberInfo.BindingMember == "Simulated"
                    || bd.BindingMemberInfo.BindingMember == "ReadOnly")
                {
                    deviceInfoPropertyControl.DataBindings.Clear();
                    deviceInfoPropertyControl.DataBindings.Add(
                        bd.PropertyName,
                        _deviceInfoObj.Generic,
                        bd.BindingMemberInfo.BindingMember);
                }
            }
            // UnlocatedSupport is rebound last among the generic controls, once, by its member
            // name.
            foreach (Control deviceInfoPropertyControl in _deviceGenericInfoPropertyControls)
            {
                Binding bd = deviceInfoPropertyControl.DataBindings[0];
                if (bd.BindingMemberInfo.BindingMember == "UnlocatedSupport")
                {
                    deviceInfoPropertyControl.DataBindings.Clear();
                    deviceInfoPropertyControl.DataBindings.Add(
                        bd.PropertyName,
                        _deviceInfoObj.Generic,
                        bd.BindingMemberInfo.BindingMember);
                    break;
                }
            }

            // Push-data controls are rebound to CommunicationInfo.PushData one member at a time,
            // and each loop stops at its first match.
            foreach(Control pushDataInfoPropertyControl in _devicePushDataPropertyControls)
            {
                Binding bd = pushDataInfoPropertyControl.DataBindings[0];
                if (bd.BindingMemberInfo.BindingMember == "ServiceSupport")
                {
                    pushDataInfoPropertyControl.DataBindings.Clear();
                    pushDataInfoPropertyControl.DataBindings.Add(
                        bd.PropertyName,
                        _deviceInfoObj.CommunicationInfo.PushData,
                        bd.BindingMemberInfo.BindingMember);
                    break;

                }
            }
            
            foreach(IEnumBinder pushDataInfoBindingControl in _enumddevicePushDataBindingControls)
            {
                // These push-data enum binders are rebound to CommunicationInfo.PushData, the
                // same object PopulateGrid built them on.
                pushDataInfoBindingControl.ReBind(_deviceInfoObj.CommunicationInfo.PushData);
            }
            
            foreach(Control pushDataInfoPropertyControl in _devicePushDataPropertyControls)
            {
                Binding bd = pushDataInfoPropertyControl.DataBindings[0];
                // Matches the inner text box of the base-address field, which is the control that
                // was listed.
                if (bd.BindingMemberInfo.BindingMember == "BaseAddress")
                {
                    pushDataInfoPropertyControl.DataBindings.Clear();
                    pushDataInfoPropertyControl.DataBindings.Add(
                        bd.PropertyName,
                        _deviceInfoObj.CommunicationInfo.PushData,
                        bd.BindingMemberInfo.BindingMember);
                    break;
                }
            }
            
            foreach(Control pushDataInfoPropertyControl in _devicePushDataPropertyControls)
            {
                Binding bd = pushDataInfoPropertyControl.DataBindings[0];
                if (bd.BindingMemberInfo.BindingMember == "Size")
                {

                    pushDataInfoPropertyControl.DataBindings.Clear();
                    pushDataInfoPropertyControl.DataBindings.Add(
                        bd.PropertyName,
                        _deviceInfoObj.CommunicationInfo.PushData,
                        bd.BindingMemberInfo.BindingMember);
                    break;
                }
            }

            foreach(Control pushDataInfoPropertyControl in _devicePushDataPropertyControls)
            {
                Binding bd = pushDataInfoPropertyControl.DataBindings[0];
                if (bd.BindingMemberInfo.BindingMember == "StampOption")
                {
                    pushDataInfoPropertyControl.DataBindings.Clear();
                    pushDataInfoPropertyControl.DataBindings.Add(
                        bd.PropertyName,
                        _deviceInfoObj.CommunicationInfo.PushData,
                        bd.BindingMemberInfo.BindingMember);
                    break;
                }
            }

            foreach(Control pushDataInfoPropertyControl in _devicePushDataPropertyControls)
            {
                Binding bd = pushDataInfoPropertyControl.DataBindings[0];
                if (bd.BindingMemberInfo.BindingMember == "QualityCheckRate")
                {
                    pushDataInfoPropertyControl.DataBindings.Clear();
                    pushDataInfoPropertyControl.DataBindings.Add(
                        bd.PropertyName,
                        _deviceInfoObj.CommunicationInfo.PushData,
                        bd.BindingMemberInfo.BindingMember);
                    break;
                }
            }

            // Adjustment text boxes are rebound to CommunicationInfo.Adjustment. They are matched
            // by bound member name, which is MaxChannelDef or MaxPendingDef rather than the
            // control names.
            foreach(Control deviceAdjustmentInfoProperrtyControl in _deviceAdjustmentInfoProperrtyControls)
            {
                Binding bd = deviceAdjustmentInfoProperrtyControl.DataBindings[0];
                if (bd.BindingMemberInfo.BindingMember == "MaxChannelDef")
                {
                    deviceAdjustmentInfoProperrtyControl.DataBindings.Clear();
                    deviceAdjustmentInfoProperrtyControl.DataBindings.Add(
                        bd.PropertyName,
                        _deviceInfoObj.CommunicationInfo.Adjustment,
                        bd.BindingMemberInfo.BindingMember);
                    break;
                }
            }

            foreach(Control deviceAdjustmentInfoProperrtyControl in _deviceAdjustmentInfoProperrtyControls)
            {
                Binding bd = deviceAdjustmentInfoProperrtyControl.DataBindings[0];
                if (bd.BindingMemberInfo.BindingMember == "DeviceTimeout")
                {
                    deviceAdjustmentInfoProperrtyControl.DataBindings.Clear();
                    deviceAdjustmentInfoProperrtyControl.DataBindings.Add(
                        bd.PropertyName,
                        _deviceInfoObj.CommunicationInfo.Adjustment,
                        bd.BindingMemberInfo.BindingMember);
                    break;
                }
            }

            foreach(Control deviceAdjustmentInfoProperrtyControl in _deviceAdjustmentInfoProperrtyControls)
            {
                Binding bd = deviceAdjustmentInfoProperrtyControl.DataBindings[0];
                if (bd.BindingMemberInfo.BindingMember == "FrameTimeout")
                {
                    deviceAdjustmentInfoProperrtyControl.DataBindings.Clear();
                    deviceAdjustmentInfoProperrtyControl.DataBindings.Add(
                        bd.PropertyName,
                        _deviceInfoObj.CommunicationInfo.Adjustment,
                        bd.BindingMemberInfo.BindingMember);
                    break;
                }
            }
            foreach(Control deviceAdjustmentInfoProperrtyControl in _deviceAdjustmentInfoProperrtyControls)
            {
                Binding bd = deviceAdjustmentInfoProperrtyControl.DataBindings[0];
                if (bd.BindingMemberInfo.BindingMember == "MaxPendingDef")
                {
                    deviceAdjustmentInfoProperrtyControl.DataBindings.Clear();
                    deviceAdjustmentInfoProperrtyControl.DataBindings.Add(
                        bd.PropertyName,
                        _deviceInfoObj.CommunicationInfo.Adjustment,
                        bd.BindingMemberInfo.BindingMember);
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Re-arranges the grid whenever Dynamic Consistency changes, by click or by a binding
        /// update, using the default cell set for the checked or unchecked state. For devices
        /// without an alias the change is ignored, and the dynamic set chosen in PopulateGrid
        /// stays.
        /// </summary>
        private void DynamicConsistencyValue_CheckedChanged(object sender, EventArgs e)
        {
            //And if it is not a device withot alias :)
            if (!_devicesWithoutAlias)
            {
                if (DynamicConsistencyValue.Checked) 
                {               
                    _grid.ReArrangeControls(CellContext.Instance.GetDefaultDeviceCells(true));
                }
                else
                {
                    _grid.ReArrangeControls(CellContext.Instance.GetDefaultDeviceCells(false));
                }
            }
        }
    }
}
