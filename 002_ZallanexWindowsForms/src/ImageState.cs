namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Summary description for ImageState.
	/// </summary>
	public enum ImageState
	{
		/// <summary>
		/// GridLabel pairs Open with the minus image and expanded state, and Close with plus.
		/// </summary>
		Open,
		Close
	}
}
