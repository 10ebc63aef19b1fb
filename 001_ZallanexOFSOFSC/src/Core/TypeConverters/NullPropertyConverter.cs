using System.ComponentModel;

namespace Zallanex.OFS.OFSC.Core.TypeConverters
{
	/// <summary>
	/// For properties edited only through their own editor (a browse dialog, a check box): the
	/// value is shown as text, and typed text is never converted back.
	/// </summary>
	public class NullPropertyConverter : TypeConverter
	{
	}
}
