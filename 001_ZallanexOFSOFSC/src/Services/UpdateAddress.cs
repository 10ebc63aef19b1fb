/*
 * Normalises a device address string of the form alias:fields/type. Each numeric field is checked
 * against a fixed range and replaced by a default when it falls outside. updateAddressString is
 * the only public entry point: it reads an embedded XML list of allowed aliases for a given key,
 * splits the address on ':', '.', ';' and '/', and dispatches on the leading alias to one of the
 * private static family validators. Those validators count the segments to decide which layout the
 * address has, repair each field with the small range helpers and the two type-list checks, and
 * rebuild the string with fixed separators. No state is kept between calls, and any exception
 * thrown anywhere in the chain is caught by updateAddressString and turned into an empty string.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml;

namespace Zallanex.OFS.OFSC.Services
{
    /// <summary>
    /// Holds no fields. One instance can serve any number of calls, because every call reloads the
    /// XML resource and works only on local variables.
    /// </summary>
    public class UpdateAddress
    {
        /// <summary>
        /// Function Name : UpdateAddress
        /// Default constructor.
        /// </summary>
        public UpdateAddress()
        {
        }

        /// <summary>
        /// To update Address format based on the validationXML file
        /// </summary>
        /// <param name="keyString"></param>
        /// <param name="keyValue"></param>
        /// <returns></returns>
        public string updateAddressString(string keyString, string keyValue)
        {
            // Holds the result of the call. It is keyValue unchanged when its alias is not listed
            // for keyString, the validator's output when it is, or an empty string when anything
            // in the try block throws. Throwing cases include a missing resource or node, no entry
            // for keyString, a null address, and a short or non-numeric segment inside a
            // validator.
            string returnAddress;
            try
            {
                //To access The ValidateXML.xml file
                string path = "/Configuration/DeviceAliases/DeviceAlias";
                // A new document is built and loaded on every call, so the alias list is reread
                // each time and nothing is cached between calls.
                XmlDocument doc = new XmlDocument();
                // With the resolver cleared, loading does not fetch any external DTD or entity the
                // XML refers to; the content comes only from the embedded stream.
                doc.XmlResolver = null;
                Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                // Reads the XML from a resource compiled into this assembly, so changing the alias
                // list means rebuilding the assembly rather than editing a file on disk.
                System.IO.Stream file = thisExe.GetManifestResourceStream(@"Zallanex.OFS.OFSC.ValidateXML.xml");

                doc.Load(file);
                // Only the first DeviceAlias element under /Configuration/DeviceAliases is used.
                // If there is none, root is null and the next line throws, which the catch turns
                // into an empty result.
                XmlElement root = (XmlElement)doc.SelectSingleNode(path);
                XmlNodeList nodeList = root.SelectNodes("add");

                // whole stays null unless some add element carries a key equal to keyString; the
                // Split below depends on that.
                string whole = null;//String variable to store the values from the XML file
                string finalString = null;//String variable to Return the appropriate value

                //to Get the values from the ValidateXML.xml file
                foreach (XmlElement results in nodeList)
                {
                    // XmlElement.GetAttribute returns an empty string rather than null for a
                    // missing attribute, so an element without a key simply fails to match instead
                    // of throwing.
                    object keyTag = results.GetAttribute("key"); //To get the Key name of the config file
                    if ((keyTag.ToString()).Equals(keyString)) // To match the required string
                    {
                        whole = results.GetAttribute("value"); //To get the value from config file
                    }
                }

                //trim the retrieved string into multiple Strings
                string[] aliasSplit = whole.Split(',');
                // GetUpperBound(0) is the last index, one less than the element count, which is
                // why the loop below runs while i is below upperValue + 1 and so visits every
                // alias.
                int upperValue = aliasSplit.GetUpperBound(0);
                string splitString = ":.;/";
                char[] splitChar = splitString.ToCharArray();
                string[] addressSplit = keyValue.Split(splitChar);

                Boolean validationFlag = false;//flag to check whether valid Alias
                for (int i = 0; i < upperValue + 1; i++) //Comparison with ValidateXML
                {
                    // Case-sensitive ordinal string comparison, so 'mbt:1/U' does not match an
                    // alias listed as 'MBT' and is passed through unchanged.
                    if (addressSplit[0] == aliasSplit[i]) //Match the address Alias
                    {
                        validationFlag = true;
                        break;
                    }
                }
                // An alias that is not allowed for this key is passed through untouched rather
                // than blanked; only allowed aliases are rewritten by a validator.
                if (!(validationFlag))//if the return is false, the the returned value will be the KeyValue itself
                {
                    returnAddress = keyValue;
                    return returnAddress;
                }

                // Several aliases share one validator. The four MODBUS aliases use validateMODBUS,
                // the four MBPLUS aliases use validateMBPLUS, and the nine XIP aliases use
                // validateXIP. FIP, FPP2001, ISAWAY, PCIWAY, ETHWAY, USBX, UNTLW01 and UFP aliases
                // all use validateFIP, which itself checks for ETHWAY and USBX by name. An alias
                // that is in the XML list but has no case here reaches default and is returned
                // unchanged.
                switch (addressSplit[0]) //Switch statements to take action for each Alias
                {
                    //If matches any conditions, calls the proper Validation function to validate it.
                    case "MODBUS01":
                        finalString = validateMODBUS(keyValue);
                        break;
                    case "MODBUS02":
                        finalString = validateMODBUS(keyValue);
                        break;
                    case "MODBUS03":
                        finalString = validateMODBUS(keyValue);
                        break;
                    case "MODBUS04":
                        finalString = validateMODBUS(keyValue);
                        break;
                    // MBT addresses may be numeric or name-based; validateMBT decides which from
                    // the second segment.
                    case "MBT":
                        finalString = validateMBT(keyValue);
                        break;
                    // The MBPLUS aliases require DM or PM as the second segment; any other word
                    // gives an empty result.
                    case "MBPLUS01":
                        finalString = validateMBPLUS(keyValue);
                        break;
                    case "MBPLUS02":
                        finalString = validateMBPLUS(keyValue);
                        break;
                    case "MBPLUS03":
                        finalString = validateMBPLUS(keyValue);
                        break;
                    case "MBPLUS04":
                        finalString = validateMBPLUS(keyValue);
                        break;
                    // validateUSB rewrites any three-segment USB address to 'USB:0/U'.
                    case "USB":
                        finalString = validateUSB(keyValue);
                        break;
                    // validateMBTG may itself hand the address on to validateMBT, which keeps the
                    // MBTG alias at the front of the result.
                    case "MBTG":
                        finalString = validateMBTG(keyValue);
                        break;
                    // Every alias routed to validateFIP goes through the same segment-count
                    // layouts. Only ETHWAY and USBX are treated differently inside it.
                    case "FIP01":
                        finalString = validateFIP(keyValue);
                        break;
                    case "FIP02":
                        finalString = validateFIP(keyValue);
                        break;
                    case "FPP2001":
                        finalString = validateFIP(keyValue);
                        break;
                    case "ISAWAY01":
                        finalString = validateFIP(keyValue);
                        break;
                    case "ISAWAY02":
                        finalString = validateFIP(keyValue);
                        break;
                    case "PCIWAY01":
                        finalString = validateFIP(keyValue);
                        break;
                    case "PCIWAY02":
                        finalString = validateFIP(keyValue);
                        break;
                    // validateXIP returns the alias followed by a validated tail built by
                    // validateXIPValues.
                    case "XIP01":
                        finalString = validateXIP(keyValue);
                        break;
                    case "XIP02":
                        finalString = validateXIP(keyValue);
                        break;
                    case "XIP03":
                        finalString = validateXIP(keyValue);
                        break;
                    case "XIP04":
                        finalString = validateXIP(keyValue);
                        break;
                    case "XIP05":
                        finalString = validateXIP(keyValue);
                        break;
                    case "XIP06":
                        finalString = validateXIP(keyValue);
                        break;
                    case "XIP07":
                        finalString = validateXIP(keyValue);
                        break;
                    case "XIP08":
                        finalString = validateXIP(keyValue);
                        break;
                    case "XIP09":
                        finalString = validateXIP(keyValue);
                        break;
                    // ETHWAY addresses also use validateFIP, which lets them keep a gate value of
                    // 7 as long as the type is valid; the other FIP-family aliases lose it.
                    case "ETHWAY01":
                        finalString = validateFIP(keyValue);
                        break;
                    case "ETHWAY02":
                        finalString = validateFIP(keyValue);
                        break;
                    // validateFIP returns an empty string for USBX whenever the address contains a
                    // ';' anywhere.
                    case "USBX":
                        finalString = validateFIP(keyValue);
                        break;
                    case "UNTLW01":
                        finalString = validateFIP(keyValue);
                        break;
                    // validateXWAYG accepts only alias:index, with the index kept within 1..65535.
                    case "XWAYG":
                        finalString = validateXWAYG(keyValue);
                        break;
                    case "UFP01":
                        finalString = validateFIP(keyValue);
                        break;
                    case "UFP02":
                        finalString = validateFIP(keyValue);
                        break;
                    default:
                        // Reached only when the XML list names an alias that has no case above;
                        // the address is returned exactly as given.
                        finalString = keyValue;
                        break;
                }

                // finalAddress can be null here. validateFIP and validateMBTG return null for some
                // segment counts, and that null is returned to the caller as is.
                returnAddress = finalString; //Returns the validated address
            }
            catch
            {
                // Every failure lands here and yields an empty string, the same value a validator
                // returns for a rejected layout. Failures include a missing resource or node, an
                // unknown key, a null address, an index past the end of a short address, and
                // int.Parse on a non-numeric or overflowing segment.
                string returnVal = "";
                returnAddress = returnVal;
            }
            return returnAddress;
        }


        /// <summary>
        /// Function name : validateMODBUS
        /// Validates The MODBUS address based on the rule defined and
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="address">MODBUS Address</param>
        /// <returns>MODBUS address</returns>
        private static string validateMODBUS(string address)
        {
            // Expects exactly alias:unit/type. For 'MODBUS01:300/U' the parts are MODBUS01, 300
            // and U; 300 lies outside 1..247, so the result is 'MODBUS01:1/U'.
            string finalAddress = null;

            //Split the string into array based on the separators for further validation
            string splitString = ":.;/"; //SEPARATORS for string
            char[] splitChar = splitString.ToCharArray();
            // All four separators split here, so a '.' or ';' anywhere adds a segment and changes
            // the layout the count below detects.
            string[] splitAddress = address.Split(splitChar);

            int upperValue = splitAddress.GetUpperBound(0);// For looping

            // Three or fewer segments take this path. With fewer than three, the index reads below
            // throw and the caller returns an empty string. 'MODBUS01:1.2/U' has four segments and
            // is blanked.
            if (upperValue <= 2)
            {
                // An out-of-range unit number is reset to 1 rather than clamped, so 0 and 500 both
                // become 1. A non-numeric unit makes int.Parse throw, which ends in an empty
                // result.
                if ((int.Parse(splitAddress[1]) < 1) || (int.Parse(splitAddress[1]) > 247))
                {
                    //validating the integer portion of the address
                    splitAddress[1] = "1";
                }

                // Uses the longer type list, so Q, NQ, QW and NQW survive here, whereas
                // validateFIP would replace them with U.
                if (validatePLCTypeDirect(splitAddress[2]) == false)
                {
                    //validating the PLCType of the address
                    splitAddress[2] = "U";
                }
                // The output always uses ':' and then '/', whatever separators the input used, so
                // 'MODBUS01;5.T' becomes 'MODBUS01:5/T'.
                finalAddress = splitAddress[0] + ":" + splitAddress[1] + "/" + splitAddress[2];
                //Recombining the string after validation
                return (finalAddress);
            }
            else
            {
                // Four or more segments are rejected as a whole rather than trimmed.
                finalAddress = "";
                return (finalAddress);
            }
        }

        /// <summary>
        /// Function name : validateMBT
        /// Validates The MBT address based on the rule defined and
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="address">MBT Address</param>
        /// <returns>Validated Address</returns>
        private static string validateMBT(string address)
        {
            string finalAddress = null;
            string splitString = ":.;/"; //SEPARATORS for string
            char[] splitChar = splitString.ToCharArray();
            // MBT addresses come in two families, told apart by the second segment. If it is all
            // digits, it is a number followed by optional dotted values, a port and an index.
            // Anything else is treated as a name and re-split further down without '.'.
            string[] splitAddress = address.Split(splitChar);

            int lowerValue = splitAddress.GetLowerBound(0);
            int upperValue = splitAddress.GetUpperBound(0);

            Boolean Flag = false; //Checking whether valid Integer portion
            int count;
            int Length;
            // A one-segment address throws here because splitAddress[1] does not exist, and the
            // caller returns an empty string.
            Length = splitAddress[1].Length;
            // The loop stops at the first non-digit, so count equals Length only when every
            // character is a digit. An empty second segment, as in 'MBT::x', also leaves count
            // equal to Length and is treated as numeric.
            for (count = 0; count < Length; count++)
            {
                if (!(Char.IsDigit(splitAddress[1], count)))
                {
                    break;
                }
            }
            // Flag true means the second segment contains a non-digit. The numeric block is then
            // skipped, and the name-style path after it is taken.
            if (Length != count)
            {
                Flag = true;
            }
            else
            {
                Flag = false;
            }
            if (Flag == false)
            {
                // Up to eight segments are accepted on the numeric path; nine or more yield an
                // empty string.
                if (upperValue <= 7)
                {
                    if (upperValue < 5)
                    {
                        // 'MBT:5/U' splits into three parts. Only the type is checked; the number
                        // is kept as given, with no range test.
                        if (upperValue == 2)
                        {
                            if (validatePLCTypeDirect(splitAddress[2]) == false)
                            {
                                splitAddress[2] = "U"; //Validating PLCType
                            }
                            finalAddress = splitAddress[0] + ":" + splitAddress[1] + "/" + splitAddress[2];
                            return (finalAddress); //Recombining the string after validation
                        }
                        else
                        {
                            // Reached for two, four or five segments. Two segments throw on
                            // splitAddress[2]. With four, 'MBT:5;300/T' gives 5, 300 and T; the
                            // 300 becomes 0 and the result is 'MBT:5;0/T'. With five, only indexes
                            // 0 to 3 are read, index 3 is taken as the type, and the last segment
                            // is dropped from the output.
                            if ((int.Parse(splitAddress[2]) < 0) || (int.Parse(splitAddress[2]) > 255))
                            {
                                splitAddress[2] = "0"; //Validating the Integer portion
                            }

                            if (validatePLCTypeDirect(splitAddress[3]) == false)//Validating PLCType
                            {
                                splitAddress[3] = "U";
                            }
                            // Indexes 1 and 2 are always joined with ';' here, even if the input
                            // used '.' or ':' between them.
                            finalAddress = splitAddress[0] + ":" + splitAddress[1] + ";" + splitAddress[2] + "/" + splitAddress[3];
                            return (finalAddress); //Recombining the string after validation
                        }
                    }
                    else if (upperValue == 5)
                    {
                        if ((int.Parse(splitAddress[1]) < 0) || (int.Parse(splitAddress[1]) > 255))
                        {
                            splitAddress[1] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[2]) < 0) || (int.Parse(splitAddress[2]) > 255))
                        {
                            splitAddress[2] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[3]) < 0) || (int.Parse(splitAddress[3]) > 255))
                        {
                            splitAddress[3] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[4]) < 0) || (int.Parse(splitAddress[4]) > 255))
                        {
                            splitAddress[4] = "0"; //Validating the Integer portion
                        }

                        if (validatePLCTypeDirect(splitAddress[5]) == false)//Validating PLCType
                        {
                            splitAddress[5] = "U";
                        }
                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + "/" + splitAddress[5];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == 6)
                    {
                        if ((int.Parse(splitAddress[1]) < 0) || (int.Parse(splitAddress[1]) > 255))
                        {
                            splitAddress[1] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[2]) < 0) || (int.Parse(splitAddress[2]) > 255))
                        {
                            splitAddress[2] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[3]) < 0) || (int.Parse(splitAddress[3]) > 255))
                        {
                            splitAddress[3] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[4]) < 0) || (int.Parse(splitAddress[4]) > 255))
                        {
                            splitAddress[4] = "0"; //Validating the Integer portion
                        }
                        if (address.IndexOf(';') == -1)
                        {
                            if ((int.Parse(splitAddress[5]) < 0) || (int.Parse(splitAddress[5]) > 65535))
                            {
                                splitAddress[5] = "0"; //Validating the Integer portion
                            }
                        }
                        else
                        {
                            if ((int.Parse(splitAddress[5]) < 0) || (int.Parse(splitAddress[5]) > 255))
                            {
                                splitAddress[5] = "0"; //Validating the Integer portion
                            }
                        }
                        if (validatePLCTypeDirect(splitAddress[6]) == false)//Validating PLCType
                        {
                            splitAddress[6] = "U";
                        }
                        // Uses the same ';' test as above, so the separator written out matches
                        // the range that was applied to the fifth number.
                        if (address.IndexOf(';') == -1)
                        {
                            finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + ":" + splitAddress[5] + "/" + splitAddress[6];
                        }
                        else
                        {
                            finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + ";" + splitAddress[5] + "/" + splitAddress[6];
                        }
                        return (finalAddress); //Recombining the string after validation
                    }
                    else
                    {
                        // Eight segments are read as four dotted values, a value in 0..65535, a
                        // value in 0..255 and the type. They are always rebuilt as
                        // a.b.c.d:p;i/type, regardless of the separators in the input.
                        if ((int.Parse(splitAddress[1]) < 0) || (int.Parse(splitAddress[1]) > 255))
                        {
                            splitAddress[1] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[2]) < 0) || (int.Parse(splitAddress[2]) > 255))
                        {
                            splitAddress[2] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[3]) < 0) || (int.Parse(splitAddress[3]) > 255))
                        {
                            splitAddress[3] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[4]) < 0) || (int.Parse(splitAddress[4]) > 255))
                        {
                            splitAddress[4] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[5]) < 0) || (int.Parse(splitAddress[5]) > 65535))
                        {
                            splitAddress[5] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[6]) < 0) || (int.Parse(splitAddress[6]) > 255))
                        {
                            splitAddress[6] = "0"; //Validating the Integer portion
                        }

                        if (validatePLCTypeDirect(splitAddress[7]) == false)//Validating PLCType
                        {
                            splitAddress[7] = "U";
                        }
                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + ":" + splitAddress[5] + ";" + splitAddress[6] + "/" + splitAddress[7];
                        return (finalAddress); //Recombining the string after validation
                    }
                }
                else
                {
                    // Nine or more segments on the numeric path are rejected with an empty string.
                    finalAddress = "";
                    return (finalAddress);
                }
            }
            // On the name-style path, '.' is left out of the separators so a dotted name stays one
            // segment. 'MBT:ab.cd:502;1/U' splits into MBT, ab.cd, 502, 1 and U.
            string splitString1 = ":;/"; //SEPARATORS for string
            char[] splitChar1 = splitString1.ToCharArray();
            string[] splitAddress1 = address.Split(splitChar1);

            int lowerValue1 = splitAddress1.GetLowerBound(0);
            int upperValue1 = splitAddress1.GetUpperBound(0);

            int startIndex;
            string modifyString;

            // modifyString is the text after the first ':'. It is used only to tell name;index
            // from name:port when there are four segments. If there is no ':', IndexOf gives -1
            // and the whole address is used.
            startIndex = address.IndexOf(':');
            modifyString = address.Substring(startIndex + 1);

            // Five segments are read as name:port;index/type. The port is held to 0..65535 and the
            // index to 0..255, so the example above comes back unchanged.
            if (upperValue1 == 4)
            {
                if ((int.Parse(splitAddress1[2]) < 0) || (int.Parse(splitAddress1[2]) > 65535))
                {
                    splitAddress1[2] = "0"; //Validating the Integer portion
                }

                if ((int.Parse(splitAddress1[3]) < 0) || (int.Parse(splitAddress1[3]) > 255))
                {
                    splitAddress1[3] = "0"; //Validating the Integer portion
                }

                if (validatePLCTypeDirect(splitAddress1[4]) == false)//Validating PLCType
                {
                    splitAddress1[4] = "U";
                }
                finalAddress = splitAddress1[0] + ":" + splitAddress1[1] + ":" + splitAddress1[2] + ";" + splitAddress1[3] + "/" + splitAddress1[4];
                return (finalAddress); //Recombining the string after validation
            }
            else if (upperValue1 == 2)
            {
                if (validatePLCTypeDirect(splitAddress1[2]) == false)//Validating PLCType
                {
                    splitAddress1[2] = "U";
                }
                finalAddress = splitAddress1[0] + ":" + splitAddress1[1] + "/" + splitAddress1[2];
                return (finalAddress); //Recombining the string after validation
            }
            else if (upperValue1 == 3 && modifyString.IndexOf(';') != -1)
            {
                if ((int.Parse(splitAddress1[2]) < 0) || (int.Parse(splitAddress1[2]) > 255))
                {
                    splitAddress1[2] = "0"; //Validating the Integer portion
                }

                if (validatePLCTypeDirect(splitAddress1[3]) == false)//Validating PLCType
                {
                    splitAddress1[3] = "U";
                }
                finalAddress = splitAddress1[0] + ":" + splitAddress1[1] + ";" + splitAddress1[2] + "/" + splitAddress1[3];
                return (finalAddress); //Recombining the string after validation
            }
            else
            {
                // Everything else lands here and is read as name:port/type, including four
                // segments joined by ':' such as 'MBT:ab.cd:502/U'. Only indexes 0 to 3 are used,
                // so extra segments are dropped, and a two-segment address throws on index 2.
                if ((int.Parse(splitAddress1[2]) < 0) || (int.Parse(splitAddress1[2]) > 65535))
                {
                    splitAddress1[2] = "0"; //Validating the Integer portion
                }

                if (validatePLCTypeDirect(splitAddress1[3]) == false)//Validating PLCType
                {
                    splitAddress1[3] = "U";
                }
                finalAddress = splitAddress1[0] + ":" + splitAddress1[1] + ":" + splitAddress1[2] + "/" + splitAddress1[3];
                return (finalAddress); //Recombining the string after validation
            }
        }

        /// <summary>
        /// Function name : validateMBPLUS
        /// Validates The MBPLUS address based on the rule defined and
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="address">MBPLUS Address</param>
        /// <returns>Validated Address</returns>
        private static string validateMBPLUS(string address)
        {
            string finalAddress = null;
            string splitString = ":.;/"; //SEPARATORS for string
            char[] splitChar = splitString.ToCharArray();
            // Expects alias:DM or alias:PM, followed by up to five dotted routing values and a
            // type. The number of segments decides how many routing values are read.
            string[] splitAddress = address.Split(splitChar);
            int lowerValue = splitAddress.GetLowerBound(0);
            int upperValue = splitAddress.GetUpperBound(0);

            // At most eight segments are accepted, which allows five routing values; more gives an
            // empty string.
            if (upperValue <= 7)
            {
                // The last segment is always treated as the type and is checked before anything
                // else. For 'MBPLUS01:DM', which has only two segments, this check replaces DM
                // with U. The DM/PM test then fails, and the result is an empty string.
                if (validatePLCTypeDirect(splitAddress[upperValue]) == false)//Validating PLCType
                {
                    splitAddress[upperValue] = "U";
                }

                // Exact, case-sensitive match; any other second segment, including 'dm', gives an
                // empty string.
                if ((splitAddress[1] == "DM") || (splitAddress[1] == "PM"))
                {
                    // With no routing value, a 1 is inserted: 'MBPLUS01:PM/T' becomes
                    // 'MBPLUS01:PM.1/T'.
                    if (upperValue < 3)
                    {
                        string joinString = "1";
                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + joinString + "/" + splitAddress[2];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == 3)
                    {
                        // Each routing value must lie in 1..64, and out-of-range values become 1.
                        // 'MBPLUS01:DM.70/U' gives 'MBPLUS01:DM.1/U'. A non-numeric routing value
                        // throws and ends as an empty result.
                        if ((int.Parse(splitAddress[2]) < 1) || (int.Parse(splitAddress[2]) > 64))
                        {
                            splitAddress[2] = "1"; //Validating the Integer portion
                        }
                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "/" + splitAddress[3];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == 4)
                    {
                        // Two routing values, each held to 1..64 in turn; the output keeps '.'
                        // between them whatever the input used.
                        if ((int.Parse(splitAddress[2]) < 1) || (int.Parse(splitAddress[2]) > 64))
                        {
                            splitAddress[2] = "1"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[3]) < 1) || (int.Parse(splitAddress[3]) > 64))
                        {
                            splitAddress[3] = "1"; //Validating the Integer portion
                        }

                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "/" + splitAddress[4];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == 5)
                    {
                        // Three routing values, each in 1..64 with a fallback of 1.
                        if ((int.Parse(splitAddress[2]) < 1) || (int.Parse(splitAddress[2]) > 64))
                        {
                            splitAddress[2] = "1"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[3]) < 1) || (int.Parse(splitAddress[3]) > 64))
                        {
                            splitAddress[3] = "1"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[4]) < 1) || (int.Parse(splitAddress[4]) > 64))
                        {
                            splitAddress[4] = "1"; //Validating the Integer portion
                        }

                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + "/" + splitAddress[5];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == 6)
                    {
                        // Four routing values, each in 1..64 with a fallback of 1.
                        if ((int.Parse(splitAddress[2]) < 1) || (int.Parse(splitAddress[2]) > 64))
                        {
                            splitAddress[2] = "1"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[3]) < 1) || (int.Parse(splitAddress[3]) > 64))
                        {
                            splitAddress[3] = "1"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[4]) < 1) || (int.Parse(splitAddress[4]) > 64))
                        {
                            splitAddress[4] = "1"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[5]) < 1) || (int.Parse(splitAddress[5]) > 64))
                        {
                            splitAddress[5] = "1"; //Validating the Integer portion
                        }

                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + "." + splitAddress[5] + "/" + splitAddress[6];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == 7)
                    {
                        // Five routing values; the first four fall back to 1 when out of range.
                        if ((int.Parse(splitAddress[2]) < 1) || (int.Parse(splitAddress[2]) > 64))
                        {
                            splitAddress[2] = "1"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[3]) < 1) || (int.Parse(splitAddress[3]) > 64))
                        {
                            splitAddress[3] = "1"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[4]) < 1) || (int.Parse(splitAddress[4]) > 64))
                        {
                            splitAddress[4] = "1"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[5]) < 1) || (int.Parse(splitAddress[5]) > 64))
                        {
                            splitAddress[5] = "1"; //Validating the Integer portion
                        }

                        // The fifth routing value is tested against the same 1..64 range but falls
                        // back to 0 rather than 1. 'MBPLUS01:DM.1.1.1.1.99/U' therefore becomes
                        // 'MBPLUS01:DM.1.1.1.1.0/U'.
                        if ((int.Parse(splitAddress[6]) < 1) || (int.Parse(splitAddress[6]) > 64))
                        {
                            splitAddress[6] = "0"; //Validating the Integer portion
                        }

                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + "." + splitAddress[5] + "." + splitAddress[6] + "/" + splitAddress[7];
                        return (finalAddress); //Recombining the string after validation
                    }
                }
                else
                {
                    // The second segment is not DM or PM, so the address is rejected.
                    finalAddress = "";
                    return (finalAddress);
                }
            }
            else //To return NULL when any values exceeds the maximum
            {
                // More than eight segments.
                finalAddress = "";
                return (finalAddress);
            }

            return (finalAddress);
        }

        /// <summary>
        /// Function name : validateUSB
        /// Validates The USB address based on the rule defined and
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="address">USB Address</param>
        /// <returns> Validated Address</returns>
        private static string validateUSB(string address)
        {
            string finalAddress = null;
            string splitString = ":.;/"; //SEPARATORS for string
            char[] splitChar = splitString.ToCharArray();
            string[] splitAddress = address.Split(splitChar);

            int upperValue = splitAddress.GetUpperBound(0);

            // Only three-segment addresses produce a result, and it is always the alias followed
            // by ':0/U', since both branches below build the same string. With two segments,
            // reading or writing index 2 throws, and the caller returns an empty string.
            if (upperValue <= 2)
            {
                if ((splitAddress[1] == "0") && (splitAddress[2] == "U")) //Validating for the Default address
                {
                    finalAddress = splitAddress[0] + ":" + splitAddress[1] + "/" + splitAddress[2];
                    return (finalAddress);
                }
                else //Assigning the Default values to the address [for the miscellaneous address]
                {
                    // The device and type are replaced whatever they were: 'USB:3/T' becomes
                    // 'USB:0/U'.
                    splitAddress[1] = "0";
                    splitAddress[2] = "U";
                    finalAddress = splitAddress[0] + ":" + splitAddress[1] + "/" + splitAddress[2];
                    return (finalAddress);
                }
            }
            else
            {
                // Four or more segments, such as 'USB:0.1/U', are rejected.
                finalAddress = "";
                return (finalAddress);
            }
        }

        /// <summary>
        /// Function name : validateMBTG
        /// Validates The MBTG address based on the rule defined and
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="address">MBTG Address</param>
        /// <returns> Validated Address</returns>
        private static string validateMBTG(string address)
        {
            string finalAddress = null;
            string splitString = ":.;/"; //SEPARATORS for string
            char[] splitChar = splitString.ToCharArray();
            // As in validateMBT, the second segment decides between a numeric layout and a name
            // layout. Here the numeric layouts handled directly have no type suffix: a bare
            // number, four dotted values, or four dotted values with a port.
            string[] splitAddress = address.Split(splitChar);

            int upperValue = splitAddress.GetUpperBound(0);

            Boolean Flag = false; //Assigning default value
            int count;
            int Length;
            // Same all-digits test as in validateMBT. A one-segment address throws here, and an
            // empty second segment counts as numeric.
            Length = splitAddress[1].Length;
            for (count = 0; count < Length; count++)
            {
                if (!(Char.IsDigit(splitAddress[1], count)))
                {
                    break;
                }
            }
            if (Length != count)
            {
                Flag = true;
            }
            else
            {
                Flag = false;
            }
            if (Flag == false) //When address type does not below to Transparent rackless
            {
                // The numeric path accepts up to seven segments; eight or more give an empty
                // string.
                if (upperValue <= 6)
                {
                    // 'MBTG:5' is returned as given, with no range check on the number.
                    if (upperValue == 1)
                    {
                        finalAddress = splitAddress[0] + ":" + splitAddress[1];
                        return (finalAddress); //Recombining the string after validation
                    }
                    if (upperValue == 4)
                    {
                        if ((int.Parse(splitAddress[1]) < 0) || (int.Parse(splitAddress[1]) > 255))
                        {
                            splitAddress[1] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[2]) < 0) || (int.Parse(splitAddress[2]) > 255))
                        {
                            splitAddress[2] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[3]) < 0) || (int.Parse(splitAddress[3]) > 255))
                        {
                            splitAddress[3] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[4]) < 0) || (int.Parse(splitAddress[4]) > 255))
                        {
                            splitAddress[4] = "0"; //Validating the Integer portion
                        }
                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == 5)
                    {
                        if ((int.Parse(splitAddress[1]) < 0) || (int.Parse(splitAddress[1]) > 255))
                        {
                            splitAddress[1] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[2]) < 0) || (int.Parse(splitAddress[2]) > 255))
                        {
                            splitAddress[2] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[3]) < 0) || (int.Parse(splitAddress[3]) > 255))
                        {
                            splitAddress[3] = "0"; //Validating the Integer portion
                        }
                        if ((int.Parse(splitAddress[4]) < 0) || (int.Parse(splitAddress[4]) > 255))
                        {
                            splitAddress[4] = "0"; //Validating the Integer portion
                        }

                        if ((int.Parse(splitAddress[5]) < 0) || (int.Parse(splitAddress[5]) > 65535))
                        {
                            splitAddress[5] = "0"; //Validating the Integer portion
                        }

                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + ":" + splitAddress[5];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else
                    {
                        // Three, four or seven segments, which covers the shapes with a type
                        // suffix such as 'MBTG:5/U', are handed to validateMBT on the original
                        // string. The MBTG alias stays in front. Its result is returned as is,
                        // including an empty string.
                        finalAddress = validateMBT(address);
                        return (finalAddress);
                    }
                }
                else  //To return NULL when any values exceeds the maximum
                {
                    // Eight or more segments on the numeric path.
                    finalAddress = "";
                    return (finalAddress);
                }
            }


            string splitString1 = ":;/"; //SEPARATORS for string
            char[] splitChar1 = splitString1.ToCharArray();
            // Name path: without '.' in the separators, a dotted name stays one segment, as in
            // validateMBT.
            string[] splitAddress1 = address.Split(splitChar1);

            int lowerValue1 = splitAddress1.GetLowerBound(0);
            int upperValue1 = splitAddress1.GetUpperBound(0);

            int startIndex;
            string modifyString;

            startIndex = address.IndexOf(':');
            modifyString = address.Substring(startIndex + 1);
            // Four segments are read as name;index/type, with the index held to 0..255, whatever
            // separator sat between name and index. 'MBTG:ab:7/U' becomes 'MBTG:ab;7/U'.
            if (upperValue1 == 3)
            {
                if ((int.Parse(splitAddress1[2]) < 0) || (int.Parse(splitAddress1[2]) > 255))
                {
                    splitAddress1[2] = "0"; //Validating the Integer portion
                }

                if (validatePLCTypeDirect(splitAddress1[3]) == false)//Validating PLCType
                {
                    splitAddress1[3] = "U";
                }
                finalAddress = splitAddress1[0] + ":" + splitAddress1[1] + ";" + splitAddress1[2] + "/" + splitAddress1[3];
                return (finalAddress); //Recombining the string after validation
            }
            else if (upperValue1 == 1)
            {
                finalAddress = splitAddress1[0] + ":" + splitAddress1[1];
                return (finalAddress); //Recombining the string after validation
            }
            else if (upperValue1 == 2)
            {
                if ((int.Parse(splitAddress1[2]) < 0) || (int.Parse(splitAddress1[2]) > 65535))
                {
                    splitAddress1[2] = "0"; //Validating the Integer portion
                }
                finalAddress = splitAddress1[0] + ":" + splitAddress1[1] + ":" + splitAddress1[2];
                return (finalAddress); //Recombining the string after validation
            }

            // Any other count on the name path, such as five segments, matches no branch. null is
            // returned, and updateAddressString passes it back as its result.
            return (finalAddress);
        }

        /// <summary>
        /// Function name : validateFIP
        /// Validates The FIP address based on the rule defined and
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="address">FIP Address</param>
        /// <returns>Validated Address</returns>
        private static string validateFIP(string address)
        {
            string finalAddress = null;
            string splitString = ":.;/"; //SEPARATORS for string
            char[] splitChar = splitString.ToCharArray();
            // Handles network.station addresses with an optional gate, up to three further values
            // and an index. A ';' anywhere in the address decides whether an index is expected,
            // and the segment count picks the layout within each case.
            string[] splitAddress = address.Split(splitChar);

            int upperValue = splitAddress.GetUpperBound(0);
            // Set only for ETHWAY01 and ETHWAY02. These use validateGateValue1, which accepts a
            // gate of 7. Every other alias here uses validateGateValue, which turns 7 into 0.
            bool Flag = false;

            // Up to nine segments are accepted; more leave the method through the empty-string
            // branch at the end.
            if (upperValue <= 8)
            {
                if ((splitAddress[0] == "ETHWAY01") || (splitAddress[0] == "ETHWAY02"))
                {
                    Flag = true;
                }
                // No ';' in the address, so no index field is expected.
                if (address.IndexOf(';') == -1)
                {
                    // Fewer than four segments, such as 'FIP01:1/U', are rejected.
                    if (upperValue < 3)
                    {
                        finalAddress = "";
                        return (finalAddress);
                    }
                    else if (upperValue == 3)
                    {
                        // Network values outside 0..127 become 0. Station values outside 0..63
                        // also become 0, except 254 and 255. 'FIP01:3.200/U' becomes
                        // 'FIP01:3.0/U'.
                        if (validateNetworkValue(splitAddress[1]) == false)
                        {
                            splitAddress[1] = "0"; //Validating number portion
                        }

                        if (validateStationValue(splitAddress[2]) == false)
                        {
                            splitAddress[2] = "0"; //Validating number portion
                        }
                        // Uses the shorter type list, so 'Q' becomes 'U' here, unlike in the
                        // MODBUS and MBT validators.
                        if (validatePLCType(splitAddress[3]) == false)
                        {
                            splitAddress[3] = "U"; //Validating number portion
                        }

                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "/" + splitAddress[3];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == 4)
                    {
                        // Five segments are read as network.station.gate/type. For a non-ETHWAY
                        // alias, 'FIP01:1.2.7/U' becomes 'FIP01:1.2.0/U'.
                        if (validateNetworkValue(splitAddress[1]) == false)
                        {
                            splitAddress[1] = "0"; //Validating number portion
                        }

                        if (validateStationValue(splitAddress[2]) == false)
                        {
                            splitAddress[2] = "0"; //Validating number portion
                        }
                        if (Flag == false)
                        {
                            if (validateGateValue(splitAddress[3]) == false)
                            {
                                splitAddress[3] = "0"; //Validating number portion
                            }
                        }
                        else
                        {
                            if (validateGateValue1(splitAddress[3]) == false)
                            {
                                splitAddress[3] = "0"; //Validating number portion
                            }
                        }
                        // When the type is rejected, a gate of 7 is also reset to 0. For
                        // non-ETHWAY aliases a 7 is already 0 by now. For ETHWAY,
                        // 'ETHWAY01:1.2.7/X' becomes 'ETHWAY01:1.2.0/U', while 'ETHWAY01:1.2.7/U'
                        // keeps the 7. The test compares text, so '07' is left alone.
                        if (validatePLCType(splitAddress[4]) == false)
                        {
                            if (splitAddress[3] == "7")
                            {
                                splitAddress[3] = "0"; //Validating number portion
                            }
                            splitAddress[4] = "U"; //Validating number portion
                        }

                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "/" + splitAddress[4];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == 6)
                    {
                        // Seven segments with no ';'. An empty fourth segment comes from two
                        // adjacent separators, as in 'FIP01:1.2..10.20/U', and marks the form
                        // without a gate. The gate check is skipped there because int.Parse would
                        // throw on the empty text.
                        if (splitAddress[3] == "")
                        {
                            if (validateNetworkValue(splitAddress[1]) == false)
                            {
                                splitAddress[1] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2]) == false)
                            {
                                splitAddress[2] = "0"; //Validating number portion
                            }
                            // The two values after the gate slot are each held to 0..255.
                            if (validateIpValue(splitAddress[4]) == false)
                            {
                                splitAddress[4] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5]) == false)
                            {
                                splitAddress[5] = "0"; //Validating number portion
                            }

                            if (validatePLCType(splitAddress[6]) == false)
                            {
                                splitAddress[6] = "U"; //Validating number portion
                            }

                            // The empty gate slot is written back, so the '..' survives in the
                            // output and the segment count stays the same.
                            finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + "." + splitAddress[5] + "/" + splitAddress[6];
                            return (finalAddress); //Recombining the string after validation
                        }
                        else
                        {
                            // With a gate present, the same checks run, plus the gate rules above,
                            // including the reset of a 7 when the type is rejected.
                            if (validateNetworkValue(splitAddress[1]) == false)
                            {
                                splitAddress[1] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2]) == false)
                            {
                                splitAddress[2] = "0"; //Validating number portion
                            }
                            if (Flag == false)
                            {
                                if (validateGateValue(splitAddress[3]) == false)
                                {
                                    splitAddress[3] = "0"; //Validating number portion
                                }
                            }
                            else
                            {
                                if (validateGateValue1(splitAddress[3]) == false)
                                {
                                    splitAddress[3] = "0"; //Validating number portion
                                }
                            }
                            if (validateIpValue(splitAddress[4]) == false)
                            {
                                splitAddress[4] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5]) == false)
                            {
                                splitAddress[5] = "0"; //Validating number portion
                            }

                            if (validatePLCType(splitAddress[6]) == false)
                            {
                                if (splitAddress[3] == "7")
                                {
                                    splitAddress[3] = "0"; //Validating number portion
                                }
                                splitAddress[6] = "U"; //Validating number portion
                            }

                            finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + "." + splitAddress[5] + "/" + splitAddress[6];
                            return (finalAddress); //Recombining the string after validation
                        }
                    }
                    else if (upperValue == 7)
                    {
                        // Eight segments with no ';'. This is the same as the seven-segment case
                        // but with three values after the gate slot, as in
                        // 'FIP01:1.2..10.20.30/U'.
                        if (splitAddress[3] == "")
                        {
                            if (validateNetworkValue(splitAddress[1]) == false)
                            {
                                splitAddress[1] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2]) == false)
                            {
                                splitAddress[2] = "0"; //Validating number portion
                            }

                            if (validateIpValue(splitAddress[4]) == false)
                            {
                                splitAddress[4] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5]) == false)
                            {
                                splitAddress[5] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[6]) == false)
                            {
                                splitAddress[6] = "0"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[7]) == false)
                            {
                                splitAddress[7] = "U"; //Validating number portion
                            }

                            finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + "." + splitAddress[5] + "." + splitAddress[6] + "/" + splitAddress[7];
                            return (finalAddress); //Recombining the string after validation
                        }
                        else
                        {
                            // Gated eight-segment form, such as 'FIP01:1.2.3.10.20.30/U'.
                            if (validateNetworkValue(splitAddress[1]) == false)
                            {
                                splitAddress[1] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2]) == false)
                            {
                                splitAddress[2] = "0"; //Validating number portion
                            }
                            if (Flag == false)
                            {
                                if (validateGateValue(splitAddress[3]) == false)
                                {
                                    splitAddress[3] = "0"; //Validating number portion
                                }
                            }
                            else
                            {
                                if (validateGateValue1(splitAddress[3]) == false)
                                {
                                    splitAddress[3] = "0"; //Validating number portion
                                }
                            }
                            if (validateIpValue(splitAddress[4]) == false)
                            {
                                splitAddress[4] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5]) == false)
                            {
                                splitAddress[5] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[6]) == false)
                            {
                                splitAddress[6] = "0"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[7]) == false)
                            {
                                if (splitAddress[3] == "7")
                                {
                                    splitAddress[3] = "0"; //Validating number portion
                                }
                                splitAddress[7] = "U"; //Validating number portion
                            }

                            finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + "." + splitAddress[5] + "." + splitAddress[6] + "/" + splitAddress[7];
                            return (finalAddress); //Recombining the string after validation
                        }
                    }
                }
                else
                {

                    // USBX is accepted only without ';'; any ';' form gives an empty string.
                    if (splitAddress[0] == "USBX") //USB address type
                    {
                        finalAddress = "";
                        return (finalAddress); //Recombining the string after validation
                    }
                    // The ';' form needs at least five segments.
                    if (upperValue < 4)
                    {
                        finalAddress = "";
                        return (finalAddress);
                    }
                    else if (upperValue == 4)
                    {
                        if (validateNetworkValue(splitAddress[1]) == false)
                        {
                            splitAddress[1] = "0"; //Validating number portion
                        }

                        if (validateStationValue(splitAddress[2]) == false)
                        {
                            splitAddress[2] = "0"; //Validating number portion
                        }

                        // The index after ';' must lie in 1..65535 and falls back to 1:
                        // 'FIP01:1.2;0/U' becomes 'FIP01:1.2;1/U'.
                        if (validateIndexValue(splitAddress[3]) == false)
                        {
                            splitAddress[3] = "1"; //Validating number portion
                        }
                        if (validatePLCType(splitAddress[4]) == false)
                        {
                            splitAddress[4] = "U"; //Validating number portion
                        }

                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + ";" + splitAddress[3] + "/" + splitAddress[4];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == 5)
                    {
                        if (validateNetworkValue(splitAddress[1]) == false)
                        {
                            splitAddress[1] = "0"; //Validating number portion
                        }

                        if (validateStationValue(splitAddress[2]) == false)
                        {
                            splitAddress[2] = "0"; //Validating number portion
                        }
                        // Six segments with ';' are read as network.station.gate;index/type, and
                        // the gate rules match the no-';' case.
                        if (Flag == false)
                        {
                            if (validateGateValue(splitAddress[3]) == false)
                            {
                                splitAddress[3] = "0"; //Validating number portion
                            }
                        }
                        else
                        {
                            if (validateGateValue1(splitAddress[3]) == false)
                            {
                                splitAddress[3] = "0"; //Validating number portion
                            }
                        }
                        if (validateIndexValue(splitAddress[4]) == false)
                        {
                            splitAddress[4] = "1"; //Validating number portion
                        }
                        if (validatePLCType(splitAddress[5]) == false)
                        {
                            if (splitAddress[3] == "7")
                            {
                                splitAddress[3] = "0"; //Validating number portion
                            }
                            splitAddress[5] = "U"; //Validating number portion
                        }

                        // The gate, if kept, sits before the ';' and the index after it, whatever
                        // separators the input used between them.
                        finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + ";" + splitAddress[4] + "/" + splitAddress[5];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == 7)
                    {
                        // Eight segments with ';'. 'FIP01:1.2..10.20;5/U' is the empty-gate form;
                        // a non-empty fourth segment is validated as a gate.
                        if (splitAddress[3] == "")
                        {
                            if (validateNetworkValue(splitAddress[1]) == false)
                            {
                                splitAddress[1] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2]) == false)
                            {
                                splitAddress[2] = "0"; //Validating number portion
                            }

                            if (validateIpValue(splitAddress[4]) == false)
                            {
                                splitAddress[4] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5]) == false)
                            {
                                splitAddress[5] = "0"; //Validating number portion
                            }
                            // The index is at position 6 here, after the two values, and falls
                            // back to 1.
                            if (validateIndexValue(splitAddress[6]) == false)
                            {
                                splitAddress[6] = "1"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[7]) == false)
                            {
                                splitAddress[7] = "U"; //Validating number portion
                            }

                            finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + "." + splitAddress[5] + ";" + splitAddress[6] + "/" + splitAddress[7];
                            return (finalAddress); //Recombining the string after validation
                        }
                        else
                        {
                            if (validateNetworkValue(splitAddress[1]) == false)
                            {
                                splitAddress[1] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2]) == false)
                            {
                                splitAddress[2] = "0"; //Validating number portion
                            }
                            if (Flag == false)
                            {
                                if (validateGateValue(splitAddress[3]) == false)
                                {
                                    splitAddress[3] = "0"; //Validating number portion
                                }
                            }
                            else
                            {
                                if (validateGateValue1(splitAddress[3]) == false)
                                {
                                    splitAddress[3] = "0"; //Validating number portion
                                }
                            }
                            if (validateIpValue(splitAddress[4]) == false)
                            {
                                splitAddress[4] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5]) == false)
                            {
                                splitAddress[5] = "0"; //Validating number portion
                            }
                            if (validateIndexValue(splitAddress[6]) == false)
                            {
                                splitAddress[6] = "1"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[7]) == false)
                            {
                                if (splitAddress[3] == "7")
                                {
                                    splitAddress[3] = "0"; //Validating number portion
                                }
                                splitAddress[7] = "U"; //Validating number portion
                            }

                            finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + "." + splitAddress[5] + ";" + splitAddress[6] + "/" + splitAddress[7];
                            return (finalAddress); //Recombining the string after validation
                        }
                    }
                    else if (upperValue == 8)
                    {
                        // Nine segments with ';' carry three values after the gate slot, then the
                        // index and the type.
                        if (splitAddress[3] == "")
                        {
                            if (validateNetworkValue(splitAddress[1]) == false)
                            {
                                splitAddress[1] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2]) == false)
                            {
                                splitAddress[2] = "0"; //Validating number portion
                            }

                            if (validateIpValue(splitAddress[4]) == false)
                            {
                                splitAddress[4] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5]) == false)
                            {
                                splitAddress[5] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[6]) == false)
                            {
                                splitAddress[6] = "0"; //Validating number portion
                            }
                            // The index moves to position 7 once there are three values.
                            if (validateIndexValue(splitAddress[7]) == false)
                            {
                                splitAddress[7] = "1"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[8]) == false)
                            {
                                splitAddress[8] = "U"; //Validating number portion
                            }

                            finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + "." + splitAddress[5] + "." + splitAddress[6] + ";" + splitAddress[7] + "/" + splitAddress[8];
                            return (finalAddress); //Recombining the string after validation
                        }
                        else
                        {
                            if (validateNetworkValue(splitAddress[1]) == false)
                            {
                                splitAddress[1] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2]) == false)
                            {
                                splitAddress[2] = "0"; //Validating number portion
                            }
                            if (Flag == false)
                            {
                                if (validateGateValue(splitAddress[3]) == false)
                                {
                                    splitAddress[3] = "0"; //Validating number portion
                                }
                            }
                            else
                            {
                                if (validateGateValue1(splitAddress[3]) == false)
                                {
                                    splitAddress[3] = "0"; //Validating number portion
                                }
                            }
                            if (validateIpValue(splitAddress[4]) == false)
                            {
                                splitAddress[4] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5]) == false)
                            {
                                splitAddress[5] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[6]) == false)
                            {
                                splitAddress[6] = "0"; //Validating number portion
                            }
                            if (validateIndexValue(splitAddress[7]) == false)
                            {
                                splitAddress[7] = "1"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[8]) == false)
                            {
                                if (splitAddress[3] == "7")
                                {
                                    splitAddress[3] = "0"; //Validating number portion
                                }
                                splitAddress[8] = "U"; //Validating number portion
                            }

                            finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + "." + splitAddress[5] + "." + splitAddress[6] + ";" + splitAddress[7] + "/" + splitAddress[8];
                            return (finalAddress); //Recombining the string after validation
                        }
                    }

                }
            }
            else
            {
                // More than nine segments.
                finalAddress = ""; //None of the conditions exceeds
            }

            // Reached without an earlier return only when no layout matched. Six or nine segments
            // without ';', or seven with ';', leave finalAddress null, and that null is returned.
            return (finalAddress);
        }

        /// <summary>
        /// Function name : validateNetworkValue
        /// Validates The NetworkValue while splitting the address
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="nValue">NetworkValue string</param>
        /// <returns></returns>
        private static Boolean validateNetworkValue(string nValue)
        {
            // Accepts 0..127. int.Parse throws on empty, non-numeric or out-of-Int32 text in this
            // and the other range helpers. The exception reaches updateAddressString and empties
            // the result.
            if ((int.Parse(nValue) < 0) || (int.Parse(nValue) > 127))
            {
                return (false); //if it exceeds the value return false
            }
            return (true);
        }

        /// <summary>
        /// Function name : validateStationValue
        /// Validates The StationValue while splitting the address
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="sValue">StationValue string</param>
        /// <returns></returns>
        private static Boolean validateStationValue(string sValue)
        {
            // 254 and 255 are accepted ahead of the 0..63 range test, so 60, 254 and 255 pass
            // while 64 and 253 fail.
            if ((int.Parse(sValue) == 254) || (int.Parse(sValue) == 255))
            {
                return (true);
            }

            if ((int.Parse(sValue) < 0) || (int.Parse(sValue) > 63))
            {
                return (false); //if it exceeds the value return false
            }
            return (true);
        }

        /// <summary>
        /// Function name : validateGateValue
        /// Validates The GateValue while splitting the address
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="gValue">GateValue string</param>
        /// <returns></returns>
        private static Boolean validateGateValue(string gValue)
        {
            // Rejects 7 before the 0..255 test, so callers replace a gate of 7 with 0.
            if (int.Parse(gValue) == 7)
            {
                return (false);
            }

            if ((int.Parse(gValue) < 0) || (int.Parse(gValue) > 255))
            {
                return (false); //if it exceeds the value return false
            }
            return (true);
        }

        /// <summary>
        /// Function name : validateGateValue1
        /// Validates The GateValue while splitting the address
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="gValue">GateValue string</param>
        /// <returns></returns>
        private static Boolean validateGateValue1(string gValue)
        {
            // Same 0..255 test without the exclusion of 7. validateFIP uses it for ETHWAY aliases,
            // and validateXIPValues uses it for every gate.
            if ((int.Parse(gValue) < 0) || (int.Parse(gValue) > 255))
            {
                return (false); //if it exceeds the value return false
            }
            return (true);
        }

        /// <summary>
        /// Function name : validateIndexValue
        /// Validates The IndexValue while splitting the address
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="iValue">IndexValue string</param>
        /// <returns></returns>
        private static Boolean validateIndexValue(string iValue)
        {
            // Zero is rejected because the range is 1..65535; callers fall back to 1.
            if ((int.Parse(iValue) < 1) || (int.Parse(iValue) > 65535))
            {
                return (false); //if it exceeds the value return false
            }
            return (true);
        }

        /// <summary>
        /// Function name : validateIpValue
        /// Validates The IpValue while splitting the address
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="pValue">IpValue string</param>
        /// <returns></returns>
        private static Boolean validateIpValue(string pValue)
        {
            // Accepts 0..255; used for the dotted values that follow the network, station and gate
            // fields.
            if ((int.Parse(pValue) < 0) || (int.Parse(pValue) > 255))
            {
                return (false); //if it exceeds the value return false
            }
            return (true);
        }

        /// <summary>
        /// Function name : validateXIPValues
        /// Validates The XIP string ip address to start validating index
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="num">value to start the index</param>
        /// <param name="address">Address itself</param>
        /// <returns>validated XIP address</returns>
        private static string validateXIPValues(int num, string address)
        {
            string finalAddress = null;
            string splitString = ":.;/"; //SEPARATORS for string
            char[] splitChar = splitString.ToCharArray();
            // Validates the routing tail of an XIP address and returns it without the alias or any
            // skipped fields. num is the number of segments skipped after the alias: 0 for a plain
            // address, 5 when validateXIP has already handled IP and four values. Every layout
            // mirrors validateFIP with each index shifted by num, the gate always checked by
            // validateGateValue1, and no ETHWAY or USBX special case.
            string[] splitAddress = address.Split(splitChar);

            int upperValue = splitAddress.GetUpperBound(0);

            // The upper limit shifts with num: nine segments for num 0, fourteen for num 5.
            if (upperValue <= (8 + num))
            {
                if (address.IndexOf(';') == -1)
                {
                    // This lower limit is not shifted by num. With num 0 it rejects fewer than
                    // four segments. With num 5, counts that pass it but fall below 3 + num match
                    // no branch below, so the method returns null, and validateXIP concatenates
                    // that as empty text.
                    if (upperValue < 3)
                    {
                        finalAddress = "";
                        return (finalAddress);
                    }
                    else if (upperValue == (3 + num))
                    {
                        // For num 0, 'XIP01:1.2/U' gives '1.2/U'; validateXIP adds the alias back
                        // in front.
                        if (validateNetworkValue(splitAddress[1 + num]) == false)
                        {
                            splitAddress[1 + num] = "0"; //Validating number portion
                        }

                        if (validateStationValue(splitAddress[2 + num]) == false)
                        {
                            splitAddress[2 + num] = "0"; //Validating number portion
                        }
                        if (validatePLCType(splitAddress[3 + num]) == false)
                        {
                            splitAddress[3 + num] = "U"; //Validating number portion
                        }

                        finalAddress = splitAddress[1 + num] + "." + splitAddress[2 + num] + "/" + splitAddress[3 + num];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == (4 + num))
                    {
                        if (validateNetworkValue(splitAddress[1 + num]) == false)
                        {
                            splitAddress[1 + num] = "0"; //Validating number portion
                        }

                        if (validateStationValue(splitAddress[2 + num]) == false)
                        {
                            splitAddress[2 + num] = "0"; //Validating number portion
                        }

                        // A gate of 7 is kept unless the type is rejected, in which case the check
                        // below resets it to 0, as for ETHWAY in validateFIP.
                        if (validateGateValue1(splitAddress[3 + num]) == false)
                        {
                            splitAddress[3 + num] = "0"; //Validating number portion
                        }
                        if (validatePLCType(splitAddress[4 + num]) == false)
                        {
                            if (splitAddress[3 + num] == "7")
                            {
                                splitAddress[3 + num] = "0"; //Validating number portion
                            }
                            splitAddress[4 + num] = "U"; //Validating number portion
                        }

                        finalAddress = splitAddress[1 + num] + "." + splitAddress[2 + num] + "." + splitAddress[3 + num] + "/" + splitAddress[4 + num];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == (6 + num))
                    {
                        // An empty gate slot from adjacent separators skips the gate check, as in
                        // validateFIP, and is written back as '..'.
                        if (splitAddress[3 + num] == "")
                        {
                            if (validateNetworkValue(splitAddress[1 + num]) == false)
                            {
                                splitAddress[1 + num] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2 + num]) == false)
                            {
                                splitAddress[2 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[4 + num]) == false)
                            {
                                splitAddress[4 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5 + num]) == false)
                            {
                                splitAddress[5 + num] = "0"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[6 + num]) == false)
                            {
                                splitAddress[6 + num] = "U"; //Validating number portion
                            }
                            finalAddress = splitAddress[1 + num] + "." + splitAddress[2 + num] + "." + splitAddress[3 + num] + "." + splitAddress[4 + num] + "." + splitAddress[5 + num] + "/" + splitAddress[6 + num];
                            return (finalAddress); //Recombining the string after validation
                        }
                        else
                        {
                            if (validateNetworkValue(splitAddress[1 + num]) == false)
                            {
                                splitAddress[1 + num] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2 + num]) == false)
                            {
                                splitAddress[2 + num] = "0"; //Validating number portion
                            }

                            if (validateGateValue1(splitAddress[3 + num]) == false)
                            {
                                splitAddress[3 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[4 + num]) == false)
                            {
                                splitAddress[4 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5 + num]) == false)
                            {
                                splitAddress[5 + num] = "0"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[6 + num]) == false)
                            {
                                if (splitAddress[3 + num] == "7")
                                {
                                    splitAddress[3 + num] = "0"; //Validating number portion
                                }
                                splitAddress[6 + num] = "U"; //Validating number portion
                            }

                            finalAddress = splitAddress[1 + num] + "." + splitAddress[2 + num] + "." + splitAddress[3 + num] + "." + splitAddress[4 + num] + "." + splitAddress[5 + num] + "/" + splitAddress[6 + num];
                            return (finalAddress); //Recombining the string after validation
                        }
                    }
                    else if (upperValue == (7 + num))
                    {
                        // Eight segments after the shift with no ';' carry three values after the
                        // gate slot.
                        if (splitAddress[3 + num] == "")
                        {
                            if (validateNetworkValue(splitAddress[1 + num]) == false)
                            {
                                splitAddress[1 + num] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2 + num]) == false)
                            {
                                splitAddress[2 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[4 + num]) == false)
                            {
                                splitAddress[4 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5 + num]) == false)
                            {
                                splitAddress[5 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[6 + num]) == false)
                            {
                                splitAddress[6 + num] = "0"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[7 + num]) == false)
                            {
                                splitAddress[7 + num] = "U"; //Validating number portion
                            }
                            finalAddress = splitAddress[1 + num] + "." + splitAddress[2 + num] + "." + splitAddress[3 + num] + "." + splitAddress[4 + num] + "." + splitAddress[5 + num] + "." + splitAddress[6 + num] + "/" + splitAddress[7 + num];
                            return (finalAddress); //Recombining the string after validation
                        }
                        else
                        {
                            if (validateNetworkValue(splitAddress[1 + num]) == false)
                            {
                                splitAddress[1 + num] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2 + num]) == false)
                            {
                                splitAddress[2 + num] = "0"; //Validating number portion
                            }

                            if (validateGateValue1(splitAddress[3 + num]) == false)
                            {
                                splitAddress[3 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[4 + num]) == false)
                            {
                                splitAddress[4 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5 + num]) == false)
                            {
                                splitAddress[5 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[6 + num]) == false)
                            {
                                splitAddress[6 + num] = "0"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[7 + num]) == false)
                            {
                                if (splitAddress[3 + num] == "7")
                                {
                                    splitAddress[3 + num] = "0"; //Validating number portion
                                }
                                splitAddress[7 + num] = "U"; //Validating number portion
                            }
                            finalAddress = splitAddress[1 + num] + "." + splitAddress[2 + num] + "." + splitAddress[3 + num] + "." + splitAddress[4 + num] + "." + splitAddress[5 + num] + "." + splitAddress[6 + num] + "/" + splitAddress[7 + num];
                            return (finalAddress); //Recombining the string after validation
                        }
                    }
                }
                else
                {
                    // The ';' form needs at least five segments; this limit is also unshifted.
                    if (upperValue < 4)
                    {
                        finalAddress = "";
                        return (finalAddress);
                    }
                    else if (upperValue == (4 + num))
                    {
                        if (validateNetworkValue(splitAddress[1 + num]) == false)
                        {
                            splitAddress[1 + num] = "0"; //Validating number portion
                        }

                        if (validateStationValue(splitAddress[2 + num]) == false)
                        {
                            splitAddress[2 + num] = "0"; //Validating number portion
                        }

                        // The index after ';' is held to 1..65535 with a fallback of 1: for num 0,
                        // 'XIP01:1.2;0/U' gives '1.2;1/U'.
                        if (validateIndexValue(splitAddress[3 + num]) == false)
                        {
                            splitAddress[3 + num] = "1"; //Validating number portion
                        }
                        if (validatePLCType(splitAddress[4 + num]) == false)
                        {
                            splitAddress[4 + num] = "U"; //Validating number portion
                        }
                        finalAddress = splitAddress[1 + num] + "." + splitAddress[2 + num] + ";" + splitAddress[3 + num] + "/" + splitAddress[4 + num];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == (5 + num))
                    {
                        if (validateNetworkValue(splitAddress[1 + num]) == false)
                        {
                            splitAddress[1 + num] = "0"; //Validating number portion
                        }

                        if (validateStationValue(splitAddress[2 + num]) == false)
                        {
                            splitAddress[2 + num] = "0"; //Validating number portion
                        }

                        // Gated ';' form: network.station.gate;index/type.
                        if (validateGateValue1(splitAddress[3 + num]) == false)
                        {
                            splitAddress[3 + num] = "0"; //Validating number portion
                        }

                        if (validateIndexValue(splitAddress[4 + num]) == false)
                        {
                            splitAddress[4 + num] = "1"; //Validating number portion
                        }
                        if (validatePLCType(splitAddress[5 + num]) == false)
                        {
                            if (splitAddress[3 + num] == "7")
                            {
                                splitAddress[3 + num] = "0"; //Validating number portion
                            }
                            splitAddress[5 + num] = "U"; //Validating number portion
                        }

                        finalAddress = splitAddress[1 + num] + "." + splitAddress[2 + num] + "." + splitAddress[3 + num] + ";" + splitAddress[4 + num] + "/" + splitAddress[5 + num];
                        return (finalAddress); //Recombining the string after validation
                    }
                    else if (upperValue == (7 + num))
                    {
                        // Empty-gate ';' form with two values before the index.
                        if (splitAddress[3 + num] == "")
                        {
                            if (validateNetworkValue(splitAddress[1 + num]) == false)
                            {
                                splitAddress[1 + num] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2 + num]) == false)
                            {
                                splitAddress[2 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[4 + num]) == false)
                            {
                                splitAddress[4 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5 + num]) == false)
                            {
                                splitAddress[5 + num] = "0"; //Validating number portion
                            }

                            if (validateIndexValue(splitAddress[6 + num]) == false)
                            {
                                splitAddress[6 + num] = "1"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[7 + num]) == false)
                            {
                                splitAddress[7 + num] = "U"; //Validating number portion
                            }
                            finalAddress = splitAddress[1 + num] + "." + splitAddress[2 + num] + "." + splitAddress[3 + num] + "." + splitAddress[4 + num] + "." + splitAddress[5 + num] + ";" + splitAddress[6 + num] + "/" + splitAddress[7 + num];
                            return (finalAddress); //Recombining the string after validation
                        }
                        else
                        {
                            if (validateNetworkValue(splitAddress[1 + num]) == false)
                            {
                                splitAddress[1 + num] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2 + num]) == false)
                            {
                                splitAddress[2 + num] = "0"; //Validating number portion
                            }

                            if (validateGateValue1(splitAddress[3 + num]) == false)
                            {
                                splitAddress[3 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[4 + num]) == false)
                            {
                                splitAddress[4 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5 + num]) == false)
                            {
                                splitAddress[5 + num] = "0"; //Validating number portion
                            }

                            if (validateIndexValue(splitAddress[6 + num]) == false)
                            {
                                splitAddress[6 + num] = "1"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[7 + num]) == false)
                            {
                                if (splitAddress[3 + num] == "7")
                                {
                                    splitAddress[3 + num] = "0"; //Validating number portion
                                }
                                splitAddress[7 + num] = "U"; //Validating number portion
                            }
                            finalAddress = splitAddress[1 + num] + "." + splitAddress[2 + num] + "." + splitAddress[3 + num] + "." + splitAddress[4 + num] + "." + splitAddress[5 + num] + ";" + splitAddress[6 + num] + "/" + splitAddress[7 + num];
                            return (finalAddress); //Recombining the string after validation
                        }
                    }
                    else if (upperValue == (8 + num))
                    {
                        // Nine segments after the shift with ';': three values, then the index,
                        // then the type.
                        if (splitAddress[3 + num] == "")
                        {
                            if (validateNetworkValue(splitAddress[1 + num]) == false)
                            {
                                splitAddress[1 + num] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2 + num]) == false)
                            {
                                splitAddress[2 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[4 + num]) == false)
                            {
                                splitAddress[4 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5 + num]) == false)
                            {
                                splitAddress[5 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[6 + num]) == false)
                            {
                                splitAddress[6 + num] = "0"; //Validating number portion
                            }

                            if (validateIndexValue(splitAddress[7 + num]) == false)
                            {
                                splitAddress[7 + num] = "1"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[8 + num]) == false)
                            {
                                splitAddress[8 + num] = "U"; //Validating number portion
                            }
                            finalAddress = splitAddress[1 + num] + "." + splitAddress[2 + num] + "." + splitAddress[3 + num] + "." + splitAddress[4 + num] + "." + splitAddress[5 + num] + "." + splitAddress[6 + num] + ";" + splitAddress[7 + num] + "/" + splitAddress[8 + num];
                            return (finalAddress); //Recombining the string after validation
                        }
                        else
                        {
                            if (validateNetworkValue(splitAddress[1 + num]) == false)
                            {
                                splitAddress[1 + num] = "0"; //Validating number portion
                            }

                            if (validateStationValue(splitAddress[2 + num]) == false)
                            {
                                splitAddress[2 + num] = "0"; //Validating number portion
                            }

                            if (validateGateValue1(splitAddress[3 + num]) == false)
                            {
                                splitAddress[3 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[4 + num]) == false)
                            {
                                splitAddress[4 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[5 + num]) == false)
                            {
                                splitAddress[5 + num] = "0"; //Validating number portion
                            }
                            if (validateIpValue(splitAddress[6 + num]) == false)
                            {
                                splitAddress[6 + num] = "0"; //Validating number portion
                            }

                            if (validateIndexValue(splitAddress[7 + num]) == false)
                            {
                                splitAddress[7 + num] = "1"; //Validating number portion
                            }
                            if (validatePLCType(splitAddress[8 + num]) == false)
                            {
                                if (splitAddress[3 + num] == "7")
                                {
                                    splitAddress[3 + num] = "0"; //Validating number portion
                                }
                                splitAddress[8 + num] = "U"; //Validating number portion
                            }
                            finalAddress = splitAddress[1 + num] + "." + splitAddress[2 + num] + "." + splitAddress[3 + num] + "." + splitAddress[4 + num] + "." + splitAddress[5 + num] + "." + splitAddress[6 + num] + ";" + splitAddress[7 + num] + "/" + splitAddress[8 + num];
                            return (finalAddress); //Recombining the string after validation
                        }
                    }
                }
            }
            else
            {
                finalAddress = "";
            }
            // null when no shifted layout matched; an empty string when the count exceeded 8 +
            // num.
            return (finalAddress);
        }

        /// <summary>
        /// Function name : validateXIP
        /// Validates The XIP address based on the rule defined and
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="address">XIP address</param>
        /// <returns>Validated XIP address</returns>
        private static string validateXIP(string address)
        {
            string finalAddress = null;
            string modifiedString = null;
            string splitString = ":.;/"; //SEPARATORS for string
            char[] splitChar = splitString.ToCharArray();
            // Handles two forms. One is alias:IP followed by four values and a routing tail; the
            // other is the alias followed directly by the routing tail.
            string[] splitAddress = address.Split(splitChar);
            int upperValue = splitAddress.GetUpperBound(0);
            // An exact match on 'IP' in the second segment selects the prefixed form. A
            // one-segment address throws here and ends as an empty result.
            if (splitAddress[1] == "IP")
            {
                // The four values after IP are held to 0..255 on this method's own split.
                // validateXIPValues re-splits the original address and reads only the segments
                // after these four, so the corrections appear only in the prefix built below.
                if (validateIpValue(splitAddress[2]) == false)
                {
                    splitAddress[2] = "0"; //Validating number portion
                }
                if (validateIpValue(splitAddress[3]) == false)
                {
                    splitAddress[3] = "0"; //Validating number portion
                }
                if (validateIpValue(splitAddress[4]) == false)
                {
                    splitAddress[4] = "0"; //Validating number portion
                }
                if (validateIpValue(splitAddress[5]) == false)
                {
                    splitAddress[5] = "0"; //Validating number portion
                }
                // Skips the alias, IP and the four values. 'XIP01:IP.10.0.0.1.2.3/U' splits into
                // nine parts, and the tail '2.3/U' matches the 3 + num layout. The result is
                // 'XIP01:IP.10.0.0.1.2.3/U'.
                modifiedString = validateXIPValues(5, address);

                // The prefix is always joined with '.'. If the tail comes back empty or null, the
                // result ends with a bare '.', since concatenating null adds nothing.
                finalAddress = splitAddress[0] + ":" + splitAddress[1] + "." + splitAddress[2] + "." + splitAddress[3] + "." + splitAddress[4] + "." + splitAddress[5] + "." + modifiedString;
                return (finalAddress); //Recombining the string after validation
            }
            else
            {
                // 'XIP01:1.2;5/U' gives the tail '1.2;5/U' and the result 'XIP01:1.2;5/U'.
                modifiedString = validateXIPValues(0, address);
                // An empty or null tail leaves just the alias and ':'.
                finalAddress = splitAddress[0] + ":" + modifiedString;
                return (finalAddress); //Recombining the string after validation
            }
        }

        /// <summary>
        /// Function name : validateXWAYG
        /// Validates The XWAYG address based on the rule defined and
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="address">XWAYG address</param>
        /// <returns>Validated XWAYG address</returns>
        private static string validateXWAYG(string address)
        {
            string finalAddress = null;
            string splitString = ":.;/"; //SEPARATORS for string
            char[] splitChar = splitString.ToCharArray();
            string[] splitAddress = address.Split(splitChar);

            int upperValue = splitAddress.GetUpperBound(0);

            // Only alias:index is accepted. 'XWAYG:0' becomes 'XWAYG:1', and 'XWAYG:5/U' is
            // rejected with an empty string. A bare 'XWAYG' throws on index 1 and ends as an empty
            // result.
            if (upperValue <= 1)
            {
                if (validateIndexValue(splitAddress[1]) == false)
                {
                    splitAddress[1] = "1";
                }
                finalAddress = splitAddress[0] + ":" + splitAddress[1];
                return (finalAddress); //Recombining the string after validation
            }
            else
            {
                finalAddress = "";
                return (finalAddress);
            }
        }

        /// <summary>
        /// Function name : validatePLCTypeDirect
        /// Validates The PLCType While splitting the address
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="plcType">PLCType string</param>
        /// <returns></returns>
        private static Boolean validatePLCTypeDirect(string plcType)
        {
            // Twelve accepted type codes: the eight of validatePLCType plus Q, NQ, QW and NQW.
            // Addresses in the MODBUS, MBT, MBPLUS and MBTG families are checked against this
            // list.
            string returnVal = "U,UN,T,NT,S,NS,J,NJ,Q,NQ,QW,NQW";
            string whole = returnVal;
            string[] plcTypeSplit;
            int upperValue;
            Boolean validationFlag;

            plcTypeSplit = whole.Split(',');
            upperValue = plcTypeSplit.GetUpperBound(0);
            validationFlag = false;

            // Linear scan with an exact, case-sensitive comparison, so 'u' or ' U' fails and the
            // caller substitutes 'U'.
            for (int i = 0; i < upperValue + 1; i++)
            {
                if (plcType == plcTypeSplit[i])
                {
                    validationFlag = true;
                    break;
                }
            }
            if (!(validationFlag))
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Function name : validatePLCType
        /// Validates The PLCType While splitting the address
        /// returns the appropriate value to the calling fiction
        /// </summary>
        /// <param name="plcType">PLCType string</param>
        /// <returns></returns>
        private static Boolean validatePLCType(string plcType)
        {
            // Eight accepted type codes, used for FIP-family and XIP addresses, so Q, NQ, QW and
            // NQW are replaced with U there.
            string returnVal = "U,UN,T,NT,S,NS,J,NJ";
            string whole = returnVal;
            string[] plcTypeSplit;
            int upperValue;
            Boolean validationFlag;

            plcTypeSplit = whole.Split(',');
            upperValue = plcTypeSplit.GetUpperBound(0);
            validationFlag = false;

            // Same exact, case-sensitive scan as validatePLCTypeDirect over the shorter list.
            for (int i = 0; i < upperValue + 1; i++)
            {
                if (plcType == plcTypeSplit[i])
                {
                    validationFlag = true;
                    break;
                }
            }
            if (!(validationFlag))
            {
                return (false);
            }

            return (true);
        }
    }
}
