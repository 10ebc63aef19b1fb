using System;

namespace Zallanex.OFS.OFSC.Core
{
	/// <summary>
	/// Raised when a file can not be read because its content is damaged.
	/// </summary>
	public class FileCorruptedException : Exception
	{
		/// <summary>
		/// Uses a fixed default message.
		/// </summary>
		public FileCorruptedException() : base("File is Corrupted")
		{
		}

		public FileCorruptedException(string errMessage) : base(errMessage)
		{
		}
	}
}
