/*
 * Holds the value names used as keys for stored settings. The first group covers an address entry
 * and the second the register-area options. The private constructor keeps the class from being
 * instantiated.
 */
namespace Zallanex.OFS.OFSC.Services.Configuration
{
	public class RegKeys
	{
		private RegKeys()
		{
		}

		#region address
		/// <summary>
		/// These fields are static but not readonly, so an assignment anywhere changes the key name
		/// for the whole process.
		/// </summary>
		public static string AliasID = "AliasID";
		public static string AliasName= "Alias";
		public static string Address="Path";
		public static string PreLoad = "Pload";
		public static string DynamicConsistency = "Refresh";
		public static string ConsistencyLevel = "Consistency";
			public static string Simulated = "Simulation";
		public static string ReadOnly = "ReadOnly";
		public static string UsingDataDictionary = "UsingDataDic";
		public static string SymbolFilePath = "Symb";
		public static string UnlocatedSupport = "Unloc";
		public static string Comment = "Comment";
		public static string DeviceTimeout = "DeviceTo";
		public static string FrameTimeout = "FrameTo";
		public static string MaxChannel = "MaxChannel";
		public static string MaxPending = "MaxPending";

		#endregion
		#region VxWorks


		public static string StampOption = "StampRegArea";
		public static string QualityCheckRate = "RateRegArea";
		public static string Size = "SizeRegArea";
		public static string InitialValue = "LocalRegArea";
		public static string BaseAddress = "BaseRegArea";

		#endregion
	}
}
