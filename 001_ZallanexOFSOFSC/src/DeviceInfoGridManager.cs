/*
 * Builds and drives a property-grid editor for one DeviceInfo object. PopulateGrid adds label and
 * value rows for the device's identity, its generic settings and a communication section split
 * into driver, push-data, adjustment and time-stamped-event subsections, and binds each value
 * control to a property of the device or of one of its sub-objects. The bound controls and enum
 * binders are recorded in lists grouped by sub-object, so ChangeContext and ClearBindings can
 * point the existing rows at another device without rebuilding them. Handlers on the address,
 * symbol-path, data-dictionary, consistency and access controls keep dependent settings in step.
 * They rerun _grid.ReArrangeControls with the context CellContext computes for the device and
 * raise showRows. PopulateGrid has to run before ChangeContext or the public update methods,
 * because those use controls it creates.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.CustomAttributes;
using Zallanex.OFS.OFSC.GUI.Dialogs;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.Windows.Forms;
using PropertyGrid = Zallanex.Windows.Forms.PropertyGrid;

/// <summary>
/// One manager holds one device at a time in _deviceInfoObj. PopulateGrid creates the rows, and
/// ChangeContext reuses them for a different device by swapping binding sources. Any new row
/// therefore needs its control registered in the matching list below, or it will keep showing the
/// old device after a switch.
/// </summary>
public class DeviceInfoGridManager
{
	/// <summary>
	/// Supplied by the caller. Rows are appended with AddRow and fetched back by position with
	/// GetGridCellEntry, so positions follow the order of the AddRow calls in the Create methods.
	/// </summary>
	private PropertyGrid _grid;

	/// <summary>
	/// The device that every binding, handler and context calculation reads. It is replaced only in
	/// ChangeContext, which MakeGridReadOnly(false) also calls with the current object.
	/// </summary>
	private DeviceInfo _deviceInfoObj;

	/// <summary>
	/// Resource lookup used for every row label, caption and check-box text built in the Create
	/// methods.
	/// </summary>
	private IResourceService _resService;

	/// <summary>
	/// Label text rectangles indent by depth. x = 24 is used for the top-level device rows and the
	/// two section headers, x = 45 for subsection headers and generic-info rows, and x = 60 for
	/// rows under a communication subsection. All of them start 4 pixels down.
	/// </summary>
	private readonly Rectangle TextRectLevel0 = new Rectangle(24, 4, 100, 100);

	private readonly Rectangle TextRectLevel1 = new Rectangle(45, 4, 100, 100);

	private readonly Rectangle TextRectLevel2 = new Rectangle(60, 4, 100, 100);

	/// <summary>
	/// 13 by 13 icon rectangles. x = 1 is used by the two section headers and x = 26 by the four
	/// communication subsection headers. Leaf rows here set no bitmap rectangle.
	/// </summary>
	private readonly Rectangle ImageRectLevel0 = new Rectangle(1, 4, 13, 13);

	private readonly Rectangle ImageRectLevel1 = new Rectangle(26, 4, 13, 13);

	/// <summary>
	/// Controls whose first binding targets _deviceInfoObj itself. ClearBindings reads
	/// DataBindings[0] from each one, so a control added here must already carry a binding. The
	/// only exception is the image browse control, which ClearBindings handles by its type.
	/// </summary>
	private ArrayList _deviceInfoPropertyControls = new ArrayList();

	/// <summary>
	/// Controls bound to GenericDeviceInfo, Driver, PushData, TimeStamped and Adjustment, in that
	/// field order. ClearBindings rebinds a list only when its sub-object is not null.
	/// UpdateDeviceAddressControls and UpdateAdjustmentControls reuse the driver and adjustment
	/// lists.
	/// </summary>
	private ArrayList _deviceGenericInfoPropertyControls = new ArrayList();

	private ArrayList _deviceAddressPropertyControls = new ArrayList();

	private ArrayList _devicePushDataPropertyControls = new ArrayList();

	private ArrayList _deviceTimeStampedEventsPropertyControls = new ArrayList();

	private ArrayList _deviceAdjustmentInfoProperrtyControls = new ArrayList();

	/// <summary>
	/// Enum binders grouped by the sub-object they target. ClearBindings calls ReBind on each with
	/// the matching sub-object of the current device, and it does so without checking that
	/// sub-object for null.
	/// </summary>
	private ArrayList _enumdeviceGenericInfoBindingControls = new ArrayList();

	private ArrayList _enumdeviceAddressBindingControls = new ArrayList();

	private ArrayList _enumddevicePushDataBindingControls = new ArrayList();

	private ArrayList _enumdeviceAdjustmentInfoBindingControls = new ArrayList();

	private ArrayList _enumdeviceTimeStampedEventsBindingControls = new ArrayList();

	/// <summary>
	/// Header rows of the generic-info and communication sections. DeviceCommunicationCellEntry
	/// must be set before the four communication sub-builders run, because each attaches its rows
	/// to it.
	/// </summary>
	private GridCellEntry GeneralCellEntry;

	private GridCellEntry DeviceCommunicationCellEntry;

	/// <summary>
	/// Taken from CellContext.Instance. GetContext(_deviceInfoObj) supplies the argument for every
	/// ReArrangeControls call in this class.
	/// </summary>
	private CellContext cellContext;

	/// <summary>
	/// Its Validate method is subscribed to Validating on the editable text boxes. ChangeContext
	/// points its DeviceAlias at the new device, so validation follows the device being shown.
	/// </summary>
	public DeviceInfoGridValidator deviceGridInfoValidator;

	/// <summary>
	/// Kept as a field because several handlers read Checked and Enabled on it after the grid is
	/// built.
	/// </summary>
	private GridCheckBox DynamicConsistencyValue;

	/// <summary>
	/// The symbol-path browse control. ChangeContext, SymbolTablePathShow and
	/// ChangeSymbolCarratPosition move its caret.
	/// </summary>
	private GridBrowseControl SymbolTablePathValue;

	/// <summary>
	/// Filled by the same service lookup as _resService. The message boxes in the browse handlers
	/// take their strings from this field.
	/// </summary>
	private IResourceService resService;

	/// <summary>
	/// Public check boxes that handlers and callers read and toggle. Their read-only state is kept
	/// in step with UsingDataDictionary by UpdateNoCommunicationBreak, UpdateNewSymbolDetection and
	/// the data-dictionary handlers.
	/// </summary>
	public GridCheckBox UsingDataDictionary;

	public GridCheckBox NoCommunicationBreak;

	public GridCheckBox NewSymbolDetection;

	public GridCheckBox EventServiceSupportValue;

	/// <summary>
	/// Kept as fields so the data-dictionary handlers can call ReBind after writing PreLoad and
	/// ConsistencyLevel straight into the model. That makes the selectors show the forced values.
	/// </summary>
	private EnumBinder enmPreloadBinder;

	private EnumBinder enmDbConsistencyLevelBinder;

	/// <summary>
	/// Read-only exactly while UsingDataDictionary is checked. That rule is re-applied at the end
	/// of most handlers below.
	/// </summary>
	private GridCheckBox SimulatedValue;

	/// <summary>
	/// Set by DeviceAddressTextBox_TextChanged when the text differs from the stored DeviceAddress.
	/// DeviceAddressValue_Validating reads it to decide whether to refresh, and it always clears
	/// it.
	/// </summary>
	private bool stringChange;

	/// <summary>
	/// Set in DeviceAddressValue_Validating from whether the browse button holds focus. When it
	/// does, the refresh is left to the button's click path.
	/// </summary>
	private bool statusButton;

	/// <summary>
	/// Backing delegate for showRows. Each raise site tests it for null before invoking.
	/// </summary>
	private EventHandler showRowsHandler;

	/// <summary>
	/// Created with the manager, so the field exists before CreateDeviceInfoUI configures it and
	/// wires its handlers.
	/// </summary>
	public GridBrowseControl DeviceAddressValue = new GridBrowseControl();

	/// <summary>
	/// When true, the next UsingDataDictionary_CheckStateChanged skips its dependent-settings
	/// block. That handler resets it, as do UpdateUsingDataDictionary and
	/// UsingDataDictionary_StateChanged.
	/// </summary>
	public bool aliasChange;

	/// <summary>
	/// Tested before aliasChange in UsingDataDictionary_CheckStateChanged, so while set it
	/// suppresses the whole block for one check change. That handler then resets it to false.
	/// </summary>
	public bool openArchive;

	/// <summary>
	/// Raised after rows are rearranged, from ChangeContext, ChangeMachineState, the symbol-path
	/// and address handlers, and the data-dictionary check handler. The sender is sometimes this
	/// manager and sometimes the control that triggered the change.
	/// </summary>
	public event EventHandler showRows
	{
		// Synchronized accessors lock on the instance, so two threads subscribing at once cannot
		// lose one delegate in the read, combine and write sequence.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			showRowsHandler = (EventHandler)Delegate.Combine(showRowsHandler, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			showRowsHandler = (EventHandler)Delegate.Remove(showRowsHandler, value);
		}
	}

	/// <summary>
	/// Stores the grid and device and resolves the services. No rows exist until PopulateGrid runs,
	/// so methods that touch the check-box or browse fields must wait for it.
	/// </summary>
	public DeviceInfoGridManager(PropertyGrid grid, DeviceInfo deviceInfoObject)
	{
		_grid = grid;
		_deviceInfoObj = deviceInfoObject;
		_resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
		cellContext = CellContext.Instance;
		deviceGridInfoValidator = new DeviceInfoGridValidator(_deviceInfoObj);
		resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
	}

	/// <summary>
	/// Moves the grid to another device. It rebinds every recorded control and binder, reapplies
	/// the context, reselects the first cell, shows the end of the symbol path and raises showRows.
	/// </summary>
	public void ChangeContext(DeviceInfo deviceInfo)
	{
		// Fetched before the switch. In AddRow order from zero, index 1 is the device-name row,
		// and it is handed to gridCellInfo_CellChanged below.
		GridCellEntry gridCellEntry = _grid.GetGridCellEntry(1);
		// Must come before ClearBindings, which binds to whatever _deviceInfoObj holds. Swapping
		// the order would rebind the controls to the old device.
		_deviceInfoObj = deviceInfo;
		deviceGridInfoValidator.DeviceAlias = deviceInfo;
		// ReArrangeControls runs both before and after the rebinding, each time with the context
		// of the new device.
		_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
		ClearBindings();
		_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
		_grid.gridCellInfo_CellChanged(gridCellEntry.CellInfo, new CellEventArgs(gridCellEntry));
		// The caret goes to the end using the length of the model's SymbolTablePath, which the
		// rebinding has just put into the text box. A null path on the new device would throw
		// here.
		SymbolTablePathValue.TextBox.SelectionStart = _deviceInfoObj.genericDeviceInfo.SymbolTablePath.Length;
		Console.WriteLine("Symbol path length        " + SymbolTablePathValue.TextBox.Text.Length.ToString());
		SymbolTablePathValue.TextBox.ScrollToCaret();
		if (showRowsHandler != null)
		{
			showRowsHandler(this, new EventArgs());
		}
	}

	/// <summary>
	/// Puts the caret after the last character and scrolls to it, so a long path shows its
	/// file-name end instead of its start.
	/// </summary>
	public void SymbolTablePathShow()
	{
		SymbolTablePathValue.TextBox.SelectionStart = SymbolTablePathValue.TextBox.Text.Length;
		Console.WriteLine("Symbol path length Load       " + SymbolTablePathValue.TextBox.Text.Length.ToString());
		SymbolTablePathValue.TextBox.ScrollToCaret();
	}

	public DeviceInfo DeviceInfoObj
	{
		get
		{
			return _deviceInfoObj;
		}
	}

	/// <summary>
	/// Builds every row once, then wires the two text-change handlers and applies the first
	/// context. Layout is suspended on the grid and both panels for the whole build and resumed at
	/// the end.
	/// </summary>
	public void PopulateGrid()
	{
		_grid.SuspendLayout();
		_grid._gidInfoPnl.SuspendLayout();
		_grid._gridInfoValuePnl.SuspendLayout();
		// The order of these calls is the row order: four device rows, then the generic section,
		// then the communication section.
		CreateDeviceInfoUI();
		CreateGenericInfoUI();
		CreateCommunicationInfoUI();
		// Indices count AddRow calls from zero: 2 is the device-address row and 5 is the
		// symbol-table-path row, each holding a browse control as its first value control. Adding
		// or moving a row before them changes which entry is fetched.
		GridCellEntry gridCellEntry = _grid.GetGridCellEntry(2);
		GridBrowseControl gridBrowseControl = gridCellEntry.CellInfoValue.Controls[0] as GridBrowseControl;
		// Wired only after the rows are built and bound. The initial text pushed in by the
		// bindings therefore does not run these handlers.
		gridBrowseControl.TextBox.TextChanged += DeviceAddressTextBox_TextChanged;
		GridCellEntry gridCellEntry2 = _grid.GetGridCellEntry(5);
		GridBrowseControl gridBrowseControl2 = gridCellEntry2.CellInfoValue.Controls[0] as GridBrowseControl;
		gridBrowseControl2.TextBox.TextChanged += SymbolTablePathTextBox_TextChanged;
		// First context pass for the freshly built rows, done while layout is still suspended.
		_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
		_grid._gidInfoPnl.ResumeLayout();
		_grid._gridInfoValuePnl.ResumeLayout();
		_grid.ResumeLayout();
	}

	/// <summary>
	/// Adds the four top-level device rows: ID, name, address and image. Each value control is
	/// bound directly to _deviceInfoObj and recorded in _deviceInfoPropertyControls.
	/// </summary>
	private void CreateDeviceInfoUI()
	{
		GridCellEntry gridCellEntry = _grid.AddRow();
		GridLabel gridLabel = new GridLabel();
		gridLabel.Title = _resService.GetString("Display.DeviceID");
		gridLabel.TextDrawRectangle = TextRectLevel0;
		gridLabel.Name = "Display.DeviceID";
		GridTextBox gridTextBox = new GridTextBox();
		gridTextBox.Name = "DeviceGrid.DeviceID";
		// The ID is shown read-only but is still bound and recorded, so it follows the device on
		// ChangeContext.
		gridTextBox.MakeReadOnly(readOnly: true);
		gridTextBox.DataBindings.Add("Text", _deviceInfoObj, "DeviceID");
		gridTextBox.Validating += deviceGridInfoValidator.Validate;
		_deviceInfoPropertyControls.Add(gridTextBox);
		gridCellEntry.CellInfo.AddControl(gridLabel);
		gridCellEntry.CellInfoValue.AddControl(gridTextBox);
		GridCellEntry gridCellEntry2 = _grid.AddRow();
		GridLabel gridLabel2 = new GridLabel();
		gridLabel2.Title = _resService.GetString("Display.DeviceName");
		gridLabel2.Name = "Display.DeviceName";
		gridLabel2.TextDrawRectangle = TextRectLevel0;
		GridTextBox gridTextBox2 = new GridTextBox();
		gridTextBox2.Name = "DeviceGrid.DeviceName";
		gridTextBox2.DataBindings.Add("Text", _deviceInfoObj, "DeviceName");
		// MaxLength comes from a ValidatorAttribute on DeviceName when one is present. For
		// example, Length = 32 caps input at 32 characters. With no attribute, the text box keeps
		// its default limit.
		PropertyInfo property = _deviceInfoObj.GetType().GetProperty("DeviceName");
		ValidatorAttribute[] array = (ValidatorAttribute[])property.GetCustomAttributes(typeof(ValidatorAttribute), inherit: false);
		if (array.Length > 0 && array[0] != null)
		{
			gridTextBox2.MaxLength = array[0].Length;
		}
		gridTextBox2.Validating += deviceGridInfoValidator.Validate;
		_deviceInfoPropertyControls.Add(gridTextBox2);
		gridCellEntry2.CellInfo.AddControl(gridLabel2);
		gridCellEntry2.CellInfoValue.AddControl(gridTextBox2);
		GridCellEntry gridCellEntry3 = _grid.AddRow();
		GridLabel gridLabel3 = new GridLabel();
		gridLabel3.Title = _resService.GetString("Display.DeviceAddress");
		gridLabel3.Name = "Display.DeviceAddress";
		gridLabel3.TextDrawRectangle = TextRectLevel0;
		// The address browse control is configured in place rather than created here, since the
		// field already holds it.
		DeviceAddressValue.Name = "DeviceAddress";
		DeviceAddressValue.TextBox.DataBindings.Add("Text", _deviceInfoObj, "DeviceAddress");
		DeviceAddressValue.TextBox.Name = "DeviceGrid.DeviceAddressText";
		DeviceAddressValue.BrowseButton.Name = "DeviceGrid.DeviceAddressBtn";
		_ = DeviceAddressValue.TextBox.DataBindings[0];
		// Same attribute lookup as for the name, now reading the attribute on DeviceAddress.
		property = _deviceInfoObj.GetType().GetProperty("DeviceAddress");
		array = (ValidatorAttribute[])property.GetCustomAttributes(typeof(ValidatorAttribute), inherit: false);
		if (array.Length > 0 && array[0] != null)
		{
			DeviceAddressValue.TextBox.MaxLength = array[0].Length;
		}
		// Four handlers share this control. The browse button opens the driver wizard. The text
		// box's Validating runs the shared validator and its Validated refreshes dependents. The
		// container's own Validating refreshes only if the text changed and focus did not go to
		// the button.
		DeviceAddressValue.BrowseButton.Click += DeviceAddress_BrowseButton_Click;
		DeviceAddressValue.TextBox.Validating += deviceGridInfoValidator.Validate;
		DeviceAddressValue.Validating += DeviceAddressValue_Validating;
		DeviceAddressValue.TextBox.Validated += TextBox_Validated;
		// Typed letters become upper case, which keeps the case-sensitive comparisons with "MBT",
		// "U" and "XWAYG" elsewhere in this class matching lower-case input.
		DeviceAddressValue.TextBox.CharacterCasing = CharacterCasing.Upper;
		DeviceAddressValue.MakeReadOnly(false);
		DeviceAddressValue.AlwaysDisable = true;
		DeviceAddressValue.TextBox.BackColor = Color.White;
		_deviceInfoPropertyControls.Add(DeviceAddressValue.TextBox);
		gridCellEntry3.CellInfo.AddControl(gridLabel3);
		gridCellEntry3.CellInfoValue.AddControl(DeviceAddressValue);
		GridCellEntry gridCellEntry4 = _grid.AddRow();
		GridLabel gridLabel4 = new GridLabel();
		gridLabel4.Title = _resService.GetString("Display.DeviceImage");
		gridLabel4.Name = "Display.DeviceImage";
		gridLabel4.TextDrawRectangle = TextRectLevel0;
		// Image row. The text box shows the bound DeviceImage value while the control itself
		// displays the picture.
		GridImageBrowseControl gridImageBrowseControl = new GridImageBrowseControl();
		gridImageBrowseControl.Name = "DeviceImage";
		gridImageBrowseControl.TextBox.Name = "DeviceGrid.DeviceImageText";
		gridImageBrowseControl.BrowseButton.Name = "DeviceGrid.DeviceImageBtn";
		gridImageBrowseControl.TextBox.BorderStyle = BorderStyle.None;
		gridImageBrowseControl.TextBox.DataBindings.Add("Text", _deviceInfoObj, "DeviceImage");
		gridImageBrowseControl.BrowseButton.Click += DeviceImage_BrowseButton_Click;
		gridImageBrowseControl.TextBox.BackColor = Color.White;
		// Reads DeviceImage.Image directly, so the device must have a non-null DeviceImage when
		// the grid is built.
		gridImageBrowseControl.Image = _deviceInfoObj.DeviceImage.Image;
		// Both parts are recorded. ClearBindings rebinds the text box and only refreshes the
		// picture of the browse control.
		_deviceInfoPropertyControls.Add(gridImageBrowseControl.TextBox);
		_deviceInfoPropertyControls.Add(gridImageBrowseControl);
		gridCellEntry4.CellInfo.AddControl(gridLabel4);
		gridCellEntry4.CellInfoValue.AddControl(gridImageBrowseControl);
	}

	/// <summary>
	/// Adds the communication section header and then its four subsections in order: driver, push
	/// data, adjustment and time-stamped events.
	/// </summary>
	private void CreateCommunicationInfoUI()
	{
		DeviceCommunicationCellEntry = _grid.AddRow();
		GridLabel gridLabel = new GridLabel();
		gridLabel.Title = _resService.GetString("Display.CommunicationInfo");
		gridLabel.Name = "Display.CommunicationInfo";
		gridLabel.BitmapDrawRectangle = ImageRectLevel0;
		gridLabel.TextDrawRectangle = TextRectLevel0;
		// Only header rows set IsParentCell on both halves. The leaf rows built here leave it
		// unset.
		DeviceCommunicationCellEntry.CellInfo.IsParentCell = true;
		DeviceCommunicationCellEntry.CellInfoValue.IsParentCell = true;
		DeviceCommunicationCellEntry.CellInfo.AddControl(gridLabel);
		CreateDeviceAddressUI();
		CreatePushDataUI();
		CreateAdjustmentInfoUI();
		CreateTimeStampedEventsUI();
	}

	/// <summary>
	/// Builds the time-stamped-events subsection. A service-support check box is followed by four
	/// numeric rows whose state follows that check box.
	/// </summary>
	private void CreateTimeStampedEventsUI()
	{
		GridCellEntry gridCellEntry = _grid.AddRow();
		GridLabel gridLabel = new GridLabel();
		gridLabel.Title = _resService.GetString("Display.TimeStampedEvents");
		gridLabel.Name = "Display.TimeStampedEvents";
		gridLabel.BitmapDrawRectangle = ImageRectLevel1;
		gridLabel.TextDrawRectangle = TextRectLevel1;
		gridCellEntry.CellInfo.IsParentCell = true;
		gridCellEntry.CellInfoValue.IsParentCell = true;
		gridCellEntry.CellInfo.AddControl(gridLabel);
		// Each leaf row below is added as a child of both this subsection header and the
		// communication header, so it is listed under both.
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry);
		GridCellEntry gridCellEntry2 = _grid.AddRow();
		GridLabel gridLabel2 = new GridLabel();
		gridLabel2.Title = _resService.GetString("Display.EventServiceSupport");
		gridLabel2.Name = "Display.EventServiceSupport";
		gridLabel2.TextDrawRectangle = TextRectLevel2;
		EventServiceSupportValue = new GridCheckBox();
		EventServiceSupportValue.Name = "Display.Available1";
		EventServiceSupportValue.Text = _resService.GetString("Display.Available1");
		// Kept in a field so the data-dictionary handlers can clear and lock it. It is bound to
		// TimeStamped.ServiceSupport.
		EventServiceSupportValue.DataBindings.Add("Checked", _deviceInfoObj.CommunicationInfo.TimeStamped, "ServiceSupport");
		gridCellEntry2.CellInfo.AddControl(gridLabel2);
		gridCellEntry2.CellInfoValue.AddControl(EventServiceSupportValue);
		_deviceTimeStampedEventsPropertyControls.Add(EventServiceSupportValue);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry2);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry2);
		GridCellEntry gridCellEntry3 = _grid.AddRow();
		GridLabel gridLabel3 = new GridLabel();
		gridLabel3.Title = _resService.GetString("Display.MaxPending1");
		gridLabel3.Name = "Display.MaxPending1";
		gridLabel3.TextDrawRectangle = TextRectLevel2;
		GridNumericUpDownControl gridNumericUpDownControl = new GridNumericUpDownControl();
		gridNumericUpDownControl.Name = "DeviceGrid.MaxPending1";
		gridNumericUpDownControl.Panel1.Name = "DeviceGrid.MaxPending1";
		gridNumericUpDownControl.NumericUpDownControl.Name = "DeviceGrid.MaxPending1";
		// Range 1 to 4 in steps of 1, starting at 4. The binding then fills the value from
		// PLCEventMaxPending, through the Text property rather than Value.
		gridNumericUpDownControl.NumericUpDownControl.Increment = new decimal(1);
		gridNumericUpDownControl.NumericUpDownControl.Value = new decimal(4);
		gridNumericUpDownControl.NumericUpDownControl.Minimum = new decimal(1);
		gridNumericUpDownControl.NumericUpDownControl.Maximum = new decimal(4);
		gridNumericUpDownControl.NumericUpDownControl.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.TimeStamped, "PLCEventMaxPending");
		gridCellEntry3.CellInfo.AddControl(gridLabel3);
		gridCellEntry3.CellInfoValue.AddControl(gridNumericUpDownControl);
		_deviceTimeStampedEventsPropertyControls.Add(gridNumericUpDownControl.NumericUpDownControl);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry3);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry3);
		GridCellEntry gridCellEntry4 = _grid.AddRow();
		GridLabel gridLabel4 = new GridLabel();
		gridLabel4.Title = _resService.GetString("Display.PollingRate");
		gridLabel4.Name = "Display.PollingRate";
		gridLabel4.TextDrawRectangle = TextRectLevel2;
		GridNumericUpDownControl gridNumericUpDownControl2 = new GridNumericUpDownControl();
		gridNumericUpDownControl2.Name = "DeviceGrid.PollingRate";
		gridNumericUpDownControl2.Panel1.Name = "DeviceGrid.PollingRate";
		gridNumericUpDownControl2.NumericUpDownControl.Name = "DeviceGrid.PollingRate";
		// Range 0 to 4000 in steps of 50, so one arrow press moves 1000 to 1050. The starting 1000
		// is replaced by the bound PollingRate.
		gridNumericUpDownControl2.NumericUpDownControl.Increment = new decimal(50);
		gridNumericUpDownControl2.NumericUpDownControl.Value = new decimal(1000);
		gridNumericUpDownControl2.NumericUpDownControl.Minimum = new decimal(0);
		gridNumericUpDownControl2.NumericUpDownControl.Maximum = new decimal(4000);
		gridNumericUpDownControl2.NumericUpDownControl.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.TimeStamped, "PollingRate");
		gridCellEntry4.CellInfo.AddControl(gridLabel4);
		gridCellEntry4.CellInfoValue.AddControl(gridNumericUpDownControl2);
		_deviceTimeStampedEventsPropertyControls.Add(gridNumericUpDownControl2.NumericUpDownControl);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry4);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry4);
		GridCellEntry gridCellEntry5 = _grid.AddRow();
		GridLabel gridLabel5 = new GridLabel();
		gridLabel5.Title = _resService.GetString("Display.BMXCRAPollingrate");
		gridLabel5.Name = "Display.BMXCRAPollingrate";
		gridLabel5.TextDrawRectangle = TextRectLevel2;
		GridNumericUpDownControl gridNumericUpDownControl3 = new GridNumericUpDownControl();
		gridNumericUpDownControl3.Name = "DeviceGrid.BMXCRAPollingrate";
		gridNumericUpDownControl3.Panel1.Name = "DeviceGrid.BMXCRAPollingrate";
		gridNumericUpDownControl3.NumericUpDownControl.Name = "DeviceGrid.BMXCRAPollingrate";
		// Same 0 to 4000 range and step of 50 as the polling rate, bound to BMXCRAPollingrate.
		gridNumericUpDownControl3.NumericUpDownControl.Increment = new decimal(50);
		gridNumericUpDownControl3.NumericUpDownControl.Minimum = new decimal(0);
		gridNumericUpDownControl3.NumericUpDownControl.Maximum = new decimal(4000);
		gridNumericUpDownControl3.NumericUpDownControl.Value = new decimal(1000);
		gridNumericUpDownControl3.NumericUpDownControl.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.TimeStamped, "BMXCRAPollingrate");
		gridCellEntry5.CellInfo.AddControl(gridLabel5);
		gridCellEntry5.CellInfoValue.AddControl(gridNumericUpDownControl3);
		_deviceTimeStampedEventsPropertyControls.Add(gridNumericUpDownControl3.NumericUpDownControl);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry5);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry5);
		GridCellEntry gridCellEntry6 = _grid.AddRow();
		GridLabel gridLabel6 = new GridLabel();
		gridLabel6.Title = _resService.GetString("Display.BMXERTPollingrate");
		gridLabel6.Name = "Display.BMXERTPollingrate";
		gridLabel6.TextDrawRectangle = TextRectLevel2;
		GridNumericUpDownControl gridNumericUpDownControl4 = new GridNumericUpDownControl();
		gridNumericUpDownControl4.Name = "DeviceGrid.BMXERTPollingrate";
		gridNumericUpDownControl4.Panel1.Name = "DeviceGrid.BMXERTPollingrate";
		gridNumericUpDownControl4.NumericUpDownControl.Name = "DeviceGrid.BMXERTPollingrate";
		// Same range and step again, bound to BMXERTPollingrate.
		gridNumericUpDownControl4.NumericUpDownControl.Increment = new decimal(50);
		gridNumericUpDownControl4.NumericUpDownControl.Minimum = new decimal(0);
		gridNumericUpDownControl4.NumericUpDownControl.Maximum = new decimal(4000);
		gridNumericUpDownControl4.NumericUpDownControl.Value = new decimal(1000);
		gridNumericUpDownControl4.NumericUpDownControl.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.TimeStamped, "BMXERTPollingrate");
		gridCellEntry6.CellInfo.AddControl(gridLabel6);
		gridCellEntry6.CellInfoValue.AddControl(gridNumericUpDownControl4);
		_deviceTimeStampedEventsPropertyControls.Add(gridNumericUpDownControl4.NumericUpDownControl);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry6);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry6);
		// A state change on the service-support cell is forwarded to the four numeric rows through
		// ChangeControlState.
		gridCellEntry2.CellInfoValue.CellControlStateChanged += gridCellEntry3.CellInfoValue.ChangeControlState;
		gridCellEntry2.CellInfoValue.CellControlStateChanged += gridCellEntry4.CellInfoValue.ChangeControlState;
		gridCellEntry2.CellInfoValue.CellControlStateChanged += gridCellEntry5.CellInfoValue.ChangeControlState;
		gridCellEntry2.CellInfoValue.CellControlStateChanged += gridCellEntry6.CellInfoValue.ChangeControlState;
		// Setting Checked to the opposite value and back ends on the bound value, but makes the
		// box change twice. Code that reacts only to a change of Checked therefore runs with the
		// current value right after wiring, even though the value never moved.
		bool @checked = ((CheckBox)gridCellEntry2.CellInfoValue.Controls[0]).Checked;
		((CheckBox)gridCellEntry2.CellInfoValue.Controls[0]).Checked = !@checked;
		((CheckBox)gridCellEntry2.CellInfoValue.Controls[0]).Checked = @checked;
	}

	/// <summary>
	/// Builds the adjustment subsection: four text boxes bound to CommunicationInfo.Adjustment and
	/// checked by the shared validator.
	/// </summary>
	private void CreateAdjustmentInfoUI()
	{
		GridCellEntry gridCellEntry = _grid.AddRow();
		GridLabel gridLabel = new GridLabel();
		gridLabel.Title = _resService.GetString("Display.Adjustment");
		gridLabel.Name = "Display.Adjustment";
		gridLabel.BitmapDrawRectangle = ImageRectLevel1;
		gridLabel.TextDrawRectangle = TextRectLevel1;
		gridCellEntry.CellInfo.IsParentCell = true;
		gridCellEntry.CellInfoValue.IsParentCell = true;
		gridCellEntry.CellInfo.AddControl(gridLabel);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry);
		GridCellEntry gridCellEntry2 = _grid.AddRow();
		GridLabel gridLabel2 = new GridLabel();
		gridLabel2.Title = _resService.GetString("Display.MaxChannel");
		gridLabel2.Name = "Display.MaxChannel";
		gridLabel2.TextDrawRectangle = TextRectLevel2;
		GridTextBox gridTextBox = new GridTextBox();
		gridTextBox.Name = "DeviceGrid.MaxChannel";
		// Three characters at most, so for example "999" fits and "1000" cannot be typed. Anything
		// beyond length is left to the validator.
		gridTextBox.MaxLength = 3;
		gridTextBox.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.Adjustment, "MaxChannel");
		gridTextBox.Validating += deviceGridInfoValidator.Validate;
		gridCellEntry2.CellInfo.AddControl(gridLabel2);
		gridCellEntry2.CellInfoValue.AddControl(gridTextBox);
		_deviceAdjustmentInfoProperrtyControls.Add(gridTextBox);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry2);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry2);
		GridCellEntry gridCellEntry3 = _grid.AddRow();
		GridLabel gridLabel3 = new GridLabel();
		gridLabel3.Title = _resService.GetString("Display.DeviceTimeout");
		gridLabel3.Name = "Display.DeviceTimeout";
		gridLabel3.TextDrawRectangle = TextRectLevel2;
		GridTextBox gridTextBox2 = new GridTextBox();
		gridTextBox2.Name = "DeviceGrid.DeviceTimeout";
		// Five characters at most, as for the frame timeout and quality-check rate elsewhere.
		gridTextBox2.MaxLength = 5;
		gridTextBox2.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.Adjustment, "DeviceTimeout");
		gridTextBox2.Validating += deviceGridInfoValidator.Validate;
		gridCellEntry3.CellInfo.AddControl(gridLabel3);
		gridCellEntry3.CellInfoValue.AddControl(gridTextBox2);
		_deviceAdjustmentInfoProperrtyControls.Add(gridTextBox2);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry3);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry3);
		GridCellEntry gridCellEntry4 = _grid.AddRow();
		GridLabel gridLabel4 = new GridLabel();
		gridLabel4.Title = _resService.GetString("Display.FrameTimeout");
		gridLabel4.Name = "Display.FrameTimeout";
		gridLabel4.TextDrawRectangle = TextRectLevel2;
		GridTextBox gridTextBox3 = new GridTextBox();
		gridTextBox3.Name = "DeviceGrid.FrameTimeout";
		gridTextBox3.MaxLength = 5;
		gridTextBox3.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.Adjustment, "FrameTimeout");
		gridTextBox3.Validating += deviceGridInfoValidator.Validate;
		gridCellEntry4.CellInfo.AddControl(gridLabel4);
		gridCellEntry4.CellInfoValue.AddControl(gridTextBox3);
		_deviceAdjustmentInfoProperrtyControls.Add(gridTextBox3);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry4);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry4);
		GridCellEntry gridCellEntry5 = _grid.AddRow();
		GridLabel gridLabel5 = new GridLabel();
		gridLabel5.Title = _resService.GetString("Display.MaxPending");
		gridLabel5.Name = "Display.MaxPending";
		gridLabel5.TextDrawRectangle = TextRectLevel2;
		GridTextBox gridTextBox4 = new GridTextBox();
		gridTextBox4.Name = "DeviceGrid.MaxPending";
		gridTextBox4.MaxLength = 3;
		gridTextBox4.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.Adjustment, "MaxPending");
		gridTextBox4.Validating += deviceGridInfoValidator.Validate;
		gridCellEntry5.CellInfo.AddControl(gridLabel5);
		gridCellEntry5.CellInfoValue.AddControl(gridTextBox4);
		_deviceAdjustmentInfoProperrtyControls.Add(gridTextBox4);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry5);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry5);
	}

	/// <summary>
	/// Builds the push-data subsection: service support, initial value, data area, stamp option and
	/// quality-check rate. The last four follow the service-support check box.
	/// </summary>
	private void CreatePushDataUI()
	{
		GridCellEntry gridCellEntry = _grid.AddRow();
		GridLabel gridLabel = new GridLabel();
		gridLabel.Title = _resService.GetString("Display.PushData");
		gridLabel.Name = "Display.PushData";
		gridLabel.BitmapDrawRectangle = ImageRectLevel1;
		gridLabel.TextDrawRectangle = TextRectLevel1;
		gridCellEntry.CellInfo.IsParentCell = true;
		gridCellEntry.CellInfoValue.IsParentCell = true;
		gridCellEntry.CellInfo.AddControl(gridLabel);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry);
		GridCellEntry gridCellEntry2 = _grid.AddRow();
		GridLabel gridLabel2 = new GridLabel();
		gridLabel2.Title = _resService.GetString("Display.ServiceSupport");
		gridLabel2.Name = "Display.ServiceSupport";
		gridLabel2.TextDrawRectangle = TextRectLevel2;
		new GridCellControlCollection();
		GridCheckBox gridCheckBox = new GridCheckBox();
		gridCheckBox.Name = "Display.Available";
		gridCheckBox.Text = _resService.GetString("Display.Available");
		// The service-support box is not kept in a field. It is reached later only through
		// Controls[0] of its value cell.
		gridCheckBox.DataBindings.Add("Checked", _deviceInfoObj.CommunicationInfo.PushData, "ServiceSupport");
		gridCellEntry2.CellInfo.AddControl(gridLabel2);
		gridCellEntry2.CellInfoValue.AddControl(gridCheckBox);
		_devicePushDataPropertyControls.Add(gridCheckBox);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry2);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry2);
		GridCellEntry gridCellEntry3 = _grid.AddRow();
		GridLabel gridLabel3 = new GridLabel();
		gridLabel3.Title = _resService.GetString("Display.InitialValue");
		gridLabel3.Name = "Display.InitialValue";
		gridLabel3.TextDrawRectangle = TextRectLevel2;
		// The binder is recorded so ClearBindings can ReBind it, through the IEnumBinder loop, to
		// the new device's PushData. Bind returns the controls that fill the value cell.
		PushDataInfoEnumBinder pushDataInfoEnumBinder = new PushDataInfoEnumBinder(_deviceInfoObj.CommunicationInfo.PushData, "InitialValue");
		_enumddevicePushDataBindingControls.Add(pushDataInfoEnumBinder);
		GridCellControlCollection value = pushDataInfoEnumBinder.Bind();
		gridCellEntry3.CellInfo.AddControl(gridLabel3);
		gridCellEntry3.CellInfoValue.AddControls(value);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry3);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry3);
		GridCellEntry gridCellEntry4 = _grid.AddRow();
		GridLabel gridLabel4 = new GridLabel();
		gridLabel4.Title = _resService.GetString("Display.PushDataArea");
		gridLabel4.Name = "Display.PushDataArea";
		gridLabel4.TextDrawRectangle = TextRectLevel2;
		// Base address and size share one value cell as two labelled text boxes. They are capped
		// at 10 and 5 characters respectively.
		GridCellControlCollection gridCellControlCollection = new GridCellControlCollection();
		GridLabeledTextBox gridLabeledTextBox = new GridLabeledTextBox();
		gridLabeledTextBox.Name = "DeviceGrid.BaseAddress";
		gridLabeledTextBox.LabelControl.Name = "Display.BaseAddress";
		gridLabeledTextBox.LabelControl.Text = _resService.GetString("Display.BaseAddress");
		gridLabeledTextBox.TextBoxControl.Name = "DeviceGrid.BaseAddress";
		gridLabeledTextBox.TextBoxControl.MaxLength = 10;
		gridLabeledTextBox.TextBoxControl.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.PushData, "BaseAddress");
		gridLabeledTextBox.TextBoxControl.Validating += deviceGridInfoValidator.Validate;
		_devicePushDataPropertyControls.Add(gridLabeledTextBox.TextBoxControl);
		GridLabeledTextBox gridLabeledTextBox2 = new GridLabeledTextBox();
		gridLabeledTextBox2.Name = "Size";
		gridLabeledTextBox2.LabelControl.Name = "Display.Size";
		gridLabeledTextBox2.LabelControl.Text = _resService.GetString("Display.Size");
		gridLabeledTextBox2.TextBoxControl.Name = "DeviceGrid.Size";
		gridLabeledTextBox2.TextBoxControl.MaxLength = 5;
		gridLabeledTextBox2.TextBoxControl.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.PushData, "Size");
		gridLabeledTextBox2.TextBoxControl.Validating += deviceGridInfoValidator.Validate;
		_devicePushDataPropertyControls.Add(gridLabeledTextBox2.TextBoxControl);
		gridCellControlCollection.Add(gridLabeledTextBox);
		gridCellControlCollection.Add(gridLabeledTextBox2);
		gridCellEntry4.CellInfo.AddControl(gridLabel4);
		gridCellEntry4.CellInfoValue.AddControls(gridCellControlCollection);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry4);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry4);
		GridCellEntry gridCellEntry5 = _grid.AddRow();
		GridLabel gridLabel5 = new GridLabel();
		gridLabel5.Title = _resService.GetString("Display.StampOption");
		gridLabel5.Name = "Display.StampOption";
		gridLabel5.TextDrawRectangle = TextRectLevel2;
		GridCheckBox gridCheckBox2 = new GridCheckBox();
		gridCheckBox2.Name = "DeviceGrid.StampOption";
		// No caption on the stamp-option box. The row label carries the text.
		gridCheckBox2.Text = string.Empty;
		gridCheckBox2.DataBindings.Add("Checked", _deviceInfoObj.CommunicationInfo.PushData, "StampOption");
		_devicePushDataPropertyControls.Add(gridCheckBox2);
		gridCellEntry5.CellInfo.AddControl(gridLabel5);
		gridCellEntry5.CellInfoValue.AddControl(gridCheckBox2);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry5);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry5);
		GridCellEntry gridCellEntry6 = _grid.AddRow();
		GridLabel gridLabel6 = new GridLabel();
		gridLabel6.Title = _resService.GetString("Display.QualityCheckRate");
		gridLabel6.Name = "Display.QualityCheckRate";
		gridLabel6.TextDrawRectangle = TextRectLevel2;
		GridTextBox gridTextBox = new GridTextBox();
		gridTextBox.Name = "DeviceGrid.QualityCheckRate";
		gridTextBox.MaxLength = 5;
		gridTextBox.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.PushData, "QualityCheckRate");
		gridTextBox.Validating += deviceGridInfoValidator.Validate;
		_devicePushDataPropertyControls.Add(gridTextBox);
		gridCellEntry6.CellInfo.AddControl(gridLabel6);
		gridCellEntry6.CellInfoValue.AddControl(gridTextBox);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry6);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry6);
		// The same forwarding and double toggle as in the time-stamped subsection, applied here to
		// the four push-data rows.
		gridCellEntry2.CellInfoValue.CellControlStateChanged += gridCellEntry3.CellInfoValue.ChangeControlState;
		gridCellEntry2.CellInfoValue.CellControlStateChanged += gridCellEntry4.CellInfoValue.ChangeControlState;
		gridCellEntry2.CellInfoValue.CellControlStateChanged += gridCellEntry5.CellInfoValue.ChangeControlState;
		gridCellEntry2.CellInfoValue.CellControlStateChanged += gridCellEntry6.CellInfoValue.ChangeControlState;
		bool @checked = ((CheckBox)gridCellEntry2.CellInfoValue.Controls[0]).Checked;
		((CheckBox)gridCellEntry2.CellInfoValue.Controls[0]).Checked = !@checked;
		((CheckBox)gridCellEntry2.CellInfoValue.Controls[0]).Checked = @checked;
	}

	/// <summary>
	/// Builds the driver subsection: eight rows bound to CommunicationInfo.Driver, all made
	/// read-only. After an address change, UpdateDeviceAddressControls moves them onto the current
	/// Driver object.
	/// </summary>
	private void CreateDeviceAddressUI()
	{
		GridCellEntry gridCellEntry = _grid.AddRow();
		GridLabel gridLabel = new GridLabel();
		gridLabel.Title = _resService.GetString("Display.Driver");
		gridLabel.Name = "Display.Driver";
		gridLabel.BitmapDrawRectangle = ImageRectLevel1;
		gridLabel.TextDrawRectangle = TextRectLevel1;
		gridCellEntry.CellInfo.IsParentCell = true;
		gridCellEntry.CellInfoValue.IsParentCell = true;
		gridCellEntry.CellInfo.AddControl(gridLabel);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry);
		GridCellEntry gridCellEntry2 = _grid.AddRow();
		GridLabel gridLabel2 = new GridLabel();
		gridLabel2.Title = _resService.GetString("Display.IPAddress");
		gridLabel2.Name = "Display.IPAddress";
		gridLabel2.TextDrawRectangle = TextRectLevel2;
		GridTextBox gridTextBox = new GridTextBox();
		gridTextBox.Name = "DeviceGrid.IPAdress";
		// Borderless read-only boxes, used the same way for each driver value row.
		gridTextBox.BorderStyle = BorderStyle.None;
		gridTextBox.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.Driver, "IPaddressString");
		gridTextBox.MakeReadOnly(readOnly: true);
		_deviceAddressPropertyControls.Add(gridTextBox);
		gridCellEntry2.CellInfo.AddControl(gridLabel2);
		gridCellEntry2.CellInfoValue.AddControl(gridTextBox);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry2);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry2);
		GridCellEntry gridCellEntry3 = _grid.AddRow();
		GridLabel gridLabel3 = new GridLabel();
		gridLabel3.Title = _resService.GetString("Display.SelectedAddress");
		gridLabel3.Name = "Display.SelectedAddress";
		gridLabel3.TextDrawRectangle = TextRectLevel2;
		GridTextBox gridTextBox2 = new GridTextBox();
		gridTextBox2.Name = "DeviceGrid.SelectedAddress";
		gridTextBox2.BorderStyle = BorderStyle.None;
		gridTextBox2.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.Driver, "SelectedAddress");
		gridTextBox2.MakeReadOnly(readOnly: true);
		_deviceAddressPropertyControls.Add(gridTextBox2);
		gridCellEntry3.CellInfo.AddControl(gridLabel3);
		gridCellEntry3.CellInfoValue.AddControl(gridTextBox2);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry3);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry3);
		GridCellEntry gridCellEntry4 = _grid.AddRow();
		GridLabel gridLabel4 = new GridLabel();
		gridLabel4.Title = _resService.GetString("Display.SelectedPLC");
		gridLabel4.Name = "Display.SelectedPLC";
		gridLabel4.TextDrawRectangle = TextRectLevel2;
		GridTextBox gridTextBox3 = new GridTextBox();
		gridTextBox3.Name = "DeviceGrid.PlcOption";
		gridTextBox3.BorderStyle = BorderStyle.None;
		gridTextBox3.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.Driver, "PlcOption");
		gridTextBox3.MakeReadOnly(readOnly: true);
		_deviceAddressPropertyControls.Add(gridTextBox3);
		gridCellEntry4.CellInfo.AddControl(gridLabel4);
		gridCellEntry4.CellInfoValue.AddControl(gridTextBox3);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry4);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry4);
		GridCellEntry gridCellEntry5 = _grid.AddRow();
		GridLabel gridLabel5 = new GridLabel();
		gridLabel5.Title = _resService.GetString("Display.ModbusIndex");
		gridLabel5.Name = "Display.ModbusIndex";
		gridLabel5.TextDrawRectangle = TextRectLevel2;
		GridTextBox gridTextBox4 = new GridTextBox();
		gridTextBox4.Name = "DeviceGrid.ModbusIndex";
		gridTextBox4.BorderStyle = BorderStyle.None;
		gridTextBox4.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.Driver, "ModbusIndex");
		gridTextBox4.MakeReadOnly(readOnly: true);
		_deviceAddressPropertyControls.Add(gridTextBox4);
		gridCellEntry5.CellInfo.AddControl(gridLabel5);
		gridCellEntry5.CellInfoValue.AddControl(gridTextBox4);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry5);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry5);
		GridCellEntry gridCellEntry6 = _grid.AddRow();
		GridLabel gridLabel6 = new GridLabel();
		gridLabel6.Title = _resService.GetString("Display.PortNumber");
		gridLabel6.Name = "Display.PortNumber";
		gridLabel6.TextDrawRectangle = TextRectLevel2;
		GridTextBox gridTextBox5 = new GridTextBox();
		gridTextBox5.Name = "DeviceGrid.PortNumber";
		gridTextBox5.BorderStyle = BorderStyle.None;
		gridTextBox5.DataBindings.Add("Text", _deviceInfoObj.CommunicationInfo.Driver, "PortNumber");
		gridTextBox5.MakeReadOnly(readOnly: true);
		_deviceAddressPropertyControls.Add(gridTextBox5);
		gridCellEntry6.CellInfo.AddControl(gridLabel6);
		gridCellEntry6.CellInfoValue.AddControl(gridTextBox5);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry6);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry6);
		GridCellEntry gridCellEntry7 = _grid.AddRow();
		GridLabel gridLabel7 = new GridLabel();
		gridLabel7.Title = _resService.GetString("Display.NOE_NOM_NWM");
		gridLabel7.Name = "Display.NOE_NOM_NWM";
		gridLabel7.TextDrawRectangle = TextRectLevel2;
		GridCheckBox gridCheckBox = new GridCheckBox();
		gridCheckBox.Name = "Display.NOE_NOM_NWM_1";
		gridCheckBox.Text = _resService.GetString("Display.NOE_NOM_NWM_1");
		// Check boxes in this subsection are bound to Driver flags but made read-only, so they
		// only display the driver's values.
		gridCheckBox.DataBindings.Add("Checked", _deviceInfoObj.CommunicationInfo.Driver, "NOE_NOM_NWM");
		gridCheckBox.MakeReadOnly(readOnly: true);
		_deviceAddressPropertyControls.Add(gridCheckBox);
		gridCellEntry7.CellInfo.AddControl(gridLabel7);
		gridCellEntry7.CellInfoValue.AddControl(gridCheckBox);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry7);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry7);
		GridCellEntry gridCellEntry8 = _grid.AddRow();
		GridLabel gridLabel8 = new GridLabel();
		gridLabel8.Title = _resService.GetString("Display.MinComProfile");
		gridLabel8.Name = "Display.MinComProfile";
		gridLabel8.TextDrawRectangle = TextRectLevel2;
		GridCheckBox gridCheckBox2 = new GridCheckBox();
		gridCheckBox2.Name = "Display.MinComProfile";
		gridCheckBox2.Text = _resService.GetString("Display.MinComProfile");
		gridCheckBox2.DataBindings.Add("Checked", _deviceInfoObj.CommunicationInfo.Driver, "MinimumCommunicationProfile");
		gridCheckBox2.MakeReadOnly(readOnly: true);
		gridCellEntry8.CellInfo.AddControl(gridLabel8);
		gridCellEntry8.CellInfoValue.AddControl(gridCheckBox2);
		_deviceAddressPropertyControls.Add(gridCheckBox2);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry8);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry8);
		GridCellEntry gridCellEntry9 = _grid.AddRow();
		GridLabel gridLabel9 = new GridLabel();
		gridLabel9.Title = _resService.GetString("Display.Swap32bitValues");
		gridLabel9.Name = "Display.Swap32bitValues";
		gridLabel9.TextDrawRectangle = TextRectLevel2;
		GridCheckBox gridCheckBox3 = new GridCheckBox();
		gridCheckBox3.Name = "Display.Swap32bitValues";
		gridCheckBox3.Text = _resService.GetString("Display.Swap32bitValues");
		gridCheckBox3.DataBindings.Add("Checked", _deviceInfoObj.CommunicationInfo.Driver, "Swap32bitValues");
		gridCheckBox3.MakeReadOnly(readOnly: true);
		gridCellEntry9.CellInfo.AddControl(gridLabel9);
		gridCellEntry9.CellInfoValue.AddControl(gridCheckBox3);
		_deviceAddressPropertyControls.Add(gridCheckBox3);
		DeviceCommunicationCellEntry.CellInfo.AddChildCell(gridCellEntry9);
		gridCellEntry.CellInfo.AddChildCell(gridCellEntry9);
	}

	/// <summary>
	/// Builds the generic-info section. Its rows hang under GeneralCellEntry, and several controls
	/// are kept in fields because the data-dictionary, consistency and path handlers drive them.
	/// </summary>
	private void CreateGenericInfoUI()
	{
		GeneralCellEntry = _grid.AddRow();
		GridLabel gridLabel = new GridLabel();
		gridLabel.Title = _resService.GetString("Display.GenericDeviceInfo");
		gridLabel.Name = "Display.GenericDeviceInfo";
		gridLabel.BitmapDrawRectangle = ImageRectLevel0;
		gridLabel.TextDrawRectangle = TextRectLevel0;
		GeneralCellEntry.CellInfo.IsParentCell = true;
		GeneralCellEntry.CellInfoValue.IsParentCell = true;
		GeneralCellEntry.CellInfo.AddControl(gridLabel);
		GridCellEntry gridCellEntry = _grid.AddRow();
		GridLabel gridLabel2 = new GridLabel();
		gridLabel2.Title = _resService.GetString("Display.SymbolTablePath");
		gridLabel2.Name = "Display.SymbolTablePath";
		gridLabel2.TextDrawRectangle = TextRectLevel1;
		// Capped at 255 characters and bound to GenericDeviceInfo.SymbolTablePath. Its TextChanged
		// handler is wired later by PopulateGrid.
		SymbolTablePathValue = new GridBrowseControl();
		SymbolTablePathValue.Name = "DeviceImage";
		SymbolTablePathValue.TextBox.Name = "DeviceGrid.SymbolTablePathText";
		SymbolTablePathValue.TextBox.BorderStyle = BorderStyle.None;
		SymbolTablePathValue.TextBox.DataBindings.Add("Text", _deviceInfoObj.GenericDeviceInfo, "SymbolTablePath");
		SymbolTablePathValue.TextBox.Validating += deviceGridInfoValidator.Validate;
		SymbolTablePathValue.TextBox.MaxLength = 255;
		SymbolTablePathValue.BrowseButton.Name = "DeviceGrid.SymbolTablePathBtn";
		SymbolTablePathValue.BrowseButton.Click += SymbolTablePath_BrowseButton_Click;
		_deviceGenericInfoPropertyControls.Add(SymbolTablePathValue.TextBox);
		gridCellEntry.CellInfo.AddControl(gridLabel2);
		gridCellEntry.CellInfoValue.AddControl(SymbolTablePathValue);
		GeneralCellEntry.CellInfo.AddChildCell(gridCellEntry);
		GridCellEntry gridCellEntry2 = _grid.AddRow();
		GridLabel gridLabel3 = new GridLabel();
		gridLabel3.Title = _resService.GetString("Display.PLCEmbeddedData");
		gridLabel3.Name = "Display.PLCEmbeddedData";
		gridLabel3.TextDrawRectangle = TextRectLevel1;
		// UsingDataDictionary and NoCommunicationBreak share one value cell. A change of the first
		// runs UsingDataDictionary_CheckStateChanged, which forces several other settings.
		UsingDataDictionary = new GridCheckBox();
		UsingDataDictionary.Name = "Display.UsingDataDictionary";
		UsingDataDictionary.Text = _resService.GetString("Display.UsingDataDictionary");
		UsingDataDictionary.DataBindings.Add("Checked", _deviceInfoObj.GenericDeviceInfo, "UsingDataDictionary");
		UsingDataDictionary.CheckStateChanged += UsingDataDictionary_CheckStateChanged;
		_deviceGenericInfoPropertyControls.Add(UsingDataDictionary);
		NoCommunicationBreak = new GridCheckBox();
		NoCommunicationBreak.Name = "Display.NoCommunicationBreak";
		NoCommunicationBreak.Text = _resService.GetString("Display.NoCommunicationBreak");
		NoCommunicationBreak.DataBindings.Add("Checked", _deviceInfoObj.GenericDeviceInfo, "NoCommunicationBreak");
		_deviceGenericInfoPropertyControls.Add(NoCommunicationBreak);
		gridCellEntry2.CellInfo.AddControl(gridLabel3);
		gridCellEntry2.CellInfoValue.AddControl(UsingDataDictionary);
		gridCellEntry2.CellInfoValue.AddControl(NoCommunicationBreak);
		GeneralCellEntry.CellInfo.AddChildCell(gridCellEntry2);
		GridCellEntry gridCellEntry3 = _grid.AddRow();
		GridLabel gridLabel4 = new GridLabel();
		gridLabel4.Title = _resService.GetString("Display.DbAccess");
		gridLabel4.Name = "Display.DbAccess";
		gridLabel4.TextDrawRectangle = TextRectLevel1;
		// The binder is local and reached later only through
		// _enumdeviceGenericInfoBindingControls. A selection change in its cell runs
		// ChangeMachineState.
		EnumBinder enumBinder = new EnumBinder(_deviceInfoObj.GenericDeviceInfo, "DbAccess");
		GridCellControlCollection value = enumBinder.Bind();
		_ = value[0];
		_enumdeviceGenericInfoBindingControls.Add(enumBinder);
		gridCellEntry3.CellInfo.AddControl(gridLabel4);
		gridCellEntry3.CellInfoValue.AddControls(value);
		gridCellEntry3.CellInfoValue.SelectionChanged += ChangeMachineState;
		GeneralCellEntry.CellInfo.AddChildCell(gridCellEntry3);
		GridCellEntry gridCellEntry4 = _grid.AddRow();
		GridLabel gridLabel5 = new GridLabel();
		gridLabel5.Title = _resService.GetString("Display.MachineName");
		gridLabel5.Name = "Display.MachineName";
		gridLabel5.TextDrawRectangle = TextRectLevel1;
		GridTextBox gridTextBox = new GridTextBox();
		gridTextBox.Name = "DeviceGrid.MachineName";
		// Machine name input stops at 30 characters before the validator runs.
		gridTextBox.MaxLength = 30;
		gridTextBox.DataBindings.Add("Text", _deviceInfoObj.GenericDeviceInfo, "MachineName");
		gridTextBox.Validating += deviceGridInfoValidator.Validate;
		_deviceGenericInfoPropertyControls.Add(gridTextBox);
		gridCellEntry4.CellInfo.AddControl(gridLabel5);
		gridCellEntry4.CellInfoValue.AddControl(gridTextBox);
		GeneralCellEntry.CellInfo.AddChildCell(gridCellEntry4);
		GridCellEntry gridCellEntry5 = _grid.AddRow();
		GridLabel gridLabel6 = new GridLabel();
		gridLabel6.Title = _resService.GetString("Display.PreLoad");
		gridLabel6.Name = "Display.PreLoad";
		gridLabel6.TextDrawRectangle = TextRectLevel1;
		// The field keeps the binder so the data-dictionary handlers can ReBind it after forcing
		// PreLoad.
		enmPreloadBinder = new EnumBinder(_deviceInfoObj.GenericDeviceInfo, "PreLoad");
		GridCellControlCollection value2 = enmPreloadBinder.Bind();
		_enumdeviceGenericInfoBindingControls.Add(enmPreloadBinder);
		gridCellEntry5.CellInfo.AddControl(gridLabel6);
		gridCellEntry5.CellInfoValue.AddControls(value2);
		GeneralCellEntry.CellInfo.AddChildCell(gridCellEntry5);
		GridCellEntry gridCellEntry6 = _grid.AddRow();
		GridLabel gridLabel7 = new GridLabel();
		gridLabel7.Title = _resService.GetString("Display.DynamicConsistency");
		gridLabel7.Name = "Display.DynamicConsistency";
		gridLabel7.TextDrawRectangle = TextRectLevel1;
		// DynamicConsistency and NewSymbolDetection share a cell. DynamicConsistency's check
		// change rearranges rows and re-evaluates NewSymbolDetection.
		DynamicConsistencyValue = new GridCheckBox();
		DynamicConsistencyValue.Name = "Display.DynamicConsistency";
		DynamicConsistencyValue.Text = _resService.GetString("Display.DynamicConsistency");
		DynamicConsistencyValue.DataBindings.Add("Checked", _deviceInfoObj.GenericDeviceInfo, "DynamicConsistency");
		DynamicConsistencyValue.CheckStateChanged += DynamicConsistencyValue_CheckStateChanged;
		_deviceGenericInfoPropertyControls.Add(DynamicConsistencyValue);
		NewSymbolDetection = new GridCheckBox();
		NewSymbolDetection.Name = "Display.NewSymbolDetection";
		NewSymbolDetection.Text = _resService.GetString("Display.NewSymbolDetection");
		NewSymbolDetection.DataBindings.Add("Checked", _deviceInfoObj.GenericDeviceInfo, "NewSymbolDetection");
		_deviceGenericInfoPropertyControls.Add(NewSymbolDetection);
		gridCellEntry6.CellInfo.AddControl(gridLabel7);
		gridCellEntry6.CellInfoValue.AddControl(DynamicConsistencyValue);
		gridCellEntry6.CellInfoValue.AddControl(NewSymbolDetection);
		GeneralCellEntry.CellInfo.AddChildCell(gridCellEntry6);
		GridCellEntry gridCellEntry7 = _grid.AddRow();
		GridLabel gridLabel8 = new GridLabel();
		gridLabel8.Title = _resService.GetString("Display.ConsistencyLevel");
		gridLabel8.Name = "Display.ConsistencyLevel";
		gridLabel8.TextDrawRectangle = TextRectLevel1;
		// A selection change here re-evaluates NewSymbolDetection, which is editable only for the
		// Debug consistency level.
		enmDbConsistencyLevelBinder = new EnumBinder(_deviceInfoObj.GenericDeviceInfo, "ConsistencyLevel");
		GridCellControlCollection value3 = enmDbConsistencyLevelBinder.Bind();
		_enumdeviceGenericInfoBindingControls.Add(enmDbConsistencyLevelBinder);
		gridCellEntry7.CellInfo.AddControl(gridLabel8);
		gridCellEntry7.CellInfoValue.AddControls(value3);
		gridCellEntry7.CellInfoValue.SelectionChanged += ConsistencyLevel_SelectionChanged;
		GeneralCellEntry.CellInfo.AddChildCell(gridCellEntry7);
		GridCellEntry gridCellEntry8 = _grid.AddRow();
		GridLabel gridLabel9 = new GridLabel();
		gridLabel9.Title = _resService.GetString("Display.Option");
		gridLabel9.Name = "Display.Option";
		gridLabel9.TextDrawRectangle = TextRectLevel1;
		// Simulated and ReadOnly go in one value cell. Simulated is kept in a field for the
		// read-only rule.
		GridCellControlCollection gridCellControlCollection = new GridCellControlCollection();
		SimulatedValue = new GridCheckBox();
		SimulatedValue.Name = "Display.Simulated";
		SimulatedValue.Text = _resService.GetString("Display.Simulated");
		SimulatedValue.DataBindings.Add("Checked", _deviceInfoObj.GenericDeviceInfo, "Simulated");
		_deviceGenericInfoPropertyControls.Add(SimulatedValue);
		GridCheckBox gridCheckBox = new GridCheckBox();
		gridCheckBox.Name = "Display.ReadOnly";
		gridCheckBox.Text = _resService.GetString("Display.ReadOnly");
		gridCheckBox.DataBindings.Add("Checked", _deviceInfoObj.GenericDeviceInfo, "ReadOnly");
		_deviceGenericInfoPropertyControls.Add(gridCheckBox);
		gridCellControlCollection.Add(SimulatedValue);
		gridCellControlCollection.Add(gridCheckBox);
		gridCellEntry8.CellInfo.AddControl(gridLabel9);
		gridCellEntry8.CellInfoValue.AddControls(gridCellControlCollection);
		GeneralCellEntry.CellInfo.AddChildCell(gridCellEntry8);
		GridCellEntry gridCellEntry9 = _grid.AddRow();
		GridLabel gridLabel10 = new GridLabel();
		gridLabel10.Title = _resService.GetString("Display.ModbusConcept");
		gridLabel10.Name = "Display.UnlocatedSupport";
		gridLabel10.TextDrawRectangle = TextRectLevel1;
		GridCheckBox gridCheckBox2 = new GridCheckBox();
		gridCheckBox2.Name = "DeviceGrid.UnlocatedSupport";
		gridCheckBox2.Text = _resService.GetString("Display.UnlocatedSupport");
		gridCheckBox2.DataBindings.Add("Checked", _deviceInfoObj.GenericDeviceInfo, "UnlocatedSupport");
		_deviceGenericInfoPropertyControls.Add(gridCheckBox2);
		gridCellEntry9.CellInfo.AddControl(gridLabel10);
		gridCellEntry9.CellInfoValue.AddControl(gridCheckBox2);
		GeneralCellEntry.CellInfo.AddChildCell(gridCellEntry9);
		GridCellEntry gridCellEntry10 = _grid.AddRow();
		GridLabel gridLabel11 = new GridLabel();
		gridLabel11.Title = _resService.GetString("Display.Comment");
		gridLabel11.Name = "Display.Comment";
		gridLabel11.TextDrawRectangle = TextRectLevel1;
		GridTextBox gridTextBox2 = new GridTextBox();
		gridTextBox2.Name = "DeviceGrid.Comment";
		// A multi-line comment box whose MaxLength comes from a ValidatorAttribute on
		// GenericDeviceInfo.Comment when one is present.
		gridTextBox2.Multiline = true;
		gridTextBox2.DataBindings.Add("Text", _deviceInfoObj.GenericDeviceInfo, "Comment");
		PropertyInfo property = _deviceInfoObj.GenericDeviceInfo.GetType().GetProperty("Comment");
		ValidatorAttribute[] array = (ValidatorAttribute[])property.GetCustomAttributes(typeof(ValidatorAttribute), inherit: false);
		if (array.Length > 0 && array[0] != null)
		{
			gridTextBox2.MaxLength = array[0].Length;
		}
		gridTextBox2.Validating += deviceGridInfoValidator.Validate;
		_deviceGenericInfoPropertyControls.Add(gridTextBox2);
		gridCellEntry10.CellInfo.AddControl(gridLabel11);
		gridCellEntry10.CellInfoValue.AddControl(gridTextBox2);
		GeneralCellEntry.CellInfo.AddChildCell(gridCellEntry10);
	}

	/// <summary>
	/// Runs on a DbAccess selection change. It reapplies the context, raises showRows, re-applies
	/// the Simulated rule and updates the two dependent check boxes.
	/// </summary>
	private void ChangeMachineState(object sender, EventArgs e)
	{
		_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
		if (showRowsHandler != null)
		{
			showRowsHandler(this, new EventArgs());
		}
		// Simulated is locked while UsingDataDictionary is checked and unlocked otherwise. Its
		// Checked value is left unchanged.
		if (UsingDataDictionary.Checked)
		{
			SimulatedValue.MakeReadOnly(readOnly: true);
		}
		else
		{
			SimulatedValue.MakeReadOnly(readOnly: false);
		}
		UpdateNoCommunicationBreak();
		UpdateNewSymbolDetection();
	}

	/// <summary>
	/// Only NewSymbolDetection depends on the consistency level, so only it is refreshed.
	/// </summary>
	private void ConsistencyLevel_SelectionChanged(object sender, EventArgs e)
	{
		UpdateNewSymbolDetection();
	}

	/// <summary>
	/// Runs on every edit of the symbol-path text. It stores the text in the model, does an extra
	/// refresh when the file extension has just become a short valid one, then reapplies the
	/// context and all data-dictionary dependent settings.
	/// </summary>
	private void SymbolTablePathTextBox_TextChanged(object sender, EventArgs e)
	{
		TextBox textBox = (TextBox)sender;
		bool flag = false;
		// Compared before the assignment below, while the model still holds the previous text.
		// Moving the assignment first would make the flag always false.
		if (Path.GetExtension(_deviceInfoObj.GenericDeviceInfo.SymbolTablePath) != Path.GetExtension(textBox.Text))
		{
			flag = true;
		}
		// Written straight into the model, because the binding would only write on validation. The
		// context and checks below therefore see the text as typed.
		_deviceInfoObj.GenericDeviceInfo.SymbolTablePath = textBox.Text;
		string extension = Path.GetExtension(textBox.Text);
		// Example: the stored text is "tab.txt" and is edited to "tab.x". The extensions ".txt"
		// and ".x" differ, ".x" has 2 of at most 4 characters, and "tab" is not empty, so the
		// branch runs. Typing "tab." gives an empty extension and skips it.
		if (extension != string.Empty && flag && extension.Length <= 4 && Path.GetFileNameWithoutExtension(textBox.Text.Trim()) != string.Empty)
		{
			_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
			// If the rearranged context disabled DynamicConsistency, it is unchecked. That fires
			// its CheckStateChanged handler, which writes false to the model and refreshes.
			if (!DynamicConsistencyValue.Enabled)
			{
				DynamicConsistencyValue.Checked = false;
			}
			if (showRowsHandler != null)
			{
				showRowsHandler(sender, new EventArgs());
			}
		}
		_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
		if (UsingDataDictionary.Checked)
		{
			SimulatedValue.MakeReadOnly(readOnly: true);
		}
		else
		{
			SimulatedValue.MakeReadOnly(readOnly: false);
		}
		UpdateNoCommunicationBreak();
		UpdateNewSymbolDetection();
		// This runs on each keystroke, so the forced data-dictionary settings are reapplied for
		// whatever UsingDataDictionary shows after every edit.
		UsingDataDictionary_StateChanged();
	}

	/// <summary>
	/// Lets the user pick the symbol table file with a dialog filtered by the configuration
	/// service. File names rejected by CheckUnicodeChar are refused with a message.
	/// </summary>
	private void SymbolTablePath_BrowseButton_Click(object sender, EventArgs e)
	{
		CheckUnicodeChar checkUnicodeChar = new CheckUnicodeChar();
		Button button = (Button)sender;
		// The button sits two levels below its browse control. If that nesting changes, the
		// as-cast gives null.
		GridBrowseControl gridBrowseControl = button.Parent.Parent as GridBrowseControl;
		// A direct cast: the registered IConfigService must be a MultiConfigService, or this
		// throws InvalidCastException.
		MultiConfigService multiConfigService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
		string filterString = multiConfigService.GetFilterString();
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Filter = filterString;
		DialogResult dialogResult = openFileDialog.ShowDialog();
		if (dialogResult == DialogResult.OK)
		{
			// On rejection, the message box is shown and nothing is stored, so the previous path
			// stays.
			if (!checkUnicodeChar.checkUnicodeCharacter(openFileDialog.FileName))
			{
				MessageBox.Show(resService.GetString("Message.Unicode2"), resService.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// Setting Text runs SymbolTablePathTextBox_TextChanged, which already stores the path
			// and refreshes. The explicit store and updates below then repeat that with the final
			// name.
			gridBrowseControl.TextBox.Text = openFileDialog.FileName;
			gridBrowseControl.TextBox.SelectionLength = 0;
			gridBrowseControl.TextBox.SelectionStart = gridBrowseControl.TextBox.TextLength;
			gridBrowseControl.TextBox.ScrollToCaret();
			_deviceInfoObj.GenericDeviceInfo.SymbolTablePath = openFileDialog.FileName;
			UpdateNewSymbolDetection();
			UsingDataDictionary_StateChanged();
		}
	}

	/// <summary>
	/// Loads the chosen picture, stores it on the device as a new ImageExtend with its file name,
	/// and shows it and its path in the image row.
	/// </summary>
	private void DeviceImage_BrowseButton_Click(object sender, EventArgs e)
	{
		Button button = (Button)sender;
		// The button is nested three levels inside the image browse control. A different nesting
		// makes the as-cast return null.
		GridImageBrowseControl gridImageBrowseControl = button.Parent.Parent.Parent as GridImageBrowseControl;
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Filter = "All image files(*.bmp,*.gif,*.jpg,*.jpeg,*.png,*.ico,*.emf,*.wmf)|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.ico;*.emf;*.wmf";
		DialogResult dialogResult = openFileDialog.ShowDialog();
		if (dialogResult == DialogResult.OK)
		{
			// The image is read from the stream and the same Image instance goes to both the
			// device and the control.
			FileStream stream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			Image image = Image.FromStream(stream);
			_deviceInfoObj.DeviceImage = new ImageExtend(image, openFileDialog.FileName, 1);
			gridImageBrowseControl.Image = image;
			// ReadOnly is lifted just around the assignment and restored after it, so the box is
			// read-only once the path is shown.
			gridImageBrowseControl.TextBox.ReadOnly = false;
			gridImageBrowseControl.TextBox.Text = openFileDialog.FileName;
			gridImageBrowseControl.TextBox.ReadOnly = true;
		}
	}

	/// <summary>
	/// Points each driver-row control at the object CommunicationInfo.Driver holds now, keeping the
	/// bound property and member. Nothing happens when Driver is null.
	/// </summary>
	private void UpdateDeviceAddressControls()
	{
		if (_deviceInfoObj.CommunicationInfo.Driver == null)
		{
			return;
		}
		foreach (Control deviceAddressPropertyControl in _deviceAddressPropertyControls)
		{
			// Only the first binding is carried over. Any other bindings on the control are
			// dropped by Clear.
			Binding binding = deviceAddressPropertyControl.DataBindings[0];
			deviceAddressPropertyControl.DataBindings.Clear();
			deviceAddressPropertyControl.DataBindings.Add(binding.PropertyName, _deviceInfoObj.CommunicationInfo.Driver, binding.BindingMemberInfo.BindingMember);
		}
	}

	/// <summary>
	/// Same rebinding as for the driver rows, applied to the adjustment text boxes and the current
	/// Adjustment object.
	/// </summary>
	private void UpdateAdjustmentControls()
	{
		if (_deviceInfoObj.CommunicationInfo.Adjustment == null)
		{
			return;
		}
		foreach (Control deviceAdjustmentInfoProperrtyControl in _deviceAdjustmentInfoProperrtyControls)
		{
			Binding binding = deviceAdjustmentInfoProperrtyControl.DataBindings[0];
			deviceAdjustmentInfoProperrtyControl.DataBindings.Clear();
			deviceAdjustmentInfoProperrtyControl.DataBindings.Add(binding.PropertyName, _deviceInfoObj.CommunicationInfo.Adjustment, binding.BindingMemberInfo.BindingMember);
		}
	}

	/// <summary>
	/// Checks the typed address, opens the driver wizard, and if the wizard returns a valid and
	/// different address, stores it and refreshes everything that depends on it.
	/// </summary>
	private void DeviceAddress_BrowseButton_Click(object sender, EventArgs e)
	{
		string text = null;
		text = DeviceAddressValue.TextBox.Text;
		// ValidateAddress checks the text against this configuration node and the DeviceAddress
		// attribute. An invalid current text stops here with a message built from two resource
		// strings around the text.
		string configurationParentNode = "/Configuration/DeviceAliases/DeviceAlias";
		ValidateAddress validateAddress = new ValidateAddress();
		if (!validateAddress.validateAddressString(configurationParentNode, "DeviceAddress", text))
		{
			MessageBox.Show(resService.GetString("Display.Address1") + text + resService.GetString("Display.Address2"));
			return;
		}
		Button button = (Button)sender;
		GridBrowseControl gridBrowseControl = button.Parent.Parent as GridBrowseControl;
		// The wizard starts from the stored DeviceAddress, not the text box, so an edit that has
		// not been validated yet does not reach it.
		DriverWizard driverWizard = new DriverWizard(_deviceInfoObj.DeviceAddress);
		driverWizard.StartPosition = FormStartPosition.CenterParent;
		DialogResult dialogResult = driverWizard.ShowDialog();
		if (dialogResult == DialogResult.OK)
		{
			string text2 = null;
			text2 = driverWizard.GetDeviceAddress();
			// An invalid address from the wizard is dropped silently and the device keeps its old
			// address.
			if (!validateAddress.validateAddressString(configurationParentNode, "DeviceAddress", text2))
			{
				return;
			}
			// An unchanged address skips the whole refresh.
			if (!(_deviceInfoObj.DeviceAddress == driverWizard.GetDeviceAddress()))
			{
				_deviceInfoObj.DeviceAddress = driverWizard.GetDeviceAddress();
				// The model already holds the new address at this point, so the TextChanged
				// handler this assignment fires sets stringChange to false. A later Validating
				// then does not repeat the refresh.
				gridBrowseControl.TextBox.Text = driverWizard.GetDeviceAddress();
				// Rebinding comes first so the driver and adjustment rows show the current
				// objects. UpdateUsingDataDictionary may then uncheck the data dictionary before
				// UsingDataDictionary_StateChanged applies the matching settings.
				UpdateDeviceAddressControls();
				UpdateAdjustmentControls();
				UpdateUsingDataDictionary();
				UsingDataDictionary_StateChanged();
				UpdateNewSymbolDetection();
			}
		}
	}

	/// <summary>
	/// Moves every recorded control and enum binder to the corresponding object of the current
	/// _deviceInfoObj. It keeps each binding's property and member names and replaces only the
	/// source.
	/// </summary>
	public void ClearBindings()
	{
		foreach (Control deviceInfoPropertyControl in _deviceInfoPropertyControls)
		{
			// This class adds no binding to the image browse control itself, so it is handled
			// before DataBindings[0] would be read. Only its picture is refreshed.
			if (deviceInfoPropertyControl is GridImageBrowseControl)
			{
				GridImageBrowseControl gridImageBrowseControl = deviceInfoPropertyControl as GridImageBrowseControl;
				gridImageBrowseControl.Image = _deviceInfoObj.DeviceImage.Image;
				continue;
			}
			Binding binding = deviceInfoPropertyControl.DataBindings[0];
			// Under Mono a binding taken off its control still writes the control's value into
			// its old device on validation, so it is told never to write before it goes.
			binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
			deviceInfoPropertyControl.DataBindings.Clear();
			BindingMemberInfo bindingMemberInfo = binding.BindingMemberInfo;
			// Adding the binding pushes the new device's address into Text. With the handler
			// attached, DeviceAddressTextBox_TextChanged would run mid-switch and could clear the
			// new device's symbol path.
			if (bindingMemberInfo.BindingMember == "DeviceAddress")
			{
				TextBox textBox = deviceInfoPropertyControl as TextBox;
				textBox.TextChanged -= DeviceAddressTextBox_TextChanged;
				deviceInfoPropertyControl.DataBindings.Add(binding.PropertyName, _deviceInfoObj, binding.BindingMemberInfo.BindingMember);
				textBox.TextChanged += DeviceAddressTextBox_TextChanged;
			}
			else
			{
				deviceInfoPropertyControl.DataBindings.Add(binding.PropertyName, _deviceInfoObj, binding.BindingMemberInfo.BindingMember);
			}
		}
		// When a sub-object is null its controls are left as they are, still bound to the previous
		// device's object.
		if (_deviceInfoObj.GenericDeviceInfo != null)
		{
			foreach (Control deviceGenericInfoPropertyControl in _deviceGenericInfoPropertyControls)
			{
				Binding binding2 = deviceGenericInfoPropertyControl.DataBindings[0];
				binding2.DataSourceUpdateMode = DataSourceUpdateMode.Never;
				deviceGenericInfoPropertyControl.DataBindings.Clear();
				BindingMemberInfo bindingMemberInfo2 = binding2.BindingMemberInfo;
				// Detached for the same reason as the address box. The handler would write the
				// pushed text back into SymbolTablePath and reapply the context during the switch.
				if (bindingMemberInfo2.BindingMember == "SymbolTablePath")
				{
					TextBox textBox2 = deviceGenericInfoPropertyControl as TextBox;
					textBox2.TextChanged -= SymbolTablePathTextBox_TextChanged;
					deviceGenericInfoPropertyControl.DataBindings.Add(binding2.PropertyName, _deviceInfoObj.GenericDeviceInfo, binding2.BindingMemberInfo.BindingMember);
					textBox2.TextChanged += SymbolTablePathTextBox_TextChanged;
				}
				else
				{
					deviceGenericInfoPropertyControl.DataBindings.Add(binding2.PropertyName, _deviceInfoObj.GenericDeviceInfo, binding2.BindingMemberInfo.BindingMember);
				}
			}
		}
		if (_deviceInfoObj.CommunicationInfo.PushData != null)
		{
			foreach (Control devicePushDataPropertyControl in _devicePushDataPropertyControls)
			{
				Binding binding3 = devicePushDataPropertyControl.DataBindings[0];
				binding3.DataSourceUpdateMode = DataSourceUpdateMode.Never;
				devicePushDataPropertyControl.DataBindings.Clear();
				devicePushDataPropertyControl.DataBindings.Add(binding3.PropertyName, _deviceInfoObj.CommunicationInfo.PushData, binding3.BindingMemberInfo.BindingMember);
			}
		}
		if (_deviceInfoObj.CommunicationInfo.Adjustment != null)
		{
			foreach (Control deviceAdjustmentInfoProperrtyControl in _deviceAdjustmentInfoProperrtyControls)
			{
				Binding binding4 = deviceAdjustmentInfoProperrtyControl.DataBindings[0];
				binding4.DataSourceUpdateMode = DataSourceUpdateMode.Never;
				deviceAdjustmentInfoProperrtyControl.DataBindings.Clear();
				deviceAdjustmentInfoProperrtyControl.DataBindings.Add(binding4.PropertyName, _deviceInfoObj.CommunicationInfo.Adjustment, binding4.BindingMemberInfo.BindingMember);
			}
		}
		if (_deviceInfoObj.CommunicationInfo.TimeStamped != null)
		{
			foreach (Control deviceTimeStampedEventsPropertyControl in _deviceTimeStampedEventsPropertyControls)
			{
				Binding binding5 = deviceTimeStampedEventsPropertyControl.DataBindings[0];
				binding5.DataSourceUpdateMode = DataSourceUpdateMode.Never;
				deviceTimeStampedEventsPropertyControl.DataBindings.Clear();
				deviceTimeStampedEventsPropertyControl.DataBindings.Add(binding5.PropertyName, _deviceInfoObj.CommunicationInfo.TimeStamped, binding5.BindingMemberInfo.BindingMember);
			}
		}
		if (_deviceInfoObj.CommunicationInfo.Driver != null)
		{
			foreach (Control deviceAddressPropertyControl in _deviceAddressPropertyControls)
			{
				Binding binding6 = deviceAddressPropertyControl.DataBindings[0];
				binding6.DataSourceUpdateMode = DataSourceUpdateMode.Never;
				deviceAddressPropertyControl.DataBindings.Clear();
				deviceAddressPropertyControl.DataBindings.Add(binding6.PropertyName, _deviceInfoObj.CommunicationInfo.Driver, binding6.BindingMemberInfo.BindingMember);
			}
		}
		// Enum binders are rebound without null checks. A null sub-object is passed on to ReBind
		// as it is.
		foreach (EnumBinder enumdeviceGenericInfoBindingControl in _enumdeviceGenericInfoBindingControls)
		{
			enumdeviceGenericInfoBindingControl.ReBind(_deviceInfoObj.GenericDeviceInfo);
		}
		// The push-data list holds PushDataInfoEnumBinder objects, so it is iterated through
		// IEnumBinder rather than EnumBinder.
		foreach (IEnumBinder enumddevicePushDataBindingControl in _enumddevicePushDataBindingControls)
		{
			enumddevicePushDataBindingControl.ReBind(_deviceInfoObj.CommunicationInfo.PushData);
		}
		foreach (EnumBinder enumdeviceAddressBindingControl in _enumdeviceAddressBindingControls)
		{
			enumdeviceAddressBindingControl.ReBind(_deviceInfoObj.CommunicationInfo.Driver);
		}
		foreach (EnumBinder enumdeviceAdjustmentInfoBindingControl in _enumdeviceAdjustmentInfoBindingControls)
		{
			enumdeviceAdjustmentInfoBindingControl.ReBind(_deviceInfoObj.CommunicationInfo.Adjustment);
		}
		foreach (EnumBinder enumdeviceTimeStampedEventsBindingControl in _enumdeviceTimeStampedEventsBindingControls)
		{
			enumdeviceTimeStampedEventsBindingControl.ReBind(_deviceInfoObj.CommunicationInfo.TimeStamped);
		}
	}

	/// <summary>
	/// Runs on each edit of the address text. It may clear the symbol path, records whether the
	/// text differs from the stored address, and reapplies the context and dependent check boxes.
	/// </summary>
	private void DeviceAddressTextBox_TextChanged(object sender, EventArgs e)
	{
		TextBox textBox = (TextBox)sender;
		// The length test keeps Substring(0, 5) from throwing on shorter text. For example,
		// "XWAYG1" has 6 characters and starts with "XWAYG", so the model's symbol path is set to
		// empty.
		if (textBox.Text != string.Empty && textBox.Text.Length >= 5 && textBox.Text.Substring(0, 5).Equals("XWAYG"))
		{
			_deviceInfoObj.genericDeviceInfo.SymbolTablePath = string.Empty;
		}
		// The binding writes only on validation, so while typing, the model still has the old
		// address. If "ABC" is stored, typing "ABCD" sets the flag true, and going back to "ABC"
		// sets it false.
		if (!(_deviceInfoObj.DeviceAddress != textBox.Text))
		{
			stringChange = false;
		}
		else
		{
			stringChange = true;
		}
		_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
		if (UsingDataDictionary.Checked)
		{
			SimulatedValue.MakeReadOnly(readOnly: true);
		}
		else
		{
			SimulatedValue.MakeReadOnly(readOnly: false);
		}
		UpdateNoCommunicationBreak();
		UpdateNewSymbolDetection();
	}

	/// <summary>
	/// Disabling only calls _grid.Disable. Enabling also reruns ChangeContext with the same device,
	/// which rebinds all controls, reapplies the context and raises showRows.
	/// </summary>
	public void MakeGridReadOnly(bool readOnly)
	{
		if (readOnly)
		{
			_grid.Disable();
			return;
		}
		_grid.Enable();
		ChangeContext(_deviceInfoObj);
	}

	/// <summary>
	/// Writes the check state straight into the model instead of waiting for the binding's
	/// validation write, so the context and NewSymbolDetection see it now. This also runs when the
	/// data-dictionary handlers set Checked.
	/// </summary>
	private void DynamicConsistencyValue_CheckStateChanged(object sender, EventArgs e)
	{
		if (DynamicConsistencyValue.Checked)
		{
			_deviceInfoObj.genericDeviceInfo.DynamicConsistency = true;
		}
		else
		{
			_deviceInfoObj.genericDeviceInfo.DynamicConsistency = false;
		}
		_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
		UpdateNoCommunicationBreak();
		UpdateNewSymbolDetection();
	}

	public void ChangeSymbolCarratPosition()
	{
		// Places the caret after the last character with nothing selected.
		SymbolTablePathValue.TextBox.Select(SymbolTablePathValue.TextBox.Text.Length, 0);
	}

	/// <summary>
	/// Runs after the address text passes validation. By then the binding has written the text into
	/// DeviceAddress, so the rebinding and address checks below read the new address.
	/// </summary>
	private void TextBox_Validated(object sender, EventArgs e)
	{
		UpdateDeviceAddressControls();
		UpdateAdjustmentControls();
		UpdateUsingDataDictionary();
		_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
		if (showRowsHandler != null)
		{
			showRowsHandler(sender, new EventArgs());
		}
		if (UsingDataDictionary.Checked)
		{
			SimulatedValue.MakeReadOnly(readOnly: true);
		}
		else
		{
			SimulatedValue.MakeReadOnly(readOnly: false);
		}
		UpdateNoCommunicationBreak();
		UsingDataDictionary_StateChanged();
		UpdateNewSymbolDetection();
	}

	/// <summary>
	/// Unchecks UsingDataDictionary unless the stored address splits into pieces that start with
	/// "MBT" and end with "U". It then applies the Simulated rule and the NoCommunicationBreak
	/// state.
	/// </summary>
	public void UpdateUsingDataDictionary()
	{
		// Cleared first so that, if unchecking below changes the box,
		// UsingDataDictionary_CheckStateChanged does not skip its settings because of a stale
		// aliasChange.
		aliasChange = false;
		string text = _deviceInfoObj.DeviceAddress.ToString();
		char[] separator = ":.;/".ToCharArray();
		// Split on ':', '.', ';' and '/'. "MBT:1.2/U" gives ["MBT", "1", "2", "U"], which passes
		// the test. An empty address gives [""], which fails it. DeviceAddress must not be null
		// here.
		string[] array = text.Split(separator);
		array.GetLowerBound(0);
		int upperBound = array.GetUpperBound(0);
		// This method can only clear the check box, never set it.
		if (array[0] != "MBT" || array[upperBound] != "U")
		{
			UsingDataDictionary.Checked = false;
		}
		if (UsingDataDictionary.Checked)
		{
			SimulatedValue.MakeReadOnly(readOnly: true);
		}
		else
		{
			// In the unchecked case EventServiceSupport is also locked. Its value is not changed
			// here.
			SimulatedValue.MakeReadOnly(readOnly: false);
			EventServiceSupportValue.MakeReadOnly(readOnly: true);
		}
		UpdateNoCommunicationBreak();
	}

	/// <summary>
	/// NoCommunicationBreak is editable only while UsingDataDictionary is checked. Only its
	/// read-only state changes, not its value.
	/// </summary>
	public void UpdateNoCommunicationBreak()
	{
		if (UsingDataDictionary.Checked)
		{
			NoCommunicationBreak.MakeReadOnly(readOnly: false);
		}
		else
		{
			NoCommunicationBreak.MakeReadOnly(readOnly: true);
		}
	}

	/// <summary>
	/// Decides whether NewSymbolDetection can be edited. When it cannot, it is unchecked in both
	/// the control and the model.
	/// </summary>
	public void UpdateNewSymbolDetection()
	{
		string text = _deviceInfoObj.DeviceAddress.ToString();
		char[] separator = ":.;/".ToCharArray();
		string[] array = text.Split(separator);
		array.GetLowerBound(0);
		int upperBound = array.GetUpperBound(0);
		// With the same splitting as above, "MBT:1.2/U" ends in "U". It is editable only if
		// DynamicConsistency is also checked and the model's ConsistencyLevel is Debug. With
		// Strict it is locked and cleared, and an address ending otherwise is always locked and
		// cleared.
		if (!(array[upperBound] == "U"))
		{
			NewSymbolDetection.MakeReadOnly(readOnly: true);
			NewSymbolDetection.Checked = false;
			_deviceInfoObj.GenericDeviceInfo.NewSymbolDetection = false;
		}
		else if (DynamicConsistencyValue.Checked && _deviceInfoObj.GenericDeviceInfo.ConsistencyLevel == Zallanex.OFS.OFSC.Core.Enums.ConsistencyLevel.Debug)
		{
			NewSymbolDetection.MakeReadOnly(readOnly: false);
		}
		else
		{
			NewSymbolDetection.MakeReadOnly(readOnly: true);
			NewSymbolDetection.Checked = false;
			_deviceInfoObj.GenericDeviceInfo.NewSymbolDetection = false;
		}
	}

	/// <summary>
	/// Runs when focus leaves the address browse control. A changed text gets the full dependent
	/// refresh unless focus went to the browse button, whose click path handles the refresh after
	/// the wizard.
	/// </summary>
	private void DeviceAddressValue_Validating(object sender, CancelEventArgs e)
	{
		statusButton = DeviceAddressValue.BrowseButton.Focused;
		// Both paths leave stringChange false, so one edit triggers at most one refresh here.
		if (stringChange && !statusButton)
		{
			UpdateDeviceAddressControls();
			UpdateAdjustmentControls();
			UpdateUsingDataDictionary();
			UsingDataDictionary_StateChanged();
			_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
			UpdateNewSymbolDetection();
			stringChange = false;
		}
		else
		{
			stringChange = false;
			statusButton = false;
		}
		// The Simulated rule and NoCommunicationBreak state are re-applied whichever branch ran.
		if (UsingDataDictionary.Checked)
		{
			SimulatedValue.MakeReadOnly(readOnly: true);
		}
		else
		{
			SimulatedValue.MakeReadOnly(readOnly: false);
		}
		UpdateNoCommunicationBreak();
	}

	/// <summary>
	/// Applies the settings tied to the data-dictionary choice when its check state changes.
	/// Setting openArchive or aliasChange beforehand skips those settings once. Both flags are
	/// cleared and showRows is raised on every path.
	/// </summary>
	private void UsingDataDictionary_CheckStateChanged(object sender, EventArgs e)
	{
		if (!openArchive)
		{
			if (!aliasChange)
			{
				if (UsingDataDictionary.Checked)
				{
					// Control and model are both set so the forced values hold at once. Setting
					// DynamicConsistencyValue.Checked also runs its own handler, which refreshes
					// the context and NewSymbolDetection.
					_deviceInfoObj.GenericDeviceInfo.UsingDataDictionary = true;
					DynamicConsistencyValue.Checked = true;
					_deviceInfoObj.GenericDeviceInfo.DynamicConsistency = true;
					SimulatedValue.Checked = false;
					_deviceInfoObj.GenericDeviceInfo.Simulated = false;
					_deviceInfoObj.GenericDeviceInfo.ConsistencyLevel = Zallanex.OFS.OFSC.Core.Enums.ConsistencyLevel.Debug;
					// ReBind after writing the model, so the consistency and preload selectors
					// show Debug and Device.
					enmDbConsistencyLevelBinder.ReBind(_deviceInfoObj.GenericDeviceInfo);
					_deviceInfoObj.GenericDeviceInfo.PreLoad = Zallanex.OFS.OFSC.Core.Enums.PreLoad.Device;
					enmPreloadBinder.ReBind(_deviceInfoObj.GenericDeviceInfo);
					_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
					SimulatedValue.MakeReadOnly(readOnly: true);
					NoCommunicationBreak.MakeReadOnly(readOnly: false);
					NewSymbolDetection.MakeReadOnly(readOnly: false);
				}
				else
				{
					// Unchecking clears DynamicConsistency, NoCommunicationBreak,
					// NewSymbolDetection and event service support, then forces Strict and
					// NoPreLoad, again in both the controls and the model.
					DynamicConsistencyValue.Checked = false;
					_deviceInfoObj.GenericDeviceInfo.DynamicConsistency = false;
					_deviceInfoObj.GenericDeviceInfo.UsingDataDictionary = false;
					SimulatedValue.MakeReadOnly(readOnly: false);
					NoCommunicationBreak.Checked = false;
					_deviceInfoObj.GenericDeviceInfo.NoCommunicationBreak = false;
					NewSymbolDetection.Checked = false;
					_deviceInfoObj.GenericDeviceInfo.NewSymbolDetection = false;
					EventServiceSupportValue.Checked = false;
					_deviceInfoObj.CommunicationInfo.TimeStamped.ServiceSupport = false;
					_deviceInfoObj.GenericDeviceInfo.ConsistencyLevel = Zallanex.OFS.OFSC.Core.Enums.ConsistencyLevel.Strict;
					enmDbConsistencyLevelBinder.ReBind(_deviceInfoObj.GenericDeviceInfo);
					_deviceInfoObj.GenericDeviceInfo.PreLoad = Zallanex.OFS.OFSC.Core.Enums.PreLoad.NoPreLoad;
					enmPreloadBinder.ReBind(_deviceInfoObj.GenericDeviceInfo);
					_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
					NewSymbolDetection.MakeReadOnly(readOnly: true);
					NoCommunicationBreak.MakeReadOnly(readOnly: true);
					EventServiceSupportValue.MakeReadOnly(readOnly: true);
				}
				aliasChange = false;
			}
			else
			{
				aliasChange = false;
			}
		}
		// Reached whether or not the block ran, so a suppression flag covers only one change.
		openArchive = false;
		aliasChange = false;
		if (showRowsHandler != null)
		{
			showRowsHandler(sender, new EventArgs());
		}
	}

	/// <summary>
	/// Applies the same data-dictionary settings as the check handler, for whatever the box shows
	/// now, with no flag gating. The path and address handlers call it after their own updates.
	/// </summary>
	public void UsingDataDictionary_StateChanged()
	{
		aliasChange = false;
		if (UsingDataDictionary.Checked)
		{
			_deviceInfoObj.GenericDeviceInfo.UsingDataDictionary = true;
			DynamicConsistencyValue.Checked = true;
			_deviceInfoObj.GenericDeviceInfo.DynamicConsistency = true;
			SimulatedValue.Checked = false;
			_deviceInfoObj.GenericDeviceInfo.Simulated = false;
			_deviceInfoObj.GenericDeviceInfo.ConsistencyLevel = Zallanex.OFS.OFSC.Core.Enums.ConsistencyLevel.Debug;
			enmDbConsistencyLevelBinder.ReBind(_deviceInfoObj.GenericDeviceInfo);
			_deviceInfoObj.GenericDeviceInfo.PreLoad = Zallanex.OFS.OFSC.Core.Enums.PreLoad.Device;
			enmPreloadBinder.ReBind(_deviceInfoObj.GenericDeviceInfo);
			_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
			SimulatedValue.MakeReadOnly(readOnly: true);
			NoCommunicationBreak.MakeReadOnly(readOnly: false);
			NewSymbolDetection.MakeReadOnly(readOnly: false);
			return;
		}
		DynamicConsistencyValue.Checked = false;
		_deviceInfoObj.GenericDeviceInfo.DynamicConsistency = false;
		_deviceInfoObj.GenericDeviceInfo.UsingDataDictionary = false;
		SimulatedValue.MakeReadOnly(readOnly: false);
		NoCommunicationBreak.Checked = false;
		_deviceInfoObj.GenericDeviceInfo.NoCommunicationBreak = false;
		NewSymbolDetection.Checked = false;
		_deviceInfoObj.GenericDeviceInfo.NewSymbolDetection = false;
		EventServiceSupportValue.Checked = false;
		// ServiceSupport is written only when it is currently true. The check-box assignment above
		// has already cleared the control.
		if (_deviceInfoObj.CommunicationInfo.TimeStamped.ServiceSupport)
		{
			_deviceInfoObj.CommunicationInfo.TimeStamped.ServiceSupport = false;
		}
		_deviceInfoObj.GenericDeviceInfo.ConsistencyLevel = Zallanex.OFS.OFSC.Core.Enums.ConsistencyLevel.Strict;
		enmDbConsistencyLevelBinder.ReBind(_deviceInfoObj.GenericDeviceInfo);
		_deviceInfoObj.GenericDeviceInfo.PreLoad = Zallanex.OFS.OFSC.Core.Enums.PreLoad.NoPreLoad;
		enmPreloadBinder.ReBind(_deviceInfoObj.GenericDeviceInfo);
		_grid.ReArrangeControls(cellContext.GetContext(_deviceInfoObj));
		NewSymbolDetection.MakeReadOnly(readOnly: true);
		NoCommunicationBreak.MakeReadOnly(readOnly: true);
		EventServiceSupportValue.MakeReadOnly(readOnly: true);
	}

	private void SimulatedValue_EnabledChanged(object sender, EventArgs e)
	{
		// The same rule as elsewhere: Simulated is read-only exactly while UsingDataDictionary is
		// checked.
		if (UsingDataDictionary.Checked)
		{
			SimulatedValue.MakeReadOnly(readOnly: true);
		}
		else
		{
			SimulatedValue.MakeReadOnly(readOnly: false);
		}
	}
}
