/*
 * Loads and saves the device configuration archive, an XML document with device aliases, default
 * and dynamic device templates, and settings blocks for diagnostics, deadband, simulation, PLC,
 * communication, options and symbols. The archive constructor either validates and reads a custom
 * file or reads the document embedded in DeviceConfig.dll in the common app data folder. It then
 * takes the UI language from Config.xml into static fields shared by every instance. LoadXML fills
 * settings fields not declared in this class; GetXMLDocument writes the same sections back from an
 * IConfigService, and the SaveConfiguration overloads put that document on disk. CheckIsLocked and
 * sigValue reread DeviceConfig.xml for single values.
 */
namespace Zallanex.OFS.OFSC.Services.Configuration
{
	using System;
	using System.Xml;
	using System.Xml.XPath ;
	using System.Windows.Forms;
	using Zallanex.OFS.OFSC.Core;
	using Zallanex.OFS.OFSC.Core.Enums;
	using System.Collections.Specialized ;
	using System.IO ; 

	public class XmlConfigService : DefaultProperties,IService
	{
		/// <summary>
		/// Static flag set when a custom archive fails validation or loading; this class only ever
		/// sets it to true.
		/// </summary>
		public static bool XMLFileCorrupted =false;

        /// <summary>
        /// Backing fields for the static language properties, shared by all instances and by the
        /// SoCo subclass.
        /// </summary>
        public static string curlang = "en";
        public static string lastlang = "en";
        /// <summary>
        /// Filled by sigValue with the raw Signature and Version strings.
        /// </summary>
        public string SigNumber;
        public string VerNumber;

		/// <summary>
		/// Section name GetXMLDocument uses for the alias block; LoadXML's XPaths spell the same
		/// name out.
		/// </summary>
		private const string deviceAliasesSection = "DeviceAliases";
		private const string deviceAliasEntry = "DeviceAlias";

   



		/// <summary>
		/// Hides the base members with static versions, so the language is process-wide rather than
		/// per instance.
		/// </summary>
		public new static string CurrentLanguage
		{
			get { return XmlConfigService.curlang; }
			set { XmlConfigService.curlang = value; }
		}

		public new static string LastLanguage
		{
			get { return XmlConfigService.lastlang; }
			set { XmlConfigService.lastlang = value; }
		}

      

		public XmlConfigService() : base()
		{}

		/// <summary>
		/// Custom reads fileName after validation, and any other type reads the embedded archive.
		/// Afterwards the language comes from Config.xml when that file exists and is reset to "en"
		/// otherwise.
		/// </summary>
		public XmlConfigService(ArchiveType archiveType, string fileName) : base()
		{
			
			if (archiveType == ArchiveType.Custom)
			{
				ValidateXML objXML = new ValidateXML();
				// A file that fails the archive rules is not read; LoadArchive then keeps the
				// configuration shown.
				if (!objXML.validateXMLFile(fileName))
				{
					XMLFileCorrupted = true;
					return;
				}
				this.LoadFromXML(fileName);
			}
			else
			{
				// LoadFromAssembly turns any failure into FileCorruptedException, which leaves
				// this constructor.
				this.LoadFromAssembly();
			}
			


            // Config.xml's Global section holds add elements with key and value attributes; the
            // value of the last one keyed UI.Language becomes both the current and the last
            // language.
            if (File.Exists(Utils.GetCommonAppDataPath() + "Config.xml"))
            {
                string fname = Utils.GetCommonAppDataPath() + "Config.xml";
                string strPath = "/Configuration/Global";
                object attrKey = null;
                object attrVal = null;
                // FileShare.ReadWrite lets other handles keep the file open. The reader allows a
                // DTD but caps entity expansion at 100 characters, and a null XmlResolver keeps
                // external resources from being fetched.
                FileStream cryptStream = new FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ProhibitDtd = false;
                settings.MaxCharactersFromEntities = 100;


                #region TIR WSREQ010321:[Security] Remove System.Xml.XmlTextReader obsolete methods
                //Create an XmlReader object using the XmlReaderSettings object
                settings.XmlResolver = null;
                XmlReader m_reader = XmlReader.Create(cryptStream, settings);
                #endregion

                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.Load(m_reader);
                }
                finally
                {
                    // Both the stream and the reader are closed even when Load throws.
                    cryptStream.Close();
                    m_reader.Close();
                }

                XmlElement generalElement = (XmlElement)doc.SelectSingleNode(strPath);
                XmlNodeList nodeList = generalElement.SelectNodes("add");
                foreach (XmlElement e in nodeList)
                {
                    attrKey = (e.GetAttribute("key"));
                                if(attrKey.ToString().Equals("UI.Language"))
                    {
                        attrVal = e.GetAttribute("value");
                    }
                }

                XmlConfigService.CurrentLanguage = attrVal.ToString();
                XmlConfigService.LastLanguage = attrVal.ToString();

            }
            else
            {
                XmlConfigService.CurrentLanguage = "en";
                XmlConfigService.LastLanguage = "en";
            }
		}


		/// <summary>
		/// Any exception, including the FileLoadException for a null document, is shown in a
		/// message box and swallowed, so the sections after the failing one keep their previous
		/// values.
		/// </summary>
		void LoadXML(XmlDocument xDoc)
		{
			
			try 
			{
				if( xDoc == null ) 
					throw new System.IO.FileLoadException(); 

			
				string symNodeName = "/Configuration/Symbols";
     
				XmlElement symNode = (XmlElement)xDoc.SelectSingleNode(symNodeName);
				// Symbols are read first, and the Version entry is also handed to symbolSettings.
				symbolSettings.FromXmlElement(symNode);

				XmlElement version = (XmlElement)xDoc.SelectSingleNode("/Configuration/Miscellaneous/add[@key='Version']");
				symbolSettings.VersionNumber(version);

				// NbDevices gives the saved alias count and stays 0 when the entry is absent.
				XmlElement counter = (XmlElement)xDoc.SelectSingleNode("/Configuration/DeviceAliases/add[@key='NbDevices']");
				int count = 0;
				if (counter != null)
					count = Utils.GetValidInt(counter.GetAttribute("value"),0);
				XmlElement aliasCounter = (XmlElement)xDoc.SelectSingleNode("/Configuration/DeviceAliases/add[@key='AliasIDMax']");
				if (aliasCounter != null)
					aliasIDMax = Utils.GetValidInt(Convert.ToInt32(aliasCounter.GetAttribute("value")) - 1, 0);

				int aliasCount = 0;
				string xpath = "/Configuration/DeviceAliases/DeviceAlias";
				aliasCount = Utils.GetValidInt(count,0);
				XmlNodeList xList = xDoc.SelectNodes(xpath);
				
				// The number of DeviceAlias elements actually present wins over NbDevices, so the
				// loop never indexes past the list.
				if (xList.Count != aliasCount) 
					aliasCount = xList.Count;
					
				for(int i=0; i < aliasCount; i++)
				{
					DeviceInfo deviceInfo = new DeviceInfo();
					deviceInfo.FromXmlElement((XmlElement)xList[i]);
					// An alias whose name and address are both blank is skipped, but its DeviceID
					// still counts toward aliasIDMax.
					if (deviceInfo.DeviceName.Trim() != string.Empty || deviceInfo.DeviceAddress.Trim() != string.Empty)
						this.deviceList.Add(deviceInfo);
					// aliasIDMax ends as the larger of its starting value and the highest DeviceID
					// read; starting at 4 with IDs 2 and 7, it ends at 7.
					aliasIDMax = (aliasIDMax <= deviceInfo.DeviceID) ? deviceInfo.DeviceID : aliasIDMax; 
				}
			
				// Loading Default Device element
				string xpath2 = "/Configuration/DefaultDevice";
				XmlElement xElem2 = (XmlElement)xDoc.SelectSingleNode(xpath2);
				// A device object is created even when its element is missing, so the template
				// gets default settings rather than null; the dynamic one is tagged
				// Template.Dynamic, which fixes its consistency values on save.
				DefaultDevice dDevice = new DefaultDevice(); 
				if (xElem2 !=null)
					dDevice.FromXmlElement(xElem2);
				this.defaultDevice = dDevice;

				// Loading Dynamic Device element
				string xpath3 = "/Configuration/DynamicDevice";
				XmlElement dynElem = (XmlElement)xDoc.SelectSingleNode(xpath3);
				DefaultDevice dynDevice = new DefaultDevice(Template.Dynamic);
				if (dynElem !=null)
					dynDevice.FromXmlElement(dynElem);
				this.dynamicDevice = dynDevice;

				// Loading Diagnostics Tool Properties element
				string xpath7 = "/Configuration/DiagnosticSettings";
				XmlElement xElem7 =(XmlElement)xDoc.SelectSingleNode(xpath7);
				// These settings objects receive null when their element is missing.
				this.diagSettings.FromXmlElement(xElem7);		
			
				// Loading OPC DeadBand Options Properties element
				string xpath10hidden = "/Configuration/OPCSettings/DeadBand";
				XmlElement xElem10 = (XmlElement)xDoc.SelectSingleNode(xpath10hidden);
				this.deadbandSettings.FromXmlElement(xElem10);
				
				// Loading SimulationServer Node
				string xpath11 = "/Configuration/SimulationServer";
				XmlElement xElem11 = (XmlElement)xDoc.SelectSingleNode(xpath11);
				this.simSettings.FromXmlElement(xElem11);
				
				string xpath18 = "/Configuration/PLC";
				XmlElement xElem18 = (XmlElement)xDoc.SelectSingleNode(xpath18);
				this.plcSettings.FromXmlElement(xElem18);
			
			
			
				string xpath19 = "/Configuration/CommunicationServer";
				XmlElement xElem19 = (XmlElement)xDoc.SelectSingleNode(xpath19);
				this.comSettings.FromXmlElement(xElem19);

			
				// Loading Commmunication Server Option Node
				string xpath20 = "/Configuration/Options";
				XmlElement xElem20 = (XmlElement)xDoc.SelectSingleNode(xpath20);
				this.serverSettings.FromXmlElement(xElem20);
			

				// version keeps its previous value when the Version entry is absent; 33 is passed
				// as the fallback to Utils.GetValidInt.
				XmlElement version1 = (XmlElement)xDoc.SelectSingleNode("/Configuration/Miscellaneous/add[@key='Version']");
                if (version1 != null)
                {
                    this.version = Utils.GetValidInt(version1.GetAttribute("value"), 33);
                }

				XmlElement Lock = (XmlElement)xDoc.SelectSingleNode("/Configuration/Miscellaneous/add[@key='Lock']");
				int l1;
				if (Lock != null)
				{
					// The saver writes "True" or "False"; otherwise any nonzero value counts as locked.
					l1 = (Lock.GetAttribute("value") == "True") ? 1 : Utils.GetValidInt(Lock.GetAttribute("value"),0);
					// lockStatus is left unchanged when there is no Lock entry.
					this.lockStatus = ((( l1 == 0))? false:true);
				}

				XmlElement Signature = (XmlElement)xDoc.SelectSingleNode("/Configuration/Miscellaneous/add[@key='Signature']");
				if (Signature != null)
				{
                    // Holds the saved Signature, which GetXMLDocument writes back from DirtyCode.
                    this.dirtyCode = Utils.GetValidInt(Signature.GetAttribute("value"),0);
				}
			
			
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message);
			}
		}

		/// <summary>
		/// Any failure is rethrown as FileCorruptedException. Because LoadXML catches its own
		/// errors, a bad section inside a readable document does not reach this catch.
		/// </summary>
		public bool LoadFromAssembly()	
		{
            try
            {
                XmlDocument xDoc = Utils.GetXmlFromAssembly(Utils.GetCommonAppDataPath() + "DeviceConfig.dll");
                if (xDoc == null)	throw new FileCorruptedException();
                this.LoadXML(xDoc);
            }
            catch  
            {
                throw new FileCorruptedException();
            }
            
			return true;
		}

		/// <summary>
		/// A missing file throws FileNotFoundException to the caller because the check sits outside
		/// the try; read or parse failures instead show a message and set XMLFileCorrupted.
		/// </summary>
		void LoadFromXML(string fileName)
		{
			
			if (!File.Exists(fileName)) 
				throw new System.IO.FileNotFoundException(); 


			try
			{
				// Load XML file as document
                FileStream cryptStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ProhibitDtd = false;
                settings.MaxCharactersFromEntities = 100;

                #region TIR WSREQ010321:[Security] Remove System.Xml.XmlTextReader obsolete methods
                //Create an XmlReader object using the XmlReaderSettings object
                settings.XmlResolver = null;
                XmlReader m_reader = XmlReader.Create(cryptStream, settings);
                #endregion
                
                XmlDocument xDoc = new XmlDocument();
				try 
				{
				xDoc.Load(m_reader);
				}
				finally 
				{
					cryptStream.Close();
					m_reader.Close();
				}

                
				LoadXML( xDoc);
			}

			catch (Exception )
			{
                MessageBox.Show("Corrupted Archieve File"); 
                XMLFileCorrupted = true;
			}
		}

		/// <summary>
		/// Turns the key and value attributes of each child into a collection and returns null for
		/// a null or childless element; NameValueCollection keeps repeated keys as several values
		/// under one name.
		/// </summary>
		public NameValueCollection GetDefinedNodes(XmlElement xElem)
		{
			if (xElem == null || xElem.ChildNodes.Count <=0)
				return null;
			else
			{
				XmlNodeList xChildList = xElem.ChildNodes;
				NameValueCollection nvcMsgDef = null;

				string key = string.Empty;
				string value = string.Empty;
				nvcMsgDef = new NameValueCollection();

				foreach (XmlElement xChild in xChildList)
				{
					key = xChild.GetAttribute("key");
					value = xChild.GetAttribute("value");
					nvcMsgDef.Add(key, value);
				}
                return nvcMsgDef;
			}
		}
		
		
			/// Save Methods Implementation


		

		public static bool SaveConfiguration(IConfigService activeConfig)
		{
			// Saves to the path held by the MultiConfigService, switching to DeviceConfig.xml in
			// the common app data folder when that path's directory no longer exists. It first
			// writes the active language into Config.xml and curlang, then writes the archive and
			// a DeviceConfig.dll copy. Only an IOException inside the try gives false; Config.xml
			// is handled outside it, so those errors propagate.
			MultiConfigService configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
			string fileName = configService.DeviceConfigFilePath;
			if(!Directory.Exists(Path.GetDirectoryName(fileName)))
			{
				fileName = Utils.GetCommonAppDataPath() + "DeviceConfig.xml";
			    configService.DeviceConfigFilePath = fileName;
			}

            string fname = Utils.GetCommonAppDataPath() + "Config.xml";
            string strPath = "/Configuration/Global";
            object attrKey = null;
            FileStream cryptStream = new FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ProhibitDtd = false;
            settings.MaxCharactersFromEntities = 100;


            #region TIR WSREQ010321:[Security] Remove System.Xml.XmlTextReader obsolete methods
            //Create an XmlReader object using the XmlReaderSettings object
            settings.XmlResolver = null;
            XmlReader m_reader = XmlReader.Create(cryptStream, settings);
            #endregion

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(m_reader);
            }
            finally
            {
                cryptStream.Close();
                m_reader.Close();
            }
            
            XmlElement generalElement = (XmlElement)doc.SelectSingleNode(strPath);
            XmlNodeList nodeList = generalElement.SelectNodes("add");
            foreach (XmlElement e in nodeList)
            {
                attrKey = (e.GetAttribute("key"));
                            if(attrKey.ToString().Equals("UI.Language"))
                {
                    // Only existing UI.Language entries are updated; none is added when the key is
                    // missing.
                    e.SetAttribute("value", activeConfig.CurrentLanguage);
                    XmlConfigService.curlang = activeConfig.CurrentLanguage;
                }
            }
            // Config.xml is saved before the archive, so the language change stays even if writing
            // the archive then fails.
            doc.Save(fname);



			XmlDocument xC = GetXMLDocument(activeConfig);

			try
			{
				 
		   XmlDocument xDoc = GetXMLDocument(activeConfig);
		  XmlTextWriter objWriter =new XmlTextWriter(fileName, null);
				objWriter.Formatting = Formatting.Indented;
                xDoc.Save(objWriter);
				objWriter.Flush();
				objWriter.Close();
				// LoadFromAssembly reads a file named DeviceConfig.dll from the common app data
				// folder.
				Utils.StoreXmlAsAssembly("DeviceConfig.dll",configService.DeviceConfigFilePath, xDoc );
				return true;
			}
			catch (System.IO.IOException )
			{
				return false;
			}
		}
		
		/// <summary>
		/// Writes the archive to an explicit path without touching Config.xml or the assembly copy;
		/// an IOException gives false and other exceptions propagate.
		/// </summary>
		public static bool SaveConfiguration(IConfigService activeConfig,string fileName)
		{
			
			try
			{
				XmlDocument xDoc = GetXMLDocument(activeConfig);
				
				XmlTextWriter objWriter =new XmlTextWriter(fileName, null);

				objWriter.Formatting = Formatting.Indented;
                xDoc.Save(objWriter);
				objWriter.Flush();
				objWriter.Close();
			}
			catch (System.IO.IOException )
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes a comment header with the generation time, then Configuration with the aliases,
		/// both device templates, OPCSettings wrapping the deadband block, the other settings
		/// blocks and Miscellaneous. LoadXML finds sections by path, so their order does not matter
		/// to it, but their names and the add key/value form do.
		/// </summary>
		public static XmlDocument GetXMLDocument(IConfigService activeConfig)
		{
			XmlDocument xDoc = new XmlDocument();
			//Adding the top comment lines
			xDoc.AppendChild(xDoc.CreateWhitespace("\r\n"));
			XmlComment xComm1 = xDoc.CreateComment("Autogenerated File don't modify !!");
			XmlComment xComm2 = xDoc.CreateComment("OPC Factory Server, Version 3.40");
			XmlComment xComm3 = xDoc.CreateComment("Configuration Archive Created on: " + System.DateTime.Now.ToLongDateString());
			XmlComment xComm4 = xDoc.CreateComment(DateTime.Now.ToLongTimeString());
			XmlComment xComm5 = xDoc.CreateComment("Copyright (c) 2006-2012 Fabrikam Controls, All Rights Reserved");
			xDoc.AppendChild(xComm1);
			xDoc.AppendChild(xComm2);
			xDoc.AppendChild(xComm3);
			xDoc.AppendChild(xComm4);
			xDoc.AppendChild(xComm5);
			xDoc.AppendChild(xDoc.CreateWhitespace("\r\n"));
			xDoc.AppendChild(xDoc.CreateWhitespace("\r\n"));
			
			//Add the main document element
			XmlElement xMain = (XmlElement)xDoc.AppendChild(xDoc.CreateElement("Configuration"));
			XmlElement xAliasParent = (XmlElement)xMain.AppendChild(xDoc.CreateElement(deviceAliasesSection));
			XmlElement xAliasChild = Utils.GetDefaultXmlNode(xDoc);
			xAliasChild.SetAttribute("key", "NbDevices");
			// NbDevices is the full list count, matching the DeviceAlias children appended below.
			xAliasChild.SetAttribute("value", activeConfig.Devices.Count.ToString());
		
			XmlElement xAliasMaxIDChild = Utils.GetDefaultXmlNode(xDoc);
			xAliasMaxIDChild.SetAttribute("key", "AliasIDMax");
			xAliasMaxIDChild.SetAttribute("value", activeConfig.AliasMaxID.ToString());

			xAliasParent.AppendChild(xAliasChild);
			xAliasParent.AppendChild(xAliasMaxIDChild);

			for (int i = 0; i < activeConfig.Devices.Count; i++)
			{
				XmlElement xChildAlias = activeConfig.Devices[i].ToXmlElement(xDoc);
				xAliasParent.AppendChild(xChildAlias);
			}
			
			xMain.AppendChild(activeConfig.DeviceTemplate.ToXmlElement(xDoc));
			xMain.AppendChild(activeConfig.DynamicDevice.ToXmlElement(xDoc));
			
			XmlElement xOPCParent = (XmlElement)xMain.AppendChild(xDoc.CreateElement("OPCSettings"));
			xOPCParent.AppendChild(activeConfig.DeadbandSettings.ToXmlElement(xDoc));
            xMain.AppendChild(xOPCParent);
            
            xMain.AppendChild(activeConfig.DiagnosticSettings.ToXmlElement(xDoc));
            xMain.AppendChild(activeConfig.SimulationSettings.ToXmlElement(xDoc));
            xMain.AppendChild(activeConfig.PLCSettings.ToXmlElement(xDoc));
            xMain.AppendChild(activeConfig.CommunicationSettings.ToXmlElement(xDoc));
            xMain.AppendChild(activeConfig.ServerSettings.ToXmlElement(xDoc));
            xMain.AppendChild(activeConfig.SymbolSettings.ToXmlElement(xDoc));
			XmlElement xMiscParent = (XmlElement)xMain.AppendChild(xDoc.CreateElement("Miscellaneous"));
			XmlElement xMiscChild = Utils.GetDefaultXmlNode(xDoc);
			xMiscChild.SetAttribute("key", "Version");
			// Version is written as a fixed value, whatever was loaded.
			xMiscChild.SetAttribute("value", "340");
			xMiscParent.AppendChild(xMiscChild);

			XmlElement xMiscChild1 = Utils.GetDefaultXmlNode(xDoc);
			xMiscChild1.SetAttribute("key", "Lock");
            // bool.ToString gives "True" or "False", the form CheckIsLocked compares against.
            xMiscChild1.SetAttribute("value", activeConfig.IsLocked().ToString());
            			xMiscParent.AppendChild(xMiscChild1);

			XmlElement xMiscChild2 = Utils.GetDefaultXmlNode(xDoc);
			xMiscChild2.SetAttribute("key", "Signature");
			xMiscChild2.SetAttribute("value", activeConfig.DirtyCode.ToString());
			xMiscParent.AppendChild(xMiscChild2);
			

			return xDoc;
		}
		
        
        /// <summary>
        /// Both overrides are empty: persisting does nothing and no languages are listed.
        /// </summary>
        public override void PersistPropertySet()
        {
        }

        public override NameValueCollection GetSupportedLanguages()
        {
            return new NameValueCollection();
        }

        #region Service Member

        #region IService Members

        /// <summary>
        /// Same event pattern as AbstractService: each call raises its event through an overridable
        /// On method.
        /// </summary>
        public virtual void InitializeService()
        {
            this.OnInitialize(EventArgs.Empty);
        }

        public virtual void UnloadService()
        {
            this.OnUnload(EventArgs.Empty);
        }

        #endregion

        #region IService Members

        public event System.EventHandler Initialize;
        public event System.EventHandler Unload;

        protected virtual void OnInitialize(EventArgs e)
        {
            if (Initialize != null)
                Initialize(this, e);
        }

        protected virtual void OnUnload(EventArgs e)
        {
            if (Unload != null)
                Unload(this, e);
        }
        #endregion
        #endregion

		
        #region Global Configuration file is checked
        /// <summary>
        /// Rereads DeviceConfig.xml instead of using lockStatus. Only the exact string "True"
        /// counts as locked, unlike LoadXML, which also accepts nonzero numbers; a missing file
        /// throws FileNotFoundException.
        /// </summary>
        public bool CheckIsLocked()
        {
            string strTmpFileName = Utils.GetCommonAppDataPath() + "DeviceConfig.xml";
            if (!File.Exists(strTmpFileName))
                throw new System.IO.FileNotFoundException();


            FileStream cryptStream = new FileStream(strTmpFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ProhibitDtd = false;
            settings.MaxCharactersFromEntities = 100;


            #region TIR WSREQ010472:[Security] Remove System.Xml.XmlTextReader obsolete methods
            //Create an XmlReader object using the XmlReaderSettings object
            settings.XmlResolver = null;
            XmlReader m_reader = XmlReader.Create(cryptStream, settings);
            #endregion
            
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(m_reader);
            }
            finally
            {
                cryptStream.Close();
                m_reader.Close();
            }
            string s1 = "/Configuration/Miscellaneous/add[@key='Lock']";
            XmlElement e2 = (XmlElement)doc.SelectSingleNode(s1);
            object l2 = e2.GetAttribute("value");
            string currentIsLocked = (string)l2;
            int lockvar = 0;
            if (currentIsLocked == "True")
            {
                lockvar = 1;
            }
            else
            {
                lockvar = 0;
            }

            if (lockvar == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Signature Modified
        /// <summary>
        /// Copies the Signature and Version values from DeviceConfig.xml into SigNumber and
        /// VerNumber as raw strings, without LoadXML's numeric parsing; a missing file throws
        /// FileNotFoundException.
        /// </summary>
        public void sigValue()
        {
            string strTmpFileName = Utils.GetCommonAppDataPath() + "DeviceConfig.xml";
            if (!File.Exists(strTmpFileName))
                throw new System.IO.FileNotFoundException();


            FileStream cryptStream = new FileStream(strTmpFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ProhibitDtd = false;
            settings.MaxCharactersFromEntities = 100;

            #region TIR WSREQ010472:[Security] Remove System.Xml.XmlTextReader obsolete methods
            //Create an XmlReader object using the XmlReaderSettings object
            settings.XmlResolver = null;
            XmlReader m_reader = XmlReader.Create(cryptStream, settings);
            #endregion

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(m_reader);
            }
            finally
            {
                cryptStream.Close();
                m_reader.Close();
            }
            string s1 = "/Configuration/Miscellaneous/add[@key='Signature']";
            XmlElement e2 = (XmlElement)doc.SelectSingleNode(s1);
            object l2 = e2.GetAttribute("value");
            SigNumber = (string)l2;

            string s2 = "/Configuration/Miscellaneous/add[@key='Version']";
            XmlElement e3 = (XmlElement)doc.SelectSingleNode(s2);
            object l3 = e3.GetAttribute("value");
            VerNumber = (string)l3;
        }
        #endregion
    }
}
