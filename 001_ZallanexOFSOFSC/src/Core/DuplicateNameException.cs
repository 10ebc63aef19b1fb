/*
 * Defines an exception type for a name that already exists, with an optional message.
 */
using System;

namespace Zallanex.OFS.OFSC.Core
{
	


	public class DuplicateNameException : Exception
	{
		public DuplicateNameException()
		{
		
		}
		public DuplicateNameException(string errMessage):
			base(errMessage)
		{
		
		}
	}
}
