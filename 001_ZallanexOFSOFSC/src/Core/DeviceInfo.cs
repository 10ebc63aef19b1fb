/*
 * Models one device alias: its name, ID, address string, image, and generic and communication
 * sub-objects, with conversion to and from a "DeviceAlias" XML element. Setting the address, or
 * changing MaxPending or MaxChannel on the communication adjustment, spreads those limits across
 * the other devices in the shared DeviceList. A gateway device pushes the values to peers with the
 * same IP or DNS and alias path, and a non-gateway MBTG device pulls them from a matching gateway.
 * XWay-family drivers also share MaxPending with devices that have the same gateway number. None
 * of this propagation runs until DeviceList is set, and most setters end in
 * OnDevicePropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Text.RegularExpressions;
using Microsoft.Win32;

using Zallanex.Windows.Forms;
using Zallanex.OFS.OFSC.Core.CustomAttributes;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Core.Constants;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;

namespace Zallanex.OFS.OFSC.Core 
{
    /// <summary>
    /// Device Info
    /// </summary>
    [Serializable]
    public class DeviceInfo : IXmlConvertible, ICloneable 
    {
        #region Events 
        public event EventHandler DeviceNameChanged = null;
        public event EventHandler DevicePropertyChanged = null;
        #endregion

        #region Private Attributes

        // General Device Information
        private string deviceName="Default" ;

        private int deviceID;
        
        private string deviceAddress=string.Empty;
        
        private ImageExtend deviceImage;
        
        // Device Information
        public DeviceGenericInfo genericDeviceInfo;

        // Communication Information
        private DeviceCommunicationInfo communicationInfo;
        
        // Item that represents the device in a reference list
        public DeviceListItem parent;

        // List containing the current device mainly for carrying informations for unique device name check;
        private DeviceList deviceList;
		/// <summary>
		/// Looked up once in the constructor; OnDevicePropertyChanged uses it to flag the
		/// configuration as changed.
		/// </summary>
		private MultiConfigService configService;
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public DeviceInfo() 
        {
				  // configService is fetched before the sub-objects exist so that
				  // OnDevicePropertyChanged can use it. CommunicationInfo is assigned through its
				  // property so the Adjustment change handlers get hooked. The property's change
				  // notification does nothing yet, because no one has subscribed.
				  configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
				  genericDeviceInfo = new DeviceGenericInfo(this);
                  CommunicationInfo = new DeviceCommunicationInfo(this);
				  this.deviceImage=new ImageExtend();
                  
        }

        /// <summary>
        /// Runs only the default constructor and ignores the element, so callers still have to call
        /// FromXmlElement to load data.
        /// </summary>
        [ReadOnly(true)]
        public DeviceInfo(XmlElement element) : this() 
        {
            
        }

        /// <summary>
        /// While this is null, there is no name uniqueness check and neither UpdateGatewaySlaves
        /// nor UpdateXWayRouterDependencies touches other devices.
        /// </summary>
        public DeviceList DeviceList
        {
            get{return deviceList;}
            set{deviceList = value;}
        }

        [LocalizedProperty(Name="Display.DeviceAddress",Description="Display.DeviceAddress.Desc", Category="Display.General" ), 
        Persistable(true, XML="DeviceAddress", Registry="", DefaultValue=""),
        Validator(Length=60)]
        public string DeviceAddress
        {
            get {return deviceAddress;}
            // Assigning the same address returns at once, so no propagation runs and no change
            // event fires.
            set { if(deviceAddress == value)return;
                        deviceAddress = value;    
                        if(deviceAddress != string.Empty||deviceAddress != null)
                        {
                            DeviceAddress deviceAdress = new DeviceAddress();
                            deviceAdress.SetDeviceAddress(value);
                        
                            // tmp ends true if any cell for this device has the DeviceAddress row,
                            // or if the list is empty. It ends false only when the list has cells
                            // and none of them match, and in that case the push-data service
                            // support flag is cleared.
                            CellCollection list = CellContext.Instance.GetContext(this);
                            bool tmp = true;
                            foreach(Cell cell in list)
                            {
                                if(cell.RowIndex == Zallanex.Windows.Forms.Enums.DeviceProperty.DeviceAddress)
                                {
                                    tmp = true;
                                    break;
                                }
                                else
                                {
                                    tmp = false;
                                }
                            }
                        
                            if(tmp == false)this.CommunicationInfo.PushData.ServiceSupport = false;
                        
                            bool temp = deviceAdress.IsGateWayChecked;
                            this.UpdateGatewaySlaves();
                        
                            temp = deviceAdress.XWayGateway.Trim() != string.Empty ? true : false;
                            // Only the nine XWay-family drivers listed here take part in
                            // gateway-number sharing of MaxPending.
                            if((deviceAdress.SelectedAddress == Enums.Driver.XWAYGATEWAY || deviceAdress.SelectedAddress == Enums.Driver.ETHWAY || deviceAdress.SelectedAddress == Enums.Driver.FIP || deviceAdress.SelectedAddress == Enums.Driver.UFP || deviceAdress.SelectedAddress == Enums.Driver.FIP_PCMICA || deviceAdress.SelectedAddress == Enums.Driver.ISAWAY || deviceAdress.SelectedAddress == Enums.Driver.PCIWAY || deviceAdress.SelectedAddress == Enums.Driver.TCP_IP_Xway || deviceAdress.SelectedAddress == Enums.Driver.UNITELWAY))
                            {
                                this.UpdateXWayRouterDependencies(deviceAdress.SelectedAddress);
                            }
                        }                            
                        OnDevicePropertyChanged();
                    }
        }
        
        /// <summary>
        /// Runs in two modes. If this address has the gateway flag set, it copies its MaxPending
        /// and MaxChannel to every other device with the same IP, or the same non-empty DNS name,
        /// and the same alias path. Otherwise, when this alias path is "MBTG", it copies the values
        /// from any gateway device with the same IP or DNS. A later match overwrites an earlier
        /// one, so the last matching gateway in the list wins.
        /// </summary>
        public void UpdateGatewaySlaves()
        {
			if(this.DeviceList != null)
			{
                DeviceAddress deviceAdress = new DeviceAddress(this.DeviceAddress);
                if(deviceAdress.IsGateWayChecked == true)
                {
                    foreach(DeviceInfo device in this.DeviceList)
                    {
                        DeviceAddress deviceAdr = new DeviceAddress(device.DeviceAddress);

                        // The null checks come before Equals so that addresses without an IP are
                        // skipped and do not throw.
                        if(device != this && deviceAdr.IPAdress != null && deviceAdress.IPAdress != null && deviceAdr.IPAdress.Equals(deviceAdress.IPAdress) && deviceAdr.AliasPath.Equals(deviceAdress.AliasPath))
                        {
                            device.communicationInfo.Adjustment.MaxPending = this.CommunicationInfo.Adjustment.MaxPending;
                            device.communicationInfo.Adjustment.MaxChannel = this.CommunicationInfo.Adjustment.MaxChannel;
                        }

                        // An empty DNS name is excluded so that devices addressed only by IP do
                        // not all match each other through "".
                        if(deviceAdress.StrDNS != "" && device != this && deviceAdr.StrDNS.Equals(deviceAdress.StrDNS) && deviceAdr.AliasPath.Equals(deviceAdress.AliasPath))
                        {
                            device.communicationInfo.Adjustment.MaxPending = this.CommunicationInfo.Adjustment.MaxPending;
                            device.communicationInfo.Adjustment.MaxChannel = this.CommunicationInfo.Adjustment.MaxChannel;
                        }
                    }
                }
                else
                {
                    foreach(DeviceInfo device in this.DeviceList)
                    {
                        DeviceAddress deviceAdr = new DeviceAddress(device.DeviceAddress);
                        // This is the pull direction: the gateway's limits are written into this
                        // device.
                        if(device != this && deviceAdr.IPAdress != null && deviceAdress.IPAdress != null && deviceAdr.IPAdress.Equals(deviceAdress.IPAdress) && deviceAdr.IsGateWayChecked && deviceAdress.AliasPath.Equals("MBTG"))
                        {
                            this.communicationInfo.Adjustment.MaxPending = device.CommunicationInfo.Adjustment.MaxPending;
                            this.communicationInfo.Adjustment.MaxChannel = device.CommunicationInfo.Adjustment.MaxChannel;
                        }

                        if(deviceAdress.StrDNS != "" && device != this && deviceAdr.IsGateWayChecked && deviceAdr.StrDNS.Equals(deviceAdress.StrDNS) && deviceAdress.AliasPath.Equals("MBTG"))
                        {
                            this.communicationInfo.Adjustment.MaxPending = device.CommunicationInfo.Adjustment.MaxPending;
                            this.communicationInfo.Adjustment.MaxChannel = device.CommunicationInfo.Adjustment.MaxChannel;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns unless the driver is one of the nine XWay-family kinds. The gateway number comes
        /// from the XWayGateway field, and empty text counts as 0. int.Parse throws on non-numeric
        /// text.
        /// </summary>
        public void UpdateXWayRouterDependencies(Enums.Driver driver)
        {
            if(driver != Enums.Driver.XWAYGATEWAY && driver != Enums.Driver.FIP && driver != Enums.Driver.UFP && driver != Enums.Driver.FIP_PCMICA && driver != Enums.Driver.ISAWAY && driver != Enums.Driver.PCIWAY && driver != Enums.Driver.TCP_IP_Xway && driver != Enums.Driver.ETHWAY && driver != Enums.Driver.UNITELWAY) return;
            
            if (this.DeviceList != null)
            {
                DeviceAddress deviceAdress = new DeviceAddress();
                deviceAdress.SetDeviceAddress(this.DeviceAddress);
                int intXWayGateway = 0;
                int intXWayGatewaySlave = 0;

                if (deviceAdress.XWayGateway.Trim() != string.Empty)
                {
                    intXWayGateway = int.Parse(deviceAdress.XWayGateway);
                }
                
                // Gateway case: every other device with the same gateway number gets this
                // MaxPending. Devices whose raw address starts with a Modbus or USB prefix are
                // left alone; "MBT" already covers "MBTG" and "USB" covers "USBX". For example, if
                // this gateway is 3, an ETHWAY alias with gateway 3 is updated and an "MBT…" alias
                // is skipped.
                if(driver == Enums.Driver.XWAYGATEWAY)
                {
                    foreach(DeviceInfo device in this.DeviceList)
                    {
                        DeviceAddress deviceAdress1 = new DeviceAddress();
                        deviceAdress1.SetDeviceAddress(device.DeviceAddress);
                        
                        if(device != this)
                        {
                            // intXWayGatewaySlave is reset on each pass, so an alias with an
                            // empty gateway field counts as gateway 0.
                            intXWayGatewaySlave = 0;
                            if(deviceAdress1.XWayGateway != string.Empty) intXWayGatewaySlave = int.Parse(deviceAdress1.XWayGateway);

                            if(intXWayGatewaySlave == intXWayGateway && device.deviceAddress.StartsWith("USBX") == false && device.deviceAddress.StartsWith("MBTG") == false && device.deviceAddress.StartsWith("MBT") == false && device.deviceAddress.StartsWith("MODBUS") == false && device.deviceAddress.StartsWith("MBPLUS") == false && device.deviceAddress.StartsWith("USB") == false)
                            {
                                device.communicationInfo.Adjustment.MaxPending = this.CommunicationInfo.Adjustment.MaxPending;
                            }
                        }
                    }
                }
                else
                {
                    // Non-gateway case: look only at XWAYGATEWAY devices, and copy MaxPending from
                    // the first one with the same gateway number whose value differs from this
                    // device's.
                    foreach(DeviceInfo device in this.DeviceList)
                    {
                        DeviceAddress deviceAdress1 = new DeviceAddress();
                        deviceAdress1.SetDeviceAddress(device.DeviceAddress);

                        if(deviceAdress1.SelectedAddress != Enums.Driver.XWAYGATEWAY)continue;

                        intXWayGatewaySlave = 0;
                        if(deviceAdress1.XWayGateway != string.Empty) intXWayGatewaySlave = int.Parse(deviceAdress1.XWayGateway);

                        if(intXWayGatewaySlave == intXWayGateway && this.communicationInfo.Adjustment.MaxPending != device.CommunicationInfo.Adjustment.MaxPending)
                        {
                            this.communicationInfo.Adjustment.MaxPending = device.CommunicationInfo.Adjustment.MaxPending;
                            break;//we just want first occurence of the slave device, since rest will have same values
                        }
                    }
                }
            }
        }
		
        [Persistable(true, XML="AliasID", Registry="", DefaultValue=-1),
        LocalizedProperty(Name="Display.DeviceID", Description="Display.DeviceID.Desc", Category="Display.General")]
        public int DeviceID 
        {
            get { return deviceID;}
            set { deviceID = value;OnDevicePropertyChanged();}
        }

        [LocalizedProperty(Name="Display.DeviceName",Description="Display.DeviceName.Desc", Category="Display.General" ), 
        Persistable(true, XML="DeviceName", Registry="", DefaultValue=""),
        Validator(Length=100, ErrorMessage="Test Max Length Error !!!!!")]
        public string DeviceName 
        {
            get { return deviceName; }
            // The duplicate check runs before the name is stored, so a clash throws
            // DuplicateNameException and leaves the old name in place. DeviceNameChanged fires
            // before the general property-change event.
            set { 
                    if(deviceName == value)return;
                    // Check the name to be unique inside the device list
                    if(deviceList != null && deviceList.Contains(value))
                        throw new DuplicateNameException();

                    deviceName = value;
                    if(DeviceNameChanged != null)
                        DeviceNameChanged(this, EventArgs.Empty);

                    OnDevicePropertyChanged();
                }
        }

        [LocalizedProperty(Name="Display.DeviceImage", Description="Display.DeviceImage.Desc", Category="Display.General"),
		Persistable(true, XML="ImageName", Registry="", DefaultValue="Default.None"),
		Validator(Length=100)
		]
        public ImageExtend DeviceImage 
        {
            get {return this.deviceImage;}
            // When ImageIndex is not -1, parent must be non-null. The image is appended to the
            // parent's ImageList, and the parent points at the new slot; with 4 images already
            // there, it goes to index 4. Each such assignment appends another copy. No
            // property-change event is raised.
            set 
            {
                this.deviceImage = value;
                if(value.ImageIndex != -1)
                {
                    int index = parent.ImageList.Images.Count;
                    parent.ImageList.Images.Add(value.Image);
                    parent.ImageIndex = index;
                }
            }
        }
        
        [LocalizedProperty(Name="Display.GenericDeviceInfo", Description="Display.GenericDeviceInfo.Desc", Category="Display.General")]
        public DeviceGenericInfo GenericDeviceInfo 
        {
            get { return genericDeviceInfo; }
            set { genericDeviceInfo = value; OnDevicePropertyChanged();}
        }

        [LocalizedProperty(Name="Display.CommunicationInfo", Description="Display.CommunicationInfo.Desc", Category="Display.General")]
        public DeviceCommunicationInfo CommunicationInfo 
        {
            get {return communicationInfo;}
            // The handlers are attached to the Adjustment of whichever object is assigned, so
            // later MaxChannel and MaxPending changes on it trigger the peer updates.
            set { communicationInfo = value;
                communicationInfo.Adjustment.MaxChannelChanged += new EventHandler(Adjustment_MaxChannelChanged);
                communicationInfo.Adjustment.MaxPendingChanged += new EventHandler(Adjustment_MaxPendingChanged);
                OnDevicePropertyChanged();}
        }

        private void Adjustment_MaxChannelChanged(object sender, EventArgs e)
        {
            this.UpdateGatewaySlaves();
        }

        /// <summary>
        /// A MaxPending change also re-parses the address and runs the XWay gateway sharing. A
        /// MaxChannel change only runs the IP/DNS gateway sync.
        /// </summary>
        private void Adjustment_MaxPendingChanged(object sender, EventArgs e)
        {
            this.UpdateGatewaySlaves();

            DeviceAddress devAdd = new DeviceAddress();
            devAdd.SetDeviceAddress(this.DeviceAddress);
            this.UpdateXWayRouterDependencies(devAdd.SelectedAddress);
        }

        /// <summary>
        /// The configuration is marked as changed only when someone has subscribed. The event is
        /// raised with null arguments.
        /// </summary>
        protected void OnDevicePropertyChanged()
        {
            if(DevicePropertyChanged != null)
			{
				configService.ConfigChanged = true;
                DevicePropertyChanged(this, null);
			}
        }

        /// <summary>
        /// Produces "Name   --   Address", with three spaces on each side of the dashes.
        /// </summary>
        public override string ToString()
        {
            return DeviceName + "   --   " + this.DeviceAddress;
        }
        /// <summary>
        /// Names containing any of . ; : ! @ / are rejected, so "Tank.1" is invalid and "Tank1" is
        /// valid. A null name throws from Regex.IsMatch.
        /// </summary>
        private static Regex regexDeviceName = new Regex(@"[.;:!@/]");
        public static bool IsValidName(string deviceName)
        {
            if(regexDeviceName.IsMatch(deviceName))
            {
                return false;
            }
            return true;
        }

        #region IXmlConvertible Members
        /// <summary>
        /// First the flat key/value nodes are applied to this object through Utils. Then the
        /// Properties/General and Properties/Communication children are handed to the two
        /// sub-objects. These XPaths match the layout ToXmlElement writes.
        /// </summary>
        public object FromXmlElement(XmlElement xElement) 
        {
            NameValueCollection collection = Utils.GetParsedBasicNodes(xElement);
            Utils.SetObjectProperties(this, collection);
            
            string xPathLocationGeneric = @"Properties/General";
            XmlElement genericElement = (XmlElement) xElement.SelectSingleNode(xPathLocationGeneric);
            genericDeviceInfo.FromXmlElement(genericElement);

            string xPathLocationComms = @"Properties/Communication";
            XmlElement commsElement = (XmlElement) xElement.SelectSingleNode(xPathLocationComms);
            communicationInfo.FromXmlElement(commsElement);

            return this;
        }

        /// <summary>
        /// Writes four key/value nodes in the order AliasID, DeviceName, DeviceAddress, ImageName,
        /// followed by a Properties element holding the General element and then the Communication
        /// element. ImageName gets no value attribute when there is no image.
        /// </summary>
        public XmlElement ToXmlElement(XmlDocument xDoc) 
        { 
            XmlElement devRoot = xDoc.CreateElement("DeviceAlias");
            
            XmlElement aliasId = Utils.GetDefaultXmlNode(xDoc);
            aliasId.SetAttribute("key", "AliasID");
            aliasId.SetAttribute("value", this.DeviceID.ToString());
            
            XmlElement aliasName = Utils.GetDefaultXmlNode(xDoc);
            aliasName.SetAttribute("key", "DeviceName");
            aliasName.SetAttribute("value", this.DeviceName);

            XmlElement aliasPath = Utils.GetDefaultXmlNode(xDoc);
            aliasPath.SetAttribute("key", "DeviceAddress");
            aliasPath.SetAttribute("value", DeviceAddress);

            XmlElement imageName = Utils.GetDefaultXmlNode(xDoc);
			imageName.SetAttribute("key", "ImageName");
            if(this.DeviceImage != null)
            {
                imageName.SetAttribute("value", this.DeviceImage.FileName);
            }
            
			
            
            devRoot.AppendChild(aliasId);
			devRoot.AppendChild(aliasName);
			devRoot.AppendChild(aliasPath);
			devRoot.AppendChild(imageName);

			XmlElement genericElement = this.GenericDeviceInfo.ToXmlElement(xDoc);
            XmlElement commsElement = this.CommunicationInfo.ToXmlElement(xDoc);
			
            XmlElement properties = xDoc.CreateElement("Properties");
			devRoot.AppendChild(properties);
            properties.AppendChild(genericElement);
            properties.AppendChild(commsElement);
			
			return devRoot;
	    }
        #endregion

        /// <summary>
        /// The copy is built through the setters with no DeviceList, so the duplicate-name check
        /// and the peer propagation are skipped. Any side effect of setting the address lands on
        /// the default communication info, which is then replaced by the cloned one. The clone's
        /// Parent is redirected to the copy. The image, parent item and list are not carried over.
        /// </summary>
        public object  Clone()
        {
			DeviceInfo copyOfDeviceInfo = new DeviceInfo();
            copyOfDeviceInfo.DeviceID = this.DeviceID;
			copyOfDeviceInfo.DeviceName = DeviceName;
			
            copyOfDeviceInfo.DeviceAddress = this.DeviceAddress;
            

			copyOfDeviceInfo.CommunicationInfo = (DeviceCommunicationInfo)this.CommunicationInfo.Clone();
			copyOfDeviceInfo.CommunicationInfo.Parent = copyOfDeviceInfo;

            copyOfDeviceInfo.GenericDeviceInfo = (DeviceGenericInfo)this.GenericDeviceInfo.Clone();
           
			return copyOfDeviceInfo;
        }

    }
}
