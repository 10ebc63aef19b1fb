/*
 * Abstract base that holds one configuration's state behind IConfigService: a device list, two
 * device templates, several settings objects, a symbol-file list, a language code, a lock flag, a
 * dirty code and a version. Each of these is created or initialised with the instance, so getters
 * return non-null objects until a setter assigns otherwise. The constructor also fills a table of
 * per-key default values keyed by RegKeys members. Persistence, locking, the dirty code and the
 * language list are virtual, so derived classes can override them.
 */
using System;
using Zallanex.OFS.OFSC.Services.Configuration;
using System.Collections.Specialized;

namespace Zallanex.OFS.OFSC.Core
{
	public abstract class DefaultProperties : IConfigService
	{
		/// <summary>
		/// Backing value for AliasMaxID. No other member of this class reads or changes it.
		/// </summary>
		protected int aliasIDMax = 0;
		protected int dirtyCode = 0;
		private System.Collections.Hashtable properties = new System.Collections.Hashtable();
		/// <summary>
		/// Protected so derived classes can reach it. The constructor fills it, and nothing else in
		/// this class writes to it.
		/// </summary>
		protected System.Collections.Hashtable defaultProperties = new System.Collections.Hashtable();
		
		/// <summary>
		/// These objects are created per instance, so each configuration starts with its own list,
		/// templates and settings rather than shared ones.
		/// </summary>
		protected DeviceList deviceList = new DeviceList();  
		protected DefaultDevice defaultDevice = new DefaultDevice();
		protected DefaultDevice dynamicDevice = new DefaultDevice();

		protected DiagnosticSettings diagSettings = new DiagnosticSettings();
		protected SymbolSettings symbolSettings = new SymbolSettings();
		protected ServerSettings serverSettings = new ServerSettings();
		protected SimulationSettings simSettings = new SimulationSettings();
		protected PLCSettings plcSettings = new PLCSettings();
		protected CommunicationSettings comSettings = new CommunicationSettings();
		protected DeadbandSettings deadbandSettings = new DeadbandSettings();     
		protected System.Collections.ArrayList symbolFileList = new System.Collections.ArrayList();		
		protected string uiLanguage = "en";
		/// <summary>
		/// Starts locked. IsLocked returns this value, and no member of this class assigns it, so
		/// only a derived class can change the answer.
		/// </summary>
		protected bool lockStatus = true;
		/// <summary>
		/// Both GetVersion and the Version property read this field, so assigning Version changes
		/// what GetVersion reports.
		/// </summary>
		protected int version = 33;
		
		public DefaultProperties()
		{

			// String-valued keys default to empty strings and the rest to boxed ints, so readers
			// must cast each entry to the type its key expects.
			defaultProperties[RegKeys.AliasID] = 1;
			defaultProperties[RegKeys.AliasName] = string.Empty;
			defaultProperties[RegKeys.Address] = string.Empty; 
			defaultProperties[RegKeys.PreLoad] = 0; 
			defaultProperties[RegKeys.DynamicConsistency] = 0; 
			defaultProperties[RegKeys.ConsistencyLevel] = 0; 
			defaultProperties[RegKeys.Simulated] = 0; 
			defaultProperties[RegKeys.ReadOnly] = 0; 
			defaultProperties[RegKeys.UsingDataDictionary] = 0; 
			defaultProperties[RegKeys.SymbolFilePath] = string.Empty;
			defaultProperties[RegKeys.UnlocatedSupport] = 1;
			defaultProperties[RegKeys.Comment] = string.Empty; 
			defaultProperties[RegKeys.DeviceTimeout] = 5000; 
			defaultProperties[RegKeys.FrameTimeout] = 1000; 
			defaultProperties[RegKeys.MaxChannel] = 1; 
			defaultProperties[RegKeys.MaxPending] = 0; 
			defaultProperties[RegKeys.StampOption] = 1;
			defaultProperties[RegKeys.QualityCheckRate] = 1;
			defaultProperties[RegKeys.Size] = 0; 
			defaultProperties[RegKeys.InitialValue] = 1; 
			defaultProperties[RegKeys.BaseAddress] = 0; 
			}								
		#region AliasMaxID
		public int AliasMaxID
		{  
			get
			{ 			
				return aliasIDMax;
			}
			set
			{
				aliasIDMax = value; 
			}
		}
		#endregion
		#region PropertySet
		public DeviceInfo GetPropertySet()
		{
			return null;
		}
		#endregion

		#region Symbol File List
		public System.Collections.ArrayList SymbolFileList
		{
			get
			{
				return symbolFileList;
			}
			set
			{
				symbolFileList = value;
			}
		}
		#endregion

		/// <summary>
		/// The setter swaps in the whole list, and code holding the previous reference keeps the
		/// old one.
		/// </summary>
		public DeviceList Devices
		{
			get
			{
				return deviceList;
			}
			set
			{
				deviceList = value;
			}
		}
		public DefaultDevice DeviceTemplate
		{
			get
			{
				return defaultDevice;
			}
			set
			{
				defaultDevice = value;
			}
		}
		public DefaultDevice DynamicDevice
		{
			get
			{
				return dynamicDevice;
			}
			set
			{
				dynamicDevice = value;
			}
		}

		public DeadbandSettings DeadbandSettings
		{
			get
			{
				return deadbandSettings;
			}
			set
			{
				deadbandSettings = value;
			}
		}
		public DiagnosticSettings DiagnosticSettings
		{
			get
			{
				return diagSettings;
			}
			set
			{
				diagSettings = value;
			}
		}
		public CommunicationSettings CommunicationSettings
		{
			get
			{
				return comSettings;
			}
			set
			{
				comSettings = value;
			}
		}
		public SimulationSettings SimulationSettings
		{
			get
			{
				return simSettings;
			}
			set
			{
				simSettings = value;
			}
		}
		public ServerSettings ServerSettings
		{
			get
			{
				return serverSettings;
			}
			set
			{
				serverSettings = value;
			}
		}
		public PLCSettings PLCSettings
		{
			get
			{
				return plcSettings;
			}
			set
			{
				plcSettings = value; 
			}
		}
		public SymbolSettings SymbolSettings
		{
			get
			{
				return symbolSettings;
			}
			set
			{
				symbolSettings = value;
			}
		}

		
		#region IOFSConfigurable Members
		public int GetVersion()
		{
			return version;
		}
		#endregion

	
		#region ILockable Members
		public virtual bool IsLocked()
		{

			return lockStatus;
		}


		
		#endregion



		/// <summary>
		/// Defaults to "en", the only code GetSupportedLanguages lists here.
		/// </summary>
		public string CurrentLanguage
		{
			get
			{
				return uiLanguage;
			}
			set
			{
				uiLanguage = value;
			}
		}
		public virtual int DirtyCode
		{
			get  
			{
				return dirtyCode;
			}
			set
			{
				dirtyCode = value;
			}
		}
		public virtual int Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}
		
		public virtual void PersistPropertySet()
		{	
		}

		public object GetProperty(string name)
		{			
			return null;
		}
		public object GetProperty(string name, object defaultValue)
		{		
			return null;
		}
		public string GetProperty(string name, string defaultValue)
		{			
			return null;
		}
		public int GetProperty(string name, int defaultValue)
		{		
			return 0;
		} 
		public double GetProperty(string name, double defaultValue)
		{		
			return 0;
		} 
		
		/// <summary>
		/// Builds a new collection on every call, mapping language code to display name, and
		/// overrides can add more entries.
		/// </summary>
		public virtual NameValueCollection GetSupportedLanguages()
		{	
			NameValueCollection supportedLanguages = new NameValueCollection();
			supportedLanguages.Add("en", "English");
			
			return supportedLanguages;
		}
	
	}
}
