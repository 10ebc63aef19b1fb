namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Direction/Style of the gradient-fill
	/// </summary>
	public enum GradientMode
	{
		/// <summary>
		/// The first member, so Vertical is the default value.
		/// </summary>
		Vertical,
		VerticalCenter,
		Horizontal,
		HorizontalCenter,
		Diagonal
	}
}
