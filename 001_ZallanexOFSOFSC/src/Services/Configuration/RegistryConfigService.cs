/*
 * Reads the server's device, option, deadband, diagnostic and symbol-extension settings from
 * values under HKEY_LOCAL_MACHINE into the inherited property set, and writes a whole
 * IConfigService back under the same value names. LoadFromRegistry first snapshots each key into a
 * Hashtable with GetRegistryList, then hands those tables to one parser per settings group.
 * GetNonNull turns missing values into "" or 0, and CheckAndReset repairs bad per-device values,
 * both in the table and in the registry, before they are cast. The static SaveConfiguration
 * mirrors the same names, so a save followed by a load brings back devices, deadband strings,
 * symbol extensions and the language index. Reads through GetRegistryList and GetRegistryKey use
 * CreateSubKey, so they create missing keys and need write access; the Initialize and Unload
 * events are raised only by InitializeService and UnloadService.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

using Microsoft.Win32;

using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Services.Resource;

#endregion Using Directives

namespace Zallanex.OFS.OFSC.Services.Configuration
{
  /// <summary>
  /// Configuration service.
  /// </summary>
  public class RegistryConfigService : DefaultProperties, IService
  {
    /// <summary>
    /// Paths are relative to HKEY_LOCAL_MACHINE. The lock and signature values share one parent
    /// key, and the Devices, option, Analog and FileTypes keys sit beside them. The language index,
    /// the symbol list and the version value live under a second parent key.
    /// </summary>
    private const string regDevicePath = @"SOFTWARE\Zallanex Automation\OPCsrv\Devices";
    private const string regFileTypesPath = @"SOFTWARE\Zallanex Automation\OPCsrv\FileTypes";
    private const string regOptionsPath = @"SOFTWARE\Zallanex Automation\OPCsrv\option";
    private const string regAnalogPath = @"SOFTWARE\Zallanex Automation\OPCsrv\Analog";
    private const string regSymbolsPath = @"SOFTWARE\Zallanex Automation\OFSOpen\Symb";
    private const string regSymbolsPath2 = @"SOFTWARE\Zallanex Automation\OPCsrv\FileTypes";
    private const string regLanguageParentKey = @"SOFTWARE\Zallanex Automation\OFSOpen";
    private const string regLanguageKey = @"LCID";
    private const string regLockStatusParentKey = @"SOFTWARE\Zallanex Automation\OPCsrv";
    private const string regLockStatusKey = @"lock";
    private const string regSignatureParentKey = @"SOFTWARE\Zallanex Automation\OPCsrv";
    private const string regSignatureKey = @"signature";
    private const string regVersionParentKey = @"SOFTWARE\Zallanex Automation\OFSOpen\OFSconf.exe";
    private const string regVersionKey = @"SourceAlias";

    /// <summary>
    /// Longest string CheckAndReset keeps: a longer registry string is cut to its first 255
    /// characters and written back.
    /// </summary>
    private const int stringSize = 255;
    /// <summary>
    /// Static, so the most recently constructed instance sets the index that LangKey reports for
    /// every caller. It is read from the LCID value, which SaveConfiguration stores as text.
    /// </summary>
    private static int langIndex;
    private MultiConfigService configService;
    /// <summary>
    /// Scratch state for the upgrade path of GetSymbolSettings. With exactly ten extensions it
    /// holds the extension and type read from slot 09, which are later placed in row 10 of the
    /// rebuilt list.
    /// </summary>
    private string extString;
    private int symbNumber;

    /// <summary>
    /// Extension and type read from slot 10 when 11 or 12 extensions are registered; they are
    /// copied into row 10 of the rebuilt symbol list.
    /// </summary>
    private string extString10;
    private int symbNumber10;

    /// <summary>
    /// Extension and type read from slot 11, used only when 12 extensions are registered.
    /// </summary>
    private string extString11;
    private int symbNumber11;

    /// <summary>
    /// Raised when the service is initialized.
    /// </summary>
    public event EventHandler Initialize;

    /// <summary>
    /// Raised when the service is unloaded.
    /// </summary>
    public event EventHandler Unload;

    // Constructor
    /// <summary>
    /// Registry config service.
    /// </summary>
    public RegistryConfigService()
    {
      // The LCID value is cast to string, so the constructor expects it stored as text (as
      // SaveConfiguration writes it) or absent; when absent, the default "0" gives index 0.
      // Reading it through GetRegistryKey also creates the language parent key if it is missing.
      langIndex = int.Parse((string)RegistryConfigService.GetRegistryKey(regLanguageParentKey, regLanguageKey, "0"));
      // The service registered for IConfigService must be a MultiConfigService, or this cast
      // throws. GetSymbolSettings later reads its isVersionChange flag.
      configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
    }

    /// <summary>
    /// Persist properties.
    /// </summary>
    public override void PersistPropertySet() { }

    /// <summary>
    /// Lang key.
    /// </summary>
    public static string LangKey
    {
      // Maps the cached index to a two-letter key: 0 gives "en", 1 gives "fr", and any other
      // number, negatives included, gives "ge".
      get
      {
        if (langIndex == 0)
          return "en";
        if (langIndex == 1)
          return "fr";
        return "ge";
      }
    }


    /// <summary>
    /// Load from registry.
    /// </summary>
    public void LoadFromRegistry()
    {
      // Every read and parse below sits inside one try. The first failing read or cast abandons
      // the load partway, leaving the fields assigned before it set and the later ones unchanged.
      try
      {
        //Read the registry keys
        Hashtable devicesRegistryList = GetRegistryList(regDevicePath);
        // The result is discarded; the call still opens, and if needed creates, the FileTypes key.
        GetRegistryList(regFileTypesPath);
        Hashtable optRegList = GetRegistryList(regOptionsPath);
        Hashtable anRegList = GetRegistryList(regAnalogPath);
        Hashtable symRegList = GetRegistryList(regSymbolsPath);

        //Read the lock status key
        int lockStat = (int)RegistryConfigService.GetRegistryKey(regLockStatusParentKey, regLockStatusKey, 0);
        // Any non-zero DWORD counts as locked, the same rule IsLocked applies.
        lockStatus = (lockStat == 0) ? false : true;

        //Read the dirty code key
        dirtyCode = (int)RegistryConfigService.GetRegistryKey(regSignatureParentKey, regSignatureKey, 340);

        //Read the language indicator
        int lcid = int.Parse((string)RegistryConfigService.GetRegistryKey(regLanguageParentKey, regLanguageKey, "0"));
        // The numeric LCID becomes the name of the matching Language member. Enum.ToString on a
        // number with no named member returns the digits as text.
        uiLanguage = ((Language)lcid).ToString();
        // ToString before int.Parse accepts the version whether it is stored as text, as
        // SetVersionKey writes it, or as a DWORD. The fallback is 340.
        version = int.Parse(RegistryConfigService.GetRegistryKey(regVersionParentKey, regVersionKey, 340).ToString());

        //Parse the registry list

        deviceList = GetDevices(devicesRegistryList);
        // GetDevices on the line above has already set aliasIDMax. Every parser from here on reads
        // the shared options table except GetDeadbandSettings, which reads the analog table;
        // GetSymbolSettings also takes the symbols table.
        dynamicDevice = GetDynamicDevice(optRegList);
        // GetDefaultDevice ignores its table and returns a new DefaultDevice holding whatever its
        // constructor sets.
        defaultDevice = this.GetDefaultDevice(optRegList);
        // Unlike the other parsers, GetDeadbandSettings catches its own errors and shows them in a
        // message box, so a bad deadband entry does not reach the catch below.
        deadbandSettings = GetDeadbandSettings(anRegList);
        diagSettings = GetDiagnosticSettings(optRegList);
        simSettings = GetSimulationSettings(optRegList);
        symbolSettings = GetSymbolSettings(symRegList, optRegList);
        serverSettings = GetServerSettings(optRegList);
        plcSettings = GetPlcSettings(optRegList);
        comSettings = GetCommunicationSettings(optRegList);
      }
      catch
      {
				// Whatever the cause (a denied key creation, an invalid cast of a registry value,
				// a parse failure), callers see one Exception with this fixed message, and the
				// original exception is not attached.
				throw new Exception("Not in Administrator");
      }
    }

    /// <summary>
    /// Builds the device list from the devices table. NbDevices says how many indexed entries to
    /// read, and AliasIDMax seeds the highest device ID known. A device whose ID equals one already
    /// in the list gets maxAliasId + 1, and maxAliasId then rises to at least each device's ID.
    /// Example: AliasIDMax 3 and two entries both with ID 0 yield IDs 0 and 4, and aliasIDMax ends
    /// at 4.
    /// </summary>
    private DeviceList GetDevices(Hashtable hashtable)
    {
      DeviceList devices = new DeviceList();

      // A missing NbDevices reads as 0 and gives an empty list; a value stored as text would fail
      // this int cast.
      int deviceCount = (int)GetNonNull(hashtable["NbDevices"], typeof(int));
      int maxAliasId = (int)GetNonNull(hashtable["AliasIDMax"], typeof(int));

      for (int deviceNumber = 0; deviceNumber < deviceCount; ++deviceNumber)
      {
        DeviceInfo currentDevice = GetDeviceDetails(hashtable, deviceNumber);

        // The ID is compared only with devices already accepted, so a skipped blank-named device
        // never causes a renumbering.
        for (int i = 0; i < devices.Count; i++)
        {
          if (currentDevice.DeviceID == devices[i].DeviceID)
            currentDevice.DeviceID = maxAliasId + 1;
        }

        // Devices whose name is empty or only whitespace are dropped, but their ID still raises
        // maxAliasId below.
        if (currentDevice.DeviceName.Trim() != string.Empty)
          devices.Add(currentDevice);

        maxAliasId = maxAliasId <= currentDevice.DeviceID ? currentDevice.DeviceID : maxAliasId;
      }
      // Kept for SaveConfiguration, which writes it back as AliasIDMax.
      this.aliasIDMax = maxAliasId;
      return devices;
    }

    /// <summary>
    /// Deletes the value if present (no error when absent), then writes it anew, with the registry
    /// kind chosen from the object's type.
    /// </summary>
    private void ResetRegValue(string regPath, string keyName, object value)
    {
      RegistryKey rkey = Registry.LocalMachine.CreateSubKey(regPath);
      rkey.DeleteValue(keyName, false);
      rkey.SetValue(keyName, value);
    }

    /// <summary>
    /// Validates one table entry, named keyName, or keyName + index when indexRequired is set. It
    /// repairs the entry in the table and, if anything was repaired, in the registry under regPath.
    /// A missing value, or one that is neither int nor string, is replaced by
    /// defaultProperties[keyName], looked up by the unsuffixed name. An int outside minVal..maxVal
    /// is replaced too: FrameTimeout 500 against bounds 1000..10900 falls back to the default. The
    /// type argument matters only for strings, where Int64 asks for a parse instead of truncation.
    /// </summary>
    private void CheckAndReset(string regPath, Hashtable entries, string keyName, Type type, int minVal, int maxVal, int size, string index, bool indexRequired)
    {
      bool changed = false;
      object data;
      if (indexRequired)
        data = entries[keyName + index];
      else
        data = entries[keyName];

      // The registry hands back int for DWORDs and string for text values. Any other kind, such as
      // a QWORD or binary value, counts as invalid here.
      if (data == null || (data.GetType() != typeof(int) && data.GetType() != typeof(string)))
      {
        if (indexRequired)
          entries[keyName + index] = this.defaultProperties[keyName];
        else
          entries[keyName] = this.defaultProperties[keyName];
        changed = true;
      }
      else
      {
        if (data.GetType() == typeof(int))
        {
          int num = (int)data;
          if (num < minVal || num > maxVal)
          {
            if (indexRequired)
              entries[keyName + index] = this.defaultProperties[keyName];
            else
              entries[keyName] = this.defaultProperties[keyName];
            changed = true;
          }
        }
        else if (data.GetType() == typeof(string))
        {
          string str = (string)data;
          // An Int64 target stored as text is parsed and kept as a long, and text that does not
          // parse becomes minVal. This path writes the table entry under keyName + index and
          // returns without touching the registry.
          if (type == typeof(Int64))
          {
            Int64 num = 0;
            try
            {
              num = Int64.Parse(str);
            }
            catch
            {
              num = minVal;
            }
            entries[keyName + index] = num;
            return;
          }
          // Every string reaching this point is marked changed, so it is rewritten to the registry
          // even when it was short enough to keep as it was.
          if (str.Length > stringSize)
            str = str.Substring(0, RegistryConfigService.stringSize);
          if (indexRequired)
            entries[keyName + index] = str;
          else
            entries[keyName] = str;
          changed = true;
        }
      }
      // The write-back opens a fresh write-enabled handle with CreateSubKey and replaces the value
      // by deleting it and setting it again under the same suffixed name.
      if (changed)
      {
        RegistryKey rkey = Registry.LocalMachine.CreateSubKey(regPath);
        string regName = indexRequired ? keyName + index : keyName;
        rkey.DeleteValue(regName, false);
        rkey.SetValue(regName, entries[regName]);
      }
    }

    /// <summary>
    /// Turns the entries for one device index into a DeviceInfo. Each value name carries the padded
    /// index suffix, the same two-digit form as the literal "Type00".."Type11" names used in
    /// GetSymbolSettings. ID, name and address come straight through GetNonNull. Every other field
    /// is first passed through CheckAndReset, so a missing value is replaced by a default before
    /// the direct casts that follow. The symbol path may carry a "&lt;machine&gt;" prefix, which
    /// decides between remote and local database access.
    /// </summary>
    private DeviceInfo GetDeviceDetails(Hashtable entries, int deviceIndex)
    {
      DeviceInfo devInfo = new DeviceInfo();

      string paddedStr = Utils.GetPaddedString(deviceIndex, 2, true);

      devInfo.DeviceID = (int)GetNonNull(entries[RegKeys.AliasID + paddedStr], typeof(int));
      devInfo.DeviceName = (string)GetNonNull(entries[RegKeys.AliasName + paddedStr], typeof(string));
      devInfo.DeviceAddress = (string)GetNonNull(entries[RegKeys.Address + paddedStr], typeof(string));
      // The address is upper-cased both before and after UpdateAddress converts it, so the stored
      // DeviceAddress ends up upper case.
      devInfo.DeviceAddress = devInfo.DeviceAddress.ToUpper();
      string convertedAddress = null;
      UpdateAddress updateAddress = new UpdateAddress();
      convertedAddress = updateAddress.updateAddressString("DeviceAddress", devInfo.DeviceAddress);
      devInfo.DeviceAddress = convertedAddress.ToUpper();

      // These checks must run before the reads below, because those reads cast the table entries
      // directly. The bounds are the accepted ranges: PreLoad and ConsistencyLevel 0..2, flags
      // 0..1, DeviceTimeout 3000..32767, MaxChannel 1..256.
      CheckAndReset(regDevicePath, entries, RegKeys.PreLoad, typeof(int), 0, 2, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.DynamicConsistency, typeof(int), 0, 1, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.ConsistencyLevel, typeof(int), 0, 2, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.Simulated, typeof(int), 0, 1, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.ReadOnly, typeof(int), 0, 1, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.UsingDataDictionary, typeof(int), 0, 1, 0, paddedStr, true);
      // For string-typed values the bounds apply only if the stored value turns out to be an int.
      // A text value is kept and cut to 255 characters.
      CheckAndReset(regDevicePath, entries, RegKeys.SymbolFilePath, typeof(string), 0, 2, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.UnlocatedSupport, typeof(int), 0, 1, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.Comment, typeof(string), 0, 0, 200, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.DeviceTimeout, typeof(int), 3000, Int16.MaxValue, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.FrameTimeout, typeof(int), 1000, 10900, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.MaxChannel, typeof(int), 1, 256, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.MaxPending, typeof(int), 0, 256, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.StampOption, typeof(int), 0, 1, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.QualityCheckRate, typeof(int), 0, Int16.MaxValue, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.Size, typeof(int), 0, Int16.MaxValue, 0, paddedStr, true);
      CheckAndReset(regDevicePath, entries, RegKeys.InitialValue, typeof(int), 0, 2, 0, paddedStr, true);
      // BaseAddress is checked as Int64. A DWORD within 0..Int32.MaxValue stays an int, while text
      // is parsed into a long, so the table may hold either type afterwards.
      CheckAndReset(regDevicePath, entries, RegKeys.BaseAddress, typeof(Int64), 0, Int32.MaxValue, 0, paddedStr, true);

      devInfo.GenericDeviceInfo.PreLoad = (PreLoad)Utils.GetValidEnumValue(typeof(PreLoad), (int)(entries[RegKeys.PreLoad + paddedStr]));
      // DynamicConsistency is true only for exactly 1, while the other flags are true for any
      // non-zero value. For an int that passed CheckAndReset (0 or 1) both rules give the same
      // answer.
      devInfo.GenericDeviceInfo.DynamicConsistency = ((int)entries[RegKeys.DynamicConsistency + paddedStr] == 1) ? true : false;
      devInfo.GenericDeviceInfo.ConsistencyLevel = (ConsistencyLevel)Utils.GetValidEnumValue(typeof(ConsistencyLevel), (int)entries[RegKeys.ConsistencyLevel + paddedStr]);
      devInfo.GenericDeviceInfo.Simulated = ((int)entries[RegKeys.Simulated + paddedStr] == 0) ? false : true;
      devInfo.GenericDeviceInfo.ReadOnly = ((int)entries[RegKeys.ReadOnly + paddedStr] == 0) ? false : true;
      devInfo.GenericDeviceInfo.UsingDataDictionary = ((int)entries[RegKeys.UsingDataDictionary + paddedStr] == 0) ? false : true;

      string symbolPath = (string)entries[RegKeys.SymbolFilePath + paddedStr];
      // Trim relies on CheckAndReset having left a string here. A blank path gives local access
      // with an empty table path.
      symbolPath = symbolPath.Trim();

      string machineName = string.Empty;

      string fullpathOFSTable = symbolPath;
      // A path starting with "<" and containing ">" names a remote machine:
      // "<HOST>C:\tables\a.stu" gives machine "HOST" and path "C:\tables\a.stu". Without ">" the
      // whole text, "<" included, stays the path. "<>C:\a.stu" yields an empty machine name, so
      // access stays local while the path loses the brackets.
      if ((symbolPath != string.Empty) && (symbolPath.Substring(0, 1) == "<"))
      {
        int machineNameLength = symbolPath.IndexOf('>');
        if (machineNameLength != -1)
        {
          //Machine name was found in the symbol path.
          machineName = symbolPath.Substring(1, machineNameLength - 1);
          fullpathOFSTable = symbolPath.Substring(machineNameLength + 1);
        }
      }

      // Remote access is chosen purely by a non-empty machine name. SaveConfiguration adds the
      // "<name>" prefix back only for remote devices that have a name.
      if (machineName.Length != 0)
        devInfo.GenericDeviceInfo.DbAccess = DatabaseAccess.Remote;
      else
        devInfo.GenericDeviceInfo.DbAccess = DatabaseAccess.Local;

      devInfo.GenericDeviceInfo.MachineName = machineName;
      devInfo.GenericDeviceInfo.SymbolTablePath = fullpathOFSTable;

      devInfo.GenericDeviceInfo.UnlocatedSupport = ((int)entries[RegKeys.UnlocatedSupport + paddedStr] == 0) ? false : true;
      devInfo.GenericDeviceInfo.Comment = (string)entries[RegKeys.Comment + paddedStr];

      devInfo.CommunicationInfo.Adjustment.DeviceTimeout = (int)entries[RegKeys.DeviceTimeout + paddedStr];
      devInfo.CommunicationInfo.Adjustment.FrameTimeout = (int)entries[RegKeys.FrameTimeout + paddedStr];
      devInfo.CommunicationInfo.Adjustment.MaxChannel = (int)entries[RegKeys.MaxChannel + paddedStr];
      devInfo.CommunicationInfo.Adjustment.MaxPending = (int)entries[RegKeys.MaxPending + paddedStr];

      devInfo.CommunicationInfo.PushData.StampOption = ((int)entries[RegKeys.StampOption + paddedStr] == 0) ? false : true;
      devInfo.CommunicationInfo.PushData.QualityCheckRate = (int)entries[RegKeys.QualityCheckRate + paddedStr];
      devInfo.CommunicationInfo.PushData.Size = (int)entries[RegKeys.Size + paddedStr];
      devInfo.CommunicationInfo.PushData.InitialValue = (PushDataInitialValue)Utils.GetValidEnumValue(typeof(PushDataInitialValue), (int)entries[RegKeys.InitialValue + paddedStr]);
      // The type test is needed because CheckAndReset may leave either an int or a long here. A
      // value of any other type leaves BaseAddress unset.
      object obj = (object)entries[RegKeys.BaseAddress + paddedStr];
      if (obj.GetType() == typeof(int))
        devInfo.CommunicationInfo.PushData.BaseAddress = (int)entries[RegKeys.BaseAddress + paddedStr];
      if (obj.GetType() == typeof(Int64))
        devInfo.CommunicationInfo.PushData.BaseAddress = (Int64)entries[RegKeys.BaseAddress + paddedStr];

      return devInfo;
    }

    /// <summary>
    /// Builds the dynamic-template DefaultDevice from the options table, using the Global* values
    /// plus VerifyDevices and RateRegArea. Missing values read as 0, so flags default to false and
    /// timeouts and channel count to 0. No range checks are applied here, unlike the per-device
    /// values.
    /// </summary>
    private DefaultDevice GetDynamicDevice(Hashtable hashtable)
    {
      DefaultDevice dynDevice = new DefaultDevice();

      dynDevice.DeviceTemplate = Template.Dynamic;
      // SaveConfiguration writes VerifyDevices as a constant 1 rather than from DynamicDevice, so
      // after a save this flag reads back as true.
      dynDevice.Generic.DynamicConsistency = ((int)GetNonNull(hashtable["VerifyDevices"], typeof(int)) == 0) ? false : true;
      dynDevice.Generic.ConsistencyLevel = (ConsistencyLevel)Utils.GetValidEnumValue(typeof(ConsistencyLevel), (int)GetNonNull(hashtable["RateRegArea"], typeof(int)));
      dynDevice.Generic.Simulated = ((int)GetNonNull(hashtable["GlobalSimulation"], typeof(int)) == 0) ? false : true;
      dynDevice.Generic.ReadOnly = ((int)GetNonNull(hashtable["GlobalNoWrite"], typeof(int)) == 0) ? false : true;
      dynDevice.Generic.UnlocatedSupport = ((int)GetNonNull(hashtable["GlobalUnloc"], typeof(int)) == 0) ? false : true;
      dynDevice.CommunicationInfo.Adjustment.DeviceTimeout = (int)GetNonNull(hashtable["GlobalDeviceTO"], typeof(int));
      dynDevice.CommunicationInfo.Adjustment.MaxChannel = (int)GetNonNull(hashtable["GlobalNbPath"], typeof(int));
      dynDevice.CommunicationInfo.Adjustment.FrameTimeout = (int)GetNonNull(hashtable["GlobalFrameTO"], typeof(int));

      return dynDevice;
    }


    //This method is called at OFSconf startup.
    //Since no default of the device no registiy will be present - currently - in OPCSrv.
    private DefaultDevice GetDefaultDevice(Hashtable hashtable)
    {
      DefaultDevice dftDevice = new DefaultDevice();

      return (dftDevice);
    }

    /// <summary>
    /// Parses the analog deadband entries Type00 up to NbTypes into a DeadbandSettings table with
    /// columns index, type name, lower and upper. Each value must look like name=[lower;upper]:
    /// "INT=[-1.5;2]" gives name "INT", lower -1.5 and upper 2. An entry is skipped if it fails the
    /// pattern, if its name contains characters other than letters, digits and underscore, or if
    /// lower &gt;= upper. The index column counts only accepted rows.
    /// </summary>
    private DeadbandSettings GetDeadbandSettings(Hashtable hashtable)
    {
      DeadbandSettings dsSettings = new DeadbandSettings();

      string cultureName = null;
      // The display name of the current culture is tested below for the prefixes "French" and
      // "German", which switch the number parsing to comma decimals.
      cultureName = CultureInfo.CurrentCulture.DisplayName.ToString();

      //Regular Expression matches the string with format 'type=[value;value]'.
      string expression = @"\w*=\[(\-)*\d+(\.\d+)*\;(\-)*\d+(\.\d+)*\]";
      string Lhsexpression = @"[\w\W]*=";
      string Lexpression = @"=\[(-)*\d+(\.\d+)*";
      string Uexpression = @"\;(-)*\d+(\.\d+)*\]";
      Regex r1 = new Regex(expression);
      Regex r2 = new Regex(Lhsexpression);
      Regex r3 = new Regex(Lexpression);
      Regex r4 = new Regex(Uexpression);

      string typeVal;
      double lower = 0.0;
      double upper = 0.0;
      int typeCnt = 0;

      try
      {
        int numEntries = (int)GetNonNull(hashtable["NbTypes"], typeof(int));
        for (int i = 0; i < numEntries; i++)
        {
          typeVal = Utils.GetPaddedString(i, 2, true);
          string curVal = (string)GetNonNull(hashtable["Type" + typeVal], typeof(string));

          if (r1.IsMatch(curVal))
          {
            Match match = r2.Match(curVal);
            // Dropping the final character removes the "=", leaving only the type name.
            string matchVal = match.Value.Substring(0, match.Length - 1);

            string str = "abcdefghijklmnopqrstuvwxyz1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ_";
            char[] Structchar = str.ToCharArray();
            char[] valChar = null;
            string matchValString = match.Value.Substring(0, match.Length - 1);
            if (matchValString != "")
            {
              valChar = matchValString.ToCharArray();
              // Each character is tested on its own: IndexOfAny returns 0 when the character is in
              // the allowed set and -1 otherwise. The loop stops at the first disallowed
              // character, so ind ends at 0 only if every character is allowed.
              int valCharLen = valChar.GetUpperBound(0);
              int ind = 0;
              for (int j = 0; j < valCharLen + 1; j++)
              {
                ind = (valChar[j].ToString()).IndexOfAny(Structchar);
                if (ind != 0)
                  break;
              }
              if (ind == 0)
              {
                match = r3.Match(curVal);
                // For French or German display names, dots are swapped for commas and the text is
                // parsed with the current culture; if that throws, the original text is parsed
                // with the current culture instead. Other cultures parse with the invariant
                // culture, which matches the dot-decimal text SaveConfiguration writes.
                if ((cultureName.StartsWith("French")) || (cultureName.StartsWith("German")))
                {
                  try
                  {
                    // Substring(2) drops the leading "=[" from r3's match, so "=[-1.5" becomes
                    // "-1.5".
                    string Lvalue = match.Value.Substring(2).ToString();
                    Lvalue = Lvalue.Replace('.', ',');
                    lower = double.Parse(Lvalue);
                  }
                  catch
                  {
                    lower = double.Parse(match.Value.Substring(2));
                  }
                }
                else
                {
                  lower = double.Parse(match.Value.Substring(2), CultureInfo.InvariantCulture);
                }
                match = r4.Match(curVal);
                if ((cultureName.StartsWith("French")) || (cultureName.StartsWith("German")))
                {
                  try
                  {
                    // Substring(1, Length - 2) drops the leading ";" and the trailing "]" from
                    // r4's match, so ";2.5]" becomes "2.5".
                    string Uvalue = match.Value.Substring(1, match.Length - 2).ToString();
                    Uvalue = Uvalue.Replace('.', ',');
                    upper = double.Parse(Uvalue);
                  }
                  catch
                  {
                    upper = double.Parse(match.Value.Substring(1, match.Length - 2));
                  }
                }
                else
                {
                  upper = double.Parse(match.Value.Substring(1, match.Length - 2), CultureInfo.InvariantCulture);
                }
                // An empty or inverted range is skipped without using up an index number.
                if (lower >= upper)
                  continue;
                DataRow dataRow = dsSettings.NewRow();
                dataRow[0] = typeCnt;
                typeCnt++;
                dataRow[1] = matchVal;
                dataRow[2] = lower;
                dataRow[3] = upper;
                dsSettings.Rows.Add(dataRow);
              }
            }
          }
        }
      }
      catch (Exception err)
      {
        // Any parse error ends the loop. Rows already added are kept and returned, and the message
        // box is shown on the calling thread.
        System.Windows.Forms.MessageBox.Show(err.Message);
      }
      return dsSettings;
    }

    /// <summary>
    /// Copies the diagnostic values from the options table. An empty log path forces the matching
    /// log off, whatever its active flag says. SpyMode and ShowWindow are kept as raw numbers,
    /// while SaveConfiguration derives them from ServerMode instead.
    /// </summary>
    private DiagnosticSettings GetDiagnosticSettings(Hashtable hashtable)
    {
      DiagnosticSettings settings = new DiagnosticSettings();

      // Missing values read as 0 or "", so each flag here defaults to false and each path to
      // empty.
      settings.EnableOverwriteLogFile = ((int)GetNonNull(hashtable["OverWriteLog"], typeof(int)) == 0) ? false : true;
      settings.EnableDiagnosticLog = ((int)GetNonNull(hashtable["DebugLogActive"], typeof(int)) == 0) ? false : true;
      settings.DiagnosticLogPath = (string)GetNonNull(hashtable["DebugLogFile"], typeof(string));
      settings.EnableNetworkLog = ((int)GetNonNull(hashtable["XWayLogActive"], typeof(int)) == 0) ? false : true;
      settings.NetworkLogPath = (string)GetNonNull(hashtable["XWayLogFile"], typeof(string));

      int version = int.Parse((RegistryConfigService.GetRegistryKey(regVersionParentKey, regVersionKey, 340)).ToString());

      if (settings.DiagnosticLogPath.ToString() == "")
        settings.EnableDiagnosticLog = false;

      if (settings.NetworkLogPath.ToString() == "")
        settings.EnableNetworkLog = false;

      settings.EnableSymbolManager = ((int)GetNonNull(hashtable["DebugSymbolSdk"], typeof(int)) == 0) ? false : true;
      settings.EnableQueryGenerator = ((int)GetNonNull(hashtable["DebugRequestSdk"], typeof(int)) == 0) ? false : true;

      settings.SpyMode = (int)GetNonNull(hashtable["OPCSpyMode"], typeof(int));
      settings.ShowWindow = (int)GetNonNull(hashtable["ShowWindow"], typeof(int));

      return settings;
    }

    /// <summary>
    /// Reads the simulation values from the options table, using 0 for any missing one;
    /// SimulatorMode is true for any non-zero value.
    /// </summary>
    private SimulationSettings GetSimulationSettings(Hashtable hashtable)
    {
      SimulationSettings settings = new SimulationSettings();

      settings.InitialValue = (InitialValue)Utils.GetValidEnumValue(typeof(InitialValue), (int)GetNonNull(hashtable["SimuRandomInit"], typeof(int)));
      settings.MaxValue = (int)GetNonNull(hashtable["SimuMaxValue"], typeof(int));
      settings.NotificationAdjust = (int)GetNonNull(hashtable["SimuFactor"], typeof(int));
      settings.SimulatorMode = ((int)GetNonNull(hashtable["SimulatorMode"], typeof(int)) == 0) ? false : true;

      return settings;
    }

    /// <summary>
    /// Returns true when the table contains key and, separately, some value anywhere in the table
    /// equals val. The value test does not look at key's own value. It compares boxed objects, so
    /// only a DWORD equal to val matches, never the text "8".
    /// </summary>
    private bool CheckSymbolKeyData(Hashtable htb, string key, int val)
    {
      if (htb.ContainsKey(key))
      {
        if (htb.ContainsValue(val))
          return true;
        else
          return false;
      }
      else
        return false;
    }

    /// <summary>
    /// Appends ten fixed rows, each pairing an extension with a file-type key and looking up that
    /// key's display name in RegisteredFileTypes, so RegisteredFileTypes must be filled first. The
    /// pairs are the same ones GetSymbolSettings expects in Type00..Type09: row 0 is XVM with key
    /// 8, and row 9 is XSY with key 9. Rows are appended to the list, not used to replace existing
    /// ones.
    /// </summary>
    private void AddDefaultSymbolTableFile(SymbolSettings settings)
    {
      for (int i = 0; i < 10; i++)
      {
        int typeFlag = 0;
        string key = Utils.GetPaddedString(i, 2, true);
        DataRow dRow = settings.SymbolList.NewRow();
        switch (i)
        {
          case 0:
            dRow[0] = i;
            dRow[1] = "XVM";
            typeFlag = 8;
            dRow[2] = settings.RegisteredFileTypes.Get(typeFlag.ToString());
            break;
          case 1:
            dRow[0] = i;
            dRow[1] = "STU";
            typeFlag = 7;
            dRow[2] = settings.RegisteredFileTypes.Get(typeFlag.ToString());
            break;
          case 2:
            dRow[0] = i;
            dRow[1] = "PRJ";
            typeFlag = 4;
            dRow[2] = settings.RegisteredFileTypes.Get(typeFlag.ToString());
            break;
          case 3:
            dRow[0] = i;
            dRow[1] = "FEF";
            typeFlag = 1;
            dRow[2] = settings.RegisteredFileTypes.Get(typeFlag.ToString());
            break;
          case 4:
            dRow[0] = i;
            dRow[1] = "SCY";
            typeFlag = 1;
            dRow[2] = settings.RegisteredFileTypes.Get(typeFlag.ToString());
            break;
          case 5:
            dRow[0] = i;
            dRow[1] = "CCN";
            typeFlag = 2;
            dRow[2] = settings.RegisteredFileTypes.Get(typeFlag.ToString());
            break;
          case 6:
            dRow[0] = i;
            dRow[1] = "FIS";
            typeFlag = 6;
            dRow[2] = settings.RegisteredFileTypes.Get(typeFlag.ToString());
            break;
          case 7:
            dRow[0] = i;
            dRow[1] = "CSV";
            typeFlag = 6;
            dRow[2] = settings.RegisteredFileTypes.Get(typeFlag.ToString());
            break;
          case 8:
            dRow[0] = i;
            dRow[1] = "TXT";
            typeFlag = 5;
            dRow[2] = settings.RegisteredFileTypes.Get(typeFlag.ToString());
            break;
          case 9:
            dRow[0] = i;
            dRow[1] = "XSY";
            typeFlag = 9;
            dRow[2] = settings.RegisteredFileTypes.Get(typeFlag.ToString());
            break;
        }
        settings.SymbolList.Rows.Add(dRow);
      }
    }

    /// <summary>
    /// Builds the symbol directory and the list of symbol file extensions; hashtable is the symbols
    /// table and hashtable02 the options table. Registered file types come from the
    /// "SymbolGrid.FileTypes" resource, read as key,name pairs. Fewer than ten extensions, or any
    /// of Type00..Type11 missing or failing its flag check, gives the ten default rows. Otherwise
    /// rows come from the Ext and Type values, either directly or, when the config service reports
    /// a version change, with slot 9 forced to XSY.
    /// </summary>
    private SymbolSettings GetSymbolSettings(Hashtable hashtable, Hashtable hashtable02)
    {
      SymbolSettings settings = new SymbolSettings();

      // The directory comes from the Symbols value in the options table, not from the symbols key.
      settings.DirectoryPath = (string)GetNonNull(hashtable02["Symbols"], typeof(string));

      // NbExtensions comes from the symbols table. A missing value reads as 0 and therefore takes
      // the default branch.
      settings.ExtensionLimit = (int)GetNonNull(hashtable["NbExtensions"], typeof(int));
      if (settings.ExtensionLimit < 10)
      {
        IResourceService resourceService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));

        ArrayList registeredFileTypes = new ArrayList();

        // The resource text alternates key and name: "1,NameA,2,NameB" registers key "1" as NameA
        // and key "2" as NameB. The loop reads index + 1, so the text needs an even number of
        // items.
        string[] fileTypes = resourceService.GetString("SymbolGrid.FileTypes").Split(new char[] { ',' });

        for (int index = 0; index < fileTypes.Length; index += 2)
        {
          registeredFileTypes.Add(fileTypes[index + 1].ToString());
          settings.RegisteredFileTypes.Add(fileTypes[index].ToString(), fileTypes[index + 1].ToString());
        }

        //As no symbol table path present in the registry, add default symbol table path.
        AddDefaultSymbolTableFile(settings);
      }
      else
      {
        IResourceService resourceService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));

        ArrayList registeredFileTypes = new ArrayList();

        string[] fileTypes = resourceService.GetString("SymbolGrid.FileTypes").Split(new char[] { ',' });

        for (int index = 0; index < fileTypes.Length; index += 2)
        {
          registeredFileTypes.Add(fileTypes[index + 1].ToString());
          settings.RegisteredFileTypes.Add(fileTypes[index].ToString(), fileTypes[index + 1].ToString());
        }

        // Each expected flag is paired with its slot exactly as in AddDefaultSymbolTableFile.
        // Type10 and Type11 must exist as well, even when only ten extensions are declared.
        bool check1 = this.CheckSymbolKeyData(hashtable, "Type00", 8);
        bool check2 = this.CheckSymbolKeyData(hashtable, "Type01", 7);
        bool check3 = this.CheckSymbolKeyData(hashtable, "Type02", 4);
        bool check4 = this.CheckSymbolKeyData(hashtable, "Type03", 1);
        bool check5 = this.CheckSymbolKeyData(hashtable, "Type04", 1);
        bool check6 = this.CheckSymbolKeyData(hashtable, "Type05", 2);
        bool check7 = this.CheckSymbolKeyData(hashtable, "Type06", 6);
        bool check8 = this.CheckSymbolKeyData(hashtable, "Type07", 6);
        bool check9 = this.CheckSymbolKeyData(hashtable, "Type08", 5);
        bool check10 = this.CheckSymbolKeyData(hashtable, "Type09", 9);
        bool check11 = hashtable.ContainsKey("Type10");
        bool check12 = hashtable.ContainsKey("Type11");

        //As no symbol table file previously registered, add default symbol table files.
        if (!check1 || !check2 || !check3 || !check4 || !check5 || !check6 || !check7 || !check8 || !check9 || !check10 || !check11 || !check12)
        {
          AddDefaultSymbolTableFile(settings);
          return (settings);
        }

        // The twelve values are fetched once, so the count test below can check that each slot up
        // to the declared count is present.
        object type0 = hashtable["Type00"];
        object type1 = hashtable["Type01"];
        object type2 = hashtable["Type02"];
        object type3 = hashtable["Type03"];
        object type4 = hashtable["Type04"];
        object type5 = hashtable["Type05"];
        object type6 = hashtable["Type06"];
        object type7 = hashtable["Type07"];
        object type8 = hashtable["Type08"];
        object type9 = hashtable["Type09"];
        object type10 = hashtable["Type10"];
        object type11 = hashtable["Type11"];

        // The count must be exactly 10, 11 or 12, with every slot below that count non-null. A
        // count above 12 falls through to the final else, which builds ten rows.
        if ((settings.ExtensionLimit == 10) && (type9 != null) && ((type8 != null)) && ((type7 != null)) && ((type6 != null)) && ((type5 != null)) && ((type4 != null)) && ((type3 != null)) && ((type2 != null)) && ((type1 != null)) && ((type0 != null)) ||
          ((settings.ExtensionLimit == 11) && (type10 != null) && ((type9 != null)) && ((type8 != null)) && ((type7 != null)) && ((type6 != null)) && ((type5 != null)) && ((type4 != null)) && ((type3 != null)) && ((type2 != null)) && ((type1 != null)) && ((type0 != null)) ||
          ((settings.ExtensionLimit == 12) && (type11 != null) && ((type10 != null)) && ((type9 != null)) && ((type8 != null)) && ((type7 != null)) && ((type6 != null)) && ((type5 != null)) && ((type4 != null)) && ((type3 != null)) && ((type2 != null)) && ((type1 != null)) && ((type0 != null)))))
        {

          // Without a version change, rows are copied one to one: "Ext" + key goes to column 1,
          // and the display name for "Type" + key goes to column 2.
          if (!this.configService.isVersionChange)
          {
            for (int i = 0; i < settings.ExtensionLimit; ++i)
            {
              string key = Utils.GetPaddedString(i, 2, true);
              DataRow dRow = settings.SymbolList.NewRow();
              dRow[0] = i;
              dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
              // The Type values are DWORDs, so the cast yields the stored key, for example 7,
              // whose text form "7" is looked up in RegisteredFileTypes.
              int typeFlag = (int)GetNonNull(hashtable["Type" + key], typeof(string));
              dRow[2] = settings.RegisteredFileTypes.Get(typeFlag.ToString());
              settings.SymbolList.Rows.Add(dRow);
            }
          }
          else
          {
            // On a version change, the slot 09 extension decides the layout. It must consist only
            // of letters and digits; unlike the deadband check, underscore is not allowed here. An
            // empty extension leaves ind at 0 and counts as valid.
            string LastExtension = (string)GetNonNull(hashtable["Ext09"], typeof(string));

            string str = "abcdefghijklmnopqrstuvwxyz1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            char[] Structchar = str.ToCharArray();
            char[] valChar = LastExtension.ToCharArray();
            int valCharLen = valChar.GetUpperBound(0);
            int ind = 0;
            for (int j = 0; j < valCharLen + 1; j++)
            {
              ind = (valChar[j].ToString()).IndexOfAny(Structchar);
              if (ind != 0)
                break;
            }
            // Ten extensions: if slot 09 already holds XSY, ten rows are built with row 9 fixed to
            // XSY. Otherwise XSY takes row 9, and the old slot 09 entry moves to a new row 10,
            // giving 11 rows.
            if (ind == 0 && settings.ExtensionLimit == 10)
            {
              extString = (string)GetNonNull(hashtable["Ext09"], typeof(string));
              // Kept in fields so the 11-row branch can place this entry in row 10 after row 9 has
              // been replaced by XSY.
              symbNumber = (int)GetNonNull(hashtable["Type09"], typeof(string));
              if (extString == "XSY")
              {
                for (int i = 0; i < 10; ++i)
                {
                  int typeReg = 0;
                  string key = Utils.GetPaddedString(i, 2, true);
                  DataRow dRow = settings.SymbolList.NewRow();
                  switch (i)
                  {
                    case 0:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 1:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 2:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 3:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 4:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 5:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 6:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 7:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 8:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 9:
                      dRow[0] = i;
                      dRow[1] = "XSY";
                      typeReg = 9;
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                  }
                  settings.SymbolList.Rows.Add(dRow);
                }
              }
              else
              {
                for (int i = 0; i < 11; ++i)
                {
                  int typeReg = 0;
                  string key = Utils.GetPaddedString(i, 2, true);
                  DataRow dRow = settings.SymbolList.NewRow();

                  switch (i)
                  {
                    case 0:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 1:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 2:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 3:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 4:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 5:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 6:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 7:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 8:
                      dRow[0] = i;
                      dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                      typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 9:
                      dRow[0] = i;
                      dRow[1] = "XSY";
                      typeReg = 9;
                      dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                      break;
                    case 10:
                      dRow[0] = i;
                      dRow[1] = extString;
                      dRow[2] = settings.RegisteredFileTypes.Get(symbNumber.ToString());
                      break;
                  }
                  settings.SymbolList.Rows.Add(dRow);
                }
              }
            }
            else if ((ind == 0) && (settings.ExtensionLimit == 11))
            {
              extString10 = (string)GetNonNull(hashtable["Ext10"], typeof(string));
              symbNumber10 = (int)GetNonNull(hashtable["Type10"], typeof(string));
              for (int i = 0; i < 11; ++i)
              {
                int typeReg = 0;
                string key = Utils.GetPaddedString(i, 2, true);
                DataRow dRow = settings.SymbolList.NewRow();

                switch (i)
                {
                  case 0:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 1:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 2:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 3:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 4:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 5:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 6:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 7:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 8:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 9:
                    dRow[0] = i;
                    dRow[1] = "XSY";
                    typeReg = 9;
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 10:
                    dRow[0] = i;
                    dRow[1] = extString10;
                    dRow[2] = settings.RegisteredFileTypes.Get(symbNumber10.ToString());
                    break;
                }
                settings.SymbolList.Rows.Add(dRow);
              }
            }
            else if ((ind == 0) && (settings.ExtensionLimit == 12))
            {
              // Twelve extensions: handled like eleven, with row 11 additionally taken from slot
              // 11.
              extString10 = (string)GetNonNull(hashtable["Ext10"], typeof(string));
              symbNumber10 = (int)GetNonNull(hashtable["Type10"], typeof(string));
              extString11 = (string)GetNonNull(hashtable["Ext11"], typeof(string));
              symbNumber11 = (int)GetNonNull(hashtable["Type11"], typeof(string));

              for (int i = 0; i < 12; ++i)
              {
                int typeReg = 0;
                string key = Utils.GetPaddedString(i, 2, true);
                DataRow dRow = settings.SymbolList.NewRow();

                switch (i)
                {
                  case 0:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 1:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 2:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 3:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 4:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 5:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 6:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 7:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 8:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 9:
                    dRow[0] = i;
                    dRow[1] = "XSY";
                    typeReg = 9;
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 10:
                    dRow[0] = i;
                    dRow[1] = extString10;
                    dRow[2] = settings.RegisteredFileTypes.Get(symbNumber10.ToString());
                    break;
                  case 11:
                    dRow[0] = i;
                    dRow[1] = extString11;
                    dRow[2] = settings.RegisteredFileTypes.Get(symbNumber11.ToString());
                    break;
                }
                settings.SymbolList.Rows.Add(dRow);
              }
            }
            else
            {
              // A slot 09 extension with any other character, such as an underscore or a dot,
              // gives ten rows with row 9 forced to XSY, and any slots above 9 are left out.
              for (int i = 0; i < 10; ++i)
              {
                int typeReg = 0;
                string key = Utils.GetPaddedString(i, 2, true);
                DataRow dRow = settings.SymbolList.NewRow();

                switch (i)
                {
                  case 0:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 1:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 2:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 3:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 4:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 5:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 6:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 7:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 8:
                    dRow[0] = i;
                    dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                    typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                  case 9:
                    dRow[0] = i;
                    dRow[1] = "XSY";
                    typeReg = 9;
                    dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                    break;
                }
                settings.SymbolList.Rows.Add(dRow);
              }
            }
          }
        }
        else
        {

          // Reached when the count is outside 10..12 or a needed slot is null. The first nine rows
          // come from the registry, and row 9 is XSY.
          for (int i = 0; i < 10; ++i)
          {
            int typeReg = 0;
            string key = Utils.GetPaddedString(i, 2, true);

            DataRow dRow = settings.SymbolList.NewRow();
            switch (i)
            {
              case 0:
                dRow[0] = i;
                dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                break;
              case 1:
                dRow[0] = i;
                dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                break;
              case 2:
                dRow[0] = i;
                dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                break;
              case 3:
                dRow[0] = i;
                dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                break;
              case 4:
                dRow[0] = i;
                dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                break;
              case 5:
                dRow[0] = i;
                dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                break;
              case 6:
                dRow[0] = i;
                dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                break;
              case 7:
                dRow[0] = i;
                dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                break;
              case 8:
                dRow[0] = i;
                dRow[1] = (string)GetNonNull(hashtable["Ext" + key], typeof(string));
                typeReg = (int)GetNonNull(hashtable["Type" + key], typeof(string));
                dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                break;
              case 9:
                dRow[0] = i;
                dRow[1] = "XSY";
                typeReg = 9;
                dRow[2] = settings.RegisteredFileTypes.Get(typeReg.ToString());
                break;

            }
            settings.SymbolList.Rows.Add(dRow);
          }
        }
      }
      return settings;
    }

    private ArrayList GetRegisteredSymbolTypes()
    {
      ArrayList resourceStrings = new ArrayList();



      return resourceStrings;
    }

    /// <summary>
    /// Reads the shutdown batch path, DCOM security, DNS scanning and the wait after shutdown, with
    /// "" or 0 for any missing value.
    /// </summary>
    private ServerSettings GetServerSettings(Hashtable hashtable)
    {
      ServerSettings settings = new ServerSettings();

      settings.BatchFilePath = (string)GetNonNull(hashtable["ShutDown"], typeof(string));
      settings.DcomSecurity = ((int)GetNonNull(hashtable["DCOMsecurity"], typeof(int)) == 0) ? false : true;
      settings.DnsScanning = ((int)GetNonNull(hashtable["DnsEnable"], typeof(int)) == 0) ? false : true;
      settings.WaitAfterShutdown = (int)GetNonNull(hashtable["SleepDown"], typeof(int));

      return settings;
    }

    /// <summary>
    /// AllowMultipleConnections is true for any non-zero AutoRelease, and SaveConfiguration writes
    /// 3000 for true. Registry value names are case-insensitive, but the Hashtable keys keep the
    /// stored spelling, so both spellings of ReloadDatabase are tried. If neither exists, the
    /// property keeps its default.
    /// </summary>
    private PLCSettings GetPlcSettings(Hashtable hashtable)
    {
      PLCSettings settings = new PLCSettings();

      settings.AllowMultipleConnections = ((int)GetNonNull(hashtable["AutoRelease"], typeof(int)) == 0) ? false : true;

      if (hashtable["ReloadDatabase"] != null)
      {
        settings.ReloadDatabase = ((int)GetNonNull(hashtable["ReloadDatabase"], typeof(int)) == 0) ? false : true;
      }
      else if (hashtable["ReloadDataBase"] != null)
      {
        settings.ReloadDatabase = ((int)GetNonNull(hashtable["ReloadDataBase"], typeof(int)) == 0) ? false : true;
      }

      settings.CheckRate = (int)GetNonNull(hashtable["DevRefreshRate"], typeof(int));

      return settings;
    }

    /// <summary>
    /// Copies the communication options from the options table. Flags are true for any non-zero
    /// value, and rates are taken without range checks.
    /// </summary>
    private CommunicationSettings GetCommunicationSettings(Hashtable hashtable)
    {
      CommunicationSettings settings = new CommunicationSettings();

      settings.ChangePlcStatus = ((int)GetNonNull(hashtable["ChangePLCMode"], typeof(int)) == 0) ? false : true;
      settings.EnableOPC = ((int)GetNonNull(hashtable["OPCExtension"], typeof(int)) == 0) ? false : true;
      settings.QuickItemValidation = ((int)GetNonNull(hashtable["LightValidateItems"], typeof(int)) == 0) ? false : true;
      settings.MinUpdateRate = (int)GetNonNull(hashtable["MinUpdateRate"], typeof(int));
      settings.SamplingRate = (int)GetNonNull(hashtable["XwayRcvRate"], typeof(int));
      settings.XwayPushdata = (int)GetNonNull(hashtable["XwaySlaveGate"], typeof(int));
      settings.OverrunBehaviour = (Overrun)Utils.GetValidEnumValue(typeof(Overrun), (int)GetNonNull(hashtable["AcceptOverRun"], typeof(int)));

      return settings;
    }

    /// <summary>
    /// Gets the registry list.
    /// </summary>
    /// <param name="regPath">The reg path.</param>
    public Hashtable GetRegistryList(string regPath)
    {
      // Snapshots each value under regPath into a Hashtable keyed by value name, with DWORDs boxed
      // as int and text as string. CreateSubKey creates the key when it is absent, which gives an
      // empty table, and it needs write access.
      Hashtable hashTable = new Hashtable();
      RegistryKey regKey = Registry.LocalMachine.CreateSubKey(regPath);
      string[] valueNames = regKey.GetValueNames();

      for (int i = 0; i < valueNames.Length; i++)
        hashTable.Add(valueNames[i], regKey.GetValue(valueNames[i]));

      return hashTable;
    }

    /// <summary>
    /// Version.
    /// </summary>
    public override int Version
    {
      // The getter reads the registry on every call (0 when missing) through Convert.ToInt32,
      // which accepts text or a DWORD. It does not return what the setter stores in the version
      // field.
      get { return Convert.ToInt32(RegistryConfigService.GetRegistryKey(regVersionParentKey, regVersionKey, 0)); }
      set { version = value; }
    }

    /// <summary>
    /// Gets the registry key.
    /// </summary>
    /// <param name="regPath">The reg path.</param>
    /// <param name="keyName">Name of the key.</param>
    /// <param name="defaultValue">The default value.</param>
    public static object GetRegistryKey(string regPath, string keyName, object defaultValue)
    {
      // Returns the stored value, or defaultValue when the value is absent; the key itself is
      // created if missing.
      RegistryKey regKey = Registry.LocalMachine.CreateSubKey(regPath);
      object keyValue = regKey.GetValue(keyName, defaultValue);

      return keyValue;
    }

    public static object GetRegistryKey(string regPath, string keyName)
    {
      // Same as the overload above, but returns null when the value is absent.
      RegistryKey regKey = Registry.LocalMachine.CreateSubKey(regPath);
      object keyValue = regKey.GetValue(keyName);

      return keyValue;
    }

    /// <summary>
    /// Gets the non null.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="typeName">Name of the type.</param>
    private object GetNonNull(object data, Type typeName)
    {
      // Existing values are returned unchanged, so a value of the wrong registry kind still
      // reaches the caller's cast. Only a missing value is replaced: by "" when typeName is
      // string, and by a boxed int 0 otherwise.
      if (data != null)
        return data;

      if (typeName == typeof(string))
        return string.Empty;

      return 0;
    }

    /// <summary>
    /// Saves the configuration.
    /// </summary>
    /// <param name="activeConfig">The active config.</param>
    public static bool SaveConfiguration(IConfigService activeConfig)
    {
      // Deleting and recreating the device and analog trees removes entries for devices and
      // deadband types that no longer exist. The options key is only opened, so option values not
      // written below keep their earlier contents.
      if (Registry.LocalMachine.OpenSubKey(regDevicePath, true) != null)
        Registry.LocalMachine.DeleteSubKeyTree(regDevicePath);
      Registry.LocalMachine.CreateSubKey(regDevicePath);

      Registry.LocalMachine.CreateSubKey(regOptionsPath);

      if (Registry.LocalMachine.OpenSubKey(regAnalogPath, true) != null)
        Registry.LocalMachine.DeleteSubKeyTree(regAnalogPath);
      Registry.LocalMachine.CreateSubKey(regAnalogPath);

      // The version value is always written as the text "340", whatever version was loaded.
      Registry.LocalMachine.CreateSubKey(regVersionParentKey).SetValue(regVersionKey, int.Parse("340").ToString());

      string paddedStr;

      RegistryKey deviceKey = Registry.LocalMachine.CreateSubKey(regDevicePath);
      // GetDevices reads NbDevices and AliasIDMax back; the device values below carry the same
      // padded-index suffix.
      deviceKey.SetValue("NbDevices", activeConfig.Devices.Count);
      deviceKey.SetValue("AliasIDMax", activeConfig.AliasMaxID);
      for (int i = 0; i < activeConfig.Devices.Count; i++)
      {
        paddedStr = Utils.GetPaddedString(i, 2, true);
        DeviceInfo di = activeConfig.Devices[i];
        paddedStr = Utils.GetPaddedString(i, 2, true);
        deviceKey.SetValue("AliasID" + paddedStr, di.DeviceID);
        deviceKey.SetValue("Alias" + paddedStr, di.DeviceName);
        deviceKey.SetValue("Path" + paddedStr, di.DeviceAddress);

        deviceKey.SetValue("Pload" + paddedStr, (int)di.GenericDeviceInfo.PreLoad);
        deviceKey.SetValue("Refresh" + paddedStr, BoolToInt(di.GenericDeviceInfo.DynamicConsistency));
        deviceKey.SetValue("Consistency" + paddedStr, (int)di.GenericDeviceInfo.ConsistencyLevel);
        deviceKey.SetValue("Simulation" + paddedStr, BoolToInt(di.GenericDeviceInfo.Simulated));
        deviceKey.SetValue("ReadOnly" + paddedStr, BoolToInt(di.GenericDeviceInfo.ReadOnly));
        deviceKey.SetValue("UsingDataDic" + paddedStr, BoolToInt(di.GenericDeviceInfo.UsingDataDictionary));

        string pathOFSTable = di.GenericDeviceInfo.SymbolTablePath;
        int firstSymbolFileValueCheck = 0;

        // CheckDev is 1 only when a symbol path is set and CellContext.IsValidExtension accepts
        // the device for one of the flag groups {1}, {2, 4} or {7, 8}. It is decided before the
        // machine prefix is added to the path.
        if (pathOFSTable.Trim() != string.Empty)
        {
          int[] extProperty1 = new int[] { 1 };
          int[] extProperty2 = new int[] { 2, 4 };
          int[] extProperty3 = new int[] { 7, 8 };

          if (CellContext.IsValidExtension(di, extProperty1) || CellContext.IsValidExtension(di, extProperty2) || CellContext.IsValidExtension(di, extProperty3))
            firstSymbolFileValueCheck = 1;
        }

        // Reverses the load-time split: a remote device named HOST with path C:\a.stu is stored as
        // "<HOST>C:\a.stu".
        if (di.GenericDeviceInfo.DbAccess == DatabaseAccess.Remote && di.GenericDeviceInfo.MachineName.Trim() != string.Empty)
        {
          pathOFSTable = "<" + di.GenericDeviceInfo.MachineName.Trim() + ">" + pathOFSTable;
        }

        deviceKey.SetValue("CheckDev" + paddedStr, firstSymbolFileValueCheck);

        // Empty symbol paths and comments are not written; on the next load CheckAndReset finds
        // them missing and writes the defaults.
        if (pathOFSTable.Trim().Length != 0)
          deviceKey.SetValue("Symb" + paddedStr, pathOFSTable);

        deviceKey.SetValue("Unloc" + paddedStr, BoolToInt(di.GenericDeviceInfo.UnlocatedSupport));

        if (di.GenericDeviceInfo.Comment.Trim().Length != 0)
          deviceKey.SetValue("Comment" + paddedStr, di.GenericDeviceInfo.Comment);

        deviceKey.SetValue("DeviceTo" + paddedStr, di.CommunicationInfo.Adjustment.DeviceTimeout);
        deviceKey.SetValue("FrameTo" + paddedStr, di.CommunicationInfo.Adjustment.FrameTimeout);
        deviceKey.SetValue("MaxChannel" + paddedStr, di.CommunicationInfo.Adjustment.MaxChannel);
        deviceKey.SetValue("MaxPending" + paddedStr, di.CommunicationInfo.Adjustment.MaxPending);
        deviceKey.SetValue("StampRegArea" + paddedStr, BoolToInt(di.CommunicationInfo.PushData.StampOption));
        deviceKey.SetValue("RateRegArea" + paddedStr, di.CommunicationInfo.PushData.QualityCheckRate);
        deviceKey.SetValue("SizeRegArea" + paddedStr, di.CommunicationInfo.PushData.Size);
        deviceKey.SetValue("LocalRegArea" + paddedStr, (int)di.CommunicationInfo.PushData.InitialValue);
        deviceKey.SetValue("BaseRegArea" + paddedStr, (int)di.CommunicationInfo.PushData.BaseAddress);

      }

      RegistryKey optKey = Registry.LocalMachine.CreateSubKey(regOptionsPath);
      // VerifyDevices and ConsistencyLevel are written as constants, not taken from DynamicDevice.
      optKey.SetValue("VerifyDevices", 1);
      optKey.SetValue("ConsistencyLevel", 0);
      optKey.SetValue("GlobalSimulation", BoolToInt(activeConfig.DynamicDevice.Generic.Simulated));
      optKey.SetValue("GlobalNoWrite", BoolToInt(activeConfig.DynamicDevice.Generic.ReadOnly));
      optKey.SetValue("GlobalUnloc", BoolToInt(activeConfig.DynamicDevice.Generic.UnlocatedSupport));
      optKey.SetValue("GlobalDeviceTO", activeConfig.DynamicDevice.CommunicationInfo.Adjustment.DeviceTimeout);
      optKey.SetValue("GlobalNbPath", activeConfig.DynamicDevice.CommunicationInfo.Adjustment.MaxChannel);
      optKey.SetValue("GlobalFrameTO", activeConfig.DynamicDevice.CommunicationInfo.Adjustment.FrameTimeout);

      RegistryKey anRegKey = Registry.LocalMachine.CreateSubKey(regAnalogPath);
      // Each deadband row is written back as name=[lower;upper], with any decimal commas turned
      // into dots. A row "INT" with -1,5 and 2 becomes "INT=[-1.5;2]", the form
      // GetDeadbandSettings parses.
      int numEntries = activeConfig.DeadbandSettings.Rows.Count;
      anRegKey.SetValue("NbTypes", numEntries);
      for (int i = 0; i < numEntries; ++i)
      {
        string lowerValStr = activeConfig.DeadbandSettings.Rows[i][2].ToString();
        lowerValStr = lowerValStr.Replace(',', '.');
        string upperValStr = activeConfig.DeadbandSettings.Rows[i][3].ToString();
        upperValStr = upperValStr.Replace(',', '.');

        string strKey = string.Empty;

        strKey += activeConfig.DeadbandSettings.Rows[i][1];
        strKey += "=[";
        strKey += lowerValStr;
        strKey += ";";
        strKey += upperValStr;
        strKey += "]";

        paddedStr = Utils.GetPaddedString(i, 2, true);
        anRegKey.SetValue("Type" + paddedStr, strKey);
      }

      optKey.SetValue("OverWriteLog", BoolToInt(activeConfig.DiagnosticSettings.EnableOverwriteLogFile));
      optKey.SetValue("DebugLogActive", BoolToInt(activeConfig.DiagnosticSettings.EnableDiagnosticLog));
      optKey.SetValue("XWayLogActive", BoolToInt(activeConfig.DiagnosticSettings.EnableNetworkLog));

      // Empty paths are written as empty strings, which GetDiagnosticSettings reads as logging
      // off.
      if (activeConfig.DiagnosticSettings.DiagnosticLogPath.Trim().Length != 0)
        optKey.SetValue("DebugLogFile", activeConfig.DiagnosticSettings.DiagnosticLogPath);
      else
        optKey.SetValue("DebugLogFile", "");

      if (activeConfig.DiagnosticSettings.NetworkLogPath.Trim().Length != 0)
        optKey.SetValue("XWayLogFile", activeConfig.DiagnosticSettings.NetworkLogPath);
      else
        optKey.SetValue("XWayLogFile", "");

      optKey.SetValue("DebugSymbolSdk", BoolToInt(activeConfig.DiagnosticSettings.EnableSymbolManager));
      optKey.SetValue("DebugRequestSdk", BoolToInt(activeConfig.DiagnosticSettings.EnableQueryGenerator));

      int spyMode = 0;
      int showWindow = 0;
      // ServerMode maps to the spy/show pair that GetDiagnosticSettings reads back: Hidden 0/0,
      // Control 0/2, Diagnostic 0/1, VerboseDiagnostic 1/1. Any other mode writes 0/0.
      switch (activeConfig.DiagnosticSettings.ServerMode)
      {
        case ServerMode.Hidden:
          spyMode = 0;
          showWindow = 0;
          break;
        case ServerMode.Control:
          spyMode = 0;
          showWindow = 2;
          break;
        case ServerMode.Diagnostic:
          spyMode = 0;
          showWindow = 1;
          break;
        case ServerMode.VerboseDiagnostic:
          spyMode = 1;
          showWindow = 1;
          break;
      }

      optKey.SetValue("OPCSpyMode", spyMode);
      optKey.SetValue("ShowWindow", showWindow);

      optKey.SetValue("SimuRandomInit", (int)activeConfig.SimulationSettings.InitialValue);
      optKey.SetValue("SimuMaxValue", activeConfig.SimulationSettings.MaxValue);
      optKey.SetValue("SimuFactor", activeConfig.SimulationSettings.NotificationAdjust);
      optKey.SetValue("SimulatorMode", BoolToInt(activeConfig.SimulationSettings.SimulatorMode));


      RegistryKey symKey = Registry.LocalMachine.CreateSubKey(regSymbolsPath);

      int numExt = activeConfig.SymbolSettings.SymbolList.Rows.Count;

      // The extension count goes to the symbols key here and to the FileTypes key below. The
      // directory goes to the options key, where GetSymbolSettings reads Symbols.
      symKey.SetValue("NbExtensions", numExt);
      optKey.SetValue("Symbols", activeConfig.SymbolSettings.DirectoryPath);

      // remove the type and ext subkeys
      string[] allValueNames = symKey.GetValueNames();
      // Old Ext and Type values are removed first, so a shorter list leaves no stale higher slots
      // behind.
      for (int i = 0; i < allValueNames.Length; i++)
      {
        if (allValueNames[i].StartsWith("Ext") || allValueNames[i].StartsWith("Type"))
          symKey.DeleteValue(allValueNames[i]);
      }
      //deleting old value

      RegistryKey rktemp = Registry.LocalMachine.CreateSubKey(regFileTypesPath);

      // The FileTypes key is cleared completely, not just its Ext and Type values.
      string[] TValueNames = rktemp.GetValueNames();
      for (int i = 0; i < TValueNames.Length; i++)
      {
        rktemp.DeleteValue(TValueNames[i]);
      }

      rktemp.SetValue("NbExtensions", numExt);

      // Rows are written in list order, so the slot numbers on disk are the row positions, not the
      // values in column 0.
      for (int i = 0; i < numExt; ++i)
      {
        int value = 0;
        // An exception in a row, such as a cell that is not a string, is swallowed. That slot is
        // then left unwritten, while NbExtensions still counts it.
        try
        {
          // Finds the registered type whose display name equals the row's column 2 and writes its
          // key as an int; no match writes 0. GetSymbolSettings turns that int back into the
          // display name when loading.
          for (int j = 0; j < (activeConfig.SymbolSettings.RegisteredFileTypes.Count); ++j)
          {
            string curStr = (string)activeConfig.SymbolSettings.SymbolList.Rows[i][2];
            string curres = (string)activeConfig.SymbolSettings.RegisteredFileTypes[j];

            if (curStr == curres)
            {
              value = int.Parse(activeConfig.SymbolSettings.RegisteredFileTypes.GetKey(j));
              break;
            }
          }
          string str = (string)activeConfig.SymbolSettings.SymbolList.Rows[i][1];
          paddedStr = Utils.GetPaddedString(i, 2, true);
          symKey.SetValue("Ext" + paddedStr, str);
          symKey.SetValue("Type" + paddedStr, value);
          rktemp.SetValue("Ext" + paddedStr, str);
          rktemp.SetValue("Type" + paddedStr, value);
        }
        catch (Exception) { }
      }


      optKey.SetValue("ChangePLCMode", BoolToInt(activeConfig.CommunicationSettings.ChangePlcStatus));
      optKey.SetValue("OPCExtension", BoolToInt(activeConfig.CommunicationSettings.EnableOPC));
      optKey.SetValue("LightValidateItems", BoolToInt(activeConfig.CommunicationSettings.QuickItemValidation));
      optKey.SetValue("MinUpdateRate", activeConfig.CommunicationSettings.MinUpdateRate);
      optKey.SetValue("XwayRcvRate", activeConfig.CommunicationSettings.SamplingRate);
      optKey.SetValue("XwaySlaveGate", activeConfig.CommunicationSettings.XwayPushdata);
      optKey.SetValue("AcceptOverRun", (int)activeConfig.CommunicationSettings.OverrunBehaviour);

      // An empty batch path is not written, so an earlier ShutDown value stays in the options key.
      if (activeConfig.ServerSettings.BatchFilePath.Trim().Length != 0)
        optKey.SetValue("ShutDown", activeConfig.ServerSettings.BatchFilePath);

      optKey.SetValue("DCOMsecurity", BoolToInt(activeConfig.ServerSettings.DcomSecurity));
      optKey.SetValue("DnsEnable", BoolToInt(activeConfig.ServerSettings.DnsScanning));
      optKey.SetValue("SleepDown", activeConfig.ServerSettings.WaitAfterShutdown);

      // AllowMultipleConnections is stored as 3000 or 0; the loader treats any non-zero value as
      // true.
      optKey.SetValue("AutoRelease", activeConfig.PLCSettings.AllowMultipleConnections ? 3000 : 0);
      optKey.SetValue("DevRefreshRate", activeConfig.PLCSettings.CheckRate);
      optKey.SetValue("ReloadDataBase", RegistryConfigService.BoolToInt(activeConfig.PLCSettings.ReloadDatabase));

      // CurrentLanguage must name a Language member (case is ignored), or Enum.Parse throws. The
      // number is stored as text, which the constructor and LoadFromRegistry require.
      int lcid = (int)Enum.Parse(typeof(Language), activeConfig.CurrentLanguage, true);
      RegistryKey lcidKey = Registry.LocalMachine.CreateSubKey(regLanguageParentKey);
      lcidKey.SetValue(regLanguageKey, lcid.ToString());

      RegistryKey signKey = Registry.LocalMachine.CreateSubKey(regSignatureParentKey);
      // DirtyCode goes to the signature value. LoadFromRegistry reads it with a fallback of 340,
      // GetDirtyCode with a fallback of 0.
      signKey.SetValue(regSignatureKey, activeConfig.DirtyCode);

      // Returns true whenever it gets this far; failures surface as exceptions instead.
      return true;
    }

    /// <summary>
    /// Sets the version key.
    /// </summary>
    public void SetVersionKey()
    {
      // Writes the version value as the text "340", the same value SaveConfiguration writes.
      RegistryKey key = Registry.LocalMachine.CreateSubKey(regVersionParentKey);

      key.SetValue(regVersionKey, int.Parse("340").ToString());
    }

    public void SetOldVersionKey()
    {
      // Writes the version value as the text "32".
      RegistryKey key = Registry.LocalMachine.CreateSubKey(regVersionParentKey);

      key.SetValue(regVersionKey, int.Parse("32").ToString());
    }
    /// <summary>
    /// Upgrades the registry settings.
    /// </summary>
    public void UpgradeRegistrySettings()
    {
      // Renumbers the loaded devices 0, 1, 2 … in list order, sets aliasIDMax to the last number
      // (-1 for an empty list), then saves everything, so deviceList must have been loaded first.
      // Three devices with IDs 5, 5 and 9 become 0, 1 and 2, with aliasIDMax 2.
      int newID = 0;

      foreach(DeviceInfo dInfo in this.deviceList)
        dInfo.DeviceID = newID++;

      this.aliasIDMax = newID - 1;

      // Passes this instance as the configuration to save, so the values written are this object's
      // current properties.
      RegistryConfigService.SaveConfiguration(this);
    }

    /// <summary>
    /// Get support languages.
    /// </summary>
    public override System.Collections.Specialized.NameValueCollection GetSupportedLanguages()
    {
      // Returns an empty collection; no languages are listed here.
      System.Collections.Specialized.NameValueCollection languages = new System.Collections.Specialized.NameValueCollection();

      return languages;
    }

    public static int BoolToInt(bool val)
    {
      // Flags are stored as 1 or 0 DWORDs, the form the flag readers in this class decode.
      return val ? 1 : 0;
    }

    public virtual void InitializeService()
    {
      // Raises Initialize with empty arguments; no other setup happens here.
      OnInitialize(EventArgs.Empty);
    }

    public virtual void UnloadService()
    {
      OnUnload(EventArgs.Empty);
    }

    protected virtual void OnInitialize(EventArgs e)
    {
      // The null test skips raising the event when nobody has subscribed.
      if (Initialize != null)
      {
        Initialize(this, e);
      }
    }

    protected virtual void OnUnload(EventArgs e)
    {
      if (Unload != null)
      {
        Unload(this, e);
      }
    }

    public override bool IsLocked()
    {
      // Reads the lock value live on every call instead of using the lockStatus field set by
      // LoadFromRegistry. A missing value counts as unlocked, and a text value would fail the
      // cast.
      int lockStat = (int)RegistryConfigService.GetRegistryKey(regLockStatusParentKey, regLockStatusKey, 0);
      if (lockStat != 0)
        return true;
      else
        return false;
    }


    public bool CheckRegistryPresent()
    {
      // Unlike the CreateSubKey calls elsewhere, OpenSubKey does not create keys, so this reports
      // whether both parent keys exist. The constructor already reads LCID through CreateSubKey,
      // which creates the language parent key, so after construction only the lock-status parent
      // key decides the result.
      RegistryKey rkey1 = Registry.LocalMachine.OpenSubKey(regLockStatusParentKey);
      RegistryKey rkey2 = Registry.LocalMachine.OpenSubKey(regLanguageParentKey);

      if (rkey1 != null && rkey2 != null)
        return true;
      else
        return false;
    }


    public static int GetLangIndex()
    {
      // ToString followed by int.Parse accepts LCID stored as text or as a DWORD, and gives 0 when
      // it is absent.
      return int.Parse(RegistryConfigService.GetRegistryKey(regLanguageParentKey, regLanguageKey, 0).ToString());
    }


    public static int GetDirtyCode()
    {
      // The signature must be stored as a DWORD for this cast to succeed. Its fallback is 0,
      // unlike the 340 used in LoadFromRegistry.
      return (int)RegistryConfigService.GetRegistryKey(regSignatureParentKey, regSignatureKey, 0);
    }
  }

}
