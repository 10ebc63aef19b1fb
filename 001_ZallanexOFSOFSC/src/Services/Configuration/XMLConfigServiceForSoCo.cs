/*
 * Configuration service variant whose constructor sets both static language settings to "en". It
 * saves the document built by GetXMLDocument to a given path as indented XML.
 */
using System.Xml;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;
using System.Windows.Forms;


namespace Zallanex.OFS.OFSC.Services.Configuration
{
	public class XMLConfigServiceForSoCo:XmlConfigService 
	{
		public XMLConfigServiceForSoCo() : base()
		{
            XmlConfigService.CurrentLanguage = "en";
            XmlConfigService.LastLanguage = "en";
        }

		/// <summary>
		/// Returns true once the document is written and false on an IOException; other exceptions
		/// are not caught.
		/// </summary>
		public static bool SaveConfiguration(IConfigService activeConfig,string path,int num)
		{
			MultiConfigService configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
			XmlDocument doc = XmlConfigService.GetXMLDocument(activeConfig);
			
			try
			{
				doc = XmlConfigService.GetXMLDocument(activeConfig);

				#region TIR WSREQ010446:[Security] Remove obsolete method XmlTextWriter
				XmlTextWriter writer = new XmlTextWriter(path, null);

				writer.Formatting = Formatting.Indented;
				doc.Save(writer);
				writer.Flush();
				writer.Close();
				#endregion
			}
			catch (System.IO.IOException)
			{
				return false;
			}
			return true;
		}
	}
}
