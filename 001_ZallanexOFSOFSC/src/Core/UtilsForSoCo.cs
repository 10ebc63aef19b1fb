/*
 * Builds the shared application-data path as the machine's CommonApplicationData folder, a
 * separator, a fixed nested subfolder and a trailing separator, so a file name can be appended
 * directly.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Zallanex.OFS.OFSC.Core
{
	public class UtilsForSoCo
	{		
		public UtilsForSoCo()
		{
		}
		/// <summary>
		/// Get the data path of OFS
		/// </summary>
        public static string GetCommonAppDataPathOFSForSoCo()
        {
            string str = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData).ToString();

			string str2 = str + Path.DirectorySeparatorChar + "Zallanex Electric\\OFS\\3.40.0.0"
				+ Path.DirectorySeparatorChar;
			
			return str2;
        }		
	}
}
