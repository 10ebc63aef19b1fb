/*
 * Exception derived from GenericException, with an optional message passed to the base.
 */
namespace Zallanex.OFS.OFSC.Services.Configuration
{
	using Zallanex.OFS.OFSC.Core;

	public class UnKnownSectionException: GenericException
	{
		public UnKnownSectionException() : base()
		{}
		
		public UnKnownSectionException(string errMessage):base(errMessage)
		{}
		
	}
}
