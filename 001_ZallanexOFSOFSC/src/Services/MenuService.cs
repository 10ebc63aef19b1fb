/*
 * Builds the application's main menu bar, toolbar and several context menus from localized strings
 * and bitmaps, and keeps each button, submenu and context menu in one hashtable under a string key
 * so callers can reach them by name. The constructor gets the resource and configuration services
 * from the service manager, subscribes to culture changes, then builds every menu; InitializeMenus
 * reads both services, so they must be fetched first. Many button objects are shared: one instance
 * is added to the main menu, some context menus and the toolbar, so CultureChanged sets each text
 * once on that object and icons, shortcuts and order stay as built.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;

namespace Zallanex.OFS.OFSC.Services
{
	/// <summary>
	/// Menu Service Service
	/// </summary>
	public class MenuService : AbstractService,IStatusUpdate
	{
		#region Interface
		/// <summary>
		/// Maps names to menu items: fixed keys such as "File", "Copy" or "TreeContextMenu", plus
		/// "Culture0", "Culture1", and so on for the language buttons; the numeric suffix keeps
		/// those apart from the "Culture" submenu key.
		/// </summary>
		private Hashtable menus;
		/// <summary>
		/// Hashtable returns null for an unknown name, so this returns null rather than throwing; a
		/// stored item that is not a CommandBarButton makes the cast throw, so submenu keys such as
		/// "File" or "Print" belong with GetMenu.
		/// </summary>
		public CommandBarButton this [ string menuName ]
		{
			get
			{ 
				return (CommandBarButton)this.menus[menuName];
			}
		}

		/// <summary>
		/// Same lookup as the indexer but cast to CommandBarMenu, for keys that AddMenu produced;
		/// unknown names give null.
		/// </summary>
		public CommandBarMenu GetMenu(string name)
		{
			return (CommandBarMenu)this.menus[name];
		}

		public void GetAddinTree()
		{
			
		}

		#endregion

		private IResourceService resService;
		private Zallanex.OFS.OFSC.Services.Configuration.MultiConfigService configService;

		#region Constructors
		/// <summary>
		/// Order matters: both services must be set before InitializeMenus calls GetString,
		/// GetBitmap and GetSupportedLanguages on them.
		/// </summary>
		public MenuService():base()
		{
			this.resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
			this.configService = (Zallanex.OFS.OFSC.Services.Configuration.MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
			// CultureChanged looks up fixed keys without null checks, so it relies on
			// InitializeMenus having filled the map, which happens on the next line.
			this.resService.CultureChanged+=new EventHandler(this.CultureChanged);
			this.InitializeMenus();
		}
		#endregion

		#region Initialize Menus

		public void Update()
		{
            
		}

		/// <summary>
		/// The five context-menu properties read entries created in InitializeMenus, so after
		/// construction they are non-null unless the map was cleared or replaced.
		/// </summary>
		public CommandBarContextMenu SymbolGridContextMenu
		{
			get
			{
					return (CommandBarContextMenu)this.menus["SymbolGridContextMenu"];
			}
		}
		public CommandBarContextMenu DeadBandGridContextMenu
		{
			get
			{
					return (CommandBarContextMenu)this.menus["DeadBandGridContextMenu"];

			}
		}
		public CommandBarContextMenu TreeContextMenu
		{
			get
			{
					return (CommandBarContextMenu)this.menus["TreeContextMenu"];
			}
		}
		public CommandBarContextMenu DeviceContextMenu
		{
			get
			{
					return (CommandBarContextMenu)this.menus["DeviceContextMenu"];
			}
		}
        public CommandBarContextMenu DeviceViewContextMenu
        {
            get
            {
                    return (CommandBarContextMenu)this.menus["DeviceViewContextMenu"];
            }
        }
		#region Add-In Tree Menus
		#endregion
		/// <summary>
		/// Created at field initialization, before the constructor body runs, so both CommandBar
		/// instances built in InitializeMenus can be bound to this manager.
		/// </summary>
		private CommandBarManager menuManager = new CommandBarManager();
		private CommandBar toolBarMenu; 
		public CommandBar ToolBar
		{
			get
			{
				return this.toolBarMenu;
			}
		}
		private CommandBar mainMenu;
		private Panel panel1;
		public CommandBar MainMenuBar 
		{
			get
			{
				return this.mainMenu;
			}
		}
        public CommandBarManager MenuManager
        {
            get
            {
                return this.menuManager;
            }
        }
		/// <summary>
		/// Can be run more than once: existing bars and the map are reused and emptied instead of
		/// replaced, so references handed out through MainMenuBar, ToolBar and MenuManager keep
		/// pointing at the live objects.
		/// </summary>
		private void  InitializeMenus()
		{
			#region Panel
			this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();

			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(968, 32);
            this.panel1.BackColor = System.Drawing.SystemColors.ControlText;
			
			#endregion
			
			#region Menu Bars

			if(this.mainMenu == null) 
			{
				this.mainMenu = new CommandBar(this.menuManager,CommandBarStyle.Menu);
			}
			if(this.toolBarMenu == null)
			{
				this.toolBarMenu = new CommandBar(this.menuManager,CommandBarStyle.ToolBar);
			}
			// First call creates the map; later calls clear it so stale entries such as "Culture3"
			// from a longer language list do not survive a rebuild.
			if(this.menus == null) 
			{
				this.menus = new Hashtable();
			}
			else
			{
				this.menus.Clear();
			}
			// Without clearing, a second build would append a duplicate File, Edit and View menu
			// and repeat every toolbar button.
			this.mainMenu.Items.Clear();
			this.toolBarMenu.Items.Clear();
			#endregion

			#region Main Menu
			CommandBarMenu menu;
            
			// Built on its own instead of via AddButton because the same instance is placed in the
			// File menu, the tree, device and device-view context menus and the toolbar; Ctrl+N is
			// its shortcut.
			CommandBarButton newDeviceAlias = new CommandBarButton(this.resService.GetBitmap("Icons.16x16.New"),this.resService.GetString("MainMenu.File.NewDeviceAlias"),null,Keys.Control | Keys.N);
			this.menus["NewDeviceAlias"] = newDeviceAlias;
            
			#region File Menu
            
			menu = this.mainMenu.Items.AddMenu(this.resService.GetString("MainMenu.File"));
            this.menus["File"] = menu;
			menu.Items.Add(newDeviceAlias);
            // AddButton returns the new button, which is stored so the toolbar and CultureChanged
            // can find it later by key.
            this.menus["OpenArchive"] = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.OpenArchive"),this.resService.GetString("MainMenu.File.OpenArchive"),null,Keys.O | 
                Keys.Control
                );
            menu.Items.AddSeparator();
            this.menus["SaveArchiveAs"] = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.SaveAs"), this.resService.GetString("MainMenu.File.SaveArchiveAs"),null,
                Keys.Shift
                | Keys.Control
                | Keys.S);
            this.menus["SaveConfig"] = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.Save2"), this.resService.GetString("MainMenu.Configuration.SaveConfiguration"), null, Keys.S | Keys.Control );
            menu.Items.AddSeparator();
            this.menus["PrintPreview"] = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.Preview"), this.resService.GetString("MainMenu.File.PrintPreview"), null);

            // Print is a submenu holding two buttons; the submenu itself, not a single button, is
            // what the toolbar receives further down.
            CommandBarMenu printSubMenu = menu.Items.AddMenu(this.resService.GetBitmap("Icons.16x16.Print"), this.resService.GetString("MainMenu.File.Print"));
            this.menus["Print"] = printSubMenu;
            this.menus["PrintToPrinter"] = printSubMenu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.Print"), this.resService.GetString("MainMenu.File.PrintToPrinter"), null, Keys.P | Keys.Control);
            this.menus["PrintToFile"] = printSubMenu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.PrintFile"),this.resService.GetString("MainMenu.File.PrintToFile"), null, Keys.R | Keys.Control );
			
            menu.Items.AddSeparator();
			this.menus["Exit"] = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.Stop"),this.resService.GetString("MainMenu.File.Exit"), null);

			#endregion

			#region Edit Menu

			menu = this.mainMenu.Items.AddMenu(this.resService.GetString("MainMenu.Edit"));
            this.menus["Edit"] = menu;
			this.menus["Copy"] = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.Copy"),this.resService.GetString("MainMenu.Edit.Copy"),null,
				Keys.Control | Keys.C);
			this.menus["Paste"] = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.Paste"),this.resService.GetString("MainMenu.Edit.Paste"), null,
                Keys.Control | Keys.V);
			menu.Items.AddSeparator();
			this.menus["Delete"] = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.Delete"),this.resService.GetString("MainMenu.Edit.Delete"),null,
				Keys.Delete
				);
			this.menus["Rename"] = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.Rename"),this.resService.GetString("MainMenu.Edit.Rename"),null,Keys.F2);
            
			#endregion
            
			#region View Menu

			menu = this.mainMenu.Items.AddMenu(this.resService.GetBitmap("Icons.16x16.View"),this.resService.GetString("MainMenu.View"));
            this.menus["View"] = menu;
            CommandBarButton largeIcons = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.LargeIcons"),this.resService.GetString("MainMenu.View.LargeIcons"), null);
            this.menus["LargeIcons"] =  largeIcons;
            CommandBarButton smallIcons = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.SmallIcons"),this.resService.GetString("MainMenu.View.SmallIcons"), null);
            this.menus["SmallIcons"] =  smallIcons;
            CommandBarButton listIcons = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.List"),this.resService.GetString("MainMenu.View.List"), null);
            this.menus["List"] =  listIcons;
            CommandBarButton detail = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.Details"),this.resService.GetString("MainMenu.View.Details"), null);
            this.menus["Details"] =  detail;

            // Each view button carries the matching System.Windows.Forms.View value in Tag, so a
            // click handler can read the view mode from the sender instead of comparing texts.
            largeIcons.Tag = View.LargeIcon;
            smallIcons.Tag = View.SmallIcon;
            listIcons.Tag = View.List;
            detail.Tag = View.Details;
			
			#endregion

			#region Settings Menu

			menu = this.mainMenu.Items.AddMenu(this.resService.GetBitmap("Icons.16x16.Settings"),this.resService.GetString("MainMenu.Settings"));
            this.menus["Settings"] = menu;
            CommandBarMenu culture = menu.Items.AddMenu(this.resService.GetBitmap("Icons.16x16.Culture"),this.resService.GetString("MainMenu.Settings.Culture"));
            this.menus["Culture"] =  culture;
			
            // Each entry's value becomes the button text and its key becomes the Tag; for example
            // two entries give keys "Culture0" and "Culture1" in collection order. An empty
            // collection leaves the Culture submenu with no items. These texts come from
            // configuration, not resources, so CultureChanged does not touch them.
            NameValueCollection coll = this.configService.GetSupportedLanguages();
			for(int i = 0; i < coll.Count; i++)
			{
				this.menus["Culture"+i] = culture.Items.AddButton(this.resService.GetBitmap("Icons.16x16.Culture"),coll[i], null);
				((CommandBarButton)this.menus["Culture"+i]).Tag = coll.GetKey(i);
			}
            
			#endregion

			#region Help Menu

			menu = this.mainMenu.Items.AddMenu(this.resService.GetString("MainMenu.Help"));
            this.menus["Help"] = menu;
            this.menus["Contents"] = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.HelpContents"), this.resService.GetString("MainMenu.Help.Contents"), null,
                Keys.F1
                
                );
            this.menus["Index"] = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.HelpIndex"),this.resService.GetString("MainMenu.Help.Index"), null);
            this.menus["Search"] = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.HelpSearch"),this.resService.GetString("MainMenu.Help.Search"), null);
			menu.Items.AddSeparator();
            this.menus["About"] = menu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.Information"),this.resService.GetString("MainMenu.Help.About"), null);
            
			#endregion
            
			#endregion

			#region Tree Context Menu

			CommandBarContextMenu contextMenu;
			// Chained assignment stores the new context menu in the map and keeps a local
			// reference for adding items; the same local is reassigned for each later context
			// menu.
			this.menus["TreeContextMenu"] = contextMenu = new CommandBarContextMenu();

			contextMenu.Items.Add(newDeviceAlias);
            
			#endregion

			#region Device Context Menu

			this.menus["DeviceContextMenu"] = contextMenu = new CommandBarContextMenu();
            
			contextMenu.Items.Add(newDeviceAlias);
			// Copy, Paste, Delete and Rename are fetched from the map, so this block must run
			// after the Edit menu section has stored them; a missing key would put a null item
			// into the menu.
			contextMenu.Items.Add((CommandBarItem)this.menus["Copy"]);
			contextMenu.Items.Add((CommandBarItem)this.menus["Paste"]);

			contextMenu.Items.AddSeparator();

			contextMenu.Items.Add((CommandBarItem)this.menus["Delete"]);
            contextMenu.Items.Add((CommandBarItem)this.menus["Rename"]);
            
			#endregion
            
			#region Device View Context Menu
			// Holds only the shared new-device button and Paste, separated by a separator.
			this.menus["DeviceViewContextMenu"] = contextMenu = new CommandBarContextMenu();

			contextMenu.Items.Add(newDeviceAlias);
			contextMenu.Items.AddSeparator();
			contextMenu.Items.Add((CommandBarItem)this.menus["Paste"]);

			#endregion

			#region Tool Bar
			
			// The toolbar reuses items already built for the main menu, so it must be filled after
			// the File, View and Help sections; its order here is the order shown.
			this.toolBarMenu.Items.Add(newDeviceAlias);
            
			this.toolBarMenu.Items.AddSeparator();
			this.toolBarMenu.Items.Add((CommandBarItem)this.menus["OpenArchive"]);
			this.toolBarMenu.Items.Add((CommandBarItem)this.menus["SaveArchiveAs"]);
			this.toolBarMenu.Items.Add((CommandBarItem)this.menus["PrintPreview"]);
			// Adds the Print submenu and, below, the View submenu as toolbar entries, so their
			// child buttons are reached from the toolbar as well.
			this.toolBarMenu.Items.Add((CommandBarItem)this.menus["Print"]);
            
			this.toolBarMenu.Items.AddSeparator();

            this.toolBarMenu.Items.Add((CommandBarItem)this.menus["SaveConfig"]);
            
			this.toolBarMenu.Items.Add((CommandBarItem)this.menus["View"]);
			this.toolBarMenu.Items.Add((CommandBarItem)this.menus["Contents"]);
            
			this.toolBarMenu.Items.AddSeparator();
            
			#endregion

			#region Dead Band Datagrid Menu
            
            // The dead-band and symbol grid menus each get their own New and Delete buttons with
            // identical texts but distinct keys, so handlers attached per key can tell which grid
            // was targeted.
            this.menus["DeadBandGridContextMenu"] = contextMenu = new CommandBarContextMenu();
            this.menus["DeadBandNewGridEntry"] = contextMenu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.New"),this.resService.GetString("ContextMenu.NewGridEntry"), null);
            contextMenu.Items.AddSeparator();
			this.menus["DeadBandDeleteGridEntry"] = contextMenu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.Delete"),this.resService.GetString("ContextMenu.DeleteGridEntry"), null);
            
			#endregion

			#region Symbols Datagrid Menu
			
            this.menus["SymbolGridContextMenu"] = contextMenu = new CommandBarContextMenu();
            this.menus["SymbolNewGridEntry"] = contextMenu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.New"),this.resService.GetString("ContextMenu.NewGridEntry"), null);
            contextMenu.Items.AddSeparator();
            this.menus["SymbolDeleteGridEntry"] = contextMenu.Items.AddButton(this.resService.GetBitmap("Icons.16x16.Delete"),this.resService.GetString("ContextMenu.DeleteGridEntry"), null);
            
			#endregion
		}
		#endregion
        
		#region Event Handling
		/// <summary>
		/// Reassigns only the Text of each stored item from the resource service, leaving icons,
		/// shortcuts, tags and order untouched; for example after a switch, menus["Copy"] shows
		/// GetString("MainMenu.Edit.Copy") for the new culture everywhere that button appears.
		/// Context menus carry no text and the Culture0..N buttons keep their configured names.
		/// Every key read here must exist: a missing one yields null and the Text assignment throws
		/// NullReferenceException.
		/// </summary>
		private  void CultureChanged(object sender,EventArgs e)
		{
			((CommandBarButton)this.menus["NewDeviceAlias"]).Text = resService.GetString("MainMenu.File.NewDeviceAlias");
            ((CommandBarButton)this.menus["OpenArchive"]).Text = this.resService.GetString("MainMenu.File.OpenArchive");
            ((CommandBarButton)this.menus["SaveConfig"]).Text = this.resService.GetString("MainMenu.Configuration.SaveConfiguration");
			((CommandBarButton)this.menus["SaveArchiveAs"]).Text = resService.GetString("MainMenu.File.SaveArchiveAs");
            ((CommandBarMenu)this.menus["File"]).Text = this.resService.GetString("MainMenu.File");
            ((CommandBarButton)this.menus["PrintPreview"]).Text = this.resService.GetString("MainMenu.File.PrintPreview");
            ((CommandBarMenu)this.menus["Print"]).Text = this.resService.GetString("MainMenu.File.Print");
            ((CommandBarButton)this.menus["PrintToPrinter"]).Text = this.resService.GetString("MainMenu.File.PrintToPrinter");
			((CommandBarButton)this.menus["PrintToFile"]).Text = this.resService.GetString("MainMenu.File.PrintToFile");			
			((CommandBarButton)this.menus["Exit"]).Text = this.resService.GetString("MainMenu.File.Exit");
            ((CommandBarMenu)this.menus["Edit"]).Text = this.resService.GetString("MainMenu.Edit");
            ((CommandBarButton)this.menus["Copy"]).Text = this.resService.GetString("MainMenu.Edit.Copy");
            ((CommandBarButton)this.menus["Paste"]).Text = this.resService.GetString("MainMenu.Edit.Paste");
			((CommandBarButton)this.menus["Delete"]).Text = this.resService.GetString("MainMenu.Edit.Delete");
            ((CommandBarMenu)this.menus["View"]).Text = this.resService.GetString("MainMenu.View");
            ((CommandBarButton)this.menus["LargeIcons"]).Text = this.resService.GetString("MainMenu.View.LargeIcons");
            ((CommandBarButton)this.menus["SmallIcons"]).Text = this.resService.GetString("MainMenu.View.SmallIcons");
            ((CommandBarButton)this.menus["List"]).Text = this.resService.GetString("MainMenu.View.List");
            ((CommandBarButton)this.menus["Details"]).Text = this.resService.GetString("MainMenu.View.Details");
            ((CommandBarMenu)this.menus["Settings"]).Text = this.resService.GetString("MainMenu.Settings");
            ((CommandBarMenu)this.menus["Culture"]).Text = this.resService.GetString("MainMenu.Settings.Culture");
            ((CommandBarMenu)this.menus["Help"]).Text = this.resService.GetString("MainMenu.Help");
            ((CommandBarButton)this.menus["Contents"]).Text = this.resService.GetString("MainMenu.Help.Contents");
            ((CommandBarButton)this.menus["Index"]).Text = this.resService.GetString("MainMenu.Help.Index");
            ((CommandBarButton)this.menus["Search"]).Text = this.resService.GetString("MainMenu.Help.Search");
            ((CommandBarButton)this.menus["About"]).Text = this.resService.GetString("MainMenu.Help.About"); 
			((CommandBarButton)this.menus["Rename"]).Text = resService.GetString("MainMenu.Edit.Rename");
			((CommandBarButton)this.menus["DeadBandNewGridEntry"]).Text = resService.GetString("ContextMenu.NewGridEntry");
			((CommandBarButton)this.menus["DeadBandDeleteGridEntry"]).Text = resService.GetString("ContextMenu.DeleteGridEntry");
			((CommandBarButton)this.menus["SymbolNewGridEntry"]).Text = resService.GetString("ContextMenu.NewGridEntry");
			((CommandBarButton)this.menus["SymbolDeleteGridEntry"]).Text = resService.GetString("ContextMenu.DeleteGridEntry");
		}
		#endregion
	}
}
