/*
 * Declares the settings part of the configuration service: property lookups with typed defaults,
 * the device list and its templates, and the diagnostic, deadband, simulation, communication, PLC,
 * symbol and server settings. It also covers supported languages, version, lock and dirty state,
 * plus two event delegate types.
 */
#region includes

using System;
using System.Collections.Specialized;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;



#endregion

namespace Zallanex.OFS.OFSC.Services.Configuration
{
    public partial interface IConfigService 
    {

        object GetProperty(string name);
        /// <summary>
        /// The overloads differ only in the type of the default, so the compiler picks one from the
        /// static type of the second argument; a default typed as object comes here.
        /// </summary>
        object GetProperty(string name, object defaultValue);
        string GetProperty(string name, string defaultValue);
        int GetProperty(string name, int defaultValue);
        double GetProperty(string name, double defaultValue);



        int AliasMaxID { get; set; }

        DeviceList Devices { get; set; }



        DefaultDevice DeviceTemplate { get; set; }
        DefaultDevice DynamicDevice { get; set; }

        DiagnosticSettings DiagnosticSettings { get; set; }

        DeadbandSettings DeadbandSettings { get; set; }

  
        SimulationSettings SimulationSettings { get; set;}
     
        CommunicationSettings CommunicationSettings { get; set; }
      
        PLCSettings PLCSettings { get; set; }
   
        SymbolSettings SymbolSettings { get; set; }
  
        ServerSettings ServerSettings { get; set; }
 
        
        NameValueCollection GetSupportedLanguages();
  

        int GetVersion();

        bool IsLocked();

        
        
        string CurrentLanguage { get; set; }

   
        int DirtyCode { get;  set; }
    
    }



    public delegate void LockKeyChangedEventHandler(object sender, EventArgs e);

    public delegate void PropertyEventHandler(object sender, PropertyEventArgs e);
    
}
