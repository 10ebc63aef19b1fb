namespace Zallanex.OFS.OFSC.Win32.Structures
{
	/// <summary>
	/// The product type of the Windows OSVERSIONINFOEX structure: 1 workstation, 2 domain
	/// controller, 3 server.
	/// </summary>
	public class OsVersionInfoEx
	{
		public byte wPType;
	}
}
