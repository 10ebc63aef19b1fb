/*
 * Shared string constants for driver kinds, separators and a config warning and empty-field
 * message, plus two static arrays used as device address name and prefix tables.
 */
using System;

namespace Zallanex.OFS.OFSC.Core.Constants
{
    public class DriverConstants 
    {
        //master driver
        public const String DIRECT="DIRECT";
        public const String XWAY="XWAY";
        public const String OTHER="OTHER";

        public const String Colon = ":";
        public const String SemiColon = ";";
        public const String Dot = ".";

        public const String ForwardSlash = "/";

	    public const String FIELD_REQUIRED = "This field cannot be empty.";
	    public const String WARNING="OFSConfig Warning";
	
        /// <summary>
        /// AddressName has 15 slots, the same count as AddressPrefix, and every slot starts null
        /// until other code fills it. Some prefixes are also the start of later ones: MBT of MBTG,
        /// USB of USBX. Any StartsWith test against this table must therefore try the longer prefix
        /// first.
        /// </summary>
        public static string[] AddressName= new string[15];

        //prefix for the device type
        public static string[] AddressPrefix= {"MODBUS",
                                          "MBT",
                                          "MBPLUS",
                                          "USB",
                                          "MBTG",
                                          "FIP",
                                          "FPP20",
                                          "ISAWAY",
                                          "PCIWAY",
                                          "XIP",
                                          "ETHWAY",
                                          "USBX",
                                          "UNTLW",
                                          "XWAYG",
                                          "UFP"};
       
         
    }
}
