/*
 * Signals that a requested resource was not found; it adds only constructors that pass an optional
 * message to GenericException.
 */
using Zallanex.OFS.OFSC.Core;

namespace Zallanex.OFS.OFSC.Services.Resource
{
	/// <summary>
	/// Summary description for ResourceNotFoundException.
	/// </summary>
	public class ResourceNotFoundException : GenericException
	{
		public ResourceNotFoundException()
		{}

		public ResourceNotFoundException(string errMessage) : base(errMessage)
		{ }
	}
}
