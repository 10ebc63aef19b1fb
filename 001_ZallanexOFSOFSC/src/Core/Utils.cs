using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Collections.Specialized;
using System.IO;
using System.Security;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;
using System.CodeDom;
using System.CodeDom.Compiler;

using Zallanex.OFS.OFSC.Core.CustomAttributes;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Win32.Structures;
using Microsoft.CSharp;

namespace Zallanex.OFS.OFSC.Core
{
    /// <summary>
    /// Utility Class. A repository for all the static and commonly used functions in the project.
    /// </summary>
    public sealed class Utils
    {
        /// <summary>
        /// Stays null until versionNumber has run. GetParsedBasicNodes reads it, and because it is
        /// static it is shared by every caller in the process.
        /// </summary>
        private static string versionNb;
        private Utils()
        {}
        /// <summary>
        /// Returns a substring of a string between two other substring.
        /// </summary>
        /// <param name="str">Base string</param>
        /// <param name="start">Starting delimiter</param>
        /// <param name="end">Finishing delimiter</param>        
        /// <returns>Result string</returns>
        public static string GetStringBetween(string str, string start, string end)
        {
            string retStr = string.Empty;

            try
            {
                // Both delimiters are searched from the start of the string, so the first end
                // delimiter must come after the first start delimiter.
                int startInd = str.IndexOf(start);
                int endInd = str.IndexOf(end);

                // A missing delimiter, or an end found before the start, gives an empty string
                // rather than an exception.
                if (startInd == -1 || endInd == -1 || endInd < startInd)
                return retStr;

                startInd += start.Length;

                // Example: "a[bc]d" with "[" and "]" gives start 1 and end 4. After skipping the
                // delimiter, start is 2, length is 2 and the result is "bc". Overlapping
                // delimiters give a negative length; that exception is swallowed and the result is
                // empty, as it is for a null input.
                int len = endInd - startInd;

                retStr = str.Substring(startInd, len);
            }
            catch
            {}

            return retStr;
        }

        /// <summary>
        /// Returns a substring of the string starting with the delimiter.
        /// </summary>
        /// <param name="str">Base string</param>
        /// <param name="after">Starting delimiter</param>
        /// <returns>Result String</returns>
        public static string GetStringAfter(string str, string after)
        {
            string retStr = string.Empty;

            try
            {
                int startInd = str.IndexOf(after);

                if (startInd == -1)
                return retStr;

                // Example: "key=val" with "=" finds index 3, so the result starts at 4 and is
                // "val". A delimiter at the very end gives an empty string, the same as not found.
                startInd += after.Length;

                retStr = str.Substring(startInd);
            }
            catch
            {}

            return retStr;
        }

        /// <summary>
        /// Returns a substring of the string only containing the part before the delimiter.
        /// </summary>
        /// <param name="str">Base string</param>
        /// <param name="before">Ending delimiter</param>
        /// <returns>Result String</returns>
        public static string GetStringBefore(string str, string before)
        {
            string retStr = string.Empty;

            try
            {
                int endIndex = str.IndexOf(before);

                // Example: "key=val" with "=" gives "key". A delimiter at index 0 also gives an
                // empty string, so callers cannot tell that apart from not found.
                if (endIndex == -1)
                return string.Empty;

                retStr = str.Substring(0, endIndex);
            }
            catch
            {}

            return retStr;
        }

        /// <summary>
        /// Returns a number of occurrences of a given character in the string.
        /// </summary>
        /// <param name="str">Base string</param>
        /// <param name="find">Character to search for</param>
        /// <returns>Number of occurrences of the character</returns>
        public static int GetNoOfOccurrences(string str,char find)
        {
            int noOfOccurrences = 0;

            // A null string throws here, since this method has no catch. An empty string returns
            // 0.
            for (int i = 0; i < str.Length; i++)
            {
                int index = str.IndexOf(find, i);

                if (index == -1)
                break;

                noOfOccurrences++;

                // Jumping to the match lets the loop's i++ resume one past it, so each occurrence
                // is counted once. Example: "a,b,c" with ',' finds 1, then 3, then nothing from 4,
                // giving 2.
                i = index;
            }

            return noOfOccurrences;
        }
        
        /// <summary>
        /// Converts a .NET Framework rectangle to Win32 Rectangle structure
        /// </summary>
        /// <param name="rectangle">.NET Framework (Managed Code) Rectangle</param>
        /// <returns>Win32 Rectangle Structure (Unmanaged Code)</returns>
        public static RECT MRecttoUREct(Rectangle rectangle)
        {
            RECT retVal;

            // Rectangle.Right and Bottom are Left+Width and Top+Height, so Rectangle(10, 20, 30,
            // 40) becomes left 10, top 20, right 40, bottom 60.
            retVal.left = rectangle.Left;
            retVal.right = rectangle.Right;
            retVal.top = rectangle.Top;
            retVal.bottom = rectangle.Bottom;

            return retVal;
        }

        /// <summary>
        /// Converts any object to a byte stream and back to create a new object
        /// </summary>
        /// <param name="original">Object to clone.</param>
        /// <returns>Cloned object.</returns>
        public static object GetDeepClone(object original)
        {
            // Every object in the graph must be marked serializable, otherwise Serialize throws.
            MemoryStream stream = new MemoryStream();

            BinaryFormatter bFormatter = new BinaryFormatter();

            // The Clone state is handed to custom serialization code, so it can tell a copy from a
            // persisted save.
            bFormatter.Context = new StreamingContext(StreamingContextStates.Clone);

            bFormatter.Serialize(stream, original);

            // Rewinding is required because Deserialize reads from the current position, which is
            // the end after Serialize.
            stream.Position = 0;

            return bFormatter.Deserialize(stream);
        }

        /// <summary>
        /// Pad each number with zeroes to make it a specific length.
        /// </summary>
        /// <param name="number">Number to pad.</param>
        /// <param name="padZeros">Length of the padded number.</param>
        /// <param name="start">Should the padding occur at the beginning of the number.</param>
        /// <returns>Padded number.</returns>
        public static string GetPaddedString(int number, int padZeros, bool start)
        {
            string numberStr = number.ToString();

            int numberLen = numberStr.Length;

            // Nothing is added when the text is already padZeros long or longer. Example: 42 with
            // 5 gives "00042" when padding at the start, or "42000" when padding at the end.
            for (int i = 0; i < (padZeros - numberLen); i++)
            if (start)
            numberStr = "0" + numberStr;
            else
            numberStr += "0";

            return numberStr;
        }

        /// <summary>
        /// Creates a default element for assigning parameters.
        /// </summary>
        /// <param name="xDoc">Associated XmlNode.</param>
        /// <returns>Default XmlElement.</returns>
        public static XmlElement GetDefaultXmlNode(XmlDocument xDoc)
        {
            XmlElement retXmlElement = null;

            // The result is an empty <add key="" value=""/> pattern that callers fill in with
            // SetAttribute.
            retXmlElement = xDoc.CreateElement("add");

            XmlAttribute key = xDoc.CreateAttribute("key");

            XmlAttribute val = xDoc.CreateAttribute("value");

            retXmlElement.Attributes.Append(key);

            retXmlElement.Attributes.Append(val);

            // The clone belongs to xDoc but has no parent, so the caller must append it where it
            // is needed.
            return (XmlElement)retXmlElement.CloneNode(true);
        }

        /// <summary>
        /// Returns a valid enumerator value.
        /// </summary>
        /// <param name="enumType">Type of enumerator.</param>
        /// <param name="val">Value of enumerator.</param>
        /// <returns>Returns a valid enumerator value.</returns>
        public static object GetValidEnumValue(Type enumType,int val)
        {
            // A defined value is returned as the boxed int itself, not converted to the enum type.
            if (Enum.IsDefined(enumType, val))
            return val;

            // Enum.GetValues is ordered by underlying value, so the fallback is the member with
            // the lowest value, not the first one declared.
            return Enum.ToObject(enumType, Enum.GetValues(enumType).GetValue(0));
        }

        /// <summary>
        /// Loads the specified image from the resource, directory, or device folder.
        /// </summary>
        /// <param name="imageName">Image file name.</param>
        /// <param name="plcType">Device(PLC) type of the image.</param>
        /// <returns>Image.</returns>
        public static Image GetDeviceImage(string imageName,PLC plcType)
        {
            string path = string.Empty;
            // Trimming lets names with stray whitespace match resource keys and file names. A null
            // name throws here.
            imageName = imageName.Trim();

            IResourceService resourceService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));

            // Lookup order is the named resource image, then the file in the image directory, then
            // the resource named after the PLC type.
            Image image = (Image)resourceService.GetImage(imageName);

            if (image != null)
            return image;

            MultiConfigService configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));

            // This is plain concatenation, so ImageDirectory must already end with a directory
            // separator.
            path = configService.ImageDirectory + imageName;

            if (File.Exists(path))
            {
                // Image.FromFile keeps the file locked until the image is disposed.
                image = Image.FromFile(path);
                if (image != null)
                return image;
            }

            return (Image)resourceService.GetImage(plcType.ToString());
        }

        public static void versionNumber(string xmlPath)
        {
            // FileShare.ReadWrite lets the file be read while another process has it open for
            // writing.
            FileStream fs = new FileStream(xmlPath,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
            XmlReaderSettings rdrSettings = new XmlReaderSettings();
            // A DTD is allowed, but entity expansion is capped at 100 characters. With no
            // resolver, no external entity or DTD is fetched.
            rdrSettings.ProhibitDtd = false;
            rdrSettings.MaxCharactersFromEntities = 100;
            rdrSettings.XmlResolver = null;
            XmlReader rdr = XmlReader.Create(fs, rdrSettings);
            XmlDocument xDoc = new XmlDocument();
            try
            {
                xDoc.Load(rdr);
            }
            finally
            {
                // Closing in finally releases the file even when Load throws on malformed XML.
                fs.Close();
                rdr.Close();
            }
            // A file without /Configuration/Miscellaneous has no version; loading it as an
            // archive then tells the user it is none.
            XmlElement dbElems = (XmlElement)xDoc.SelectSingleNode("/Configuration/Miscellaneous");
            if (dbElems == null)
                return;
            XmlNodeList xNodes = dbElems.SelectNodes("add");
            foreach (XmlElement xElem in xNodes)
            {
                object val = xElem.GetAttribute("key");
                // If several Version keys exist, the last one wins.
                if (val.ToString().Equals("Version"))
                {
                versionNb = xElem.GetAttribute("value");
                }
            }
        }

        public static NameValueCollection GetParsedBasicNodes(XmlElement xElem)
        {
            // Returns null for a missing or childless element, and SetObjectProperties then
            // assigns nothing.
            if (xElem == null || xElem.ChildNodes.Count <= 0)
            return null;

            XmlNodeList xNodes = xElem.ChildNodes;
            NameValueCollection data = null;

            string Name = string.Empty;
            string value = string.Empty;

            data = new NameValueCollection();

            // Every child must be an element; a comment or text node makes this cast throw.
            foreach (XmlElement xChild in xNodes)
            {
                if (xChild.Name == "add")
                {
                    Name = (string)xChild.GetAttribute("key");
                    value = (string)xChild.GetAttribute("value");

                    // The range checks below call int.Parse directly, so a non-numeric value for
                    // any of these keys throws out of the method instead of falling back to the
                    // default.
                    if (Name == "Preload")
                    {
                        //Check pre-load scheme
                        //0 = No pre-loading
                        //1 = Pre-load variables with file
                        //2 = Pre-load variables from DB
                        if (int.Parse(value) < 0 || int.Parse(value) > 2)
                        {
                            //Default Preload - no pre-loading
                            value = "0";
                        }
                    }

                    if (Name == "DataBaseAccess")
                    {
                        //Check database access scheme
                        //0 = ODBC
                        //1 = ADO
                        if (int.Parse(value) < 0 || int.Parse(value) > 1)
                        {
                            //Default Database Access - ODBC
                            value = "0";
                        }
                    }

                    if (Name == "ConsistencyLevel")
                    {
                        //Check consistency level
                        //0 = Backup
                        //2 = Check
                        if (int.Parse(value) < 0 || int.Parse(value) > 2)
                        {
                            //Default Consistency Level – Backup
                            value = "0";
                        }
                        // Level 1 is folded into 2, so after this block the value is only "0" or
                        // "2". Example: "5" becomes "0" and "1" becomes "2".
                        if (value == "1")
                        {
                            value = "2";
                        }
                    }

                    if (Name == "InitialValue")
                    {
                        //Check Initial Value
                        //0= Backup
                        //1 = Default
                        //2 = Random
                        if (int.Parse(value) < 0 || int.Parse(value) > 2)
                        {
                            //Default Initial Value – Backup
                            value = "0";
                        }
                    }

                    if (Name == "OverRun")
                    {
                        //Check Over Run
                        if (int.Parse(value) < 0 || int.Parse(value) > 1)
                        {
                            //Default - DISABLE
                            value = "0";
                        }
                    }

                    // Example: "10" and "40000" both become "20", while "500" is kept.
                    if (Name == "MinUpdateRate")
                    {
                        //Acceptable values from 20 to 32767
                        if (int.Parse(value) < 20 || int.Parse(value) > 32767)
                        {
                            //Default - 20
                            value = "20";
                        }
                    }

                    
                    if (Name == "DeviceAddress")
                    {
                        //Acceptable device address
                        string result = null;
                        
                        UpdateAddress updateAddress = new UpdateAddress();
                        result = updateAddress.updateAddressString("DeviceAddress",value);
                        // A null result is stored as a null value. SetObjectProperties treats a
                        // null value as absent, so the property keeps its current value.
                        if (result == null)
                        {
                            value = result; // if result is null, gives default value            
                        }
                        else
                        {
                            // Invariant upper-casing keeps the stored address independent of the
                            // current culture.
                            value = result.ToUpperInvariant();
                        }
                    }

                    // MaxPending "4" becomes "0" only for files whose Version is an integer up to
                    // 331. Example: Version "331" turns "4" into "0". Version "332", version
                    // "3.31", or a versionNumber call that never ran all leave it at "4".
                    int m_num = 0;
                    if (int.TryParse(versionNb, out m_num) == true)
                    {
                        if ((m_num <= 331) && (versionNb!=null))
                        {
                            if ((Name == "MaxPending") && (value == "4")) // if max pending is 4, gives default value
                            {
                                value = "0";
                            }
                        }
                    }
                    
                    // When DebugLog is "True", the value added for it becomes "False" if
                    // DebugLogPath is empty, and stays "True" otherwise. The scans below overwrite
                    // Name and value; they end up holding DebugLog because the innermost scan
                    // stops on that key, or because they are restored when no DebugLogPath exists.
                    if (Name == "DebugLog")
                    {
                        //Checking added to verify if the Debug Log File is left blank in the Configuration file
                        bool flag1 = false;
                        
                        if (value == "True")
                        {
                            //Looping for traveresing  the configuration file to fetch values from Debug log path 
                            foreach (XmlElement xChild_n in xNodes)
                            {
                                if (xChild_n.Name == "add")
                                {
                                    Name = (string)xChild_n.GetAttribute("key");
                                    value = (string)xChild_n.GetAttribute("value");
                                    if (Name == "DebugLogPath")
                                    {
                                        if (value == "")
                                        {
                                            foreach (XmlElement xChild_n1 in xNodes)
                                            {
                                                if (xChild_n1.Name == "add")
                                                {
                                                    Name = (string)xChild_n1.GetAttribute("key");
                                                    value = (string)xChild_n1.GetAttribute("value");
                                                    if (Name == "DebugLog")
                                                    {
                                                        //Debug log value is set to false if no path is specified
                                                        value = "False";
                                                        flag1 = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            foreach (XmlElement xChild_n1 in xNodes)
                                            {
                                                if (xChild_n1.Name == "add")
                                                {
                                                    Name = (string)xChild_n1.GetAttribute("key");
                                                    value = (string)xChild_n1.GetAttribute("value");
                                                    if (Name == "DebugLog")
                                                    {
                                                        //Debug log value is set to True representing to check for the manual name entered for path in the configuration file
                                                        value = "True";
                                                        flag1 = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Stops the outer scan once DebugLog has been rewritten, so later
                                // children cannot overwrite Name and value again.
                                if (flag1)
                                {
                                    break;
                                }
                            }
                            if (!flag1)
                            {
                                Name = "DebugLog";
                                value = "True";
                            }
                        }
                    }
                    
                    // Same rule as DebugLog, keyed on NetworkLogPath.
                    if (Name == "NetworkLog")
                    {
                        //Checking added to verify if the Network Log file is left blank in the Configuration file
                        bool flag1 = false;
                        if (value == "True")
                        {
                            //Looping for traveresing  the configuration file to fetch values from Network log path 
                            foreach (XmlElement xChild_n in xNodes)
                            {
                                if (xChild_n.Name == "add")
                                {
                                    Name = (string)xChild_n.GetAttribute("key");
                                    value = (string)xChild_n.GetAttribute("value");
                                    if (Name == "NetworkLogPath")
                                    {
                                        if (value == "")
                                        {
                                            foreach (XmlElement xChild_n1 in xNodes)
                                            {
                                                if (xChild_n1.Name == "add")
                                                {
                                                    Name = (string)xChild_n1.GetAttribute("key");
                                                    value = (string)xChild_n1.GetAttribute("value");
                                                    if (Name == "NetworkLog")
                                                    {
                                                        //Network log value is set to false if no path is specified
                                                        value = "False";
                                                        flag1 = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            foreach (XmlElement xChild_n1 in xNodes)
                                            {
                                                if (xChild_n1.Name == "add")
                                                {
                                                    Name = (string)xChild_n1.GetAttribute("key");
                                                    value = (string)xChild_n1.GetAttribute("value");
                                                    if (Name == "NetworkLog")
                                                    {
                                                        //Network log value is set to True representing to check for the manual name entered for path in the configuration file
                                                        value = "True";
                                                        flag1 = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                if (flag1)
                                {
                                    break;
                                }
                            }
                            if (!flag1)
                            {
                                Name = "NetworkLog";
                                value = "True";
                            }
                        }
                    }
                    // NameValueCollection.Add appends on a duplicate key, so the indexer then
                    // returns the values joined by commas, such as "1,2". Later int parsing
                    // rejects that and uses the default.
                    data.Add(Name, value);
                }
            }
            return data;
        }

        public static XmlNodeList GetXMLNodes(XmlElement xElem)
        {
            return null;
        }

        /// <summary>
        /// Sets the properties of the object to the given properties, based
        /// on what can be assigned to those properties.
        /// It is assumed that only single level objects are used for this purpose.
        /// </summary>
        /// <param name="obj">Object to load properties into.</param>
        /// <param name="nValues">Properties to load into object.</param>
        public static void SetObjectProperties(object obj, NameValueCollection nValues)
        {
            PropertyInfo[] properties = obj.GetType().GetProperties();
            object val = null;
            for (int i = 0; i < properties.Length; i++)
            {
                // Read-only properties are skipped before their attributes are read.
                if (!properties[i].CanWrite)
                continue;

                PersistableAttribute[] propAttributes;
                ValidatorAttribute[] validatorAttributes;

                propAttributes = (PersistableAttribute[])properties[i].GetCustomAttributes(typeof(PersistableAttribute), false);
                validatorAttributes = (ValidatorAttribute[])properties[i].GetCustomAttributes(typeof(ValidatorAttribute), false);

                PersistableAttribute propAttr = null;
                ValidatorAttribute valAttr = null;

                propAttr = propAttributes.Length > 0 ? propAttributes[0] : null;
                valAttr = validatorAttributes.Length > 0 ? validatorAttributes[0] : null;

                // Only properties marked Persistable are loaded; everything else keeps its value.
                if (propAttr == null)
                continue;

                MethodInfo setMethod = properties[i].GetSetMethod();

                // Values are looked up by the attribute's XML name, not by the property name.
                if (nValues != null)
                val = nValues[propAttributes[0].XML];

                // A key that is missing or holds null leaves the property unchanged.
                if (val != null)
                {
                    // Of the class types other than string, only ImageExtend is loaded, built from
                    // the value read as a string. Other class-typed properties are never set here.
                    if (properties[i].PropertyType.IsClass && properties[i].PropertyType != typeof(string))
                    {
                        if (properties[i].PropertyType == typeof(ImageExtend))
                        {
                            object data = GetValidData(typeof(string), val, propAttr.DefaultValue, valAttr);
                            ImageExtend imgExt = new ImageExtend(null, (string)data);

                            setMethod.Invoke(obj, BindingFlags.InvokeMethod, null, new object[1] { imgExt }, null);
                        }
                    }
                    else
                    {
                        // Value types, enums and strings go through GetValidData, which falls back
                        // to the attribute's DefaultValue.
                        object data = GetValidData(properties[i].PropertyType, val, propAttr.DefaultValue, valAttr);

                        setMethod.Invoke(obj, BindingFlags.InvokeMethod, null, new object[1] { data }, null);
                    }
                }
            }
        }

        /// <summary>
        /// Validates object data to make sure they are in the given range.
        /// </summary>
        /// <param name="type">Type of the object.</param>
        /// <param name="data">Object data.</param>
        /// <param name="defaultValue">Default value to return if object data is not in the given range.</param>
        /// <param name="valAttr">Validator attributes associated with the object data.</param>
        /// <returns>Validated object data.</returns>
        public static object GetValidData(Type type,object data,object defaultValue,ValidatorAttribute valAttr)
        {
            // Only the types listed below are converted; any other type gets the default without
            // data being examined.
            if (data == null)
            return defaultValue;

            if (type == typeof(string))
            return Utils.GetValidString((string)data, (string)defaultValue, valAttr);

            if (type == typeof(bool))
            return Utils.GetValidBool(data, (bool)defaultValue);

            if (type == typeof(int))
            return Utils.GetValidInt(data, (int)defaultValue, valAttr);

            // DefaultValue must be boxed as a double for float properties and as an int for long
            // properties. Unboxing any other type throws InvalidCastException.
            if (type == typeof(float))
            return Utils.GetValidFloat(data, (double)defaultValue, valAttr);

            if (type == typeof(long))
            {
                int val = (int)defaultValue;
                long temp = val;

                return Utils.GetValidLong(data, temp, valAttr);
            }

            // Only types deriving directly from Enum match this check.
            if (type.BaseType == typeof(Enum))
            return Utils.GetValidEnumValue(type, data, defaultValue);

            return defaultValue;
        }

        /// <summary>
        /// This function takes an input object and converts it to a desired type. To be used for basic data types.
        /// </summary>
        /// <param name="desiredType">Desired type of the input object</param>
        /// <param name="val">Value to parse</param>
        /// <param name="defaultValue">Default value of the input</param>
        /// <returns>Parsed value of the converted value</returns>
        public static object GenericParse(Type desiredType,object val,object defaultValue)
        {
            object retVal = null;

            if (desiredType == null || val == null)
            throw new Exception();

            // Only value types are parsed; for a reference type, null is returned.
            if (desiredType.IsValueType)
            {
                Type[] paramTypes = new Type[1] { typeof(string) };
                MethodInfo parseMethod;

                try
                {
                    // A type without a static Parse(string) gives null here, and the resulting
                    // exception lands in the catch.
                    parseMethod = desiredType.GetMethod("Parse", paramTypes);

                    // val must be a string. A parse failure surfaces as TargetInvocationException
                    // and is caught below.
                    retVal = parseMethod.Invoke(null, new object[] { val });
                }
                catch
                {
                    // The default is used only if its runtime type is exactly desiredType;
                    // otherwise null is returned. Example: desired type int with default 5L gives
                    // null.
                    if (defaultValue != null && defaultValue.GetType() == desiredType)
                    {
                        retVal = defaultValue;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Validates a data to make sure it is within a given range and return a default value if it is not.
        /// </summary>
        /// <param name="val">Data to Validate. Can be string or int.</param>
        /// <param name="defaultValue">Default value to return if data is not in the given range.</param>
        /// <param name="valAttr">Validation attribute for the value.</param>
        /// <returns>Validated data.</returns>
        public static int GetValidInt(object val, int defaultValue, ValidatorAttribute valAttr = null)
        {
            int retVal = defaultValue;

            try
            {
                // Only an int or a string is accepted. Any other type, null, or non-numeric text
                // throws, and the default is returned.
                if (val.GetType() == typeof(int))
                retVal = (int)val;
                else
                retVal = int.Parse((string)val);

                if (valAttr != null)
                {
                    // Bounds are inclusive. Example: with Min 0 and Max 32767, "32767" is kept and
                    // "32768" gives the default.
                    if (retVal < valAttr.Min || retVal > valAttr.Max)
                    retVal = defaultValue;
                }
            }
            catch
            { }

            return retVal;
        }

        /// <summary>
        /// Validates a data to make sure it is within a given range and return a default value if it is not.
        /// </summary>
        /// <param name="val">Data to Validate. Can be long or string.</param>
        /// <param name="defaultValue">Default value to return if data is not in the given range.</param>
        /// <param name="valAttr">Validation attribute for the value.</param>
        /// <returns>Validated data.</returns>
        public static long GetValidLong(object val, long defaultValue, ValidatorAttribute valAttr)
        {
            long retVal = defaultValue;

            try
            {
                // Only a long or a string is accepted. Example: a boxed int 5 fails the string
                // cast and gives the default.
                if (val.GetType() == typeof(long))
                    retVal = (long)val;
                else
                    retVal = long.Parse((string)val);

                if (valAttr != null)
                {
                    if (retVal < valAttr.Min || retVal > valAttr.Max)
                        retVal = defaultValue;
                }
            }
            catch
            { }

            return retVal;
        }

        /// <summary>
        /// Validates a data to make sure it is within a given range and return a default value if it is not.
        /// </summary>
        /// <param name="val">Data to Validate.</param>
        /// <param name="defaultValue">Default value to return if data is not in the given range.</param>
        /// <param name="valAttr">Validation attribute for the value.</param>
        /// <returns>Validated data.</returns>
        public static float GetValidFloat(object val, double defaultValue, ValidatorAttribute valAttr)
        {
            float retVal = (float)defaultValue;

            try
            {
                // float.Parse uses the current culture, so "1.5" can fail where the decimal
                // separator is a comma, giving the default.
                retVal = float.Parse((string)val);
                
                if (retVal < valAttr.Min || retVal > valAttr.Max)
                    retVal = (float)defaultValue;
            }
            catch
            { }

            return retVal;
        }

        /// <summary>
        /// Validates a data to make sure it is within a given range.
        /// </summary>
        /// <param name="val">Data to Validate.</param>
        /// <param name="defaultValue">Default value to return if data is not in the given range.</param>
        /// <param name="valAttr">Validation attribute for the value.</param>
        /// <returns>Validated data.</returns>
        public static string GetValidString(string val, string defaultValue, ValidatorAttribute valAttr)
        {
            string retVal = val;

            // Whitespace-only input gives the default, and other input is kept untrimmed. A null
            // val throws here.
            if (retVal.Trim() == string.Empty)
            return defaultValue;

            if (valAttr != null)
            {
                // Example: with Length 8, "ABCDEFGHIJ" becomes "ABCDEFGH".
                if (retVal.Length > valAttr.Length)
                retVal = retVal.Substring(0, valAttr.Length);
            }

            return retVal;
        }

        /// <summary>
        /// Validates a data to make sure it is a valid Boolean.
        /// </summary>
        /// <param name="val">Data to Validate. Can be long or string.</param>
        /// <param name="defaultValue">Default value to return if data is not in the given range.</param>
        /// <returns>Validated data.</returns>
        public static bool GetValidBool(object val, bool defaultValue)
        {
            bool retVal = defaultValue;

            Type type = val.GetType();

            // Any non-string input returns the default.
            if (type != typeof(string) || IsNumericType(type))
            return defaultValue;

            if (type == typeof(string))
            {
                try
                {
                    // bool.Parse ignores case, so "true" and "FALSE" both work. Failing that, "0"
                    // and "1" are accepted, and any other number keeps the default. Example: "2"
                    // gives the default.
                    bool tmpVal = bool.Parse((string)val);

                    retVal = tmpVal;
                }
                catch
                {
                    try
                    {
                        int tmpVal = int.Parse((string)val);

                        if (tmpVal == 0)
                        retVal = false;
                        else if (tmpVal == 1)
                        retVal = true;
                    }
                    catch
                    { }
                }
            }
            else
            {
                long tmpVal = (long)val;

                if (tmpVal == 0)
                retVal = false;
                else if (tmpVal == 1)
                retVal = true;
            }

           return retVal;
        }

        /// <summary>
        /// Validates if the type is numeric.
        /// </summary>
        /// <param name="type">Type to be validated.</param>
        /// <returns>Validated data.</returns>
        public static bool IsNumericType(Type type)
        {
            // The ValueType base check excludes enums. Only the six listed integer types count, so
            // byte, float, double and decimal return false.
            if (type.BaseType == typeof(ValueType))
            {
                if ((type == typeof(int)) || (type == typeof(long)) || (type == typeof(uint)) || (type == typeof(ulong)) || (type == typeof(short)) || (type == typeof(ushort)))
                return true;
            }

            return false;
        }

        /// <summary>
        /// This is a overloaded function which takes a singular argument (Type)
        /// and validates the input type with the value 0 returns value to default.
        /// </summary>
        /// <param name="enumType">Type of the object.</param>
        /// <param name="val">Object data to validate.</param>
        /// <returns>Object data.</returns>
        public static object GetValidEnumValue(Type enumType, object val)
        {
            return Utils.GetValidEnumValue(enumType, val, null);
        }

        /// <summary>
        /// Validates the object data to be sure it is a valid enumeration value.
        /// </summary>
        /// <param name="enumType">Type of the object.</param>
        /// <param name="val">Object data to validate.</param>
        /// <param name="defaultValue">Default value to return if object data is invalid.</param>
        /// <returns>Object data.</returns>
        public static object GetValidEnumValue(Type enumType, object val, object defaultValue)
        {
            // Unlike GetValidData, null input throws instead of giving a default.
            if (enumType == null || val == null)
            throw new Exception();

            // Starts from the lowest-valued member, which is the result when nothing below matches
            // and no default is given.
            Enum retVal = (Enum)Enum.ToObject(enumType, Enum.GetValues(enumType).GetValue(0));

            if (val.GetType() == enumType)
            retVal = (Enum)val;
            else if (val.GetType() == typeof(string))
            {
                try
                {
                    // Parsing ignores case and also accepts numeric text, including numbers that
                    // no member defines.
                    retVal = (Enum)Enum.Parse(enumType, (string)val, true);
                }
                catch
                {
                    if (defaultValue != null)
                    retVal = (Enum)Utils.GetValidEnumValue(enumType, defaultValue, null);
                    else
                    retVal = (Enum)Enum.ToObject(enumType, Enum.GetValues(enumType).GetValue(0));
                }
            }
            else if (Utils.IsNumericType(val.GetType()) && Enum.IsDefined(enumType, Enum.ToObject(enumType, val)))
            retVal = (Enum)Enum.ToObject(enumType, val);
            else if (defaultValue != null)
            retVal = (Enum)Utils.GetValidEnumValue(enumType, defaultValue, null);

            return retVal;
        }

        /// <summary>
        /// An assembly is an Object Code file used by the Common Language Runtime Library.
        /// This function takes a name, xml doc and stores the xml document as a resource inside an
        /// assembly with the name given.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="configFileName">Name of the configuration file.</param>
        /// <param name="xDoc">Document to store.</param>
        public static bool StoreXmlAsAssembly(string assemblyName,string configFileName,XmlDocument xDoc)
        {
            string docBody = xDoc.OuterXml;

            // Only the exact name "DeviceConfig.xml" is resolved under the common app data folder;
            // any other name is passed to the compiler as given.
            if(configFileName == "DeviceConfig.xml")
            configFileName = Utils.GetCommonAppDataPath() + configFileName;

            CSharpCodeProvider cscp = new CSharpCodeProvider();
            // The empty class only gives the compiler something to build; the payload is the
            // embedded resource.
            string source = "class StorageClass{}";
            CompilerParameters cp = new CompilerParameters();
            // Output always goes to DeviceConfig.dll in the common app data folder.
            cp.OutputAssembly = Utils.GetCommonAppDataPath() + "DeviceConfig.dll";
            cp.GenerateExecutable = false;
            cp.GenerateInMemory = false;
            cp.IncludeDebugInformation = false;
            // The resource is read from the file on disk, not from xDoc, so the XML must be saved
            // there first. It is embedded under its file name, which GetXmlFromAssembly expects to
            // be "DeviceConfig.xml". Quotes are removed so the path cannot end the quoted option
            // early.
            cp.CompilerOptions = @"/resource:""" + (configFileName ?? string.Empty).Replace("\"", string.Empty) + @"""";

            CompilerResults results = cscp.CompileAssemblyFromSource(cp, new string[1] { source });

            return !results.Errors.HasErrors;
        }

        /// <summary>
        /// An assembly is an Object Code file used by the Common Language Runtime Library.
        /// This function takes the name of an assembly and returns the XML document from it.
        /// </summary>
        /// <param name="assemblyPath">Name of the assembly.</param>
        public static XmlDocument GetXmlFromAssembly(string assemblyPath)
        {
            XmlDocument xDoc = new XmlDocument();
            Assembly currAssembly = null;
            try
            {
                // The assembly is loaded from its bytes, so DeviceConfig.dll is neither locked nor
                // mapped by this process and stays replaceable while the program runs.
                currAssembly = Assembly.Load(File.ReadAllBytes(assemblyPath));
                // This name must match the resource name that StoreXmlAsAssembly embeds.
                System.IO.Stream docStream = currAssembly.GetManifestResourceStream("DeviceConfig.xml");
                xDoc.Load(docStream);

                if (xDoc == null)
                {
                    throw new FileCorruptedException();
                }
            }
            catch (IOException)
            {
            }
            catch (Exception)
            {
            }

            // Any failure is swallowed and an empty document comes back, so callers must check
            // DocumentElement for null.
            return xDoc;
        }

        /// <summary>
        /// Creates a default assembly resource.
        /// </summary>
        /// <returns>XmlDocument containing default resources.</returns>
        public static XmlDocument CreateDefaultAssembly()
        {
            XmlDocument xDoc = new XmlDocument();

            Assembly currAssembly = Assembly.GetExecutingAssembly();
            // The name must match the embedded resource exactly. A missing resource gives a null
            // stream, and Load throws.
            Stream ss = currAssembly.GetManifestResourceStream("Zallanex.OFS.OFSC.DeviceConfig.Def.xml");

            xDoc.Load(ss);

            return xDoc;
        }

        /// <summary>
        /// This function returns the path of the current directory.
        /// </summary>
        /// <returns>Current Path.</returns>
        public static string GetCurrentFolder()
        {
            // The trailing separator lets callers append file names directly.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Gets common app data path for the executable.
        /// </summary>
        /// <returns>Common app data path ending with a directory separator.</returns>
        public static string GetCommonAppDataPath()
        {
            // Application.CommonAppDataPath includes company, product and version, so a new
            // product version reads and writes a different folder.
            return Application.CommonAppDataPath.ToString() + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// This function cleans up all the temp folder files.
        /// </summary>
        public static void CleanUpTemp()
        {
            DirectoryInfo dInfo = null;

            dInfo = new DirectoryInfo(Utils.GetCommonAppDataPath() + "Temp");
            // Create does nothing when the folder exists; it only guarantees that GetFiles has a
            // folder to search.
            dInfo.Create();

            // Windows name matching ignores case, so the TempConfig copies match "temp*.dll". A
            // copy still loaded by this process cannot be deleted, and that exception is not
            // caught here.
            FileInfo[] files = dInfo.GetFiles("temp*.dll");

            foreach (FileInfo fInfo in files)
            fInfo.Delete();
        }
    }
}
