/*
 * Declares the value sets the configuration code shares: dialog results and button flags,
 * validation error kinds, page, device, server and driver choices, PLC families, overrun and
 * initial-value policies, database access and languages.
 */
using System;

namespace Zallanex.OFS.OFSC.Core.Enums
{
    /// <summary>
    /// Implicit values 0 to 3; Continue is the default of an unassigned field.
    /// </summary>
    public enum DialogResult2 
    {
        Continue,
        Cancel,
        Ok,
        Exit,
    }


    /// <summary>
    /// Values are distinct powers of two, so they combine with OR: YesNo2 is 8 | 16 = 24 and
    /// YesNoCancel is 8 | 16 | 2 = 26, while OK and YesNoCancel2 are aliases for 4 and 26.
    /// </summary>
    public enum MessageButtons2 
    {
        Continue = 1,
        Cancel = 2,
        Ok = 4,
        Yes = 8,
        No = 16,
        Exit = 32,
        OK = Ok,
        YesNo2 = Yes | No,
        YesNoCancel = Yes | No | Cancel,
        YesNoCancel2 = YesNoCancel,
    }

    public enum ErrorType 
    {
        Format,
        Range,
        Length,
        Custom,
    }



    public enum PageType { DeviceOverview, DefaultDevice, DeviceWithoutAlias , Deadband, Diagnostic, Simulation, Symbols, PLCSoftware, Communication, Options };

    /// <summary>
    /// Strict is 0 and Debug is 0 + 2 = 2, so no member has the value 1.
    /// </summary>
    public enum ConsistencyLevel { Strict, Debug = Strict + 2 };

    public enum DeviceMode { New, Edit, None }

    public enum InitialValue { Zero, Random }

    public enum ArchiveType {Default, Custom}

    public enum ImageType {Corrupt, Save, Printer, Sync, Custom}

    public enum ServerMode {Hidden, Control, Diagnostic, VerboseDiagnostic}
    public enum ServerOption {Simulated, ReadOnly}

    public enum PreLoad { NoPreLoad, SymbolTable, Device }
    public enum Template { Default, Dynamic };
    public enum modbusPlusRights
    {
        PROGRAMMASTER = 0,
        DATAMASTER = 1,
    }
    /// <summary>
    /// Members take implicit values 0 to 15 in order, matching the trailing comments, so reordering
    /// them changes the value of each later member.
    /// </summary>
    public enum Driver
    {
        ModbusSerial,          //0
        TCP_IP_Direct,			//1
        ModbusPlus,				//2
        USB,				//3
        ModbusTCPGateway,		//4
        FIP,		//5
        FIP_PCMICA,		//6
        ISAWAY,				//7
        PCIWAY,				//8
        TCP_IP_Xway,		//9
        ETHWAY,				//10
        USBX,				//11
        UNITELWAY,				//12
        XWAYGATEWAY,			//13
        UFP,	//14
        NONE					//15
    }



    public enum PLC
    {
        NONE,
        UNITY,
        PL7,
        XTEL,
        ORPHEE,
        CONCEPT,
    }

    public enum Overrun
    { 
        BadQuality, 
        RateAdapt 
    }

    public enum DatabaseAccess
    {
        Local,
        Remote
    }

    public enum PushDataInitialValue
    {
        None,
        Zero,
        ReadFromDevice,

    }
    public enum Language
    {
        en,
        fr,
        ge
    }
}
