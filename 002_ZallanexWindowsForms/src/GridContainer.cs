namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// The scrolling area the property grid sits in; grid cells and validators find it by type.
	/// </summary>
	public class GridContainer : System.Windows.Forms.Panel
	{
	}
}
