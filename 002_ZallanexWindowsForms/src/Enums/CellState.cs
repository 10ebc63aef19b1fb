namespace Zallanex.Windows.Forms.Enums
{
	/// <summary>
	/// Cell State Definition
	/// </summary>
	public enum CellState
	{
		/// <summary>
		/// Cell is enable for controls in the cell
		/// </summary>
		Enabled,
		/// <summary>
		/// Cell is drawn in Disabled manner
		/// </summary>
		Disabled,
		/// <summary>
		/// Cell is seen in hidden state
		/// </summary>
		Hidden,
		Invisible = Hidden
	}
}
