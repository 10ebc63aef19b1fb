/*
 * Holds the communication server's settings, maps them to and from a CommunicationServer XML
 * element, and reports every change to the shared configuration service. The constructor looks
 * that service up once. Each property setter then sets ConfigChanged on it, through
 * OnPropertyChanged or, for IntOverrunBehaviour, directly. FromXmlElement fills the object from
 * parsed key/value nodes. ToXmlElement writes one key/value child per setting, using the same keys
 * as the Persistable XML names.
 */
using System;
using System.Xml;
using System.Collections.Specialized;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using System.ComponentModel;

using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Core.CustomAttributes;

namespace Zallanex.OFS.OFSC.Core
{

	/// <summary>
	/// CommunicationSettings is a class used to contain the information
	/// to configure the communication server.
	/// </summary>
	public class CommunicationSettings : IXmlConvertible
	{
		/// <summary>
		/// Configuration service
		/// </summary>
		private MultiConfigService configService;

        /// <summary>
        /// Fields start at CLR defaults (0, false, enum value 0), not the Persistable DefaultValue
        /// figures such as 50 for SamplingRate or true for QuickItemValidation, until a load or a
        /// setter assigns them.
        /// </summary>
        private int samplingRate;
		private Overrun overrunBehaviour;
		private int xwayPushdata;
		private int minUpdateRate;
		private bool quickItemvalidation;
		private bool enableOPC;
		private bool modbusRTUReconfigDisabled;
		private bool modbusBreakOnGap;
		private bool changePlcStatus;
		private bool quickSetActiveState;

		/// <summary>
		/// Constructor
		/// </summary>
		public CommunicationSettings()
		{
			// The cast requires the registered IConfigService to be a MultiConfigService; every
			// setter later dereferences this field, so it must hold a service before any property
			// is assigned.
			this.configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));	
		}

		[Persistable(true, XML = "ChangePLCStatus", Registry = "", DefaultValue = false)]
		public bool ChangePlcStatus
		{
			get
			{
				return this.changePlcStatus;
			}
			set
			{
				this.changePlcStatus = value;
				// Boolean setters flag a change even when the new value equals the old one, unlike
				// the numeric and enum setters, which return early on equal values.
				OnPropertyChanged();
			}
		}

		[Persistable(true, XML = "EnableOPCExtensions", Registry = "", DefaultValue = false)]
		public bool EnableOPC
		{
			get
			{
				return this.enableOPC;
			}
			set
			{
				this.enableOPC = value;
				OnPropertyChanged();
			}
		}

		[Persistable(true, XML = "ModbusRTUReconfigDisabled", Registry = "", DefaultValue = false)]
		public bool ModbusRTUReconfigDisabled
		{
			get
			{
				return this.modbusRTUReconfigDisabled;
			}
			set
			{
				this.modbusRTUReconfigDisabled = value;
				OnPropertyChanged();
			}
		}

		[Persistable(true, XML = "ModbusBreakOnGap", Registry = "", DefaultValue = false)]
		public bool ModbusBreakOnGap
		{
			get
			{
				return this.modbusBreakOnGap;
			}
			set
			{
				this.modbusBreakOnGap = value;
				OnPropertyChanged();
			}
		}

		[Persistable(true, XML = "QuickSetActiveState", Registry = "", DefaultValue = false)]
		public bool QuickSetActiveState
		{
			get{ return this.quickSetActiveState;}
			set{
				this.quickSetActiveState = value;
				OnPropertyChanged();
			}
		}

		[Persistable(true, XML = "MinUpdateRate", Registry = "", DefaultValue = 20)]
		[Validator(Min = 20, Max = 32767)]
		public int MinUpdateRate
		{
			get
			{
				return this.minUpdateRate;
			}
			set
			{
				// The Validator range 20 to 32767 is only declared as metadata here; the setter
				// stores any value it gets, e.g. 5, and flags the change.
				if (this.minUpdateRate == value)
					return;
				this.minUpdateRate = value;
				OnPropertyChanged();
			}
		}
		
		[Persistable(true, XML = "OverRun", Registry = "", DefaultValue = Overrun.BadQuality)]
		public Overrun OverrunBehaviour
		{
			get
			{
				return this.overrunBehaviour;
			}
			set
			{
				if (this.overrunBehaviour == value)
					return;
				this.overrunBehaviour = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Integer view of OverrunBehaviour that is hidden from property grids. The cast accepts
		/// any Int32, including one with no named Overrun member. It marks the configuration
		/// changed directly rather than through OnPropertyChanged, with the same effect.
		/// </summary>
		[Browsable(false)]
		public Int32 IntOverrunBehaviour
		{
			get
			{
				return (Int32)this.overrunBehaviour;
			}
			set
			{
				if ((Int32)this.overrunBehaviour == value)
					return;
				this.overrunBehaviour = (Overrun)value;
				configService.ConfigChanged = true;
			}
		}


		[Persistable(true, XML = "QuickItemValidation", Registry = "", DefaultValue = true)]
		public bool QuickItemValidation
		{
			get
			{
				return this.quickItemvalidation;
			}
			set
			{
				if (this.quickItemvalidation == value)
					return;
				this.quickItemvalidation = value;
				OnPropertyChanged();
			}
		}

		[Validator(Min = 10, Max = 32767)]
		[Persistable(true, XML = "SamplingRate", Registry = "", DefaultValue = 50)]
		public Int32 SamplingRate
		{
			get
			{
				return this.samplingRate;
			}
			set
			{
				if (this.samplingRate == value)
					return;
				this.samplingRate = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Persisted under the key XwaySlaveGate rather than the property name, both in this
		/// attribute and in ToXmlElement.
		/// </summary>
		[Persistable(true, XML = "XwaySlaveGate", Registry = "", DefaultValue = 0)]
		[Validator(Min = 0, Max = 255)]
		public Int32 XwayPushdata
		{
			get
			{
				return this.xwayPushdata;
			}
			set
			{
				if (this.xwayPushdata == value)
					return;
				this.xwayPushdata = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Single route by which the other setters report changes to the configuration service; it
		/// only raises a flag and passes no property name or value.
		/// </summary>
		protected void OnPropertyChanged()
		{
			this.configService.ConfigChanged = true;
		}

		#region IXmlConvertible Members

        public object FromXmlElement(XmlElement xElement)
		{
			// Reads the element's simple child nodes into name/value pairs, then
			// Utils.SetObjectProperties applies them to this object; returning this lets the
			// caller use the same instance as the result.
			NameValueCollection nvc = Utils.GetParsedBasicNodes(xElement);
			Utils.SetObjectProperties(this, nvc);
			return this;
		}

		public XmlElement ToXmlElement(XmlDocument xDoc)
		{
			//Set base node
			XmlElement communicationServerNode = xDoc.CreateElement("CommunicationServer");
			
			// Each child comes from Utils.GetDefaultXmlNode and gets key and value attributes; the
			// keys written here match the XML names in the Persistable attributes above.
			XmlElement samplingRateNode = (XmlElement)communicationServerNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			samplingRateNode.SetAttribute("key", "SamplingRate");
			samplingRateNode.SetAttribute("value", this.SamplingRate.ToString());

			XmlElement overrunNode = (XmlElement)communicationServerNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			overrunNode.SetAttribute("key", "OverRun");
			// Overrun is written as its integer value, not its enum name.
			overrunNode.SetAttribute("value", ((Int32)this.OverrunBehaviour).ToString());
			
			XmlElement xwaySlaveGateNode = (XmlElement)communicationServerNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			xwaySlaveGateNode.SetAttribute("key", "XwaySlaveGate");
			xwaySlaveGateNode.SetAttribute("value", this.XwayPushdata.ToString());

			XmlElement minUpdateRateNode = (XmlElement)communicationServerNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			minUpdateRateNode.SetAttribute("key", "MinUpdateRate");
			minUpdateRateNode.SetAttribute("value", this.MinUpdateRate.ToString());

			XmlElement quickItemValidationNode = (XmlElement)communicationServerNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			quickItemValidationNode.SetAttribute("key", "QuickItemValidation");
			// Booleans are written with bool.ToString, giving True or False.
			quickItemValidationNode.SetAttribute("value", this.QuickItemValidation.ToString());

			XmlElement quickSetActiveStateNode = (XmlElement)communicationServerNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			quickSetActiveStateNode.SetAttribute("key", "QuickSetActiveState");
			quickSetActiveStateNode.SetAttribute("value", this.QuickSetActiveState.ToString());

			XmlElement enableOpcExtensionsNode = (XmlElement)communicationServerNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			enableOpcExtensionsNode.SetAttribute("key", "EnableOPCExtensions");
			enableOpcExtensionsNode.SetAttribute("value", this.EnableOPC.ToString());

			XmlElement changePlcStatusNode = (XmlElement)communicationServerNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			changePlcStatusNode.SetAttribute("key", "ChangePLCStatus");
			changePlcStatusNode.SetAttribute("value", this.ChangePlcStatus.ToString());

			XmlElement modbusRTUReconfigDisabledNode = (XmlElement)communicationServerNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			modbusRTUReconfigDisabledNode.SetAttribute("key", "ModbusRTUReconfigDisabled");
			modbusRTUReconfigDisabledNode.SetAttribute("value", this.ModbusRTUReconfigDisabled.ToString());

			XmlElement modbusBreakOnGapNode = (XmlElement)communicationServerNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			modbusBreakOnGapNode.SetAttribute("key", "ModbusBreakOnGap");
			modbusBreakOnGapNode.SetAttribute("value", this.ModbusBreakOnGap.ToString());
			return communicationServerNode;
		}

		#endregion
	}
}
