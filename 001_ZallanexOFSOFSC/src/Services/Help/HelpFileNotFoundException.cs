/*
 * An exception type for a missing help file, carrying an optional message through
 * GenericException.
 */
using Zallanex.OFS.OFSC.Core;

namespace Zallanex.OFS.OFSC.Services.Help
{
	/// <summary>
	/// Summary description for HelpFileNotFoundException.
	/// </summary>
	public class HelpFileNotFoundException : GenericException
	{
		public HelpFileNotFoundException()
		{
		}
		public HelpFileNotFoundException(string errMessage) : base (errMessage)
		{
		}
	}
}
