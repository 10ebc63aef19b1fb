namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Set while the configuration is locked; grid cells then keep their state.
	/// </summary>
	public class Locked
	{
		private static bool isLocked;

		public static bool IsLocked
		{
			get
			{
				return isLocked;
			}
			set
			{
				isLocked = value;
			}
		}
	}
}
