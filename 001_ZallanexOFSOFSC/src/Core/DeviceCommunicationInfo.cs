/*
 * Holds the communication settings of one device: push-data, adjustment and time-stamped-event
 * objects, plus an optional parent from which the driver address is derived on demand. The three
 * settable properties flag the shared configuration service as changed. Any assignment through
 * them, including the ones Clone makes, therefore marks the configuration dirty. FromXmlElement
 * fills the existing child objects in place from named child elements. ToXmlElement and
 * ToXmlElement1 write them under a new Communication element.
 */
using System;

using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

using System.Drawing.Design;
using System.Resources;
using System.Xml;

using Zallanex.OFS.OFSC.Core.CustomAttributes;
using Zallanex.OFS.OFSC.Core.TypeConverters;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;


namespace Zallanex.OFS.OFSC.Core
{
	/// <summary>
	/// The following classes encapsulate the information and utilities
	/// available for a device.
	/// </summary>

	#region Device DeviceCommunicationInfo
	[Serializable]
	[TypeConverter(typeof(DeviceCommTypeConverter))]
	public class DeviceCommunicationInfo : IXmlConvertible, ICloneable
	{

		// Properties
		DeviceAddress driverInfo;

		PushDataInfo pushData;

		AdjustmentInfo adjustmentInfo;

		TimeStampedEvents timeStampedEvent;
		/// <summary>
		/// Fetched without a null check in every constructor, so creating an instance needs
		/// ServiceManager.Services to exist.
		/// </summary>
		MultiConfigService configService;

		private object parent;

		public DeviceCommunicationInfo()
		{
			configService = (MultiConfigService)Zallanex.OFS.OFSC.Services.ServiceManager.Services.GetService(typeof(IConfigService));

			driverInfo = new DeviceAddress();
			pushData = new PushDataInfo();
			adjustmentInfo = new AdjustmentInfo();
			timeStampedEvent = new TimeStampedEvents();
		}
		/// <summary>
		/// Sets parent after the default constructor has created empty child objects.
		/// </summary>
		public DeviceCommunicationInfo(object parent):this()
		{
			this.parent = parent;
		}
		/// <summary>
		/// This constructor does not set parent, so Driver returns null.
		/// </summary>
		public DeviceCommunicationInfo(DeviceAddress driverInfo, PushDataInfo pushDataInfo, AdjustmentInfo adjustmentInfo, TimeStampedEvents timeStampedEvent)
		{
			configService = (MultiConfigService)Zallanex.OFS.OFSC.Services.ServiceManager.Services.GetService(typeof(IConfigService));
			this.driverInfo = driverInfo;
			this.pushData = pushDataInfo;
			this.adjustmentInfo = adjustmentInfo;
			this.timeStampedEvent = timeStampedEvent;
		}

		/// <summary>
		/// Browsable(false) keeps this property out of property grids.
		/// </summary>
		[Browsable(false), Persistable(false)]
		public object Parent
		{
			get
			{
				return parent;
			}
			set
			{
				parent = value;
			}
		}

		[LocalizedProperty(
			Name = "Display.Driver",
			Description = "Display.Driver.Desc"),
		Persistable(true),
		]
		public DeviceAddress Driver
		{
			// Builds a fresh DeviceAddress from the parent's DeviceAddress string on every read,
			// so changes made to the returned object are not kept. The parent's type must be
			// exactly DeviceInfo; a subclass or any other parent gives null.
			get
			{
				if (this.parent != null && this.parent.GetType() == typeof(DeviceInfo))
				{
					DeviceInfo devInfo = (DeviceInfo)this.parent;
					if (devInfo.DeviceAddress != string.Empty || devInfo.DeviceAddress != null)
					{
                        DeviceAddress devAddr = new DeviceAddress();
						devAddr.SetDeviceAddress(((DeviceInfo)this.parent).DeviceAddress);
						return devAddr;
					}
				}
				return null;
			}
		}

		[LocalizedProperty(
			Name = "Display.PushData",
			Description = "Display.PushData.Desc")]
		public PushDataInfo PushData
		{
			get
			{
				return pushData;
			}
			set
			{
				pushData = value;
				configService.ConfigChanged = true;
			}
		}

		[LocalizedProperty(
			Name = "Display.Adjustment",
			Description = "Display.Adjustment.Desc"),
		Persistable(true),
		]
		public AdjustmentInfo Adjustment
		{
			get
			{
				return adjustmentInfo;
			}
			set
			{
				adjustmentInfo = value;

				configService.ConfigChanged = true;
			}
		}

		[LocalizedProperty(
			Name = "Display.TimeStampedEvents",
			Description = "Display.TimeStampedEvents.Desc"),
		Persistable(true),
		]
		public TimeStampedEvents TimeStamped
		{
			get
			{
				return timeStampedEvent;
			}

			set
			{
				timeStampedEvent = value;

				configService.ConfigChanged = true;
			}
		}

		/// <summary>
		/// Looks up each child by name with SelectSingleNode, so the order of the PushData,
		/// SourceEventTimeStamping and AdjustmentInfo elements in the XML does not matter. Returns
		/// this, not a new object.
		/// </summary>
		public object FromXmlElement(XmlElement xElement)
		{
			string pushDataPath = "PushData";
			XmlElement pushDataElement = (XmlElement)xElement.SelectSingleNode(pushDataPath);
			this.pushData.FromXmlElement(pushDataElement);

			string timeStampedEventPath = "SourceEventTimeStamping";
			XmlElement timeStampedEventElement = (XmlElement)xElement.SelectSingleNode(timeStampedEventPath);
			this.timeStampedEvent.FromXmlElement(timeStampedEventElement);

			string adjustmentInfoPath = "AdjustmentInfo";
			XmlElement adjustmentInfoElement = (XmlElement)xElement.SelectSingleNode(adjustmentInfoPath);
			this.adjustmentInfo.FromXmlElement(adjustmentInfoElement);
			
			return this;
		}

		/// <summary>
		/// Writes push data, time-stamped events and adjustment in that order; each child's element
		/// name comes from its own ToXmlElement.
		/// </summary>
		public XmlElement ToXmlElement(XmlDocument xDoc)
		{
			XmlElement xElement = xDoc.CreateElement("Communication");

            _ = (XmlElement)xElement.AppendChild(this.PushData.ToXmlElement(xDoc));
            _ = (XmlElement)xElement.AppendChild(this.TimeStamped.ToXmlElement(xDoc));
            _ = (XmlElement)xElement.AppendChild(this.Adjustment.ToXmlElement(xDoc));

            return xElement;
		}
		/// <summary>
		/// Same as ToXmlElement, but leaves out time-stamped events and writes adjustment through
		/// ToXmlElement1.
		/// </summary>
		public XmlElement ToXmlElement1(XmlDocument xDoc)
		{
			XmlElement xElement = xDoc.CreateElement("Communication");

            _ = (XmlElement)xElement.AppendChild(this.PushData.ToXmlElement(xDoc));
            _ = (XmlElement)xElement.AppendChild(this.Adjustment.ToXmlElement1(xDoc));

            return xElement;
		}


		#region ICloneable Members

		/// <summary>
		/// The copy has no parent, so its Driver is null, and each setter call marks the
		/// configuration changed. Each child is copied through its own Clone.
		/// </summary>
		public object Clone()
		{
            DeviceCommunicationInfo ci = new DeviceCommunicationInfo();

            ci.Adjustment = (AdjustmentInfo)this.Adjustment.Clone();
            ci.TimeStamped = (TimeStampedEvents)this.TimeStamped.Clone();
            ci.PushData = (PushDataInfo)this.PushData.Clone();

			return ci;
		}

		/// <summary>
		/// Differs from Clone only in copying adjustment through Clone1.
		/// </summary>
		public object Clone1()
		{
			DeviceCommunicationInfo ci = new DeviceCommunicationInfo();

			ci.Adjustment = (AdjustmentInfo)this.Adjustment.Clone1();
			ci.TimeStamped = (TimeStampedEvents)this.TimeStamped.Clone();
			ci.PushData = (PushDataInfo)this.PushData.Clone();

			return ci;
		}
		#endregion
	}
	#endregion

}
