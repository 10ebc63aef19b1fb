/*
 * Partial interface for persisting and fetching a property set and for holding the symbol-file
 * list.
 */
using Zallanex.OFS.OFSC.Core;

namespace Zallanex.OFS.OFSC.Services.Configuration
{
	public partial interface IConfigService
	{
		void PersistPropertySet();
		DeviceInfo GetPropertySet();		
		System.Collections.ArrayList SymbolFileList {get;set;}
	}
}
