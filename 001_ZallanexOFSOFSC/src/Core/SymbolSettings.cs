/*
 * Holds symbol-file settings: a table of extension rows (index, extension, type text), a map from
 * numeric symbol type to file path, and a default directory, and converts them to and from an XML
 * element. FromXmlElement fills the type map from SymbolHandlers and records the Extensions
 * entries. It then rebuilds the table through DefaultSymbolTableFile with 10, 11 or 12 rows, where
 * the first ten rows are a fixed set and any extra rows come from the loaded entries at positions
 * 10 and 11. ToXmlElement writes the table and map back in the same layout. ArchiveSymbolTableFile
 * rebuilds the table when the version given earlier through VersionNumber is below 332, using
 * fields set by the last FromXmlElement call.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using Zallanex.OFS.OFSC.Core.CustomAttributes;
using System.Collections;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace Zallanex.OFS.OFSC.Core {
	/// <summary>
	/// This class defines Symbol file paths and type mappings along with symbols directory path. 
	/// </summary>
	public class SymbolSettings : IXmlConvertible {
		/// <summary>
		/// Column 0 holds the row index, column 1 the extension and column 2 the type text.
		/// </summary>
		private SymbolList extList;
		/// <summary>
		/// Each <see cref="SymbolTypeInfo"/> will be stored as type + symbol file pairs. 
		/// </summary>
		private NameValueCollection registeredFileTypes;
		private NameValueCollection registeredFileSymbol;
		private string directoryPath = string.Empty;
		/// <summary>
		/// The row limit. ExtensionLimit also copies it to the table's MaxRows, but
		/// DefaultSymbolTableFile and ArchiveSymbolTableFile assign this field directly, which
		/// leaves MaxRows unchanged.
		/// </summary>
		private int nbExtensions;
		/// <summary>
		/// The number of Extensions/add entries seen by the last FromXmlElement call.
		/// </summary>
		private int totalNbrSymType;
		/// <summary>
		/// The extension and type of the entry at zero-based position 9. The "11" and "12" pairs
		/// below hold positions 10 and 11.
		/// </summary>
		private string symExtString ;
		private string symTypeString ;
		private string symExtString11 ;
		private string symTypeString11 ;
		private string symExtString12 ;
		private string symTypeString12 ;
		/// <summary>
		/// FromXmlElement sizes both arrays to 15, so more than fifteen Extensions entries raise
		/// IndexOutOfRangeException there.
		/// </summary>
		private string[] extData ;
		private string[] typeData ;
		private int nbOfExts;
		/// <summary>
		/// The version text from VersionNumber. It is null until that method runs, and in that case
		/// ArchiveSymbolTableFile does nothing.
		/// </summary>
		private string verNumber;

		public SymbolSettings() {
			extList = new SymbolList();
			registeredFileTypes = new NameValueCollection();
			registeredFileSymbol = new NameValueCollection();
			//Adding Event handlers to Extlist
			extList.RowChanging += new DataRowChangeEventHandler(this.extList_RowChanging);
			// The handlers are attached only to the table created here; a table assigned later
			// through the SymbolList setter does not get them.
			extList.RowChanged += new DataRowChangeEventHandler(this.extList_RowChanged);
		}

		private void  extList_RowChanging(object sender, System.Data.DataRowChangeEventArgs args)
		{

		}

		private void  extList_RowChanged(object sender, System.Data.DataRowChangeEventArgs args)
		{

		}



		/// <summary>
		/// ToXmlElement writes this value under the same "DefaultDirectory" key that is named here.
		/// </summary>
		[Persistable(true,XML="DefaultDirectory",Registry = "", DefaultValue ="")]
		public string DirectoryPath {
			get { return directoryPath; } 
			set { directoryPath = value; }
		}

		/// <summary>
		/// Gets or sets the symtbol extension row limit
		/// </summary>
		[Persistable(true,XML="NbExtensions",Registry = "", DefaultValue = 0)]
		public int ExtensionLimit {
			get {return nbExtensions; }
			// Keeps the table's MaxRows in step with the limit.
			set { nbExtensions= value;
				extList.MaxRows = nbExtensions;}
		}

		public SymbolList SymbolList {
			// Every read sets column 2's default to the SymbolName of the first registered type,
			// so new rows start with that type. With no registered types the default is left as it
			// was.
			get {
				ArrayList arraylist = this.RegisteredFileTypesArray;
				if(arraylist!= null && arraylist.Count>0 )
				{
					SymbolTypeInfo defaultsymbol = (SymbolTypeInfo)RegisteredFileTypesArray[0];
					if(defaultsymbol !=null )
						extList.Columns[2].DefaultValue = defaultsymbol.SymbolName;
				}
				return extList;
			}
			set{ 
				  extList = value;
				} }

		// Gets or sets the RegisterdFileType Collections.
		public NameValueCollection RegisteredFileTypes { get { return registeredFileTypes; } set { registeredFileTypes = value; } }

		// Gets or sets the RegisterdFileTypes Symbol Collections.
		public NameValueCollection RegisteredFileSymbol { get { return registeredFileSymbol; } set { registeredFileSymbol = value; } }

		// Gets the RegisterdFileTypes as ArrayList.
		public ArrayList RegisteredFileTypesArray {
			get {
				//Imporatnat we have to poutline info in the same order as it has been addede, so that the filters will be generated in order
				ArrayList stiArray = new ArrayList(registeredFileTypes.Count);
				for(int i = 0; i < registeredFileTypes.Count; i++) {
					SymbolTypeInfo sti = new SymbolTypeInfo(int.Parse(registeredFileTypes.Keys[i]), registeredFileTypes[i]);
					stiArray.Add(sti);
				}
				return stiArray;
			}
		}

		#region IXmlConvertible Members

		// Initializes a new instance of the <see cref="SymbolSettings"/> class based on XML file support.
		public object FromXmlElement(XmlElement xElement) {

			// Key/value child nodes are applied to this object's properties before the handler and
			// extension sections are read.
			NameValueCollection basicNodes =  Utils.GetParsedBasicNodes(xElement);
			Utils.SetObjectProperties(this, basicNodes);
			// If there is no SymbolHandlers child, this is null and the loop below throws
			// NullReferenceException.
			XmlElement symbolHandlers = (XmlElement) xElement.SelectSingleNode("SymbolHandlers");

			#region Initialize Symbols and their File Paths
			foreach(XmlElement curNode in symbolHandlers) {
				// GetAttribute returns an empty string, not null, for a missing attribute. The
				// null test therefore always passes, and a missing or non-numeric type is dropped
				// when int.Parse fails and the catch skips it.
				object type = curNode.GetAttribute("type");
				object path = curNode.GetAttribute("filePath");
				if(type != null && path != null) {
					try {
						//No need to add this to a different collection as .net stores the collections in the same 
						//order as per return
						int symTypeInfo = int.Parse((string)type);	//Check for this to be valid
						// NameValueCollection.Add appends rather than replaces. A repeated type,
						// or a second load into the same object, leaves that key's paths joined
						// with commas.
						registeredFileTypes.Add(symTypeInfo.ToString(), (string)path);
					}
					catch {
						continue;
					}
				}
			}
			#endregion

			#region Read Extensions based on which the dataset is initialized.
			// The path is relative, so only add elements under a direct Extensions child are read.
			XmlNodeList extensions = xElement.SelectNodes("Extensions/add");
			totalNbrSymType = 0;
			
			foreach (XmlElement extObj in extensions)
			{
				object extension = extObj.GetAttribute("ext");
				object symType = extObj.GetAttribute("type");
				// Only the entries at positions 9, 10 and 11 are kept. With 12 entries all three
				// pairs are filled; with 10 entries only the first is.
				if (totalNbrSymType == 9)
				{
					symExtString = (string)extension;
					symTypeString = (string)symType;
				}
				if (totalNbrSymType == 10)
				{
					symExtString11 = (string)extension;
					symTypeString11 = (string)symType;
				}
				if (totalNbrSymType == 11)
				{
					symExtString12 = (string)extension;
					symTypeString12 =(string)symType;
				}
				totalNbrSymType ++;
			}
			#endregion

			#region To read Extensions and Symbols
			 nbOfExts = 0;
			 extData = new string[15];
			 typeData = new string[15];
			foreach (XmlElement extObj in extensions)
			{
				object extension = extObj.GetAttribute("ext");
				object symType = extObj.GetAttribute("type");
				extData[nbOfExts] = (string)extension;
				typeData[nbOfExts] = (string)symType;
				nbOfExts ++;
			}

			// The row count depends only on how many entries there are and on whether the entries
			// at positions 10 and 11 reuse one of the ten fixed extensions. The comparisons are
			// case-sensitive, and the test on the first ten entries leads to the same call in both
			// of its branches. For example, 11 entries ending in "ABC" give 11 rows, the last
			// built from that entry, while 11 entries ending in "CSV" give 10 rows. Any count
			// other than 10, 11 or 12 gives 10 rows.
			if (nbOfExts == 10)
			{
				if (extData[0] == "XVM" && extData[1] == "STU" && extData[2] == "PRJ" && extData[3] == "FEF" && extData[4] == "SCY" && extData[5] == "CCN" && extData[6] == "FIS" && extData[7] == "CSV" && extData[8] == "TXT" && extData[9] == "XSY")
				{
					DefaultSymbolTableFile(10);
				}
				else
				{
					DefaultSymbolTableFile(10);
				}
			}
			else if (nbOfExts == 11)
			{
				if (extData[0] == "XVM" && extData[1] == "STU" && extData[2] == "PRJ" && extData[3] == "FEF" && extData[4] == "SCY" && extData[5] == "CCN" && extData[6] == "FIS" && extData[7] == "CSV" && extData[8] == "TXT" && extData[9] == "XSY")
				{
					if (extData[10] == "XVM" || extData[10] == "STU" || extData[10] == "PRJ" || extData[10] == "FEF" || extData[10] == "SCY" || extData[10] == "CCN" || extData[10] == "FIS" || extData[10] == "CSV" || extData[10] == "TXT" || extData[10] == "XSY")
					{
						DefaultSymbolTableFile(10);
					}
					else
					{
						DefaultSymbolTableFile(11);
					}
				}
				else
				{
					if (extData[10] == "XVM" || extData[10] == "STU" || extData[10] == "PRJ" || extData[10] == "FEF" || extData[10] == "SCY" || extData[10] == "CCN" || extData[10] == "FIS" || extData[10] == "CSV" || extData[10] == "TXT" || extData[10] == "XSY")
					{
						DefaultSymbolTableFile(10);
					}
					else
					{
						DefaultSymbolTableFile(11);
					}
				}
			}
			else if (nbOfExts == 12)
			{
				// With 12 entries the table grows to 12 rows only if neither extra extension is
				// one of the ten fixed ones. Otherwise it falls back to 10 rows and drops both
				// extras.
				if (extData[0] == "XVM" && extData[1] == "STU" && extData[2] == "PRJ" && extData[3] == "FEF" && extData[4] == "SCY" && extData[5] == "CCN" && extData[6] == "FIS" && extData[7] == "CSV" && extData[8] == "TXT" && extData[9] == "XSY")
				{
					if (extData[10] == "XVM" || extData[10] == "STU" || extData[10] == "PRJ" || extData[10] == "FEF" || extData[10] == "SCY" || extData[10] == "CCN" || extData[10] == "FIS" || extData[10] == "CSV" || extData[10] == "TXT" || extData[10] == "XSY")
					{
						DefaultSymbolTableFile(10);
					}
					else if (extData[11] == "XVM" || extData[11] == "STU" || extData[11] == "PRJ" || extData[11] == "FEF" || extData[11] == "SCY" || extData[11] == "CCN" || extData[11] == "FIS" || extData[11] == "CSV" || extData[11] == "TXT" || extData[11] == "XSY")
					{
						DefaultSymbolTableFile(10);
					}
					else
					{
						DefaultSymbolTableFile(12);
					}
				}
				else
				{
					if (extData[10] == "XVM" || extData[10] == "STU" || extData[10] == "PRJ" || extData[10] == "FEF" || extData[10] == "SCY" || extData[10] == "CCN" || extData[10] == "FIS" || extData[10] == "CSV" || extData[10] == "TXT" || extData[10] == "XSY")
					{
						DefaultSymbolTableFile(10);
					}
					else if (extData[11] == "XVM" || extData[11] == "STU" || extData[11] == "PRJ" || extData[11] == "FEF" || extData[11] == "SCY" || extData[11] == "CCN" || extData[11] == "FIS" || extData[11] == "CSV" || extData[11] == "TXT" || extData[11] == "XSY")
					{
						DefaultSymbolTableFile(10);
					}
					else
					{
						DefaultSymbolTableFile(12);
					}
				}
			}
			else
			{
				DefaultSymbolTableFile(10);
			}
			// The same object is returned, filled in place.
			return this;
			#endregion
		}

		// Produces the XML file support.
		public XmlElement ToXmlElement(XmlDocument xDoc) {

			// The layout is a Symbols element holding the DefaultDirectory and NbExtensions
			// key/value nodes, followed by Extensions and SymbolHandlers, each with one add
			// element per entry. This is the shape FromXmlElement reads.
			XmlElement symRootNode = xDoc.CreateElement("Symbols");
			XmlElement symbolSettingsNode = xDoc.CreateElement("Extensions");
			XmlElement symbolPathsNode = xDoc.CreateElement("SymbolHandlers");

			XmlElement node = (XmlElement)symRootNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			node.SetAttribute("key","DefaultDirectory");
			node.SetAttribute("value",DirectoryPath);
			XmlElement nbExtensionsNode = (XmlElement)symRootNode.AppendChild(Utils.GetDefaultXmlNode(xDoc));
			nbExtensionsNode.SetAttribute("key","NbExtensions");
			// NbExtensions is written from the table's row count, not from the ExtensionLimit
			// field.
			nbExtensionsNode.SetAttribute("value",extList.Rows.Count.ToString());
			//Adding child Sections to the Symbols Node
			symRootNode.AppendChild(symbolSettingsNode);
			symRootNode.AppendChild(symbolPathsNode);

			//Symbol Settings
			XmlElement symbolSettings =  xDoc.CreateElement("add");
			// A template add element with ext and type attributes is cloned for each row, so every
			// written element carries both attributes in that order.
			XmlAttribute extAttribute = xDoc.CreateAttribute("ext");
			XmlAttribute typeAttribute = xDoc.CreateAttribute("type");
			symbolSettings.Attributes.Append(extAttribute);
			symbolSettings.Attributes.Append(typeAttribute);

			for(int i = 0; i < extList.Rows.Count; i++) {
				XmlElement symMappingEle = (XmlElement)symbolSettings.CloneNode(true);
				// Column 1 is cast to string, so a DBNull extension raises InvalidCastException.
				// Column 2 goes through ToString, and the text written here is what a later
				// FromXmlElement reads back into the third column of any extra rows.
				symMappingEle.SetAttribute("ext", (string)extList.Rows[i][1]);
				symMappingEle.SetAttribute("type", extList.Rows[i][2].ToString());
				symbolSettingsNode.AppendChild(symMappingEle);
			}

			//Symbol Paths
			XmlElement symbolPaths =  xDoc.CreateElement("add");
			XmlAttribute typeAttrib = xDoc.CreateAttribute("type");
			XmlAttribute filePathAttrib = xDoc.CreateAttribute("filePath");
			symbolPaths.Attributes.Append(typeAttrib);
			symbolPaths.Attributes.Append(filePathAttrib);

			for(int j = 0; j < RegisteredFileTypes.Count; j++) {
				XmlElement symPathsEle = (XmlElement)symbolPaths.CloneNode(true);
				// Keys[j] and the integer indexer refer to the same entry. For a key holding
				// several paths, the indexer returns them comma-joined in a single filePath
				// attribute.
				symPathsEle.SetAttribute("type", RegisteredFileTypes.Keys[j]);
				symPathsEle.SetAttribute("filePath", RegisteredFileTypes[j]);
				symbolPathsNode.AppendChild(symPathsEle);
			}

			return symRootNode;
		}
		//To get the extension version
		public void VersionNumber(XmlElement xElement)
		{
			// A missing value attribute yields an empty string, which later fails int.TryParse and
			// makes ArchiveSymbolTableFile a no-op.
			object extversionInfo = xElement.GetAttribute("value");
			verNumber = (string)extversionInfo;
		}

		//To Archive the Older settings.
		public void ArchiveSymbolTableFile()
		{
			int num = 0;
			// Only version numbers that parse and are below 332 change anything; otherwise the
			// table and the type map stay as loaded.
			if (int.TryParse(verNumber, out num))
			{
				if (num < 332)
				{
					this.SymbolList.Clear();
					// Registers type 9 with a fixed text as its path. If type 9 was already
					// registered, this text is appended to its existing value.
					registeredFileTypes.Add("9", "Located exported symbols table file");
					// This list holds nine of the ten fixed extensions, and "XSY" is not among
					// them. If the entry at position 9 matches one of the nine, the table becomes
					// the fixed ten rows.
					if (symExtString == "XVM" || symExtString == "STU" || symExtString == "PRJ" || symExtString == "FEF" || symExtString == "SCY" || symExtString == "CCN" || symExtString == "FIS" || symExtString == "CSV" || symExtString == "TXT")
					{
						DefaultSymbolTableFile(10);
					}
					else
					{
						// totalNbrSymType is the count from the last FromXmlElement call, so that
						// call must run before this one.
						if(totalNbrSymType == 10)
						{
							// Builds eleven rows: the fixed ten, plus one built from the
							// position-9 entry that FromXmlElement recorded in symExtString and
							// symTypeString.
							for (int i = 0; i < 11; i++)
							{
								DataRow row = this.SymbolList.NewRow();
								switch (i)
								{
									case 0:
										// Column 0 always equals the loop index, so it matches the
										// row's position in the table.
										row[0] = i;
										row[1] = "XVM";
										row[2] = "UnityPro exported symbols table file";
										break;
									case 1:
										row[0] = i;
										row[1] = "STU";
										row[2] = "UnityPro project file";
										break;
									case 2:
										row[0] = i;
										row[1] = "PRJ";
										row[2] = "ConCept project file";
										break;
									case 3:
										row[0] = i;
										row[1] = "FEF";
										row[2] = "PL7 exported symbols table file";
										break;
									case 4:
										row[0] = i;
										row[1] = "SCY";
										row[2] = "PL7 exported symbols table file";
										break;
									case 5:
										row[0] = i;
										row[1] = "CCN";
										row[2] = "ConCept exported symbols table file";
										break;
									case 6:
										row[0] = i;
										row[1] = "FIS";
										row[2] = "Comma Separated Values file";
										break;
									case 7:
										row[0] = i;
										row[1] = "CSV";
										row[2] = "Comma Separated Values file";
										break;
									case 8:
										row[0] = i;
										row[1] = "TXT";
										row[2] = "ModSoft exported symbols table file";
										break;
									case 9:
										row[0] = i;
										row[1] = "XSY";
										row[2] = "Located exported symbols table file";
										break;
									case 10:
										row[0] = i;
										row[1] = symExtString;
										row[2] = symTypeString;
										break;
								}
								this.SymbolList.Rows.Add(row);
							}
							nbExtensions = 11;

						}
						else
						{
							// For any other entry count, only the fixed ten rows are written and
							// the position-9 entry is not kept.
							for (int i = 0; i < 10; i++)
							{
								DataRow row = this.SymbolList.NewRow();
								switch (i)
								{
									case 0:
										row[0] = i;
										row[1] = "XVM";
										row[2] = "UnityPro exported symbols table file";
										break;
									case 1:
										row[0] = i;
										row[1] = "STU";
										row[2] = "UnityPro project file";
										break;
									case 2:
										row[0] = i;
										row[1] = "PRJ";
										row[2] = "ConCept project file";
										break;
									case 3:
										row[0] = i;
										row[1] = "FEF";
										row[2] = "PL7 exported symbols table file";
										break;
									case 4:
										row[0] = i;
										row[1] = "SCY";
										row[2] = "PL7 exported symbols table file";
										break;
									case 5:
										row[0] = i;
										row[1] = "CCN";
										row[2] = "ConCept exported symbols table file";
										break;
									case 6:
										row[0] = i;
										row[1] = "FIS";
										row[2] = "Comma Separated Values file";
										break;
									case 7:
										row[0] = i;
										row[1] = "CSV";
										row[2] = "Comma Separated Values file";
										break;
									case 8:
										row[0] = i;
										row[1] = "TXT";
										row[2] = "ModSoft exported symbols table file";
										break;
									case 9:
										row[0] = i;
										row[1] = "XSY";
										row[2] = "Located exported symbols table file";
										break;
								}
								this.SymbolList.Rows.Add(row);
							}
							nbExtensions = 10;
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Clears the table and refills it, so repeated calls do not stack rows. Rows 0 to 9 are
		/// the same fixed ten extensions for every argument. An argument of 11 adds the position-10
		/// entry and 12 adds the position-11 entry too, both from the last FromXmlElement call. Any
		/// other value gives ten rows, and nbExtensions is set to the resulting row count.
		/// </summary>
		public void DefaultSymbolTableFile(int i)
		{
			this.SymbolList.Clear();
			if (i == 11)
			{
				for (int j = 0; j < 11; j++)
				{
					// Each access to SymbolList also resets column 2's default before NewRow runs.
					DataRow rows = this.SymbolList.NewRow();
					switch (j)
					{
						case 0:
							rows[0] = j;
							rows[1] = "XVM";
							rows[2] = "UnityPro exported symbols table file";
							break;
						case 1:
							rows[0] = j;
							rows[1] = "STU";
							rows[2] = "UnityPro project file";
							break;
						case 2:
							rows[0] = j;
							rows[1] = "PRJ";
							rows[2] = "ConCept project file";
							break;
						case 3:
							rows[0] = j;
							rows[1] = "FEF";
							rows[2] = "PL7 exported symbols table file";
							break;
						case 4:
							rows[0] = j;
							rows[1] = "SCY";
							rows[2] = "PL7 exported symbols table file";
							break;
						case 5:
							rows[0] = j;
							rows[1] = "CCN";
							rows[2] = "ConCept exported symbols table file";
							break;
						case 6:
							rows[0] = j;
							rows[1] = "FIS";
							rows[2] = "Comma Separated Values file";
							break;
						case 7:
							rows[0] = j;
							rows[1] = "CSV";
							rows[2] = "Comma Separated Values file";
							break;
						case 8:
							rows[0] = j;
							rows[1] = "TXT";
							rows[2] = "ModSoft exported symbols table file";
							break;
						case 9:
							rows[0] = j;
							rows[1] = "XSY";
							rows[2] = "Located exported symbols table file";
							break;
						case 10:
							rows[0] = j;
							// The loaded entry's type attribute becomes the third column, so an
							// extra row carries whatever type text the file held.
							rows[1] = symExtString11;
							rows[2] = symTypeString11;
							break;
					}
					this.SymbolList.Rows.Add(rows);
				}
				nbExtensions = 11;
			}
			else if(i == 12)
			{
				for (int j = 0; j < 12; j++)
				{
					DataRow rows = this.SymbolList.NewRow();
					switch (j)
					{
						case 0:
							rows[0] = j;
							rows[1] = "XVM";
							rows[2] = "UnityPro exported symbols table file";
							break;
						case 1:
							rows[0] = j;
							rows[1] = "STU";
							rows[2] = "UnityPro project file";
							break;
						case 2:
							rows[0] = j;
							rows[1] = "PRJ";
							rows[2] = "ConCept project file";
							break;
						case 3:
							rows[0] = j;
							rows[1] = "FEF";
							rows[2] = "PL7 exported symbols table file";
							break;
						case 4:
							rows[0] = j;
							rows[1] = "SCY";
							rows[2] = "PL7 exported symbols table file";
							break;
						case 5:
							rows[0] = j;
							rows[1] = "CCN";
							rows[2] = "ConCept exported symbols table file";
							break;
						case 6:
							rows[0] = j;
							rows[1] = "FIS";
							rows[2] = "Comma Separated Values file";
							break;
						case 7:
							rows[0] = j;
							rows[1] = "CSV";
							rows[2] = "Comma Separated Values file";
							break;
						case 8:
							rows[0] = j;
							rows[1] = "TXT";
							rows[2] = "ModSoft exported symbols table file";
							break;
						case 9:
							rows[0] = j;
							rows[1] = "XSY";
							rows[2] = "Located exported symbols table file";
							break;
						case 10:
							rows[0] = j;
							rows[1] = symExtString11;
							rows[2] = symTypeString11;
							break;
						case 11:
							rows[0] = j;
							rows[1] = symExtString12;
							rows[2] = symTypeString12;
							break;
					}
					this.SymbolList.Rows.Add(rows);
				}
				nbExtensions = 12;


			}
			else
			{
				// Values other than 11 and 12, including 10, end up in this branch.
				for (int j = 0; j < 10; j++)
				{
					DataRow rows = this.SymbolList.NewRow();
					switch (j)
					{
						case 0:
							rows[0] = j;
							rows[1] = "XVM";
							rows[2] = "UnityPro exported symbols table file";
							break;
						case 1:
							rows[0] = j;
							rows[1] = "STU";
							rows[2] = "UnityPro project file";
							break;
						case 2:
							rows[0] = j;
							rows[1] = "PRJ";
							rows[2] = "ConCept project file";
							break;
						case 3:
							rows[0] = j;
							rows[1] = "FEF";
							rows[2] = "PL7 exported symbols table file";
							break;
						case 4:
							rows[0] = j;
							rows[1] = "SCY";
							rows[2] = "PL7 exported symbols table file";
							break;
						case 5:
							rows[0] = j;
							rows[1] = "CCN";
							rows[2] = "ConCept exported symbols table file";
							break;
						case 6:
							rows[0] = j;
							rows[1] = "FIS";
							rows[2] = "Comma Separated Values file";
							break;
						case 7:
							rows[0] = j;
							rows[1] = "CSV";
							rows[2] = "Comma Separated Values file";
							break;
						case 8:
							rows[0] = j;
							rows[1] = "TXT";
							rows[2] = "ModSoft exported symbols table file";
							break;
						case 9:
							rows[0] = j;
							rows[1] = "XSY";
							rows[2] = "Located exported symbols table file";
							break;
					}
					this.SymbolList.Rows.Add(rows);
				}
				nbExtensions = 10;
			}
		} 
	}
}
