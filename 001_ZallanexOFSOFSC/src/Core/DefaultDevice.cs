/*
 * Holds a device template made of generic settings and communication settings. The template is
 * shown in a property grid, read from and written to XML, and copied into new DeviceInfo entries.
 * The Template value decides two things on save: the root element name, and whether the
 * consistency values come from the settings or are written as fixed values. FromXmlElement fills
 * the existing info objects in place, so both constructors create them first.
 */
namespace Zallanex.OFS.OFSC.Core
{
	using System.Xml;
	using System.ComponentModel;
	using Zallanex.OFS.OFSC.Core.Enums;
	using Zallanex.OFS.OFSC.Core.CustomAttributes;
	using Zallanex.OFS.OFSC.Core.TypeConverters;
	


	public class DefaultDevice:LocalizedObject,IXmlConvertible
	{
		/// <summary>
		/// Created by both constructors and filled in place by FromXmlElement; only the Generic
		/// setter can replace it.
		/// </summary>
		private DeviceGenericInfo dGenericInfo;
		private DeviceCommunicationInfo dCommInfo;
		/// <summary>
		/// Picks the XML root name and the consistency handling in ToXmlElement; the parameterless
		/// constructor leaves it at the default value of the Template type.
		/// </summary>
		private Template deviceTemplate;

		public DefaultDevice(Template deviceTemplate) : base()
		{
			dGenericInfo = new DeviceGenericInfo();
			dCommInfo = new DeviceCommunicationInfo(this);
			this.deviceTemplate = deviceTemplate;
		}

		
		public DefaultDevice() : base()
		{
			dGenericInfo = new DeviceGenericInfo();
			dCommInfo = new DeviceCommunicationInfo( this); 
		}
		
	
		[Browsable(false)]
		public Template DeviceTemplate
		{
			get { return deviceTemplate; }
			set { deviceTemplate = value; }
		}

		[TypeConverter(typeof(DeviceInfoConverter))]
		[LocalizedProperty(Name = "Display.GenericDeviceInfo",Description = "Display.GenericDeviceInfo.Desc")]
		[Category("Properties")]
		public DeviceGenericInfo Generic
		{
			get { return dGenericInfo; }
			set { dGenericInfo = value; }
		}
		
		[TypeConverter(typeof(DeviceInfoConverter))]
		[Category("Properties")]
		[LocalizedProperty(Name = "Display.CommunicationInfo", Description = "Display.CommunicationInfo.Desc")]
		[Template(true)]
		public DeviceCommunicationInfo CommunicationInfo
		{
			get { return dCommInfo; }
			set 
			{
				dCommInfo = value;
				// Re-points the new info's Parent at this device so its back-reference matches its
				// owner; a null value throws here.
				dCommInfo.Parent = this;		
			}
		}
		
		/// <summary>
		/// Copies the communication info with Clone1 and the generic info with Clone, then sets the
		/// copy's Parent to the new DeviceInfo rather than to this template.
		/// </summary>
		public DeviceInfo GetNewDevice()
		{
			DeviceInfo deviceInfo = new DeviceInfo();
			deviceInfo.CommunicationInfo = (DeviceCommunicationInfo)this.CommunicationInfo.Clone1() ;
			deviceInfo .CommunicationInfo.Parent = deviceInfo ;
			deviceInfo.GenericDeviceInfo = (DeviceGenericInfo)this.Generic.Clone();
			return deviceInfo;
		}
	
		/// <summary>
		/// Reads the General and Communication children into the existing info objects and returns
		/// this same instance; a missing child gives null from SelectSingleNode, which is passed
		/// straight on.
		/// </summary>
		public object FromXmlElement(XmlElement xElement)	
		{
			string generalElName = "General";
			XmlElement xGenElement = (XmlElement)xElement.SelectSingleNode(generalElName);
			dGenericInfo.FromXmlElement(xGenElement);
			
			string communicationElName = "Communication";
			XmlElement xCommElement = (XmlElement)xElement.SelectSingleNode(communicationElName);
			dCommInfo.FromXmlElement(xCommElement);

			return this;

		}
		public XmlElement ToXmlElement(XmlDocument xDoc)
		{
			
			XmlElement xNode = null;
			
			// Default templates are written as DefaultDevice and all others as DynamicDevice, the
			// two names LoadXML in XmlConfigService reads back.
			if (this.DeviceTemplate == Template.Default)
			{
				xNode = xDoc.CreateElement("DefaultDevice");
			}
			else
			{
				xNode = xDoc.CreateElement("DynamicDevice");
			}
			
			XmlElement xGenNode = xDoc.CreateElement("General");
			
			// Each setting is a key/value child made by Utils.GetDefaultXmlNode; PreLoad is stored
			// as its integer enum value.
			XmlElement xCheckcycle =(XmlElement)xGenNode .AppendChild(Utils.GetDefaultXmlNode(xDoc));
			xCheckcycle.SetAttribute("key", "Preload");
			xCheckcycle.SetAttribute("value", ((int) this.Generic.PreLoad).ToString());

			XmlElement xConsistency =(XmlElement) xGenNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			xConsistency.SetAttribute("key", "Consistency");
			// Only the Default template saves its own consistency settings; other templates write
			// Consistency 1 and ConsistencyLevel 0.
			if (this.DeviceTemplate == Template.Default)
			{
				xConsistency.SetAttribute("value", this.Generic.DynamicConsistency.ToString());
			}
			else
			{
				xConsistency.SetAttribute("value", "1");
			}
			

			XmlElement xConsistLevel = (XmlElement)xGenNode.AppendChild(Utils.GetDefaultXmlNode(xDoc)) ;
			xConsistLevel.SetAttribute("key", "ConsistencyLevel");
			if (this.DeviceTemplate == Template.Default)
			{
				xConsistLevel.SetAttribute("value", ((int)this.Generic.ConsistencyLevel).ToString());
			}
			else
			{
				xConsistLevel.SetAttribute("value", "0");
			}
			

			XmlElement xSimulation = (XmlElement)xGenNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			xSimulation.SetAttribute("key", "Simulated");
			xSimulation.SetAttribute("value", this.Generic.Simulated.ToString());

			XmlElement xReadOnlyAccess = (XmlElement)xGenNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			xReadOnlyAccess.SetAttribute("key", "ReadOnly");
			xReadOnlyAccess.SetAttribute("value", this.Generic.ReadOnly.ToString());

			XmlElement xUnlocatedSupport = (XmlElement)xGenNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			xUnlocatedSupport.SetAttribute("key", "UnlocatedSupport");
			xUnlocatedSupport.SetAttribute("value", this.Generic.UnlocatedSupport.ToString());

			xNode.AppendChild(xGenNode);
			
			xNode .AppendChild(CommunicationInfo.ToXmlElement1(xDoc));
			
			return xNode	;							
		}
	}
}
