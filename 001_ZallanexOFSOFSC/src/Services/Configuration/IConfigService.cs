namespace Zallanex.OFS.OFSC.Services.Configuration
{
	/// <summary>
	/// Contract for reading and replacing the whole configuration: settings groups, device lists,
	/// language, lock state and change tracking.
	/// </summary>
	public interface IConfigService
	{
		int DirtyCode {get; set;}
		int AliasMaxID {get; set;}
		SymbolSettings SymbolSettings {get;set;}
		CommunicationSettings CommunicationSettings {get;set;} 
		DiagnosticSettings DiagnosticSettings {get;set;}
		void PersistPropertySet();
		DeviceInfo GetPropertySet();		
		string CurrentLanguage {get; set;}
		bool IsLocked();
		System.Collections.ArrayList SymbolFileList {get;set;}
		DeviceList Devices {get;set;}
		DefaultDevice DeviceTemplate {get;set;}
		DefaultDevice DynamicDevice {get;set;}
		PLCSettings PLCSettings {get;set;}
		ServerSettings ServerSettings {get;set;}
		SimulationSettings SimulationSettings {get;set;}
		DeadbandSettings DeadbandSettings {get;set;}
	}
}
