/*
 * A modal dialog for building a device address. The user picks an address type from a tree of
 * DIRECT, OTHER and XWAY roots and their child drivers, fills in the fields for that type, and
 * reads the result in a read-only alias path box. Selecting a node runs
 * treeViewAddress_AfterSelect, which clears every text box, shows every control and then hides or
 * limits them for that node in SetControlsState. Edits raise Validated or Click handlers that call
 * GenerateAliasPath, which rebuilds the shared deviceAddress field from the visible inputs and
 * prints it. On load a non-empty DevicePath is parsed and pushed back onto the controls by
 * InitializeGUI; on OK, InputPresent keeps the dialog open until each required visible field is
 * filled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Net;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Constants;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Resource;

namespace Zallanex.OFS.OFSC.GUI.Dialogs
{
	/// <summary>
	/// Summary description for DriverWizard.
	/// </summary>
	public class DriverWizard : System.Windows.Forms.Form
	{
		#region _______________DATA FEILDS________________

		/// <summary>
		/// The incoming address text. DriverWizard_Load reads it once: an empty value starts a new
		/// address, and any other value is parsed by deviceAddress.SetDeviceAddress.
		/// </summary>
		private string devicePath;
		public string DevicePath
		{
			get{return devicePath;}
			set{devicePath = value;}
		}

		/// <summary>
		/// The address model that GenerateAliasPath empties and refills after each edit.
		/// GetDeviceAddress returns its text to the caller once the dialog closes, so it holds the
		/// last state the form produced.
		/// </summary>
		private DeviceAddress deviceAddress;
		private Label labelAliasPath;
		private System.Windows.Forms.Panel panelPLCS;
		private GroupBox groupBoxPLCS;
		private RadioButton radioButtonUnity;
		private RadioButton radioButtonPL7;
		private RadioButton radioButtonXTEL;
		private RadioButton radioButtonORPHEE;
		private Panel panelDirect;
		private Panel panelXWay;
		private Panel panelTCPIP_DNS;
		private GroupBox groupBoxTCPIP_DNS;
		private RadioButton radioButtonTCPIP;
		private RadioButton radioButtonDNS;
		private TextBox textBoxDNS;
		private GroupBox groupBoxGateway;
		private Label labelModbusIndex;
		private Panel panelModbusSerial;
		private GroupBox groupBoxModbusSerial;
		private Label labelPLCNode;
		private NumericTextBox textBoxPLCNode;
		private CheckBox checkBoxMinimumCommunicationProfile;
		private CheckBox checkBoxNOE_NOM_NWM;
		private Panel panelModbusPlus;
		private GroupBox groupBoxModbusPlus;
		private Label labelOptionalNodes;
		private NumericTextBox textBoxModbusPlusNode5;
		private NumericTextBox textBoxModbusPlusNode2;
		private NumericTextBox textBoxModbusPlusNode3;
		private NumericTextBox textBoxModbusPlusNode4;
		private NumericTextBox textBoxModbusPlusNode1;
		private RadioButton radioButtonProgramMaster;
		private RadioButton radioButtonDataMaster;
		private NumericTestBoxWithSpaceDot textBoxTCPIP4;
		private NumericTestBoxWithSpaceDot textBoxTCPIP1;
		private NumericTestBoxWithSpaceDot textBoxTCPIP2;
		private NumericTestBoxWithSpaceDot textBoxTCPIP3;
		private GroupBox groupBoxNetworkAddress;
		private GroupBox groupBoxAddressingLevels;
		private RadioButton radioButton3Levels;
		private RadioButton radioButton5Levels;
		private RadioButton radioButton6Levels;
		private NumericTextBox textBoxNetwork;
		private NumericTextBox textBoxStation;
		private NumericTextBox textBoxGate;
		private NumericTextBox textBoxETYTCPIP1;
		private NumericTextBox textBoxETYTCPIP2;
		private NumericTextBox textBoxETYTCPIP3;
		private NumericTextBox textBoxETYTCPIP4;
		private CheckBox checkBoxETY120;
		private CheckBox checkBox1KService;
		private Label labelNetwork;
		private Label labelStation;
		private Label labelGate;
		private Label labelInstanceNumber;
		private NumericTextBox textBoxInstanceNumber;
		private NumericTextBox textBoxLevel6;
		private NumericTextBox textBoxLevel4;
		private NumericTextBox textBoxLevel5;
		private NumericTextBox textBoxModbusIndex;
		private TreeView treeViewAddress;
		private Button buttonCancel;
		private Button buttonOk;
		private Button buttonReset;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Text of the balloon shown by InputPresent when a required field is empty. The
		/// constructor loads it from the resource key "Message.EmptyFeild".
		/// </summary>
		private string requiredFeildMessage = string.Empty;
		/// <summary>
		/// Title for the warning balloons, taken from the resource key "Message.MessageBoxTitle".
		/// InputPresent and textBoxGate_Validating share it.
		/// </summary>
		private string warningMessage = string.Empty;
		private TextBox textBoxAliasPath;
		private RadioButton radioButtonConcept;
		private CheckBox checkBoxGateway;
		/// <summary>
		/// The image list that InitializeUI builds and gives to the tree. It replaces the
		/// designer's imageListAddress, so each node's ImageIndex refers to this list and to the
		/// order its icons are added in.
		/// </summary>
		private ImageList treeViewImageList;
		/// <summary>
		/// Hover tooltips for the buttons, check boxes, radio buttons and text boxes.
		/// LocalizeAllControls fills them from resource keys, and SetControlsState changes the
		/// instance-number tip for some XWAY drivers.
		/// </summary>
		private BalloonHoverToolTip bHoverToolTip;
		/// <summary>
		/// Resource lookup from ServiceManager. It supplies the title, icon, node texts, icons,
		/// control captions and message texts.
		/// </summary>
		private IResourceService resService;
        /// <summary>
        /// One balloon tooltip shared by every instance of this dialog. It is created by the first
        /// constructor that finds it null, moved to the failing control by each validation check
        /// through its Parent, and hidden again in DriverWizard_Closed.
        /// </summary>
        public static BaloonMessageToolTip message; 
		#endregion
        private ImageList imageListAddress;
        private GroupBox groupBoxXWayGateway;
        private Label labelXWayGatewayIndex;
        private NumericTextBox textBoxXWayGateway;
        private NumericTextBox textBoxAdapterNumber;
        private Panel panel1;
        private Label labelDriverName;
        private Label labelDriver;
        private CheckBox checkBoxSwap32bitValues;
        private Label labelPortNumber;
        private NumericTextBox textBoxPortN;
        private GroupBox groupBoxPortNumber;
        private Label labelAdapterNumber;

		#region ________________________CONSTRUCTORS________________________________

		/// <summary>
		/// Builds the form: the designer controls first, then the resource service and message
		/// texts, then InitializeUI. The order matters, because InitializeUI reads treeViewAddress
		/// and resService and both must exist by then.
		/// </summary>
		public DriverWizard()
		{
			if(message == null)
			{
				message = new BaloonMessageToolTip();
			}
			// The designer layout must exist before the tree nodes and localized captions below
			// are added to its controls.
			InitializeComponent();

			treeViewImageList = new ImageList();
			bHoverToolTip				= new BalloonHoverToolTip();
			deviceAddress				= new DeviceAddress();
            // The cast assumes the service registry returns an IResourceService for this type;
            // every later caption, icon and message lookup goes through this reference.
            resService          = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
			requiredFeildMessage		= resService.GetString("Message.EmptyFeild");
			warningMessage				= resService.GetString("Message.MessageBoxTitle");
			InitializeUI();
		}

		/// <summary>
		/// Runs the default constructor first, so the controls and resources are ready, and then
		/// stores the address to edit. DriverWizard_Load parses that address when the form is
		/// shown.
		/// </summary>
		public DriverWizard(string path) : this()
		{
			DevicePath = path;
		}

		#endregion

		#region _________________INITIALIZATION_____________________________
		
		/// <summary>
		/// Sets the title and icon, builds the three-level address tree with its icons, and fills
		/// DriverConstants.AddressName with the localized child-node texts. It then localizes every
		/// control's caption and tooltip. Because the per-driver branches compare node text with
		/// AddressName, both must come from the same resource strings.
		/// </summary>
		private void InitializeUI()
		{
			this.Text		= resService.GetString("DriverWizard.Title");
			// The window icon is made from the bitmap's HICON handle through Icon.FromHandle.
			Icon = System.Drawing.Icon.FromHandle( ( (Bitmap) resService.GetBitmap("OFS 16x16-2") ).GetHicon() );

			// Each node's text is a resource string. The checks elsewhere compare the root texts
			// with the literals "DIRECT", "XWAY" and "OTHER", so those three resources must
			// resolve to exactly those words for the branches to match.
			TreeNode direct							= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.direct"));
			TreeNode other							= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.other"));
			TreeNode xway							= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.xway"));
			TreeNode modbusSerial					= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.modbusSerial"));
			TreeNode tcpip_direct					= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.tcp_ip_direct"));
			TreeNode modbusPlus						= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.modbusPlus"));
			TreeNode usb							= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.usb"));
			TreeNode modbusTCPGateway				= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.modbusTCPGateway"));
			TreeNode fip							= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.fip"));
			TreeNode fip_pcmica						= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.fip_pcmica"));
			TreeNode isway							= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.isway"));
			TreeNode pciway							= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.pciway"));
			TreeNode tcpip_xway						= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.tcp_ip_xway"));
			TreeNode ethway							= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.ethway"));
			TreeNode usbx							= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.usbx"));
			TreeNode unitelway						= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.unitelway"));
			TreeNode xway_Gateway					= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.xwaygateway"));
			TreeNode ufp							= new TreeNode( resService.GetString("DeviceWizard.treeViewAddress.ufp"));

			// The child order sets their positions in the tree. InitializeGUI selects nodes by
			// position, for example Nodes[0].Nodes[4] for the Modbus TCP gateway, so reordering
			// this list means changing those indices as well.
			direct.Nodes.AddRange(new TreeNode[]	{	modbusSerial, 
														tcpip_direct,  
														modbusPlus, 
														usb, 
														modbusTCPGateway										});
			xway.Nodes.AddRange(new TreeNode[]		{	fip, 
														fip_pcmica, 
														isway, 
														pciway, 
														tcpip_xway, 
														ethway, 
														usbx, 
														unitelway,
														xway_Gateway,
														ufp														});
			// The roots go in at positions 0, 1 and 2 as DIRECT, OTHER and XWAY. InitializeGUI
			// uses Nodes[1] for OTHER and Nodes[2] for the XWAY children.
			treeViewAddress.Nodes.AddRange(new TreeNode[]	{	direct, 
																other, 
																xway				});

			// The icons are added in the same order as the ImageIndex values assigned below, so
			// index 0 is the Direct icon and index 17 the last one added.
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.Direct") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.Other") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.Xway") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.ModbusSerial") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.Tcp_ip_direct") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.ModbusPlus") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.USB") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.ModbusTCPGateway") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.Fip") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.Fip_Pcmica") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.Isway") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.Pciway") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.Tcp_ip_xway") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.Ethway") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.Usbx") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.UnitelWay") );
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.XWayGateway") );
			// The Fip icon is added a second time, at index 17, which the ufp node uses below.
			treeViewImageList.Images.Add( resService.GetIcon("Icons.16x16.Fip") );

			// Swaps in the list built here. Without this, the ImageIndex values below would refer
			// to the designer's imageListAddress.
			treeViewAddress.ImageList = treeViewImageList;
			direct.ImageIndex			= 0;
			other.ImageIndex			= 1;
			xway.ImageIndex				= 2;
			modbusSerial.ImageIndex		= 3;
			tcpip_direct.ImageIndex		= 4;
			modbusPlus.ImageIndex		= 5;
			usb.ImageIndex				= 6;
			modbusTCPGateway.ImageIndex	= 7;
			fip.ImageIndex				= 8;
			fip_pcmica.ImageIndex		= 9;
			isway.ImageIndex			= 10;
			pciway.ImageIndex			= 11;
			tcpip_xway.ImageIndex		= 12;
			ethway.ImageIndex			= 13;
			usbx.ImageIndex				= 14;
			unitelway.ImageIndex		= 15;
			xway_Gateway.ImageIndex		= 16;
			ufp.ImageIndex				= 17;
            

			
			// AddressName is a shared static array that each new wizard rewrites. Lookups index it
			// with (int)Driver values, so slots 0 to 14 here must line up with those enum values,
			// direct children first and then the XWAY children.
			DriverConstants.AddressName[0]			= modbusSerial.Text;
			DriverConstants.AddressName[1]			= tcpip_direct.Text;
			DriverConstants.AddressName[2]			= modbusPlus.Text;
			DriverConstants.AddressName[3]			= usb.Text;
			DriverConstants.AddressName[4]			= modbusTCPGateway.Text;
			DriverConstants.AddressName[5]			= fip.Text;
			DriverConstants.AddressName[6]			= fip_pcmica.Text;
			DriverConstants.AddressName[7]			= isway.Text;
			DriverConstants.AddressName[8]			= pciway.Text;
			DriverConstants.AddressName[9]			= tcpip_xway.Text;
			DriverConstants.AddressName[10]			= ethway.Text;
			DriverConstants.AddressName[11]			= usbx.Text;
			DriverConstants.AddressName[12]			= unitelway.Text;
			DriverConstants.AddressName[13]			= xway_Gateway.Text;
			DriverConstants.AddressName[14]			= ufp.Text;

			// Runs last, after all nodes and controls exist, so every caption and tooltip key is
			// resolved once.
			LocalizeAllControls(Controls);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer's component container. The base Form
			// call then runs in both cases.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

			#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriverWizard));
            this.treeViewAddress = new System.Windows.Forms.TreeView();
            this.imageListAddress = new System.Windows.Forms.ImageList(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.labelAliasPath = new System.Windows.Forms.Label();
            this.panelPLCS = new System.Windows.Forms.Panel();
            this.groupBoxPLCS = new System.Windows.Forms.GroupBox();
            this.radioButtonORPHEE = new System.Windows.Forms.RadioButton();
            this.radioButtonXTEL = new System.Windows.Forms.RadioButton();
            this.radioButtonConcept = new System.Windows.Forms.RadioButton();
            this.radioButtonPL7 = new System.Windows.Forms.RadioButton();
            this.radioButtonUnity = new System.Windows.Forms.RadioButton();
            this.panelDirect = new System.Windows.Forms.Panel();
            this.checkBoxSwap32bitValues = new System.Windows.Forms.CheckBox();
            this.labelAdapterNumber = new System.Windows.Forms.Label();
            this.textBoxAdapterNumber = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.panelModbusPlus = new System.Windows.Forms.Panel();
            this.groupBoxModbusPlus = new System.Windows.Forms.GroupBox();
            this.textBoxModbusPlusNode5 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxModbusPlusNode2 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxModbusPlusNode3 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxModbusPlusNode4 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxModbusPlusNode1 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.radioButtonProgramMaster = new System.Windows.Forms.RadioButton();
            this.radioButtonDataMaster = new System.Windows.Forms.RadioButton();
            this.labelOptionalNodes = new System.Windows.Forms.Label();
            this.panelTCPIP_DNS = new System.Windows.Forms.Panel();
            this.checkBoxGateway = new System.Windows.Forms.CheckBox();
            this.groupBoxTCPIP_DNS = new System.Windows.Forms.GroupBox();
            this.groupBoxPortNumber = new System.Windows.Forms.GroupBox();
            this.labelPortNumber = new System.Windows.Forms.Label();
            this.textBoxPortN = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxTCPIP2 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTestBoxWithSpaceDot();
            this.textBoxTCPIP3 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTestBoxWithSpaceDot();
            this.textBoxTCPIP4 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTestBoxWithSpaceDot();
            this.textBoxTCPIP1 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTestBoxWithSpaceDot();
            this.groupBoxGateway = new System.Windows.Forms.GroupBox();
            this.labelModbusIndex = new System.Windows.Forms.Label();
            this.textBoxModbusIndex = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxDNS = new System.Windows.Forms.TextBox();
            this.radioButtonDNS = new System.Windows.Forms.RadioButton();
            this.radioButtonTCPIP = new System.Windows.Forms.RadioButton();
            this.checkBoxNOE_NOM_NWM = new System.Windows.Forms.CheckBox();
            this.panelModbusSerial = new System.Windows.Forms.Panel();
            this.groupBoxModbusSerial = new System.Windows.Forms.GroupBox();
            this.textBoxPLCNode = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.labelPLCNode = new System.Windows.Forms.Label();
            this.labelInstanceNumber = new System.Windows.Forms.Label();
            this.checkBox1KService = new System.Windows.Forms.CheckBox();
            this.groupBoxNetworkAddress = new System.Windows.Forms.GroupBox();
            this.labelGate = new System.Windows.Forms.Label();
            this.labelStation = new System.Windows.Forms.Label();
            this.labelNetwork = new System.Windows.Forms.Label();
            this.checkBoxETY120 = new System.Windows.Forms.CheckBox();
            this.textBoxETYTCPIP4 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxETYTCPIP3 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxETYTCPIP2 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxETYTCPIP1 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxLevel4 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxGate = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxLevel6 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxStation = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxNetwork = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.groupBoxAddressingLevels = new System.Windows.Forms.GroupBox();
            this.radioButton6Levels = new System.Windows.Forms.RadioButton();
            this.radioButton5Levels = new System.Windows.Forms.RadioButton();
            this.radioButton3Levels = new System.Windows.Forms.RadioButton();
            this.textBoxLevel5 = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxInstanceNumber = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.textBoxAliasPath = new System.Windows.Forms.TextBox();
            this.checkBoxMinimumCommunicationProfile = new System.Windows.Forms.CheckBox();
            this.panelXWay = new System.Windows.Forms.Panel();
            this.groupBoxXWayGateway = new System.Windows.Forms.GroupBox();
            this.labelXWayGatewayIndex = new System.Windows.Forms.Label();
            this.textBoxXWayGateway = new Zallanex.OFS.OFSC.GUI.Dialogs.NumericTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelDriverName = new System.Windows.Forms.Label();
            this.labelDriver = new System.Windows.Forms.Label();
            this.panelPLCS.SuspendLayout();
            this.groupBoxPLCS.SuspendLayout();
            this.panelDirect.SuspendLayout();
            this.panelModbusPlus.SuspendLayout();
            this.groupBoxModbusPlus.SuspendLayout();
            this.panelTCPIP_DNS.SuspendLayout();
            this.groupBoxTCPIP_DNS.SuspendLayout();
            this.groupBoxPortNumber.SuspendLayout();
            this.groupBoxGateway.SuspendLayout();
            this.panelModbusSerial.SuspendLayout();
            this.groupBoxModbusSerial.SuspendLayout();
            this.groupBoxNetworkAddress.SuspendLayout();
            this.groupBoxAddressingLevels.SuspendLayout();
            this.panelXWay.SuspendLayout();
            this.groupBoxXWayGateway.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewAddress
            // 
            this.treeViewAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewAddress.HideSelection = false;
            this.treeViewAddress.ImageIndex = 0;
            this.treeViewAddress.ImageList = this.imageListAddress;
            this.treeViewAddress.Location = new System.Drawing.Point(8, 8);
            this.treeViewAddress.Name = "treeViewAddress";
            this.treeViewAddress.Scrollable = false;
            this.treeViewAddress.SelectedImageIndex = 0;
            this.treeViewAddress.Size = new System.Drawing.Size(200, 432);
            this.treeViewAddress.TabIndex = 0;
            this.treeViewAddress.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewAddress_AfterSelect);
            // 
            // imageListAddress
            // 
            this.imageListAddress.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListAddress.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListAddress.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buttonCancel
            // 
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(600, 416);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 24);
            this.buttonCancel.TabIndex = 38;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOk.Location = new System.Drawing.Point(680, 416);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(72, 24);
            this.buttonOk.TabIndex = 37;
            this.buttonOk.Text = "&Ok";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.CausesValidation = false;
            this.buttonReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonReset.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReset.Location = new System.Drawing.Point(512, 416);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(80, 24);
            this.buttonReset.TabIndex = 39;
            this.buttonReset.Text = "&Reset";
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // labelAliasPath
            // 
            this.labelAliasPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAliasPath.Location = new System.Drawing.Point(216, 384);
            this.labelAliasPath.Name = "labelAliasPath";
            this.labelAliasPath.Size = new System.Drawing.Size(144, 20);
            this.labelAliasPath.TabIndex = 7;
            this.labelAliasPath.Text = "ALIAS ACCESS PATH";
            // 
            // panelPLCS
            // 
            this.panelPLCS.Controls.Add(this.groupBoxPLCS);
            this.panelPLCS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelPLCS.Location = new System.Drawing.Point(216, 32);
            this.panelPLCS.Name = "panelPLCS";
            this.panelPLCS.Size = new System.Drawing.Size(536, 72);
            this.panelPLCS.TabIndex = 8;
            // 
            // groupBoxPLCS
            // 
            this.groupBoxPLCS.Controls.Add(this.radioButtonORPHEE);
            this.groupBoxPLCS.Controls.Add(this.radioButtonXTEL);
            this.groupBoxPLCS.Controls.Add(this.radioButtonConcept);
            this.groupBoxPLCS.Controls.Add(this.radioButtonPL7);
            this.groupBoxPLCS.Controls.Add(this.radioButtonUnity);
            this.groupBoxPLCS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxPLCS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxPLCS.Location = new System.Drawing.Point(2, 4);
            this.groupBoxPLCS.Name = "groupBoxPLCS";
            this.groupBoxPLCS.Size = new System.Drawing.Size(526, 52);
            this.groupBoxPLCS.TabIndex = 0;
            this.groupBoxPLCS.TabStop = false;
            this.groupBoxPLCS.Text = "PLCs";
            // 
            // radioButtonORPHEE
            // 
            this.radioButtonORPHEE.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonORPHEE.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonORPHEE.Location = new System.Drawing.Point(326, 24);
            this.radioButtonORPHEE.Name = "radioButtonORPHEE";
            this.radioButtonORPHEE.Size = new System.Drawing.Size(80, 16);
            this.radioButtonORPHEE.TabIndex = 3;
            this.radioButtonORPHEE.Text = "&ORPHEE";
            this.radioButtonORPHEE.Click += new System.EventHandler(this.PLCRadioButton_Click);
            // 
            // radioButtonXTEL
            // 
            this.radioButtonXTEL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonXTEL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonXTEL.Location = new System.Drawing.Point(220, 24);
            this.radioButtonXTEL.Name = "radioButtonXTEL";
            this.radioButtonXTEL.Size = new System.Drawing.Size(80, 16);
            this.radioButtonXTEL.TabIndex = 2;
            this.radioButtonXTEL.Text = "&X-TEL";
            this.radioButtonXTEL.Click += new System.EventHandler(this.PLCRadioButton_Click);
            // 
            // radioButtonConcept
            // 
            this.radioButtonConcept.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonConcept.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonConcept.Location = new System.Drawing.Point(432, 24);
            this.radioButtonConcept.Name = "radioButtonConcept";
            this.radioButtonConcept.Size = new System.Drawing.Size(80, 16);
            this.radioButtonConcept.TabIndex = 4;
            this.radioButtonConcept.Text = "&CONCEPT";
            this.radioButtonConcept.Click += new System.EventHandler(this.PLCRadioButton_Click);
            // 
            // radioButtonPL7
            // 
            this.radioButtonPL7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonPL7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonPL7.Location = new System.Drawing.Point(114, 24);
            this.radioButtonPL7.Name = "radioButtonPL7";
            this.radioButtonPL7.Size = new System.Drawing.Size(80, 16);
            this.radioButtonPL7.TabIndex = 1;
            this.radioButtonPL7.Text = "&PL7";
            this.radioButtonPL7.Click += new System.EventHandler(this.PLCRadioButton_Click);
            // 
            // radioButtonUnity
            // 
            this.radioButtonUnity.Checked = true;
            this.radioButtonUnity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonUnity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonUnity.Location = new System.Drawing.Point(8, 24);
            this.radioButtonUnity.Name = "radioButtonUnity";
            this.radioButtonUnity.Size = new System.Drawing.Size(80, 16);
            this.radioButtonUnity.TabIndex = 0;
            this.radioButtonUnity.TabStop = true;
            this.radioButtonUnity.Text = "&UNITY";
            this.radioButtonUnity.Click += new System.EventHandler(this.PLCRadioButton_Click);
            // 
            // panelDirect
            // 
            this.panelDirect.Controls.Add(this.checkBoxSwap32bitValues);
            this.panelDirect.Controls.Add(this.labelAdapterNumber);
            this.panelDirect.Controls.Add(this.textBoxAdapterNumber);
            this.panelDirect.Controls.Add(this.panelModbusPlus);
            this.panelDirect.Controls.Add(this.panelTCPIP_DNS);
            this.panelDirect.Controls.Add(this.checkBoxNOE_NOM_NWM);
            this.panelDirect.Controls.Add(this.panelModbusSerial);
            this.panelDirect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDirect.Location = new System.Drawing.Point(216, 90);
            this.panelDirect.Name = "panelDirect";
            this.panelDirect.Size = new System.Drawing.Size(536, 278);
            this.panelDirect.TabIndex = 9;
            this.panelDirect.Visible = false;
            // 
            // checkBoxSwap32bitValues
            // 
            this.checkBoxSwap32bitValues.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxSwap32bitValues.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxSwap32bitValues.Location = new System.Drawing.Point(176, 240);
            this.checkBoxSwap32bitValues.Name = "checkBoxSwap32bitValues";
            this.checkBoxSwap32bitValues.Size = new System.Drawing.Size(352, 16);
            this.checkBoxSwap32bitValues.TabIndex = 44;
            this.checkBoxSwap32bitValues.Text = "Swap 32-bit Values";
            this.checkBoxSwap32bitValues.Click += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // labelAdapterNumber
            // 
            this.labelAdapterNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdapterNumber.Location = new System.Drawing.Point(0, 248);
            this.labelAdapterNumber.Name = "labelAdapterNumber";
            this.labelAdapterNumber.Size = new System.Drawing.Size(112, 16);
            this.labelAdapterNumber.TabIndex = 43;
            this.labelAdapterNumber.Text = "Adapter Number";
            // 
            // textBoxAdapterNumber
            // 
            this.textBoxAdapterNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAdapterNumber.Location = new System.Drawing.Point(112, 248);
            this.textBoxAdapterNumber.Max = ((long)(5));
            this.textBoxAdapterNumber.MaxLength = 2;
            this.textBoxAdapterNumber.Min = ((long)(5));
            this.textBoxAdapterNumber.Name = "textBoxAdapterNumber";
            this.textBoxAdapterNumber.RangeExclude = null;
            this.textBoxAdapterNumber.Size = new System.Drawing.Size(32, 21);
            this.textBoxAdapterNumber.TabIndex = 22;
            this.textBoxAdapterNumber.Validate = true;
            this.textBoxAdapterNumber.Validated += new System.EventHandler(this.textBoxAdapterNumber_Validated);
            // 
            // panelModbusPlus
            // 
            this.panelModbusPlus.Controls.Add(this.groupBoxModbusPlus);
            this.panelModbusPlus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelModbusPlus.Location = new System.Drawing.Point(88, 128);
            this.panelModbusPlus.Name = "panelModbusPlus";
            this.panelModbusPlus.Size = new System.Drawing.Size(440, 96);
            this.panelModbusPlus.TabIndex = 14;
            // 
            // groupBoxModbusPlus
            // 
            this.groupBoxModbusPlus.Controls.Add(this.textBoxModbusPlusNode5);
            this.groupBoxModbusPlus.Controls.Add(this.textBoxModbusPlusNode2);
            this.groupBoxModbusPlus.Controls.Add(this.textBoxModbusPlusNode3);
            this.groupBoxModbusPlus.Controls.Add(this.textBoxModbusPlusNode4);
            this.groupBoxModbusPlus.Controls.Add(this.textBoxModbusPlusNode1);
            this.groupBoxModbusPlus.Controls.Add(this.radioButtonProgramMaster);
            this.groupBoxModbusPlus.Controls.Add(this.radioButtonDataMaster);
            this.groupBoxModbusPlus.Controls.Add(this.labelOptionalNodes);
            this.groupBoxModbusPlus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxModbusPlus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxModbusPlus.Location = new System.Drawing.Point(16, 8);
            this.groupBoxModbusPlus.Name = "groupBoxModbusPlus";
            this.groupBoxModbusPlus.Size = new System.Drawing.Size(416, 80);
            this.groupBoxModbusPlus.TabIndex = 0;
            this.groupBoxModbusPlus.TabStop = false;
            this.groupBoxModbusPlus.Text = "ModbusPlus";
            // 
            // textBoxModbusPlusNode5
            // 
            this.textBoxModbusPlusNode5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxModbusPlusNode5.Location = new System.Drawing.Point(319, 24);
            this.textBoxModbusPlusNode5.Max = ((long)(64));
            this.textBoxModbusPlusNode5.MaxLength = 2;
            this.textBoxModbusPlusNode5.Min = ((long)(0));
            this.textBoxModbusPlusNode5.Name = "textBoxModbusPlusNode5";
            this.textBoxModbusPlusNode5.RangeExclude = null;
            this.textBoxModbusPlusNode5.Size = new System.Drawing.Size(40, 21);
            this.textBoxModbusPlusNode5.TabIndex = 20;
            this.textBoxModbusPlusNode5.Validate = true;
            this.textBoxModbusPlusNode5.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxModbusPlusNode2
            // 
            this.textBoxModbusPlusNode2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxModbusPlusNode2.Location = new System.Drawing.Point(169, 24);
            this.textBoxModbusPlusNode2.Max = ((long)(64));
            this.textBoxModbusPlusNode2.MaxLength = 2;
            this.textBoxModbusPlusNode2.Min = ((long)(1));
            this.textBoxModbusPlusNode2.Name = "textBoxModbusPlusNode2";
            this.textBoxModbusPlusNode2.RangeExclude = null;
            this.textBoxModbusPlusNode2.Size = new System.Drawing.Size(40, 21);
            this.textBoxModbusPlusNode2.TabIndex = 17;
            this.textBoxModbusPlusNode2.Validate = true;
            this.textBoxModbusPlusNode2.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxModbusPlusNode3
            // 
            this.textBoxModbusPlusNode3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxModbusPlusNode3.Location = new System.Drawing.Point(220, 24);
            this.textBoxModbusPlusNode3.Max = ((long)(64));
            this.textBoxModbusPlusNode3.MaxLength = 2;
            this.textBoxModbusPlusNode3.Min = ((long)(1));
            this.textBoxModbusPlusNode3.Name = "textBoxModbusPlusNode3";
            this.textBoxModbusPlusNode3.RangeExclude = null;
            this.textBoxModbusPlusNode3.Size = new System.Drawing.Size(40, 21);
            this.textBoxModbusPlusNode3.TabIndex = 18;
            this.textBoxModbusPlusNode3.Validate = true;
            this.textBoxModbusPlusNode3.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxModbusPlusNode4
            // 
            this.textBoxModbusPlusNode4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxModbusPlusNode4.Location = new System.Drawing.Point(270, 24);
            this.textBoxModbusPlusNode4.Max = ((long)(64));
            this.textBoxModbusPlusNode4.MaxLength = 2;
            this.textBoxModbusPlusNode4.Min = ((long)(1));
            this.textBoxModbusPlusNode4.Name = "textBoxModbusPlusNode4";
            this.textBoxModbusPlusNode4.RangeExclude = null;
            this.textBoxModbusPlusNode4.Size = new System.Drawing.Size(40, 21);
            this.textBoxModbusPlusNode4.TabIndex = 19;
            this.textBoxModbusPlusNode4.Validate = true;
            this.textBoxModbusPlusNode4.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxModbusPlusNode1
            // 
            this.textBoxModbusPlusNode1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxModbusPlusNode1.Location = new System.Drawing.Point(119, 24);
            this.textBoxModbusPlusNode1.Max = ((long)(64));
            this.textBoxModbusPlusNode1.MaxLength = 2;
            this.textBoxModbusPlusNode1.Min = ((long)(1));
            this.textBoxModbusPlusNode1.Name = "textBoxModbusPlusNode1";
            this.textBoxModbusPlusNode1.RangeExclude = null;
            this.textBoxModbusPlusNode1.Size = new System.Drawing.Size(40, 21);
            this.textBoxModbusPlusNode1.TabIndex = 16;
            this.textBoxModbusPlusNode1.Validate = true;
            this.textBoxModbusPlusNode1.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // radioButtonProgramMaster
            // 
            this.radioButtonProgramMaster.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonProgramMaster.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonProgramMaster.Location = new System.Drawing.Point(8, 50);
            this.radioButtonProgramMaster.Name = "radioButtonProgramMaster";
            this.radioButtonProgramMaster.Size = new System.Drawing.Size(120, 16);
            this.radioButtonProgramMaster.TabIndex = 6;
            this.radioButtonProgramMaster.Text = "Program Master";
            this.radioButtonProgramMaster.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioButtonProgramMaster.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            this.radioButtonProgramMaster.Click += new System.EventHandler(this.radioButtonProgramMaster_Click);
            // 
            // radioButtonDataMaster
            // 
            this.radioButtonDataMaster.Checked = true;
            this.radioButtonDataMaster.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonDataMaster.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDataMaster.Location = new System.Drawing.Point(8, 26);
            this.radioButtonDataMaster.Name = "radioButtonDataMaster";
            this.radioButtonDataMaster.Size = new System.Drawing.Size(112, 16);
            this.radioButtonDataMaster.TabIndex = 15;
            this.radioButtonDataMaster.TabStop = true;
            this.radioButtonDataMaster.Text = "Data Master";
            this.radioButtonDataMaster.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            this.radioButtonDataMaster.Click += new System.EventHandler(this.radioButtonDataMaster_Click);
            // 
            // labelOptionalNodes
            // 
            this.labelOptionalNodes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOptionalNodes.Location = new System.Drawing.Point(169, 56);
            this.labelOptionalNodes.Name = "labelOptionalNodes";
            this.labelOptionalNodes.Size = new System.Drawing.Size(195, 16);
            this.labelOptionalNodes.TabIndex = 12;
            this.labelOptionalNodes.Text = "|_________Optional Nodes________|";
            // 
            // panelTCPIP_DNS
            // 
            this.panelTCPIP_DNS.Controls.Add(this.checkBoxGateway);
            this.panelTCPIP_DNS.Controls.Add(this.groupBoxTCPIP_DNS);
            this.panelTCPIP_DNS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTCPIP_DNS.Location = new System.Drawing.Point(-7, 0);
            this.panelTCPIP_DNS.Name = "panelTCPIP_DNS";
            this.panelTCPIP_DNS.Size = new System.Drawing.Size(590, 128);
            this.panelTCPIP_DNS.TabIndex = 0;
            // 
            // checkBoxGateway
            // 
            this.checkBoxGateway.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxGateway.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxGateway.Location = new System.Drawing.Point(352, 40);
            this.checkBoxGateway.Name = "checkBoxGateway";
            this.checkBoxGateway.Size = new System.Drawing.Size(94, 16);
            this.checkBoxGateway.TabIndex = 13;
            this.checkBoxGateway.Text = "Gateway";
            this.checkBoxGateway.Click += new System.EventHandler(this.checkBoxGateway_Click);
            // 
            // groupBoxTCPIP_DNS
            // 
            this.groupBoxTCPIP_DNS.Controls.Add(this.groupBoxPortNumber);
            this.groupBoxTCPIP_DNS.Controls.Add(this.textBoxTCPIP2);
            this.groupBoxTCPIP_DNS.Controls.Add(this.textBoxTCPIP3);
            this.groupBoxTCPIP_DNS.Controls.Add(this.textBoxTCPIP4);
            this.groupBoxTCPIP_DNS.Controls.Add(this.textBoxTCPIP1);
            this.groupBoxTCPIP_DNS.Controls.Add(this.groupBoxGateway);
            this.groupBoxTCPIP_DNS.Controls.Add(this.textBoxDNS);
            this.groupBoxTCPIP_DNS.Controls.Add(this.radioButtonDNS);
            this.groupBoxTCPIP_DNS.Controls.Add(this.radioButtonTCPIP);
            this.groupBoxTCPIP_DNS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxTCPIP_DNS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxTCPIP_DNS.Location = new System.Drawing.Point(8, -1);
            this.groupBoxTCPIP_DNS.Name = "groupBoxTCPIP_DNS";
            this.groupBoxTCPIP_DNS.Size = new System.Drawing.Size(536, 121);
            this.groupBoxTCPIP_DNS.TabIndex = 0;
            this.groupBoxTCPIP_DNS.TabStop = false;
            this.groupBoxTCPIP_DNS.Text = "TCP IP / DNS";
            // 
            // groupBoxPortNumber
            // 
            this.groupBoxPortNumber.Controls.Add(this.labelPortNumber);
            this.groupBoxPortNumber.Controls.Add(this.textBoxPortN);
            this.groupBoxPortNumber.Location = new System.Drawing.Point(328, 72);
            this.groupBoxPortNumber.Name = "groupBoxPortNumber";
            this.groupBoxPortNumber.Size = new System.Drawing.Size(200, 45);
            this.groupBoxPortNumber.TabIndex = 13;
            this.groupBoxPortNumber.TabStop = false;
            this.groupBoxPortNumber.Text = "Port Number";
            // 
            // labelPortNumber
            // 
            this.labelPortNumber.Location = new System.Drawing.Point(16, 24);
            this.labelPortNumber.Name = "labelPortNumber";
            this.labelPortNumber.Size = new System.Drawing.Size(88, 14);
            this.labelPortNumber.TabIndex = 13;
            this.labelPortNumber.Text = "Destination";
            // 
            // textBoxPortN
            // 
            this.textBoxPortN.Location = new System.Drawing.Point(136, 16);
            this.textBoxPortN.Max = ((long)(65535));
            this.textBoxPortN.MaxLength = 5;
            this.textBoxPortN.Min = ((long)(0));
            this.textBoxPortN.Name = "textBoxPortN";
            this.textBoxPortN.RangeExclude = null;
            this.textBoxPortN.Size = new System.Drawing.Size(40, 21);
            this.textBoxPortN.TabIndex = 20;
            this.textBoxPortN.Validate = true;
            this.textBoxPortN.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxTCPIP2
            // 
            this.textBoxTCPIP2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTCPIP2.Location = new System.Drawing.Point(160, 32);
            this.textBoxTCPIP2.Max = ((long)(255));
            this.textBoxTCPIP2.MaxLength = 4;
            this.textBoxTCPIP2.Min = ((long)(0));
            this.textBoxTCPIP2.Name = "textBoxTCPIP2";
            this.textBoxTCPIP2.RangeExclude = null;
            this.textBoxTCPIP2.Size = new System.Drawing.Size(40, 21);
            this.textBoxTCPIP2.TabIndex = 7;
            this.textBoxTCPIP2.Validate = true;
            this.textBoxTCPIP2.TextChanged += new System.EventHandler(this.textBoxTCPIP2_TextChanged);
            this.textBoxTCPIP2.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxTCPIP3
            // 
            this.textBoxTCPIP3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTCPIP3.Location = new System.Drawing.Point(216, 32);
            this.textBoxTCPIP3.Max = ((long)(255));
            this.textBoxTCPIP3.MaxLength = 4;
            this.textBoxTCPIP3.Min = ((long)(0));
            this.textBoxTCPIP3.Name = "textBoxTCPIP3";
            this.textBoxTCPIP3.RangeExclude = null;
            this.textBoxTCPIP3.Size = new System.Drawing.Size(40, 21);
            this.textBoxTCPIP3.TabIndex = 8;
            this.textBoxTCPIP3.Validate = true;
            this.textBoxTCPIP3.TextChanged += new System.EventHandler(this.textBoxTCPIP3_TextChanged);
            this.textBoxTCPIP3.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxTCPIP4
            // 
            this.textBoxTCPIP4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTCPIP4.Location = new System.Drawing.Point(272, 32);
            this.textBoxTCPIP4.Max = ((long)(255));
            this.textBoxTCPIP4.MaxLength = 4;
            this.textBoxTCPIP4.Min = ((long)(0));
            this.textBoxTCPIP4.Name = "textBoxTCPIP4";
            this.textBoxTCPIP4.RangeExclude = null;
            this.textBoxTCPIP4.Size = new System.Drawing.Size(40, 21);
            this.textBoxTCPIP4.TabIndex = 9;
            this.textBoxTCPIP4.Validate = true;
            this.textBoxTCPIP4.TextChanged += new System.EventHandler(this.textBoxTCPIP4_TextChanged);
            this.textBoxTCPIP4.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxTCPIP1
            // 
            this.textBoxTCPIP1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTCPIP1.Location = new System.Drawing.Point(104, 32);
            this.textBoxTCPIP1.Max = ((long)(255));
            this.textBoxTCPIP1.MaxLength = 4;
            this.textBoxTCPIP1.Min = ((long)(0));
            this.textBoxTCPIP1.Name = "textBoxTCPIP1";
            this.textBoxTCPIP1.RangeExclude = null;
            this.textBoxTCPIP1.Size = new System.Drawing.Size(40, 21);
            this.textBoxTCPIP1.TabIndex = 6;
            this.textBoxTCPIP1.Validate = true;
            this.textBoxTCPIP1.TextChanged += new System.EventHandler(this.textBoxTCPIP1_TextChanged);
            this.textBoxTCPIP1.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // groupBoxGateway
            // 
            this.groupBoxGateway.Controls.Add(this.labelModbusIndex);
            this.groupBoxGateway.Controls.Add(this.textBoxModbusIndex);
            this.groupBoxGateway.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxGateway.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxGateway.Location = new System.Drawing.Point(328, 8);
            this.groupBoxGateway.Name = "groupBoxGateway";
            this.groupBoxGateway.Size = new System.Drawing.Size(200, 60);
            this.groupBoxGateway.TabIndex = 12;
            this.groupBoxGateway.TabStop = false;
            this.groupBoxGateway.Text = "Gateway";
            // 
            // labelModbusIndex
            // 
            this.labelModbusIndex.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelModbusIndex.Location = new System.Drawing.Point(16, 16);
            this.labelModbusIndex.Name = "labelModbusIndex";
            this.labelModbusIndex.Size = new System.Drawing.Size(96, 14);
            this.labelModbusIndex.TabIndex = 2;
            this.labelModbusIndex.Text = "MODBUS Index";
            // 
            // textBoxModbusIndex
            // 
            this.textBoxModbusIndex.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxModbusIndex.Location = new System.Drawing.Point(136, 16);
            this.textBoxModbusIndex.Max = ((long)(255));
            this.textBoxModbusIndex.MaxLength = 3;
            this.textBoxModbusIndex.Min = ((long)(0));
            this.textBoxModbusIndex.Name = "textBoxModbusIndex";
            this.textBoxModbusIndex.RangeExclude = null;
            this.textBoxModbusIndex.Size = new System.Drawing.Size(40, 21);
            this.textBoxModbusIndex.TabIndex = 12;
            this.textBoxModbusIndex.Validate = true;
            this.textBoxModbusIndex.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxDNS
            // 
            this.textBoxDNS.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxDNS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDNS.Location = new System.Drawing.Point(104, 64);
            this.textBoxDNS.MaxLength = 42;
            this.textBoxDNS.Name = "textBoxDNS";
            this.textBoxDNS.Size = new System.Drawing.Size(208, 21);
            this.textBoxDNS.TabIndex = 11;
            this.textBoxDNS.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            this.textBoxDNS.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxDNS_Validating);
            // 
            // radioButtonDNS
            // 
            this.radioButtonDNS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonDNS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDNS.Location = new System.Drawing.Point(8, 67);
            this.radioButtonDNS.Name = "radioButtonDNS";
            this.radioButtonDNS.Size = new System.Drawing.Size(88, 16);
            this.radioButtonDNS.TabIndex = 10;
            this.radioButtonDNS.Text = "DNS";
            this.radioButtonDNS.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            this.radioButtonDNS.Click += new System.EventHandler(this.radioButtonDNS_Click);
            // 
            // radioButtonTCPIP
            // 
            this.radioButtonTCPIP.Checked = true;
            this.radioButtonTCPIP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonTCPIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonTCPIP.Location = new System.Drawing.Point(8, 35);
            this.radioButtonTCPIP.Name = "radioButtonTCPIP";
            this.radioButtonTCPIP.Size = new System.Drawing.Size(96, 16);
            this.radioButtonTCPIP.TabIndex = 5;
            this.radioButtonTCPIP.TabStop = true;
            this.radioButtonTCPIP.Text = "TCP IP";
            this.radioButtonTCPIP.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            this.radioButtonTCPIP.Click += new System.EventHandler(this.radioButtonTCPIP_Click);
            // 
            // checkBoxNOE_NOM_NWM
            // 
            this.checkBoxNOE_NOM_NWM.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxNOE_NOM_NWM.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxNOE_NOM_NWM.Location = new System.Drawing.Point(152, 224);
            this.checkBoxNOE_NOM_NWM.Name = "checkBoxNOE_NOM_NWM";
            this.checkBoxNOE_NOM_NWM.Size = new System.Drawing.Size(376, 32);
            this.checkBoxNOE_NOM_NWM.TabIndex = 21;
            this.checkBoxNOE_NOM_NWM.Text = "NOE/NOM/NWM";
            this.checkBoxNOE_NOM_NWM.Click += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // panelModbusSerial
            // 
            this.panelModbusSerial.Controls.Add(this.groupBoxModbusSerial);
            this.panelModbusSerial.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelModbusSerial.Location = new System.Drawing.Point(-8, 128);
            this.panelModbusSerial.Name = "panelModbusSerial";
            this.panelModbusSerial.Size = new System.Drawing.Size(104, 96);
            this.panelModbusSerial.TabIndex = 1;
            // 
            // groupBoxModbusSerial
            // 
            this.groupBoxModbusSerial.Controls.Add(this.textBoxPLCNode);
            this.groupBoxModbusSerial.Controls.Add(this.labelPLCNode);
            this.groupBoxModbusSerial.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxModbusSerial.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxModbusSerial.Location = new System.Drawing.Point(8, 8);
            this.groupBoxModbusSerial.Name = "groupBoxModbusSerial";
            this.groupBoxModbusSerial.Size = new System.Drawing.Size(92, 80);
            this.groupBoxModbusSerial.TabIndex = 0;
            this.groupBoxModbusSerial.TabStop = false;
            this.groupBoxModbusSerial.Text = "ModbusSerial";
            // 
            // textBoxPLCNode
            // 
            this.textBoxPLCNode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPLCNode.Location = new System.Drawing.Point(4, 43);
            this.textBoxPLCNode.Max = ((long)(247));
            this.textBoxPLCNode.MaxLength = 3;
            this.textBoxPLCNode.Min = ((long)(1));
            this.textBoxPLCNode.Name = "textBoxPLCNode";
            this.textBoxPLCNode.RangeExclude = null;
            this.textBoxPLCNode.Size = new System.Drawing.Size(64, 21);
            this.textBoxPLCNode.TabIndex = 14;
            this.textBoxPLCNode.Validate = true;
            this.textBoxPLCNode.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // labelPLCNode
            // 
            this.labelPLCNode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPLCNode.Location = new System.Drawing.Point(4, 19);
            this.labelPLCNode.Name = "labelPLCNode";
            this.labelPLCNode.Size = new System.Drawing.Size(86, 24);
            this.labelPLCNode.TabIndex = 0;
            this.labelPLCNode.Text = "PLC Node";
            // 
            // labelInstanceNumber
            // 
            this.labelInstanceNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInstanceNumber.Location = new System.Drawing.Point(0, 195);
            this.labelInstanceNumber.Name = "labelInstanceNumber";
            this.labelInstanceNumber.Size = new System.Drawing.Size(92, 16);
            this.labelInstanceNumber.TabIndex = 14;
            this.labelInstanceNumber.Text = "Instance Number";
            // 
            // checkBox1KService
            // 
            this.checkBox1KService.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBox1KService.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1KService.Location = new System.Drawing.Point(144, 195);
            this.checkBox1KService.Name = "checkBox1KService";
            this.checkBox1KService.Size = new System.Drawing.Size(72, 16);
            this.checkBox1KService.TabIndex = 35;
            this.checkBox1KService.Text = "1K Service";
            this.checkBox1KService.Click += new System.EventHandler(this.checkBox1KService_Click);
            // 
            // groupBoxNetworkAddress
            // 
            this.groupBoxNetworkAddress.Controls.Add(this.labelGate);
            this.groupBoxNetworkAddress.Controls.Add(this.labelStation);
            this.groupBoxNetworkAddress.Controls.Add(this.labelNetwork);
            this.groupBoxNetworkAddress.Controls.Add(this.checkBoxETY120);
            this.groupBoxNetworkAddress.Controls.Add(this.textBoxETYTCPIP4);
            this.groupBoxNetworkAddress.Controls.Add(this.textBoxETYTCPIP3);
            this.groupBoxNetworkAddress.Controls.Add(this.textBoxETYTCPIP2);
            this.groupBoxNetworkAddress.Controls.Add(this.textBoxETYTCPIP1);
            this.groupBoxNetworkAddress.Controls.Add(this.textBoxLevel4);
            this.groupBoxNetworkAddress.Controls.Add(this.textBoxGate);
            this.groupBoxNetworkAddress.Controls.Add(this.textBoxLevel6);
            this.groupBoxNetworkAddress.Controls.Add(this.textBoxStation);
            this.groupBoxNetworkAddress.Controls.Add(this.textBoxNetwork);
            this.groupBoxNetworkAddress.Controls.Add(this.groupBoxAddressingLevels);
            this.groupBoxNetworkAddress.Controls.Add(this.textBoxLevel5);
            this.groupBoxNetworkAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxNetworkAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxNetworkAddress.Location = new System.Drawing.Point(2, 32);
            this.groupBoxNetworkAddress.Name = "groupBoxNetworkAddress";
            this.groupBoxNetworkAddress.Size = new System.Drawing.Size(472, 152);
            this.groupBoxNetworkAddress.TabIndex = 0;
            this.groupBoxNetworkAddress.TabStop = false;
            this.groupBoxNetworkAddress.Text = "Network Address";
            // 
            // labelGate
            // 
            this.labelGate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGate.Location = new System.Drawing.Point(256, 80);
            this.labelGate.Name = "labelGate";
            this.labelGate.Size = new System.Drawing.Size(48, 16);
            this.labelGate.TabIndex = 14;
            this.labelGate.Text = "Gate";
            // 
            // labelStation
            // 
            this.labelStation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStation.Location = new System.Drawing.Point(200, 80);
            this.labelStation.Name = "labelStation";
            this.labelStation.Size = new System.Drawing.Size(48, 16);
            this.labelStation.TabIndex = 13;
            this.labelStation.Text = "Station";
            // 
            // labelNetwork
            // 
            this.labelNetwork.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNetwork.Location = new System.Drawing.Point(144, 80);
            this.labelNetwork.Name = "labelNetwork";
            this.labelNetwork.Size = new System.Drawing.Size(48, 16);
            this.labelNetwork.TabIndex = 12;
            this.labelNetwork.Text = "Network";
            // 
            // checkBoxETY120
            // 
            this.checkBoxETY120.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxETY120.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxETY120.Location = new System.Drawing.Point(144, 25);
            this.checkBoxETY120.Name = "checkBoxETY120";
            this.checkBoxETY120.Size = new System.Drawing.Size(116, 36);
            this.checkBoxETY120.TabIndex = 29;
            this.checkBoxETY120.Text = "Through ETY120 (IP)";
            this.checkBoxETY120.Click += new System.EventHandler(this.checkBoxETY120_Click);
            // 
            // textBoxETYTCPIP4
            // 
            this.textBoxETYTCPIP4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxETYTCPIP4.Location = new System.Drawing.Point(408, 32);
            this.textBoxETYTCPIP4.Max = ((long)(255));
            this.textBoxETYTCPIP4.MaxLength = 3;
            this.textBoxETYTCPIP4.Min = ((long)(0));
            this.textBoxETYTCPIP4.Name = "textBoxETYTCPIP4";
            this.textBoxETYTCPIP4.RangeExclude = null;
            this.textBoxETYTCPIP4.Size = new System.Drawing.Size(40, 21);
            this.textBoxETYTCPIP4.TabIndex = 33;
            this.textBoxETYTCPIP4.Validate = true;
            this.textBoxETYTCPIP4.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxETYTCPIP3
            // 
            this.textBoxETYTCPIP3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxETYTCPIP3.Location = new System.Drawing.Point(360, 32);
            this.textBoxETYTCPIP3.Max = ((long)(255));
            this.textBoxETYTCPIP3.MaxLength = 3;
            this.textBoxETYTCPIP3.Min = ((long)(0));
            this.textBoxETYTCPIP3.Name = "textBoxETYTCPIP3";
            this.textBoxETYTCPIP3.RangeExclude = null;
            this.textBoxETYTCPIP3.Size = new System.Drawing.Size(40, 21);
            this.textBoxETYTCPIP3.TabIndex = 32;
            this.textBoxETYTCPIP3.Validate = true;
            this.textBoxETYTCPIP3.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxETYTCPIP2
            // 
            this.textBoxETYTCPIP2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxETYTCPIP2.Location = new System.Drawing.Point(312, 32);
            this.textBoxETYTCPIP2.Max = ((long)(255));
            this.textBoxETYTCPIP2.MaxLength = 3;
            this.textBoxETYTCPIP2.Min = ((long)(0));
            this.textBoxETYTCPIP2.Name = "textBoxETYTCPIP2";
            this.textBoxETYTCPIP2.RangeExclude = null;
            this.textBoxETYTCPIP2.Size = new System.Drawing.Size(40, 21);
            this.textBoxETYTCPIP2.TabIndex = 31;
            this.textBoxETYTCPIP2.Validate = true;
            this.textBoxETYTCPIP2.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxETYTCPIP1
            // 
            this.textBoxETYTCPIP1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxETYTCPIP1.Location = new System.Drawing.Point(264, 32);
            this.textBoxETYTCPIP1.Max = ((long)(255));
            this.textBoxETYTCPIP1.MaxLength = 3;
            this.textBoxETYTCPIP1.Min = ((long)(0));
            this.textBoxETYTCPIP1.Name = "textBoxETYTCPIP1";
            this.textBoxETYTCPIP1.RangeExclude = null;
            this.textBoxETYTCPIP1.Size = new System.Drawing.Size(40, 21);
            this.textBoxETYTCPIP1.TabIndex = 30;
            this.textBoxETYTCPIP1.Validate = true;
            this.textBoxETYTCPIP1.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxLevel4
            // 
            this.textBoxLevel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLevel4.Location = new System.Drawing.Point(312, 104);
            this.textBoxLevel4.Max = ((long)(255));
            this.textBoxLevel4.MaxLength = 3;
            this.textBoxLevel4.Min = ((long)(0));
            this.textBoxLevel4.Name = "textBoxLevel4";
            this.textBoxLevel4.RangeExclude = null;
            this.textBoxLevel4.Size = new System.Drawing.Size(40, 21);
            this.textBoxLevel4.TabIndex = 26;
            this.textBoxLevel4.Validate = true;
            this.textBoxLevel4.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxGate
            // 
            this.textBoxGate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxGate.Location = new System.Drawing.Point(256, 104);
            this.textBoxGate.Max = ((long)(255));
            this.textBoxGate.MaxLength = 3;
            this.textBoxGate.Min = ((long)(0));
            this.textBoxGate.Name = "textBoxGate";
            this.textBoxGate.RangeExclude = "";
            this.textBoxGate.Size = new System.Drawing.Size(40, 21);
            this.textBoxGate.TabIndex = 25;
            this.textBoxGate.Validate = true;
            this.textBoxGate.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            this.textBoxGate.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxGate_Validating);
            // 
            // textBoxLevel6
            // 
            this.textBoxLevel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLevel6.Location = new System.Drawing.Point(424, 104);
            this.textBoxLevel6.Max = ((long)(255));
            this.textBoxLevel6.MaxLength = 3;
            this.textBoxLevel6.Min = ((long)(0));
            this.textBoxLevel6.Name = "textBoxLevel6";
            this.textBoxLevel6.RangeExclude = null;
            this.textBoxLevel6.Size = new System.Drawing.Size(40, 21);
            this.textBoxLevel6.TabIndex = 28;
            this.textBoxLevel6.Validate = true;
            this.textBoxLevel6.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxStation
            // 
            this.textBoxStation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxStation.Location = new System.Drawing.Point(200, 104);
            this.textBoxStation.Max = ((long)(63));
            this.textBoxStation.MaxLength = 3;
            this.textBoxStation.Min = ((long)(0));
            this.textBoxStation.Name = "textBoxStation";
            this.textBoxStation.RangeExclude = null;
            this.textBoxStation.Size = new System.Drawing.Size(40, 21);
            this.textBoxStation.TabIndex = 24;
            this.textBoxStation.Validate = false;
            this.textBoxStation.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            this.textBoxStation.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxStation_Validating);
            // 
            // textBoxNetwork
            // 
            this.textBoxNetwork.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNetwork.Location = new System.Drawing.Point(144, 104);
            this.textBoxNetwork.Max = ((long)(127));
            this.textBoxNetwork.MaxLength = 3;
            this.textBoxNetwork.Min = ((long)(0));
            this.textBoxNetwork.Name = "textBoxNetwork";
            this.textBoxNetwork.RangeExclude = null;
            this.textBoxNetwork.Size = new System.Drawing.Size(40, 21);
            this.textBoxNetwork.TabIndex = 23;
            this.textBoxNetwork.Validate = true;
            this.textBoxNetwork.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // groupBoxAddressingLevels
            // 
            this.groupBoxAddressingLevels.Controls.Add(this.radioButton6Levels);
            this.groupBoxAddressingLevels.Controls.Add(this.radioButton5Levels);
            this.groupBoxAddressingLevels.Controls.Add(this.radioButton3Levels);
            this.groupBoxAddressingLevels.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxAddressingLevels.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxAddressingLevels.Location = new System.Drawing.Point(8, 24);
            this.groupBoxAddressingLevels.Name = "groupBoxAddressingLevels";
            this.groupBoxAddressingLevels.Size = new System.Drawing.Size(112, 112);
            this.groupBoxAddressingLevels.TabIndex = 0;
            this.groupBoxAddressingLevels.TabStop = false;
            this.groupBoxAddressingLevels.Text = "Addressing levels";
            // 
            // radioButton6Levels
            // 
            this.radioButton6Levels.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton6Levels.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton6Levels.Location = new System.Drawing.Point(16, 80);
            this.radioButton6Levels.Name = "radioButton6Levels";
            this.radioButton6Levels.Size = new System.Drawing.Size(80, 16);
            this.radioButton6Levels.TabIndex = 42;
            this.radioButton6Levels.TabStop = true;
            this.radioButton6Levels.Text = "6 levels";
            this.radioButton6Levels.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            this.radioButton6Levels.Click += new System.EventHandler(this.radioButton6Levels_Click);
            // 
            // radioButton5Levels
            // 
            this.radioButton5Levels.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton5Levels.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton5Levels.Location = new System.Drawing.Point(16, 56);
            this.radioButton5Levels.Name = "radioButton5Levels";
            this.radioButton5Levels.Size = new System.Drawing.Size(80, 16);
            this.radioButton5Levels.TabIndex = 41;
            this.radioButton5Levels.TabStop = true;
            this.radioButton5Levels.Text = "5 levels";
            this.radioButton5Levels.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            this.radioButton5Levels.Click += new System.EventHandler(this.radioButton5Levels_Click);
            // 
            // radioButton3Levels
            // 
            this.radioButton3Levels.Checked = true;
            this.radioButton3Levels.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton3Levels.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton3Levels.Location = new System.Drawing.Point(16, 32);
            this.radioButton3Levels.Name = "radioButton3Levels";
            this.radioButton3Levels.Size = new System.Drawing.Size(80, 16);
            this.radioButton3Levels.TabIndex = 22;
            this.radioButton3Levels.TabStop = true;
            this.radioButton3Levels.Text = "3 levels";
            this.radioButton3Levels.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            this.radioButton3Levels.Click += new System.EventHandler(this.radioButton3Levels_Click);
            // 
            // textBoxLevel5
            // 
            this.textBoxLevel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLevel5.Location = new System.Drawing.Point(368, 104);
            this.textBoxLevel5.Max = ((long)(255));
            this.textBoxLevel5.MaxLength = 3;
            this.textBoxLevel5.Min = ((long)(0));
            this.textBoxLevel5.Name = "textBoxLevel5";
            this.textBoxLevel5.RangeExclude = null;
            this.textBoxLevel5.Size = new System.Drawing.Size(40, 21);
            this.textBoxLevel5.TabIndex = 27;
            this.textBoxLevel5.Validate = true;
            this.textBoxLevel5.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // textBoxInstanceNumber
            // 
            this.textBoxInstanceNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxInstanceNumber.Location = new System.Drawing.Point(93, 192);
            this.textBoxInstanceNumber.Max = ((long)(0));
            this.textBoxInstanceNumber.MaxLength = 2;
            this.textBoxInstanceNumber.Min = ((long)(0));
            this.textBoxInstanceNumber.Name = "textBoxInstanceNumber";
            this.textBoxInstanceNumber.RangeExclude = null;
            this.textBoxInstanceNumber.Size = new System.Drawing.Size(32, 21);
            this.textBoxInstanceNumber.TabIndex = 34;
            this.textBoxInstanceNumber.Validate = false;
            this.textBoxInstanceNumber.Validated += new System.EventHandler(this.textBoxInstanceNumber_Validated);
            // 
            // textBoxAliasPath
            // 
            this.textBoxAliasPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxAliasPath.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxAliasPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAliasPath.Location = new System.Drawing.Point(376, 380);
            this.textBoxAliasPath.MaxLength = 60;
            this.textBoxAliasPath.Name = "textBoxAliasPath";
            this.textBoxAliasPath.ReadOnly = true;
            this.textBoxAliasPath.Size = new System.Drawing.Size(376, 21);
            this.textBoxAliasPath.TabIndex = 40;
            this.textBoxAliasPath.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAliasPath_Validating);
            // 
            // checkBoxMinimumCommunicationProfile
            // 
            this.checkBoxMinimumCommunicationProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxMinimumCommunicationProfile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxMinimumCommunicationProfile.Location = new System.Drawing.Point(392, 352);
            this.checkBoxMinimumCommunicationProfile.Name = "checkBoxMinimumCommunicationProfile";
            this.checkBoxMinimumCommunicationProfile.Size = new System.Drawing.Size(352, 16);
            this.checkBoxMinimumCommunicationProfile.TabIndex = 36;
            this.checkBoxMinimumCommunicationProfile.Text = "Minimum Communication Profile";
            this.checkBoxMinimumCommunicationProfile.Click += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // panelXWay
            // 
            this.panelXWay.Controls.Add(this.groupBoxXWayGateway);
            this.panelXWay.Controls.Add(this.labelInstanceNumber);
            this.panelXWay.Controls.Add(this.textBoxInstanceNumber);
            this.panelXWay.Controls.Add(this.checkBox1KService);
            this.panelXWay.Controls.Add(this.groupBoxNetworkAddress);
            this.panelXWay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelXWay.Location = new System.Drawing.Point(216, 96);
            this.panelXWay.Name = "panelXWay";
            this.panelXWay.Size = new System.Drawing.Size(488, 264);
            this.panelXWay.TabIndex = 10;
            this.panelXWay.Visible = false;
            // 
            // groupBoxXWayGateway
            // 
            this.groupBoxXWayGateway.Controls.Add(this.labelXWayGatewayIndex);
            this.groupBoxXWayGateway.Controls.Add(this.textBoxXWayGateway);
            this.groupBoxXWayGateway.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxXWayGateway.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxXWayGateway.Location = new System.Drawing.Point(352, 192);
            this.groupBoxXWayGateway.Name = "groupBoxXWayGateway";
            this.groupBoxXWayGateway.Size = new System.Drawing.Size(120, 48);
            this.groupBoxXWayGateway.TabIndex = 36;
            this.groupBoxXWayGateway.TabStop = false;
            this.groupBoxXWayGateway.Text = "XWAY Gateway";
            // 
            // labelXWayGatewayIndex
            // 
            this.labelXWayGatewayIndex.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXWayGatewayIndex.Location = new System.Drawing.Point(16, 24);
            this.labelXWayGatewayIndex.Name = "labelXWayGatewayIndex";
            this.labelXWayGatewayIndex.Size = new System.Drawing.Size(40, 16);
            this.labelXWayGatewayIndex.TabIndex = 2;
            this.labelXWayGatewayIndex.Text = "Index";
            // 
            // textBoxXWayGateway
            // 
            this.textBoxXWayGateway.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxXWayGateway.Location = new System.Drawing.Point(64, 19);
            this.textBoxXWayGateway.Max = ((long)(65535));
            this.textBoxXWayGateway.MaxLength = 5;
            this.textBoxXWayGateway.Min = ((long)(1));
            this.textBoxXWayGateway.Name = "textBoxXWayGateway";
            this.textBoxXWayGateway.RangeExclude = null;
            this.textBoxXWayGateway.Size = new System.Drawing.Size(40, 21);
            this.textBoxXWayGateway.TabIndex = 12;
            this.textBoxXWayGateway.Validate = true;
            this.textBoxXWayGateway.Validated += new System.EventHandler(this.UpdateAliasPath_Event);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.panel1.Controls.Add(this.labelDriverName);
            this.panel1.Controls.Add(this.labelDriver);
            this.panel1.Location = new System.Drawing.Point(218, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(526, 24);
            this.panel1.TabIndex = 13;
            // 
            // labelDriverName
            // 
            this.labelDriverName.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.labelDriverName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDriverName.Location = new System.Drawing.Point(64, 4);
            this.labelDriverName.Name = "labelDriverName";
            this.labelDriverName.Size = new System.Drawing.Size(184, 16);
            this.labelDriverName.TabIndex = 3;
            // 
            // labelDriver
            // 
            this.labelDriver.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.labelDriver.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDriver.Location = new System.Drawing.Point(8, 4);
            this.labelDriver.Name = "labelDriver";
            this.labelDriver.Size = new System.Drawing.Size(48, 16);
            this.labelDriver.TabIndex = 2;
            // 
            // DriverWizard
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(762, 448);
            this.Controls.Add(this.checkBoxMinimumCommunicationProfile);
            this.Controls.Add(this.panelDirect);
            this.Controls.Add(this.panelXWay);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeViewAddress);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.textBoxAliasPath);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.panelPLCS);
            this.Controls.Add(this.labelAliasPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DriverWizard";
            this.Text = "Device Address";
            this.Load += new System.EventHandler(this.DriverWizard_Load);
            this.Closed += new System.EventHandler(this.DriverWizard_Closed);
            this.Click += new System.EventHandler(this.checkBoxGateway_Click);
            this.Validated += new System.EventHandler(this.textBoxAdapterNumber_Validated);
            this.panelPLCS.ResumeLayout(false);
            this.groupBoxPLCS.ResumeLayout(false);
            this.panelDirect.ResumeLayout(false);
            this.panelDirect.PerformLayout();
            this.panelModbusPlus.ResumeLayout(false);
            this.groupBoxModbusPlus.ResumeLayout(false);
            this.groupBoxModbusPlus.PerformLayout();
            this.panelTCPIP_DNS.ResumeLayout(false);
            this.groupBoxTCPIP_DNS.ResumeLayout(false);
            this.groupBoxTCPIP_DNS.PerformLayout();
            this.groupBoxPortNumber.ResumeLayout(false);
            this.groupBoxPortNumber.PerformLayout();
            this.groupBoxGateway.ResumeLayout(false);
            this.groupBoxGateway.PerformLayout();
            this.panelModbusSerial.ResumeLayout(false);
            this.groupBoxModbusSerial.ResumeLayout(false);
            this.groupBoxModbusSerial.PerformLayout();
            this.groupBoxNetworkAddress.ResumeLayout(false);
            this.groupBoxNetworkAddress.PerformLayout();
            this.groupBoxAddressingLevels.ResumeLayout(false);
            this.panelXWay.ResumeLayout(false);
            this.panelXWay.PerformLayout();
            this.groupBoxXWayGateway.ResumeLayout(false);
            this.groupBoxXWayGateway.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#endregion

		#region ________________EVENT HANDLING____________

		#region ____________Reset Button Handling___________

		/// <summary>
		/// Brings the form back to the state for the selected node: text cleared, everything shown
		/// and enabled, then node-specific hiding. Layout is suspended so these show and hide steps
		/// cause one relayout. SetControlsState relies on ShowAllControls running first, because it
		/// only hides or disables things.
		/// </summary>
		private void ResetControls()
		{
			SuspendLayout();
			ClearAllTextBox(this.Controls);
			// This step must follow the clearing, because SetControlsState fills empty adapter and
			// instance boxes with default values that the clearing would otherwise erase.
			ShowSelectedNodeControls();
			SetControlsState(treeViewAddress.SelectedNode);
			ResumeLayout();
		}

		/// <summary>
		/// Chooses which of the three large areas stay visible. A direct child keeps panelDirect
		/// and panelPLCS. An XWAY child keeps panelXWay and hides radioButtonConcept. A root node
		/// hides all panels; OTHER also becomes the one case where the alias box can be typed in.
		/// </summary>
		private void ShowSelectedNodeControls()
		{
			this.textBoxAliasPath.ReadOnly = true;
			// Each control is made visible and enabled first, so every hide below starts from a
			// known state.
			ShowAllControls( this.Controls );
			
			// FullPath of a child begins with its parent's text, so StartsWith picks the whole
			// DIRECT branch. The extra text check leaves the root node itself out.
			if(  (treeViewAddress.SelectedNode.FullPath.StartsWith("DIRECT"))  && 
				(treeViewAddress.SelectedNode.Text != "DIRECT") )
			{
				this.panelXWay.Hide();
				return;
			}
			else if(  (treeViewAddress.SelectedNode.FullPath.StartsWith("XWAY"))  && 
				(treeViewAddress.SelectedNode.Text != "XWAY") )
			{
				// Concept is not offered on XWAY drivers. A checked but hidden Concept button
				// would still count in the radio group, so Unity is checked in its place to keep
				// one visible choice selected.
				this.radioButtonConcept.Hide();
				this.panelDirect.Hide();
				if(this.radioButtonConcept.Checked)
				{
					this.radioButtonUnity.Checked = true;
				}
				return;
			}
				else if(treeViewAddress.SelectedNode.Text == "OTHER") 
			{
				// Only OTHER lets the user type a path; it still falls through to hide the panels
				// below, like the other roots.
				this.textBoxAliasPath.ReadOnly = false;
			}

			// Reached for the DIRECT, XWAY and OTHER root nodes. With no driver chosen, every
			// address panel and the profile check box are hidden.
			this.panelXWay.Hide();
			this.panelDirect.Hide();
			this.panelPLCS.Hide();
			this.checkBoxMinimumCommunicationProfile.Hide();
		}

		/// <summary>
		/// Walks the control tree depth-first. Each control is made visible and enabled, children
		/// before their parent.
		/// </summary>
		private void ShowAllControls( Control.ControlCollection c)
		{

			for(int i = 0; i < c.Count; i++)
			{

				if(c[i].HasChildren)
				{
					ShowAllControls(c[i].Controls);
				}
				c[i].Show();
				c[i].Enabled = true;
			}
		}

		/// <summary>
		/// Walks the control tree recursively. Captions come from "DriverWizard." + control name,
		/// and tooltips from the same key plus ".ToolTip". Matching is on the exact runtime type
		/// name, so a subclass of Label or Button is skipped unless listed here by type.
		/// </summary>
		private void LocalizeAllControls( Control.ControlCollection c)
		{

			for(int i = 0; i < c.Count; i++)
			{
				if(c[i].HasChildren)
				{
					LocalizeAllControls(c[i].Controls);
				}

				// Text boxes are left out of this group, so their contents are never replaced by a
				// resource string.
				if(	(c[i].GetType().Name == "Label")		||
					(c[i].GetType().Name == "Button")		||
					(c[i].GetType().Name == "RadioButton")	||
					(c[i].GetType().Name == "CheckBox")		||
					(c[i].GetType().Name == "GroupBox")	)
				{
					c[i].Text = resService.GetString("DriverWizard." + c[i].Name);
				}

				// NumericTextBox and NumericTestBoxWithSpaceDot derive from TextBox but have other
				// type names. They are compared with typeof so they still get tooltips.
				if(	(c[i].GetType().Name == "Button")		||
					(c[i].GetType().Name == "RadioButton")	||
					(c[i].GetType().Name == "CheckBox")		||
					(c[i].GetType().Name == "TextBox") || 
					(c[i].GetType() == typeof(NumericTextBox)) ||
					(c[i].GetType() == typeof(NumericTestBoxWithSpaceDot))
					)
				{
					bHoverToolTip.SetToolTip (c[i], resService.GetString("DriverWizard." + c[i].Name + ".ToolTip"));
				}
			}
		}

		/// <summary>
		/// Applies each driver's rules on top of the all-visible state left by
		/// ShowSelectedNodeControls. It resets the adapter range to 1–4 and the validation flags,
		/// hides or disables controls according to the node and the PLC, TCP IP/DNS, gateway, level
		/// and 1K choices, and sets instance-number ranges. Last, it gives empty adapter and
		/// instance boxes their minimum as a default. The driver checks are separate ifs and at
		/// most one matches, since each compares the node text with a different AddressName slot.
		/// </summary>
		private void SetControlsState(TreeNode selected_Node)
		{
			// These values replace the designer's adapter range of 5–5 each time a node is chosen.
			// Only Modbus Serial and Modbus Plus turn adapter validation back on below.
			textBoxAdapterNumber.Min = 1;
			textBoxAdapterNumber.Max = 4;
			textBoxAdapterNumber.Validate = false;
			textBoxInstanceNumber.Validate = true;
			this.buttonReset.Enabled = true;
			bHoverToolTip.SetToolTip (this.textBoxInstanceNumber, resService.GetString("DriverWizard.textBoxInstanceNumber.ToolTip"));

			// Matches the DIRECT root as well, but for the root ShowSelectedNodeControls has
			// already hidden the whole direct panel.
			if(selected_Node.FullPath.StartsWith("DIRECT"))
			{
				// For Unity the profile box is hidden, and Swap 32-bit is shown only for Concept.
				// PLCRadioButton_Click applies the same pairing when the PLC changes.
				if(this.radioButtonUnity.Checked) {this.checkBoxMinimumCommunicationProfile.Hide();}
				if(!this.radioButtonConcept.Checked) {this.checkBoxSwap32bitValues.Hide();}

				// Modbus Serial keeps only the PLC node and adapter number. The TCP IP/DNS panel,
				// the Modbus Plus nodes and NOE/NOM/NWM are hidden.
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.ModbusSerial])
				{
					textBoxAdapterNumber.Validate = true;
					this.panelTCPIP_DNS.Hide();
					this.panelModbusPlus.Hide();
					this.checkBoxNOE_NOM_NWM.Hide();
				}

				// Direct TCP IP has no adapter number and no gateway option. NOE/NOM/NWM stays
				// visible only for Unity.
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.TCP_IP_Direct])
				{
					this.panelModbusPlus.Hide();
					this.panelModbusSerial.Hide();

					this.labelAdapterNumber.Hide();
					this.textBoxAdapterNumber.Hide();
					this.checkBoxGateway.Hide();
					if(!this.radioButtonUnity.Checked)
					{
						this.checkBoxNOE_NOM_NWM.Hide();
					}

					// Only one of the address forms is editable. An IP address uses the four octet
					// boxes, and DNS uses the name box.
					if(this.radioButtonTCPIP.Checked)
					{
						this.textBoxDNS.Enabled = false;
						this.textBoxTCPIP1.Enabled = true;
						this.textBoxTCPIP2.Enabled = true;
						this.textBoxTCPIP3.Enabled = true;
						this.textBoxTCPIP4.Enabled = true;
					}

					if(this.radioButtonDNS.Checked)
					{
						this.textBoxDNS.Enabled = true;
						this.textBoxTCPIP1.Enabled = false;
						this.textBoxTCPIP2.Enabled = false;
						this.textBoxTCPIP3.Enabled = false;
						this.textBoxTCPIP4.Enabled = false;
					}
				}

				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.ModbusPlus])
				{
					textBoxAdapterNumber.Validate = true;
					this.panelTCPIP_DNS.Hide();					
					this.panelModbusSerial.Hide();
					if(!this.radioButtonUnity.Checked) {this.checkBoxNOE_NOM_NWM.Hide();}
				}

				// USB forces Unity and locks the PLC panel. The PLC node is fixed at "0" and
				// greyed out, and Reset is disabled, so there is nothing for the user to enter.
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.USB])
				{
					this.panelPLCS.Enabled			= false;
					this.radioButtonUnity.Checked	= true;
					this.panelTCPIP_DNS.Hide();
					this.panelModbusPlus.Hide();

					this.labelAdapterNumber.Hide();
					this.textBoxAdapterNumber.Hide();
					this.labelAdapterNumber.Hide();
					this.textBoxAdapterNumber.Hide();
					this.checkBoxMinimumCommunicationProfile.Hide();
					this.checkBoxSwap32bitValues.Hide();
					this.checkBoxNOE_NOM_NWM.Hide();

					// The fixed node value still reaches the address, because UpdateDeviceAddress
					// copies textBoxPLCNode for USB.
					this.textBoxPLCNode.Enabled = false;
					this.textBoxPLCNode.Text = "0";
					this.buttonReset.Enabled = false;
				}

				// The Modbus TCP gateway works like direct TCP IP. When the Gateway box is
				// checked, the PLC panel and MODBUS index are dropped and the destination port is
				// offered instead.
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.ModbusTCPGateway])
				{
					this.panelModbusPlus.Hide();
					this.panelModbusSerial.Hide();
					this.labelAdapterNumber.Hide();
					this.textBoxAdapterNumber.Hide();
					this.checkBoxNOE_NOM_NWM.Hide();

					// The Visible test means a hidden Gateway box never hides the PLC panel, even
					// when its checked state remains from earlier.
					if(this.checkBoxGateway.Checked && this.checkBoxGateway.Visible)
					{
						textBoxModbusIndex.Hide();
						labelModbusIndex.Hide();
						this.panelPLCS.Hide();
						this.checkBoxMinimumCommunicationProfile.Hide();
						this.checkBoxSwap32bitValues.Hide();
					}
					// The port is cleared when the gateway is off, so an old port number is not
					// copied into the address by UpdateDeviceAddress.
					if(this.checkBoxGateway.Checked)
					{
						this.groupBoxPortNumber.Show();
						this.labelPortNumber.Show();
						this.textBoxPortN.Show();
					}
					else
					{
						this.groupBoxPortNumber.Hide();
						this.labelPortNumber.Hide();
						this.textBoxPortN.Hide();
						this.textBoxPortN.Text = "";
					}

					if(this.radioButtonTCPIP.Checked)
					{
						this.textBoxDNS.Enabled = false;
						this.textBoxTCPIP1.Enabled = true;
						this.textBoxTCPIP2.Enabled = true;
						this.textBoxTCPIP3.Enabled = true;
						this.textBoxTCPIP4.Enabled = true;
					}

					if(this.radioButtonDNS.Checked)
					{
						this.textBoxDNS.Enabled = true;
						this.textBoxTCPIP1.Enabled = false;
						this.textBoxTCPIP2.Enabled = false;
						this.textBoxTCPIP3.Enabled = false;
						this.textBoxTCPIP4.Enabled = false;
					}

				}
			}

			// For an XWAY driver, the ETY120 IP boxes and the 1K option start hidden. Only the TCP
			// IP XWAY and ETHWAY branches bring them back, and the chosen level count decides how
			// many level boxes stay visible.
			if(selected_Node.FullPath.StartsWith("XWAY"))
			{
				this.checkBoxETY120.Hide();
				this.checkBox1KService.Hide();
				this.textBoxETYTCPIP1.Hide();
				this.textBoxETYTCPIP2.Hide();
				this.textBoxETYTCPIP3.Hide();
				this.textBoxETYTCPIP4.Hide();

				// 3 levels shows network, station and gate only; 5 levels adds levels 4 and 5; 6
				// levels adds level 6.
				if(this.radioButton3Levels.Checked)
				{
					this.textBoxLevel4.Hide();
					this.textBoxLevel5.Hide();
					this.textBoxLevel6.Hide();
				}
				if(this.radioButton5Levels.Checked)
				{
					this.textBoxLevel6.Hide();
				}

				if(this.radioButtonUnity.Checked) 
				{
					this.checkBoxMinimumCommunicationProfile.Hide();
					this.checkBoxSwap32bitValues.Hide();
				}

				// Each XWAY driver sets its own instance range; for example FIP allows 1 to 2. The
				// default at the end of the method then fills an empty box with "01".
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.FIP])
				{
					this.textBoxInstanceNumber.Min = 1;
					this.textBoxInstanceNumber.Max = 2;
				}
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.FIP_PCMICA])
				{
					bHoverToolTip.SetToolTip (this.textBoxInstanceNumber, resService.GetString("DriverWizard.textBoxInstanceNumber.UNITEWAYandFIPPCMCIA.ToolTip"));
					this.textBoxInstanceNumber.Min = 1;
					this.textBoxInstanceNumber.Max = 1;
				}
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.ISAWAY])
				{
					this.textBoxInstanceNumber.Min = 1;
					this.textBoxInstanceNumber.Max = 2;
				}
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.PCIWAY])
				{
					this.textBoxInstanceNumber.Min = 1;
					this.textBoxInstanceNumber.Max = 2;
				}
				// TCP IP XWAY is the only driver that offers ETY120 addressing and allows
				// instances 1 to 9. It also offers the 1K service when the PLC is not Unity.
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.TCP_IP_Xway])
				{
					bHoverToolTip.SetToolTip (this.textBoxInstanceNumber, resService.GetString("DriverWizard.textBoxInstanceNumber.TCPIP.ToolTip"));
					this.textBoxInstanceNumber.Min = 1;
					this.textBoxInstanceNumber.Max = 9;

					this.checkBoxETY120.Show();
					this.checkBox1KService.Show();
					// The 1K service is not offered for Unity, and the gate is made editable again
					// in case an earlier 1K selection had locked it.
					if(this.radioButtonUnity.Checked) 
					{
						this.checkBox1KService.Hide();
						this.textBoxGate.Enabled = true;
					}
					else
					{
						this.checkBox1KService.Show();
					}

					// The Visible test keeps a checked but hidden 1K box from forcing the gate.
					// When 1K applies, the gate is set to 7 and locked, the value
					// textBoxGate_Validating otherwise rejects.
					if(this.checkBox1KService.Checked && this.checkBox1KService.Visible)
					{
						this.textBoxGate.Text = "7";
						this.textBoxGate.Enabled = false;
					}
					else
					{
						this.textBoxGate.Enabled = true;
					}

					// The octet boxes reappear only when ETY120 is already checked, for example
					// after InitializeGUI has loaded an ETY120 address.
					if(this.checkBoxETY120.Checked)
					{
						this.textBoxETYTCPIP1.Show();
						this.textBoxETYTCPIP2.Show();
						this.textBoxETYTCPIP3.Show();
						this.textBoxETYTCPIP4.Show();
					}
				}
				// ETHWAY follows the TCP IP XWAY rules for the 1K service and gate, but has no
				// ETY120 option. Its instance range is 1 to 2.
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.ETHWAY])
				{
					this.textBoxInstanceNumber.Min = 1;
					this.textBoxInstanceNumber.Max = 2;

					this.checkBox1KService.Show();
					if(this.radioButtonUnity.Checked) 
					{
						this.checkBox1KService.Hide();
						this.textBoxGate.Enabled = true;
					}
					else
					{
						this.checkBox1KService.Show();
					}

					if(this.checkBox1KService.Checked && this.checkBox1KService.Visible)
					{
						this.textBoxGate.Text = "7";
						this.textBoxGate.Enabled = false;
					}
					else
					{
						this.textBoxGate.Enabled = true;
					}
				}
				// USBX has no instance number or XWAY gateway index. Validation is switched off as
				// well as the box being hidden.
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.USBX])
				{
					this.textBoxInstanceNumber.Validate = false;					
					this.labelInstanceNumber.Hide();
					this.textBoxInstanceNumber.Hide();
					this.groupBoxXWayGateway.Hide();
				}
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.UNITELWAY])
				{
					bHoverToolTip.SetToolTip (this.textBoxInstanceNumber, resService.GetString("DriverWizard.textBoxInstanceNumber.UNITEWAYandFIPPCMCIA.ToolTip"));
					this.textBoxInstanceNumber.Min = 1;
					this.textBoxInstanceNumber.Max = 1;
				}
				// XWAY Gateway needs only the gateway index. The PLC and network-address groups
				// are hidden, and the gateway group is placed at the PLC group's position.
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.XWAYGATEWAY])
				{
					this.groupBoxPLCS.Hide();
					this.groupBoxNetworkAddress.Hide();
					this.textBoxInstanceNumber.Hide();
					this.labelInstanceNumber.Hide();
					this.checkBox1KService.Hide();
					this.checkBoxMinimumCommunicationProfile.Hide();
					this.checkBoxSwap32bitValues.Hide();
					this.groupBoxXWayGateway.Location = new Point(this.groupBoxPLCS.Location.X, 
																	this.groupBoxPLCS.Location.Y);
				}
				// The else branch covers every XWAY node other than UFP. It places the gateway
				// group right-aligned with the network-address group, on the instance-number row.
				if(selected_Node.Text == DriverConstants.AddressName[(int)Driver.UFP])
				{
					this.textBoxInstanceNumber.Min = 1;
					this.textBoxInstanceNumber.Max = 2;
				}
				else
				{
					this.groupBoxXWayGateway.Location = new Point(this.groupBoxNetworkAddress.Right - this.groupBoxXWayGateway.Width, 
																	this.textBoxInstanceNumber.Location.Y);
				}
			}
			// Empty adapter and instance boxes receive a default built from their minimum. For
			// example, with a minimum of 1 the box shows "01", the same two-digit form that the
			// Validated handlers produce.
			if( (textBoxAdapterNumber.Min <= 9) || (textBoxInstanceNumber.Min <= 9) )
			{
				if(	this.textBoxAdapterNumber.Text == "")
				{
					this.textBoxAdapterNumber.Text = String.Format("0{0}", this.textBoxAdapterNumber.Min);
				}
				if(	this.textBoxInstanceNumber.Text == "")
				{
					this.textBoxInstanceNumber.Text = String.Format("0{0}", this.textBoxInstanceNumber.Min);
				}
			}
			else
			{
				if(	this.textBoxAdapterNumber.Text == "")
				{
					this.textBoxAdapterNumber.Text = String.Format("{0}", this.textBoxAdapterNumber.Min);
				}
				if(	this.textBoxInstanceNumber.Text == "")
				{
					this.textBoxInstanceNumber.Text = String.Format("{0}", this.textBoxInstanceNumber.Min);
				}
			}
		}

		/// <summary>
		/// Recursively sets the text of every TextBox, or TextBox subclass, to empty, numeric boxes
		/// included. Labels and buttons are left alone. An exception anywhere in the walk is shown
		/// in a message box and stops the remaining clearing.
		/// </summary>
		private void ClearAllTextBox( Control.ControlCollection c)
		{

			try
			{
				for(int i = 0; i < c.Count; i++)
				{
					if(c[i].HasChildren)
					{
						ClearAllTextBox(c[i].Controls);
					}

					// IsSubclassOf catches NumericTextBox and NumericTestBoxWithSpaceDot. The
					// exact-type test catches plain TextBox, which is not a subclass of itself.
					Type text_Box_Type = typeof(System.Windows.Forms.TextBox);

					if(	(c[i].GetType() == text_Box_Type) || 
						(c[i].GetType().IsSubclassOf(text_Box_Type) )
						)
						c[i].Text = "";
				}
			}
			catch(Exception exp)
			{
				// The message shows the exception text raw; no resource string is used here.
				MessageBox.Show(exp.Message);
			}
		}
		#endregion

		#region ___________OK BUTTON HANDELING___________
		/// <summary>
		/// Does nothing while a root node is selected. Otherwise the dialog closes with OK only
		/// when InputPresent passes, after a final GenerateAliasPath so deviceAddress matches the
		/// controls.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			if( (this.treeViewAddress.SelectedNode.Text != "DIRECT") &&
				(this.treeViewAddress.SelectedNode.Text != "XWAY")		)
			{
				bool flag = InputPresent();
				if(flag)
				{
					GenerateAliasPath();
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
		}

		/// <summary>
		/// Checks the required fields for the selected branch in a fixed order. For the first empty
		/// one it points the shared balloon at that box, shows the required-field message, focuses
		/// the box and returns false. Most checks ask for Visible, so fields that SetControlsState
		/// hid are never demanded. Returns true when nothing is missing, including for root nodes.
		/// </summary>
		private bool InputPresent()
		{
			if(  (treeViewAddress.SelectedNode.FullPath.StartsWith("DIRECT"))  && 
				(treeViewAddress.SelectedNode.Text != "DIRECT") )
			{
				// Only the IP form is checked here; radioButtonTCPIP is visible for direct TCP IP
				// and the Modbus TCP gateway. The octets are tested left to right, so the first
				// empty one gets focus.
				if(	(this.radioButtonTCPIP.Visible) && 
					(this.radioButtonTCPIP.Checked)	)
				{
					if(this.textBoxTCPIP1.Text == "")
					{
						message.Parent = this.textBoxTCPIP1; 
						message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
						this.textBoxTCPIP1.Focus();
						return false;
					}
					if(this.textBoxTCPIP2.Text == "")
					{
						message.Parent = this.textBoxTCPIP2; 
						message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
						this.textBoxTCPIP2.Focus();
						return false;
					}
					if(this.textBoxTCPIP3.Text == "")
					{
						message.Parent = this.textBoxTCPIP3; 
						message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
						this.textBoxTCPIP3.Focus();
						return false;
					}
					if(this.textBoxTCPIP4.Text == "")
					{
						message.Parent = this.textBoxTCPIP4; 
						message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
						this.textBoxTCPIP4.Focus();
						return false;
					}
				}

				// The Gateway box is visible only for the Modbus TCP gateway. Without the gateway
				// option the MODBUS index becomes required, and whitespace alone counts as empty
				// here.
				if(	(this.checkBoxGateway.Visible) &&
					(!this.checkBoxGateway.Checked) && 
					(textBoxModbusIndex.Text.Trim() == string.Empty)	)
				{
					message.Parent = this.textBoxModbusIndex; 
					message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxModbusIndex.Focus();
					return false;
				}

				// The DNS name is required when DNS is chosen. radioButtonTCPIP.Visible stands in
				// for the whole TCP IP/DNS group being shown.
				if(	(this.radioButtonTCPIP.Visible) &&
					(this.radioButtonDNS.Checked) &&
					(this.textBoxDNS.Text == "")			)
				{
					message.Parent = this.textBoxDNS; 
					message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxDNS.Focus();
					return false;
				}

				// The first Modbus Plus node is always required; nodes 2 to 5 are optional.
				if(	(this.textBoxModbusPlusNode1.Visible) && 
					(this.textBoxModbusPlusNode1.Text == "")	)
				{
					message.Parent = this.textBoxModbusPlusNode1; 
					message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxModbusPlusNode1.Focus();
					return false;
				}

				// The optional nodes must be filled without gaps. For example, node 3 = "5" with
				// node 2 empty focuses node 2; node 2 filled and node 3 empty passes.
				if(	(this.textBoxModbusPlusNode3.Visible) && 
					(this.textBoxModbusPlusNode3.Text != "")	&&
					(this.textBoxModbusPlusNode2.Text == "")	)
				{
					message.Parent = this.textBoxModbusPlusNode2; 
					message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxModbusPlusNode2.Focus();
					return false;
				}

				if(	(this.textBoxModbusPlusNode4.Visible) && 
					(this.textBoxModbusPlusNode4.Text != "")	&&
					(this.textBoxModbusPlusNode3.Text == "")	)
				{
					message.Parent = this.textBoxModbusPlusNode3; 
					message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxModbusPlusNode3.Focus();
					return false;
				}

				if(	(this.textBoxModbusPlusNode5.Visible) && 
					(this.textBoxModbusPlusNode5.Text != "")	&&
					(this.textBoxModbusPlusNode4.Text == "")	)
				{
					message.Parent = this.textBoxModbusPlusNode4; 
					message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxModbusPlusNode4.Focus();
					return false;
				}

				// Visible is false for drivers whose panel is hidden, so only Modbus Serial and
				// USB reach this PLC node check. USB pre-fills it with "0".
				if(	(this.textBoxPLCNode.Visible) && 
					(this.textBoxPLCNode.Text == "")		)
				{
					message.Parent = this.textBoxPLCNode; 
					message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxPLCNode.Focus();
					return false;
				}

				if(	(this.textBoxAdapterNumber.Visible) && 
					(this.textBoxAdapterNumber.Text == "")		)
				{
					message.Parent = this.textBoxAdapterNumber; 
					message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxAdapterNumber.Focus();
					return false;
				}
			}

			// The XWAY checks run network, station, then the levels that the level choice shows,
			// the ETY120 octets, the instance number, and last the gateway index.
			if(  (treeViewAddress.SelectedNode.FullPath.StartsWith("XWAY"))  && 
				(treeViewAddress.SelectedNode.Text != "XWAY") )
			{
				if(	(this.textBoxNetwork.Visible) &&
					(this.textBoxNetwork.Text == "")		)
				{
					message.Parent = this.textBoxNetwork; 
					message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxNetwork.Focus();
					return false;
				}

				if(	(this.textBoxStation.Visible) && 
					(this.textBoxStation.Text == "")		)
				{
					message.Parent = this.textBoxStation; 
					message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxStation.Focus();
					return false;
				}

				// Levels 4 and 5 are needed for both 5 and 6 levels; level 6 only for 6 levels.
				if((this.radioButton5Levels.Checked) || 
					(this.radioButton6Levels.Checked))
				{
					if(	(this.textBoxLevel4.Visible) && 
						(this.textBoxLevel4.Text == "")		)
					{
						message.Parent = this.textBoxLevel4; 
						message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
						this.textBoxLevel4.Focus();
						return false;
					}

					if(	(this.textBoxLevel5.Visible) && 
						(this.textBoxLevel5.Text == "")		)
					{
						message.Parent = this.textBoxLevel5; 
						message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
						this.textBoxLevel5.Focus();
						return false;
					}
				}

				// Besides 6 levels being chosen, the box itself must be visible for level 6 to be
				// required.
				if(	(this.radioButton6Levels.Checked) && 
					(this.textBoxLevel6.Visible) && 
					(this.textBoxLevel6.Text == "")		)
				{
					message.Parent = this.textBoxLevel6; 
					message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxLevel6.Focus();
					return false;
				}

				// The four ETY120 octets are required only when ETY120 is checked; each must also
				// be visible.
				if(	this.checkBoxETY120.Checked)
				{
					if(	(this.textBoxETYTCPIP1.Visible) && 
						(this.textBoxETYTCPIP1.Text == "")		)
					{
						message.Parent = this.textBoxETYTCPIP1; 
						message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
						this.textBoxETYTCPIP1.Focus();
						return false;
					}

					if(	(this.textBoxETYTCPIP2.Visible) && 
						(this.textBoxETYTCPIP2.Text == "")		)
					{
						message.Parent = this.textBoxETYTCPIP2; 
						message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
						this.textBoxETYTCPIP2.Focus();
						return false;
					}

					if(	(this.textBoxETYTCPIP3.Visible) && 
						(this.textBoxETYTCPIP3.Text == "")		)
					{
						message.Parent = this.textBoxETYTCPIP3; 
						message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
						this.textBoxETYTCPIP3.Focus();
						return false;
					}

					if(	(this.textBoxETYTCPIP4.Visible) && 
						(this.textBoxETYTCPIP4.Text == "")		)
					{
						message.Parent = this.textBoxETYTCPIP4; 
						message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
						this.textBoxETYTCPIP4.Focus();
						return false;
					}
				}

				// USBX and XWAY Gateway hide the instance box, so they never stop here.
				if(	(this.textBoxInstanceNumber.Visible) &&
					(this.textBoxInstanceNumber.Text == "")		)
				{
					message.Parent = this.textBoxInstanceNumber; 
					message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxInstanceNumber.Focus();
					return false;
				}
				// The gateway index is required only for the XWAY Gateway driver; for the others
				// it is optional.
				if(	(this.textBoxXWayGateway.Visible) &&
					(this.textBoxXWayGateway.Text == "") && 
					(this.treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.XWAYGATEWAY]))
				{
					message.Parent = this.textBoxXWayGateway; 
					message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxXWayGateway.Focus();
					return false;
				}
			}

			// OTHER takes the path as typed, so an empty alias box is the only thing checked for
			// it.
			if( (this.treeViewAddress.SelectedNode.Text == "OTHER") && 
				(this.textBoxAliasPath.Text == "")	)
			{
				message.Parent = this.textBoxAliasPath; 
				message.Show(requiredFeildMessage, warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
				this.textBoxAliasPath.Focus();
				return false;
			}
			return true;
		}
		#endregion

		#region _______________COMMON HANDLING____________
		
		/// <summary>
		/// Shared Validated/Click handler. Any field that changes the address is wired here so the
		/// alias box follows each change.
		/// </summary>
		private void UpdateAliasPath_Event(object sender, System.EventArgs e)
		{
			this.GenerateAliasPath();
		}

		/// <summary>
		/// Recomputes the shared deviceAddress from scratch. CleanObject first stops values from a
		/// previously selected driver from staying in the result.
		/// </summary>
		private void GenerateAliasPath()
		{
			deviceAddress.CleanObject();
			UpdateDeviceAddress(deviceAddress);
			textBoxAliasPath.Text = deviceAddress.GetDeviceAddress();
		}

		/// <summary>
		/// Copies the controls into the given address. It sets the driver kind and that driver's
		/// fields, and then the PLC and option flags that apply. Each flag is taken only while its
		/// control is checked and visible; Visible is also false when a parent panel is hidden.
		/// Early returns leave the PLC and option flags unset for OTHER, the checked Modbus TCP
		/// gateway and XWAY Gateway.
		/// </summary>
		public void UpdateDeviceAddress(DeviceAddress device_Address)
		{
			// A root node is not an address, so the address object is left as it came in.
			if( (this.treeViewAddress.SelectedNode.Text == "DIRECT") ||
				(this.treeViewAddress.SelectedNode.Text == "XWAY")		)
			{
				return;
			}

			// OTHER uses the alias box's own text as the path; no driver fields or flags are
			// added.
			if( this.treeViewAddress.SelectedNode.Text == "OTHER" )
			{
				device_Address.AliasPath = this.textBoxAliasPath.Text;
				return;
			}

			// The driver blocks are separate ifs; the node's text matches at most one AddressName
			// slot.
			if(  treeViewAddress.SelectedNode.FullPath.StartsWith("DIRECT") )
			{
				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.ModbusSerial])
				{
					device_Address.SelectedAddress	= Driver.ModbusSerial;
					device_Address.Number	= textBoxAdapterNumber.Text;
					device_Address.PLCNode	= textBoxPLCNode.Text;
				}

				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.TCP_IP_Direct])
				{
					device_Address.SelectedAddress			= Driver.TCP_IP_Direct;

					// The IP is set only when all four octets are present. They are joined with
					// dots and parsed by IPAddress.Parse, with each box limited to 0–255 by its
					// range settings.
					if( (this.radioButtonTCPIP.Checked) &&
						(this.textBoxTCPIP1.Text != "")	&&
						(this.textBoxTCPIP2.Text != "") &&
						(this.textBoxTCPIP3.Text != "") &&
						(this.textBoxTCPIP4.Text != "")	)
					{
						device_Address.IPAdress	= System.Net.IPAddress.Parse( this.textBoxTCPIP1.Text + 
						"." + this.textBoxTCPIP2.Text + 
						"." + this.textBoxTCPIP3.Text + 
						"." + this.textBoxTCPIP4.Text);
					}
					if(this.radioButtonDNS.Checked)
					{
						device_Address.StrDNS	= this.textBoxDNS.Text;
					}
					// Blank index and port are skipped, so the address object keeps the values
					// CleanObject gave them.
					if(this.textBoxModbusIndex.Text != "")
					{
						device_Address.ModbusIndex	= this.textBoxModbusIndex.Text;
					}
					if(this.textBoxPortN.Text != "")
					{
						device_Address.PortNumber	= this.textBoxPortN.Text;
					}

				}

				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.ModbusPlus])
				{
					device_Address.SelectedAddress	= Driver.ModbusPlus;
					device_Address.Number				= textBoxAdapterNumber.Text;

					// The two rights options are mutually exclusive radio buttons, so at most one
					// assignment below runs.
					if(this.radioButtonProgramMaster.Checked)
					{
						device_Address.RightsOption		= modbusPlusRights.PROGRAMMASTER;
					}
					if(this.radioButtonDataMaster.Checked)
					{
						device_Address.RightsOption		= modbusPlusRights.DATAMASTER;
					}

					// Node 1 is copied even when blank; nodes 2 to 5 are copied only when filled,
					// matching the no-gap rule in InputPresent.
					device_Address.ModbusPlusNodes.First = this.textBoxModbusPlusNode1.Text;
					if(this.textBoxModbusPlusNode2.Text != "")
					{
						device_Address.ModbusPlusNodes.Second = this.textBoxModbusPlusNode2.Text;
					}
					if(this.textBoxModbusPlusNode3.Text != "")
					{
						device_Address.ModbusPlusNodes.Third = this.textBoxModbusPlusNode3.Text;
					}
					if(this.textBoxModbusPlusNode4.Text != "")
					{
						device_Address.ModbusPlusNodes.Fourth = this.textBoxModbusPlusNode4.Text;
					}
					if(this.textBoxModbusPlusNode5.Text != "")
					{
						device_Address.ModbusPlusNodes.Fifth = this.textBoxModbusPlusNode5.Text;
					}
				}

				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.USB])
				{
					device_Address.SelectedAddress	= Driver.USB;
					device_Address.PLCNode	= textBoxPLCNode.Text;
				}

				// The gateway driver copies the same IP/DNS and port fields as direct TCP IP.
				// Unlike direct TCP IP, the MODBUS index is taken only while its box is visible,
				// which is when the Gateway box is unchecked.
				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.ModbusTCPGateway])
				{
					device_Address.SelectedAddress			= Driver.ModbusTCPGateway;
					if(  (this.radioButtonTCPIP.Checked) &&
						(this.textBoxTCPIP1.Text != "")	&&
						(this.textBoxTCPIP2.Text != "") &&
						(this.textBoxTCPIP3.Text != "") &&
						(this.textBoxTCPIP4.Text != "")	)
					{
						device_Address.IPAdress	= System.Net.IPAddress.Parse( this.textBoxTCPIP1.Text + 
																				"." + this.textBoxTCPIP2.Text + 
																				"." + this.textBoxTCPIP3.Text + 
																				"." + this.textBoxTCPIP4.Text);
					}
					if(this.radioButtonDNS.Checked)
					{
						device_Address.StrDNS	= this.textBoxDNS.Text;
					}
					if( (this.textBoxModbusIndex.Text != "") &&
						(this.textBoxModbusIndex.Visible) )
					{
						device_Address.ModbusIndex	= this.textBoxModbusIndex.Text;
					}
					if(this.textBoxPortN.Text != "")
					{
						device_Address.PortNumber	= this.textBoxPortN.Text;
					}
					// With the gateway option on, the address stops here, so no PLC type or option
					// flags are added.
					if(this.checkBoxGateway.Checked)
					{
						return;
					}
				}
			}

			// Each XWAY driver sets only its kind, except TCP IP XWAY, which adds the ETY120 IP,
			// and XWAY Gateway, which returns early. The shared network fields follow below.
			if(  treeViewAddress.SelectedNode.FullPath.StartsWith("XWAY") )
			{
				// The ETY120 IP is included only when the box is checked and all four octets are
				// filled, joined with dots and parsed like the direct IP.
				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.TCP_IP_Xway])
				{
					device_Address.SelectedAddress			= Driver.TCP_IP_Xway;
					if(  (this.checkBoxETY120.Checked) &&
						(this.textBoxETYTCPIP1.Text != "")	&&
						(this.textBoxETYTCPIP2.Text != "") &&
						(this.textBoxETYTCPIP3.Text != "") &&
						(this.textBoxETYTCPIP4.Text != "")	)
					{
						device_Address.IPAdress	= System.Net.IPAddress.Parse( this.textBoxETYTCPIP1.Text + 
																				"." + this.textBoxETYTCPIP2.Text + 
																				"." + this.textBoxETYTCPIP3.Text + 
																				"." + this.textBoxETYTCPIP4.Text);
					}
				}

				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.FIP])
				{
					device_Address.SelectedAddress			= Driver.FIP;
				}

				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.UFP])
				{
					device_Address.SelectedAddress			= Driver.UFP;
				}

				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.FIP_PCMICA])
				{
					device_Address.SelectedAddress			= Driver.FIP_PCMICA;
				}

				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.ISAWAY])
				{
					device_Address.SelectedAddress			= Driver.ISAWAY;
				}

				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.PCIWAY])
				{
					device_Address.SelectedAddress			= Driver.PCIWAY;
				}

				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.ETHWAY])
				{
					device_Address.SelectedAddress			= Driver.ETHWAY;
				}

				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.USBX])
				{
					device_Address.SelectedAddress			= Driver.USBX;
				}

				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.UNITELWAY])
				{
					device_Address.SelectedAddress			= Driver.UNITELWAY;
				}

				// XWAY Gateway carries only its index; the network fields and flags below are
				// skipped.
				if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.XWAYGATEWAY])
				{
					device_Address.SelectedAddress			= Driver.XWAYGATEWAY;
					device_Address.XWayGateway	= this.textBoxXWayGateway.Text;
					return;
				}
				// Instance number, network, station and gate are copied for every other XWAY
				// driver, as typed and possibly empty.
				device_Address.Number							= this.textBoxInstanceNumber.Text;
				device_Address.NetworkAddr.Network				= this.textBoxNetwork.Text;
				device_Address.NetworkAddr.Station				= this.textBoxStation.Text;
				device_Address.NetworkAddr.Gate					= this.textBoxGate.Text;
				// Levels are copied only for the level count chosen, so boxes left over from a
				// larger count are not included.
				if(  (this.radioButton5Levels.Checked) || 
					(this.radioButton6Levels.Checked))
				{
					device_Address.NetworkAddr.Level4	= this.textBoxLevel4.Text;
					device_Address.NetworkAddr.Level5	= this.textBoxLevel5.Text;
				}
				if(this.radioButton6Levels.Checked)
				{
					device_Address.NetworkAddr.Level6	= this.textBoxLevel6.Text;
				}

				// USBX has no gateway index; every other XWAY driver copies it, even when empty.
				if(treeViewAddress.SelectedNode.Text != DriverConstants.AddressName[(int)Driver.USBX])
				{
					device_Address.XWayGateway						= this.textBoxXWayGateway.Text;
				}
			}

			// The flags below are set only to true. A false value comes from CleanObject, which
			// GenerateAliasPath calls first.
			if( (this.checkBoxMinimumCommunicationProfile.Checked) && 
				(this.checkBoxMinimumCommunicationProfile.Visible)	)
			{
				device_Address.MinimumCommunicationProfile	= true;
			}

			if( (this.checkBoxSwap32bitValues.Checked) && 
				(this.checkBoxSwap32bitValues.Visible) 	)
			{
				device_Address.Swap32bitValues = true;
			}

			// At most one PLC type is visible and checked, since the buttons share a group. For
			// XWAY drivers Concept is hidden, so it never reaches the address there.
			if( (this.radioButtonUnity.Checked) && 
				(this.radioButtonUnity.Visible)	)
			{
				device_Address.PlcOption			= PLC.UNITY;
			}

			if( (this.radioButtonPL7.Checked) && 
				(this.radioButtonPL7.Visible)	)
			{
				device_Address.PlcOption			= PLC.PL7;
			}

			if( (this.radioButtonXTEL.Checked) && 
				(this.radioButtonXTEL.Visible)	)
			{
				device_Address.PlcOption			= PLC.XTEL;
			}

			if( (this.radioButtonORPHEE.Checked) && 
				(this.radioButtonORPHEE.Visible)	)
			{
				device_Address.PlcOption			= PLC.ORPHEE;
			}

			if( (this.radioButtonConcept.Checked) && 
				(this.radioButtonConcept.Visible)	)
			{
				device_Address.PlcOption			= PLC.CONCEPT;
			}

			// NOE/NOM/NWM is visible only for direct TCP IP or Modbus Plus with Unity chosen, so
			// that is the only case that sets it.
			if( (this.checkBoxNOE_NOM_NWM.Checked) && 
				(this.checkBoxNOE_NOM_NWM.Visible) 	)
			{
				device_Address.NOE_NOM_NWM = true;
			}
		}
		
		/// <summary>
		/// Loads a parsed address into the form. It selects the driver's tree node by position,
		/// fills that driver's fields, then sets the option boxes and PLC type, and shows the
		/// address text. Selecting the node raises AfterSelect, whose ResetControls clears every
		/// text box, so each case fills its fields after the selection. An unknown driver selects
		/// OTHER.
		/// </summary>
		private void InitializeGUI(DeviceAddress device_Address)
		{
			switch(device_Address.SelectedAddress)
			{
				case Driver.ModbusSerial:
					// Nodes[0] is DIRECT and Nodes[2] is XWAY. The child positions follow the
					// AddRange order in InitializeUI.
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[0].Nodes[0]; 
					this.textBoxAdapterNumber.Text = device_Address.Number;
					this.textBoxPLCNode.Text = device_Address.PLCNode;
					break;
				case Driver.TCP_IP_Direct:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[0].Nodes[1]; 
					this.textBoxModbusIndex.Text = device_Address.ModbusIndex;
					this.textBoxPortN.Text = device_Address.PortNumber;

					// A non-empty DNS name switches the form to DNS. Otherwise the default TCP IP
					// choice stays.
					this.textBoxDNS.Text = device_Address.StrDNS;
					if(this.textBoxDNS.Text != "")
					{
						this.radioButtonDNS.Checked = true;
					}

					// A null IP leaves the octet source empty, so all four boxes end up blank.
					string ip_Address = "";
					if(	device_Address.IPAdress != null)
					{
						ip_Address = device_Address.IPAdress.ToString();
					}

					// Utils.GetStringBefore and GetStringAfter take the address string apart for
					// the first three octet boxes, and the remainder becomes the fourth.
					this.textBoxTCPIP1.Text = Utils.GetStringBefore(ip_Address, ".");
					ip_Address = Utils.GetStringAfter(ip_Address, ".");
					this.textBoxTCPIP2.Text = Utils.GetStringBefore(ip_Address, ".");
					ip_Address = Utils.GetStringAfter(ip_Address, ".");
					this.textBoxTCPIP3.Text = Utils.GetStringBefore(ip_Address, ".");
					ip_Address = Utils.GetStringAfter(ip_Address, ".");
					this.textBoxTCPIP4.Text = ip_Address;                    
					break;
				case Driver.ModbusPlus:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[0].Nodes[2]; 
					this.textBoxAdapterNumber.Text = device_Address.Number;

					if( device_Address.RightsOption == modbusPlusRights.PROGRAMMASTER)
					{
						this.radioButtonProgramMaster.Checked = true;
					}
					if( device_Address.RightsOption == modbusPlusRights.DATAMASTER)
					{
						this.radioButtonDataMaster.Checked = true;
					}
					
					this.textBoxModbusPlusNode1.Text = device_Address.ModbusPlusNodes.First;
					this.textBoxModbusPlusNode2.Text = device_Address.ModbusPlusNodes.Second;
					this.textBoxModbusPlusNode3.Text = device_Address.ModbusPlusNodes.Third;
					this.textBoxModbusPlusNode4.Text = device_Address.ModbusPlusNodes.Fourth;
					this.textBoxModbusPlusNode5.Text = device_Address.ModbusPlusNodes.Fifth;
					break;
				case Driver.USB:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[0].Nodes[3]; 
					this.textBoxPLCNode.Text = device_Address.PLCNode;
					break;
				case Driver.ModbusTCPGateway:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[0].Nodes[4]; 
					

					// The gateway flag from the parsed address is set on the check box.
					// SetControlsState, which runs in DriverWizard_Load after this, reads it to
					// choose between the MODBUS index and the port.
					if( device_Address.IsGateWayChecked )
					{
						this.checkBoxGateway.Checked = true;
					}
					else
					{
						this.checkBoxGateway.Checked = false;
					}

					this.textBoxModbusIndex.Text = device_Address.ModbusIndex;
					this.textBoxPortN.Text = device_Address.PortNumber;

					this.textBoxDNS.Text = device_Address.StrDNS;
					if(this.textBoxDNS.Text != "")
					{
						this.radioButtonDNS.Checked = true;
					}

					string ip_Address_MTCPG = "";
					if(	device_Address.IPAdress != null)
					{
						ip_Address_MTCPG = device_Address.IPAdress.ToString();
					}

					this.textBoxTCPIP1.Text = Utils.GetStringBefore(ip_Address_MTCPG, ".");
					ip_Address_MTCPG = Utils.GetStringAfter(ip_Address_MTCPG, ".");
					this.textBoxTCPIP2.Text = Utils.GetStringBefore(ip_Address_MTCPG, ".");
					ip_Address_MTCPG = Utils.GetStringAfter(ip_Address_MTCPG, ".");
					this.textBoxTCPIP3.Text = Utils.GetStringBefore(ip_Address_MTCPG, ".");
					ip_Address_MTCPG = Utils.GetStringAfter(ip_Address_MTCPG, ".");
					this.textBoxTCPIP4.Text = ip_Address_MTCPG;
					break;
				// The XWAY drivers fill their network fields through InitializeXwayUI. Most also
				// restore the gateway index; USBX does not, since it has none.
				case Driver.FIP:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[2].Nodes[0]; 
					this.textBoxXWayGateway.Text = device_Address.XWayGateway;
					InitializeXwayUI(device_Address);
					break;
				case Driver.FIP_PCMICA:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[2].Nodes[1]; 
					this.textBoxXWayGateway.Text = device_Address.XWayGateway;
					InitializeXwayUI(device_Address);
					break;
				case Driver.ISAWAY:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[2].Nodes[2]; 
					this.textBoxXWayGateway.Text = device_Address.XWayGateway;
					InitializeXwayUI(device_Address);
					break;
				case Driver.PCIWAY:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[2].Nodes[3]; 
					this.textBoxXWayGateway.Text = device_Address.XWayGateway;
					InitializeXwayUI(device_Address);
					break;
				case Driver.TCP_IP_Xway:

					// For TCP IP XWAY the network fields are filled first, and then the ETY120
					// octets are taken from the stored IP in the same way as the direct IP.
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[2].Nodes[4]; 
					InitializeXwayUI(device_Address);
					string ip_Address_TCPIPXWAY = "";

					if(	device_Address.IPAdress != null)
					{
						ip_Address_TCPIPXWAY = device_Address.IPAdress.ToString();
					}
					this.textBoxXWayGateway.Text = device_Address.XWayGateway;
					this.textBoxETYTCPIP1.Text = Utils.GetStringBefore(ip_Address_TCPIPXWAY, ".");
					ip_Address_TCPIPXWAY = Utils.GetStringAfter(ip_Address_TCPIPXWAY, ".");
					this.textBoxETYTCPIP2.Text = Utils.GetStringBefore(ip_Address_TCPIPXWAY, ".");
					ip_Address_TCPIPXWAY = Utils.GetStringAfter(ip_Address_TCPIPXWAY, ".");
					this.textBoxETYTCPIP3.Text = Utils.GetStringBefore(ip_Address_TCPIPXWAY, ".");
					ip_Address_TCPIPXWAY = Utils.GetStringAfter(ip_Address_TCPIPXWAY, ".");
					this.textBoxETYTCPIP4.Text = ip_Address_TCPIPXWAY;
					// A non-empty fourth octet means an IP was present, so ETY120 is checked and
					// SetControlsState will then show the octet boxes.
					if(ip_Address_TCPIPXWAY != "")
					{
						this.checkBoxETY120.Checked = true; 
					}
					break;

				case Driver.ETHWAY:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[2].Nodes[5]; 
					this.textBoxXWayGateway.Text = device_Address.XWayGateway;
					InitializeXwayUI(device_Address);
					break;
				// USBX restores only the network fields; the instance number and gateway index are
				// hidden for it.
				case Driver.USBX:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[2].Nodes[6]; 
					InitializeXwayUI(device_Address);
					break;
				case Driver.UNITELWAY:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[2].Nodes[7];  
					this.textBoxXWayGateway.Text = device_Address.XWayGateway;
					InitializeXwayUI(device_Address);
					break;
				// XWAY Gateway has no network fields, so only the index is restored.
				case Driver.XWAYGATEWAY:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[2].Nodes[8]; 
					this.textBoxXWayGateway.Text = device_Address.XWayGateway;
					break;
                case Driver.UFP:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[2].Nodes[9]; 
					this.textBoxXWayGateway.Text = device_Address.XWayGateway;
					InitializeXwayUI(device_Address);
					break;
                // Any other kind, including one SetDeviceAddress did not recognize, is shown under
                // OTHER.
                default:
					treeViewAddress.SelectedNode = treeViewAddress.Nodes[1]; 
					break;

			}

			// These flags are only ever turned on here. The boxes start unchecked from the
			// designer or were cleared by a previous Reset.
			if(device_Address.MinimumCommunicationProfile)
			{
				this.checkBoxMinimumCommunicationProfile.Checked = true; 
			}
			if(device_Address.Swap32bitValues)
			{
				this.checkBoxSwap32bitValues.Checked = true; 
			}
			if(device_Address.NOE_NOM_NWM)
			{
				this.checkBoxNOE_NOM_NWM.Checked = true; 
			}

			// The saved PLC type checks one radio button; a value not listed keeps the current
			// choice.
			switch(device_Address.PlcOption)
			{
				case PLC.UNITY:
					this.radioButtonUnity.Checked = true; 
					break;
				case PLC.PL7:
					this.radioButtonPL7.Checked = true; 
					break;
				case PLC.XTEL:
					this.radioButtonXTEL.Checked = true; 
					break;
				case PLC.ORPHEE:
					this.radioButtonORPHEE.Checked = true; 
					break;
				case PLC.CONCEPT:
					this.radioButtonConcept.Checked = true; 
					break;
			}

			// The alias box shows the parsed address text directly, not one rebuilt from the
			// controls.
			this.textBoxAliasPath.Text = device_Address.GetDeviceAddress();
			treeViewAddress.Select();
		}

		/// <summary>
		/// Fills the shared XWAY network fields from the address and infers two choices the address
		/// does not store directly. Gate "7" turns on the 1K service. A filled level 6 selects 6
		/// levels, otherwise a filled level 5 selects 5 levels, otherwise the current level choice
		/// stays.
		/// </summary>
		public void InitializeXwayUI(DeviceAddress device_Address)
		{
			this.textBoxInstanceNumber.Text				= device_Address.Number;
			this.textBoxNetwork.Text					= device_Address.NetworkAddr.Network;
			this.textBoxStation.Text					= device_Address.NetworkAddr.Station;
			this.textBoxGate.Text						= device_Address.NetworkAddr.Gate;
			// Gate 7 is the value the 1K service writes, so loading it checks that option again.
			if(this.textBoxGate.Text == "7")
			{
				this.checkBox1KService.Checked = true;
			}
			this.textBoxLevel4.Text						= device_Address.NetworkAddr.Level4;
			this.textBoxLevel5.Text						= device_Address.NetworkAddr.Level5;
			this.textBoxLevel6.Text						= device_Address.NetworkAddr.Level6;
			// The deepest filled level decides the count. For example, levels 4 and 5 filled and
			// level 6 empty select 5 levels.
			if(this.textBoxLevel6.Text != "")
			{
				this.radioButton6Levels.Checked		= true;
			}
			else if (this.textBoxLevel5.Text != "")
			{
				this.radioButton5Levels.Checked		= true;
			}
		}

		/// <summary>
		/// Handles each node selection, whether by the user or by code. It shows the node text in
		/// the header, resets the controls for that node, and prints the address a fresh
		/// DeviceAddress gives for the now-empty fields. The shared deviceAddress is left untouched
		/// until the next GenerateAliasPath.
		/// </summary>
		private void treeViewAddress_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			labelDriverName.Text = e.Node.Text;
			ResetControls();
			// A new object is used so the alias text reflects only the reset form, with no values
			// left from the previous driver.
			DeviceAddress device_Address = new DeviceAddress();
			UpdateDeviceAddress(device_Address);
			textBoxAliasPath.Text = device_Address.GetDeviceAddress();
		}

		/// <summary>
		/// Re-applies the PLC-dependent visibility when any PLC radio button is clicked, and then
		/// rebuilds the address. It hides the profile and 1K boxes for Unity, shows Swap 32-bit
		/// only for Concept, and shows NOE/NOM/NWM only for Unity on drivers that allow it. The 1K
		/// box stays hidden outside TCP IP XWAY and ETHWAY.
		/// </summary>
		private void PLCRadioButton_Click(object sender, System.EventArgs e)
		{
			// Unity unlocks the gate in case a 1K selection had fixed it at 7.
			if(this.radioButtonUnity.Checked) 
			{
				this.checkBoxMinimumCommunicationProfile.Hide();
				this.checkBoxSwap32bitValues.Hide();
				this.checkBox1KService.Hide();
				this.textBoxGate.Enabled = true;
			}
			else
			{
				this.checkBoxMinimumCommunicationProfile.Show();
				this.checkBox1KService.Show();
			}

			// Concept is the only PLC type that offers Swap 32-bit values.
			if(this.radioButtonConcept.Checked) 
			{
				this.checkBoxSwap32bitValues.Show();
			}
			else
			{
				this.checkBoxSwap32bitValues.Hide();
			}

			// Modbus Serial, USB and the Modbus TCP gateway never show NOE/NOM/NWM. Any other node
			// shows it only while Unity is checked.
			if( (treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.ModbusSerial])	||
				(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.USB]) || 
				(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.ModbusTCPGateway])
				)
			{
				this.checkBoxNOE_NOM_NWM.Hide();
			}

			else if(this.radioButtonUnity.Checked)
			{
				this.checkBoxNOE_NOM_NWM.Show();
			}
			else
			{
				this.checkBoxNOE_NOM_NWM.Hide();
			}

			// The else branch above may have shown the 1K box. This step hides it again for every
			// driver that does not offer it.
			if( !(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.TCP_IP_Xway]) && 
				!(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.ETHWAY]))
			{
				this.checkBox1KService.Hide();
			}

			GenerateAliasPath();
		}

		/// <summary>
		/// Lets typing move on to the next octet. The box's MaxLength of 4 allows one extra
		/// character; when a fourth one arrives, the text is cut to three and focus moves on.
		/// Assigning Text raises TextChanged again, but with three characters neither branch
		/// repeats.
		/// </summary>
		private void textBoxTCPIP1_TextChanged(object sender, System.EventArgs e)
		{
			// For example, typing "1234" leaves "123" here, with the caret at the end of the
			// second octet box.
			if(this.textBoxTCPIP1.Text.Length == 4)
			{
				string text = "";
				text = this.textBoxTCPIP1.Text.Substring(0, 3);
				this.textBoxTCPIP1.Text = text;
				this.textBoxTCPIP2.Focus();
				this.textBoxTCPIP2.SelectionStart = this.textBoxTCPIP2.Text.Length;
				this.textBoxTCPIP2.ScrollToCaret();
			}

			// checkSpaceDot is a flag on the custom box. When it is set, the text is trimmed,
			// focus moves to the next octet, and the flag is cleared so the jump happens once.
			if(this.textBoxTCPIP1.checkSpaceDot)
			{
				string data = "";
				data = textBoxTCPIP1.Text.Trim();
				textBoxTCPIP1.Text = data;
				this.textBoxTCPIP2.Select();
				this.textBoxTCPIP2.SelectionStart = this.textBoxTCPIP2.Text.Length;
				this.textBoxTCPIP2.ScrollToCaret();
                textBoxTCPIP1.checkSpaceDot = false;
			}
			
		}

		/// <summary>
		/// Same behaviour as the first octet box, moving on to the third octet.
		/// </summary>
		private void textBoxTCPIP2_TextChanged(object sender, System.EventArgs e)
		{
			if(this.textBoxTCPIP2.Text.Length == 4)
			{
                string text = "";
				text = this.textBoxTCPIP2.Text.Substring(0, 3);
				this.textBoxTCPIP2.Text = text;
				this.textBoxTCPIP3.Focus();
				this.textBoxTCPIP3.SelectionStart = this.textBoxTCPIP3.Text.Length;
				this.textBoxTCPIP3.ScrollToCaret();
			}

			if(this.textBoxTCPIP2.checkSpaceDot)
			{
				string data = "";
				data = textBoxTCPIP2.Text.Trim();
				textBoxTCPIP2.Text = data;
				this.textBoxTCPIP3.Focus();
				this.textBoxTCPIP3.SelectionStart = this.textBoxTCPIP3.Text.Length;
				this.textBoxTCPIP3.ScrollToCaret();
                textBoxTCPIP2.checkSpaceDot = false;
			}
		}

		/// <summary>
		/// Same behaviour as the first octet box, moving on to the fourth octet.
		/// </summary>
		private void textBoxTCPIP3_TextChanged(object sender, System.EventArgs e)
		{
			if(this.textBoxTCPIP3.Text.Length == 4)
			{
                string text = "";
				text = this.textBoxTCPIP3.Text.Substring(0, 3);
				this.textBoxTCPIP3.Text = text;
				this.textBoxTCPIP4.Focus();
				this.textBoxTCPIP4.SelectionStart = this.textBoxTCPIP4.Text.Length;
				this.textBoxTCPIP4.ScrollToCaret();
			}
			
			if(this.textBoxTCPIP3.checkSpaceDot)
			{
				string data = "";
				data = textBoxTCPIP3.Text.Trim();
				textBoxTCPIP3.Text = data;
				this.textBoxTCPIP4.Focus();
				this.textBoxTCPIP4.SelectionStart = this.textBoxTCPIP4.Text.Length;
				this.textBoxTCPIP4.ScrollToCaret();
                textBoxTCPIP3.checkSpaceDot = false;
			}


		}

		/// <summary>
		/// The last octet moves focus to the MODBUS index box, the next field on the TCP IP row.
		/// </summary>
		private void textBoxTCPIP4_TextChanged(object sender, System.EventArgs e)
		{
			if(this.textBoxTCPIP4.Text.Length == 4)
			{
                string text = "";
				text = this.textBoxTCPIP4.Text.Substring(0, 3);
				this.textBoxTCPIP4.Text = text;
				// The MODBUS index is the target even when it is hidden by the gateway option.
				this.textBoxModbusIndex.Focus();
				this.textBoxModbusIndex.SelectionStart = this.textBoxModbusIndex.Text.Length;
				this.textBoxModbusIndex.ScrollToCaret();
			}
			
			if(this.textBoxTCPIP4.checkSpaceDot)
			{
				string data = "";
				data = textBoxTCPIP4.Text.Trim();
				textBoxTCPIP4.Text = data;
				this.textBoxModbusIndex.Focus();
				this.textBoxModbusIndex.SelectionStart = this.textBoxModbusIndex.Text.Length;
				this.textBoxModbusIndex.ScrollToCaret();
                textBoxTCPIP4.checkSpaceDot = false;
			}



			
		}

		/// <summary>
		/// Checks the gate value when the box loses focus. Gate 7 is accepted only on TCP IP XWAY
		/// or ETHWAY with a PLC other than Unity, and accepting it turns on the 1K service and
		/// locks the gate. Anywhere else 7 is refused with a balloon and focus stays. Other numbers
		/// pass; a parse failure is caught here and produces no message from this handler.
		/// </summary>
		private void textBoxGate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Int64 val = 0;
			// Trimming first means " 7 " is treated as 7 and a blank entry is left as empty.
			textBoxGate.Text = this.textBoxGate.Text.Trim();
			if(this.textBoxGate.Text == string.Empty)
			{
				return;
			}
			try
			{
				val = Int64.Parse(this.textBoxGate.Text);
				// Only the value 7 is restricted; for example, 6 passes straight through.
				if(val == 7)
				{
					string nodeText = this.treeViewAddress.SelectedNode.Text;
					string primaryText = DriverConstants.AddressName[(int)Driver.TCP_IP_Xway];
					string secondaryText = DriverConstants.AddressName[(int)Driver.ETHWAY];

					if( (nodeText == primaryText) || 
						(nodeText == secondaryText)
						)
					{
						// On these two drivers with a non-Unity PLC, typing 7 is treated like
						// ticking 1K service. The address is rebuilt at once, because Validated
						// can run after the gate has been disabled.
						if(! this.radioButtonUnity.Checked)
						{
							this.checkBox1KService.Checked = true;
							this.textBoxGate.Enabled = false;
							this.GenerateAliasPath();
							return;
						}
					}
					// Both a driver without 1K and Unity end here. The balloon text is a literal,
					// not a resource string.
					message.Parent = this.textBoxGate; 
					message.Show("Invalid Entry - 7", warningMessage, Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxGate.Focus();
					this.textBoxGate.SelectAll();
					// The entry is selected, the clipboard is cleared and e.Cancel keeps focus in
					// the box until the value changes.
					Clipboard.Clear();
					e.Cancel = true;
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Clears all text, unchecks every option box, hides the ETY120 octets and returns the PLC
		/// choice to Unity. It then repeats the PLC visibility rules of PLCRadioButton_Click and
		/// the gateway rules of checkBoxGateway_Click, and rebuilds the address. It does not re-run
		/// SetControlsState, so default adapter and instance numbers are not put back.
		/// </summary>
		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			this.ClearAllTextBox(this.Controls);
			this.checkBox1KService.Checked							= false;
			this.checkBoxETY120.Checked								= false;
			this.checkBoxGateway.Checked							= false;
			this.checkBoxMinimumCommunicationProfile.Checked		= false;
			this.checkBoxSwap32bitValues.Checked = false; 
			this.checkBoxNOE_NOM_NWM.Checked						= false;
			this.textBoxETYTCPIP1.Hide();
			this.textBoxETYTCPIP2.Hide();
			this.textBoxETYTCPIP3.Hide();
			this.textBoxETYTCPIP4.Hide();
			// Since Unity is checked just above, the Unity branch and the non-Concept branch of
			// the checks below are the ones that run.
			this.radioButtonUnity.Checked = true;

			if(this.radioButtonUnity.Checked) 
			{
				this.checkBoxMinimumCommunicationProfile.Hide();
				this.checkBoxSwap32bitValues.Hide();
				this.checkBox1KService.Hide();
				this.textBoxGate.Enabled = true;
			}
			else
			{
				this.checkBoxMinimumCommunicationProfile.Show();
				this.checkBox1KService.Show();
			}

			if(this.radioButtonConcept.Checked) 
			{
				this.checkBoxSwap32bitValues.Show();
			}
			else
			{
				this.checkBoxSwap32bitValues.Hide();
			}

			if( (treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.ModbusSerial])	||
				(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.USB]) || 
				(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.ModbusTCPGateway])
				)
			{
				this.checkBoxNOE_NOM_NWM.Hide();
			}

			else if(this.radioButtonUnity.Checked)
			{
				this.checkBoxNOE_NOM_NWM.Show();
			}
			else
			{
				this.checkBoxNOE_NOM_NWM.Hide();
			}

			if( !(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.TCP_IP_Xway]) && 
				!(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.ETHWAY]))
			{
				this.checkBox1KService.Hide();
			}

			// Gateway was unchecked above, so for the Modbus TCP gateway this restores the PLC
			// panel and MODBUS index, hides the port, and records IsGateWayChecked as false on
			// deviceAddress.
			if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.ModbusTCPGateway])
			{
				if(this.checkBoxGateway.Checked)
				{
					deviceAddress.IsGateWayChecked	= true;
					this.panelPLCS.Hide();
					this.checkBoxMinimumCommunicationProfile.Hide();
					this.checkBoxSwap32bitValues.Hide();
					textBoxModbusIndex.Hide();
					this.groupBoxPortNumber.Show();
					this.labelPortNumber.Show();
					this.textBoxPortN.Show();
					labelModbusIndex.Hide();
				}
				else
				{
					deviceAddress.IsGateWayChecked	= false;
					this.panelPLCS.Show();
					if(!this.radioButtonUnity.Checked)
					{
						this.checkBoxMinimumCommunicationProfile.Show();
					}
					if(this.radioButtonConcept.Checked) 
					{
						this.checkBoxSwap32bitValues.Show();
					}
					else
					{
						this.checkBoxSwap32bitValues.Hide();
					}
					textBoxModbusIndex.Show();
					this.groupBoxPortNumber.Hide();
					this.labelPortNumber.Hide();
					this.textBoxPortN.Hide();
					this.textBoxPortN.Text = "";
					labelModbusIndex.Show();
				}
			}
			GenerateAliasPath();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
		
		}


		/// <summary>
		/// Hides levels 4–6 and returns focus to the network box. It also unchecks the 1K service
		/// and unlocks the gate, so gate 7 from a 1K choice stays in the box but can now be edited.
		/// The address is updated later through the radio button's Validated handler.
		/// </summary>
		private void radioButton3Levels_Click(object sender, System.EventArgs e)
		{
			this.textBoxLevel4.Hide();
			this.textBoxLevel5.Hide();
			this.textBoxLevel6.Hide();
			this.textBoxNetwork.Focus();
			this.checkBox1KService.Checked		= false;
			this.textBoxGate.Enabled = true;
		}

		/// <summary>
		/// Same as the 3-level handler, but levels 4 and 5 stay visible.
		/// </summary>
		private void radioButton5Levels_Click(object sender, System.EventArgs e)
		{
			this.textBoxLevel4.Show();
			this.textBoxLevel5.Show();
			this.textBoxLevel6.Hide();
			this.textBoxNetwork.Focus();
			this.checkBox1KService.Checked		= false;
			this.textBoxGate.Enabled = true;
		}

		/// <summary>
		/// Same as the 3-level handler, with all three extra level boxes visible.
		/// </summary>
		private void radioButton6Levels_Click(object sender, System.EventArgs e)
		{
			this.textBoxLevel4.Show();
			this.textBoxLevel5.Show();
			this.textBoxLevel6.Show();
			this.textBoxNetwork.Focus();
			this.checkBox1KService.Checked		= false;
			this.textBoxGate.Enabled = true;
		}

		/// <summary>
		/// Shows the four ETY120 octet boxes when checked and focuses the first. Unchecking hides
		/// them but keeps their text; UpdateDeviceAddress ignores them while the box is unchecked,
		/// so the rebuilt address drops the IP.
		/// </summary>
		private void checkBoxETY120_Click(object sender, System.EventArgs e)
		{
			if(this.checkBoxETY120.Checked)
			{
				this.textBoxETYTCPIP1.Show();
				this.textBoxETYTCPIP2.Show();
				this.textBoxETYTCPIP3.Show();
				this.textBoxETYTCPIP4.Show();
				this.textBoxETYTCPIP1.Focus();
			}
			else
			{
				this.textBoxETYTCPIP1.Hide();
				this.textBoxETYTCPIP2.Hide();
				this.textBoxETYTCPIP3.Hide();
				this.textBoxETYTCPIP4.Hide();
			}
			GenerateAliasPath();
		}

		/// <summary>
		/// Switching to TCP IP disables and clears the DNS name, and re-enables the octet boxes.
		/// </summary>
		private void radioButtonTCPIP_Click(object sender, System.EventArgs e)
		{
			this.textBoxDNS.Enabled = false;
			this.textBoxTCPIP1.Enabled = true;
			this.textBoxTCPIP2.Enabled = true;
			this.textBoxTCPIP3.Enabled = true;
			this.textBoxTCPIP4.Enabled = true;
			this.textBoxDNS.Clear();
			if(!this.textBoxTCPIP1.Enabled)
			{
				this.textBoxTCPIP1.Clear();
				this.textBoxTCPIP2.Clear();
				this.textBoxTCPIP3.Clear();
				this.textBoxTCPIP4.Clear();
			}
		}

		/// <summary>
		/// Switching to DNS disables and clears the four octet boxes and focuses the name box, so
		/// an earlier IP cannot be combined with the name.
		/// </summary>
		private void radioButtonDNS_Click(object sender, System.EventArgs e)
		{
			this.textBoxDNS.Enabled = true;
			this.textBoxTCPIP1.Enabled = false;
			this.textBoxTCPIP2.Enabled = false;
			this.textBoxTCPIP3.Enabled = false;
			this.textBoxTCPIP4.Enabled = false;
			if(!this.textBoxDNS.Enabled)
			{
				this.textBoxDNS.Clear();
			}
			this.textBoxTCPIP1.Clear();
			this.textBoxTCPIP2.Clear();
			this.textBoxTCPIP3.Clear();
			this.textBoxTCPIP4.Clear();
			this.textBoxDNS.Focus();
		}

		/// <summary>
		/// The rights option changes the Modbus Plus address, so it is rebuilt on each click.
		/// </summary>
		private void radioButtonDataMaster_Click(object sender, System.EventArgs e)
		{
			this.GenerateAliasPath();
		}

		private void radioButtonProgramMaster_Click(object sender, System.EventArgs e)
		{
			this.GenerateAliasPath();
		}

		/// <summary>
		/// Shows the gateway variant of the Modbus TCP gateway screen when checked: no PLC panel,
		/// profile, swap or MODBUS index, and a port box instead. Unchecking restores those
		/// controls under the PLC rules and clears the port. Either way IsGateWayChecked on
		/// deviceAddress follows the box. On other nodes only the address is rebuilt.
		/// </summary>
		private void checkBoxGateway_Click(object sender, System.EventArgs e)
		{
			if(treeViewAddress.SelectedNode.Text == DriverConstants.AddressName[(int)Driver.ModbusTCPGateway])
			{
				if (this.checkBoxGateway.Checked)
				{
					deviceAddress.IsGateWayChecked	= true;
					this.panelPLCS.Hide();
					this.checkBoxMinimumCommunicationProfile.Hide();
					this.checkBoxSwap32bitValues.Hide();
					textBoxModbusIndex.Hide();
					this.groupBoxPortNumber.Show();
					this.labelPortNumber.Show();
					this.textBoxPortN.Show();
					labelModbusIndex.Hide();
				}
				else
				{
					deviceAddress.IsGateWayChecked	= false;
					this.panelPLCS.Show();
					if(!this.radioButtonUnity.Checked)
					{
						this.checkBoxMinimumCommunicationProfile.Show();
					}
					if(this.radioButtonConcept.Checked) 
					{
						this.checkBoxSwap32bitValues.Show();
					}
					else
					{
						this.checkBoxSwap32bitValues.Hide();
					}
					textBoxModbusIndex.Show();
					this.groupBoxPortNumber.Hide();
					this.labelPortNumber.Hide();
					this.textBoxPortN.Hide();
					this.textBoxPortN.Text = "";
					labelModbusIndex.Show();
				}
			}
			this.GenerateAliasPath();	
		}

		/// <summary>
		/// Ticking 1K service sets the gate to 7 and locks it. Unticking empties and unlocks it, so
		/// the user must enter a new gate before OK.
		/// </summary>
		private void checkBox1KService_Click(object sender, System.EventArgs e)
		{
			if(this.checkBox1KService.Checked)
			{
				this.textBoxGate.Text = "7";
				this.textBoxGate.Enabled = false;
			}
			else
			{
				// The gate is cleared, not restored, because its value before 7 is not kept.
				this.textBoxGate.Text = string.Empty;
				this.textBoxGate.Enabled = true;
			}
			this.GenerateAliasPath();
		}

		/// <summary>
		/// Normalises the instance number to two digits and rebuilds the address. Leading zeros are
		/// removed and a single digit gets one zero back: "007" becomes "7" and then "07", and "12"
		/// stays "12". "0" becomes an empty box, which InputPresent treats as missing.
		/// </summary>
		private void textBoxInstanceNumber_Validated(object sender, System.EventArgs e)
		{
			// TrimStart removes every leading zero, not just one.
			this.textBoxInstanceNumber.Text = textBoxInstanceNumber.Text.TrimStart('0');

			if(this.textBoxInstanceNumber.Text.Length == 1)
			{
				this.textBoxInstanceNumber.Text = "0" + this.textBoxInstanceNumber.Text;
			}

			this.GenerateAliasPath();
		}

		/// <summary>
		/// Same two-digit normalisation for the adapter number; for example "3" becomes "03".
		/// </summary>
		private void textBoxAdapterNumber_Validated(object sender, System.EventArgs e)
		{
			this.textBoxAdapterNumber.Text = textBoxAdapterNumber.Text.TrimStart('0');

			if(this.textBoxAdapterNumber.Text.Length == 1)
			{
				this.textBoxAdapterNumber.Text = "0" + this.textBoxAdapterNumber.Text;
			}

			this.GenerateAliasPath();
		}

		/// <summary>
		/// Range check for the station. It accepts empty, 0 to 63, 254 and 255. Any other number
		/// gets an out-of-range balloon and non-numeric text a wrong-format balloon; both select
		/// the text and cancel, so focus stays. The designer sets Validate to false on this box, so
		/// this handler is the station's range check.
		/// </summary>
		private void textBoxStation_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = false;
			Int64 val;
			// The message text carries the accepted values as literals. If the 0–63 range or the
			// two extra values change, this text must change with the checks below.
			string outofrangeMessage = String.Format("Entered value is out of bounds. [{0} - {1}], 254, 255.", 0, 63);
			string wrongFormatMsg = String.Format("Entered value is not in expected format.");
			if(this.textBoxStation.Text.Length!=0)
			{
				try
				{
					val = Int64.Parse(this.textBoxStation.Text);
					// For example, 100 is out of range and neither 254 nor 255, so it is rejected;
					// 254 is outside 0–63 but allowed by the inner test.
					if((val > 63) || (val < 0))
					{
						if(!((val == 254)|((val == 255))))
						{
							message.Parent = this.textBoxStation; 
							message.Show(outofrangeMessage,"Out of Range.", Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
							this.textBoxStation.SelectAll();
							Clipboard.Clear();
							e.Cancel = true;
						}
					}
				}
				catch
				{
					// A parse failure, such as letters or a number too large for Int64, is
					// reported as a format error and not as out of range.
					message.Parent = this.textBoxStation; 
					message.Show(wrongFormatMsg, "Wrong Format.", Zallanex.OFS.OFSC.Win32.Enums.TooltipIcon.Warning);
					this.textBoxStation.SelectAll();
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Picks the starting node and fills the form before layout resumes. With no path it
		/// selects direct TCP IP, the second DIRECT child; otherwise it parses DevicePath into
		/// deviceAddress and loads it. It then applies visibility and field rules and expands the
		/// whole tree.
		/// </summary>
		private void DriverWizard_Load(object sender, System.EventArgs e)
		{
			SuspendLayout();
			// DevicePath must have been set before the form is shown. The parameterless
			// constructor leaves it unset, so such a caller has to assign it.
			if(this.DevicePath.Length == 0)
			{
				treeViewAddress.SelectedNode = treeViewAddress.Nodes[0].Nodes[1];
			}
			else
			{
				// The shared deviceAddress holds the parsed value. GetDeviceAddress returns it
				// unchanged unless later edits rebuild it.
				deviceAddress.SetDeviceAddress(this.DevicePath);
				InitializeGUI(deviceAddress);
			}

			// These run again after any AfterSelect that InitializeGUI caused, so the visibility
			// rules see the restored check boxes and radio buttons and not the defaults.
			ShowSelectedNodeControls();
			SetControlsState(this.treeViewAddress.SelectedNode);
			treeViewAddress.ExpandAll();
			ResumeLayout();
		}

		/// <summary>
		/// Returns the final address text for the caller, normally after the dialog closes with OK.
		/// An empty MODBUS index marks the address as a gateway address first, so that state
		/// affects the result even on drivers without a gateway option.
		/// </summary>
		public string GetDeviceAddress()
		{
			// Whitespace alone counts as empty.
			if(this.textBoxModbusIndex.Text.Trim() == string.Empty) 
			{
				this.deviceAddress.IsGateWayChecked = true;
			}
			return this.deviceAddress.GetDeviceAddress();
		}

		/// <summary>
		/// The shared balloon belongs to no single form, so it is hidden when this one closes to
		/// stop it staying on screen.
		/// </summary>
		private void DriverWizard_Closed(object sender, System.EventArgs e)
		{
			message.Hide();
		}
		#endregion

		#endregion

        /// <summary>
        /// Rejects an alias path that checkUnicodeCharacter refuses. A message box is shown and
        /// validation is cancelled, so focus stays in the box.
        /// </summary>
        private void textBoxAliasPath_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Services.CheckUnicodeChar checkUnicode = new Services.CheckUnicodeChar();
            string stringtobechecked = string.Empty;
            stringtobechecked = this.textBoxAliasPath.Text;
            if (!checkUnicode.checkUnicodeCharacter(stringtobechecked))
            {
                MessageBox.Show(resService.GetString("Message.Unicode1"), resService.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Applies the same character check to the DNS name before its Validated handler rebuilds
        /// the address.
        /// </summary>
        private void textBoxDNS_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Services.CheckUnicodeChar checkUnicode = new Services.CheckUnicodeChar();
            string stringtobechecked = string.Empty;
            stringtobechecked = this.textBoxDNS.Text;
            if (!checkUnicode.checkUnicodeCharacter(stringtobechecked))
            {
                MessageBox.Show(resService.GetString("Message.Unicode1"), resService.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }
        }
	}
}
