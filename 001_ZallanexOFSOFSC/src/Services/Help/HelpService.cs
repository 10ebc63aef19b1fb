using System.Windows.Forms;


namespace Zallanex.OFS.OFSC.Services.Help
{
	/// <summary>
	/// Summary description for HelpService.
	/// </summary>
	public class HelpService
	{
		/// <summary>
		/// This class holds no state, and constructing it has no side effects.
		/// </summary>
		public HelpService()
		{
		}
	}
}
