/*
 * Looks up UI strings and images by name from .resources files in a configured resource directory.
 * Default tables are read in the constructor; language tables come from LoadResources (language
 * from the multi-config service) or LoadResourcesInitial (from registry or XML config), trying the
 * full culture name and then the part before the hyphen. Each lookup checks the language table,
 * then the default table. InitializeService subscribes ReLoad to configuration changes: a changed
 * UI.Language reloads the language tables, and every property change raises CultureChanged.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.IO;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Win32;
using Zallanex.OFS.OFSC.Win32.Enums;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Components;
namespace  Zallanex.OFS.OFSC.Services.Resource 
{	
	public class ResResourceService : AbstractService, IResourceService
	{
		private const string errorString = "Error";
		private const string infoString = "Info";

		/// <summary>
		/// File stems: default files are Stem.resources, language files
		/// Stem.&lt;language&gt;.resources, e.g. StringResources.fr.resources.
		/// </summary>
		private static readonly string stringResources ="StringResources";
        private static readonly string imageResources="BitmapResources";
		private static string languageProperty = "UI.Language"; 
        private static string resourceDirectory= string.Empty;
        private static string resourceDirectoryPath="ResourceDirectory";
		private Hashtable defaultStrings;
		private Hashtable defaultImages;
		private Hashtable languageStrings;
		private Hashtable languageImages;

		private event EventHandler cultureChanged;
		public event EventHandler CultureChanged
		{
			add { cultureChanged += value; }
			remove { cultureChanged -= value; }
		}
        /// <summary>
        /// Runs once before the type is first used, so MultiConfigService must already be
        /// registered; the directory read here gets a trailing separator.
        /// </summary>
        static ResResourceService()
        {
           
            MultiConfigService service = (MultiConfigService)ServiceManager.Services.GetService(typeof(MultiConfigService));
            resourceDirectory = service.GetCoreProperty(resourceDirectoryPath, ".\\Resources") + System.IO.Path.DirectorySeparatorChar;
           
        }
		public ResResourceService()
		{
            // A missing default file leaves its table null, so lookups rely on the language table
            // alone; see Load for the other effects of a missing file.
            defaultStrings = Load(Core.Utils.GetCurrentFolder() + resourceDirectory + System.IO.Path.DirectorySeparatorChar + stringResources +".resources");
            defaultImages = Load(Core.Utils.GetCurrentFolder() + resourceDirectory + System.IO.Path.DirectorySeparatorChar + imageResources +".resources");
		}

		/// <summary>
		/// Language entries shadow defaults; a name in neither table gives string.Empty, never
		/// null.
		/// </summary>
		public string GetString(string name)
		{
			if (languageStrings != null && languageStrings[name] != null)
				return languageStrings[name].ToString();
			if (defaultStrings != null && defaultStrings[name] != null)
				return defaultStrings[name].ToString();
			return string.Empty;
		}

		/// <summary>
		/// Only names starting with "Error" or "Info" are parsed. Their text must hold "##"
		/// splitting the title from the body, for example "Title##Body" gives the title "Title" and
		/// the text "Body". Without "##", the generic title and help text are kept.
		/// </summary>
		public ToolTipInfo GetToolTipInfo(string name)
		{
			string s = GetString(name);
			ToolTipInfo info = new ToolTipInfo();
			info.Title = "OFS Config";
			info.ToolTipIcon = TooltipIcon.Info;
			info.Text = "Press F1 for help !!";
			if (name.StartsWith(errorString))
			{
				info.ToolTipIcon = TooltipIcon.Error;
			}
			else if (name.StartsWith(infoString))
			{
				info.ToolTipIcon = TooltipIcon.Info;
			}
			else
			{
				return info;
			}
			
			// Only the first "##" splits: "A##B##C" gives title "A" and text "B##C".
			int splitpoint = s.IndexOf("##");
			if (splitpoint < 0)
			{
				return info;
			}
            info.Title = s.Substring(0,splitpoint);
			info.Text = s.Substring(splitpoint+2);
			return info;
		}
		/// <summary>
		/// Returns null when neither table holds the name.
		/// </summary>
		public object GetImage(string name)
		{
			object obj = null;
			if (languageImages != null && languageImages[name] != null)
				obj = languageImages[name];
			else if (defaultImages != null && defaultImages[name] != null)
				obj = defaultImages[name];
			return obj;
		}
		public Icon GetIcon(string iconName)
		{
			object icon = GetImage(iconName);
			if (icon == null)
			{
				return null;
			}
			// Entries may be Icon or Bitmap; any other type fails the Bitmap cast with
			// InvalidCastException.
			if (icon is Icon)
			{
				return (Icon)icon;
			}
			else
			{
				return Icon.FromHandle(((Bitmap)icon).GetHicon());
			}
		}
		public Bitmap GetBitmap(string name)
		{
			// A missing name gives null; an Icon entry throws InvalidCastException.
			return (Bitmap)GetImage(name);
		}
		public void LoadResources()
		{
            MultiConfigService service = (MultiConfigService)ServiceManager.Services.GetService(typeof(MultiConfigService));
			string language = service.CurrentLanguage;
			try
			{
				// A rejected culture name falls back to its neutral part, e.g. "fr-XX" to "fr"; if
				// that fails too the thread culture stays unchanged.
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
			}
			catch (Exception)
			{
				try
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(language.Split('-')[0]);
				}
				catch (Exception)
				{
				}
			}
			// The neutral file is tried only when the full-name file is missing and the name has a
			// hyphen after its first character, e.g. "de-CH" then "de".
			languageStrings = Load(stringResources, language);
			if (languageStrings == null && language.IndexOf('-') > 0)
			{
				languageStrings = Load(stringResources, language.Split('-')[0]);
			}
			languageImages = Load(imageResources, language);
			if (languageImages == null && language.IndexOf('-') > 0)
			{
				languageImages = Load(imageResources, language.Split('-')[0]);
			}
		}

		public void LoadResourcesInitial()
		{
			string language=null;
			
			// When StartUp.IsVista is false and the registry check passes, SourceAlias picks the
			// registry language below 334 and the XML config language otherwise; all other paths
			// use the XML config language.
			if (!StartUp.IsVista)
			{
			    RegistryConfigService registryService = new RegistryConfigService();
                if (registryService.CheckRegistryPresent())
                {
                    // int.Parse throws FormatException on a non-numeric value, and nothing here
                    // catches it.
                    int sourceAlias = int.Parse(RegistryConfigService.GetRegistryKey("SOFTWARE\\Zallanex Automation\\OFSOpen\\OFSconf.exe", "SourceAlias", 334).ToString());

                    if (sourceAlias < 334)
                    {
                        language = RegistryConfigService.LangKey;
                    }
                    else
                    {
                        language = XmlConfigService.CurrentLanguage;
                    }
                }
                else
                {
                    language = XmlConfigService.CurrentLanguage;
                }
			}
            else
            {
                language = XmlConfigService.CurrentLanguage;
            }
			// From here the steps match LoadResources.
			try
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
			}
			catch (Exception)
			{
				try
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(language.Split('-')[0]);
				}
				catch (Exception)
				{
				}
			}
			languageStrings = Load(stringResources, language);
			if (languageStrings == null && language.IndexOf('-') > 0)
			{
				languageStrings = Load(stringResources, language.Split('-')[0]);
			}
			languageImages = Load(imageResources, language);
			if (languageImages == null && language.IndexOf('-') > 0)
			{
				languageImages = Load(imageResources, language.Split('-')[0]);
			}
		}
		public void ReLoad(object sender, PropertyEventArgs e)
		{
			// Only a changed UI.Language value reloads, but CultureChanged is raised for every
			// property change.
			if (e.Key == languageProperty && e.OldValue != e.NewValue)
			{
				LoadResources();
			}
			OnCultureChanged(this);
		}

		public override void InitializeService()
		{
			base.InitializeService();
            MultiConfigService service = (MultiConfigService)ServiceManager.Services.GetService(typeof(MultiConfigService));
			// Subscribing before the first load means later language changes reach ReLoad.
			service.PropertyChanged += new PropertyEventHandler(ReLoad);
			LoadResources();
		}

		private Hashtable Load(string name, string language)
		{
            return Load(Core.Utils.GetCurrentFolder() + resourceDirectory + System.IO.Path.DirectorySeparatorChar+ name + "." + language + ".resources");
		}
		private Hashtable Load(string fileName)
		{
			// Copies every entry of the file into a new Hashtable; an absent file returns null
			// and, if the configured language is "ge" or "fr", shows a message and sets it to
			// "en".
			if (File.Exists(fileName))
			{
				Hashtable table = new Hashtable();

				ResourceReader reader = new ResourceReader(fileName);

				foreach (DictionaryEntry entry in reader)
				{
					table.Add(entry.Key, entry.Value);
				}
				reader.Close();
				return table;
			}
            else
            {
                MultiConfigService service = (MultiConfigService)ServiceManager.Services.GetService(typeof(MultiConfigService));
                string language  = service.CurrentLanguage;
                if(language == "ge")
                {
                    MessageBox.Show(" German Resource file is corrupted. Loading in English");
                    service.CurrentLanguage = "en";
                }
                if (language == "fr")
                {
                    MessageBox.Show(" French Resource file is corrupted. Loading in English");
                    service.CurrentLanguage = "en";
                }
                return null;
            }
		}
		protected void OnCultureChanged(object sender)
		{
			// With no subscribers nothing is raised; handlers receive this service as sender.
			if (cultureChanged != null)
			{
				cultureChanged(sender, new EventArgs());
			}
		}
	}
}
