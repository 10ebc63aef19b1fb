/*
 * Keeps the program's settings in two layers: a table of core key/value properties read from
 * Config.xml in the common application data folder, and device, communication, PLC and other
 * settings taken from a primary IConfigService. The default constructor loads the core table and
 * writes a default Config.xml first if none exists. InitializeService must run next: it builds the
 * root service, which is usually an XmlConfigService over the stored device configuration and can
 * be a registry-backed service when old registry settings are imported. It asks the user about old
 * or changed data and copies the settings into local fields through ResetSyncData. LoadArchive
 * later swaps another XML archive in as the primary service, SaveConfiguration and SaveXmlArchive
 * write the primary service back, and events tell listeners about data source changes, startup
 * interruptions, initialization and unloading.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.GUI;
using Zallanex.OFS.OFSC.GUI.Dialogs;
using System.Resources;
using Zallanex.Windows.Forms;
using Zallanex.OFS.OFSC.Services.Resource;
namespace Zallanex.OFS.OFSC.Services.Configuration
{
    /// <summary>
    /// Most setting accessors forward to or copy from primaryService, so the members below assume
    /// InitializeService has set it; the parameterless-flag constructor leaves it null.
    /// </summary>
    public class MultiConfigService : IConfigService, IService
    {
        #region Default Configuration settings
        /// <summary>
        /// These file names are always joined to Utils.GetCommonAppDataPath() by string
        /// concatenation, so that path is expected to end with a separator.
        /// </summary>
        public const string RootConfigFile ="Config.xml";
        public const string RootConfigSchema="Config.xsd";
        public const string RootConfigAssembly = "DeviceConfig.dll";
        public const string RootDeviceConfigFile = "DeviceConfig.xml";

        /// <summary>
        /// These strings are the keys of appProperties and the key attributes that UpdateCoreConfig
        /// writes; renaming one makes entries in an existing Config.xml load under the old key, so
        /// the matching getter falls back to its default.
        /// </summary>
        private readonly string defaultLanguageFile = "Languages.xml";
        private readonly string registryService = "Registry";
        private readonly string rootService = "RootService";
        private readonly string resFolderSection = "ResourceDirectory";
        private readonly string imageFolderSection = "Images";
        private readonly string configFolderSection = "Config";
        private readonly string activeLangSection = "UI.Language";
        private readonly string langFileSection = "Languages";
        private readonly string viewSettings = "ViewSettings";
        private readonly string DeviceConfigSection = "DeviceConfig";

        /// <summary>
        /// Backing field of IsAppLocked; IsLocked stores its latest result here.
        /// </summary>
        private bool mIsLockedExternal;
        #endregion
        #region global variables

        /// <summary>
        /// Static, so every instance sees it: CheckRegistry sets it when the user declines to
        /// import registry settings, and SaveConfiguration clears it.
        /// </summary>
        private static bool registryChanged = false;
        /// <summary>
        /// Set to true by CheckRegistry when the user agrees to import the previous settings from
        /// the registry, and to false when they decline.
        /// </summary>
        public bool isVersionChange = false;

        /// <summary>
        /// Set by CheckRegistry when the user answers No to importing registry settings.
        /// </summary>
        public bool isNoSelected = false;
        /// <summary>
        /// Reported by GetVersion; no member of this class assigns it.
        /// </summary>
        private int version = 335;
        /// <summary>
        /// Read and written only through SignatureChanged.
        /// </summary>
        private bool signatureChanged = false;
        /// <summary>
        /// Keeps track of the Configuration
        /// </summary>
        private bool configChanged;

        /// <summary>
        /// Contains the settings of the application
        /// </summary>
        private Hashtable appProperties = new Hashtable();

        private Hashtable configProperties = new Hashtable();
        /// <summary>
        /// Maps the registryService and rootService keys to service instances. It is rebuilt by
        /// InitializeService and ReloadDeviceConfig, and edited in place by CheckRegistry and
        /// ResetDeviceConfig. IsLocked reads it, so it must be filled first.
        /// </summary>
        private Hashtable configServices;
        /// <summary>
        /// The service used for setting and retrieving the Configuration settings from default data source.
        /// </summary>
        public IConfigService primaryService;
        /// <summary>
        /// The root Config service contains the values of the config when the client opens
        /// </summary>
        public IConfigService rootConfigService;
        /// <summary>
        /// Fetched from ServiceManager in InitializeService and used for every message text and
        /// icon shown during startup checks.
        /// </summary>
        private ResResourceService resourceService;
        /// <summary>
        /// The XML service over the stored device configuration; it is replaced whenever the device
        /// configuration is reloaded or reset.
        /// </summary>
        private XmlConfigService rootXmlService;
        /// <summary>
        /// Created only when StartUp.IsVista is false; on the other branch it stays null and is
        /// never added to configServices.
        /// </summary>
        private RegistryConfigService regService;
        /// <summary>
        /// Version string read from the stored device configuration in CheckXml and compared with
        /// "340".
        /// </summary>
        private string versionNumber;

        /// <summary>
        /// Set to true only on the two branches of InitializeService where
        /// regService.CheckRegistryPresent() returns false.
        /// </summary>
        public bool registryPresent = false;
        /// <summary>
        /// Static event with a null sender, raised before each startup message box or error dialog
        /// so listeners can react to the interruption.
        /// </summary>
        public static event EventHandler ServiceBreakAccured;
        #endregion

        #region Registry Service

        /// <summary>
        /// Local copies of the primary service's settings, refreshed by ResetSyncData; assigning
        /// them through the properties below replaces only the copy here, not the value held by
        /// primaryService.
        /// </summary>
        private DeviceList deviceList;
        private DefaultDevice defaultDevice;
        public DefaultDevice dynamicDevice;
        public DiagnosticSettings diagSettings;
        public SymbolSettings symbolSettings;
        private ServerSettings serverSettings;
        public SimulationSettings simSettings;
        public PLCSettings plcSettings;
        public CommunicationSettings comSettings;
        public DeadbandSettings deadbandSettings;

        #endregion
        #region  public members
        /// <summary>
        /// Raised by LoadArchive after a new archive becomes the primary service.
        /// </summary>
        public event System.EventHandler DataSourceChanged;
        #endregion

        /// <summary>
        /// Reads only the core properties; the device settings stay unset until InitializeService
        /// runs.
        /// </summary>
        public MultiConfigService()
        {
            LoadCorePropertiesFromXML();
        }

        #region  public members
        /// <summary>
        /// Leaves everything at field defaults: appProperties is empty so core getters return their
        /// defaults, and primaryService is null so CurrentLanguage reports "en".
        /// </summary>
        public MultiConfigService(bool flag)
        {
        }
        #endregion
        #region overriden members

        /// <summary>
        /// Static so that code without an instance can signal a startup break; the event gets a
        /// null sender and EventArgs.Empty.
        /// </summary>
        public static void OnServiceBreakAccured()
        {
            if (ServiceBreakAccured != null)
            {
                ServiceBreakAccured(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Picks one of four startup paths: registry data absent with or without DeviceConfig.dll,
        /// registry data from an older setup, registry data from a current setup, or the
        /// StartUp.IsVista path. Each path builds configServices, sets primaryService and
        /// rootConfigService, and synchronizes the local settings.
        /// </summary>
        public virtual void InitializeService()
        {
            // Must come before the try block because the non-Vista branch calls regService
            // immediately.
            if (StartUp.IsVista==false)
                regService = new RegistryConfigService();
            resourceService = (ResResourceService)ServiceManager.Services.GetService(typeof(ResResourceService));
            try
            {
                #region this is for Xp system
                if (!StartUp.IsVista)
                {
                    XmlDocument regDoc;
                    // When no registry data is found, the outcome depends only on whether
                    // DeviceConfig.dll exists in the common application data folder.
                    if (regService.CheckRegistryPresent() == false)
                    {
                        // First run: a default device document is created, saved as
                        // DeviceConfig.xml and stored as DeviceConfig.dll. The root configuration
                        // is then saved, and CheckXml is skipped because there is nothing older to
                        // compare.
                        if (!System.IO.File.Exists(Utils.GetCommonAppDataPath()+ RootConfigAssembly))
                        {
                            regDoc = Utils.CreateDefaultAssembly();
                            regDoc.Save(Utils.GetCommonAppDataPath() + RootDeviceConfigFile);
                            Utils.StoreXmlAsAssembly(RootConfigAssembly, RootDeviceConfigFile, regDoc);
                            rootXmlService = new XmlConfigService(ArchiveType.Default, "");
                            configServices = new Hashtable(3);
                            configServices.Add(registryService, regService);
                            configServices.Add(rootService, rootXmlService);
                            XmlConfigService.SaveConfiguration(configServices[rootService] as XmlConfigService);
                            primaryService = rootXmlService;
                            rootConfigService = rootXmlService;

                            SymbolSettings = rootXmlService.SymbolSettings;
                            ResetSyncData();
                            registryPresent = true; 

                            // These early returns skip the primaryService null check, the second
                            // ResetSyncData and the lock prompt at the end of the method.
                            return; 

                        }
                        // DeviceConfig.dll exists but there is no registry data, so CheckXml
                        // compares the stored version and signature with the root service.
                        rootXmlService = new XmlConfigService(ArchiveType.Default, "");
                        configServices = new Hashtable(3);
                        configServices.Add(registryService, regService);
                        configServices.Add(rootService, rootXmlService);
                        primaryService = rootXmlService;
                        rootConfigService = rootXmlService;

                        SymbolSettings = rootXmlService.SymbolSettings;
                        CheckXml();
                        ResetSyncData();
                        registryPresent = true;

                        
                        return;
                    }
                    // The SourceAlias registry value is parsed as an int. A non-numeric value
                    // throws before primaryService is set, so the catch below runs and the null
                    // check then makes the application exit.
                    int aliasSource = int.Parse(RegistryConfigService.GetRegistryKey("SOFTWARE\\Zallanex Automation\\OFSOpen\\OFSconf.exe", "SourceAlias", 334).ToString());
                    // Below 334, the older registry settings may be imported: LoadFromRegistry
                    // fills regService first so that CheckRegistry can save it as XML if the user
                    // accepts.
                    if (aliasSource < 334)
                    {
                        if (!System.IO.File.Exists(Utils.GetCommonAppDataPath()+RootConfigAssembly))
                        {
                            regDoc = Utils.CreateDefaultAssembly();
                            regDoc.Save(Utils.GetCommonAppDataPath() + RootDeviceConfigFile);
                            Utils.StoreXmlAsAssembly(RootConfigAssembly, RootDeviceConfigFile, regDoc);
                        }
                        rootXmlService = new XmlConfigService(ArchiveType.Default, "");
                        configServices = new Hashtable(3);
                        ((RegistryConfigService)regService).LoadFromRegistry();
                        configServices.Add(registryService, regService);
                        configServices.Add(rootService, rootXmlService);
                        primaryService = rootXmlService;
                        rootConfigService = rootXmlService;

                        SymbolSettings = rootXmlService.SymbolSettings;

                        // CheckRegistry may replace primaryService and rootConfigService with
                        // regService, or with a new default XmlConfigService, before ResetSyncData
                        // copies the settings.
                        CheckRegistry();
                        ResetSyncData();
                        ((RegistryConfigService)configServices[registryService]).SetVersionKey();
                        return;
                    }
                    // Registry data from a current setup: make sure the assembly exists, then run
                    // the same version and signature checks as the first-run path.
                    if (!System.IO.File.Exists(Utils.GetCommonAppDataPath()+ RootConfigAssembly))
                    {
                        regDoc = Utils.CreateDefaultAssembly();
                        regDoc.Save(Utils.GetCommonAppDataPath() + RootDeviceConfigFile);
                        Utils.StoreXmlAsAssembly(RootConfigAssembly, RootDeviceConfigFile, regDoc);
                    }
                    rootXmlService = new XmlConfigService(ArchiveType.Default, "");
                    configServices = new Hashtable(3);
                    configServices.Add(registryService, regService);
                    configServices.Add(rootService, rootXmlService);
                    primaryService = rootXmlService;
                    rootConfigService = rootXmlService;

                    SymbolSettings = rootXmlService.SymbolSettings;

                    CheckXml();
                    ResetSyncData();
                    ((RegistryConfigService)configServices[registryService]).SetVersionKey();

                    
                }
                #endregion
                else
                    #region This is for vista

                {

                    // On this branch configServices holds only the root XML service, and IsLocked
                    // asks that service instead of the registry.
                    if (!System.IO.File.Exists(Utils.GetCommonAppDataPath()+ RootConfigAssembly))
                    {
                        XmlDocument regDoc = Utils.CreateDefaultAssembly();
                        regDoc.Save(Utils.GetCommonAppDataPath() + RootDeviceConfigFile);
                        Utils.StoreXmlAsAssembly(RootConfigAssembly, RootDeviceConfigFile, regDoc);
                    }
                    rootXmlService = new XmlConfigService(ArchiveType.Default, "");
                    configServices = new Hashtable(3);
                    configServices.Add(rootService, rootXmlService);
                    primaryService = rootXmlService;
                    rootConfigService = rootXmlService;

                    SymbolSettings = rootXmlService.SymbolSettings;

                    CheckXml();
                    ResetSyncData();
                }
                #endregion
            }
            catch (Exception e)
            {
                // The break event fires before the dialog; execution then continues to the null
                // check, which decides whether startup can go on.
                OnServiceBreakAccured();
                BugDialog errDlg = new BugDialog("The Setup is corrupted and Unable to start. Please reinstall the application", e.StackTrace);
                errDlg.ShowDialog();
            }
            // After an exception before the configuration was read, the program cannot start.
            if (primaryService == null)
            {
                // Tells the startup code to stop; the lock check is skipped because it needs
                // configServices and resources.
                StartUp.ExitApplication = true;
                return;
            }
            // CheckXml, ReloadDeviceConfig and ResetDeviceConfig change primaryService without
            // synchronizing, so the local copies are refreshed here.
            ResetSyncData();

            if (IsLocked())
            {
                OnServiceBreakAccured();
                // Resources are loaded before GetString and GetImage are used for the prompt.
                resourceService.LoadResourcesInitial();
                System.Windows.Forms.DialogResult result = MessageBoxEx.Display(resourceService.GetString("Message.LockedConfig"), resourceService.GetString("Message.LockedStart"),
                    MessageButtons2.YesNoCancel2, (System.Drawing.Image)resourceService.GetImage("Icons.79x77.Locked"));

                // Yes raises Initialize with ServiceEventArgs(true); No or Cancel sets
                // ExitApplication so startup ends.
                if (result == DialogResult.Yes)
                {
                    OnInitialize(new ServiceEventArgs(true));
                }
                else
                {
                    StartUp.ExitApplication = true;
                }
            }

            return;
        }

        /// <summary>
        /// Offers to import the settings of a previous version stored in the registry
        /// </summary>
        /// <returns></returns>
        private bool CheckRegistry()
        {
            try
            {
                int aliasSource = int.Parse(RegistryConfigService.GetRegistryKey("SOFTWARE\\Zallanex Automation\\OFSOpen\\OFSconf.exe", "SourceAlias", 334).ToString());
                if (aliasSource < 334)
                {
                    OnServiceBreakAccured();
                    resourceService.LoadResourcesInitial();
                    System.Windows.Forms.DialogResult result = MessageBoxEx.Display(resourceService.GetString("Message.PrevConfig.Header"), resourceService.GetString("Message.PrevConfig"),
                        MessageButtons2.YesNo2, (System.Drawing.Image)resourceService.GetImage("Icons.79x77.ImportSettings"));
                    if (result == DialogResult.Yes)
                    {
                        isVersionChange = true;
                        ((RegistryConfigService)configServices[registryService]).LoadFromRegistry();
                        // The imported registry settings are written out through the XML save
                        // routine before regService becomes the root.
                        XmlConfigService.SaveConfiguration((IConfigService)configServices[registryService]);
                        // Hashtable.Add throws on an existing key, so the old root entry is
                        // removed before the new one is added.
                        configServices.Remove(rootService);
                        configServices.Add(rootService, regService);
                        primaryService = regService;
                        rootConfigService = regService;
                        // Imported settings take over, so the old alias database files are backed
                        // up and removed.
                        ChangeAliasFileName();
                        return true;
                    }
                    // Declining recreates the default device configuration file and assembly and
                    // marks RegistryChanged, so later code can tell the registry data was not
                    // used.
                    isNoSelected = true;
                    isVersionChange = false;
                    XmlDocument regDoc = Utils.CreateDefaultAssembly();
                    regDoc.Save(Utils.GetCommonAppDataPath() + RootDeviceConfigFile);
                    Utils.StoreXmlAsAssembly(RootConfigAssembly, RootDeviceConfigFile, regDoc);
                    rootXmlService = new XmlConfigService(ArchiveType.Default, "");
                    configServices.Remove(rootService);
                    configServices.Add(rootService, rootXmlService);
                    primaryService = rootXmlService;
                    rootConfigService = rootXmlService;
                    RegistryChanged = true;
                    return true;
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
            return true;
        }

        /// <summary>
        /// Keeps a backup of the old alias database and removes the original
        /// </summary>
        private void ChangeAliasFileName()
        {
            string startupPath = Application.StartupPath;
            foreach (string pattern in new string[] { "Alias2K.mdb", "alias2K.mdb" })
            {
                string[] aliasFiles = Directory.GetFiles(startupPath, pattern);
                if (aliasFiles == null)
                    continue;
                foreach (string aliasFile in aliasFiles)
                {
                    string backupFile = Path.ChangeExtension(aliasFile, "mdb.sav");
                    if (!File.Exists(backupFile))
                        File.Copy(aliasFile, backupFile);
                    if (File.Exists(aliasFile))
                        File.Delete(aliasFile);
                }
            }
        }

        /// <summary>
        /// The pass-through members below go straight to primaryService and throw
        /// NullReferenceException while it is null.
        /// </summary>
        public int AliasMaxID
        {
            get { return primaryService.AliasMaxID; }
            set { primaryService.AliasMaxID=value; }
        }
        public ArrayList SymbolFileList
        {
            get { return primaryService.SymbolFileList; }
            set { primaryService.SymbolFileList = value; }
        }
        public void PersistPropertySet()
        {
            primaryService.PersistPropertySet();
        }
        public DeviceInfo GetPropertySet()
        {
            return primaryService.GetPropertySet();
        }
        /// <summary>
        /// Copies every settings reference from primaryService into the local fields. It then gives
        /// primaryService the DirtyCode of the current root before making it the root itself. The
        /// DirtyCode copy has to come first, because afterwards both fields point to the same
        /// service. After LoadArchive this means the loaded archive carries on the root's dirty
        /// count.
        /// </summary>
        public void ResetSyncData()
        {
            deviceList = primaryService.Devices;
            defaultDevice = primaryService.DeviceTemplate;
            dynamicDevice = primaryService.DynamicDevice;
            diagSettings = primaryService.DiagnosticSettings;
            deadbandSettings = primaryService.DeadbandSettings;
            simSettings = primaryService.SimulationSettings;
            comSettings = primaryService.CommunicationSettings;
            plcSettings = primaryService.PLCSettings;
            symbolSettings = primaryService.SymbolSettings;
            serverSettings = primaryService.ServerSettings;
            primaryService.DirtyCode = rootConfigService.DirtyCode;

            rootConfigService = primaryService;
        }
        /// <summary>
        /// Event Handler for the data source changed
        /// </summary>
        /// <param name="obj"></param>
        protected void OnDataSourceChanged(object obj)
        {
            if (DataSourceChanged != null)
            {
                DataSourceChanged(this, null);
            }
        }

        /// <summary>
        /// Only builds the path of the stored device configuration file; it loads nothing.
        /// </summary>
        public string LoadDefaultArchive()
        {
            string fileName = null;
            
            {
                fileName = Utils.GetCommonAppDataPath() + RootDeviceConfigFile;
            }
            return fileName;
        }

        /// <summary>
        /// Loads an Archive from the
        /// </summary>
        /// <param name="fileName">File name of the xml archive</param>
        /// <returns></returns>
        public bool LoadArchive(string fileName)
        {
            if (!File.Exists(fileName))
                return false;

            XmlConfigService ncs = new XmlConfigService(ArchiveType.Custom, fileName);
            // XMLFileCorrupted is static and shared by all XML services, so it is cleared here to
            // keep it from failing the next load.
            if (XmlConfigService.XMLFileCorrupted == true)
            {
                XmlConfigService.XMLFileCorrupted = false;
                return false;
            }
            primaryService = ncs;

            primaryService.CurrentLanguage = rootConfigService.CurrentLanguage;
            this.ResetSyncData();

            OnDataSourceChanged(null);
            return true;
        }
        public bool ConfigChanged
        {
            set { configChanged = value; }
            get { return configChanged; }
        }

        #endregion

        #region Core Configuration Properties

        /// <summary>
        /// The core property accessors below read appProperties with a fixed default and write only
        /// to memory; the values reach disk when UpdateCoreConfig rebuilds Config.xml from these
        /// getters.
        /// </summary>
        public string DeviceConfigFilePath
        {
            get { return GetCoreProperty(this.DeviceConfigSection, RootDeviceConfigFile); }
            set { SetCoreProperty(this.DeviceConfigSection, value); }
        }

        public string ConfigDirectory
        {
            get { return GetCoreProperty(configFolderSection, "Config"); }
            set { SetCoreProperty(configFolderSection, value); }
        }

        public string ResourceDirectory
        {
            get { return GetCoreProperty(resFolderSection, "Resources"); }
            set { SetCoreProperty(resFolderSection, value); }
        }
        public string ImageDirectory
        {
            get { return GetCoreProperty(imageFolderSection, "Images"); }
            set { SetCoreProperty(imageFolderSection, value); }
        }

        /// <summary>
        /// Falls back to "en" while primaryService is null. This is the case when the constructor
        /// writes a default Config.xml, so that file always records "en". The setter needs
        /// primaryService and also stores the code in the core table.
        /// </summary>
        public string CurrentLanguage
        {
            get
            {
                if (primaryService != null)
                {
                    return primaryService.CurrentLanguage;
                }
                return "en";
            }
            set
            {
                primaryService.CurrentLanguage = value;
                SetCoreProperty(activeLangSection, value);
            }
        }
        public string LanguageFileName
        {
            get { return GetCoreProperty(langFileSection, defaultLanguageFile); }
            set { SetCoreProperty(langFileSection, value); }
        }

        
        /// <summary>
        /// Defaults to "0,0,0" when Config.xml has no ViewSettings entry.
        /// </summary>
        public String ViewSettings
        {
            get
            {
                    return GetCoreProperty(viewSettings,"0,0,0");
            }

            set
            {
                SetCoreProperty(viewSettings, value);
            }
        }
        public Boolean SignatureChanged
        {
            get
            {
                return signatureChanged;
            }
            set
            {
                signatureChanged = value;
            }

        }
        public int GetVersion()
        {
            return this.version;
        }
        #endregion
        /// <summary>
        /// Outside the StartUp.IsVista case this casts the registryService entry, so configServices
        /// must already hold regService. The result is also stored in IsAppLocked.
        /// </summary>
        public bool IsLocked()
        {
            bool ret=false;
            if (StartUp.IsVista == false)
            {
                ret = ((RegistryConfigService)configServices[registryService]).IsLocked();
            }
            else
            {
                ret = ((XmlConfigService)configServices["RootService"]).CheckIsLocked();
            }
            IsAppLocked = ret;
            return ret;
        }
        /// <summary>
        /// Cached XML service shared by CheckXml, which replaces it with the default archive, and
        /// by IsSignatureChanged, which creates one over DeviceConfig.xml only if none exists yet.
        /// </summary>
        XmlConfigService xcs = null;
        string signature;
        /// <summary>
        /// Compares the primary service's DirtyCode with the signature read from the cached
        /// service. For example, DirtyCode 5 with SigNumber "5" gives false and "6" gives true. A
        /// non-numeric signature makes int.Parse throw.
        /// </summary>
        public bool IsSignatureChanged()
        {
            int curSig;
            string fileName;
            if (xcs == null)
            {
                fileName = Utils.GetCommonAppDataPath() + RootDeviceConfigFile;
                xcs = new XmlConfigService(ArchiveType.Custom, fileName);
            }

            curSig = primaryService.DirtyCode;
            xcs.sigValue();
            int SigValue = int.Parse(xcs.SigNumber);
            if (SigValue != curSig)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// SaveConfiguration increases this count by one before each save, and ResetSyncData
        /// carries it from the root service to a newly loaded archive.
        /// </summary>
        public int DirtyCode
        {
            get { return primaryService.DirtyCode; }
            set { primaryService.DirtyCode = value; }
        }
        /// <summary>
        /// Returns language code to display name pairs. UpdateCoreConfig stores the bare name
        /// Languages.xml, so the path kept in the core table is usually relative. When that path
        /// does not exist, the file in the current folder is tried. If that is missing too, it is
        /// created with the default content and the method calls itself again.
        /// </summary>
        public NameValueCollection GetSupportedLanguages()
        {
            NameValueCollection languages = new NameValueCollection();

            string resourceFilePath = GetCoreProperty(langFileSection, Utils.GetCurrentFolder()+ defaultLanguageFile);
			
		if(!File.Exists(resourceFilePath))
			{
				resourceFilePath = Utils.GetCurrentFolder() + defaultLanguageFile;
				if(!File.Exists(resourceFilePath))
				{
					CreateDefaultLanguageFile(resourceFilePath);
					return GetSupportedLanguages();
				}
			}
		

			// DTDs are allowed, but entity expansion is capped at 100 characters and no resolver
			// is set, so external resources are not fetched.
			Stream fileStream= new FileStream(resourceFilePath, FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
			XmlReaderSettings schemaSettings = new XmlReaderSettings();
			schemaSettings.ProhibitDtd = false;
			schemaSettings.MaxCharactersFromEntities = 100;
			schemaSettings.XmlResolver =null;
			XmlReader reader = XmlReader.Create(fileStream , schemaSettings);

            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.Load(reader);
            }
            catch(System.Xml.XmlException)
            {
                // An unreadable file is closed and deleted, so the retry recreates it as the default.
                fileStream.Close();
                File.Delete(resourceFilePath);
                return GetSupportedLanguages();
            }
            finally 
            {
                fileStream.Close();
                reader.Close();

            }
            // The document element must be named Languages; otherwise root is null and the file is
            // replaced below.
            XmlElement root = xmlDoc.SelectSingleNode("Languages") as XmlElement;

            if (root != null)
            {
                foreach (XmlElement node in root)
                {
                    // Only Language elements with non-empty code and name attributes count; other
                    // children are ignored.
                    if (node.Name == "Language" && node.GetAttribute("code") != string.Empty && node.GetAttribute("name") != string.Empty)
                    {
                       
                        // NameValueCollection.Add joins repeated keys: two entries with code "fr"
                        // and names "A" and "B" give "A,B" for "fr".
                        languages.Add(node.GetAttribute("code"),node.GetAttribute("name"));
                    }
                }
            }

			
			// A wrong root or no usable entries overwrites the file with the default. The second
			// pass then returns the single pair "en" → "English".
			if(root == null ||languages.Count<=0)
			{
				CreateDefaultLanguageFile(resourceFilePath);
				return GetSupportedLanguages();
			}
            return languages;
        }
        /// <summary>
        /// Overwrites any existing file with an XML declaration and one Language element with code
        /// "en" and name "English".
        /// </summary>
        public void CreateDefaultLanguageFile(string resourceFilePath)
        {
            XmlDocument defaultDoc = new XmlDocument();
            defaultDoc.AppendChild(defaultDoc.CreateXmlDeclaration("1.0", "", ""));
            XmlElement root = (XmlElement)defaultDoc.AppendChild(defaultDoc.CreateElement("Languages"));
                        XmlElement  language;
                        language = defaultDoc.CreateElement("Language");
                        root.AppendChild(language);
                        language.SetAttribute("code", "en");
                        language.SetAttribute("name", "English");
            defaultDoc.Save(resourceFilePath);

        }

        #region Registry Configuration Properties
        /// <summary>
        /// These properties expose the copies made by ResetSyncData; setting one changes the copy
        /// seen through this service but not primaryService's own value.
        /// </summary>
        public DeadbandSettings DeadbandSettings
        {
            get { return deadbandSettings; }
            set { deadbandSettings = value; }
        }

        public CommunicationSettings CommunicationSettings
        {
            get { return comSettings; }
            set { comSettings = value; }
        }

        public DefaultDevice DeviceTemplate
        {
            get { return defaultDevice; }
            set { defaultDevice = value; }
        }

        public DeviceList Devices
        {
            get { return deviceList; }
            set { deviceList = value; }
        }

        public DiagnosticSettings DiagnosticSettings
        {
            get { return diagSettings; }
            set { diagSettings = value; }
        }

        public DefaultDevice DynamicDevice
        {
            get { return dynamicDevice; }
            set { dynamicDevice = value; }
        }

        public PLCSettings PLCSettings
        {
            get { return plcSettings; }
            set { plcSettings = value; }
        }

        public ServerSettings ServerSettings
        {
            get { return serverSettings; }
            set { serverSettings = value; }
        }

        public SimulationSettings SimulationSettings
        {
            get { return simSettings; }
            set { simSettings = value; }
        }

        public SymbolSettings SymbolSettings
        {
            get { return symbolSettings; }
            set { symbolSettings = value; }
        }
        #endregion


        #region Default Core Configuration Settings

        #endregion
        #region IService Members through Configuration Service

        #endregion

        #region Custom Core Configuration Settings
        /// <summary>
        /// Retrieves the Value of custom attributes from the app.config
        /// </summary>
        /// <param name="name"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string GetCoreProperty(string name, string defaultValue)
        {
            if (this.appProperties != null && this.appProperties[name] != null)
            {
                return (string)this.appProperties[name];
            }
            return defaultValue;
        }

        /// <summary>
        /// Set allows you to set a new value 
        /// </summary>
        /// <param name="name">Key Name</param>
        /// <param name="keyValue">Key Value</param>
        public void SetCoreProperty(string name, string keyValue)
        {
            this.appProperties[name] = keyValue;
        }

        #endregion

        #region ConfigService properties/methods
        public object GetProperty(string name)
        {
            return null;
        }

        /// <summary>
        /// Gets the value of any configuration key in a new fashion (Using the primary source)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public object GetProperty(string name, object defaultValue)
        {
            return null;
        }
        public string GetProperty(string name, string defaultValue)
        {
            return "Test";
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
        /// Load the Core Configuration File at the startup.
        /// </summary>
        private void LoadCorePropertiesFromXML()
        {
            if (!System.IO.File.Exists(Utils.GetCommonAppDataPath()+RootConfigFile))
                  UpdateCoreConfig(974, 727);
            XmlNodeList propertyNodes = GetPropertyNodes(Utils.GetCommonAppDataPath() + RootConfigFile);
            if (propertyNodes != null)
            {
                // The foreach casts every child node to XmlElement, so a comment placed inside the
                // Global or UI section would throw an InvalidCastException.
                foreach (XmlElement setting in propertyNodes)
                {
                    foreach (XmlElement keyValue in setting.ChildNodes)
                    {
                        appProperties.Add(keyValue.Attributes["key"].InnerText, keyValue.Attributes["value"].InnerText);
                    }
                }
            }
        }

        private void ValidationError(object sender, System.Xml.Schema.ValidationEventArgs arguments)
        {
        }

        private void SchemaReadError(object sender, System.Xml.Schema.ValidationEventArgs arguments)
        {
        }

        /// <summary>
        /// Rebuilds Config.xml from the current getter values, writing seven entries under Global
        /// and FontFamily and WindowPosition under UI. Keys in appProperties outside this set are
        /// not written. From the constructor the table is empty, so every default is used and the
        /// position becomes "100,100,974,727".
        /// </summary>
        public void UpdateCoreConfig(int formWidth,int formHeight)
        {
            int windowHeight = 0, windowWidth = 0;

                    windowHeight = formHeight;
                    windowWidth = formWidth;
            // The first two numbers are fixed; for example, UpdateCoreConfig(800, 600) stores
            // "100,100,800,600" no matter what position was stored before.
            string windowPosition = "100,100," + windowWidth.ToString() + "," + windowHeight.ToString();

            XmlDocument configDoc = new XmlDocument();
            #region Write the Config
            //create nodes.
            XmlComment sigComment = configDoc.CreateComment("Autogenerated File don't modify !!");
            XmlComment headerComment = configDoc.CreateComment("OPC Factory Server, Version 3.40");
            XmlComment versionComment = configDoc.CreateComment("Configuration Archive Created on: " + DateTime.Now.ToLongDateString());
            XmlComment dateComment = configDoc.CreateComment(DateTime.Now.ToLongTimeString());
            XmlComment copyrightComment = configDoc.CreateComment("Copyright (c) 2006-2012 Zallanex Electric Industries SAS, All Rights Reserved");
            configDoc.AppendChild(sigComment);
            configDoc.AppendChild(headerComment);
            configDoc.AppendChild(versionComment);
            configDoc.AppendChild(dateComment);
            configDoc.AppendChild(copyrightComment);

            // Two blank lines separate the comment header from the Configuration element in the
            // saved file.
            configDoc.AppendChild(configDoc.CreateWhitespace("\r\n"));
            configDoc.AppendChild(configDoc.CreateWhitespace("\r\n"));

            XmlElement configuration = (XmlElement)configDoc.AppendChild(configDoc.CreateElement("Configuration"));
            XmlElement globalSettings = (XmlElement)configuration.AppendChild(configDoc.CreateElement("Global"));
            XmlElement uiSettings = (XmlElement)configuration.AppendChild(configDoc.CreateElement("UI"));

            XmlElement deviceConfigFilePathNode = Utils.GetDefaultXmlNode(configDoc);
            deviceConfigFilePathNode.SetAttribute("key", DeviceConfigSection);
            deviceConfigFilePathNode.SetAttribute("value", DeviceConfigFilePath);
            globalSettings.AppendChild(deviceConfigFilePathNode);

            XmlElement languageNode = Utils.GetDefaultXmlNode(configDoc);
            languageNode.SetAttribute("key", activeLangSection);
            languageNode.SetAttribute("value", CurrentLanguage);
            globalSettings.AppendChild(languageNode);

            XmlElement resourceLocationNode = Utils.GetDefaultXmlNode(configDoc);
            resourceLocationNode.SetAttribute("key", resFolderSection);
            resourceLocationNode.SetAttribute("value", ResourceDirectory);
            globalSettings.AppendChild(resourceLocationNode);

            XmlElement configFilesLocationNode = Utils.GetDefaultXmlNode(configDoc);
            configFilesLocationNode.SetAttribute("key", configFolderSection);
            configFilesLocationNode.SetAttribute("value", ConfigDirectory);
            globalSettings.AppendChild(configFilesLocationNode);

            XmlElement imagesLocationNode = Utils.GetDefaultXmlNode(configDoc);
            imagesLocationNode.SetAttribute("key", imageFolderSection);
            imagesLocationNode.SetAttribute("value", ImageDirectory);
            globalSettings.AppendChild(imagesLocationNode);

            XmlElement languageFilesLoactionNode = Utils.GetDefaultXmlNode(configDoc);
            languageFilesLoactionNode.SetAttribute("key", langFileSection);
            languageFilesLoactionNode.SetAttribute("value", this.LanguageFileName);
            globalSettings.AppendChild(languageFilesLoactionNode);

            XmlElement viewSettingsNode = Utils.GetDefaultXmlNode(configDoc);
            viewSettingsNode.SetAttribute("key", viewSettings);
            viewSettingsNode.SetAttribute("value", this.ViewSettings);
            globalSettings.AppendChild(viewSettingsNode);


            XmlElement fontNode = Utils.GetDefaultXmlNode(configDoc);
            fontNode.SetAttribute("key", "FontFamily");
            // The font is the only UI value kept from the core table; Tahoma is written when none
            // was loaded.
            fontNode.SetAttribute("value", GetCoreProperty("FontFamily", "Tahoma"));
            uiSettings.AppendChild(fontNode);

            XmlElement windowPositionNode = Utils.GetDefaultXmlNode(configDoc);
            windowPositionNode.SetAttribute("key", "WindowPosition");
            windowPositionNode.SetAttribute("value", windowPosition);
            uiSettings.AppendChild(windowPositionNode);
            
            // Overwrites the whole file.
            configDoc.Save(Utils.GetCommonAppDataPath() + RootConfigFile);
            #endregion
        }
        /// <summary>
        /// Extracts the explicit core properties from the XML, e.g. user settings
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private XmlNodeList GetPropertyNodes(string fileName)
        {
            try
            {
            Stream fileStream= new FileStream(fileName, FileMode.Open,FileAccess.Read,FileShare.ReadWrite);

            XmlReaderSettings schemaSettings = new XmlReaderSettings();

            schemaSettings.ProhibitDtd = false;
            schemaSettings.MaxCharactersFromEntities = 100;
            schemaSettings.XmlResolver =null;
            
            XmlReader reader = XmlReader.Create(fileStream , schemaSettings);

            XmlDocument xmlDoc = new XmlDocument();

                try 
                {
                    xmlDoc.Load(reader);
                }
                finally 
                {
                    fileStream.Close();
                    reader.Close();

                }

                XmlNodeList list = xmlDoc.DocumentElement.ChildNodes;
                return list;
            }
            catch (System.IO.FileNotFoundException)
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Saves the Configurations into the registry
        /// </summary>
        /// <returns></returns>
        public bool SaveConfiguration()
        {
            try
            {
                primaryService.DirtyCode ++;
                RegistryChanged = false;
                XmlConfigService.LastLanguage = CurrentLanguage;
                // Each device address is split on ':', '.', ';' and '/'. The data dictionary flag
                // is cleared unless the first part is "MBT" and the last is "U". For example,
                // "MBT:x;U" keeps the flag and "MBT:x" clears it.
                for (int i = 0; i < primaryService.Devices.Count; i++)
                {
                    Core.DeviceInfo dev = primaryService.Devices[i] as Core.DeviceInfo;
                    string devAddr = dev.DeviceAddress;
                    string SplitString = ":.;/";
                    char[] charSeparator = SplitString.ToCharArray();
                    string[] channelPath = devAddr.Split(charSeparator);
                    int low = channelPath.GetLowerBound(0);
                    int high = channelPath.GetUpperBound(0);
                    if (!(channelPath[0] == "MBT" && channelPath[high] == "U"))
                        dev.GenericDeviceInfo.UsingDataDictionary = false;
                }
                XmlConfigService.SaveConfiguration(primaryService);
                return true;
            }
            catch 
            {
                return false;
            }
        }
        /// <summary>
        /// Writes the primary configuration to the given file and returns the XML service's result.
        /// </summary>
        public bool SaveXmlArchive(string fileName)
        {
            return XmlConfigService.SaveConfiguration(primaryService,fileName);
        }

        /// <summary>
        /// generates a formatted filter string based on the registered file type [in the symbol settings panel]
        /// </summary>
        /// <returns></returns>
        public string GetFilterString()
        {
            string filterString = string.Empty;
            string extensions = string.Empty;
            int occurences = 0;
            for (int i = 0; i < this.symbolSettings.RegisteredFileTypes.Count; i++)
            {
                //check for a match with the registered list
                for (int j = 0; j < this.symbolSettings.SymbolList.Rows.Count; j++)
                {
                    if (this.symbolSettings.RegisteredFileTypes[i] == (string)this.symbolSettings.SymbolList.Rows[j][2])
                    {
                        extensions += "*." + this.symbolSettings.SymbolList.Rows[j][1] + ";";
                        occurences++;
                    }
                }
                //enter into the filter string
                if (occurences > 0)
                {
                    extensions = extensions.Substring(0, extensions.Length - 1);
                    filterString += this.symbolSettings.RegisteredFileTypes[i] + "  (" + extensions + ")|" + extensions + "|";
                }

                extensions = string.Empty;
                occurences = 0;

            }
            // Removes the trailing "|" left by the last entry; an empty string stays empty.
            if (filterString.Length > 1)
            {
                filterString = filterString.Substring(0, filterString.Length - 1);
            }
            return filterString;
        }

        /// <summary>
        /// Holds the result of the latest IsLocked call.
        /// </summary>
        public bool IsAppLocked
        {
            get { return mIsLockedExternal; }
            set { mIsLockedExternal = value; }
        }

        /// <summary>
        /// Static counterpart of registryChanged, shared by all instances.
        /// </summary>
        public static bool RegistryChanged
        {
            get { return registryChanged; }
            set { registryChanged = value; }
        }

        /// <summary>
        /// Returns the file name to be used for the help file
        /// </summary>
        /// <returns></returns>
        public string GetHelpFileName()
        {
            string helpFileName = "OFSman_english.chm";
            if (this.CurrentLanguage == "ge")
            {
                helpFileName = "OFSman_german.chm";
            }
            else if (this.CurrentLanguage == "fr")
            {
                helpFileName = "OFSman_french.chm";
            }
            return helpFileName;

        }

        /// <summary>
        /// Uses the same language mapping as GetHelpFileName, with English as the fallback.
        /// </summary>
        public string GetLicenseFileName()
        {
            string licenseFileName = "EULA_OFS_ENG.txt";
            if (this.CurrentLanguage == "ge")
            {
                licenseFileName = "EULA_OFS_GER.txt";
            }
            else if (this.CurrentLanguage == "fr")
            {
                licenseFileName = "EULA_OFS_FRE.txt";
            }
            return licenseFileName;
        }

        public IConfigService GetDefaulService()
        {
            return null;
        }

        /// <summary>
        /// Represents the services available for xml data source.
        /// </summary>
        /// <returns></returns>
        IConfigService[] GetConfigServices()
        {
            return null;
        }

        /// <summary>
        /// Checks the stored device configuration for an older version or a changed signature
        /// and offers to take it over or to start with a default configuration.
        /// </summary>
        private void CheckXml()
        {
            try
            {
                xcs = new XmlConfigService(ArchiveType.Default, "");
                // Read before either prompt, so the signature comparison uses the DirtyCode of the
                // service built at startup even if the version prompt replaced it.
                int rootDirtyCode = ((XmlConfigService)configServices[rootService]).DirtyCode;
                try
                {
                    xcs.sigValue();
                }
                catch (Exception)
                {
                    OnServiceBreakAccured();
                    MessageBoxEx.Display(resourceService.GetString("Message.ConfigMissing.Header"), resourceService.GetString("Message.ConfigMissing"),
                        MessageButtons2.Ok, (System.Drawing.Image)resourceService.GetImage("Icons.79x77.Synchronize"));
                    return;
                }

                versionNumber = xcs.VerNumber;
                if (versionNumber != "340")
                {
                    OnServiceBreakAccured();
                    resourceService.LoadResourcesInitial();
                    System.Windows.Forms.DialogResult result = MessageBoxEx.Display(resourceService.GetString("Message.PrevConfig.Header"), resourceService.GetString("Message.PrevConfig"),
                        MessageButtons2.YesNo2, (System.Drawing.Image)resourceService.GetImage("Icons.79x77.ImportSettings"));
                    if (result == DialogResult.Yes)
                        ReloadDeviceConfig();
                    else
                        ResetDeviceConfig();
                }

                // The signature comes from the same xcs read as the version, so reloading after
                // the first prompt does not update it.
                signature = xcs.SigNumber;
                if (rootDirtyCode.ToString() != signature)
                {
                    OnServiceBreakAccured();
                    resourceService.LoadResourcesInitial();
                    System.Windows.Forms.DialogResult result = MessageBoxEx.Display(resourceService.GetString("Message.ConfigChanged.Header"), resourceService.GetString("Message.ConfigChanged"),
                        MessageButtons2.YesNo2, (System.Drawing.Image)resourceService.GetImage("Icons.79x77.Synchronize"));
                    if (result == DialogResult.Yes)
                        ReloadDeviceConfig();
                    else
                        ResetDeviceConfig();
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Takes over the stored device configuration file as the root configuration
        /// </summary>
        private void ReloadDeviceConfig()
        {
            string fileName = Utils.GetCommonAppDataPath() + RootDeviceConfigFile;
            rootXmlService = new XmlConfigService(ArchiveType.Custom, fileName);

            Stream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            XmlReaderSettings schemaSettings = new XmlReaderSettings();
            schemaSettings.ProhibitDtd = false;
            schemaSettings.MaxCharactersFromEntities = 100;
            schemaSettings.XmlResolver = null;
            XmlReader reader = XmlReader.Create(fileStream, schemaSettings);

            XmlDocument deviceDoc = new XmlDocument();
            try
            {
                deviceDoc.Load(reader);
            }
            finally
            {
                fileStream.Close();
                reader.Close();
            }
            Utils.StoreXmlAsAssembly(RootConfigAssembly, RootDeviceConfigFile, deviceDoc);

            configServices = new Hashtable(3);
            if (!StartUp.IsVista)
                configServices.Add(registryService, regService);
            configServices.Add(rootService, rootXmlService);
            primaryService = rootXmlService;
            rootConfigService = rootXmlService;
            SymbolSettings = rootXmlService.SymbolSettings;
        }

        /// <summary>
        /// Replaces the root configuration with a default device configuration
        /// </summary>
        private void ResetDeviceConfig()
        {
            configServices.Remove(rootService);
            XmlDocument regDoc = Utils.CreateDefaultAssembly();
            if (regDoc == null)
                throw new FileCorruptedException();
            regDoc.Save(Utils.GetCommonAppDataPath() + RootDeviceConfigFile);
            Utils.StoreXmlAsAssembly(RootConfigAssembly, RootDeviceConfigFile, regDoc);
            rootXmlService = new XmlConfigService(ArchiveType.Default, "");
            configServices.Add(rootService, rootXmlService);
            primaryService = rootXmlService;
            rootConfigService = rootXmlService;
        }

        #region Events
        /// <summary>
        /// Raised with ServiceEventArgs(true) when the user chooses to continue at the
        /// locked-configuration prompt.
        /// </summary>
        public event EventHandler Initialize;

        public event EventHandler Unload;

        /// <summary>
        /// Represents the event handler for the Property Changed
        /// </summary>
        public event PropertyEventHandler PropertyChanged;

        /// <summary>
        /// Each raiser below checks for subscribers before invoking the event, so raising one with
        /// no listeners does nothing.
        /// </summary>
        public event LockKeyChangedEventHandler LockChanged;

        /// <summary>
        /// Raises when a property in the configuration changes
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnPropertyChanged(PropertyEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        /// <summary>
        /// Call unloader method when any service unload is called
        /// </summary>
        public virtual void UnloadService()
        {
            this.OnUnload(EventArgs.Empty);
        }

        protected virtual void OnInitialize(ServiceEventArgs e)
        {
            if (Initialize != null)
            {
                Initialize(this, e);
            }
        }

        protected virtual void OnUnload(EventArgs e)
        {
            if (Unload != null)
            {
                Unload(this, e);
            }
        }

        protected virtual void OnLockChanged(EventArgs e)
        {
            if (LockChanged != null)
            {
                LockChanged(this, e);
            }
        }
        #endregion

    }

    #region ConfigService delegates



    #endregion
}
