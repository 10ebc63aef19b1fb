namespace Zallanex.Windows.Forms.Enums
{
	/// <summary>
	/// Tab Position Constants
	/// </summary>
	public enum TabPosition
	{
		/// <summary>
		/// PropertyBrowser compares these as ints and advances Tab in this order.
		/// </summary>
		Level00,
		Level01,
		Level02
	}
}
