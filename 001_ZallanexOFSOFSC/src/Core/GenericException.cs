using System;

namespace Zallanex.OFS.OFSC.Core
{
	/// <summary>
	/// Summary description for GenericException.
	/// </summary>
	public class GenericException : Exception
	{
		public GenericException()
		{}

		public GenericException(string errMessage) : base(errMessage)
		{}
	}
}
