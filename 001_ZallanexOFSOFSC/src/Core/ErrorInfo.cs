namespace Zallanex.OFS.OFSC.Core
{
	/// <summary>
	/// One entry of the ErrorDialog: the message, the link it leads to (a device ID) and its kind.
	/// </summary>
	public class ErrorInfo
	{
		public enum EnumErrorType
		{
			Null,
			Duplicate,
			Warning
		}

		private string info;
		private string link;
		private EnumErrorType errorType;

		public ErrorInfo(string info, string link, int errorType)
		{
			this.info = info;
			this.link = link;
			this.errorType = (EnumErrorType)errorType;
		}

		public string Info
		{
			get { return info; }
		}

		public string Link
		{
			get { return link; }
		}

		public EnumErrorType ErrorType
		{
			get { return errorType; }
		}
	}
}
