/*
 * Main window of the configuration tool: a tree on the left selects which of ten settings pages,
 * all created once in the constructor, fills the right-hand panel. The constructor takes the
 * resource and configuration services from ServiceManager, builds the tree, menus and data
 * bindings, and applies the start-up language. Load then restores the window size, the view mode
 * and the selected node. Saving and opening an archive start a thread-pool call behind a modal
 * progress dialog, and that call ends the dialog. A culture change re-reads every string and
 * remaps symbol file-type names through the static KeyVal tables, and closing validates, offers to
 * save and, unless StartUp.IsVista, kills other processes with the same name.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using Zallanex.Windows.Forms;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Print;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.GUI.Dialogs;
using Zallanex.OFS.OFSC.GUI.UserControl;

namespace Zallanex.OFS.OFSC.GUI
{
	public class MainForm: Form
	{
		/// <summary>
		/// Numeric file-type id for each symbol row, filled by ChangeSymbolTypeDesc or
		/// ChangeSymbolTypeDescinVista and then used to pick each row's name from the current
		/// language's list. It is static and sized 20, so it outlives any one MainForm and holds
		/// rows 0 to 19 only; a symbol row index of 20 or more throws IndexOutOfRangeException in
		/// those loops.
		/// </summary>
		public static int [] KeyVal = new int[20];
		/// <summary>
		/// Static, so the registry-based first pass of ChangeSymbolTypeDesc runs once per process;
		/// every later culture change takes its name-matching branch instead.
		/// </summary>
		public static bool fsttimeflg =false;
        /// <summary>
        /// Plays the same role for ChangeSymbolTypeDescinVista, whose first pass reads the
        /// Extensions list from DeviceConfig.dll.
        /// </summary>
        public static bool fsttimeflginvista = false;
		/// <summary>
		/// The previous language's "SymbolGrid.FileTypes" list as pairs, with an id at each even
		/// index and its name at the odd index after it. A later culture change uses it to turn a
		/// row's old-language name back into its id. Slots past the copied list stay null, and a
		/// list of more than 20 entries makes CopyTo throw ArgumentException.
		/// </summary>
		public static string[] OldFileTypes = new string[20];
        /// <summary>
        /// The same pairs for ChangeSymbolTypeDescinVista, kept apart so the two methods never read
        /// each other's previous list.
        /// </summary>
        public static string[] OldFileTypesinvista = new string[20];
        private const double DBL_Constant = 8.5;

		/// <summary>
		/// Null until CreateMenuBindings runs from InitializeUI; every menu enable and disable in
		/// this form goes through it.
		/// </summary>
		MenuService mService;
		IResourceService resService;
		MultiConfigService configService;
        /// <summary>
        /// Set only after InitializeUI has run, so code that reads it during construction still
        /// sees null.
        /// </summary>
        public static MainForm GlobalHandle = null;
		/// <summary>
		/// SaveArchive writes only while this is non-empty.
		/// </summary>
		string currentArchiveName = String.Empty;


		/// <summary>
		/// Set once the Deadband page has been shown, so its two SetCellActive calls happen only on
		/// the first visit.
		/// </summary>
		bool dband = false;

		private StatusBar statusBar01;
		private StatusBarPanel statusBarPanel1;
		private StatusBarPanel statusBarPanel2;
		private IContainer components;
		private StatusBarPanel statusBarPanel3;

		private CommandBarManager commandBarManager;
		private ImageList treeViewImageList;
		/// <summary>
		/// Created in InitializeResources and handed to the device list by CreateBindings, so
		/// InitializeResources must run first.
		/// </summary>
		private ImageList imageList56x56;
		private ImageList imageList24x24;
        /// <summary>
        /// Static and false until the first AfterSelect has passed its checks; while it is false,
        /// the device-address check in AfterSelect is skipped.
        /// </summary>
        public static bool fsttime = false;
		/// <summary>
		/// The nodes are kept in fields so InitializeResources can relabel them after a culture
		/// change, and so AfterSelect can send the selection back to diagnostic or deviceOverView.
		/// </summary>
		TreeNode devices;
		TreeNode deviceOverView;
		TreeNode defaultDevices;
		TreeNode devicesWithoutAlias;
		TreeNode opcSettings;
		TreeNode deadband;
		TreeNode ofsServer;
		TreeNode diagnostic;
		TreeNode simulation;
		TreeNode symbols;
		TreeNode plcSoftware;
		TreeNode communication;
		TreeNode options;
		ColumnHeader columnHeader1;
		ColumnHeader columnHeader2;
		ColumnHeader columnHeader3;

		/// <summary>
		/// One tooltip instance shared by every control that InitializeStringResources registers.
		/// </summary>
		Zallanex.OFS.OFSC.Components.BalloonHoverToolTip bHoverToolTip = new Zallanex.OFS.OFSC.Components.BalloonHoverToolTip();

		/// <summary>
		/// One progress dialog reused by saving and opening; the worker side of each operation ends
		/// it, not the UI code that showed it.
		/// </summary>
		private Zallanex.Windows.Forms.ProgressDialog pDialog = new Zallanex.Windows.Forms.ProgressDialog();

		/// <summary>
		/// Copied from the configuration service once, in the constructor.
		/// </summary>
		int dirtyCode = -1;

		// Processid
		private System.Timers.Timer timer;
		private int sourceAlias;
		/// <summary>
		/// Every process that shares this process's name, captured in MainForm_Load when
		/// StartUp.IsVista is false.
		/// </summary>
		System.Diagnostics.Process[] p;
		/// <summary>
		/// One instance of each page, swapped into panel2 by treeViewOptions_AfterSelect;
		/// RunOpenArchive may replace default1 and dynamic1 with fresh instances.
		/// </summary>
		private Zallanex.OFS.OFSC.GUI.UserControl.Devices devices1;
		private Zallanex.OFS.OFSC.GUI.UserControl.Default default1;
		private Zallanex.OFS.OFSC.GUI.UserControl.Dynamic dynamic1;
		private Zallanex.OFS.OFSC.GUI.UserControl.Communication communication1;
		private Zallanex.OFS.OFSC.GUI.UserControl.Deadband deadband1;
		private Zallanex.OFS.OFSC.GUI.UserControl.Diagnostic diagnostic1;
		private Zallanex.OFS.OFSC.GUI.UserControl.Options options1;
		private Zallanex.OFS.OFSC.GUI.UserControl.PLCSetting plcsettings1;
		private Zallanex.OFS.OFSC.GUI.UserControl.Simulation simulation1;
		private Zallanex.OFS.OFSC.GUI.UserControl.Symbols symbols1;
		/// <summary>
		/// Stays 0 when StartUp.IsVista is true, where every kill loop is skipped.
		/// </summary>
		public int PID_PROCESS;

        private TreeView treeViewOptions;
        private Splitter splitter1;
        private Panel panel2;
        private PictureBox pictureWellezo;

		/// <summary>
		/// The pages are created before InitializeComponent and InitializeUI, because InitializeUI
		/// binds them and wires menu commands to their handlers. The configuration service is cast
		/// to MultiConfigService, so any other IConfigService implementation fails the cast here.
		/// Any exception during construction is replaced by a new Exception that has no message and
		/// no inner exception, so callers learn only that the form could not be built.
		/// </summary>
		public MainForm()
		{
			try
			{
				devices1 = new Zallanex.OFS.OFSC.GUI.UserControl.Devices();
				default1 = new Zallanex.OFS.OFSC.GUI.UserControl.Default();
				dynamic1 = new Zallanex.OFS.OFSC.GUI.UserControl.Dynamic();
				deadband1 = new Zallanex.OFS.OFSC.GUI.UserControl.Deadband();
				communication1 = new Zallanex.OFS.OFSC.GUI.UserControl.Communication();
				diagnostic1 = new Zallanex.OFS.OFSC.GUI.UserControl.Diagnostic();
				options1 = new Zallanex.OFS.OFSC.GUI.UserControl.Options();
				symbols1 = new Zallanex.OFS.OFSC.GUI.UserControl.Symbols();
				simulation1 = new Zallanex.OFS.OFSC.GUI.UserControl.Simulation();
				plcsettings1 = new Zallanex.OFS.OFSC.GUI.UserControl.PLCSetting();

				resService = (IResourceService) ServiceManager.Services.GetService(typeof(IResourceService));
				configService = (MultiConfigService) ServiceManager.Services.GetService(typeof(IConfigService));

				sourceAlias = configService.GetVersion();
				dirtyCode = configService.DirtyCode;

				//Timer for processid begin
				timer = new System.Timers.Timer();
				timer.Interval = 2000;
				timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
				timer.AutoReset = true;
				timer.Enabled = true;
				//Timer for processid end

				InitializeComponent();

				// The device list's events go to handlers on the Devices page that owns the list;
				// these lines only connect them.
				devices1.listViewDevices.DeviceLoadFailed += new EventHandler(devices1.listViewDevices_DeviceLoadFailed);
				devices1.listViewDevices.DeviceStatusChanged += new EventHandler(devices1.DeviceStatusChanged);
				devices1.listViewDevices.SizeChanged += new EventHandler(devices1.listViewDevices_SizeChanged);


                // Must follow InitializeComponent, since it fills the treeViewOptions created
                // there; it ends by clearing ConfigChanged so the binding setup does not count as
                // an unsaved edit.
                InitializeUI();
                GlobalHandle = this;

				// A newly loaded archive rebinds every page through
				// configService_DataSourceChanged, and a language switch re-reads all texts
				// through CultureChanged.
				configService.DataSourceChanged += new EventHandler(configService_DataSourceChanged);
				resService.CultureChanged += new EventHandler(CultureChanged);
				this.Closing += new CancelEventHandler(MainForm_Closing);


				// Start-up language: when StartUp.IsVista is false and registryPresent is false,
				// the registry value SourceAlias decides. Below 334, with isVersionChange or
				// isNoSelected set, RegistryConfigService.LangKey is used, and every other case
				// uses XmlConfigService.CurrentLanguage. For example, SourceAlias 333 with
				// isVersionChange true takes LangKey, while 334 takes the language from
				// Config.xml.
				if(StartUp.IsVista == false)
				{
				if(configService.registryPresent == false)
				{
					// The value is parsed through its string form, so a non-numeric registry value
					// raises FormatException, which the catch below replaces.
					int sourcealias1 = int.Parse(RegistryConfigService.GetRegistryKey(@"SOFTWARE\Zallanex Automation\OFSOpen\OFSconf.exe", "SourceAlias", 334).ToString());
					if( sourcealias1 < 334)
					{
						if(configService.isVersionChange == true)
						{
							SetCultureChange(RegistryConfigService.LangKey);
						}
						else if(configService.isNoSelected == true)
						{
							SetCultureChange(RegistryConfigService.LangKey);
						}
						else
						{
							SetCultureChange(XmlConfigService.CurrentLanguage);
						}
					}
					else
					{
						SetCultureChange(XmlConfigService.CurrentLanguage);
					}
				}
				else
				{
					SetCultureChange(XmlConfigService.CurrentLanguage);
				}
				}
				else
				{
					SetCultureChange( XmlConfigService.CurrentLanguage);
				}
					
			}
			catch(Exception)
			{
				throw new Exception();
			}
		}

		/// <summary>
		/// Restores the window size from Config.xml, then the view mode and the selected tree node
		/// from configService.ViewSettings. It then records this process's id for the closing logic
		/// and removes registry keys left by an earlier installation. Each selection of a tree node
		/// made here fires treeViewOptions_AfterSelect, which switches the right-hand page.
		/// </summary>
		private void MainForm_Load( object sender, EventArgs e)
		{
            treeViewOptions.Size = new Size(100, 680);
            treeViewOptions.Size = new Size(221, 680);
            // When Config.xml exists it must hold a /Configuration/UI element; otherwise
            // SelectSingleNode returns null and the next line throws. Among that element's add
            // entries, the last one keyed WindowPosition wins.
            string configfile = Utils.GetCommonAppDataPath() +"Config.xml";
			if (File.Exists(configfile))
			{
				//.............Check for Global..........
				string xPath = "/Configuration/UI";
				FileStream fr = new FileStream(configfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				XmlReaderSettings XRS = new XmlReaderSettings();
				// DTDs are allowed, but entity expansion is capped at 100 characters, and with no
				// XmlResolver no external entity or DTD is fetched. The same settings are repeated
				// at every Config.xml and archive read in this form.
				XRS.ProhibitDtd = false;
				XRS.MaxCharactersFromEntities = 100;
				XRS.XmlResolver = null;
				XmlReader xmlreader = XmlReader.Create(fr, XRS);
				XmlDocument xmlmanager = new XmlDocument();
				try
				{
					xmlmanager.Load(xmlreader);
				}
				finally
				{
					// The stream is opened with FileShare.ReadWrite so that another writer does
					// not block the read; finally closes both the stream and the reader even when
					// Load throws.
					fr.Close();
					xmlreader.Close();
				}
				XmlElement xmlname = (XmlElement)xmlmanager.SelectSingleNode(xPath);
				XmlNodeList xmlnamenodes = xmlname.SelectNodes("add");

				string applicationPositions22 = null;
				foreach (XmlElement xmlnodes in xmlnamenodes)
				{
					object checkStr = xmlnodes.GetAttribute("key");
					if (checkStr.ToString().Equals("WindowPosition"))
					{
						applicationPositions22 = xmlnodes.GetAttribute("value");
					}
				}
				string applicationPositions = applicationPositions22;
				if (applicationPositions != null)
				{
					// WindowPosition is comma-separated, and only fields 2 and 3, the width and
					// height, are used; a value with fewer than four fields throws
					// IndexOutOfRangeException. For "10,20,974,727" the form becomes 974 by 727.
					string [] positions = applicationPositions.Split(new char[] { ',' });

					// Making application Maximized 
					string pin_RestartLeft1 = positions[2];
					string pin_RestartTop1 = positions[3];
					this.Size = new Size(int.Parse(pin_RestartLeft1),int.Parse(pin_RestartTop1));

					if(StartUp.IsVista == false)
					{
						// A saved size equal to the primary screen's width plus 8 and height minus
						// 22 (plus 16 and minus 14 when StartUp.IsVista) is taken as a maximized
						// window. On a 1280 by 1024 screen, "1288" and "1002" maximize. The
						// comparison is made on strings, so "01288" does not match.
						int width_Screen = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width + 8;
						int height_Screen = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 22;

						if((pin_RestartLeft1 == width_Screen.ToString())&&(pin_RestartTop1 == height_Screen.ToString()))
						{
							WindowState = FormWindowState.Maximized;
						}
					}
					else
					{
						int width_Screen = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width + 16;
						int height_Screen = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 14;

						if((pin_RestartLeft1 == width_Screen.ToString())&&(pin_RestartTop1 == height_Screen.ToString()))
						{
							WindowState = FormWindowState.Maximized;
						}
					}
				}
				else
				{
					// Without a WindowPosition entry, or without Config.xml at all, the form opens
					// at 974 by 727.
					this.Size = new Size(974,727);
				}
			}
			else
			{
				this.Size = new Size(974,727);
			}

			// Drawing of the device list is suspended until its view mode is restored below, and
			// the first device, if any, is selected.
			devices1.listViewDevices.BeginUpdate();
			devices1.listViewDevices.Loading = false;
			if(devices1.listViewDevices.Items.Count > 0)
			{
				devices1.listViewDevices.Items[0].Selected = true;
			}			
			// A locked configuration disables editing before the user can reach any page.
			if(configService.IsLocked()==true)
			{
				LockApplication();
			}


			treeViewOptions.SelectedNode = treeViewOptions.Nodes[0];

			string[] arr;
			arr = new string[] {"0","0","0"};

			// ViewSettings has the form "view,topNode,childIndex" and is split into at most three
			// parts. With "1,0,2", the list gets View value 1 (Details), top node 0 (Devices) is
			// selected, and then its child 2 (devices without alias). A child index beyond the
			// node's children keeps the top node, while a top index above 2 or a non-number
			// throws.
			string ViewPosition = configService.ViewSettings;
			char[] charGrid = new char[1];
			charGrid[0] = ',';

			arr = ViewPosition.Split(charGrid,3);

			devices1.listViewDevices.View = (View)int.Parse(arr[0]);
			devices1.listViewDevices.EndUpdate();
			treeViewOptions.BeginUpdate();
			treeViewOptions.SelectedNode = treeViewOptions.Nodes[int.Parse(arr[1])];

			int selectedIndex = int.Parse(arr[2]);
			if (selectedIndex <= treeViewOptions.SelectedNode.Nodes.Count-1)
			{
				treeViewOptions.SelectedNode = treeViewOptions.SelectedNode.Nodes[selectedIndex];
			}

			if (StartUp.IsVista == false)
			{
                string MachineName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
                p = System.Diagnostics.Process.GetProcessesByName(MachineName);

				// The close logic spares only this id, the current process, when it kills the
				// other instances.
				PID_PROCESS = System.Diagnostics.Process.GetCurrentProcess().Id;
			}

			treeViewOptions.EndUpdate();
			this.Activate();

			// A configuration without any device alias has no device grid yet.
			if (devices1.deviceInfoGridManager != null)
			{
				devices1.deviceInfoGridManager.UpdateUsingDataDictionary();
				devices1.deviceInfoGridManager.UpdateNewSymbolDetection();
			}

			//checking for previous versions registry entry
			if( configService.registryPresent == true)
			{
				try
				{
					// The Symb subkey is deleted first because DeleteSubKey fails on a key that
					// still has children. If Symb is absent, the catch retries without it, passing
					// over a key that is already gone.
					Microsoft.Win32.Registry.LocalMachine.DeleteSubKey(@"SOFTWARE\Zallanex Automation\OFSOpen\Symb");
					Microsoft.Win32.Registry.LocalMachine.DeleteSubKey(@"SOFTWARE\Zallanex Automation\OFSOpen");
					Microsoft.Win32.Registry.LocalMachine.DeleteSubKey(@"SOFTWARE\Zallanex Automation\OPCsrv");
				}
							
				catch(Exception)
				{
					Microsoft.Win32.Registry.LocalMachine.DeleteSubKey(@"SOFTWARE\Zallanex Automation\OFSOpen", false);
					Microsoft.Win32.Registry.LocalMachine.DeleteSubKey(@"SOFTWARE\Zallanex Automation\OPCsrv", false);
				}
				// Cleared so that later code in this session, such as CultureChanged, treats the
				// old keys as gone.
				configService.registryPresent = false;
			}
		}

		/// <summary>
		/// Runs its checks in order. A locked configuration loses its pending-change flag, and an
		/// open device-grid error or a failed validation cancels the close. An app lock closes
		/// without saving, pending changes bring a Yes/No/Cancel prompt, and a registry-only change
		/// brings a second prompt; otherwise the window size is stored. On the app-lock path, the
		/// registry path and the normal end, when StartUp.IsVista is false, processes with this
		/// name but another id are killed.
		/// </summary>
		private void MainForm_Closing( object sender, CancelEventArgs args)
		{
            if (Zallanex.Windows.Forms.Locked.IsLocked == true)
            {
                // No edit can be saved while the configuration is locked, so the save prompt below
                // is suppressed.
                configService.ConfigChanged = false;
            }


            string version = null;
            int currentProcessCount = 0;

			// Checked before ValidateConfiguration and, unlike it, without clearing the flag, so
			// the window cannot close while the device grid reports an error.
			if(devices1.deviceInfoGridManager != null && devices1.deviceInfoGridManager.deviceGridInfoValidator.errorFlag == true)
			{
				args.Cancel = true;
				return;
			}
			if(StartUp.IsVista == false)
			{
				// version holds the process name that the kill loops use; it stays null when
				// StartUp.IsVista is true, where those loops never run.
				version = System.Diagnostics.Process.GetCurrentProcess().ProcessName.ToString();
				currentProcessCount = 0;
				foreach(System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName(version))
				{
					if(Application.ExecutablePath == p.MainModule.FileName)
					{
						currentProcessCount++;
					}
				}
			}

			if(!ValidateConfiguration())
			{
				args.Cancel = true;
				return;
			}

			DeviceMode mode = DeviceMode.None;
            mode = devices1.listViewDevices.DeviceMode;

			// An app-locked configuration closes with no prompt and without storing the window
			// size.
			if (configService.IsAppLocked == true)
			{
				if(StartUp.IsVista == false)
				{
					foreach(System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName(version))
					{
						if(p.Id != PID_PROCESS)
						{
							p.Kill();
						}
					}
				}
				return;
			}

			if (configService.ConfigChanged == true)
			{
				DialogResult result = MessageBoxEx.Display(resService.GetString("Message.SaveChanges.Header"), resService.GetString("Message.SaveChanges"),
					MessageButtons2.YesNoCancel, (Image)resService.GetImage("Icons.79x77.SavePending"));

				if (result == DialogResult.No)
				{

					// Answering No discards the session. UI.Language under /Configuration/Global
					// in Config.xml is set back to XmlConfigService.LastLanguage, and
					// DeviceConfig.xml is rewritten from the copy inside DeviceConfig.dll. If the
					// Global element is missing, SelectSingleNode returns null and the loop below
					// throws.
					string xPath = Utils.GetCommonAppDataPath()+"Config.xml";

					string xPath1 ="/Configuration/Global";
					FileStream objXmlReader1 = new FileStream(xPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
					XmlReaderSettings objXmlReaderSettings = new XmlReaderSettings();
					objXmlReaderSettings.ProhibitDtd = false;
					objXmlReaderSettings.MaxCharactersFromEntities = 100;
					objXmlReaderSettings.XmlResolver = null;
					XmlReader configXmlReader = XmlReader.Create(objXmlReader1, objXmlReaderSettings);

					XmlDocument xmlmanager = new XmlDocument();
					try
					{
						xmlmanager.Load(configXmlReader);
					}
					finally
					{
						objXmlReader1.Close();
						configXmlReader.Close();
					}
					XmlElement xmlname = (XmlElement)xmlmanager.SelectSingleNode(xPath1);
					XmlNodeList xmlnamenodes = xmlname.SelectNodes("add");
					foreach (XmlElement xmlnodes in xmlnamenodes)
					{
						object checkStr = xmlnodes.GetAttribute("key");
							
						if (checkStr.ToString().Equals("UI.Language"))
						{
							xmlnodes.SetAttribute("value", XmlConfigService.LastLanguage);
						}
					}

                    xmlmanager.Save(xPath);


					XmlDocument xmldevmang = Utils.GetXmlFromAssembly(Utils.GetCommonAppDataPath()+"DeviceConfig.dll");
					if(xmldevmang == null)
					{
						// If DeviceConfig.dll yields no document, FileCorruptedException
						// propagates out of this closing handler before DeviceConfig.xml is
						// written.
						throw new FileCorruptedException();
					}
					xmldevmang.Save(Utils.GetCommonAppDataPath()  + "DeviceConfig.xml");

                            
					args.Cancel = false;
				}
				else if(result == DialogResult.Cancel)
				{
					args.Cancel = true;
				}
				else if (CheckDeviceErrors()==true)
				{
					// Yes saves only when CheckDeviceErrors accepts the device list; when it does
					// not, the window stays open.
					configService.SaveConfiguration();
				}
				else
				{
					args.Cancel = true;
				}
			}

			// This second prompt appears only when StartUp.IsVista is false,
			// MultiConfigService.RegistryChanged is set and no configuration change is pending at
			// this point. This path returns without storing the window size.
			if((StartUp.IsVista == false)&&(Zallanex.OFS.OFSC.Services.Configuration.MultiConfigService.RegistryChanged == true) && (configService.ConfigChanged == false))
			{

				DialogResult result = MessageBoxEx.Display(resService.GetString("Message.SaveChanges.Header"), resService.GetString("Message.SaveChanges"),
					MessageButtons2.YesNoCancel, (Image)resService.GetImage("Icons.79x77.SavePending"));
				if (result == DialogResult.No)
				{
					args.Cancel = false;
				}
				else if(result == DialogResult.Cancel)
				{
					args.Cancel = true;
				}
				else if (CheckDeviceErrors()==true)
				{
					configService.SaveConfiguration();
				}
				else
				{
					args.Cancel = true;
				}

				if(StartUp.IsVista == false)
				{
					foreach(System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName(version))
					{
						if(p.Id != PID_PROCESS)
						{
							p.Kill();
						}
					}
				}

				return;
			}
				
			//Saving height and width in the Config.xml file for the method call - ReadWindowSize to read width and height
			//of the application.
			// To Kill Un wanted Process id in Task manager while closing the application
			int width =0;
			int height =0;
			// Width and Height are the outer size of the window as it is at closing, maximized or
			// not.
			height = this.Height;
			width = this.Width;
			configService.UpdateCoreConfig(width,height);
							
			if(StartUp.IsVista == false)
			{
				foreach(System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName(version))
				{
					if(p.Id != PID_PROCESS)
					{
						p.Kill();
					}
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.statusBar01 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.treeViewOptions = new System.Windows.Forms.TreeView();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureWellezo = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureWellezo)).BeginInit();
			this.SuspendLayout();
			//
			// statusBar01
			//
			this.statusBar01.Location = new System.Drawing.Point(0, 680);
			this.statusBar01.Name = "statusBar01";
			this.statusBar01.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                            this.statusBarPanel1,
                                                                                            this.statusBarPanel2,
                                                                                            this.statusBarPanel3});
			this.statusBar01.ShowPanels = true;
			this.statusBar01.Size = new System.Drawing.Size(968, 22);
			this.statusBar01.TabIndex = 0;
			//
			// statusBarPanel1
			//
			this.statusBarPanel1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.statusBarPanel1.Name = "statusBarPanel1";
			this.statusBarPanel1.Text = "Zallanex Electric";
			this.statusBarPanel1.Width = 120;
			//
			// statusBarPanel2
			//
			this.statusBarPanel2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.statusBarPanel2.Name = "statusBarPanel2";
			this.statusBarPanel2.Text = "OFS Configuration Tool 3.40";
			this.statusBarPanel2.Width = 200;
			//
			// statusBarPanel3
			//
			this.statusBarPanel3.MinWidth = 500;
			this.statusBarPanel3.Name = "statusBarPanel3";
			this.statusBarPanel3.Width = 850;
			//
			// treeViewOptions
			//
			this.treeViewOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeViewOptions.Cursor = System.Windows.Forms.Cursors.Hand;
			this.treeViewOptions.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeViewOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.treeViewOptions.HideSelection = false;
			this.treeViewOptions.HotTracking = true;
			this.treeViewOptions.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.treeViewOptions.Location = new System.Drawing.Point(0, 0);
			this.treeViewOptions.Name = "treeViewOptions";
			this.treeViewOptions.Size = new System.Drawing.Size(221, 680);
			this.treeViewOptions.TabIndex = 5;
			this.treeViewOptions.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewOptions_AfterSelect);
			//
			// splitter1
			//
			this.splitter1.Location = new System.Drawing.Point(221, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 680);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			//
			// panel2
			//
			this.panel2.AutoScroll = true;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(224, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(744, 680);
			this.panel2.TabIndex = 7;
			//
			// pictureWellezo
			//
			this.pictureWellezo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureWellezo.Cursor = System.Windows.Forms.Cursors.Default;
			this.pictureWellezo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pictureWellezo.Image = ((System.Drawing.Image)(resources.GetObject("pictureWellezo.Image")));
			this.pictureWellezo.Location = new System.Drawing.Point(768, 1);
			this.pictureWellezo.Name = "pictureWellezo";
			this.pictureWellezo.Size = new System.Drawing.Size(200, 50);
			this.pictureWellezo.TabIndex = 8;
			this.pictureWellezo.TabStop = false;
			this.pictureWellezo.Click += new System.EventHandler(this.pictureWellezo_Click);
			//
			// MainForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(968, 702);
			this.Controls.Add(this.pictureWellezo);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.treeViewOptions);
			this.Controls.Add(this.statusBar01);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "OFS Configuration Tool 3.40";
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureWellezo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Takes the menu service, replaces the command bars with its main menu and toolbar, and
		/// wires each command by name to a handler here or on a page. The Click handlers are added
		/// without removing earlier ones, so a second call would run each command twice. Language
		/// commands are named "Culture0" up to one less than the number of supported languages:
		/// with three languages, Culture0 to Culture2 are wired, and a name the service lacks is
		/// skipped.
		/// </summary>
		private void CreateMenuBindings()
		{
			mService = (MenuService) ServiceManager.Services.GetService(typeof(MenuService));

			commandBarManager = mService.MenuManager;
			commandBarManager.CommandBars.Clear();

			commandBarManager.CommandBars.Add(mService.MainMenuBar);
			commandBarManager.CommandBars.Add(mService.ToolBar);

			this.Controls.Add(commandBarManager);

			((CommandBarControl) mService["OpenArchive"]).Click += new EventHandler(RunOpenArchive);
			((CommandBarControl) mService["SaveArchiveAs"]).Click += new EventHandler(RunSaveArchive);
			((CommandBarControl) mService["PrintPreview"]).Click += new EventHandler(ShowPrintPreview);
			((CommandBarControl) mService["PrintToPrinter"]).Click += new EventHandler(PrintToPrinter);
			((CommandBarControl) mService["PrintToFile"]).Click += new EventHandler(PrintToFile);
			((CommandBarControl) mService["Exit"]).Click += new EventHandler(CloseApplication);
			((CommandBarControl) mService["SaveConfig"]).Click += new EventHandler(SaveConfiguration);

			((CommandBarControl) mService["List"]).Click += new EventHandler(ChangeDeviceView);
			((CommandBarControl) mService["Details"]).Click += new EventHandler(ChangeDeviceView);
			((CommandBarControl) mService["LargeIcons"]).Click += new EventHandler(ChangeDeviceView);
			((CommandBarControl) mService["SmallIcons"]).Click += new EventHandler(ChangeDeviceView);

			((CommandBarControl) mService["Contents"]).Click += new EventHandler(ShowHelpContents);
			((CommandBarControl) mService["Index"]).Click += new EventHandler(ShowHelpIndex);
			((CommandBarControl) mService["Search"]).Click += new EventHandler(ShowHelpSearch);

			((CommandBarControl) mService["About"]).Click += new EventHandler(ShowAbout);

			((CommandBarControl) mService["DeadBandNewGridEntry"]).Click += new EventHandler(deadband1.DeadBandNewGridEntry);
			((CommandBarControl) mService["DeadBandDeleteGridEntry"]).Click += new EventHandler(deadband1.DeadBandDeleteGridEntry);

			((CommandBarControl) mService["SymbolNewGridEntry"]).Click += new EventHandler(symbols1.SymbolNewGridEntry);
			((CommandBarControl) mService["SymbolDeleteGridEntry"]).Click += new System.EventHandler(symbols1.SymbolDeleteGridEntry);

			int cultureCount = configService.GetSupportedLanguages().Count;

			for (int i = 0; i < cultureCount; i++)
			{
				if ((mService["Culture" + i] != null))
					((CommandBarControl) mService["Culture" + i]).Click += new EventHandler(Culture_Change);
			}
		}

		/// <summary>
		/// Builds the change event, taking the old language before the assignment, then hands it to
		/// the resource service with a null sender. Unlike Culture_Change, it does not set
		/// ConfigChanged itself.
		/// </summary>
		private void SetCultureChange(string lan)
		{
			string culture = lan;
			PropertyEventArgs e = new PropertyEventArgs("UI.Language", configService.CurrentLanguage, culture);
			configService.CurrentLanguage = culture;
			resService.ReLoad(null, e);
		}

		/// <summary>
		/// Builds the three-level tree, whose node Tags name the page each node shows in
		/// treeViewOptions_AfterSelect. Parent nodes reuse a child's Tag, so Devices shows the
		/// overview page, OPC settings shows the deadband page and server settings shows the
		/// diagnostic page. The call order matters: InitializeResources creates the image lists
		/// that CreateBindings hands to the device list, and CreateBindings must precede
		/// CreateBindChangeNotifier, which hooks bindings that already exist. ConfigChanged is
		/// cleared last so nothing done during setup counts as unsaved.
		/// </summary>
		private void InitializeUI()
		{
			treeViewImageList = new ImageList();

			// The three tree images are the same bitmap; index 2 is used for nodes created without
			// an image index.
			treeViewImageList.Images.Add(resService.GetBitmap("Icons.16x16.TreeRootNode"));
			treeViewImageList.Images.Add(resService.GetBitmap("Icons.16x16.TreeRootNode"));
			treeViewImageList.Images.Add(resService.GetBitmap("Icons.16x16.TreeRootNode"));

			treeViewOptions.ImageList = treeViewImageList;
			treeViewOptions.ShowPlusMinus = true;
			treeViewOptions.ShowLines = true;
			treeViewOptions.ShowRootLines = true;

			treeViewOptions.ImageIndex = 2;

			devices = new TreeNode(resService.GetString("MainForm.treeViewOptions.Devices"), 0, 0);
			deviceOverView = new TreeNode(resService.GetString("MainForm.treeViewOptions.DeviceOverview"),1,1);
			defaultDevices = new TreeNode(resService.GetString("MainForm.treeViewOptions.DefaultDevice"),1,1);
			devicesWithoutAlias = new TreeNode(resService.GetString("MainForm.treeViewOptions.DevicesWithoutAlias"),1,1);
			devices.Nodes.AddRange(new TreeNode[] {deviceOverView, defaultDevices, devicesWithoutAlias});

			opcSettings = new TreeNode(resService.GetString("MainForm.treeViewOptions.OPCSettings"),0,0);
			deadband = new TreeNode(resService.GetString("MainForm.treeViewOptions.Deadband"));
			opcSettings.Nodes.Add(deadband);

			ofsServer =  new TreeNode(resService.GetString("MainForm.treeViewOptions.OFSServerSettings"),0,0);
			diagnostic = new TreeNode(resService.GetString("MainForm.treeViewOptions.Diagnostic"));
			simulation = new TreeNode(resService.GetString("MainForm.treeViewOptions.Simulation"));
			symbols = new TreeNode(resService.GetString("MainForm.treeViewOptions.Symbols"));
			plcSoftware = new TreeNode(resService.GetString("MainForm.treeViewOptions.PLCSoftware"));
			communication = new TreeNode(resService.GetString("MainForm.treeViewOptions.Communication"));
			options = new TreeNode(resService.GetString("MainForm.treeViewOptions.Options"));


			devices.Tag = "Devices";
			deviceOverView.Tag = "Devices";
			defaultDevices.Tag = "Default";
			devicesWithoutAlias.Tag = "Dynamic";

			opcSettings.Tag = "Deadband";
			deadband.Tag = "Deadband";

			ofsServer.Tag = "Diagnostic";
			diagnostic.Tag = "Diagnostic";
			simulation.Tag = "Simulation";
			symbols.Tag = "Symbols";
			plcSoftware.Tag = "PLC";
			communication.Tag = "Communication";
			options.Tag = "Options";

			treeViewOptions.SelectedNode = devices;
			lastNode = devices;
			ofsServer.Nodes.AddRange(new TreeNode[] {diagnostic, simulation, symbols, plcSoftware, communication, options});
			treeViewOptions.Nodes.AddRange(new TreeNode[] {devices, opcSettings, ofsServer});
			treeViewOptions.MouseUp +=new MouseEventHandler(treeViewOptions_MouseUp);
			treeViewOptions.MouseDown +=new MouseEventHandler(treeViewOptions_MouseDown);

			treeViewOptions.ExpandAll();
			InitializeResources(this);

			CreateMenuBindings();

			CreateBindings();

            CreateBindChangeNotifier(this);

			configService.ConfigChanged = false;

		}

		/// <summary>
		/// Asks each page to bind its controls to the configuration, then reloads the device list
		/// with Loading set around LoadDevices. configService_DataSourceChanged also runs it after
		/// ClearBindings, so every page is rebound to newly loaded data. At start-up, MainForm_Load
		/// replaces the LargeIcon view set here with the saved view.
		/// </summary>
		public void CreateBindings()
		{
			simulation1.CreateBindingsSimulation();

			diagnostic1.diagnosticLogTrace1.CreateBindingsDiagnosticLogTrace();
			diagnostic1.diagnosticServerMode1.CreateBindingsDiagnosticServerMode();

			plcsettings1.plcDynamicConsistency1.CreateBindingsPLCDynamicConsistency();
			plcsettings1.plcProjectFilesOptions1.CreateBindingsPLCProjectFilesOptions();

			communication1.CreateBindingsCommunication();

			options1.optionsFeatures1.CreateBindingsOptionsFeatures();
			options1.optionsServerShutdown1.CreateBindingsOptionsServerShutdown();

			devices1.listViewDevices.View = View.LargeIcon;
			devices1.listViewDevices.LargeImageList = imageList56x56;
			devices1.listViewDevices.SmallImageList = imageList24x24;
			devices1.listViewDevices.Loading = true;
			devices1.listViewDevices.LoadDevices();

			devices1.listViewDevices.Loading = false;
		}

		/// <summary>
		/// Walks the control tree depth-first and clears every data binding on controls whose exact
		/// type is RadioButton, CheckBox, TextBox, ControlHolder or Button; subclasses are not
		/// matched. It must run before CreateBindings rebinds, because Windows Forms rejects a
		/// second binding to the same property with an ArgumentException.
		/// </summary>
		public void ClearBindings(Control control)
		{
			Type type = null;
			foreach( Control c in control.Controls)
			{
				if( c.Controls.Count > 0)
				    ClearBindings(c);

				type = c.GetType();
				if(	type == typeof(RadioButton) || type == typeof(CheckBox) 
					|| type == typeof(TextBox) || type == typeof(ControlHolder)
					|| type == typeof(Button))
				{
					c.DataBindings.Clear();
				}
			}
		}

		/// <summary>
		/// Hooks ControlsBindingChanged to the Parse event of only the first binding, on the same
		/// exact types as ClearBindings except Button; controls without bindings are passed over.
		/// Each call adds another handler, so a second run relies on ClearBindings having removed
		/// the old Binding objects.
		/// </summary>
		public void CreateBindChangeNotifier(Control control)
		{
			Type type = null;
			foreach( Control c in control.Controls)
			{
				if( c.Controls.Count > 0)
					CreateBindChangeNotifier(c);

				type = c.GetType();
				if(	type == typeof(RadioButton) || type == typeof(CheckBox) 
					|| type == typeof(TextBox)  || type == typeof(ControlHolder))
				{
					if ( c.DataBindings.Count > 0 )
						c.DataBindings[0].Parse +=new ConvertEventHandler(ControlsBindingChanged);
				}
			}
		}

		public void ControlsBindingChanged(Object sender, ConvertEventArgs args)
		{
		}

		public void configService_DataSourceChanged(Object sender, EventArgs args)
		{
			//When new archive is loaded the only updates here as the rest of options 
			//(intialization and data strem) are beeing handled by the container controls.

			ClearBindings(this);

			CreateBindings();
			CreateBindChangeNotifier(this);
		}

		/// <summary>
		/// Runs again on every culture change, so it also relabels the tree nodes, while the image
		/// lists are created only once. The six device images are added in a fixed order to both
		/// lists, and that order fixes each device kind's image index. The window title becomes the
		/// localized name, a comma, the localized version label and ", 3.40".
		/// </summary>
		private void InitializeResources(Control control)
		{
			this.Text = resService.GetString("Display.AppName");
			this.Text = this.Text + ",  " + resService.GetString("Display.Version") + ", 3.40";

			Bitmap bt = resService.GetBitmap("OPC_Factory_Server_icon_32x32");
			this.Icon = Icon.FromHandle(bt.GetHicon());
			InitializeStringResources(this);

			if (imageList56x56 == null)
				imageList56x56 = new ImageList();
			if (imageList24x24 == null)
				imageList24x24 = new ImageList();

			// The large list uses 59 by 57 pixel images with 32-bit colour and transparency.
			imageList56x56.ImageSize = new Size(59, 57);
			imageList56x56.ColorDepth = ColorDepth.Depth32Bit;
			imageList56x56.TransparentColor = Color.Transparent;
			imageList56x56.Images.Add((Image)resService.GetImage("DefaultDevice.XTEL"));
			imageList56x56.Images.Add((Image)resService.GetImage("DefaultDevice.ORPHEE"));
			imageList56x56.Images.Add((Image)resService.GetImage("DefaultDevice.PL7"));
			imageList56x56.Images.Add((Image)resService.GetImage("DefaultDevice.Unity"));
			imageList56x56.Images.Add((Image)resService.GetImage("DefaultDevice.Concept"));
			imageList56x56.Images.Add((Image)resService.GetImage("DefaultDevice.Unknown"));

			imageList24x24.ImageSize = new Size(24,24);
			imageList24x24.ColorDepth = ColorDepth.Depth32Bit;
			imageList24x24.TransparentColor = Color.Transparent;
			imageList24x24.Images.Add((Image)resService.GetImage("DefaultDevice.XTEL"));
			imageList24x24.Images.Add((Image)resService.GetImage("DefaultDevice.ORPHEE"));
			imageList24x24.Images.Add((Image)resService.GetImage("DefaultDevice.PL7"));
			imageList24x24.Images.Add((Image)resService.GetImage("DefaultDevice.Unity"));
			imageList24x24.Images.Add((Image)resService.GetImage("DefaultDevice.Concept"));
			imageList24x24.Images.Add((Image)resService.GetImage("DefaultDevice.Unknown"));

			devices.Text = resService.GetString("MainForm.treeViewOptions.Devices");
			deviceOverView.Text = resService.GetString("MainForm.treeViewOptions.DeviceOverview");
			defaultDevices.Text = resService.GetString("MainForm.treeViewOptions.DefaultDevice");
			devicesWithoutAlias.Text = resService.GetString("MainForm.treeViewOptions.DevicesWithoutAlias");
			opcSettings.Text = resService.GetString("MainForm.treeViewOptions.OPCSettings");;
			deadband.Text = resService.GetString("MainForm.treeViewOptions.Deadband");;
			ofsServer.Text = resService.GetString("MainForm.treeViewOptions.OFSServerSettings");;
			diagnostic.Text = resService.GetString("MainForm.treeViewOptions.Diagnostic");;
			simulation.Text = resService.GetString("MainForm.treeViewOptions.Simulation");;
			symbols.Text = resService.GetString("MainForm.treeViewOptions.Symbols");;
			plcSoftware.Text = resService.GetString("MainForm.treeViewOptions.PLCSoftware");;
			communication.Text = resService.GetString("MainForm.treeViewOptions.Communication");;
			options.Text = resService.GetString("MainForm.treeViewOptions.Options");;

		}

		/// <summary>
		/// Resource keys always start with this form's Name, not the container's. So a CheckBox
		/// named "checkLog" on any page reads its text from "MainForm.checkLog" and its tooltip
		/// from "MainForm.checkLog.ToolTip". Only controls currently on the form are reached, which
		/// is why treeViewOptions_AfterSelect calls this again after putting a page into panel2.
		/// Types are compared exactly, and children are handled before their container.
		/// </summary>
		private void InitializeStringResources(Control control)
		{
			string res = this.Name + ".";
			string tooltip = ".ToolTip";

			foreach(Control c in control.Controls)
			{
				if (c.Controls.Count != 0)
				{
					InitializeStringResources(c);
				}

				Type type = c.GetType();
				if ( type == typeof(Label) || type == typeof(RadioButton)
					|| type == typeof(Button) || type == typeof(CheckBox))
				{
					c.Text = resService.GetString(res + c.Name);
				}

				if( type == typeof(PanelBar))
				{
					((PanelBar)c).Title = resService.GetString(res + c.Name);
				}


				if (type == typeof(CheckBox) || type == typeof(RadioButton) 
					|| type == typeof(TextBox) || type == typeof(Button) || type == typeof(PictureBox))
				{
					string testString = resService.GetString(res + c.Name + tooltip);
					// pictureWellezo gets no tooltip, but as a PictureBox it still has its Image
					// replaced below from "MainForm.pictureWellezo".
					if (c.Name != "pictureWellezo")
					{
						bHoverToolTip.SetToolTip(c, resService.GetString(res + c.Name + tooltip));
					}
				}

				if (type == typeof(PictureBox))
				{
					((PictureBox)c).Image = (Image)resService.GetImage(res + c.Name);
				}
			}
		}

		/// <summary>
		/// Save the current archive
		/// </summary>
		/// <param name="sender">Parameter is ignored. Just for event handler purpose</param>
		/// <param name="args">Parameter is ignored. Just for event handler purpose</param>
		private void SaveArchive(object sender, EventArgs args)
		{
			if(!ValidateConfiguration())
			{
				return;
			}

			// Validation runs first, and nothing is written while currentArchiveName is empty.
			if (currentArchiveName != String.Empty)
			{
				configService.SaveXmlArchive(currentArchiveName);
			}
		}

		/// <summary>
		/// Show Print Preview
		/// </summary>
		/// <param name="sender">Parameter is ignored. Just for event handler purpose</param>
		/// <param name="args">Parameter is ignored. Just for event handler purpose</param>
		private void ShowPrintPreview(object sender, EventArgs args)
		{
			if(!ValidateConfiguration())
			{
				return;
			}

			PrintManager printMan = new PrintManager(); 
			printMan.ShowPrintPreview();
		}

		/// <summary>
		/// Print To File
		/// </summary>
		/// <param name="sender">Parameter is ignored. Just for event handler purpose</param>
		/// <param name="args">Parameter is ignored. Just for event handler purpose</param>
		private void PrintToFile(object sender, EventArgs args)
		{
			if(!ValidateConfiguration())
			{
				return;
			}

			PrintManager printMan = new PrintManager();
			// Any exception from PrintToFile is reported with the no-printers message.
			try
			{
				printMan.PrintToFile();
			}
			catch
			{
				MessageBox.Show(resService.GetString("Message.NoPrinters"));
			}
		}

		/// <summary>
		/// The checks run in order and the first failure stops the save: the deadband grid, form
		/// validation, a device list whose DeviceMode is not None (focus goes back to the list), a
		/// locked configuration, and a changed signature. The last two also lock the application.
		/// The save itself runs only when CheckDeviceErrors accepts, but the SignatureChanged reset
		/// and the registry check below run either way. RunOpenArchive calls this handler directly
		/// with null arguments.
		/// </summary>
		private void SaveConfiguration(object sender, EventArgs args)
		{
            if(!deadband1.dataGridAnalog.ValidateGridInfo(false))
            {
                return;
            }

            if (!ValidateConfiguration())
            {
                return;
            }

			if (devices1.listViewDevices.DeviceMode != DeviceMode.None)
			{
				devices1.listViewDevices.Focus();
				return;
			}

			if (configService.IsLocked() == true)
			{
				MessageBoxEx.Display(resService.GetString("Message.Warning"), resService.GetString("Message.AppLocked"),
										MessageButtons2.Ok, (Image)resService.GetImage("Icons.79x77.Locked2"));
				LockApplication();
				return;
			}

			if (configService.IsSignatureChanged() == true)
			{
				MessageBoxEx.Display(resService.GetString("Message.Warning"),resService.GetString("Message.AppLocked"),
										MessageButtons2.Ok,(Image)resService.GetImage("Icons.79x77.Locked2"));
				LockApplication();
				return;
			}

			if (CheckDeviceErrors() == true)
			{
				MethodInvoker updateChangesInvoker = new MethodInvoker(this.SaveData);
				// SaveData runs on a thread-pool thread while the modal progress dialog below
				// blocks this handler. SaveData ends the dialog by setting its DialogResult through
				// SetControlPropertyValue, which marshals to the UI thread. So ShowDialog returns only
				// after the save has finished, and the lines after it see the saved state.
				updateChangesInvoker.BeginInvoke(null, null);

				pDialog.ShowDialog(this, " Saving Archive", "Saving Archive, Please wait ...");
			}
					
			configService.SignatureChanged = false;
            // CreateSubKey opens the OFSOpen key or creates it; when the key has no LCID value,
            // which includes a key just created, both the OFSOpen and OPCsrv trees are deleted.
            if ((StartUp.IsVista == false))
			{
				Microsoft.Win32.RegistryKey rKeyOfs = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Zallanex Automation\OFSOpen");
				Object objCultureIdValue = rKeyOfs.GetValue("LCID");
						
				if(objCultureIdValue == null)
				{
					//Checkin the registry key to delete the older application that might be
					//installed in system

					Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Zallanex Automation\OFSOpen");
					Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Zallanex Automation\OPCsrv");
				}
			}
		}

		private bool CheckDeviceErrors()
		{
			ArrayList errorList = new ArrayList();
			string deviceAddress = string.Empty;
			string errorString = String.Empty;

			// Check for null device address
			foreach (DeviceInfo oDevice in configService.Devices)
			{
				deviceAddress = oDevice.DeviceAddress.Trim();
				if (deviceAddress == String.Empty)
				{
					errorString = resService.GetString("Message.NoDeviceAddress1") + oDevice.DeviceName + resService.GetString("Message.NoDeviceAddress2");
					Zallanex.OFS.OFSC.Core.ErrorInfo errorInfo = new Zallanex.OFS.OFSC.Core.ErrorInfo(errorString,
						oDevice.DeviceID.ToString(), (int)Zallanex.OFS.OFSC.Core.ErrorInfo.EnumErrorType.Null);
					errorList.Add(errorInfo);
				}
			}

			//Check for Duplicate Device Names or device addresses
			if (configService.Devices.Count != 0)
			{
				foreach (DeviceInfo oDevice in configService.Devices)
				{
					deviceAddress = oDevice.DeviceAddress.Trim();
					if (deviceAddress != string.Empty)
					{
						foreach (DeviceInfo oSubDevice in configService.Devices)
						{
							if (oSubDevice != oDevice)
							{
								if (oSubDevice.DeviceAddress == deviceAddress)
								{
									errorString = resService.GetString("Message.DuplicateDevice1") + oDevice.DeviceName + resService.GetString("Message.DuplicateDevice2") + oSubDevice.DeviceName + resService.GetString("Message.DuplicateDevice3");
									Zallanex.OFS.OFSC.Core.ErrorInfo errorInfo = new Zallanex.OFS.OFSC.Core.ErrorInfo(errorString,
										oDevice.DeviceID.ToString(), (int)Zallanex.OFS.OFSC.Core.ErrorInfo.EnumErrorType.Duplicate);
									errorList.Add(errorInfo);
									break;
								}
							}
						}
					}
				}
			}

			if (errorList.Count > 0)
			{
				ErrorDialog errorDialog = new ErrorDialog( errorList);

				DialogResult result = errorDialog.ShowDialog();

				if (result == DialogResult.Cancel)
				{
					return false;
				}
				else if (result == DialogResult.Retry)
				{
					// Retry shows the device whose DeviceID matches the dialog's SelectedLink,
					// switching to the overview node and scrolling the item into view; MultiSelect
					// is turned off around the selection and back on afterwards.
					foreach(DeviceListItem item in devices1.listViewDevices.Items)
					{
						if(item.DeviceInfo.DeviceID == errorDialog.SelectedLink)
						{
							// Since for every device the current device is getting saved hereby device name only would be shown 
							// so to show error on the main page 'Device overview' has to be selected
							treeViewOptions.SelectedNode = treeViewOptions.Nodes[0];
							devices1.listViewDevices.MultiSelect = false;
							item.Selected = true;
							devices1.listViewDevices.MultiSelect = true;
							devices1.listViewDevices.EnsureVisible(item.Index);
							return false;
						}
					}
					return false;
				}
				else
				{
					return true;
				}
			}

			return true;

		}

		/// <summary>
		/// This sets any public property by name from any thread. It re-enters itself through
		/// the main window's Invoke when called off its thread, so the value is set from the
		/// window's message loop even while the control has no handle yet. Every property whose
		/// name matches ignoring case is set, and an unknown name does nothing.
		/// </summary>
		private void SetControlPropertyValue(Control oControl, string propName, Object propValue)
		{
			if (this.InvokeRequired)
			{
				SetControlValueCallback d = new SetControlValueCallback(SetControlPropertyValue);
				this.Invoke(d, new object[] { oControl, propName, propValue });
			}
			else
			{
				// The property is found by reflection over the control's public properties, so a
				// value that does not fit the property's type throws from SetValue.
				Type t = oControl.GetType();
				PropertyInfo[] props = t.GetProperties();
				foreach (PropertyInfo p in props)
				{
					if (p.Name.ToUpper() == propName.ToUpper())
					{
						p.SetValue(oControl, propValue, null);
					}
				}
			}
		}

		/// <summary>
		/// Lets SetControlPropertyValue call itself through Invoke with the same three arguments.
		/// </summary>
		private delegate void SetControlValueCallback( Control oControl, string propName, Object propValue );

		/// <summary>
		/// Runs on the UI thread through SaveData's Invoke; the saved message appears only when at
		/// least one process named "ofs" is running.
		/// </summary>
		private void UpdateChanges1()
		{
			string file = "ofs";
			int process=0;
			foreach(System.Diagnostics.Process d in System.Diagnostics.Process.GetProcesses())
			{
				if (d.ProcessName.Equals(file))
				{
					process = process + 1;
				}
			}
			if(process > 0)
			{
				MessageBox.Show(this, resService.GetString("Message.ConfigSaved"), 
					resService.GetString("Message.MessageBoxTitle"), MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Parameterless delegate that SaveData uses to run UpdateChanges1 through Invoke.
		/// </summary>
		private delegate void InvokeUpdate1();

		/// <summary>
		/// This runs on the worker thread started in SaveConfiguration. Only the end of the dialog and
		/// the message box are marshalled to the UI thread. The service calls run off the UI
		/// thread.
		/// </summary>
		private void SaveData()
		{
			// ConfigChanged is cleared after the save, so MainForm_Closing and RunOpenArchive see
			// no pending changes.
			configService.SaveConfiguration();
			configService.ConfigChanged = false;
			// Setting the dialog's DialogResult ends the modal ShowDialog in SaveConfiguration and
			// enables the main window again; under Mono a dialog that is only hidden leaves it
			// disabled. The property name is matched case-insensitively.
			SetControlPropertyValue(pDialog, "DialogResult", DialogResult.OK);

			// Invoke is synchronous, so the worker waits until the message box shown by
			// UpdateChanges1 is dismissed.
			if (this.InvokeRequired)
			{
				this.Invoke(new InvokeUpdate1(UpdateChanges1));
			}
			else
				UpdateChanges1();
		}

		/// <summary>
		/// RunSaveArchive
		/// </summary>
		/// <param name="sender">Parameter is ignored. Just for event handler purpose</param>
		/// <param name="args">Parameter is ignored. Just for event handler purpose</param>
		private void RunSaveArchive(object sender, System.EventArgs args)
		{
			if(!ValidateConfiguration())
			{
				return;
			}

			if(!CheckDeviceErrors())
			{
				return;
			}

			CheckUnicodeChar UniCodeCheck = new CheckUnicodeChar();

			FileDialog saveDlg = new SaveFileDialog();
			saveDlg.Filter = "XML files (*.xml) |*.xml";
			saveDlg.FileName = "test.xml";
			saveDlg.AddExtension = true;
                        
            this.Validate();
            if (!CustomValidator.ValidState)
            {
                return;
            }

			saveDlg.FileName = "Backup-"+DateTime.Now.Date.ToString("yyyyMMdd")+".xml";

			try{
				if (saveDlg.ShowDialog(this) == DialogResult.OK)
				{
					if(Path.GetExtension(saveDlg.FileName).ToLower() != ".xml")
					{
						saveDlg.FileName += ".xml";
					}

					if (!UniCodeCheck.checkUnicodeCharacter(saveDlg.FileName))
					{
						MessageBox.Show(resService.GetString("Message.Unicode1"),
							resService.GetString("Message.Error"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Information);
						return;
					}

					#region Added to prevent system files from being over written

					string xPath1 = Utils.GetCurrentFolder() + "Languages.xml";
					string xPath2 = Utils.GetCommonAppDataPath() + "config.xml";
					string xPath3 = Utils.GetCommonAppDataPath() + "DeviceConfig.xml";
					string xPath5 = Utils.GetCurrentFolder() + "ValidateXML.xml";

					const Int32 justEqualStrings = 0;
					int aComparison = String.Compare(saveDlg.FileName, xPath1, true);
					int bComparison = String.Compare(saveDlg.FileName, xPath2, true);
					int cComparison = String.Compare(saveDlg.FileName, xPath3, true);
					int eComparison = String.Compare(saveDlg.FileName, xPath5, true);
									
					if (aComparison == justEqualStrings || bComparison == justEqualStrings || cComparison == justEqualStrings || eComparison == justEqualStrings)
					{
						MessageBox.Show(this, resService.GetString("Message.SystemFileOpen"));
						return;
					}

					string val3 = "Languages.xml";
					string val4 = "config.xml";
					string val5 = "DeviceConfig.xml";
					string val7 = "ValidateXML.xml";

					// This second test, on the end of the name, is case-sensitive and also refuses
					// files in other folders, so "C:\data\myconfig.xml" is refused because it ends
					// with "config.xml".
					bool a = saveDlg.FileName.EndsWith(val3);
					bool b = saveDlg.FileName.EndsWith(val4);
					bool c = saveDlg.FileName.EndsWith(val5);
					bool e = saveDlg.FileName.EndsWith(val7);

					if (a==true || b==true || c==true || e==true)
					{
						MessageBox.Show(this, resService.GetString("Message.SystemFileOpen"));
						return;
					}
					#endregion

					if (!configService.SaveXmlArchive(saveDlg.FileName))
					{
						MessageBox.Show(this, resService.GetString("Message.ArchiveNotSaved"), resService.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			catch(Exception aexp)
			{
				Console.WriteLine(aexp.StackTrace);
				MessageBox.Show(this, resService.GetString("Message.ArchiveNotSaved") + "\n" + aexp.Message, resService.GetString("Message.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			saveDlg.Dispose();
		}

		/// <summary>
		/// LoadDefaultSettings
		/// </summary>
		/// <param name="sender">Parameter is ignored. Just for event handler purpose</param>
		/// <param name="args">Parameter is ignored. Just for event handler purpose</param>
		private void LoadDefaultSettings(object sender, EventArgs args)
		{
			if(!ValidateConfiguration())
			{
				return;
			}

			string systemAppPath = Utils.GetCurrentFolder()+"Languages.xml";
			string xpath = Utils.GetCommonAppDataPath()+"config.xml";

			MethodInvoker defaultXmlInvoker = new MethodInvoker(this.LoadDefaultXmlFile);
			defaultXmlInvoker.BeginInvoke(null, null);
			pDialog.ShowDialog(this, " Load Archive", "Loading Configuration from Archive, Please Wait ...");
			try
			{
				devices1.RunOpenArchiveDevices();
				default1.RunOpenArchiveDefaultDevices();
				dynamic1.RunOpenArchiveDynamicDevices();
				deadband1.RunOpenArchiveDeadband();
				symbols1.RunOpenArchiveSymbols();
				simulation1.RunOpenArchiveSimulation();
				diagnostic1.diagnosticServerMode1.RunOpenArchiveDiagnosticServerMode();
				communication1.RunOpenArchiveCommunication();
			}
			catch(Exception excep)
			{
				MessageBox.Show(excep.Message.ToString());
			}
		}

		/// <summary>
		/// Reads the Version key from the archive's /Configuration/Miscellaneous add elements, and
		/// the last match wins. A missing section, a missing key or a non-numeric value all give 0,
		/// so "333" yields 333 and "3.3" yields 0.
		/// </summary>
		private int VerOfArchiveFile(string xmlPath)
		{
			string configurationInfo = String.Empty;
			int VersionNo = 0;


			FileStream objXmlReader = new FileStream(xmlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			XmlReaderSettings objXmlReaderSettings = new XmlReaderSettings();
			objXmlReaderSettings.ProhibitDtd = false;
			objXmlReaderSettings.MaxCharactersFromEntities = 100;
			objXmlReaderSettings.XmlResolver = null;
			XmlReader configXmlReader = XmlReader.Create(objXmlReader, objXmlReaderSettings);

			XmlDocument xmlmanager = new XmlDocument();
			try
			{
				xmlmanager.Load(configXmlReader);
			}
			finally
			{
				objXmlReader.Close();
				configXmlReader.Close();
			}
			XmlElement xmlname = (XmlElement)xmlmanager.SelectSingleNode("/Configuration/Miscellaneous");
			if (xmlname == null)
				return VersionNo;
			XmlNodeList xmlnamenodes = xmlname.SelectNodes("add");

			foreach (XmlElement xmlnodes in xmlnamenodes)
			{
				object checkStr = xmlnodes.GetAttribute("key");
				if (checkStr.ToString().Equals("Version"))
				{
					configurationInfo = xmlnodes.GetAttribute("value");
				}
			}

			Int32.TryParse(configurationInfo, out VersionNo);
			return VersionNo;
		}

		/// <summary>
		/// Reads UsingDataDic from Properties/General of the first DeviceAlias. bool.TryParse
		/// accepts "true" or "false" in any letter case, and anything else, including a missing
		/// key, gives false.
		/// </summary>
		private bool UsingDataDicOfArchiveFile(string xmlPath)
		{
			bool UsingDataDic = false;
			string configurationInfo = String.Empty;

			FileStream objXmlReader = new FileStream(xmlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			XmlReaderSettings objXmlReaderSettings = new XmlReaderSettings();
			objXmlReaderSettings.ProhibitDtd = false;
			objXmlReaderSettings.MaxCharactersFromEntities = 100;
			objXmlReaderSettings.XmlResolver = null;
			XmlReader configXmlReader = XmlReader.Create(objXmlReader, objXmlReaderSettings);

			XmlDocument xmlmanager = new XmlDocument();
			try
			{
				xmlmanager.Load(configXmlReader);
			}
			finally
			{
				objXmlReader.Close();
				configXmlReader.Close();
			}

			string xPath = "/Configuration/DeviceAliases/DeviceAlias";

			XmlNodeList nodes = xmlmanager.SelectNodes(xPath);
			// Only the first DeviceAlias is read; a file without one does not use the data
			// dictionary.
			if (nodes.Count == 0)
				return UsingDataDic;
			XmlElement xmlname = (XmlElement)nodes[0].SelectSingleNode("Properties/General");
			XmlNodeList xmlnamenodes = xmlname.SelectNodes("add");

			foreach (XmlElement xmlnodes in xmlnamenodes)
			{
				object checkStr = xmlnodes.GetAttribute("key");
				if (checkStr.ToString().Equals("UsingDataDic"))
				{
					configurationInfo = xmlnodes.GetAttribute("value");
				}
			}

			if (!bool.TryParse(configurationInfo, out UsingDataDic))
			{
				UsingDataDic = false;
			}

			return UsingDataDic;
		}

		
		/// <summary>
		/// Set on the UI thread in RunOpenArchive before the load starts, and read by
		/// UpdateFiledata.
		/// </summary>
		string loadFileName;

		/// <summary>
		/// RunOpenArchive
		/// </summary>
		/// <param name="sender">Parameter is ignored. Just for event handler purpose</param>
		/// <param name="args">Parameter is ignored. Just for event handler purpose</param>
		private void RunOpenArchive(object sender, EventArgs args)
		{
			int versionNumber = 0;
			bool usingDataDicOfArchive = false;

			if(!ValidateConfiguration())
			{
				return;
			}

			if(!CheckDeviceErrors())
			{
				return;
			}

			if (configService.ConfigChanged == true)
			{
				DialogResult dr = MessageBox.Show(resService.GetString("Message.ChangesPending"), 
					resService.GetString("Message.SaveChanges.Header")
					, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
				if ((dr == DialogResult.Yes))
				{
					this.SaveConfiguration(null, null);
				}
				else if (dr == DialogResult.Cancel)
				{
					return;
				}
							
			}

			string systemFilePath, configFilePath, validateXMLFilePath;
			systemFilePath = Utils.GetCurrentFolder()+"Languages.xml";
			configFilePath = Utils.GetCommonAppDataPath()+"config.xml";
			validateXMLFilePath = Utils.GetCurrentFolder()+"ValidateXML.xml";

			CheckUnicodeChar UniCodeCheck = new CheckUnicodeChar();


			OpenFileDialog openDlg = new OpenFileDialog();
			openDlg.Filter = "XML Files (*.xml)|*.xml";
			openDlg.ShowDialog();

			if (UniCodeCheck.checkUnicodeCharacter(openDlg.FileName) == false)
			{
				MessageBox.Show(resService.GetString("Message.Unicode2"),
					resService.GetString("Message.Error"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				return;
			}

			if (openDlg.FileName != String.Empty)
			{
				if(Path.GetExtension(openDlg.FileName) == ".xml" || Path.GetExtension(openDlg.FileName) == ".XML")
				{
					#region Added to prevent system files from being opened

					const Int32 justEqualStrings = 0;
					int aComparison = String.Compare(openDlg.FileName, systemFilePath, true);
					int bComparison = String.Compare(openDlg.FileName, configFilePath, true);
					int cComparison = String.Compare(openDlg.FileName, validateXMLFilePath, true);

					if (aComparison == justEqualStrings || bComparison == justEqualStrings || cComparison == justEqualStrings)
					{
						MessageBox.Show(this, resService.GetString("Message.SystemFileOpen"));
						return;
					}

					string val3 = "Languages.xml";
					string val4 = "config.xml";
					string val5 = "ValidateXML.xml";

					bool aa = openDlg.FileName.EndsWith(val3);
					bool bb = openDlg.FileName.EndsWith(val4);
					bool cc = openDlg.FileName.EndsWith(val5);

					if (aa==true || bb==true || cc==true)
					{
						MessageBox.Show(this, resService.GetString("Message.SystemFileOpen"));
						return;
					}

					#endregion

					loadFileName = openDlg.FileName;
					Utils.versionNumber(loadFileName);

					versionNumber = VerOfArchiveFile(loadFileName);
					usingDataDicOfArchive = UsingDataDicOfArchiveFile(loadFileName);

					// A version 333 archive that uses the data dictionary loads with openArchive
					// false. Every other archive loads with it true. With no alias shown yet there
					// is no grid to tell.
					if (devices1.deviceInfoGridManager != null)
					if (versionNumber == 333 && usingDataDicOfArchive != false)
					{
						devices1.deviceInfoGridManager.openArchive = false;
					}
					else
					{
						devices1.deviceInfoGridManager.openArchive = true;
					}

					// The worker reaches the UI thread only through Invoke, and the UI thread
					// stays busy until ShowDialog starts its message loop. So UpdateFiledata
					// always runs inside that loop, its Close ends the dialog, and LoadArchive
					// itself runs on the UI thread.
					MethodInvoker loadXmlInvoker = new MethodInvoker(this.LoadXmlFile);
					loadXmlInvoker.BeginInvoke(null, null);
					pDialog.ShowDialog(this, " Load Archive", "Loading Configuration from Archive, Please Wait ...");
				}
				else
				{
					return;
				}

				try
				{
					devices1.RunOpenArchiveDevices();
					default1.RunOpenArchiveDefaultDevices();
					dynamic1.RunOpenArchiveDynamicDevices();
					deadband1.RunOpenArchiveDeadband();

                    symbols1.RunOpenArchiveSymbols();
					simulation1.RunOpenArchiveSimulation();
					diagnostic1.diagnosticServerMode1.RunOpenArchiveDiagnosticServerMode();
					communication1.RunOpenArchiveCommunication();
				
					// If the Default or Dynamic page is not the one on screen, it is replaced by a
					// new instance, so the next visit shows a control built after the load.
					string OpenTag = treeViewOptions.SelectedNode.Tag.ToString();

					if(OpenTag != "Default")
					{
						default1 = new Default();
					}

					if(OpenTag != "Dynamic")
					{
						dynamic1 = new Dynamic();
					}

					if(OpenTag != "Devices")
					{
						((CommandBarItem) mService["NewDeviceAlias"]).IsEnabled = false;
						((CommandBarItem) mService.GetMenu("Edit")).IsEnabled = false;
						((CommandBarItem) mService["Copy"]).IsEnabled = false;
						((CommandBarItem) mService["Paste"]).IsEnabled = false;
						((CommandBarItem) mService["Delete"]).IsEnabled = false;
						((CommandBarItem) mService["Rename"]).IsEnabled = false;
					}

					devices1.deviceInfoGridManager.UpdateUsingDataDictionary();

					devices1.deviceInfoGridManager.UpdateNewSymbolDetection();


					if (versionNumber == 333)
					{
						//Converting old fileypes to new types
						if(usingDataDicOfArchive)
						{
							devices1.deviceInfoGridManager.UsingDataDictionary_StateChanged();
						}
					}

					// Relabels every page in the current language, including the symbol names read
					// from the new archive.
					CultureChanged(sender, args);

					// Cleared after the load, so openArchive is set only while an archive is being
					// opened.
					devices1.deviceInfoGridManager.openArchive = false;
				}
				catch(Exception excep)
				{
					MessageBox.Show(excep.Message.ToString());
					
				}
			}
		}

		private void LoadDefaultXmlFile()
		{
			string appSettingsPath = null;

			//get xml filepath
			appSettingsPath = this.configService.LoadDefaultArchive();

			//open archive into OFSC
			this.configService.LoadArchive(appSettingsPath);

			if (this.devices1.listViewDevices.Items.Count > 0)
			{
				this.devices1.listViewDevices.Items[0].Selected = true;
			}

			pDialog.Close();
		}

		/// <summary>
		/// Runs on the UI thread through LoadXmlFile. It loads the file named by loadFileName,
		/// selects the first device, then hides and closes the progress dialog, which ends
		/// ShowDialog in RunOpenArchive.
		/// </summary>
		private void UpdateFiledata()
		{
			this.configService.LoadArchive(loadFileName);
			if (this.devices1.listViewDevices.Items.Count > 0)
			{
				this.devices1.listViewDevices.Items[0].Selected = true;
			}

			this.pDialog.Visible = false;

			pDialog.Close();
			
		}

		/// <summary>
		/// Started on a thread-pool thread by RunOpenArchive; there it only marshals UpdateFiledata
		/// to the UI thread and waits for it.
		/// </summary>
		private void LoadXmlFile()
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new InvokeUpdate2(UpdateFiledata));
			}
			else
				UpdateFiledata();
		}

		/// <summary>
		/// Parameterless delegate for that Invoke.
		/// </summary>
		private delegate void InvokeUpdate2();

		/// <summary>
		/// Returns false at the first failing check: form validation, then the three static
		/// validators' ValidState flags. Next come an enabled diagnostic or network log with an
		/// empty path (with a message), then ckDiagFile, ckNetFile, ckDiagFile1 or ckNetFile1 being
		/// set, and finally the device grid's error flag. That last flag is cleared when it is
		/// reported, so a second call returns true unless validation sets it again.
		/// </summary>
		private bool ValidateConfiguration()
		{
			this.Validate();
			// Mono leaves Validate empty: there the focused control and the controls holding it
			// are validated here, with Mono's own step for a control that loses the focus.
			if (Type.GetType("Mono.Runtime") != null)
			{
				Control focused = this.ActiveControl;
				// Descends through nested ContainerControls to the innermost focused control, then
				// walks back up its parents to the form. It runs ContainerControl's non-public
				// ValidateControl on each control that has CausesValidation, and stops at the
				// first that fails.
				while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
					focused = ((ContainerControl)focused).ActiveControl;
				MethodInfo validateControl = typeof(ContainerControl).GetMethod("ValidateControl", BindingFlags.NonPublic | BindingFlags.Instance);
				for (; focused != null && focused != this; focused = focused.Parent)
					if (focused.CausesValidation && !(bool)validateControl.Invoke(this, new object[] { focused }))
						break;
			}

            if (!Zallanex.OFS.OFSC.Core.CustomValidator.ValidState)
            {
                return false;
            }
            if (!Zallanex.OFS.OFSC.Core.DeviceInfoGridValidator.ValidState)
            {
                return false;
            }
            if (!Zallanex.OFS.OFSC.Core.DefaultDeviceInfoGridValidator.ValidState)
            {
                return false;
            }

            if (diagnostic1.diagnosticLogTrace1.checkDiagLogFile == true)
            {
                if (configService.DiagnosticSettings.DiagnosticLogPath == "")
                {
                    MessageBox.Show(resService.GetString("Display.Filename"));
                    return false;
                }
            }
            if (diagnostic1.diagnosticLogTrace1.checkNetworkLogFile == true)
            {
                if (configService.DiagnosticSettings.NetworkLogPath == "")
                {
                    MessageBox.Show(resService.GetString("Display.Filename"));
                    return false;
                }
            }
            if (diagnostic1.diagnosticLogTrace1.ckDiagFile == true)
            {
                return false;
            }
            if (diagnostic1.diagnosticLogTrace1.ckNetFile == true)
            {
                return false;
            }
            if (diagnostic1.diagnosticLogTrace1.ckDiagFile1 == true)
            {
                return false;
            }
            if (diagnostic1.diagnosticLogTrace1.ckNetFile1 == true)
            {
                return false;
            }

			if (devices1.deviceInfoGridManager != null && devices1.deviceInfoGridManager.deviceGridInfoValidator.errorFlag)
			{
				devices1.deviceInfoGridManager.deviceGridInfoValidator.errorFlag = false;
				return false;
			}
			return true;
		}

		/// <summary>
		/// The clicked button's Tag holds the culture name. Unlike SetCultureChange, this marks the
		/// configuration changed, so closing asks to save, and answering No there writes
		/// LastLanguage back to Config.xml.
		/// </summary>
		private void Culture_Change(object sender, EventArgs args)
		{
			if(!ValidateConfiguration())
			{
				return;
			}

			//This function actual change the Culture of the Application to one sselected in the culture drop down.
			string culture = (string)((CommandBarButton)sender).Tag;
			PropertyEventArgs e = new PropertyEventArgs("UI.Language", configService.CurrentLanguage, culture);
			configService.CurrentLanguage = culture;
			configService.ConfigChanged = true;
			resService.ReLoad(sender, e);
		}

		private void PrintToPrinter(object sender, EventArgs args)
		{
			if(!ValidateConfiguration())
			{
				return;
			}

			PrintManager printMan = new PrintManager();
			printMan.Print();
		}

        /// <summary>
        /// The help file name from the configuration service is looked up in the application
        /// folder. When it is missing a message is shown; otherwise the table of contents opens at
        /// a fixed topic inside that file.
        /// </summary>
        private void ShowHelpContents(object sender, EventArgs args)
        {
            string xPath2 = configService.GetHelpFileName();

            if (!File.Exists(Utils.GetCurrentFolder() + xPath2))
            {
                MessageBox.Show(resService.GetString("Message.HelpFileNotFound"), "OFS Configuration Tool");
                return;
            }
            Help.ShowHelp(this, xPath2, HelpNavigator.TableOfContents, xPath2 + ("::OFSman135.htm"));
        }

        /// <summary>
        /// Same existence check as ShowHelpContents, then opens the help index.
        /// </summary>
        private void ShowHelpIndex(object sender, EventArgs args)
        {
            string xPath2 = configService.GetHelpFileName();

            if (!File.Exists(Utils.GetCurrentFolder() + xPath2))
            {
                MessageBox.Show(resService.GetString("Message.HelpFileNotFound"), "OFS Configuration Tool");
                return;
            }
            Help.ShowHelpIndex(this, xPath2);
        }

        /// <summary>
        /// Same existence check as ShowHelpContents, then opens the help search page with no search
        /// text.
        /// </summary>
        private void ShowHelpSearch(object sender, EventArgs args)
        {
            string xPath2 = configService.GetHelpFileName();

            if (!File.Exists(Utils.GetCurrentFolder() + xPath2))
            {
                MessageBox.Show(resService.GetString("Message.HelpFileNotFound"), "OFS Configuration Tool");
                return;
            }
            Help.ShowHelp(this, xPath2, HelpNavigator.Find, string.Empty);
        }

		/// <summary>
		/// Validates before calling Close, and MainForm_Closing then validates again alongside its
		/// own checks.
		/// </summary>
		private void CloseApplication(object sender, EventArgs args)
		{
			if(!ValidateConfiguration())
			{
				return;
			}
			Close();
		}

        private ZallanexStyleCET.AboutBox aboutBox = null;

        /// <summary>
        /// Sets the thread's UI culture from the configured language, mapping "ge" to "de"; any
        /// other value keeps the current culture, and the change lasts after the box closes. The
        /// title is the localized "MainMenu.Help.About" without its first '&amp;', so "&amp;About"
        /// becomes "About", and a text without '&amp;' makes Remove throw
        /// ArgumentOutOfRangeException. Tab 1 is removed twice, which drops the second and third
        /// tabs, so the box needs at least three.
        /// </summary>
        private void ShowAbout(object sender, EventArgs arg)
        {
            string strVar = configService.CurrentLanguage;
            if (strVar == "en")
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            }
            else if (strVar == "fr")
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("fr");
            }
            else if (strVar == "ge")
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de");
            }

            aboutBox = new ZallanexStyleCET.AboutBox();

            aboutBox.InitData("OFS Configuration Tool", "3.40", resService.GetBitmap("icon1.png")
                , "Copyright © 2003-2012 Zallanex Electric", null, null, null, null
                , "User", "Zallanex Electric", null, null, null, null, null, null, null, ZallanexStyleCET.ButtonStatus.Update);

            string aboutText = resService.GetString("MainMenu.Help.About");
            int temp = aboutText.IndexOf('&');
            aboutBox.Text = aboutText.Remove(temp, 1);

            aboutBox.tabControlAboutBox.SelectedTab.BackColor = Color.White;
            aboutBox.tabControlAboutBox.SelectedIndexChanged += new EventHandler(tabControlAboutBox_SelectedIndexChanged);

            aboutBox.tabControlAboutBox.Controls.RemoveAt(1);
            aboutBox.tabControlAboutBox.Controls.RemoveAt(1);

            aboutBox.ShowDialog();

            aboutBox.Dispose();
        }

		/// <summary>
		/// Keeps the selected tab's background white after each tab switch.
		/// </summary>
		private void tabControlAboutBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			aboutBox.tabControlAboutBox.SelectedTab.BackColor = Color.White;
		}

        private void treeViewOptions_MouseUp(object sender, MouseEventArgs args)
        {
        }

        /// <summary>
        /// A right click on a node tagged Devices, which covers the Devices root and the device
        /// overview, shows the tree context menu and selects that node, unless the configuration is
        /// locked or its signature has changed. Any other right click on a node removes the menu.
        /// Exceptions, such as from a node without a Tag, are swallowed.
        /// </summary>
        private void treeViewOptions_MouseDown(object sender, MouseEventArgs args)
        {
            try
            {
                TreeNode node = ((TreeView)sender).GetNodeAt(args.X, args.Y);
                if (args.Button == MouseButtons.Right && node != null)
                {
                    if (node.Tag.ToString() == "Devices" && configService.IsLocked() == false
                        && configService.IsSignatureChanged() == false)
                    {
                        treeViewOptions.ContextMenu = mService.TreeContextMenu;
                        treeViewOptions.SelectedNode = node;
                    }
                    else
                    {
                        this.treeViewOptions.ContextMenu = null;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        private void treeViewOptions_MouseHover(object sender, EventArgs e)
        {
            try
            {
                int x, y;
                Point p1 = Cursor.Position;
                x = p1.X;
                y = Cursor.Position.Y;
                Point p2 = treeViewOptions.PointToClient(new Point(x, y));
                x = p2.X;
                y = p2.Y;

                TreeNode node = ((TreeView)sender).GetNodeAt(x, y);
                if (node == null)
                {
                    bHoverToolTip.Active = false;
                    return;
                }
                else
                {
                    bHoverToolTip.Active = true;
                }

                string tempDesc = node.Text;
                this.bHoverToolTip.SetToolTip(this.treeViewOptions, tempDesc);
            }
            catch (Exception)
            {
            }
        }

        private void treeViewOptions_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                TreeNode node = ((TreeView)sender).GetNodeAt(e.X, e.Y);
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// The node whose page was set up last; it lets AfterSelect skip the menu and validation
		/// steps when the same node is selected again.
		/// </summary>
		TreeNode lastNode = null;
		/// <summary>
		/// Every selection passes guards before the page switches. The deadband and symbols grids
		/// must validate, and an enabled log without a path sends the selection back to Diagnostic.
		/// Once the first selection has passed, an invalid device address sends it back to the
		/// device overview. Setting SelectedNode from inside this handler fires it again for the
		/// new node.
		/// </summary>
		private void treeViewOptions_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if(! deadband1.dataGridAnalog.ValidateGridInfo(true)
                || ! symbols1.dataGridSymbols.ValidateGridInfo(true))
            {
				return;
			}

            // While a log option is on without a path, leaving Diagnostic jumps back to it.
            if (diagnostic1.diagnosticLogTrace1.checkDiagLogFile == true)
            {
                if ((e.Node.Tag.ToString() != "Diagnostic"))
                {
                    if (configService.DiagnosticSettings.DiagnosticLogPath == "")
                    {
                        MessageBox.Show(resService.GetString("Display.Filename"));
                        this.treeViewOptions.SelectedNode = this.diagnostic;
                        return;
                    }
                }
            }
            if (diagnostic1.diagnosticLogTrace1.checkNetworkLogFile == true)
            {
                if ((e.Node.Tag.ToString() != "Diagnostic"))
                {
                    if (configService.DiagnosticSettings.NetworkLogPath == "")
                    {
                        MessageBox.Show(resService.GetString("Display.Filename"));
                        this.treeViewOptions.SelectedNode = this.diagnostic;
                        return;
                    }
                }
            }



            // The first selection at startup skips the address check, because no device address
            // has been edited yet, and so does a configuration without any device alias.
            if (fsttime == true && devices1.deviceInfoGridManager != null)
            {
                string addrpath = null;
                //Getting the values into the strings
                addrpath = devices1.deviceInfoGridManager.DeviceAddressValue.TextBox.Text;
                string locpath = "/Configuration/DeviceAliases/DeviceAlias";
                // The typed address is checked against the DeviceAddress rule for DeviceAlias
                // entries. When the check fails on the way to another page, a message is shown and
                // the overview is reselected; that nested call, tagged Devices, returns here
                // without a message, so the page does not change.
                Zallanex.OFS.OFSC.Services.ValidateAddress objValadd = new Zallanex.OFS.OFSC.Services.ValidateAddress();
                //Validating the path
                if (objValadd.validateAddressString(locpath, "DeviceAddress", addrpath) == false)
                {
                    if ((e.Node.Tag.ToString() != "Devices"))
                    {
                        MessageBox.Show(resService.GetString("Display.Address1") + addrpath + resService.GetString("Display.Address2"));
                        this.treeViewOptions.SelectedNode = this.deviceOverView;
                    }
                    return;
                }
            }

            fsttime = true;
            

			// Each case replaces panel2's content with that Tag's single page instance, placed at
			// the top-left corner. Pages with localized labels call InitializeStringResources
			// after being added, because only controls on the form are reached.
			switch (e.Node.Tag.ToString())
			{
				case "Devices":
					panel2.Controls.Clear();
					panel2.Controls.Add(devices1);
					devices1.Location = new Point(0, 0);
					break;
				case "Default":
					panel2.Controls.Clear();
					panel2.Controls.Add(default1);
					default1.Location = new Point(0, 0);
					
					// Fix for BUG 1070
					if (Zallanex.Windows.Forms.Locked.IsLocked)
					    default1.LockDefaultDevices();
					
                    break;
				case "Dynamic":
					panel2.Controls.Clear();
					panel2.Controls.Add(dynamic1);
					dynamic1.Location = new Point(0, 0);

					// Fix for BUG 1034
					if (Zallanex.Windows.Forms.Locked.IsLocked)
						dynamic1.LockDevicesWithoutAlias();
					
					break;
				case "Deadband":
					panel2.Controls.Clear();
					panel2.Controls.Add(deadband1);
					deadband1.Location = new Point(0, 0);
					if (dband == false)
					{
						int rc = ((DataTable)deadband1.dataGridAnalog.DataSource).Rows.Count;
						deadband1.dataGridAnalog.SetCellActive(rc, 2);
						deadband1.dataGridAnalog.SetCellActive(0, 1);
						dband = true;
					}
					break;
				case "Diagnostic":
					panel2.Controls.Clear();
					panel2.Controls.Add(diagnostic1);
					diagnostic1.Location = new Point(0, 0);
					InitializeStringResources(this);
					diagnostic1.diagnosticLogTrace1.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarLogTrace"));
					diagnostic1.diagnosticServerMode1.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarServerMode"));
					break;
				case "Simulation":
					panel2.Controls.Clear();
					panel2.Controls.Add(simulation1);
					simulation1.Location = new Point(0, 0);
					InitializeStringResources(this);
					simulation1.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarSimulation"));
					break;
				case "Symbols":
					panel2.Controls.Clear();
					panel2.Controls.Add(symbols1);
					symbols1.Location = new Point(0, 0);
					break;
				case "PLC":
					panel2.Controls.Clear();
					panel2.Controls.Add(plcsettings1);
					plcsettings1.Location = new Point(0, 0);
					InitializeStringResources(this);
					plcsettings1.plcDynamicConsistency1.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarDynamicConsistency"));
					plcsettings1.plcProjectFilesOptions1.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarProjFiles"));
					break;
				case "Options":
					panel2.Controls.Clear();
					panel2.Controls.Add(options1);
					options1.Location = new Point(0, 0);
					InitializeStringResources(this);
					options1.optionsFeatures1.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarFeatures"));
					options1.optionsServerShutdown1.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarServerMode"));
					break;
				case "Communication":
					panel2.Controls.Clear();
					panel2.Controls.Add(communication1);
					communication1.Location = new Point(0, 0);
					InitializeStringResources(this);
					communication1.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarCommunication"));
					break;
			}

			// A repeated selection of the same node stops here, after the page has been shown
			// again but before the menu update.
			if(lastNode != null &&  treeViewOptions.SelectedNode != null)
				if(lastNode == treeViewOptions.SelectedNode)
				{
					return;
				}
			lastNode = treeViewOptions.SelectedNode;

			try
			{
				// While the device list's DeviceMode is not None, the selection is forced back to
				// the device overview, which re-enters this handler.
				if (this.devices1.listViewDevices.DeviceMode != DeviceMode.None)
				{
					this.treeViewOptions.SelectedNode = treeViewOptions.Nodes[0].Nodes[0];
					return;
				}

				this.treeViewOptions.Focus();

				if(!ValidateConfiguration())
				{
					return;
				}
			

				if(e.Node.Tag != null)
				{

					// Away from the Devices pages the edit and view commands are disabled. On
					// them, NewDeviceAlias is always enabled and the other commands only when at
					// least one device exists, and a locked configuration then disables them
					// again.
					if(e.Node.Tag.ToString() != "Devices")
					{
						((CommandBarItem) this.mService["NewDeviceAlias"]).IsEnabled = false;

						((CommandBarItem) mService.GetMenu("Edit")).IsEnabled = false;
					
						((CommandBarItem) this.mService["Copy"]).IsEnabled = false;

						((CommandBarItem) this.mService["Paste"]).IsEnabled = false;

						((CommandBarItem) this.mService["Delete"]).IsEnabled = false;

						((CommandBarItem) this.mService["Rename"]).IsEnabled = false;

						((CommandBarItem) mService.GetMenu("View")).IsEnabled = false;
						((CommandBarItem) this.mService["List"]).IsEnabled = false;
						((CommandBarItem) this.mService["Details"]).IsEnabled = false;
						((CommandBarItem) this.mService["LargeIcons"]).IsEnabled = false;
						((CommandBarItem) this.mService["SmallIcons"]).IsEnabled = false;
					}
					else
					{
						((CommandBarItem) mService["NewDeviceAlias"]).IsEnabled = true;

						if (devices1.listViewDevices.Items.Count != 0)
						{
							((CommandBarItem) mService.GetMenu("Edit")).IsEnabled = true;
							((CommandBarItem) mService["Copy"]).IsEnabled = true;
							((CommandBarItem) mService["Paste"]).IsEnabled = true;
							((CommandBarItem) mService["Delete"]).IsEnabled = true;
							((CommandBarItem) mService["Rename"]).IsEnabled = true;

							((CommandBarItem) this.mService.GetMenu("View")).IsEnabled = true;
							((CommandBarItem) this.mService["List"]).IsEnabled = true;
							((CommandBarItem) this.mService["Details"]).IsEnabled = true;
							((CommandBarItem) this.mService["LargeIcons"]).IsEnabled = true;
							((CommandBarItem) this.mService["SmallIcons"]).IsEnabled = true;
						}
						// A locked configuration keeps its edit commands off on this page too.
						if (Zallanex.Windows.Forms.Locked.IsLocked)
							LockApplication();
					}
				}	
				this.treeViewOptions.Focus();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The clicked button's Tag carries the View value, and ArrangeIcons realigns the items for
		/// it.
		/// </summary>
		private void ChangeDeviceView(object sender, EventArgs e)
		{
			// Change the current view	
			devices1.listViewDevices.View = (View)((CommandBarButton) sender).Tag;

			// Realign the items.
			devices1.listViewDevices.ArrangeIcons();
		}

		/// <summary>
		/// On the Devices pages, Tab moves focus from the tree to the device list to the property
		/// browser and back to the tree, and is reported as handled; on every other page it returns
		/// false and is left to normal processing. Other keys go first to the command bar manager,
		/// but only while the device list's DeviceMode is None, and they count as handled only when
		/// the manager took them and the property browser has focus. Ctrl+S, Ctrl+Shift+S and
		/// Ctrl+O are then always swallowed, so in any other mode these shortcuts do nothing.
		/// </summary>
		protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(keyData == Keys.Tab)
			{
                object oTag = treeViewOptions.SelectedNode.Tag;
                if (oTag.ToString() == "Devices" || oTag.ToString() == "Dynamic"
                    || oTag.ToString() == "Default")
                {
                    if (oTag.ToString() == "Devices")
                    {
                        if (treeViewOptions.Focused)
                        {
                            devices1.listViewDevices.Focus();
                        }
                        else if (devices1.listViewDevices.Focused)
                        {
                            devices1.propertyBrowser1.Focus();
                        }
                        else
                        {
                            treeViewOptions.Focus();
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
				else
				{
					return false;
				}
				return true;
			} 
			else if (devices1.listViewDevices.DeviceMode == DeviceMode.None
			         && commandBarManager.PreProcessMessage(ref msg)
			         && devices1.propertyBrowser1.Focused)
			{
				return true;
			}

			// Short cut keys
			switch (keyData)
			{
				case Keys.Control | Keys.S:
				case Keys.Control | Keys.Shift | Keys.S:
				case Keys.Control | Keys.O:
					return true;
				default:
					return base.ProcessCmdKey (ref msg, keyData);
			}
		}

		/// <summary>
		/// Re-reads every text after a language change: the window, tree and images, device grids
		/// and tooltips, description captions, status bar and list headers, then symbol names,
		/// deadband and the remaining pages. The registry-based ChangeSymbolTypeDesc is used only
		/// when StartUp.IsVista is false, registryPresent is false and isVersionChange is set;
		/// every other case uses ChangeSymbolTypeDescinVista. A Deadband or Symbols page on screen
		/// is finally added back, docked to fill panel2.
		/// </summary>
		private void CultureChanged(object sender, EventArgs e)
		{
			InitializeResources(this);

			devices1.ChangeGridCultureDevices(sender,e);
			default1.ChangeGridCultureDefaultDevices();
			dynamic1.ChangeGridCultureDevicesWithoutAlias();

			devices1.InitializeDeviceGridToolTips();
			default1.InitializeDefaultDeviceToolTips();
			dynamic1.InitializeDeviceWithoutAliasGridToolTips();

            // The grid title shows the name of the first selected device, if there is one.
            if (devices1.listViewDevices.SelectedItems.Count > 0)
            {
                string deviceName = ((DeviceListItem)devices1.listViewDevices.SelectedItems[0]).DeviceInfo.DeviceName;
                devices1.UpdateGridTitle(deviceName);
            }

			if ( devices1.descCtrl != null && devices1.gridLabel1 != null && resService != null )
			{
				devices1.descCtrl.CaptionLabel.Text = string.Empty;
				devices1.descCtrl.CaptionLabel.Text += resService.GetString(devices1.gridLabel1.Name);
				  
				devices1.descCtrl.DescriptionLabel.Text = string.Empty;
				devices1.descCtrl.DescriptionLabel.Text += resService.GetString(devices1.gridLabel1.Name + ".Desc");
			}
			if ( default1.descCtrl != null && default1.gridLabel1 != null && resService != null)
            {
                default1.descCtrl.CaptionLabel.Text = string.Empty;
                default1.descCtrl.CaptionLabel.Text += resService.GetString(default1.gridLabel1.Name);

                default1.descCtrl.DescriptionLabel.Text = string.Empty;
                default1.descCtrl.DescriptionLabel.Text += resService.GetString(default1.gridLabel1.Name + ".Desc");
			}

			if (dynamic1.descCtrl != null && dynamic1.gridLabel1 != null && resService != null)
            {
                dynamic1.descCtrl.CaptionLabel.Text = string.Empty;
                dynamic1.descCtrl.CaptionLabel.Text += resService.GetString(dynamic1.gridLabel1.Name);

                dynamic1.descCtrl.DescriptionLabel.Text = string.Empty;
                dynamic1.descCtrl.DescriptionLabel.Text += resService.GetString(dynamic1.gridLabel1.Name + ".Desc");
			}

			statusBarPanel2.Text = resService.GetString("MainForm.StatusBar.OFSInfo");
			devices1.columnHeader1.Text = resService.GetString("Colume.HeaderText1");
			devices1.columnHeader2.Text = resService.GetString("Colume.HeaderText2");
			devices1.columnHeader3.Text = resService.GetString("Colume.HeaderText3");

			symbols1.CultureChangedSymbols();

			if (StartUp.IsVista == false)
			{
				if (configService.registryPresent == false)
				{
					if (configService.isVersionChange == true)
					{
						ChangeSymbolTypeDesc();
					}
					else if (configService.isNoSelected == true)
					{
						ChangeSymbolTypeDescinVista();
					}
					else
					{
						ChangeSymbolTypeDescinVista();
					}
				}
				else
				{
					ChangeSymbolTypeDescinVista();
				}
			}
			else
			{
				ChangeSymbolTypeDescinVista();
			}

			deadband1.CultureChangedDeadband();

			if (treeViewOptions.Focused)
			{
				treeViewOptions.Focus();
			}

			communication1.CultureChangedCommunication();
			simulation1.CultureChangedSimulation();
			diagnostic1.diagnosticLogTrace1.CultureChangedDiagnosticLogTrace();
			diagnostic1.diagnosticServerMode1.CultureChangedDiagnosticServerMode();
			options1.optionsFeatures1.CultureChangedOptionsFeatures();
			options1.optionsServerShutdown1.CultureChangedOptionsServerShutdown();
			plcsettings1.plcDynamicConsistency1.CultureChangedPLCDynamicConsistency();
			plcsettings1.plcProjectFilesOptions1.CultureChangedPLCProjectFilesOptions();

			object oTag = treeViewOptions.SelectedNode.Tag;
			switch (oTag.ToString())
			{
				case "Deadband":
					panel2.Controls.Clear();
					panel2.Controls.Add(deadband1);
					deadband1.Dock = DockStyle.Fill;
					break;
				case "Symbols":
					panel2.Controls.Clear();
					panel2.Controls.Add(symbols1);
					symbols1.Dock = DockStyle.Fill;
					break;
			}
		}

		//Avoid duplicates in OldSymboltypes
		private void CheckSymbolKeyData(Hashtable htb, string key, int val)
		{
			if (htb.ContainsKey(key))
			{
				if (htb.ContainsValue(val))
				{
					return;
				}
				else
				{
					htb[key] = val;
				}
			}
			else
			{
				htb.Add(key, val);
			}
		}

		//removed file description
		private void ChangeSymbolTypeDesc()
		{
			int len = configService.SymbolSettings.RegisteredFileTypes.Count;
			ArrayList fileTypes = new ArrayList(len);


			//re-intializes registered file types
			string[] types1 = resService.GetString("SymbolGrid.FileTypes").Split(new char[] { ','});
			configService.SymbolSettings.RegisteredFileTypes.Clear();
			// The list needs an even number of entries, since each step reads index and index + 1.
			for (int index = 0; index < types1.Length; index+=2)
			{
				configService.SymbolSettings.RegisteredFileTypes.Add(types1[index].ToString(),
					types1[index + 1].ToString());
				fileTypes.Add(types1[index + 1].ToString());
			}

			SymbolSettings symbolSettings = configService.SymbolSettings;
			symbolSettings.SymbolList.TableName = "Symbols";

			//For taking care of any architecture in old npsc
			if ( fsttimeflg == false )
			{
                // First pass: for each row, the values under the Symb registry key are read into a
                // table (the key is created when absent) and missing defaults are added through
                // CheckSymbolKeyData. The entry "Type" plus the row index padded to two digits
                // gives the id; a missing entry gives -1 and then 0, and row 9 is always 9. Row 3
                // with Type03 holding 1 gets id 1, while row 12 without Type12 gets 0.
                fsttimeflg = true;
				for (int index = 0; index < symbolSettings.SymbolList.Rows.Count; index++)
				{
					int match = -1;
					Hashtable htb = new Hashtable();
					Microsoft.Win32.RegistryKey key1 = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Zallanex Automation\OFSOpen\Symb");
					string[] names = key1.GetValueNames();
					for (int p = 0; p < names.Length; p++)
					{
						htb.Add(names[p], key1.GetValue(names[p]));
					}
					CheckSymbolKeyData(htb, "Type00", 8);
					CheckSymbolKeyData(htb, "Type01", 7);
					CheckSymbolKeyData(htb, "Type02", 4);
					CheckSymbolKeyData(htb, "Type03", 1);
					CheckSymbolKeyData(htb, "Type04", 1);
					CheckSymbolKeyData(htb, "Type05", 2);
					CheckSymbolKeyData(htb, "Type06", 6);
					CheckSymbolKeyData(htb, "Type07", 6);
					CheckSymbolKeyData(htb, "Type08", 5);
					CheckSymbolKeyData(htb, "Type09", 9);

					string test = Utils.GetPaddedString(index, 2, true);
					match = (int) GetNonNull(htb["Type"+test],typeof(int));
						
					if (test == "09")
					{
						match = 9;
					}
					if (match == -1)
					{
						match = 0;
					}
					KeyVal[index] = match;
				}
				types1.CopyTo(OldFileTypes, 0);
			}
			else
			{
				// Later passes match rows from index 9 on by their current name, first against the
				// previous language's pairs in OldFileTypes, then against
				// "SymbolGrid.TotalFileTypes"; no match gives 0, and rows 0 to 8 keep the ids
				// found earlier. If the previous list was "1,A,2,B" and the new one is
				// "1,A2,2,B2", a row showing "B" gets id 2 and becomes "B2".
				if (symbolSettings.SymbolList.Rows.Count > 9)
				{
					for (int index = 9; index < symbolSettings.SymbolList.Rows.Count; index++)
					{
						DataRow dr = symbolSettings.SymbolList.Rows[index];
						string value = dr[2].ToString();
						int match = -1;
						for (int p = 0; p < OldFileTypes.Length; p+=2)
						{
							if (value.Equals(OldFileTypes[p + 1]))
							{
								match = int.Parse(OldFileTypes[p]);
								break;
							}
						}
						//If not there search in max list
						if (match == -1)
						{
							string[] types2 = resService.GetString("SymbolGrid.TotalFileTypes").Split(new char[] { ',' });
							for (int j = 0; j < types2.Length; j += 2)
							{
								if (value.Equals(types2[j + 1]))
								{
									match = int.Parse(types2[j]);
									break;
								}
							}
						}
						if (match == -1)
						{
							match = 0;
						}
						KeyVal[index] = match;
					}
				}
				// The current list becomes the previous one for the next culture change.
				types1.CopyTo(OldFileTypes, 0);
			}

			for (int index = 0; index < symbolSettings.SymbolList.Rows.Count; index++)
			{
				DataRow dr = symbolSettings.SymbolList.Rows[index];
				for (int i2 = 0; i2 < types1.Length; i2+=2)
				{
					if (KeyVal[index] == int.Parse(types1[i2]))
					{
						dr[2] = types1[i2 + 1].ToString();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Replaces null with an empty string when the requested type is string, and with -1 for
		/// any other type; non-null data is returned as it is.
		/// </summary>
		private Object GetNonNull(Object data, Type typeName)
		{
			if(data == null)
			{
				if(typeName == typeof(string))
				{
					return string.Empty;
				}
				else
				{
					return -1;
				}
			}
			return data; 
		}

		//removed file description
		private void ChangeSymbolTypeDescinVista()
		{
			int len = configService.SymbolSettings.RegisteredFileTypes.Count;
            ArrayList fileTypes = new ArrayList(len);

			//re-intializes registered file types
			string[] types1 = resService.GetString("SymbolGrid.FileTypes").Split(new char[] { ','});
			configService.SymbolSettings.RegisteredFileTypes.Clear();
			for (int index = 0; index < types1.Length; index+=2)
			{
				configService.SymbolSettings.RegisteredFileTypes.Add(types1[index].ToString(),
					types1[index + 1].ToString());
				fileTypes.Add(types1[index + 1].ToString());
			}

			SymbolSettings symbolSettings = configService.SymbolSettings;
			symbolSettings.SymbolList.TableName = "Symbols";

			//Read typelist.file data from DeviceConfig.DLL and insert it into a hashtable
			XmlDocument DeviceXDoc = Utils.GetXmlFromAssembly(Utils.GetCommonAppDataPath() + "DeviceConfig.dll");
			if(DeviceXDoc == null)
			{
				throw new FileCorruptedException();
			}
			Hashtable hashTable = new Hashtable();
            string xpath3 = "/Configuration/Symbols/SymbolHandlers";
			XmlElement xmlname = (XmlElement) DeviceXDoc.SelectSingleNode(xpath3);
			XmlNodeList xmlnamenodes = xmlname.SelectNodes("add");
			foreach (XmlElement xmlnodes in xmlnamenodes)
			{
				object checkStr = xmlnodes.GetAttribute("filePath");
				object checkStr1 = xmlnodes.GetAttribute("type");
				hashTable.Add(checkStr.ToString(), checkStr1.ToString());
			}

			//For taking care of any architecture in old npsc
			if ( fsttimeflginvista == false )
			{
				// First pass: each Extensions add element, in document order, looks up its type
				// attribute among the SymbolHandlers filePaths, and the number found becomes the
				// id in the next KeyVal slot. So slot n follows the nth extension, not any row's
				// name.
				fsttimeflginvista = true;
				int match = -1;
				string xpath1 = "/Configuration/Symbols/Extensions";
				XmlDocument DeviceXDoc1 = Utils.GetXmlFromAssembly(Utils.GetCommonAppDataPath() + "DeviceConfig.dll");
				if(DeviceXDoc1 == null)
				{
					throw new FileCorruptedException();
				}
				XmlElement xmlname1 = (XmlElement) DeviceXDoc1.SelectSingleNode(xpath1);
				XmlNodeList xmlnamenodes1 = xmlname1.SelectNodes("add");
				int count = 0;
				foreach (XmlElement xmlnodes in xmlnamenodes1)
				{
					object checkStr = xmlnodes.GetAttribute("type");
					match = int.Parse(GetNonNull(hashTable[checkStr.ToString()],typeof(string)).ToString());
					if (match == -1)
					{
						match = 0;
					}
					KeyVal[count]  = match;
					count++;
				}
				types1.CopyTo(OldFileTypesinvista, 0);
			}
			else
			{
				//If no changes in wordfile then we dont need to do this as wordfile and alphona are already set to 08 and 12
				if (symbolSettings.SymbolList.Rows.Count > 9)
				{
					// Matches rows the same way as the later passes of ChangeSymbolTypeDesc, but
					// against OldFileTypesinvista.
					for (int index = 9; index < symbolSettings.SymbolList.Rows.Count; index++)
					{
						DataRow dr = symbolSettings.SymbolList.Rows[index];
						string value = dr[2].ToString();
						int match = -1;
						for (int p = 0; p < OldFileTypesinvista.Length; p+=2)
						{
							if (value.Equals(OldFileTypesinvista[p + 1]))
							{
								match = int.Parse(OldFileTypesinvista[p]);
								break;
							}
						}
						//If not there search in max list
						if (match == -1)
						{
							string[] types2 = resService.GetString("SymbolGrid.TotalFileTypes").Split(new char[] { ',' });
							for (int j = 0; j < types2.Length; j += 2)
							{
								if (value.Equals(types2[j + 1]))
								{
									match = int.Parse(types2[j]);
									break;
								}
							}
						}
						if (match == -1)
						{
							match = 0;
						}
						KeyVal[index] = match;
					}
				}
				types1.CopyTo(OldFileTypesinvista, 0);
			}

			for (int index = 0; index < symbolSettings.SymbolList.Rows.Count; index++)
			{
				DataRow dr = symbolSettings.SymbolList.Rows[index];
				for (int i2 = 0; i2 < types1.Length; i2+=2)
				{
					if (KeyVal[index] == int.Parse(types1[i2]))
					{
						dr[2] = types1[i2 + 1].ToString();
						break;
					}
				}
			}
		}

		private void treeViewOptions_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Apps)
			{
				if (treeViewOptions.SelectedNode.Tag.ToString() == "Devices")
				{
					treeViewOptions.ContextMenu = mService.TreeContextMenu;
				}
				else
				{
					treeViewOptions.ContextMenu = null;
				}
			}
			return;
		}

		/// <summary>
		/// LockConfigurator
		/// </summary>
		private void LockApplication()
		{
			try
			{
				Zallanex.Windows.Forms.Locked.IsLocked = true;
				devices1.LockDevices();
                default1.LockDefaultDevices();
                dynamic1.LockDevicesWithoutAlias();
				treeViewOptions.ContextMenu = null;
				devices1.listViewDevices.SetReadOnlyMode();
                options1.optionsServerShutdown1.LockOptionsServerShutdown();
                options1.optionsFeatures1.LockOptionsFeatures();
                diagnostic1.diagnosticLogTrace1.LockDiagnosticLogTrace();
                diagnostic1.diagnosticServerMode1.LockDiagnosticServerMode();
                plcsettings1.plcDynamicConsistency1.LockPLCDynamicConsistency();
				plcsettings1.plcProjectFilesOptions1.LockPLCProjectFilesOptions();
                simulation1.LockSimulation();
                communication1.LockCommunication();
                symbols1.LockSymbols();
                deadband1.LockDeadband();

				((CommandBarItem) mService.GetMenu("Edit")).IsEnabled = false;
				((CommandBarItem) this.mService["Copy"]).IsEnabled = false;
				((CommandBarItem) this.mService["Paste"]).IsEnabled = false;
				((CommandBarItem) this.mService["Delete"]).IsEnabled = false;
				((CommandBarItem) this.mService["NewDeviceAlias"]).IsEnabled = false;
				((CommandBarItem) this.mService["OpenArchive"]).IsEnabled = false;
				((CommandBarItem) mService["SaveConfig"]).IsEnabled = false;

				((CommandBarItem) mService["DeadBandNewGridEntry"]).IsEnabled = false;
				((CommandBarItem) mService["DeadBandDeleteGridEntry"]).IsEnabled = false;
				((CommandBarItem) mService["SymbolNewGridEntry"]).IsEnabled = false;
				((CommandBarItem) mService["SymbolDeleteGridEntry"]).IsEnabled = false;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
		}

        private void pictureWellezo_Click(object sender, EventArgs e)
        {
        }
	}
}
