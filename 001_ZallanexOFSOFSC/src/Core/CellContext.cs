/*
 * Works out, for one device, which property cells a device editor shows and whether each one is
 * Enabled or Disabled, based on the device's communication driver, its PLC option, its address
 * text and the extension of its symbol table file. A single instance, created in the static
 * constructor, holds a cache with one Cell object per DeviceProperty. Every builder borrows those
 * same objects through GetCell, which overwrites their State, so a cell's state is whatever the
 * last GetCell call for that property set. GetContext chooses a builder by driver. The builders
 * combine shared groups (DeviceDefaultInformation, DriverInformation, PushDataInformation), add or
 * remove single cells, and ask rule methods that match the symbol file extension against
 * configured file types. Some builders also write back into the DeviceInfo they receive, clearing
 * MachineName or setting DynamicConsistency to false.
 */
using System;
using System.Collections;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.Windows.Forms;
using Zallanex.Windows.Forms.Enums;
using Zallanex.OFS.OFSC.Services.Configuration;

namespace Zallanex.OFS.OFSC.Core
{
	/// <summary>
	/// Can only be reached through Instance, because the one constructor is private and is run once
	/// by the static constructor.
	/// </summary>
	public class CellContext
	{
		/// <summary>
		/// Maps each DeviceProperty to the one Cell object used for it. CreateCache fills it in the
		/// constructor and nothing removes entries, so every collection this class returns holds
		/// references to these same objects.
		/// </summary>
		private Hashtable cellCache = null;			// Hashtable for Cell Object

		/// <summary>
		/// These seven single-element arrays are file-type codes passed as expectedFileTypes to
		/// IsValidExtension. There each code is turned into its decimal string (for example 4
		/// becomes "4") and used as a key into RegisteredFileTypes.
		/// </summary>
		private readonly int[] PL7 =  new int[]{1};
		private readonly int[] CONCEPT =  new int[]{4};
		private readonly int[] MODSOFT =  new int[]{5};
		private readonly int[] CSV =  new int[]{6};
		private readonly int[] UNITYPRO = new int[]{7};
		private readonly int[] UNITYEXP =  new int[]{8};
		private readonly int[] CONCEPTEXP = new int[]{2};

		/// <summary>
		/// Assigned once by the static constructor and handed to every caller by Instance, so the
		/// cell states it holds are shared across all callers.
		/// </summary>
		private static CellContext context = null;	// single CellContext instance
		
		/// <summary>
		/// Fills the cache before anything can call GetCell. GetCell has no fallback for a property
		/// that is missing from the cache.
		/// </summary>
		private CellContext()
		{
			cellCache = new Hashtable();

			CreateCache();
		}
		/// <summary>
		/// The runtime runs this before the first use of the class, so Instance never returns an
		/// uninitialised instance.
		/// </summary>
		static CellContext()
		{
			context = new CellContext();
		}
		
		public static CellContext Instance
		{
			get{return context;}
		}

		// top level method
		public CellCollection GetContext(DeviceInfo deviceInfo)
		{
			// The builder is chosen by the driver's SelectedAddress. Some builders later read a
			// SelectedAddress or PlcOption parsed from the DeviceAddress text, and that parsed
			// value can differ from this one.
			Driver selectedAddress = deviceInfo.CommunicationInfo.Driver.SelectedAddress;
			
			CellCollection cells;
			switch(selectedAddress)
			{
				case Driver.ModbusSerial:
					cells = this.GetModbusSerialContext(deviceInfo);
					break;
				case Driver.TCP_IP_Direct:
					cells = this.GetTcpIpDirectContext(deviceInfo);
					break;
				case Driver.ModbusPlus:
					cells = this.GetModbusPlusContext(deviceInfo);
					break;
				case Driver.USB:
					cells = this.GetUSBContext(deviceInfo);
					break;
				case Driver.ModbusTCPGateway:
					cells = this.GetModbusTcpGatewayContext(deviceInfo);
					break;
				case Driver.UNITELWAY:
					cells = this.GetUnitelWaytContext(deviceInfo);
					break;
				case Driver.FIP:
					cells = this.GetFIPContext(deviceInfo);
					break;
				case Driver.UFP:
					cells = this.GetUFPContext(deviceInfo);
					break;
				case Driver.FIP_PCMICA:
					cells = this.GetFipPCMCIAContext(deviceInfo);
					break;
				case Driver.ISAWAY:
					cells = this.GetISAWAYContext(deviceInfo);
					break;
				case Driver.PCIWAY:
					cells = this.GetPCIWAYDirectContext(deviceInfo);
					break;
				case Driver.TCP_IP_Xway:
					cells = this.GetTcpIpXWAYContext(deviceInfo);
					break;
				case Driver.ETHWAY:
					cells = this.GetEthwayContext(deviceInfo);
					break;
				case Driver.USBX:
					cells = this.GetUSBXContext(deviceInfo);
					break;
				case Driver.XWAYGATEWAY:
					cells = this.GetXwayGatewayContext(deviceInfo);
					break;
				// Any driver value not listed above, including values added to Driver later, gets
				// the fixed default layout, which does not depend on deviceInfo.
				default:
					cells = this.GetDefaultContext();
					break;
			}
            // GetCell writes Invisible into the shared LongFormat cell before it is passed to
            // Remove, so that cell object leaves here with state Invisible whatever the branch
            // set.
            cells.Remove(GetCell(DeviceProperty.LongFormat, CellState.Invisible));

			return cells;
		}
		
		/// <summary>
		/// Returns a fixed set of eighteen cells, in a fixed order, with fixed states. It reads no
		/// device data, but calling it still overwrites the shared state of each of these cells.
		/// </summary>
		public CellCollection GetDefaultDeviceCells()
		{
			CellCollection cells = new CellCollection();
			
			cells.Add(GetCell(DeviceProperty.SelectedDriver,		CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.PLCType,				CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.PLCRevision,			CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.DynamicConsistency,	CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.HistoricalData,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.AdditionFile,			CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.UsingDataDictionary,	CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.PushDataOption,		CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.PushObjectOption,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.PushDataCycleTime,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.PushDataOffset,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.ApplevinLevel,			CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MaximumNoRangeSupport,	CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.ConnectionInformation,	CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.AliasName,				CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.XWayGateway,			CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.Path,					CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MaxPending,		CellState.Disabled));
			
			return cells;
		}
		/// <summary>
		/// Builds the same eighteen cells, in the same order and with the same states, as the
		/// parameterless overload.
		/// </summary>
		public CellCollection GetDefaultDeviceCells(bool DynamicConsistencyChecked)
		{
			CellCollection cells = new CellCollection();
			
			cells.Add(GetCell(DeviceProperty.SelectedDriver,		CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.PLCType,				CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.PLCRevision,			CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.DynamicConsistency,	CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.HistoricalData,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.AdditionFile,			CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.UsingDataDictionary,	CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.PushDataOption,		CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.PushObjectOption,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.PushDataCycleTime,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.PushDataOffset,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.ApplevinLevel,			CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MaximumNoRangeSupport,	CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.ConnectionInformation,	CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.AliasName,				CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.XWayGateway,			CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.Path,					CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MaxPending,		CellState.Disabled));
			
			return cells;
		}

		/// <summary>
		/// A subset of eight of the default device cells: the driver selector, historical data,
		/// addition file, data dictionary, connection information, alias, path and max pending.
		/// </summary>
		public CellCollection GetDynamicDeviceCells()
		{
			CellCollection cells = new CellCollection();
			
			cells.Add(GetCell(DeviceProperty.SelectedDriver,		CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.HistoricalData,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.AdditionFile,			CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.UsingDataDictionary,	CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.ConnectionInformation,	CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.AliasName,				CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.Path,					CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MaxPending,		CellState.Disabled));
			
			return cells;
		}
		/// <summary>
		/// Check whether SymbolFile is exist or not
		/// </summary>
		/// <param name="deviceInfo"></param>
		/// <param name="expectedFileTypes"></param>
		/// <returns></returns>
		public static bool IsValidExtension(DeviceInfo deviceInfo, int[] expectedFileTypes)
		{
			// The service is cast directly and its SymbolSettings is used later. The method works
			// only with configuration data and the device's SymbolTablePath; it does not check the
			// file system.
			MultiConfigService configService =(MultiConfigService)ServiceManager.Services.GetService(typeof(MultiConfigService));

			string filePath = deviceInfo.GenericDeviceInfo.SymbolTablePath;
			string fileType = string.Empty;
			// With no symbol table path there is no extension to classify, so no file type can
			// match.
			if(filePath == null || filePath == string.Empty)
				return false;
			
			// Takes the text after the last dot anywhere in the path. For "plant.abc" this gives
			// "abc". For "C:\dir.v2\file" the last dot is in the folder name, so the result is
			// "v2\file", which the length check below then rejects.
			int lastDotPosition = filePath.LastIndexOf(".");
			if(lastDotPosition == -1)
				return false;
			
			fileType = filePath.Substring(lastDotPosition + 1);
			// Extensions longer than three characters never match. "x.abcd" gives "abcd", which
			// has length 4, so the method returns false before looking at the configuration.
			if(fileType.Length >3)
				return false;
			
			bool validfileType = false;
			SymbolList storages = null;
			// With no symbol settings configured, no extension is recognised and the method
			// returns false.
			if(configService.SymbolSettings != null)
			{
				storages = configService.SymbolSettings.SymbolList;
			}
			else
				return false;

			// Builds a DataTable-style filter on the Suffix column. Each single quote is doubled
			// so that a quote inside the extension stays inside the string literal of the filter
			// expression.
			System.Data.DataRow[] aSymbolRow = storages.Select("Suffix ='" +fileType.Replace("'", "''")+"'");
			
			if(aSymbolRow.Length >0)
			{
			// Only the first matching row counts. Its third column (index 2) holds the type name
			// that is compared with the registered types.
			string value = aSymbolRow[0][2].ToString();
            string expFileType;
			// Returns true as soon as any expected code maps, through RegisteredFileTypes, to that
			// same type name. An empty expectedFileTypes array gives false.
			foreach(int filetype in expectedFileTypes)
			{
				expFileType = configService.SymbolSettings.RegisteredFileTypes.Get(filetype.ToString());
				if(expFileType == value)
				{
					validfileType = true;
					break;
				}
			}
			}
			return validfileType;
		}
		/// <summary>
		/// Check whether SymbolFile is exist or not with specific PLCType
		/// </summary>
		/// <param name="deviceInfo"></param>
		/// <param name="expectedFileTypes"></param>
		/// <param name="PLCType"></param>
		/// <returns></returns>
		public static bool IsValidExtension(DeviceInfo deviceInfo, int[] expectedFileTypes, string PLCType)
		{
			// Runs the same extension checks as the two-argument overload, and also requires the
			// last segment of the device address to equal PLCType.
			MultiConfigService configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(MultiConfigService));

			string filePath = deviceInfo.GenericDeviceInfo.SymbolTablePath;
			string fileType = string.Empty;
			string PLCTypeFile = deviceInfo.DeviceAddress;
			string plctype = string.Empty;
			if(filePath == null || filePath == string.Empty)
				return false;
			
			int lastDotPosition = filePath.LastIndexOf(".");
			if(lastDotPosition == -1)
				return false;
			
			fileType = filePath.Substring(lastDotPosition + 1);
			if(fileType.Length >3)
				return false;

			// The variable is reused for the last slash in the device address. For "ABC:1.2/QW",
			// plctype becomes "QW". An address with no slash returns false here, before the
			// configuration is read.
			lastDotPosition = PLCTypeFile.LastIndexOf("/");
			if(lastDotPosition == -1)
				return false;
			
			plctype = PLCTypeFile.Substring(lastDotPosition + 1);

			
			bool validfileType = false;
			SymbolList storages = null;
			if(configService.SymbolSettings != null)
			{
				storages = configService.SymbolSettings.SymbolList;
			}
			else
				return false;

			System.Data.DataRow[] aSymbolRow = storages.Select("Suffix ='" +fileType.Replace("'", "''")+"'");
			
			if(aSymbolRow.Length >0)
			{
				string value = aSymbolRow[0][2].ToString();
				string expFileType;
				foreach(int filetype in expectedFileTypes)
				{
					expFileType = configService.SymbolSettings.RegisteredFileTypes.Get(filetype.ToString());
					// The PLC type test does not depend on the loop variable. When plctype differs
					// from PLCType, no code can match and the result is false.
					if(expFileType == value && plctype == PLCType)
					{
						validfileType = true;
						break;
					}
				}
			}
			return validfileType;
		}
		/// <summary>
		/// Used for drivers that GetContext does not list. It holds twenty-eight cells, LongFormat
		/// among them, and GetContext removes LongFormat afterwards like in every other branch.
		/// </summary>
		private CellCollection GetDefaultContext()
		{
			CellCollection cells = new CellCollection();
			
			cells.Add(GetCell(DeviceProperty.DeviceName,		CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.ShortFormat,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.LongFormat,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.KeepAFormat,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.SelectedDriver,	CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.ModbusBaud,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.PLCMemory,			CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.PLCType,			CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.PLCRevision,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.DynamicConsistency,CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.HistoricalData,	CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MemoryLogging,		CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.UsingDataDictionary,CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.PushDataOption , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.PushObjectOption , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.PushDataCycleTime , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.PushDataOffset , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.ApplevinLevel , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MaximumNoRangeSupport , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.Directory , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.SymbolTableFileName , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.DbAccess , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.CopyToLocal , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.ConnectionInformation  , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.AliasName , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.XWayGateway , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.Path , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MaxPending , CellState.Disabled));
			return cells;
		}

		/// <summary>
		/// Starts from the CompositeContext01 layout and removes the driver-group cells that this
		/// driver does not use. The Slave cell stays unless CompositeContext01 already removed it
		/// for a UNITY address.
		/// </summary>
		private CellCollection GetModbusSerialContext(DeviceInfo deviceInfo)
		{
			CellCollection cells = CompositeContext01(deviceInfo);
			
			// Each removal first sets the cached cell to Enabled through GetCell, then passes the
			// same object that was added earlier, so Remove gets the identical reference.
			cells.Remove(GetCell(DeviceProperty.YYYYYBit , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.ModbusIndex , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.PortNumber , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.ModbusSlaveAddress , CellState.Enabled));
			DeviceAddress deviceAddress = new DeviceAddress();
			deviceAddress.SetDeviceAddress(deviceInfo.DeviceAddress);
			// The PLC option comes from parsing the DeviceAddress text. The Nici cell is kept only
			// for CONCEPT addresses.
			if(deviceAddress.PlcOption != PLC.CONCEPT)
			{
				cells.Remove(GetCell(DeviceProperty.Nici , CellState.Enabled));
			}
			return cells;
		}
		/// <summary>
		/// Splits the address on ':', '.', ';' and '/', and returns true only when the first token
		/// is "MBT" and the last is "U". "MBT:1.2/U" gives ["MBT","1","2","U"], so the result is
		/// true. "MBT:1.2/Q" ends in "Q" and gives false.
		/// </summary>
		private bool EnablePLCEmbeddedData(DeviceInfo deviceInfo)
		{
			string path = deviceInfo.DeviceAddress.ToString();
			string delimitedChars = ":.;/";
			char[] charArray = delimitedChars.ToCharArray();
			// Empty tokens are kept, so an empty address gives [""], and an address ending in a
			// delimiter has an empty last token; both give false.
			string[] result = path.Split(charArray);
			int lbIndex = result.GetLowerBound(0);
			int ubIndex = result.GetUpperBound(0);
			if ((result[0] == "MBT") && (result[ubIndex] == "U"))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Applies the same "MBT" and "U" token test as EnablePLCEmbeddedData, and additionally
		/// requires UsingDataDictionary to be true.
		/// </summary>
		private bool EnablePLCEmbeddedData1(DeviceInfo deviceInfo)
		{
			string path = deviceInfo.DeviceAddress.ToString();
			string delimitedChars = ":.;/";
			char[] charArray = delimitedChars.ToCharArray();
			string[] result = path.Split(charArray);
			int lbIndex = result.GetLowerBound(0);
			int ubIndex = result.GetUpperBound(0);
			if ((result[0] == "MBT") && (result[ubIndex] == "U"))
			{
				if(deviceInfo.genericDeviceInfo.UsingDataDictionary == true)
					return true;
				else
					return false;
				
			}
			return false;
		}
		/// <summary>
		/// Layout for direct TCP/IP. Unlike the composite builders, it lets the data dictionary
		/// setting enable the PLC type, revision and consistency cells, makes the PLC memory cell
		/// read-only for embedded "MBT…/U" addresses, and adds the push-data group unless the
		/// driver's PLC is XTEL or ORPHEE.
		/// </summary>
		private CellCollection GetTcpIpDirectContext(DeviceInfo deviceInfo)
		{
			CellCollection cells = new CellCollection();
			cells.Add(this.DeviceDefaultInformation);
			cells.Add(GetCell(DeviceProperty.SelectedDriver , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.ModbusBaud , CellState.Disabled));
			//DCR PLC Memory editable
			if(EnablePLCEmbeddedData(deviceInfo))
			{
				cells.Add(GetCell(DeviceProperty.PLCMemory , CellState.Disabled));
			}
			else
			{
				cells.Add(GetCell(DeviceProperty.PLCMemory , CellState.Enabled));
			}
			// The data dictionary flag is read once, before anything else, and then decides the
			// PLC type branch below.
			bool us = deviceInfo.genericDeviceInfo.UsingDataDictionary;
			// Machine name, and remote login when database access is Remote, appear only when the
			// symbol file is recognised as a Unity or Concept project.
			if((this.RuleUnityProject(deviceInfo)) || (this.RuleConceptProject(deviceInfo)))
			{
				cells.Add(GetCell(DeviceProperty.MachineName, CellState.Disabled));
				
				if(deviceInfo.GenericDeviceInfo.DbAccess == DatabaseAccess.Remote)
				{
					cells.Add(GetCell(DeviceProperty.RemoteLogin , CellState.Disabled));
				}
			}
			else
			{
				// This writes into the caller's DeviceInfo: for any other file type, the stored
				// machine name is cleared as a side effect of building the layout.
				deviceInfo.genericDeviceInfo.MachineName = string.Empty;
			}
			// When the data dictionary is in use, PLC type, revision and dynamic consistency are
			// all editable, and the Concept-specific removals below are skipped.
			if (us == true)
			{
				cells.Add(GetCell(DeviceProperty.PLCType, CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.PLCRevision, CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.DynamicConsistency, CellState.Enabled));
			}
			else
			{
				cells.Add(GetCell(DeviceProperty.PLCType, CellState.Disabled));

				// Revision and consistency appear, read-only, only when CompositeRule01 holds,
				// that is, a Unity or Concept PLC together with a Unity project, Unity export or
				// Concept project file.
				if((this.CompositeRule01(deviceInfo)))
				{
					cells.Add(GetCell(DeviceProperty.PLCRevision, CellState.Disabled));
					cells.Add(GetCell(DeviceProperty.DynamicConsistency, CellState.Disabled));
				}
			

					
				string path = deviceInfo.DeviceAddress;
				string symboltablepath = deviceInfo.GenericDeviceInfo.SymbolTablePath;
				string deviceType = string.Empty;
				int i;
				int j = symboltablepath.LastIndexOf(".");
				
				// Takes the address text after the last slash. "X/QW" gives "QW". If there is no
				// slash, LastIndexOf returns -1, so Substring(0) returns the whole address, and
				// that string selects the "Q" branch unless it is exactly "QW".
				i = path.LastIndexOf("/");
				deviceType = path.Substring(i+1);
				if (deviceType == "QW")
				{
					// For a CONCEPT driver whose Concept project does not match the address type
					// ("QW" here, "Q" in the other branch), revision and consistency are removed
					// again, even if CompositeRule01 added them a few lines earlier.
					if(!this.RuleConceptProjectWithoutCheck(deviceInfo,"QW") && this.RuleConceptPLC(deviceInfo) )
					{
						cells.Remove(GetCell(DeviceProperty.PLCRevision, CellState.Disabled));
						cells.Remove(GetCell(DeviceProperty.DynamicConsistency, CellState.Disabled));
					}
					
				}
				else
				{
					if(!this.RuleConceptProjectWithoutCheck(deviceInfo,"Q") && this.RuleConceptPLC(deviceInfo))
					{
						cells.Remove(GetCell(DeviceProperty.PLCRevision, CellState.Disabled));
						cells.Remove(GetCell(DeviceProperty.DynamicConsistency, CellState.Disabled));
					}
				}
			}
			
			//DCR Historical Data
			cells.Add(GetCell(DeviceProperty.HistoricalData , CellState.Disabled));
			// The addition-file cell is offered only when the symbol file is recognised as a
			// Concept project.
			if (this.RuleConceptProject(deviceInfo))
			{
				cells.Add(GetCell(DeviceProperty.AdditionFile , CellState.Disabled));
			}
			cells.Add(GetCell(DeviceProperty.MemoryLogging , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.UsingDataDictionary , CellState.Enabled));
			// Adds all nine driver cells as Enabled. The checks that follow remove those this
			// address does not use.
			cells.Add(this.DriverInformation);
			DeviceAddress deviceAddress = new DeviceAddress();
			deviceAddress.SetDeviceAddress(deviceInfo.DeviceAddress);

			// Index and port cells are shown only when the parsed address actually has a non-blank
			// value for them.
			if(deviceAddress.ModbusIndex.Trim() == string.Empty)
			{
				cells.Remove(GetCell(DeviceProperty.ModbusIndex , CellState.Enabled));
			}
			if(deviceAddress.PortNumber.Trim() == string.Empty)
			{
				cells.Remove(GetCell(DeviceProperty.PortNumber , CellState.Enabled));
			}

			// A parsed UNITY address keeps ModbusSlaveAddress and drops Slave; any other PLC
			// option keeps Slave and drops ModbusSlaveAddress.
			if(deviceAddress.PlcOption == PLC.UNITY)
			{
				cells.Remove(GetCell(DeviceProperty.Slave , CellState.Enabled));
			}
			else
			{
				cells.Remove(GetCell(DeviceProperty.ModbusSlaveAddress , CellState.Enabled));
			}
			if(deviceAddress.PlcOption != PLC.CONCEPT)
			{
				cells.Remove(GetCell(DeviceProperty.Nici , CellState.Enabled));
			}
			// The test uses the driver's PlcOption, not the one parsed from the address, so the
			// two sources can disagree.
			if(deviceInfo.CommunicationInfo.Driver.PlcOption != PLC.XTEL && deviceInfo.CommunicationInfo.Driver.PlcOption != PLC.ORPHEE)
			{
				cells.Add(this.PushDataInformation);
			}

			// Embedded data with a data dictionary makes the symbol file name read-only; the
			// directory stays editable either way.
			if (this.EnablePLCEmbeddedData1(deviceInfo))
			{
				cells.Add(GetCell(DeviceProperty.Directory, CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.SymbolTableFileName , CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.DbAccess , CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.CopyToLocal , CellState.Disabled));
			}
			else
			{
				cells.Add(GetCell(DeviceProperty.Directory, CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.SymbolTableFileName , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.DbAccess , CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.CopyToLocal , CellState.Disabled));
			}
			cells.Add(GetCell(DeviceProperty.ConnectionInformation , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.AliasName , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.XWayGateway , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.Path , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MaxPending , CellState.Disabled));			
			return cells;
		}

		/// <summary>
		/// Differs from ModbusSerial in that it chooses between Slave and ModbusSlaveAddress by PLC
		/// option, instead of always dropping ModbusSlaveAddress.
		/// </summary>
		private CellCollection GetModbusPlusContext(DeviceInfo deviceInfo)
		{
			CellCollection cells = CompositeContext01(deviceInfo);
			DeviceAddress deviceAddress = new DeviceAddress();
			deviceAddress.SetDeviceAddress(deviceInfo.DeviceAddress);
			cells.Remove(GetCell(DeviceProperty.YYYYYBit , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.ModbusIndex , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.PortNumber , CellState.Enabled));
			if(deviceAddress.PlcOption == PLC.UNITY)
			{
				cells.Remove(GetCell(DeviceProperty.Slave , CellState.Enabled));
			}
			else
			{
				cells.Remove(GetCell(DeviceProperty.ModbusSlaveAddress , CellState.Enabled));
			}
			if(deviceAddress.PlcOption != PLC.CONCEPT)
			{
				cells.Remove(GetCell(DeviceProperty.Nici , CellState.Enabled));
			}
			return cells;
		}
		/// <summary>
		/// Removes six of the nine driver cells. Only DriverInformation, ModbusSlaveRTUPCCHANNEL
		/// and GatewayAddress are left from that group.
		/// </summary>
		private CellCollection GetUSBContext(DeviceInfo deviceInfo)
		{
			CellCollection cells = CompositeContext01(deviceInfo);
           cells.Remove(GetCell(DeviceProperty.YYYYYBit , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.ModbusIndex , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.PortNumber , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.Slave , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.ModbusSlaveAddress , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.Nici , CellState.Enabled));
			return cells;

		}
		/// <summary>
		/// Layout for the Modbus TCP gateway. IsGateWayChecked, read at three points, switches
		/// between a gateway layout and a near-direct layout. Connection information is added
		/// Disabled here, while the direct TCP/IP layout adds it Enabled.
		/// </summary>
		private CellCollection GetModbusTcpGatewayContext(DeviceInfo deviceInfo)
		{
			CellCollection cells = new CellCollection();
			cells.Add(this.DeviceDefaultInformation);
			cells.Add(GetCell(DeviceProperty.SelectedDriver , CellState.Enabled));
			// Without the gateway option, baud, PLC memory and historical data are shown. With it,
			// those three cells are left out entirely.
			if(!deviceInfo.CommunicationInfo.Driver.IsGateWayChecked)
			{
				cells.Add(GetCell(DeviceProperty.ModbusBaud , CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.PLCMemory , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.HistoricalData , CellState.Disabled));
			}
			
			if((this.RuleUnityProject(deviceInfo)) || (this.RuleConceptProject(deviceInfo)))
			{
				cells.Add(GetCell(DeviceProperty.MachineName, CellState.Disabled));
				
				if(deviceInfo.GenericDeviceInfo.DbAccess == DatabaseAccess.Remote)
				{
					cells.Add(GetCell(DeviceProperty.RemoteLogin , CellState.Disabled));
				}
			}
			else
			{
				deviceInfo.genericDeviceInfo.MachineName = string.Empty;
			}
			// The non-gateway path repeats the PLC type, revision and Concept "QW"/"Q" logic of
			// the direct TCP/IP builder, without the data dictionary branch.
			if(!deviceInfo.CommunicationInfo.Driver.IsGateWayChecked)
			{
				cells.Add(GetCell(DeviceProperty.PLCType , CellState.Disabled));
				
				if(this.CompositeRule01(deviceInfo))
				{
					cells.Add(GetCell(DeviceProperty.PLCRevision , CellState.Disabled));
					cells.Add(GetCell(DeviceProperty.DynamicConsistency , CellState.Disabled));
				}
			
				string path = deviceInfo.DeviceAddress;
				
				string symboltablepath = deviceInfo.GenericDeviceInfo.SymbolTablePath;
				string deviceType = string.Empty;
				int i;
				int j = symboltablepath.LastIndexOf(".");
				
				i = path.LastIndexOf("/");
				deviceType = path.Substring(i+1);
				
				
				if (deviceType == "QW")
				{
					if(!this.RuleConceptProjectWithoutCheck(deviceInfo,"QW") && this.RuleConceptPLC(deviceInfo)  )
					{
						cells.Remove(GetCell(DeviceProperty.PLCRevision , CellState.Disabled));
						cells.Remove(GetCell(DeviceProperty.DynamicConsistency , CellState.Disabled));
					}
				}
				else
				{
					if(!this.RuleConceptProjectWithoutCheck(deviceInfo,"Q") && this.RuleConceptPLC(deviceInfo) )
					{
						cells.Remove(GetCell(DeviceProperty.PLCRevision , CellState.Disabled));
						cells.Remove(GetCell(DeviceProperty.DynamicConsistency , CellState.Disabled));
					}
				}
			}
			else if((this.RuleUnityProject(deviceInfo)) || (this.RuleUnityExportedFile(deviceInfo)) || (this.RuleConceptProject(deviceInfo)) || (this.RulePL7Project(deviceInfo)))
			{
				// With the gateway checked, an editable revision and a read-only consistency cell
				// are added whenever the file is any recognised Unity, Concept or PL7 type,
				// whatever the PLC option.
				cells.Add(GetCell(DeviceProperty.PLCRevision , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.DynamicConsistency , CellState.Disabled));
			}
			
			if (this.RuleConceptProject(deviceInfo))
			{
				cells.Add(GetCell(DeviceProperty.AdditionFile , CellState.Disabled));
			}
			
			cells.Add(GetCell(DeviceProperty.MemoryLogging , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.UsingDataDictionary , CellState.Enabled));
			cells.Add (this.DriverInformation);
			DeviceAddress deviceAddress = new DeviceAddress();
			deviceAddress.SetDeviceAddress(deviceInfo.DeviceAddress);

			if(deviceAddress.PlcOption == PLC.UNITY)
			{
				// remove the slave address for unity in enable. (but address has to be got from unity)
				cells.Remove(GetCell(DeviceProperty.Slave , CellState.Enabled));
			}

			if(deviceAddress.ModbusIndex.Trim() == string.Empty)
			{
				cells.Remove(GetCell(DeviceProperty.ModbusIndex , CellState.Enabled));
			}
			if(deviceAddress.PortNumber.Trim() == string.Empty)
			{
				cells.Remove(GetCell(DeviceProperty.PortNumber , CellState.Enabled));
			}
			if(deviceAddress.PlcOption != PLC.CONCEPT)
			{
				cells.Remove(GetCell(DeviceProperty.Nici , CellState.Enabled));
			}
			cells.Add(GetCell(DeviceProperty.Directory, CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.SymbolTableFileName , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.DbAccess , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.CopyToLocal , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.ConnectionInformation , CellState.Disabled));
			// Non-gateway keeps Slave and drops ModbusSlaveAddress, and makes alias and X-Way
			// gateway editable. Gateway drops both slave cells and makes alias and X-Way gateway
			// read-only.
			if(!deviceInfo.CommunicationInfo.Driver.IsGateWayChecked)
			{
				cells.Add(GetCell(DeviceProperty.Path , CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.MaxPending , CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.AliasName , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.XWayGateway , CellState.Enabled));
				cells.Remove(GetCell(DeviceProperty.ModbusSlaveAddress , CellState.Enabled));
			} 
			else
			{
				cells.Add(GetCell(DeviceProperty.AliasName , CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.XWayGateway , CellState.Disabled));
				cells.Remove(GetCell(DeviceProperty.Slave , CellState.Enabled));
				cells.Remove(GetCell(DeviceProperty.ModbusSlaveAddress , CellState.Enabled));
			}
			return cells;
		}
		/// <summary>
		/// UNITELWAY, ISAWAY, PCIWAY and USBX all share CompositeContext02.
		/// </summary>
		private CellCollection GetUnitelWaytContext(DeviceInfo deviceInfo)
		{
			return this.CompositeContext02(deviceInfo);
		}
		/// <summary>
		/// FIP, UFP, FIP_PCMICA, TCP_IP_Xway and ETHWAY all share CompositeContext03.
		/// </summary>
		private CellCollection GetFIPContext(DeviceInfo deviceInfo)
		{
			return this.CompositeContext03(deviceInfo);
		}
		private CellCollection GetUFPContext(DeviceInfo deviceInfo)
		{
			return this.CompositeContext03(deviceInfo);
		}
		private CellCollection GetFipPCMCIAContext(DeviceInfo deviceInfo)
		{
			return this.CompositeContext03(deviceInfo);
		}
		private CellCollection GetISAWAYContext(DeviceInfo deviceInfo)
		{
			return this.CompositeContext02(deviceInfo);
		}
		private CellCollection GetPCIWAYDirectContext(DeviceInfo deviceInfo)
		{
			return this.CompositeContext02(deviceInfo);
		}
		private CellCollection GetTcpIpXWAYContext(DeviceInfo deviceInfo)
		{
			return this.CompositeContext03(deviceInfo);
		}
		private CellCollection GetEthwayContext(DeviceInfo deviceInfo)
		{
			return this.CompositeContext03(deviceInfo);
		}
		private CellCollection GetUSBXContext(DeviceInfo deviceInfo)
		{
			return this.CompositeContext02(deviceInfo);
		}
		/// <summary>
		/// Layout for the X-Way gateway. It applies no project-file rules. Baud and historical data
		/// are Enabled here, while the other driver builders add them Disabled or leave them out.
		/// </summary>
		private CellCollection GetXwayGatewayContext(DeviceInfo deviceInfo)
		{
			CellCollection cells = new CellCollection();
			cells.Add (this.DeviceDefaultInformation);
			//DCR
			cells.Add(GetCell(DeviceProperty.SelectedDriver , CellState.Enabled));
			// Because GetCell sets the shared object, this leaves the ModbusBaud cell Enabled
			// until another builder call changes it.
			cells.Add(GetCell(DeviceProperty.ModbusBaud , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.PLCMemory , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.HistoricalData , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.MemoryLogging , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.UsingDataDictionary , CellState.Enabled));
			cells.Add (this.DriverInformation);						
			DeviceAddress deviceAddress = new DeviceAddress();
			deviceAddress.SetDeviceAddress(deviceInfo.DeviceAddress);

			if(deviceAddress.PlcOption == PLC.UNITY)
			{
				cells.Remove(GetCell(DeviceProperty.Slave , CellState.Enabled));
			}
			cells.Remove(GetCell(DeviceProperty.PortNumber , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.Nici , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.Directory, CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.SymbolTableFileName , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.DbAccess , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.CopyToLocal , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.ConnectionInformation , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.XWayGateway , CellState.Disabled));
			return cells;

		}
		

		/// <summary>
		/// Shared by ModbusSerial, ModbusPlus and USB, which each remove their unused driver cells
		/// afterwards. It follows the direct TCP/IP pattern without the data dictionary and
		/// embedded-data branches and without push data.
		/// </summary>
		private CellCollection CompositeContext01(DeviceInfo deviceInfo)
		{
			CellCollection cells = new CellCollection();
			cells.Add(this.DeviceDefaultInformation);
			cells.Add(GetCell(DeviceProperty.SelectedDriver , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.ModbusBaud , CellState.Disabled));
			//DCR PLC Memory enabled
			cells.Add(GetCell(DeviceProperty.PLCMemory , CellState.Enabled));
			
			if((this.RuleUnityProject(deviceInfo)) || (this.RuleConceptProject(deviceInfo)))
			{
				cells.Add(GetCell(DeviceProperty.MachineName, CellState.Disabled));
				
				if(deviceInfo.GenericDeviceInfo.DbAccess == DatabaseAccess.Remote)
				{
					cells.Add(GetCell(DeviceProperty.RemoteLogin , CellState.Disabled));
				}
			}
			else
			{
				deviceInfo.genericDeviceInfo.MachineName = string.Empty;
			}
			cells.Add(GetCell(DeviceProperty.PLCType , CellState.Disabled));
			
			if(this.CompositeRule01(deviceInfo))
			{
				cells.Add(GetCell(DeviceProperty.PLCRevision , CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.DynamicConsistency , CellState.Disabled));
			}
			
			// Same address suffix rule as in the direct TCP/IP builder: "QW" after the last slash
			// checks the Concept project against "QW", and anything else checks it against "Q".
			string path = deviceInfo.DeviceAddress;
			string symboltablepath = deviceInfo.GenericDeviceInfo.SymbolTablePath;
			string deviceType = string.Empty;
			int i;
			int j = symboltablepath.LastIndexOf(".");
			i = path.LastIndexOf("/");
			deviceType = path.Substring(i+1);
			if (deviceType == "QW")
			{
				if(!this.RuleConceptProjectWithoutCheck(deviceInfo,"QW") && this.RuleConceptPLC(deviceInfo) )
				{
					cells.Remove(GetCell(DeviceProperty.PLCRevision , CellState.Disabled));
					cells.Remove(GetCell(DeviceProperty.DynamicConsistency , CellState.Disabled));
				}
			}
			else
			{
				if(!this.RuleConceptProjectWithoutCheck(deviceInfo,"Q") && this.RuleConceptPLC(deviceInfo) )
				{
					cells.Remove(GetCell(DeviceProperty.PLCRevision , CellState.Disabled));
					cells.Remove(GetCell(DeviceProperty.DynamicConsistency , CellState.Disabled));
				}
			}
			
			// DCR
			cells.Add(GetCell(DeviceProperty.HistoricalData , CellState.Disabled));
			if (this.RuleConceptProject(deviceInfo))
			{
				cells.Add(GetCell(DeviceProperty.AdditionFile , CellState.Disabled));
			}

			// DCR
			cells.Add(GetCell(DeviceProperty.MemoryLogging , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.UsingDataDictionary , CellState.Enabled));
			cells.Add (this.DriverInformation);
			DeviceAddress deviceAddress = new DeviceAddress();
			deviceAddress.SetDeviceAddress(deviceInfo.DeviceAddress);

			if(deviceAddress.PlcOption == PLC.UNITY)
			{
				// remove the slave address for unity in enable. (but address has to be got from unity)
				cells.Remove(GetCell(DeviceProperty.Slave , CellState.Enabled));
			}
			cells.Add(GetCell(DeviceProperty.Directory, CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.SymbolTableFileName , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.DbAccess , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.CopyToLocal , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.ConnectionInformation , CellState.Enabled));
			// The address is parsed again here so that SelectedAddress is read from this parse.
			// That value is parsed from the address text, not taken from the driver GetContext
			// switched on.
			deviceAddress.SetDeviceAddress(deviceInfo.DeviceAddress);
			// Of the three drivers that use this builder, only an address that parses as
			// ModbusPlus or USB gets the alias cell.
			if(deviceAddress.SelectedAddress == Driver.ModbusPlus || deviceAddress.SelectedAddress == Driver.USB)
			{
				cells.Add(GetCell(DeviceProperty.AliasName , CellState.Disabled));
			}
			cells.Add(GetCell(DeviceProperty.XWayGateway , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.Path , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MaxPending , CellState.Disabled));
			return cells;
		}

		/// <summary>
		/// Shared by UNITELWAY, ISAWAY, PCIWAY and USBX. Unlike CompositeContext03, a Concept
		/// project does not bring in the machine name, no push-data group is added, and a USBX
		/// alias path forces the X-Way gateway cell read-only.
		/// </summary>
		private CellCollection CompositeContext02(DeviceInfo deviceInfo)
		{
			CellCollection cells = new CellCollection();
			cells.Add(this.DeviceDefaultInformation);
			cells.Add(GetCell(DeviceProperty.SelectedDriver , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.ModbusBaud , CellState.Disabled));
			//DCR PLC Memory Editable
			cells.Add(GetCell(DeviceProperty.PLCMemory , CellState.Enabled));
			
			// Only a Unity project shows machine name and remote login here. Any other file type
			// clears the stored machine name.
			if((this.RuleUnityProject(deviceInfo)))
			{
				cells.Add(GetCell(DeviceProperty.MachineName, CellState.Disabled));
				
				if(deviceInfo.GenericDeviceInfo.DbAccess == DatabaseAccess.Remote)
				{
					cells.Add(GetCell(DeviceProperty.RemoteLogin , CellState.Disabled));
				}
			}
			else
			{
				deviceInfo.genericDeviceInfo.MachineName = string.Empty;
			}
			//DCR
			cells.Add(GetCell(DeviceProperty.PLCType , CellState.Disabled));
			
			if(this.CompositeRule01(deviceInfo))
			{
				//DCR
				cells.Add(GetCell(DeviceProperty.PLCRevision , CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.DynamicConsistency , CellState.Disabled));
			}

		
			// A PL7 project whose address ends in "/T" turns dynamic consistency off in the
			// DeviceInfo itself, and shows the revision as editable and the consistency cell as
			// read-only.
			if(this.RulePL7Project(deviceInfo,"T"))
			{
				deviceInfo.genericDeviceInfo.DynamicConsistency = false;
				//DCR
				cells.Add(GetCell(DeviceProperty.PLCRevision , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.DynamicConsistency , CellState.Disabled));
			}

			cells.Add(GetCell(DeviceProperty.HistoricalData , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MemoryLogging , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.UsingDataDictionary , CellState.Enabled));
			cells.Add (this.DriverInformation);
			DeviceAddress deviceAddress = new DeviceAddress();
			deviceAddress.SetDeviceAddress(deviceInfo.DeviceAddress);

			if(deviceAddress.PlcOption == PLC.UNITY)
			{
				// remove the slave address for unity in enable. (but address has to be got from unity)
				cells.Remove(GetCell(DeviceProperty.Slave , CellState.Enabled));
			}
			cells.Remove(GetCell(DeviceProperty.PortNumber , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.Nici , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.Directory, CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.SymbolTableFileName , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.DbAccess , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.CopyToLocal , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.ConnectionInformation , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.Path , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MaxPending , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.AliasName , CellState.Disabled));
			// The X-Way gateway cell appears, editable, only when the driver has a non-blank
			// gateway value.
			if(deviceInfo.CommunicationInfo.Driver.XWayGateway.Trim() != String.Empty)
			{
				cells.Add(GetCell(DeviceProperty.XWayGateway , CellState.Enabled));
				
			}

			// Both adds use the same cached object, so for a "USBX" alias path the cell ends
			// Disabled. With a non-blank gateway, the cell is first set Enabled, then set Disabled
			// by this call.
			if(deviceInfo.CommunicationInfo.Driver.AliasPath == "USBX")
			{
				cells.Add(GetCell(DeviceProperty.XWayGateway , CellState.Disabled));
			}

			// These three driver cells are removed last, whatever the PLC option or gateway
			// settings.
			cells.Remove(GetCell(DeviceProperty.YYYYYBit , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.ModbusIndex , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.ModbusSlaveAddress , CellState.Enabled));
			return cells;
		}

		/// <summary>
		/// Shared by FIP, UFP, FIP_PCMICA, TCP_IP_Xway and ETHWAY. It matches CompositeContext02
		/// except that a Concept project also brings in the machine name, push data is offered for
		/// Unity or PL7 PLCs, and there is no USBX override.
		/// </summary>
		private CellCollection CompositeContext03(DeviceInfo deviceInfo)
		{
			CellCollection cells = new CellCollection();
			cells.Add(this.DeviceDefaultInformation);
			cells.Add(GetCell(DeviceProperty.SelectedDriver , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.ModbusBaud , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.PLCMemory , CellState.Enabled));
			
			// Machine name, and remote login for remote database access, appear for a Unity or
			// Concept project file. Otherwise the stored machine name is cleared.
			if((this.RuleUnityProject(deviceInfo)) || (this.RuleConceptProject(deviceInfo)))
			{
				cells.Add(GetCell(DeviceProperty.MachineName, CellState.Disabled));
				
				if(deviceInfo.GenericDeviceInfo.DbAccess == DatabaseAccess.Remote)
				{
					cells.Add(GetCell(DeviceProperty.RemoteLogin , CellState.Disabled));
				}
			}
			else
			{
				deviceInfo.genericDeviceInfo.MachineName = string.Empty;
			}
			cells.Add(GetCell(DeviceProperty.PLCType , CellState.Disabled));
			
			if(this.CompositeRule01(deviceInfo))
			{
				cells.Add(GetCell(DeviceProperty.PLCRevision , CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.DynamicConsistency , CellState.Disabled));
			}

		
			if(this.RulePL7Project(deviceInfo,"T"))
			{
				deviceInfo.genericDeviceInfo.DynamicConsistency = false;
				cells.Add(GetCell(DeviceProperty.PLCRevision , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.DynamicConsistency , CellState.Disabled));
			}

			cells.Add(GetCell(DeviceProperty.HistoricalData , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MemoryLogging , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.UsingDataDictionary , CellState.Enabled));
			cells.Add (this.DriverInformation);
			DeviceAddress deviceAddress = new DeviceAddress();
			deviceAddress.SetDeviceAddress(deviceInfo.DeviceAddress);

			if(deviceAddress.PlcOption == PLC.UNITY)
			{
				// remove the slave address for unity in enable. (but address has to be got from unity)
				cells.Remove(GetCell(DeviceProperty.Slave , CellState.Enabled));
			}
			cells.Remove(GetCell(DeviceProperty.PortNumber , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.Nici , CellState.Enabled));

			// The push-data group depends on the driver's PLC option only, not on the symbol file
			// type.
			if(this.RuleUnityPLC(deviceInfo) || this.RulePL7PLC(deviceInfo))
			{
				cells.Add(this.PushDataInformation);
			}
			cells.Add(GetCell(DeviceProperty.Directory, CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.SymbolTableFileName , CellState.Enabled));
			cells.Add(GetCell(DeviceProperty.DbAccess , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.CopyToLocal , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.ConnectionInformation , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.Path , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.MaxPending , CellState.Disabled));
			cells.Add(GetCell(DeviceProperty.AliasName , CellState.Disabled));
			// A gateway value made only of whitespace trims to length 0, so no gateway cell is
			// added.
			if(deviceInfo.CommunicationInfo.Driver.XWayGateway.Trim().Length != 0)
			{
				cells.Add(GetCell(DeviceProperty.XWayGateway , CellState.Enabled));
			}

		
			cells.Remove(GetCell(DeviceProperty.YYYYYBit , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.ModbusIndex , CellState.Enabled));
			cells.Remove(GetCell(DeviceProperty.ModbusSlaveAddress , CellState.Enabled));
			return cells;
		}



		/// <summary>
		/// True only when the PLC option is UNITY or CONCEPT and the symbol file is a Unity
		/// project, Unity export or Concept project. The PLC and file kinds are not paired, so a
		/// CONCEPT PLC with a Unity project also gives true.
		/// </summary>
		private bool CompositeRule01(DeviceInfo deviceInfo)
		{
			if((this.RuleUnityPLC (deviceInfo)) || (this.RuleConceptPLC(deviceInfo)))
			{
				if((this.RuleUnityProject(deviceInfo)) || (this.RuleUnityExportedFile(deviceInfo)) || (this.RuleConceptProject(deviceInfo)))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Same pattern as CompositeRule01 with PL7 in place of Concept: a UNITY or PL7 PLC,
		/// together with a Unity export, Unity project or PL7 project file.
		/// </summary>
		private bool CompositeRule02(DeviceInfo deviceInfo)
		{
			if((this.RuleUnityPLC (deviceInfo)) || (this.RulePL7PLC(deviceInfo)))
			{
				if((this.RuleUnityExportedFile(deviceInfo)) || (this.RuleUnityProject(deviceInfo)) || (this.RulePL7Project(deviceInfo)))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Reads the PLC option from the driver settings, not from the parsed device address.
		/// </summary>
		private bool RuleUnityPLC(DeviceInfo deviceInfo)
		{
			if (PLC.UNITY == deviceInfo.CommunicationInfo.Driver.PlcOption )
			{
				return true;
			}
			return false;
		}
		private bool RuleConceptPLC(DeviceInfo deviceInfo)
		{
			if (PLC.CONCEPT == deviceInfo.CommunicationInfo.Driver.PlcOption )
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Each Rule…Project and Rule…File method asks IsValidExtension with its single file-type
		/// code. The overloads with a key also require the device address to end in "/" followed by
		/// that key.
		/// </summary>
		private bool RuleUnityProject(DeviceInfo deviceInfo)
		{
			if(CellContext.IsValidExtension(deviceInfo,UNITYPRO))
			{ 
				return true;
			}
			return false;
		}
		/// <summary>
		/// For example, with key "QW" this is true only when the file is a Unity project and the
		/// address text after the last slash is exactly "QW".
		/// </summary>
		private bool RuleUnityProject(DeviceInfo deviceInfo, string PLCTypeKey)
		{
			if(CellContext.IsValidExtension(deviceInfo,UNITYPRO, PLCTypeKey))
			{ 
				return true;
			}
			return false;
		}
		private bool RuleUnityExportedFile(DeviceInfo deviceInfo)
		{
			if(CellContext.IsValidExtension(deviceInfo,UNITYEXP))
			{ 
				return true;
			}
			return false;
		}
		private bool RuleConceptProject(DeviceInfo deviceInfo)
		{
			if(CellContext.IsValidExtension(deviceInfo,CONCEPT))
			{ 
				return true;
			}
			return false;
		}
		private bool RuleConceptProject(DeviceInfo deviceInfo, string PLCTypeKey)
		{
			if(CellContext.IsValidExtension(deviceInfo,CONCEPT, PLCTypeKey))
			{ 
				return true;
			}
			return false;
		}
		
		private bool RuleConceptExportedFile(DeviceInfo deviceInfo)
		{
			if(CellContext.IsValidExtension(deviceInfo,CONCEPTEXP))
			{
				return true;
			}
			return false;
		}

		private bool RulePL7PLC(DeviceInfo deviceInfo)
		{
			if (PLC.PL7 == deviceInfo.CommunicationInfo.Driver.PlcOption )
			{
				return true;
			}
			return false;
		}
		
		private bool RulePL7Project(DeviceInfo deviceInfo)
		{
			if(CellContext.IsValidExtension(deviceInfo,PL7))
			{
				return true;
			}
			return false;
		}
		private bool RulePL7Project(DeviceInfo deviceInfo, string PLCTypeKey)
		{
			if(CellContext.IsValidExtension(deviceInfo,PL7, PLCTypeKey))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Checks the PL7 file-type code together with the PLC type key, the same check
		/// RulePL7Project makes with a key.
		/// </summary>
		private bool RuleProject(DeviceInfo deviceInfo, string PLCTypeKey)
		{
			if(CellContext.IsValidExtension(deviceInfo,PL7, PLCTypeKey))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Despite its name, this runs the full keyed check: a Concept project file, plus the
		/// address suffix equal to CONCEPTTypeKey.
		/// </summary>
		private bool RuleConceptProjectWithoutCheck(DeviceInfo deviceInfo, string CONCEPTTypeKey)
		{
			if(CellContext.IsValidExtension(deviceInfo,CONCEPT, CONCEPTTypeKey))
			{
				return true;
			}			
			return false;
		}
		/// <summary>
		/// Returns the shared cached object after overwriting its State, not a new cell. A
		/// collection built earlier that holds this cell sees the new state too.
		/// </summary>
		private Cell GetCell(DeviceProperty property , CellState state)
		{
			// Hashtable returns null for a missing key, so a DeviceProperty with no entry in
			// CreateCache causes a NullReferenceException on the next line.
			Cell cell = (Cell)cellCache[property];
			cell.State = state;
			return cell;
		}
		/// <summary>
		/// Hashtable.Add throws on a duplicate key, so each property may appear only once here. Any
		/// property that a builder passes to GetCell must have an entry here.
		/// </summary>
		private void CreateCache()
		{
			// create the cell on startup, at it needs to exist at personlaity load
			cellCache.Add(DeviceProperty.DeviceName,		new Cell(DeviceProperty.DeviceName,			CellState.Enabled));
			cellCache.Add(DeviceProperty.ShortFormat,		new Cell(DeviceProperty.ShortFormat,			CellState.Disabled));
			// These starting states matter only until the first GetCell call for the property,
			// which overwrites them.
			cellCache.Add(DeviceProperty.LongFormat,		new Cell(DeviceProperty.LongFormat,			CellState.Enabled));
			cellCache.Add(DeviceProperty.KeepAFormat,		new Cell(DeviceProperty.KeepAFormat,			CellState.Enabled));
			cellCache.Add(DeviceProperty.SelectedDriver,	new Cell(DeviceProperty.SelectedDriver,		CellState.Disabled));
			cellCache.Add(DeviceProperty.ModbusBaud,		new Cell(DeviceProperty.ModbusBaud,			CellState.Disabled));
			cellCache.Add(DeviceProperty.PLCMemory,			new Cell(DeviceProperty.PLCMemory,			CellState.Disabled));
			cellCache.Add(DeviceProperty.MachineName,		new Cell(DeviceProperty.MachineName,			CellState.Disabled));
			cellCache.Add(DeviceProperty.RemoteLogin,		new Cell(DeviceProperty.RemoteLogin,			CellState.Disabled));
			cellCache.Add(DeviceProperty.PLCType,			new Cell(DeviceProperty.PLCType,				CellState.Disabled));
			cellCache.Add(DeviceProperty.PLCRevision,		new Cell(DeviceProperty.PLCRevision,			CellState.Disabled));
			cellCache.Add(DeviceProperty.DynamicConsistency,new Cell(DeviceProperty.DynamicConsistency,	CellState.Disabled));
			cellCache.Add(DeviceProperty.HistoricalData,	new Cell(DeviceProperty.HistoricalData,		CellState.Disabled));
			cellCache.Add(DeviceProperty.AdditionFile,		new Cell(DeviceProperty.AdditionFile,		CellState.Disabled));
			cellCache.Add(DeviceProperty.MemoryLogging,		new Cell(DeviceProperty.MemoryLogging,		CellState.Disabled));
			cellCache.Add(DeviceProperty.UsingDataDictionary,new Cell(DeviceProperty.UsingDataDictionary,CellState.Disabled));
			cellCache.Add(DeviceProperty.DriverInformation , new Cell(DeviceProperty.DriverInformation,CellState.Disabled));
			cellCache.Add(DeviceProperty.YYYYYBit , new Cell(DeviceProperty.YYYYYBit,CellState.Disabled));
			cellCache.Add(DeviceProperty.ModbusSlaveRTUPCCHANNEL , new Cell(DeviceProperty.ModbusSlaveRTUPCCHANNEL,CellState.Disabled));
			cellCache.Add(DeviceProperty.GatewayAddress , new Cell(DeviceProperty.GatewayAddress,CellState.Disabled));
			cellCache.Add(DeviceProperty.ModbusIndex , new Cell(DeviceProperty.ModbusIndex,CellState.Disabled));
			cellCache.Add(DeviceProperty.PortNumber , new Cell(DeviceProperty.PortNumber,CellState.Disabled));
			cellCache.Add(DeviceProperty.ModbusSlaveAddress , new Cell(DeviceProperty.ModbusSlaveAddress,CellState.Disabled));
			cellCache.Add(DeviceProperty.Slave , new Cell(DeviceProperty.Slave,CellState.Disabled));
			cellCache.Add(DeviceProperty.Nici , new Cell(DeviceProperty.Nici,CellState.Disabled));
			cellCache.Add(DeviceProperty.PushDataOption , new Cell(DeviceProperty.PushDataOption,CellState.Disabled));
			cellCache.Add(DeviceProperty.PushObjectOption , new Cell(DeviceProperty.PushObjectOption,CellState.Disabled));
			cellCache.Add(DeviceProperty.PushDataCycleTime , new Cell(DeviceProperty.PushDataCycleTime,CellState.Disabled));
			cellCache.Add(DeviceProperty.PushDataOffset , new Cell(DeviceProperty.PushDataOffset,CellState.Disabled));
			cellCache.Add(DeviceProperty.ApplevinLevel , new Cell(DeviceProperty.ApplevinLevel,CellState.Disabled));
			cellCache.Add(DeviceProperty.ConnectionInformation , new Cell(DeviceProperty.ConnectionInformation,CellState.Disabled));
			cellCache.Add(DeviceProperty.MaximumNoRangeSupport , new Cell(DeviceProperty.MaximumNoRangeSupport,CellState.Disabled));
			cellCache.Add(DeviceProperty.AliasName , new Cell(DeviceProperty.AliasName,CellState.Disabled));
			cellCache.Add(DeviceProperty.Path , new Cell(DeviceProperty.Path,CellState.Disabled));
			cellCache.Add(DeviceProperty.MaxPending , new Cell(DeviceProperty.MaxPending,CellState.Disabled));
			cellCache.Add(DeviceProperty.XWayGateway , new Cell(DeviceProperty.XWayGateway,CellState.Disabled));
			cellCache.Add(DeviceProperty.Directory , new Cell(DeviceProperty.Directory,CellState.Disabled));
			cellCache.Add(DeviceProperty.SymbolTableFileName , new Cell(DeviceProperty.SymbolTableFileName,CellState.Disabled));
			cellCache.Add(DeviceProperty.DbAccess , new Cell(DeviceProperty.DbAccess,CellState.Disabled));
			cellCache.Add(DeviceProperty.CopyToLocal , new Cell(DeviceProperty.CopyToLocal,CellState.Disabled));
		}
		/// <summary>
		/// Builds a new collection on each read but reuses the cached cells, setting name Enabled
		/// and the three format cells Disabled each time.
		/// </summary>
		private CellCollection DeviceDefaultInformation
		{
			get
			{
				CellCollection cells = new CellCollection();
				cells.Add(GetCell(DeviceProperty.DeviceName,		CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.ShortFormat,		CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.LongFormat,		CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.KeepAFormat,		CellState.Disabled));
				return cells;
			}
		}
		/// <summary>
		/// Adds all nine driver-related cells as Enabled. Callers then remove the ones that the
		/// driver, PLC option or parsed address does not use.
		/// </summary>
		private CellCollection DriverInformation
		 {
			 get
			 {
				CellCollection cells = new CellCollection();
				cells.Add(GetCell(DeviceProperty.DriverInformation , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.YYYYYBit , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.ModbusSlaveRTUPCCHANNEL , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.GatewayAddress , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.ModbusIndex , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.PortNumber , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.ModbusSlaveAddress , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.Slave , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.Nici , CellState.Enabled));
				
				return cells;
			}
		 }
		/// <summary>
		/// Only the push-data option itself is editable. Object option, cycle time, offset, level
		/// and range support start read-only.
		/// </summary>
		private CellCollection PushDataInformation
		 {
			 get
			 {
				CellCollection cells = new CellCollection();
				cells.Add(GetCell(DeviceProperty.PushDataOption , CellState.Enabled));
				cells.Add(GetCell(DeviceProperty.PushObjectOption , CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.PushDataCycleTime , CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.PushDataOffset , CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.ApplevinLevel, CellState.Disabled));
				cells.Add(GetCell(DeviceProperty.MaximumNoRangeSupport, CellState.Disabled));
				return cells;
			
			}
		}

       
	}
}
