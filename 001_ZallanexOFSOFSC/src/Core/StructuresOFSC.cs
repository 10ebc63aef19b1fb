/*
 * Provides a DataTable preset with an index column, a suffix column of up to three characters and
 * a type column, plus a small holder that pairs an integer type code with a display name.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace Zallanex.OFS.OFSC.Core
{
	/// <summary>
	/// Summary description for SymbolList.
	/// </summary>
	public class SymbolList:DataTable
	{
		private int maxRows;
		public SymbolList()
		{
			CreateSchema();
		}
		public int MaxRows
		{
			get 
			{
				return maxRows;
			}
			set 
			{
				maxRows = value;
			}
		}

		private void CreateSchema()
		{
			this.Columns.Add("Index",System.Type.GetType("System.Int32"));
			// Nothing in this class enforces MaxRows; it only starts at 10.
			MaxRows = 10;
			DataColumn dc = new DataColumn("Suffix",typeof(string));
			dc.MaxLength = 3;
			dc.DefaultValue = String.Empty;
			this.Columns.Add(dc);
			this.Columns.Add("type",typeof(string));
			// Blocks adding rows through the default view, so grids bound to that view cannot
			// create rows.
			this.DefaultView.AllowNew = false;
		}
	}

	public class SymbolTypeInfo
	{
		private int typeCode;
		private string symbolName = String.Empty;

		public SymbolTypeInfo(int typeCode, string symbolName)
		{
			this.typeCode = typeCode;
			this.symbolName = symbolName;
		}

		public int TypeCode
		{
			get {return typeCode;}
			set {typeCode = value;}
		}

		public string SymbolName
		{
			get {return symbolName;}
			set {symbolName = value;}
		}

		/// <summary>
		/// Returns the name, so lists and combo boxes that hold these objects display it.
		/// </summary>
		public override string ToString() 
		{
			return symbolName;
		}
	}
}
