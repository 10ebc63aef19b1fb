/*
 * Holds per-type deadband limits as a DataTable whose rows carry an index, an analog type name,
 * and min and max values kept as culture-formatted strings. FromXmlElement loads rows from the
 * child elements of a configuration element. It keeps only names made of ASCII letters, digits and
 * underscores, and only pairs whose min is below max. ToXmlElement writes the rows back as "add"
 * elements under "DeadBand". Number text is converted between the '.' form used in the XML and a
 * ',' or '.' form in the table, chosen from the current culture's display name, its decimal
 * separator and the configured language.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Xml;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;

namespace Zallanex.OFS.OFSC.Core
{
    /// <summary>
    /// DeadbandSettings allows the user to set minimun and maximum  difference between 
    /// the values of  Analog Data Types.
    /// </summary>
    public class DeadbandSettings : DataTable, IXmlConvertible
    {
        /// <summary>
        /// Resolved from the shared service registry in the constructor; FromXmlElement reads its
        /// CurrentLanguage to pick the decimal separator for stored values.
        /// </summary>
        private MultiConfigService configService;
        /// <summary>
        /// Constructor
        /// </summary>
        public DeadbandSettings()
        {
            CreateSchema();
            configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
        }
        
        /// <summary>
        /// DeadbandSettings Allows the User to Set the Dead band settings for Analog Data Types.
        /// </summary>
        public DeadbandSettings(XmlElement xElement):this()
        {

        }

        /// <summary>
        /// Setting Columns and Properties of Dead band settings table.
        /// </summary>
        private void CreateSchema()
        {
            // Column positions matter because the load and save code address them by index 0 to 3,
            // not by name. MinValue and MaxValue are strings, so each keeps the separator chosen
            // at load time.
            Columns.Add("Index", Type.GetType("System.Int32"));
            Columns.Add("AnalogTypeName", Type.GetType("System.String"));
            Columns.Add("MinValue", Type.GetType("System.String"));
            Columns.Add("MaxValue", Type.GetType("System.String"));
            this.RowChanged += new DataRowChangeEventHandler(DeadbandSettings_RowChanged);

        }

        /// <summary>
        /// This method is called when one of the row of data is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void DeadbandSettings_RowChanged(object sender,DataRowChangeEventArgs args)
        {
        }
        
        /// <summary>
        /// Setting the DeadbandSettings table's data from xml configuration file.
        /// </summary>
        /// <param name="xElement"></param>
        /// <returns></returns>
        public object FromXmlElement(XmlElement xElement)
        {
            XmlNodeList list = xElement.ChildNodes;
            string str = null;
            // The display name, not the culture code, decides the French/German parsing path
            // below, so any culture whose display name starts with French or German takes it.
            str = CultureInfo.CurrentCulture.DisplayName.ToString();
            string str1 = null;
            str1 = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToString();
            // Running index for accepted rows. It advances before the min/max check, so an entry
            // dropped for min >= max still uses up a number.
            int i = 0;
            for (int j = 0; j < list.Count; j++)
            {
                string strTypeName = ((XmlElement)list[j]).GetAttribute("typeName");
                double dblMinValue = 0;
                double dblMaxValue = 0;
                DataRow drRow = NewRow();
                // Allowed characters for the type name; the loop below stops at the first
                // character outside this set.
                string strTemp = "abcdefghijklmnopqrstuvwxyz1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ_";
                char[] chTemp = strTemp.ToCharArray();
                char[] ch = null;
                string strText = ((XmlElement)list[j]).GetAttribute("typeName").ToString();
                ch = strText.ToCharArray();
                int iIdx = ch.GetUpperBound(0);
                int iId = 0;
                for (int k = 0; k < iIdx + 1; k++)
                {
                    // IndexOfAny on a one-character string returns 0 when that character is
                    // allowed and -1 otherwise. An empty typeName never enters the loop, so iId
                    // stays 0 and the entry is accepted.
                    iId = ch[k].ToString().IndexOfAny(chTemp);
                    if (iId != 0)
                    {
                        break;
                    }
                }
                if (iId == 0)
                {
                    drRow[0] = i;
                    i++;
                    drRow[1] = ((XmlElement)list[j]).GetAttribute("typeName");
                    if (!((XmlElement)list[j]).GetAttribute("minValue").ToString().Equals(string.Empty))
                    {
                        // For French or German display names, "1.5" is first turned into "1,5" and
                        // parsed with the current culture. If that throws, the unchanged text is
                        // parsed with the current culture instead. Other cultures parse the XML
                        // text as invariant, so "1.5" gives 1.5.
                        if (str.StartsWith("French") || str.StartsWith("German"))
                        {
                            try
                            {
                                string strMinimum = ((XmlElement)list[j]).GetAttribute("minValue").ToString();
                                strMinimum = strMinimum.Replace('.', ',');
                                dblMinValue = double.Parse(strMinimum);
                            }
                            catch
                            {
                                dblMinValue = double.Parse(((XmlElement)list[j]).GetAttribute("minValue").ToString());
                            }
                        }
                        else
                        {
                            dblMinValue = double.Parse(((XmlElement)list[j]).GetAttribute("minValue").ToString(), CultureInfo.InvariantCulture);
                        }
                    }
                    else
                    {
                        // A missing minValue leaves dblMinValue at 0; if the row is kept, this 0
                        // is replaced by the formatted string below.
                        drRow[2] = 0;
                    }
                    if (!((XmlElement)list[j]).GetAttribute("maxValue").ToString().Equals(string.Empty))
                    {
                        if (str.StartsWith("French") || str.StartsWith("German"))
                        {
                            try
                            {
                                string strMaximum = ((XmlElement)list[j]).GetAttribute("maxValue").ToString();
                                strMaximum = strMaximum.Replace('.', ',');
                                dblMaxValue = double.Parse(strMaximum);
                            }
                            catch
                            {
                                dblMaxValue = double.Parse(((XmlElement)list[j]).GetAttribute("maxValue").ToString());
                            }
                        }
                        else
                        {
                            dblMaxValue = double.Parse(((XmlElement)list[j]).GetAttribute("maxValue").ToString(), CultureInfo.InvariantCulture);
                        }
                    }
                    else
                    {
                        // A missing maxValue leaves dblMaxValue at 0, so the row passes the min <
                        // max test only when min is negative, and this 1 is then replaced by the
                        // formatted 0.
                        drRow[3] = 1;
                    }
                    // Equal or inverted pairs are dropped without a message; with min 5 and max 5
                    // no row is added.
                    if (dblMinValue < dblMaxValue)
                    {
                        // Choosing the stored separator: under language "fr" the value is written
                        // with ',', unless the culture is French with a non-comma separator, in
                        // which case '.' is used. Under any other language it is written with '.'.
                        // For example, 0.25 under "en" is stored as "0.25".
                        if (configService.CurrentLanguage == "fr")
                        {
                            if (str.StartsWith("French"))
                            {
                                if (str1 == ",")
                                {
                                    string strMinValue = dblMinValue.ToString();
                                    strMinValue = strMinValue.Replace('.', ',');
                                    drRow[2] = strMinValue;
                                    string strMaxValue = dblMaxValue.ToString();
                                    strMaxValue = strMaxValue.Replace('.', ',');
                                    drRow[3] = strMaxValue;
                                }
                                else
                                {

                                    string strMinValue = dblMinValue.ToString();
                                    strMinValue = strMinValue.Replace(',', '.');
                                    drRow[2] = strMinValue;
                                    string strMaxValue = dblMaxValue.ToString();
                                    strMaxValue = strMaxValue.Replace(',', '.');
                                    drRow[3] = strMaxValue;
                                }
                            }
                            else
                            {
                                string strMinValue = dblMinValue.ToString();
                                strMinValue = strMinValue.Replace('.', ',');
                                drRow[2] = strMinValue;
                                string strMaxValue = dblMaxValue.ToString();
                                strMaxValue = strMaxValue.Replace('.', ',');
                                drRow[3] = strMaxValue;
                            }
                        }
                        else
                        {
                            string strMinValue = dblMinValue.ToString();
                            strMinValue = strMinValue.Replace(',', '.');
                            drRow[2] = strMinValue;
                            string strMaxValue = dblMaxValue.ToString();
                            strMaxValue = strMaxValue.Replace(',', '.');
                            drRow[3] = strMaxValue;
                        }
                        Rows.Add(drRow);
                    }
                }
            }
            return this;
        }

        /// <summary>
        /// Converts DeadbandSetting's row into xml data.
        /// </summary>
        /// <param name="xDoc"></param>
        /// <returns></returns>
        public XmlElement ToXmlElement(XmlDocument xDoc)
        {

            // One template "add" element carrying all three attributes is built once and
            // deep-cloned for each row, so every output element has the same attribute order.
            XmlElement xMainElem = xDoc.CreateElement("DeadBand");
            XmlElement xAddElem = xDoc.CreateElement("add");
            XmlAttribute attrName = xDoc.CreateAttribute("typeName");
            XmlAttribute attrMinValue = xDoc.CreateAttribute("minValue");
            XmlAttribute attrMaxValue = xDoc.CreateAttribute("maxValue");
            xAddElem.Attributes.Append(attrName);
            xAddElem.Attributes.Append(attrMinValue);
            xAddElem.Attributes.Append(attrMaxValue);

            for (int i = 0; i < this.Rows.Count; i++)
            {
                XmlElement pElem = (XmlElement)xAddElem.CloneNode(true);
                // Column 1 is cast directly to string, so a row added elsewhere with a null or
                // non-string name would throw here.
                pElem.SetAttribute("typeName", (string)Rows[i][1]);
                string stringMinValue = Rows[i][2].ToString();
                // A ',' decimal separator is turned back into '.', the form FromXmlElement parses
                // invariantly; "0,25" is written as "0.25".
                stringMinValue = stringMinValue.Replace(',', '.');
                string stringMaxValue = Rows[i][3].ToString();
                stringMaxValue = stringMaxValue.Replace(',', '.');
                pElem.SetAttribute("minValue", stringMinValue);
                pElem.SetAttribute("maxValue", stringMaxValue);
                xMainElem.AppendChild(pElem);
            }
            return xMainElem;
        }
    }
}
