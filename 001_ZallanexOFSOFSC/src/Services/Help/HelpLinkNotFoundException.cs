/*
 * Exception for a missing help link, passing an optional message to GenericException.
 */
using Zallanex.OFS.OFSC.Core;

namespace Zallanex.OFS.OFSC.Services.Help
{
	public class HelpLinkNotFoundException : GenericException
	{
		public HelpLinkNotFoundException()
			: base()
		{ }

		public HelpLinkNotFoundException(string errMessage)
			: base(errMessage)
		{ }
	}
}
