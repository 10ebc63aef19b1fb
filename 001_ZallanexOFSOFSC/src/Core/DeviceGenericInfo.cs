/*
 * Holds a device's general settings and converts them to and from a "General" XML element made of
 * key/value child nodes. The settings are the symbol table path, database access, machine name,
 * preload, the consistency options, several flags and a comment. The parameterless constructor
 * fetches the shared configuration service, and every property setter depends on it. A setter
 * returns early when the value is unchanged; otherwise it stores the value and sets the service's
 * ConfigChanged flag. Only the symbol table path also raises the two change events. Driver is
 * derived on demand from a parent DeviceInfo, and Clone copies the settings through the setters.
 */
using System;
using System.ComponentModel;
using System.Xml;

using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Core.TypeConverters;
using Zallanex.OFS.OFSC.Core.TypeEditors;
using Zallanex.OFS.OFSC.Core.CustomAttributes;
using System.Collections.Specialized;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services;

namespace Zallanex.OFS.OFSC.Core
{
	[Serializable]
	[TypeConverter(typeof(DeviceGenericTypeConverter))]
	public class DeviceGenericInfo: LocalizedObject, IXmlConvertible,ICloneable
	{
		private const char machineNameStart = '<';
		private const char machineNameEnd = '>';

		#region variables de classe
		/// <summary>
		/// Backing fields for the browsable properties; none has an initializer, so enums start at
		/// their zero value and flags start false until a setter or FromXmlElement assigns them.
		/// </summary>
		private DatabaseAccess dbAccess;
		private PreLoad preLoad;
		private bool dynamicConsistency;
		private ConsistencyLevel consistencyLevel;
		private bool unlocatedSupport;
		private bool isReadonly;
		private bool isSimulated;
		private bool isUsingDataDictionary;
		private bool noCommunicationBreak;
		private bool newSymbolDetection;
        /// <summary>
        /// Invocation lists for the two public events, kept in private fields so the
        /// SymbolTablePath setter can invoke them directly.
        /// </summary>
        private EventHandler propertyChangedHandler;
        private EventHandler deviceGenericPropertyChangedHandler;
		/// <summary>
		/// Custom accessors combine and remove delegates on the private field; the SymbolTablePath
		/// setter invokes it with null event arguments.
		/// </summary>
		public event EventHandler PropertyChanged
		{
			add
			{
				propertyChangedHandler  = (EventHandler) Delegate.Combine(propertyChangedHandler, value);
			}
			remove
			{
				propertyChangedHandler  = (EventHandler) Delegate.Remove(propertyChangedHandler, value);
			}
		}
		public event EventHandler DeviceGenericPropertyChanged{ add{deviceGenericPropertyChangedHandler = (EventHandler) Delegate.Combine(deviceGenericPropertyChangedHandler, value); } remove{deviceGenericPropertyChangedHandler = (EventHandler) Delegate.Remove(deviceGenericPropertyChangedHandler, value); } }
		private string symbolTablePath = string.Empty;
		private string machineName = string.Empty;
		private string comment=string.Empty;

		#endregion

		/// <summary>
		/// Public field that also backs the Parent property; Driver reads it and only reacts when
		/// it holds a DeviceInfo.
		/// </summary>
		public object parent;
		/// <summary>
		/// Shared configuration service; each setter that sees a new value sets its ConfigChanged
		/// flag.
		/// </summary>
		MultiConfigService configService =null;

		#region constructeur

		/// <summary>
		/// Looks up the configuration service and casts it to MultiConfigService; this must run
		/// before any setter, which is why the other constructor chains to it.
		/// </summary>
		public DeviceGenericInfo()
		{
			configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
		}

		/// <summary>
		/// Chains to the parameterless constructor first so configService is set, then records the
		/// owner.
		/// </summary>
		public DeviceGenericInfo(object parent) : this()
		{
			this.parent = parent;
		}
		
		#endregion

		#region proprietes
		[Persistable(false)]
		[Browsable(false)]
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


		[Persistable(true)]
		[LocalizedProperty(Name = "Display.Driver",Description="Display.Driver.Desc")]
		[Browsable(false)]
		public DeviceAddress Driver
		{
			get
			{
				// The exact runtime type must be DeviceInfo; GetType() equality does not match a
				// subclass, so a derived parent yields null.
				if(parent!=null && parent.GetType()==typeof(DeviceInfo))
				{
					DeviceInfo dInfo=(DeviceInfo)parent;

					// An empty or null address string on the parent also yields null instead of an
					// address object.
					if( dInfo.DeviceAddress != string.Empty && dInfo.DeviceAddress != null)
					{
						// A new DeviceAddress is built and parsed from the parent's string on
						// every read, so callers get a fresh instance each time.
						DeviceAddress address=new DeviceAddress();
						address.SetDeviceAddress(((DeviceInfo)parent).DeviceAddress);
						return address;
					}
				}
				return null;
			}
		}


		[Browsable(true)]
		[Validator(Length=255,ErrorMessage="Test Max Length Error !!")]
		[Persistable(true, XML = "SymbolsTable", Registry = "", DefaultValue = "")]
		[LocalizedProperty(Name = "Display.SymbolTablePath", Description = "Display.SymbolTablePath.Desc", Category = "Display.General")]
		[TypeConverter(typeof(NullPropertyConverter))]
		[Editor(typeof(SymbolBrowseEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string SymbolTablePath
		{
			get
			{
				return symbolTablePath;
			}
			set
			{
				// Assigning the current value returns at once, so no event fires and ConfigChanged
				// stays untouched.
				if(symbolTablePath == value)
					return;
				symbolTablePath = value;
				// PropertyChanged subscribers run before ConfigChanged is set;
				// DeviceGenericPropertyChanged subscribers run after it.
				if(propertyChangedHandler != null)
				{
					propertyChangedHandler(this,null);
				}
				configService.ConfigChanged=true;
					
				if(deviceGenericPropertyChangedHandler != null)
				{
					deviceGenericPropertyChangedHandler(this,null);
				}
			}
		}

		[Browsable(true)]
		[Persistable(true, XML = "DataBaseAccess", Registry = "", DefaultValue = DatabaseAccess.Local)]
		[LocalizedProperty(Name = "Display.DbAccess", Description = "Display.DbAccess.Desc", Category = "Display.General")]
		public DatabaseAccess DbAccess
		{
			get
			{
				return dbAccess;
			}
			set
			{
				// Same pattern as the other simple setters: no-op on an equal value, otherwise
				// store and mark the configuration as changed.
				if(dbAccess == value)
					return;
				dbAccess = value;
				configService.ConfigChanged=true;
			}
		}
		
		[Browsable(true)]
		[LocalizedProperty(Name = "Display.MachineName", Description = "Display.MachineName.Desc", Category = "Display.General")]
		[Persistable(true, XML = "MachineName", Registry = "", DefaultValue = "")]
		public string MachineName
		{
			get
			{
                return machineName;
			}
			set
			{
				// The comparison uses the trimmed input, but the untrimmed input is stored. With
				// "PC1" stored, assigning " PC1 " changes nothing; assigning "PC2 " stores "PC2 "
				// with its trailing space.
				if(machineName == value.Trim())
					return;

                machineName = value;
				configService.ConfigChanged=true;
			}
		}

		[Persistable(true, XML = "Preload", Registry = "", DefaultValue = PreLoad.Device)]
		[Browsable(true)]
		[LocalizedProperty(Name = "Display.PreLoad", Description = "Display.PreLoad.Desc", Category = "Display.General")]
		public PreLoad PreLoad
		{
			get
			{
				return preLoad;
			}
			set
			{
				if(preLoad == value)
					return;
				preLoad = value;
				configService.ConfigChanged=true;
			}
		}
		
		[Persistable(true, XML = "Consistency", Registry = "", DefaultValue = false)]
		[Browsable(true)]
		[LocalizedProperty(Name = "Display.DynamicConsistency", Description = "Display.DynamicConsistency.Desc", Category = "Display.General")]
		public bool DynamicConsistency
		{
			get
			{
				return dynamicConsistency;
			}
			set
			{
				if(dynamicConsistency == value)
					return;
				dynamicConsistency = value;
				configService.ConfigChanged=true;
			}
		}

		[LocalizedProperty(Name = "Display.ConsistencyLevel", Description = "Display.ConsistencyLevel.Desc", Category = "Display.General")]
		[Persistable(true, XML = "ConsistencyLevel", Registry = "", DefaultValue = ConsistencyLevel.Debug)]
		[Browsable(true)]
		public ConsistencyLevel ConsistencyLevel
		{
			get
			{
				return consistencyLevel;
			}
			set
			{
				if(consistencyLevel == value)
					return;
				consistencyLevel = value;
				// Whatever the level, it has already been stored above; ConfigChanged is then set
				// for any new level.
				if(value==ConsistencyLevel.Debug)
				{
					consistencyLevel = ConsistencyLevel.Debug;
				}
				configService.ConfigChanged=true;
			}
		}

		[Persistable(true, XML = "ReadOnly", Registry = "", DefaultValue = true)]
		[LocalizedProperty(Name = "Display.ReadOnly", Description = "Display.ReadOnly.Desc", Category = "Display.General")]
		[Browsable(true)]
		public bool ReadOnly
		{
			get
			{
				return isReadonly;
			}
			set
			{
				if(isReadonly == value)
					return;
				isReadonly = value;
				configService.ConfigChanged=true;
			}
		}


		[LocalizedProperty(Name = "Display.UsingDataDictionary", Description = "Display.UsingDataDictionary.Desc", Category = "Display.General")]
		[Persistable(true, XML = "UsingDataDic", Registry = "UsingDataDic", DefaultValue = false)]
		[Browsable(true)]
		public bool UsingDataDictionary
		{
			get
			{
				return isUsingDataDictionary;
			}
			set
			{
				if(isUsingDataDictionary == value)
					return;
				isUsingDataDictionary = value;
				configService.ConfigChanged=true;
			}
		}

		[Persistable(true, XML = "NewSymbolDetection", Registry = "NewSymbolDetection", DefaultValue = false)]
		[LocalizedProperty(Name = "Display.NewSymbolDetection", Description = "Display.NewSymbolDetection.Desc", Category = "Display.General")]
		[Browsable(true)]
		public bool NewSymbolDetection
		{
			get
			{
				return newSymbolDetection;
			}
			set
			{
				if(newSymbolDetection == value)
					return;
				newSymbolDetection = value;
				configService.ConfigChanged=true;
			}
		}

		[LocalizedProperty(Name = "Display.NoCommunicationBreak", Description = "Display.NoCommunicationBreak.Desc", Category = "Display.General")]
		[Persistable(true, XML = "NoCommunicationBreak", Registry = "NoCommunicationBreak", DefaultValue = false)]
		[Browsable(true)]
		public bool NoCommunicationBreak
		{
			get
			{
				return noCommunicationBreak;
			}
			set
			{
				if(noCommunicationBreak == value)
					return;
				noCommunicationBreak = value;
				configService.ConfigChanged=true;
			}
		}

		[Persistable(true, XML = "Simulated", Registry = "", DefaultValue = false)]
		[LocalizedProperty(Name = "Display.Simulated", Description = "Display.Simulated.Desc", Category = "Display.General")]
		[Browsable(true)]
		public bool Simulated
		{
			get
			{
				return isSimulated;
			}
			set
			{
				if(isSimulated == value)
					return;
				isSimulated = value;
				configService.ConfigChanged=true;
			}
		}
		
		[Persistable(true, XML = "UnlocatedSupport", Registry = "", DefaultValue = false)]
		[LocalizedProperty(Name = "Display.UnlocatedSupport", Description = "Display.UnlocatedSupport.Desc", Category = "Display.General")]
		[Browsable(true)]
		public bool UnlocatedSupport
		{
			get
			{
				return unlocatedSupport;
			}
			set
			{
				if(unlocatedSupport == value)
					return;
				unlocatedSupport = value;
				configService.ConfigChanged=true;
			}
		}

		

		[LocalizedProperty(Name = "Display.Comment", Description = "Display.Comment.Desc", Category = "Display.General")]
		[Browsable(true)]
		[Persistable(true, XML = "Comments", Registry = "", DefaultValue = "")]
		[TypeConverter(typeof(DataValidator))]
		[Validator(Length=200,ErrorMessage="Test Max Length Error !!!!!")]
		public string Comment
		{
			get
			{
				return comment;
			}
			set
			{
				if(comment == value)
					return;
				comment = value;
				configService.ConfigChanged=true;
			}
		}

		#endregion

		#region methodes

		/// <summary>
		/// Utils parses the element's child nodes into a name/value collection and assigns matching
		/// properties on this object through their setters, so ConfigChanged is set for each value
		/// that differs.
		/// </summary>
		public object FromXmlElement(XmlElement xElement)
		{
			NameValueCollection basicNodes = Utils.GetParsedBasicNodes(xElement);
			Utils.SetObjectProperties(this, basicNodes);
			// A stored ConsistencyLevel of "2" is forced to Debug. This pairs with ToXmlElement,
			// which writes "2" when the level's integer value is 1, so that level reads back as
			// Debug.
			if(basicNodes["ConsistencyLevel"]=="2")//2 for Debug mode
				this.ConsistencyLevel = ConsistencyLevel.Debug;

			// Returns this same instance, filled in place, rather than a new object.
			return this;
		}

		public XmlElement ToXmlElement(XmlDocument xDoc)
		{
			// Builds thirteen children in a fixed order, each a default node from Utils carrying
			// "key" and "value" attributes. Enums are written as integer strings and flags as
			// "True" or "False".
			XmlElement baseElement = xDoc.CreateElement("General");

			XmlElement symbolsTable = (XmlElement)baseElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			symbolsTable.SetAttribute("key", "SymbolsTable");
			symbolsTable.SetAttribute("value", SymbolTablePath);
			
			XmlElement dataBaseAccess = (XmlElement)baseElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			dataBaseAccess.SetAttribute("key", "DataBaseAccess");
			dataBaseAccess.SetAttribute("value", ((int)DbAccess).ToString());
			
			XmlElement machineName = (XmlElement)baseElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			machineName.SetAttribute("key", "MachineName");
			// The machine name is written only for remote database access; for any other access
			// mode an empty value is saved, whatever MachineName holds.
			if(dbAccess==DatabaseAccess.Remote)
			{
				machineName.SetAttribute("value", MachineName);
			}
			else
			{
				machineName.SetAttribute("value", string.Empty);
			}

			XmlElement preLoad = (XmlElement)baseElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
            preLoad.SetAttribute("key", "Preload");
			preLoad.SetAttribute("value", ((int)PreLoad).ToString());
			
			XmlElement dConsistency = (XmlElement)baseElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			dConsistency.SetAttribute("key", "Consistency");
			dConsistency.SetAttribute("value", DynamicConsistency.ToString());

			XmlElement cConsistency = (XmlElement)baseElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			cConsistency.SetAttribute("key", "ConsistencyLevel");
			int cl=0;
			cl=(int)ConsistencyLevel;//it is for backward compatibility

			// Integer level 1 is saved as "2", and FromXmlElement maps "2" back to Debug. Every
			// other level is saved as its own integer, so a level of 3 is written as "3".
			if(cl==1)
			{
			   cConsistency.SetAttribute("value", "2");   

			}
			else
			{
				cConsistency.SetAttribute("value", ((int)ConsistencyLevel).ToString());
			}

			
			// This node carries the Simulated key and value; UnlocatedSupport is written
			// separately further down under its own key.
			XmlElement unlocatedSupport = (XmlElement)baseElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			unlocatedSupport.SetAttribute("key", "Simulated");
			unlocatedSupport.SetAttribute("value", Simulated.ToString());

			XmlElement readOnly = (XmlElement)baseElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			readOnly.SetAttribute("key", "ReadOnly");
			readOnly.SetAttribute("value", ReadOnly.ToString());

			XmlElement usingDataDictionary = (XmlElement)baseElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			usingDataDictionary.SetAttribute("key", "UsingDataDic");
			usingDataDictionary.SetAttribute("value", UsingDataDictionary.ToString());

			XmlElement unlocat = (XmlElement)baseElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			unlocat.SetAttribute("key", "UnlocatedSupport");
			unlocat.SetAttribute("value", UnlocatedSupport.ToString());
			

			// Comment text is written as is; the length limit is declared only in the Validator
			// attribute, not checked here.
			XmlElement comment = (XmlElement)baseElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			comment.SetAttribute("key", "Comments");
			comment.SetAttribute("value", Comment);
			
			XmlElement noCommunicationBreak = (XmlElement)baseElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			noCommunicationBreak.SetAttribute("key", "NoCommunicationBreak");
			noCommunicationBreak.SetAttribute("value", NoCommunicationBreak.ToString());

			XmlElement newSymbolDetection = (XmlElement)baseElement.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			newSymbolDetection.SetAttribute("key", "NewSymbolDetection");
			newSymbolDetection.SetAttribute("value", NewSymbolDetection.ToString());
			return baseElement; 
		}

		



		public object Clone()
		{
			// Built with the parameterless constructor, so the clone fetches the configuration
			// service itself and its parent stays null.
			DeviceGenericInfo dgiObj=new DeviceGenericInfo();
			// Copies go through the setters, so any value differing from the clone's defaults sets
			// ConfigChanged on the service. The SymbolTablePath copy raises events only on the new
			// object, which has no subscribers yet.
			dgiObj.Comment=this.Comment;
			dgiObj.ConsistencyLevel=this.ConsistencyLevel;
			dgiObj.DbAccess=this.DbAccess;
			dgiObj.DynamicConsistency=this.DynamicConsistency;
			// MachineName passes through the trimmed comparison, so a value that trims to empty is
			// not copied onto the clone's empty default.
			dgiObj.MachineName=this.MachineName;
			dgiObj.PreLoad=this.PreLoad;
			dgiObj.ReadOnly=this.ReadOnly;
			dgiObj.Simulated=this.Simulated;
			dgiObj.UsingDataDictionary=this.UsingDataDictionary;
			dgiObj.SymbolTablePath=this.SymbolTablePath;
			dgiObj.UnlocatedSupport=this.UnlocatedSupport;
			dgiObj.NoCommunicationBreak=this.NoCommunicationBreak;
			dgiObj.NewSymbolDetection=this.NewSymbolDetection;
			return dgiObj;
		}
		#endregion
	}
}
