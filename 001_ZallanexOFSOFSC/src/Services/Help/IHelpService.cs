namespace Zallanex.OFS.OFSC.Services.Help
{
	/// <summary>
	/// Summary description for IHelpService.
	/// </summary>
	public class IHelpService
	{
		/// <summary>
		/// Has no members; it only serves as a type.
		/// </summary>
		public IHelpService()
		{
		}
	}
}
