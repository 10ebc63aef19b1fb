/*
 * Decides whether a PLC address string is acceptable for a given map access. validateAddressString
 * reads an embedded XML resource and finds, under the caller's XPath, the "add" entry whose key
 * equals the map access. That entry's comma-separated value is the list of allowed address
 * prefixes. The address is split on ':', '.', ';' and '/', its first piece must be one of those
 * prefixes, and the prefix then selects a private validator that checks the count, order and
 * ranges of the remaining pieces. The validators share the range helpers and the two PLC type
 * lists at the end and keep no state between calls, while malformed numbers or missing pieces
 * surface as exceptions that the single try block turns into false.
 */
using System;
using System.Xml;
using System.IO;

using System.Xml.XPath;
using System.Reflection;

namespace Zallanex.OFS.OFSC.Services
{
    /// <summary>
    // This class contains methods to validate PLC address
    /// </summary>
    public class ValidateAddress
    {
        /// <summary>
        /// default contructor
        /// </summary>

        public ValidateAddress()
        {

        }


        #region Validate Address
        /// <summary>
        /// This method validates keyValue(PLC address) based on keyString(map access)
        /// </summary>
        /// <param name="path">XML path</param>
        /// <param name="keyString">Map Access</param>
        /// <param name="keyValue">PLC address</param>
        /// <returns>Returns true or false value</returns>
        public bool validateAddressString(string path, string keyString, string keyValue)
        {
            // mySection stays null when no "add" entry carries the requested key; the Split on it
            // then throws, so an unknown map access ends as false through the catch below.
            XmlDocument doc;
            string mySection = null;
            
            // Every validator below is called inside this try. A FormatException or
            // OverflowException from Int32.Parse, or an IndexOutOfRangeException when an address
            // has fewer pieces than a branch reads, therefore ends the whole check with false
            // instead of reaching the caller.
            try
            {
                doc = new XmlDocument();
                string[] sections;
                // The resource is opened and parsed again on every call; nothing is cached in the
                // instance, so each call is independent of earlier ones.
                System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // The manifest name must match the embedded file exactly; when no such resource
                // exists the stream is null, loading fails, and the catch returns false.
                Stream myStream = myAssembly.GetManifestResourceStream("Zallanex.OFS.OFSC.ValidateXML.xml");
                doc.Load(myStream);
                // path is an XPath expression evaluated against the loaded document; when it
                // selects nothing, element is null and the next call throws, which again ends as
                // false. The selected node must also be an element for the cast to succeed.
                XmlElement element = (XmlElement)doc.SelectSingleNode(path);
                XmlNodeList root = element.SelectNodes("add");

                // The loop does not stop at the first match, so when several "add" entries share
                // the same key, the value of the last one is the list that is used.
                foreach (XmlElement root1 in root)
                {
                    // GetAttribute gives an empty string for a missing attribute, so an entry
                    // without a key matches only an empty keyString.
                    object myKey = root1.GetAttribute("key");

                    if (myKey.ToString().Equals(keyString))
                    {
                        // An entry without a value attribute yields an empty string here, which
                        // splits into a single empty prefix.
                        mySection = root1.GetAttribute("value");
                    }
                }

                // A value of "MODBUS01,MBT,FIP01" gives three allowed prefixes. Entries are
                // compared as exact text, so spaces around the commas become part of a prefix and
                // stop it from matching.
                sections = mySection.Split(',');

                int count, i;
                bool flag;
                // GetUpperBound gives the last index, not the length, which is why the loop below
                // runs to count + 1.
                count = sections.GetUpperBound(0);
                string token = ":.;/";
                char[] sep = token.ToCharArray();

                // Every validator splits on these same four separators, so the piece numbers used
                // here and in the helpers line up. For "FIP01:2.5.U" the pieces are FIP01, 2, 5
                // and U, and the prefix is piece 0.
                string[] word = keyValue.Split(sep);
                flag = false;

                for (i = 0; i < count + 1; i++)
                {
                    // The comparison is case-sensitive and exact; "mbt" does not match an allowed
                    // "MBT".
                    if (word[0] == sections[i])
                    {
                        flag = true;
                        break;
                    }
                }
                // A prefix outside the list is refused. An empty address passes here, so an alias
                // can wait for its address; saving the configuration lists it.
                if (!flag)
                {
                    return keyValue == string.Empty;
                }


				// MBT and MBTG addresses may contain spaces at this point. Int32.Parse accepts
				// white space around a number, but a space inside a PLC type makes the type lookup
				// fail, and a space in piece 1 makes it count as a name rather than a number.
				if (word[0] != "MBT" && word[0] != "MBTG")  
					
				{  // should not contain white spaces.
					string strValue = " ";
					// Any space anywhere in the address refuses it, not only leading or trailing
					// ones.
					if (keyValue.IndexOf(strValue) != -1)
					{
						return false;
					}
				}
                // Prefixes that share a layout share a validator: the four MODBUS prefixes, the
                // four MBPLUS prefixes, the nine XIP prefixes and the two ETHWAY prefixes each go
                // to one method. Eleven prefixes (FIP01, FIP02, FPP2001, ISAWAY01, ISAWAY02,
                // PCIWAY01, PCIWAY02, USBX, UNTLW01, UFP01, UFP02) all use validateFIP. Each
                // validator receives the whole address, prefix included, and reads from piece 1
                // onward.
                switch (word[0])
                {
                    case "MODBUS01":
                        // "MODBUS01:12.U" passes: piece 1 is 12, inside 1 to 247, and U is in the
                        // direct type list.
                        if (!this.validateMODBUS(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "MODBUS02":
                        if (!this.validateMODBUS(keyValue))
                        {
                            return false;
                        }

                        break;
					case "MODBUS03":
						if (!this.validateMODBUS(keyValue))
						{
							return false;
						}
						break;

					case "MODBUS04":
                        if (!this.validateMODBUS(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "MBT":
                        // validateMBT does not look at the prefix itself, which is why
                        // validateMBTG can also hand it MBTG addresses.
                        if (!this.validateMBT(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "MBPLUS01":
                        // The MBPLUS validator needs "DM" or "PM" as piece 1 and from one to five
                        // small numbers after it.
                        if (!this.validateMBPLUS(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "MBPLUS02":
                        if (!this.validateMBPLUS(keyValue))
                        {
                            return false;
                        }
                        break;
					case "MBPLUS03":
						if (!this.validateMBPLUS(keyValue))
						{
							return false;
						}
						break;
					case "MBPLUS04":
                        if (!this.validateMBPLUS(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "USB":
                        // Only one USB address form is accepted by its validator.
                        if (!this.validateUSB(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "MBTG":
                        if (!this.validateMBTG(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "FIP01":
                        // validateFIP rejects gate 7 outright, unlike the ETHWAY rules, which
                        // reject 7 only with type U.
                        if (!this.validateFIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "FIP02":
                        if (!this.validateFIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "FPP2001":
                        if (!this.validateFIP(keyValue))
                        {
                            return false;
                        }

                        break;
                    case "ISAWAY01":
                        if (!this.validateFIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "ISAWAY02":
                        if (!this.validateFIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "PCIWAY01":
                        if (!this.validateFIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "PCIWAY02":
                        if (!this.validateFIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "XIP01":
                        // The XIP validator accepts either an ETHWAY layout directly after the
                        // prefix or one preceded by "IP" and four numbers.
                        if (!this.validateXIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "XIP02":
                        if (!this.validateXIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "XIP03":
                        if (!this.validateXIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "XIP04":
                        if (!this.validateXIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "XIP05":
                        if (!this.validateXIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "XIP06":
                        if (!this.validateXIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "XIP07":
                        if (!this.validateXIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "XIP08":
                        if (!this.validateXIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "XIP09":
                        if (!this.validateXIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "ETHWAY01":
                        // Offset 0 makes the ETHWAY fields start at piece 1, right after the
                        // prefix.
                        if (!this.validateETHWAY(0, keyValue))
                        {
                            return false;
                        }
                        break;
                    case "ETHWAY02":
                        if (!this.validateETHWAY(0, keyValue))
                        {
                            return false;
                        }
                        break;
                    case "USBX":
                        // USBX goes through validateFIP, which looks at piece 0 and refuses any
                        // ';' for this prefix.
                        if (!this.validateFIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "UNTLW01":
                        if (!this.validateFIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "XWAYG":
                        // XWAYG allows exactly one number after the prefix.
                        if (!this.validateXWAYG(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "UFP01":
                        if (!this.validateFIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    case "UFP02":
                        if (!this.validateFIP(keyValue))
                        {
                            return false;
                        }
                        break;
                    // A prefix that is in the allowed list but has no case here is accepted after
                    // only the prefix and space checks.
                    default:
                        break;
                }

            }
            catch (System.Exception)
            {
                // Whatever the cause (missing resource, missing path or key, a non-numeric piece,
                // too few pieces), the answer is false and the exception is discarded.
                return false;
            }
            // Reached when the prefix is allowed and its validator, if it has one, accepted the
            // address.
            return true;
        }
        #endregion

        #region MODBUS01 & MODBUS02
        /// <summary>
        /// This method validates MODBUS addresses
        /// </summary>
        /// <param name="address">Modbus01 or Modbus02 address</param>
        /// <returns>Returns true or false value</returns>
        private bool validateMODBUS(string address)
        {

            // Expects exactly three pieces: the prefix, a number from 1 to 247, and a type from
            // the direct list. "MODBUS03:247.NQW" passes; "MODBUS03:0.U" and "MODBUS03:12.Q.U" do
            // not.
            string token = ":.;/";
            char[] sep = token.ToCharArray();

            String[] word = address.Split(sep);

            int lowest = word.GetLowerBound(0);
            int highest = word.GetUpperBound(0);

            // More than three pieces fail here. Fewer than three make word[2] throw, which the
            // caller turns into false.
            if (highest > 2)
            {
                return false;
            }

            // A non-numeric piece 1 throws inside Int32.Parse before any comparison is made.
            if (System.Int32.Parse(word[1]) < 1 || System.Int32.Parse(word[1]) > 247)
            {
                return false;
            }
            // The type must be an exact match from the twelve direct codes.
            if (!this.validatePLCTypeDirect(word[2]))
            {
                return false;
            }
            return true;

        }
        #endregion

        #region MBT
        /// <summary>
        /// This method validates MBT address
        /// </summary>
        /// <param name="address"> addresss</param>
        /// <returns>Returns true or false</returns>
        private bool validateMBT(string address)
        {
            // Two address shapes are told apart by piece 1. When it is all digits it is taken as
            // the first of four dotted numbers; otherwise it is treated as a name and the address
            // is split again without '.'. Numeric shapes have six, seven or eight pieces in all.
            string token = ":.;/";
            char[] sep = token.ToCharArray();
            
            String[] word = address.Split(sep);

            int lowest = word.GetLowerBound(0);
            int highest = word.GetUpperBound(0);
            int indexup1;

            // str1 is everything after the first ':'. The ':' and ';' searches below run on it so
            // that the colon after the prefix is not counted. With no ':' at all, IndexOf gives -1
            // and str1 is the whole address.
            indexup1 = address.IndexOf(':');
            string str1 = address.Substring(indexup1 + 1);
            bool alphabetFlag = false;
            int index;
            // An empty piece 1 has length 0, so the loop does not run, index equals len, and the
            // address takes the numeric path.
            int len = word[1].Length;
            // The loop stops at the first non-digit, so index reaches len only when every
            // character is a digit; "192" is numeric and "plc1" is not.
            for (index = 0; index < len; index++)
            {
                if (!Char.IsDigit(word[1], index))
                    break;
            }
            if (len != index)
            {
                alphabetFlag = true;
            }
            else
            {
                alphabetFlag = false;
            }
            if (alphabetFlag == false)
            {
                // Numeric shapes need highest 5, 6 or 7, and each of those three returns inside
                // its own branch.
                if (highest > 7)
                {
                    return false;
                }
                if (highest < 5)
                {
                    return false;
                }
                if (highest == 5)
                {
                    // highest 5 is four numbers and a type, for example "MBT:192.168.1.10.U",
                    // which splits into MBT, 192, 168, 1, 10 and U. A ':' or ';' after the prefix
                    // means the pieces were joined by those separators, and that shape is refused.
                    if (str1.IndexOf(';')!=-1 || str1.IndexOf(':') != -1)
                    {
						return false;
                    }
                    // Each of the four numbers must lie between 0 and 255.
                    if (System.Int32.Parse(word[1]) < 0 || System.Int32.Parse(word[1]) > 255 || System.Int32.Parse(word[2]) < 0 || System.Int32.Parse(word[2]) > 255 || System.Int32.Parse(word[3]) < 0 || System.Int32.Parse(word[3]) > 255 || System.Int32.Parse(word[4]) < 0 || System.Int32.Parse(word[4]) > 255)
                    {
                        return false;
                    }
                    if (!this.validatePLCTypeDirect(word[5]))
                    {
                        return false;
                    }
                    return true;
                }
                else if (highest == 7)
                {
                    int indexup;
                    int indexdown;
                    indexup = str1.IndexOf(':');
                    indexdown = str1.IndexOf(';');

                    // With ':' present and ';' missing, indexdown is -1, which is less than
                    // indexup, so the address fails here. With ';' present and ':' missing, the
                    // address passes this test but fails the next one.
                    if (indexdown < indexup)
                    {
                        return false;
                    }

                    // Together with the test above, this requires both separators after the
                    // prefix, with ':' before ';'.
                    if (indexup == -1 || indexdown == -1)
                    {
                        return false;
                    }

                    if (System.Int32.Parse(word[1]) < 0 || System.Int32.Parse(word[1]) > 255 || System.Int32.Parse(word[2]) < 0 || System.Int32.Parse(word[2]) > 255 || System.Int32.Parse(word[3]) < 0 || System.Int32.Parse(word[3]) > 255 || System.Int32.Parse(word[4]) < 0 || System.Int32.Parse(word[4]) > 255 || System.Int32.Parse(word[5]) < 0 || System.Int32.Parse(word[5]) > 65535 || System.Int32.Parse(word[6]) < 0 || System.Int32.Parse(word[6]) > 255)
                    {
                        return false;
                    }

                    if (!this.validatePLCTypeDirect(word[7]))
                    {
                        return false;
                    }
                    return true;
                }
                else if (highest == 6)
                {
                    if (str1.IndexOf(';') != -1)
                    {
                        int indexdown;
                        indexdown = str1.IndexOf(';');
                        if (indexdown < 7)
                        {
                            return false;
                        }

                        if (System.Int32.Parse(word[1]) < 0 || System.Int32.Parse(word[1]) > 255 || System.Int32.Parse(word[2]) < 0 || System.Int32.Parse(word[2]) > 255 || System.Int32.Parse(word[3]) < 0 || System.Int32.Parse(word[3]) > 255 || System.Int32.Parse(word[4]) < 0 || System.Int32.Parse(word[4]) > 255 || System.Int32.Parse(word[5]) < 0 || System.Int32.Parse(word[5]) > 255)
                        {
                            return false;
                        }
                        if (!this.validatePLCTypeDirect(word[6]))
                        {
                            return false;
                        }
                        return true;
                    }

                    int indexup;
                    indexup = str1.IndexOf(':');
                    // The same bound applies to ':'. When str1 has neither ';' nor ':', indexup is
                    // -1 and this shape fails.
                    if (indexup < 7)
                    {
                        return false;
                    }

                    // Only the fifth number gets the wider 0 to 65535 range here; the first four
                    // stay within 0 to 255.
                    if (System.Int32.Parse(word[1]) < 0 || System.Int32.Parse(word[1]) > 255 || System.Int32.Parse(word[2]) < 0 || System.Int32.Parse(word[2]) > 255 || System.Int32.Parse(word[3]) < 0 || System.Int32.Parse(word[3]) > 255 || System.Int32.Parse(word[4]) < 0 || System.Int32.Parse(word[4]) > 255 || System.Int32.Parse(word[5]) < 0 || System.Int32.Parse(word[5]) > 65535)
                    {
                        return false;
                    }
                    if (!this.validatePLCTypeDirect(word[6]))
                    {
                        return false;
                    }
                    return true;
                }
            }
            else
            {
                // On the name path, splitting only on ':', ';' and '/' keeps a dotted name such as
                // "plc.local" as one piece. word1[1] is then the name, and the fields are counted
                // from word1[2].
                string token1 = ":;/";
                char[] sep1 = token1.ToCharArray();

                String[] word1 = address.Split(sep1);

                int lowest1 = word1.GetLowerBound(0);
                int highest1 = word1.GetUpperBound(0);

                int indexup1height = address.IndexOf(':');
                // str1height plays the same role for the name path that str1 plays above.
                string str1height = address.Substring(indexup1height + 1);

                // Five pieces are the name, a number after ':' from 0 to 65535, a number after ';'
                // from 0 to 255, and a type after '/'. For example, "MBT:plc1:502;3/U" splits into
                // MBT, plc1, 502, 3 and U.
                if (highest1 == 4)
                {
                    int indexup;
                    int indexdown;
                    indexup = str1height.IndexOf(':');
                    indexdown = str1height.IndexOf(';');

                    if (indexdown < indexup)
                    {
                        return false;
                    }

                    if (indexup == -1 || indexdown == -1)
                    {
                        return false;
                    }
                    if (System.Int32.Parse(word1[2]) < 0 || System.Int32.Parse(word1[2]) > 65535 || System.Int32.Parse(word1[3]) < 0 || System.Int32.Parse(word1[3]) > 255)
                    {
                        return false;
                    }
                    if (!this.validatePLCTypeDirect(word1[4]))
                    {
                        return false;
                    }
                    return true;
                }
                else if (highest1 == 2)
                {

                    // Three pieces are the name and a type, as in "MBT:plc1/U"; no number is
                    // checked.
                    if (!this.validatePLCTypeDirect(word1[2]))
                    {
                        return false;
                    }
                    return true;
                }
                else if (highest1 == 3 && str1height.IndexOf(';') != -1)
                {
                    // Four pieces with a ';' after the prefix carry a number from 0 to 255, as in
                    // "MBT:plc1;3/U".
                    if (System.Int32.Parse(word1[2]) < 0 || System.Int32.Parse(word1[2]) > 255)
                    {
                        return false;
                    }
                    if (!this.validatePLCTypeDirect(word1[3]))
                    {
                        return false;
                    }
                    return true;
                }
                // Four pieces without ';', such as "MBT:plc1:502/U", carry a number from 0 to
                // 65535 and then a direct type. With only one or two pieces, word1[2] throws and
                // the caller returns false.
                if (System.Int32.Parse(word1[2]) < 0 || System.Int32.Parse(word1[2]) > 65535)
                {
                    return false;
                }
                if (!this.validatePLCTypeDirect(word1[3]))
                {
                    return false;
                }
                return true;
            }

            return true;
        }
        #endregion

        #region MBPLUS01 & MBPLUS02
        /// <summary>
        /// This method validates MBPLUS addressess
        /// </summary>
        /// <param name="address"> address</param>
        /// <returns>Returns true or false</returns>
        private bool validateMBPLUS(string address)
        {
            // The shape is the prefix, then "DM" or "PM", then one to five numbers, then a direct
            // type as the last piece, which gives four to eight pieces in all.
            string token = ":.;/";
            char[] sep = token.ToCharArray();

            String[] word = address.Split(sep);

            int lowest = word.GetLowerBound(0);
            int highest = word.GetUpperBound(0);

            // highest must lie between 3 and 7.
            if (highest < 3)
            {
                return false;
            }
            if (highest > 7)
            {
                return false;
            }
            // The type is always the last piece whatever the count, so it is checked once before
            // the count is examined.
            if (!this.validatePLCTypeDirect(word[highest]))
            {
                return false;
            }
            // Piece 1 is compared as exact text; anything other than "DM" or "PM" ends at the
            // final return false.
            if (word[1] == "DM" || word[1] == "PM")
            {
                if (highest == 3)
                {
                    // Each count checks pieces 2 through highest - 1, each from 1 to 64.
                    // "MBPLUS01:DM.5.12.U" has highest 4, so 5 and 12 are checked.
                    if (System.Int32.Parse(word[2]) < 1 || System.Int32.Parse(word[2]) > 64)
                    {
                        return false;
                    }
                }
                if (highest == 4)
                {
                    if (System.Int32.Parse(word[2]) < 1 || System.Int32.Parse(word[2]) > 64 || System.Int32.Parse(word[3]) < 1 || System.Int32.Parse(word[3]) > 64)
                    {
                        return false;
                    }
                }
                if (highest == 5)
                {
                    if (System.Int32.Parse(word[2]) < 1 || System.Int32.Parse(word[2]) > 64 || System.Int32.Parse(word[3]) < 1 || System.Int32.Parse(word[3]) > 64 || System.Int32.Parse(word[4]) < 1 || System.Int32.Parse(word[4]) > 64)
                    {
                        return false;
                    }
                }
                if (highest == 6)
                {
                    if (System.Int32.Parse(word[2]) < 1 || System.Int32.Parse(word[2]) > 64 || System.Int32.Parse(word[3]) < 1 || System.Int32.Parse(word[3]) > 64 || System.Int32.Parse(word[4]) < 1 || System.Int32.Parse(word[4]) > 64 || System.Int32.Parse(word[5]) < 1 || System.Int32.Parse(word[5]) > 64)
                    {
                        return false;
                    }
                }
                if (highest == 7)
                {
                    // In the longest shape, the fifth number (piece 6) may also be 0, while the
                    // others still start at 1.
                    if (System.Int32.Parse(word[2]) < 1 || System.Int32.Parse(word[2]) > 64 || System.Int32.Parse(word[3]) < 1 || System.Int32.Parse(word[3]) > 64 || System.Int32.Parse(word[4]) < 1 || System.Int32.Parse(word[4]) > 64 || System.Int32.Parse(word[5]) < 1 || System.Int32.Parse(word[5]) > 64 || System.Int32.Parse(word[6]) < 0 || System.Int32.Parse(word[6]) > 64)
                    {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }
        #endregion

        #region USB

        /// <summary>
        /// This method validates USB address
        /// </summary>
        /// <param name="address">USB address</param>
        /// <returns>Returns true or false</returns>
        private bool validateUSB(string address)
        {
            // Accepts only "0" followed by "U" after the prefix, for example "USB:0.U". Any of the
            // four separators may join them, so "USB/0/U" also passes.
            string token = ":.;/";
            char[] sep = token.ToCharArray();

            String[] word = address.Split(sep);

            int highest = word.GetUpperBound(0);

            // With fewer than three pieces, word[2] throws and the caller returns false.
            if (highest > 2)
            {
                return false;
            }
            // Both pieces are compared as exact text, so "00" or "u" are refused.
            if (word[1] == "0" && word[2] == "U")
            {
                return true;
            }
            return false;
        }
        #endregion

        #region MBTG
        /// <summary>
        /// MBTG address
        /// </summary>
        /// <param name="address"> MBTG address</param>
        /// <returns>Returns ture or false</returns>
        private bool validateMBTG(string address)
        {
            // Uses the same numeric-or-name test on piece 1 as validateMBT. MBTG shapes may stop
            // before a type, and the longer numeric shapes are handed on to validateMBT.
            string token = ":.;/";
            char[] sep = token.ToCharArray();
            
            String[] word = address.Split(sep);
            int highest = word.GetUpperBound(0);
            bool alphabetFlag = false;
            int index;
            int len = word[1].Length;
            for (index = 0; index < len; index++)
            {
                if (!Char.IsDigit(word[1], index))
                    break;
            }
            if (len != index)
            {
                alphabetFlag = true;
            }
            else
            {
                alphabetFlag = false;
            }
            if (alphabetFlag == false)
            {

                // str1height is the text after the first ':', used for the ';' test on the
                // five-number shape.
                int indexup1height = address.IndexOf(':');
                string str1height = address.Substring(indexup1height + 1);
                // Numeric counts: highest 1 passes as is, 2 fails, 4 and 5 are checked here, 3 and
                // 6 (with ';') go to validateMBT, and anything above 6 fails.
                if (highest > 6)
                {
                    return false;
                }
                else if (highest == 1)
                {
                    // "MBTG:192", or even "MBTG:" with its empty piece 1 counted as digits, is
                    // accepted with no further check.
                    return true;
                }
                else if (highest == 2)
                {
                    return false;
                }
                // Without ';', seven pieces are refused. With ';', the address reaches validateMBT
                // in the else branch, which accepts it only in its highest 6 shape with ';'.
                if (address.IndexOf(';') == -1 && highest == 6)
                {
                    return false;
                }

                else if (highest == 4)
                {
                    if (System.Int32.Parse(word[1]) < 0 || System.Int32.Parse(word[1]) > 255 || System.Int32.Parse(word[2]) < 0 || System.Int32.Parse(word[2]) > 255 || System.Int32.Parse(word[3]) < 0 || System.Int32.Parse(word[3]) > 255 || System.Int32.Parse(word[4]) < 0 || System.Int32.Parse(word[4]) > 255)
                    {
                        return false;
                    }
                }
                else if (highest == 5)
                {
                    if (str1height.IndexOf(';') != -1)
                    {
                        return false;
                    }

                    if (System.Int32.Parse(word[1]) < 0 || System.Int32.Parse(word[1]) > 255 || System.Int32.Parse(word[2]) < 0 || System.Int32.Parse(word[2]) > 255 || System.Int32.Parse(word[3]) < 0 || System.Int32.Parse(word[3]) > 255 || System.Int32.Parse(word[4]) < 0 || System.Int32.Parse(word[4]) > 255 || System.Int32.Parse(word[5]) < 0 || System.Int32.Parse(word[5]) > 65535)
                    {
                        return false;
                    }
                }
                else
                {
                    // Reached for highest 3 and for highest 6 with ';'. validateMBT refuses
                    // highest 3 because its numeric shapes need highest 5 or more. For highest 6
                    // it requires the ';' at index 7 or later of the text after the first ':',
                    // five numbers from 0 to 255, and a direct type.
                    if (!this.validateMBT(address))
                    {
                        return false;
                    }
                }
            }
            else
            {
                // The name path is split without '.' so that a dotted name stays one piece, as in
                // validateMBT.
                string token1 = ":;/";
                char[] sep1 = token1.ToCharArray();

                String[] word1 = address.Split(sep1);

                int lowest1 = word1.GetLowerBound(0);
                int highest1 = word1.GetUpperBound(0);

                int indexup1height = address.IndexOf(':');
                string str1height = address.Substring(indexup1height + 1);

                // At most four pieces are allowed on the name path.
                if (highest1 > 3)
                {
                    return false;
                }
                if (highest1 == 3)
                {
                    // Four pieces are the name, a number from 0 to 255, and a direct type, with no
                    // second ':' after the first, as in "MBTG:plc1;3/U".
                    if (System.Int32.Parse(word1[2]) < 0 || System.Int32.Parse(word1[2]) > 255)
                    {
                        return false;
                    }
                    if (!this.validatePLCTypeDirect(word1[3]))
                    {
                        return false;
                    }
                    // A ':' after the prefix would make this four-piece form read like the name,
                    // number and type form of validateMBT, which MBTG does not accept here.
                    if (str1height.IndexOf(':') != -1)
                    {
                        return false;
                    }
                    return true;
                }
                else if (highest1 == 1)
                {
                    // A bare name such as "MBTG:plc1" passes.
                    return true;
                }
                else if (highest1 == 2)
                {

                    // Three pieces are the name and a number from 0 to 65535 with no ';', as in
                    // "MBTG:plc1:502".
                    if (System.Int32.Parse(word1[2]) < 0 || System.Int32.Parse(word1[2]) > 65535)
                    {
                        return false;
                    }
                    if (str1height.IndexOf(';') != -1)
                    {
                        return false;
                    }
                }

            }

            // Numeric counts 4 and 5 that passed their range checks, the delegated counts, and
            // name shapes that did not return earlier all end here as true.
            return true;
        }
        #endregion

        #region FIP
        /// <summary>
        /// This method validates FIP address
        /// </summary>
        /// <param name="address"> address</param>
        /// <returns>Returns true or false</returns>
        private bool validateFIP(string address)
        {
            // Fields in order are network, station, an optional gate, up to three IP numbers, an
            // index when the address contains ';', and a type from the short list. Whether a ';'
            // appears anywhere picks the branch, not where it stands, and the piece count then
            // fixes which fields are present.
            string token = ":.;/";
            char[] sep = token.ToCharArray();

            String[] word = address.Split(sep);

            int highest = word.GetUpperBound(0);
            // Only USBX addresses are denied the index form.
            if (word[0] == "USBX")
            {
                if (address.IndexOf(';') != -1)
                {
                    return false;
                }
            }



            // More than nine pieces are refused for every prefix.
            if (highest > 8)
            {
                return false;
            }

            if (address.IndexOf(';') == -1)
            {
                // Without ';', highest 3, 4, 6 and 7 are checked, while below 3, 5 and 8 are
                // refused.
                if (highest < 3)
                {
                    return false;
                }

                // Six pieces have no matching layout without ';'.
                if (highest == 5)
                {
                    return false;
                }

                if (highest == 8)
                {
                    return false;
                }

                // "FIP01:2.5.U" has network 2 (0 to 127), station 5 (0 to 63, or 254 or 255) and
                // type U.
                if (highest == 3)
                {
                    if (!this.validateNetworkValue(word[1]))
                    {
                        return false;
                    }
                    if (!this.validateStationValue(word[2]))
                    {
                        return false;
                    }
                    if (!this.validatePLCType(word[3]))
                    {

                        return false;
                    }
                }
                // "FIP01:2.5.3.U" adds gate 3; validateGateValue refuses 7.
                if (highest == 4)
                {
                    if (!this.validateNetworkValue(word[1]))
                    {
                        return false;
                    }
                    if (!this.validateStationValue(word[2]))
                    {
                        return false;
                    }
                    if (!this.validateGateValue(word[3]))
                    {
                        return false;
                    }
                    if (!this.validatePLCType(word[4]))
                    {
                        return false;
                    }
                }

                if (highest == 6)
                {
                    // An empty piece 3 comes from two adjacent separators, as in
                    // "FIP01:2.5..10.20.U", and means no gate. The two pieces after it are IP
                    // numbers from 0 to 255. Otherwise piece 3 is read as a gate.
                    if (word[3] == "")
                    {
                        if (!this.validateNetworkValue(word[1]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[6]))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!this.validateNetworkValue(word[1]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2]))
                        {
                            return false;
                        }
                        if (!this.validateGateValue(word[3]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[6]))
                        {
                            return false;
                        }
                    }
                }
                if (highest == 7)
                {

                    // The same layout with three IP numbers, for example "FIP01:2.5.3.10.20.30.U"
                    // with a gate, or "FIP01:2.5..10.20.30.U" without one.
                    if (word[3] == "")
                    {
                        if (!this.validateNetworkValue(word[1]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[6]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[7]))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!this.validateNetworkValue(word[1]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2]))
                        {
                            return false;
                        }
                        if (!this.validateGateValue(word[3]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[6]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[7]))
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // With ';', highest 4, 5, 7 and 8 are checked, while below 4 and 6 are refused;
                // the index always stands just before the type.
                if (highest < 4)
                {
                    return false;
                }
                if (highest == 6)
                {
                    return false;
                }
                // "FIP01:2.5;300.U" splits into FIP01, 2, 5, 300 and U, so the piece in gate
                // position is read as an index from 1 to 65535.
                if (highest == 4)
                {
                    if (!this.validateNetworkValue(word[1]))
                    {
                        return false;
                    }
                    if (!this.validateStationValue(word[2]))
                    {
                        return false;
                    }
                    if (!this.validateIndexValue(word[3]))
                    {
                        return false;
                    }
                    if (!this.validatePLCType(word[4]))
                    {
                        return false;
                    }
                }
                // "FIP01:2.5.3;300.U" has a gate followed by an index.
                if (highest == 5)
                {
                    if (!this.validateNetworkValue(word[1]))
                    {
                        return false;
                    }
                    if (!this.validateStationValue(word[2]))
                    {
                        return false;
                    }
                    if (!this.validateGateValue(word[3]))
                    {
                        return false;
                    }
                    if (!this.validateIndexValue(word[4]))
                    {
                        return false;
                    }
                    if (!this.validatePLCType(word[5]))
                    {
                        return false;
                    }
                }

                if (highest == 7)
                {
                    // Two IP numbers followed by an index, with the gate optional as in the form
                    // without ';'.
                    if (word[3] == "")
                    {
                        if (!this.validateNetworkValue(word[1]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5]))
                        {
                            return false;

                        }
                        if (!this.validateIndexValue(word[6]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[7]))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!this.validateNetworkValue(word[1]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2]))
                        {
                            return false;
                        }
                        if (!this.validateGateValue(word[3]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5]))
                        {
                            return false;
                        }
                        if (!this.validateIndexValue(word[6]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[7]))
                        {
                            return false;
                        }
                    }
                }
                // Three IP numbers followed by an index; nine pieces is the most any address may
                // have.
                if (highest == 8)
                {
                    if (word[3] == "")
                    {
                        if (!this.validateNetworkValue(word[1]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5]))
                        {
                            return false;

                        }
                        if (!this.validateIpValue(word[6]))
                        {
                            return false;
                        }
                        if (!this.validateIndexValue(word[7]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[8]))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!this.validateNetworkValue(word[1]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2]))
                        {
                            return false;
                        }
                        if (!this.validateGateValue(word[3]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[6]))
                        {
                            return false;
                        }
                        if (!this.validateIndexValue(word[7]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[8]))
                        {
                            return false;
                        }
                    }
                }
            }

            // Every allowed count has a branch above, so reaching here means that branch's checks
            // all passed.
            return true;
        }
        #endregion

        #region Validate Network Value
        /// <summary>
        /// This method validates network value
        /// </summary>
        /// <param name="nValue">Network value</param>
        /// <returns>Returns true or false</returns>
        private bool validateNetworkValue(string nValue)
        {
            // Network numbers run from 0 to 127 (0x7F). "128" and "-1" fail, and "abc" throws.
            if (System.Int32.Parse(nValue) < 0 || System.Int32.Parse(nValue) > 0x7F)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Validate Station Value
        /// <summary>
        /// This method validates station value
        /// </summary>
        /// <param name="sValue">Station value</param>
        /// <returns>Returns true or false</returns>
        private bool validateStationValue(string sValue)
        {
            // 254 and 255 are accepted before the range test, so a station is 0 to 63 or exactly
            // one of those two values; 64 through 253 fail.
            if (System.Int32.Parse(sValue) == 0xFE || System.Int32.Parse(sValue) == 0xFF)
            {
                return true;
            }
            if (System.Int32.Parse(sValue) < 0 || System.Int32.Parse(sValue) > 0x3F)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Validate Gate Value
        /// <summary>
        /// This method validates Gate value
        /// </summary>
        /// <param name="gValue"> Gate value</param>
        /// <returns>Returns true or false</returns>
        private bool validateGateValue(string gValue)
        {
            // A gate is 0 to 255 except 7; only validateFIP uses this version.
            if (System.Int32.Parse(gValue) == 0x07)
            {
                return false;
            }
            if (System.Int32.Parse(gValue) < 0 || System.Int32.Parse(gValue) > 0xFF)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Validate Gate Value
        /// <summary>
        /// This method validates Gate value
        /// </summary>
        /// <param name="gValue"> Gate value</param>
        /// <returns>Returns true or false</returns>
        private bool validateGateValue1(string gValue)
        {
            // The same range with 7 allowed. validateETHWAY uses this version and refuses the gate
            // text "7" only together with type "U".
            if (System.Int32.Parse(gValue) < 0 || System.Int32.Parse(gValue) > 0xFF)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Validate Index value
        /// <summary>
        /// this method validates index value
        /// </summary>
        ///<param name="iValue"> Index value</param>
        /// <returns>Returns true or false</returns>
        private bool validateIndexValue(string iValue)
        {

            // An index runs from 1 to 65535, so 0 fails. It is used by validateFIP, validateETHWAY
            // and validateXWAYG.
            if (System.Int32.Parse(iValue) < 0x0001 || System.Int32.Parse(iValue) > 0xFFFF)
            {
                return false;
            }
            return true;

        }
        #endregion

        #region Validate Ip value
        /// <summary>
        /// this method validates ip value
        /// </summary>
        ///<param name="pValue"> IP value</param>
        /// <returns>Returns true or false</returns>
        private bool validateIpValue(string pValue)
        {

            // Checks a single number from 0 to 255, one part of a dotted group, not a whole dotted
            // address.
            if (System.Int32.Parse(pValue) < 0 || System.Int32.Parse(pValue) > 0xFF)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region ETHWAY01 & ETHWAY02
        /// <summary>
        /// This method validates ETHWAY address
        /// </summary>
        /// <param name="num">int num</param>
        /// <param name="address">Address</param>
        /// <returns>Returns true or false</returns>
        private bool validateETHWAY(int num, string address)
        {
            // Follows the same layouts and branches as validateFIP, shifted num pieces to the
            // right so that a caller can put fields before the network. With num 0 the network is
            // piece 1, and validateXIP passes 5 after its "IP" and four numbers. Gates use
            // validateGateValue1, and a gate written "7" with type "U" is refused; there is no
            // USBX rule.
            string token = ":.;/";
            char[] sep = token.ToCharArray();

            String[] word = address.Split(sep);


            int highest = word.GetUpperBound(0);
            // With num 5, up to fourteen pieces are allowed (highest 13).
            if (highest > 8 + num)
            {
                return false;
            }

            // As in validateFIP, only the presence of a ';' anywhere in the address selects the
            // index layouts.
            if (address.IndexOf(';') == -1)
            {
                if (highest < 3)
                {
                    return false;
                }
                if (highest == 5 + num)
                {
                    return false;
                }
                if (highest == 8 + num)
                {
                    return false;
                }
                if (highest == 3 + num)
                {
                    if (!this.validateNetworkValue(word[1 + num]))
                    {
                        return false;
                    }
                    if (!this.validateStationValue(word[2 + num]))
                    {
                        return false;
                    }
                    if (!this.validatePLCType(word[3 + num]))
                    {
                        return false;
                    }
                }
                if (highest == 4 + num)
                {
                    if (!this.validateNetworkValue(word[1 + num]))
                    {
                        return false;
                    }
                    if (!this.validateStationValue(word[2 + num]))
                    {
                        return false;
                    }
                    if (!this.validateGateValue1(word[3 + num]))
                    {
                        return false;
                    }
                    if (!this.validatePLCType(word[4 + num]))
                    {
                        return false;
                    }
                    // The test compares exact text, so a gate written "07" passes
                    // validateGateValue1 and is not caught here.
                    if (word[3 + num] == "7" && word[4 + num] == "U")
                    {
                        return false;
                    }
                }

                if (highest == 6 + num)
                {
                    // With num 0, "ETHWAY01:2.5..10.20.U" has no gate, so the gate and type rule
                    // below is not applied to it.
                    if (word[3 + num] == "")
                    {
                        if (!this.validateNetworkValue(word[1 + num]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5 + num]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[6 + num]))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!this.validateNetworkValue(word[1 + num]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2 + num]))
                        {
                            return false;
                        }
                        if (!this.validateGateValue1(word[3 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5 + num]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[6 + num]))
                        {
                            return false;
                        }
                        // The gate and type rule is applied only in the branch where a gate is
                        // present.
                        if (word[3 + num] == "7" && word[6 + num] == "U")
                        {
                            return false;
                        }
                    }
                }
                if (highest == 7 + num)
                {
                    if (word[3 + num] == "")
                    {
                        if (!this.validateNetworkValue(word[1 + num]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[6 + num]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[7 + num]))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!this.validateNetworkValue(word[1 + num]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2 + num]))
                        {
                            return false;
                        }
                        if (!this.validateGateValue1(word[3 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[6 + num]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[7 + num]))
                        {
                            return false;

                        }
                        if (word[3 + num] == "7" && word[7 + num] == "U")
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // The index layouts mirror validateFIP's: an index from 1 to 65535 stands just
                // before the type.
                if (highest < 4)
                {
                    return false;
                }

                if (highest == 6 + num)
                {
                    return false;
                }

                // This four-field shape has no gate, so the "7" and "U" rule does not apply.
                if (highest == 4 + num)
                {
                    if (!this.validateNetworkValue(word[1 + num]))
                    {
                        return false;
                    }
                    if (!this.validateStationValue(word[2 + num]))
                    {
                        return false;
                    }
                    if (!this.validateIndexValue(word[3 + num]))
                    {
                        return false;
                    }
                    if (!this.validatePLCType(word[4 + num]))
                    {
                        return false;
                    }
                }
                if (highest == 5 + num)
                {
                    if (!this.validateNetworkValue(word[1 + num]))
                    {
                        return false;
                    }
                    if (!this.validateStationValue(word[2 + num]))
                    {
                        return false;
                    }
                    if (!this.validateGateValue1(word[3 + num]))
                    {
                        return false;
                    }
                    if (!this.validateIndexValue(word[4 + num]))
                    {
                        return false;
                    }
                    if (!this.validatePLCType(word[5 + num]))
                    {
                        return false;
                    }
                    // With a gate followed by an index, the gate "7" is again refused only when
                    // the type is "U".
                    if (word[3 + num] == "7" && word[5 + num] == "U")
                    {
                        return false;
                    }
                }

                if (highest == 7 + num)
                {
                    if (word[3 + num] == "")
                    {
                        if (!this.validateNetworkValue(word[1 + num]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIndexValue(word[6 + num]))
                        {
                            return false;

                        }
                        if (!this.validatePLCType(word[7 + num]))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!this.validateNetworkValue(word[1 + num]))
                        {
                            return false;
                        }

                        if (!this.validateStationValue(word[2 + num]))
                        {
                            return false;
                        }
                        if (!this.validateGateValue1(word[3 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIndexValue(word[6 + num]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[7 + num]))
                        {
                            return false;
                        }
                        if (word[3 + num] == "7" && word[7 + num] == "U")
                        {
                            return false;
                        }
                    }
                }
                if (highest == 8 + num)
                {
                    if (word[3 + num] == "")
                    {
                        if (!this.validateNetworkValue(word[1 + num]))
                        {
                            return false;
                        }
                        if (!this.validateStationValue(word[2 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[6 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIndexValue(word[7 + num]))
                        {
                            return false;

                        }
                        if (!this.validatePLCType(word[8 + num]))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!this.validateNetworkValue(word[1 + num]))
                        {
                            return false;
                        }

                        if (!this.validateStationValue(word[2 + num]))
                        {
                            return false;
                        }
                        if (!this.validateGateValue1(word[3 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[4 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[5 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIpValue(word[6 + num]))
                        {
                            return false;
                        }
                        if (!this.validateIndexValue(word[7 + num]))
                        {
                            return false;
                        }
                        if (!this.validatePLCType(word[8 + num]))
                        {
                            return false;
                        }
                        if (word[3 + num] == "7" && word[8 + num] == "U")
                        {
                            return false;
                        }
                    }

                }

            }
            // Counts that passed their branch, or that matched none of the shifted counts, end as
            // true.
            return true;
        }
        #endregion

        #region XIP
        /// <summary>
        /// This method validates XIP address
        /// </summary>
        /// <param name="address">Address</param>
        /// <returns>Returns true or false</returns>
        private bool validateXIP(string address)
        {
            // Two shapes are accepted. When piece 1 is "IP", pieces 2 to 5 are four numbers from 0
            // to 255 and the ETHWAY fields follow them. Otherwise the address is an ETHWAY layout
            // directly after the prefix.
            string token = ":.;/";
            char[] sep = token.ToCharArray();

            String[] word = address.Split(sep);

            int highest = word.GetUpperBound(0);
            // "XIP01:IP.192.168.1.10.2.5.U" splits into XIP01, IP, 192, 168, 1, 10, 2, 5 and U.
            // highest is 8 = 3 + 5, so validateETHWAY at offset 5 reads network 2 from piece 6,
            // station 5 from piece 7 and type U from piece 8.
            if (word[1] == "IP")
            {
                if (!this.validateIpValue(word[2]))
                {
                    return false;
                }
                if (!this.validateIpValue(word[3]))
                {
                    return false;
                }
                if (!this.validateIpValue(word[4]))
                {
                    return false;
                }
                if (!this.validateIpValue(word[5]))
                {
                    return false;
                }
                if (!this.validateETHWAY(5, address))
                {
                    return false;
                }
            }
            else
            {
                // "XIP03:2.5.3.U" is checked under the same rules as ETHWAY01.
                if (!this.validateETHWAY(0, address))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region XWAYG
        /// <summary>
        /// THis methodd validates XWAYG address
        /// </summary>
        /// <param name="address"> address</param>
        /// <returns> Returns true or false</returns>
        private bool validateXWAYG(string address)
        {
            // The prefix is followed by exactly one index from 1 to 65535, as in "XWAYG:300".
            string token = ":.;/";
            char[] sep = token.ToCharArray();

            String[] word = address.Split(sep);

            int highest = word.GetUpperBound(0);
            // A second piece after the index fails, and a missing index makes word[1] throw, which
            // ends as false in the caller.
            if (highest > 1)
            {
                return false;
            }

            if (!this.validateIndexValue(word[1]))
            {
                return false;
            }
            return true;
        }
        #endregion
        #region validatePLCTypeDirect
        /// <summary>
        /// this method validates PLC type
        /// </summary>
        /// <param name="plcType">PLCtype value</param>
        /// <returns>Returns true or false</returns>
        private bool validatePLCTypeDirect(string plcType)
        {
            int count, i;
            // Twelve codes: the eight of validatePLCType plus Q, NQ, QW and NQW. They are used by
            // the MODBUS, MBT, MBPLUS and MBTG shapes, and the fixed string is split again on each
            // call.
            string sectionsDirect = "U,UN,T,NT,S,NS,J,NJ,Q,NQ,QW,NQW";
            string[] sectionsD;
            sectionsD = sectionsDirect.Split(',');

            count = sectionsD.GetUpperBound(0);
            bool flag;
            flag = false;

            for (i = 0; i < count + 1; i++)
            {
                // The match is exact and case-sensitive; an empty or null type matches no entry
                // and returns false.
                if (plcType == sectionsD[i])
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// this method validates PLC type
        /// </summary>
        /// <param name="plcType">PLCtype value</param>
        /// <returns>Returns true or false</returns>
        private bool validatePLCType(string plcType)
        {
            int count, i;
            // The eight codes U, UN, T, NT, S, NS, J and NJ are used by the FIP, ETHWAY and XIP
            // layouts, so a Q-family type is refused there even though the direct list accepts it.
            string strsections = "U,UN,T,NT,S,NS,J,NJ";
            string[] sections;
            sections = strsections.Split(',');

            count = sections.GetUpperBound(0);
            bool flag;
            flag = false;

            for (i = 0; i < count + 1; i++)
            {
                if (plcType == sections[i])
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
