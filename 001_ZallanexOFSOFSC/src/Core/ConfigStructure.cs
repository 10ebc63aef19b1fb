/*
 * Holds server and PLC configuration values and converts them to and from XML sections made of
 * key/value nodes. ServerSettings and PLCSettings each fetch the shared MultiConfigService from
 * ServiceManager when constructed, and each setter raises that service's ConfigChanged flag when a
 * value really changes. FromXmlElement selects named child sections, turns each one into a
 * NameValueCollection with Utils.GetParsedBasicNodes and passes it to Utils.SetObjectProperties,
 * which assigns the properties. ToXmlElement builds the same sections with one node per property,
 * using the key strings named in each Persistable attribute, so a written element can be read
 * back. DriverInfo has no state, and its XML conversion returns null.
 */
using System;
using System.Xml;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using Zallanex.OFS.OFSC.Core.CustomAttributes;
using Zallanex.OFS.OFSC.Core.TypeConverters;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;


namespace Zallanex.OFS.OFSC.Core
{
	#region ServerSettings
	/// <summary>
	/// Server options that persist to two sections, Features and ServerShutDown, under an Options
	/// element.
	/// </summary>
	public class ServerSettings: IXmlConvertible
	{
		#region Private members
		private bool dcomSecurity;
		private bool dnsScanning;
		private string batchFilePath = string.Empty;
		private int waitAfterShutdown;
		private int processorAffinity;
		private MultiConfigService configService;
		private int keepAlivetimeout;

		#endregion

		#region Public properties

		public ServerSettings()
		{
			// The explicit cast throws InvalidCastException if the registered IConfigService is
			// not a MultiConfigService. If no service is registered, the field stays null, and the
			// first setter call that changes a value would throw NullReferenceException.
			this.configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
		}

		[CustomAttributes.Persistable(true, XML="ShutdownBatchFile", Registry="",DefaultValue="")]
		public string BatchFilePath
		{
			get
			{
				return this.batchFilePath;
			}
			// Assigning the current value returns before ConfigChanged is set, so only a real
			// change marks the configuration as modified. Every setter in this file follows the
			// same pattern.
			set
			{
				//
				// Don't set the same value again
				//
				if(this.batchFilePath == value)
				{
					return;
				}
				this.batchFilePath = value;
				this.configService.ConfigChanged = true;
			}
		}

		[CustomAttributes.Persistable(true, XML="DCOMSecurity", Registry="", DefaultValue=true)]
		public bool DcomSecurity
		{
			get
			{
				return this.dcomSecurity;
			}
			set
			{
				//
				// Don't set the same value again
				//
				if(this.dcomSecurity == value)
				{
					return;
				}
				this.dcomSecurity = value;
				this.configService.ConfigChanged = true;
			}
		}
		[CustomAttributes.Persistable(true, XML="DNSScanning", Registry="", DefaultValue=true)]
		public bool DnsScanning
		{
			get
			{
				return this.dnsScanning;
			}
			set
			{
				//
				// Don't set the same value again
				//
				if(this.dnsScanning == value)
				{
					return;
				}
				this.dnsScanning = value;
				this.configService.ConfigChanged = true;
			}
		}

		/// <summary>
		/// The Validator attribute limits this value to 0 through 32767. It is persisted under the
		/// key SleepDownTempo in the ServerShutDown section, not in Features.
		/// </summary>
		[CustomAttributes.Validator(Min = 0, Max = 32767)]
		[CustomAttributes.Persistable(true, XML="SleepDownTempo", Registry="", DefaultValue=0)]
		public int WaitAfterShutdown
		{
			get
			{
				return this.waitAfterShutdown;
			}
			set
			{
				//
				// Don't set the same value again
				//
				if(this.waitAfterShutdown == value)
				{
					return;
				}
				this.waitAfterShutdown = value;
				this.configService.ConfigChanged = true;
			}
		}

		/// <summary>
		/// The Validator attribute limits this value to 0 through 63, and the default is 0.
		/// </summary>
		[CustomAttributes.Validator(Min = 0, Max = 63)]
		[CustomAttributes.Persistable(true, XML="ProcessorAffinity", Registry="", DefaultValue=0)]
		public int ProcessorAffinity
		{
			get
			{
				return this.processorAffinity;
			}
			set
			{
				//
				// Don't set the same value again
				//
				if(this.processorAffinity == value)
				{
					return;
				}
				this.processorAffinity = value;
				this.configService.ConfigChanged = true;
			}
		}
		
		/// <summary>
		/// The Validator attribute limits this value to 0 through 30. It is persisted as
		/// ClientAliveTimeOut in the Features section.
		/// </summary>
		[CustomAttributes.Persistable(true, XML="ClientAliveTimeOut", Registry="", DefaultValue=0)]
		[CustomAttributes.Validator(Min =0,Max=30)]
		public int KeepAlivetimeout
		{
			get
			{
				return this.keepAlivetimeout;
			}
			set
			{
				//
				// Don't set the same value again
				//
				if(this.keepAlivetimeout == value)
				{
					return;
				}
				this.keepAlivetimeout = value;
				this.configService.ConfigChanged = true;
			}
		}
		#endregion

		#region Public methods
		
		/// <summary>
		/// Applies the Features section first and then the ServerShutDown section to this object.
		/// If the same key appears in both sections, the ServerShutDown value wins. The method
		/// returns this same instance rather than a new object.
		/// </summary>
		public object FromXmlElement(XmlElement xElement)
		{

			string configXPath = "Features";

			XmlElement configXElement = (XmlElement)xElement.SelectSingleNode(configXPath);

			NameValueCollection parsedConfigParams = 
				Utils.GetParsedBasicNodes(configXElement);

			Utils.SetObjectProperties(this, parsedConfigParams);

			//For ServerShutDown options.

			string serverShutDownXPath = "ServerShutDown";

			XmlElement serverShutDownXElement = (XmlElement)xElement.SelectSingleNode(serverShutDownXPath);

			NameValueCollection parsedserverShutDownParams = 
				Utils.GetParsedBasicNodes(serverShutDownXElement);

			Utils.SetObjectProperties(this, parsedserverShutDownParams);

			return this;
		}


		/// <summary>
		/// Builds Options containing Features and ServerShutDown, with each key matching the XML
		/// name in its Persistable attribute so that FromXmlElement reads it back. Booleans are
		/// written through bool.ToString as "True" or "False". For example, WaitAfterShutdown = 5
		/// becomes a node with key="SleepDownTempo" and value="5" under ServerShutDown.
		/// </summary>
		public XmlElement ToXmlElement(XmlDocument xDoc)
		{
			XmlElement serverXNode = xDoc.CreateElement("Options");

			XmlElement configXNode = xDoc.CreateElement("Features");

			XmlElement serverShutDownNode = xDoc.CreateElement("ServerShutDown");

			serverXNode.AppendChild(configXNode);

			serverXNode.AppendChild(serverShutDownNode);

			//DCom node
			XmlElement dComNode = (XmlElement)configXNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			dComNode.SetAttribute("key","DCOMSecurity");
			dComNode.SetAttribute("value",DcomSecurity.ToString());
			
			XmlElement dnsNode = (XmlElement)configXNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			dnsNode.SetAttribute("key","DNSScanning");
			dnsNode.SetAttribute("value",DnsScanning.ToString());

			XmlElement processorNode = (XmlElement)configXNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			processorNode.SetAttribute("key", "ProcessorAffinity");
			processorNode.SetAttribute("value", ProcessorAffinity.ToString());

			XmlElement keepAliveNode = (XmlElement)configXNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			keepAliveNode.SetAttribute("key", "ClientAliveTimeOut");
			keepAliveNode.SetAttribute("value", KeepAlivetimeout.ToString());

			//BatchFilePath node

			XmlElement batchNode =(XmlElement) serverShutDownNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			batchNode.SetAttribute("key","ShutdownBatchFile");
			batchNode.SetAttribute("value",this.BatchFilePath.ToString());

			//WaitAfterShutdown node

			XmlElement waitNode = (XmlElement)serverShutDownNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			waitNode.SetAttribute("key","SleepDownTempo");
			waitNode.SetAttribute("value",this.WaitAfterShutdown.ToString());

			return serverXNode;
		}
	
		#endregion
	}
	#endregion

	#region PlcSettings
	
	/// <summary>
	/// PLC options that persist under a PLC element, in DynamicConsistency, ProjectFiles and the
	/// nested ProjectFiles/UnityPro sections.
	/// </summary>
	public class PLCSettings: IXmlConvertible
	{

		#region Private members
		private int checkRate;
		private bool allowMultipleConnections;
		private bool reloadDatabase;
		private MultiConfigService configService;

		#endregion

		#region Public properties
		public PLCSettings()
		{
			this.configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
		}
		
		[CustomAttributes.Persistable(true, XML="MultiConnection", Registry="", DefaultValue=true)]
		public bool AllowMultipleConnections
		{
			get
			{
				return this.allowMultipleConnections;
			}
			set
			{
				//
				// Don't set the same value again
				//
				if(this.allowMultipleConnections == value)
				{
					return;
				}
				this.configService.ConfigChanged = true;
				this.allowMultipleConnections = value;
			}
		}

		/// <summary>
		/// The Validator attribute gives a range of 1 through 32767, so the default of 1 is the
		/// smallest value allowed.
		/// </summary>
		[CustomAttributes.Persistable(true,XML="CyclicCheckRate",Registry="",DefaultValue=1)]
		[CustomAttributes.Validator(Min = 1, Max = 32767)]
		public int CheckRate
		{
			get
			{
				return this.checkRate;
			}
			set
			{
				//
				// Don't set the same value again
				//
				if(this.checkRate == value)
				{
					return;
				}
				this.checkRate = value;
				this.configService.ConfigChanged = true;
			}
		}

		/// <summary>
		/// This is the only property here with a non-empty Registry name in its Persistable
		/// attribute.
		/// </summary>
		[CustomAttributes.Persistable(true, XML="ReloadDatabase",Registry="ReloadDatabase", DefaultValue=false)]
		public bool ReloadDatabase
		{
			get
			{
				return reloadDatabase;
			}
			set
			{
				if(reloadDatabase == value)
				{
					return;
				}
				reloadDatabase = value;
				this.configService.ConfigChanged = true;
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Reads three sections in order: DynamicConsistency, then ProjectFiles, then
		/// ProjectFiles/UnityPro. A key repeated in a later section overwrites the value set from
		/// an earlier one. The result is this same instance.
		/// </summary>
		public object FromXmlElement(XmlElement xElement)
		{

			string configXPath = "DynamicConsistency";

			XmlElement configXElement = (XmlElement)xElement.SelectSingleNode(configXPath);

			NameValueCollection parsedConfigParams = 
				Utils.GetParsedBasicNodes(configXElement);
			
			Utils.SetObjectProperties(this, parsedConfigParams);
			
			//For project files.

			string projFilePath = "ProjectFiles";

			XmlElement projFilePathXElement = (XmlElement)xElement.SelectSingleNode(projFilePath);

			NameValueCollection parsedprojFileParams = 
				Utils.GetParsedBasicNodes(projFilePathXElement);
			
			Utils.SetObjectProperties(this, parsedprojFileParams);

			//For unity included projects.

			string unityFilePath = "ProjectFiles/UnityPro";

			XmlElement unityFilePathXElement = (XmlElement)xElement.SelectSingleNode(unityFilePath);

			NameValueCollection parsedunityFileParams = 
				Utils.GetParsedBasicNodes(unityFilePathXElement);

			Utils.SetObjectProperties(this, parsedunityFileParams);
			
			return this;
		}


		/// <summary>
		/// Produces PLC containing DynamicConsistency with CyclicCheckRate, and ProjectFiles
		/// containing UnityPro with MultiConnection. ReloadDatabase is placed directly under
		/// ProjectFiles, after UnityPro. These positions mirror the XPaths that FromXmlElement
		/// selects.
		/// </summary>
		public XmlElement ToXmlElement(XmlDocument xDoc)
		{
			XmlElement plcXElement = xDoc.CreateElement("PLC");

			XmlElement configXNode = xDoc.CreateElement("DynamicConsistency");

			plcXElement.AppendChild(configXNode);

			XmlElement ccrNode = (XmlElement)configXNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));

			ccrNode.SetAttribute("key","CyclicCheckRate");
			ccrNode.SetAttribute("value",CheckRate.ToString());
			
			XmlElement projectFilePath = xDoc.CreateElement("ProjectFiles");

			XmlElement unityNode = xDoc.CreateElement("UnityPro");

			projectFilePath.AppendChild(unityNode);

			plcXElement.AppendChild(projectFilePath);

			// Here the node is filled before it is appended. The order of attribute setting and
			// appending makes no difference to the XML that results.
			XmlElement allowMultipleNode = Utils.GetDefaultXmlNode(xDoc);
			allowMultipleNode.SetAttribute("key","MultiConnection");
			allowMultipleNode.SetAttribute("value",this.AllowMultipleConnections.ToString());
			unityNode.AppendChild(allowMultipleNode);

			XmlElement reloadDatabaseNode = Utils.GetDefaultXmlNode(xDoc);
			reloadDatabaseNode.SetAttribute("key","ReloadDatabase");
			reloadDatabaseNode.SetAttribute("value",this.ReloadDatabase.ToString());
			projectFilePath.AppendChild(reloadDatabaseNode);
			
			return plcXElement;
		}
		
		#endregion
	}
	#endregion
	
	#region DriverInfo

	/// <summary>
	/// Marked serializable and given DriverTypeConverter for display. It has no fields, so every
	/// instance is equivalent.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(DriverTypeConverter))]
	public class DriverInfo: IXmlConvertible, ICloneable
	{
		#region Public methods

		/// <summary>
		/// The int argument is ignored. This constructor builds the same empty object as the
		/// parameterless one.
		/// </summary>
		public DriverInfo(int testVal)
		{
		}

		public DriverInfo()
		{
		}

		#endregion
		#region Interface Implementation
		/// <summary>
		/// Explicit interface implementations, so they can be reached only through an
		/// IXmlConvertible reference. Both return null.
		/// </summary>
		object IXmlConvertible.FromXmlElement(XmlElement xElement)
		{
			return null; 
		}
		XmlElement IXmlConvertible.ToXmlElement(XmlDocument xDoc)
		{
			return null; 	
		}

		#endregion

		/// <summary>
		/// Returns a new empty instance, which matches the original because the class holds no
		/// state.
		/// </summary>
		public object Clone()
		{
			return new DriverInfo();
		}
	}
	#endregion
}
