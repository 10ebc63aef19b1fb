using System;
using System.Drawing;

namespace Zallanex.OFS.OFSC.Services.Print
{
	/// <summary>
	/// The string and its associated attributes
	/// </summary>
	public class StringInfo
	{
		/// <summary>
		/// The attributes are comprised of a string
		/// </summary>
		private string str;

		/// <summary>
		/// ... an alighnment modifier
		/// </summary>
		private Alignment align;

		/// <summary>
		/// ... a font
		/// </summary>
		private Font strFont;

		/// <summary>
		/// and well, a rectangle
		/// </summary>
		private Rectangle rect;
		
		/// <summary>
		/// Defaults to empty, left-aligned text. The font and rectangle start unset.
		/// </summary>
		public StringInfo()
		{
			str=String.Empty;
			align=Alignment.Left;
		}
		public string Str
		{
			get{return str;}
			set{str=value;}
		}
		public Alignment Align
		{
			get{return align;}
			set{align=value;}
		}
		public Font StrFont
		{
			get{return strFont;}
			set{strFont=value;}
		}
		public Rectangle Rect
		{
			get{return rect;}
			set{rect=value;}
		}
	}
}
