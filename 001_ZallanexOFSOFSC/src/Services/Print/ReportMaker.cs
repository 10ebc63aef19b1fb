/*
 * Builds a configuration report in two forms at once: a paginated document assembled through a
 * ReportBuilder, and a plain-text copy accumulated in the printToFile string. MakeDocument and
 * MakeDocumentFile each create a fresh builder for the given ReportDocument and add the page
 * header, footer and logo. They then walk the aliased devices, the two device templates, the
 * deadband and symbol tables and the remaining settings groups in a fixed order. Each setting goes
 * through an AddText overload or AddTextFile, which formats the value with GetString, appends a
 * line to printToFile and adds label and value sections to the builder. Tables go to the builder
 * directly and to the text copy through AddTableToFile, and the shared builder field must be set
 * by a Make method before any Add method is used.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;

using ReportPrinting;

using Zallanex.Windows.Forms;
using Zallanex.Windows.Forms.Enums;

using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;



namespace Zallanex.OFS.OFSC.Services.Print
{
    /// <summary>
    /// Resource and configuration services are looked up once in the constructor and reused by
    /// every method; if a lookup returns null the field stays null, and the first resource or
    /// configuration access in a Make method throws NullReferenceException.
    /// </summary>
    public class ReportMaker : IReportMaker
    {
        #region members
        /// <summary>
        /// Four spaces. In MakeDocument it appears both before the alias count label and between
        /// that label and the count; MakeDocumentFile uses it only before the label.
        /// </summary>
        private const string tab = "    ";
        /// <summary>
        /// Windows line break placed before every entry appended to printToFile. AddText(newLine,
        /// ...) calls also pass it as the text itself, which writes two line breaks into the text
        /// copy (one blank line) and a near-empty spacer section into the printed report.
        /// </summary>
        private const string newLine = "\r\n";
        /// <summary>
        /// Tahoma 8 bold on a light-gray background, set up in the constructor; used for every
        /// section header via AddTextHeader, for the alias list caption and for the value part of
        /// the three-argument AddText.
        /// </summary>
        private TextStyle textHeading;
        /// <summary>
        /// Tahoma 8 bold; passed with nearly every label/value line and both count lines in the two
        /// Make methods.
        /// </summary>
        private TextStyle boldText;
        /// <summary>
        /// Tahoma 8 bold italic, configured in the constructor together with the other two styles.
        /// </summary>
        private TextStyle boldItalicText;
        /// <summary>
        /// Held as the concrete MultiConfigService; the Make methods read Devices, DeviceTemplate,
        /// DynamicDevice and the per-area settings objects from it. The cast in the constructor
        /// throws InvalidCastException if the object registered under IConfigService is of another
        /// type.
        /// </summary>
        private Configuration.MultiConfigService configServices;
        /// <summary>
        /// Supplies every localized label and enum display text through string keys, plus the
        /// header logo bitmap; GetString in this class also uses it to turn booleans into words.
        /// </summary>
        private Resource.IResourceService resService;

        /// <summary>
        /// Plain-text copy of the report, grown by each Add method with a leading newLine per
        /// entry. Only the constructor and the PrintToFile setter assign it outright; the Make
        /// methods append to whatever it already holds, so running a second report without
        /// resetting it through the setter leaves both reports in one string.
        /// </summary>
        private string printToFile;
        /// <summary>
        /// Replaced by each call to MakeDocument or MakeDocumentFile. Every Add method except
        /// AddTableToFile writes through it, so calling them before either Make method throws
        /// NullReferenceException, and calling them afterwards adds to the document built last.
        /// </summary>
        private ReportBuilder builder;
        #endregion

        /// <summary>
        /// Get and set the file path to save the original file
        /// </summary>
        public string PrintToFile
        {
            // Returns the accumulated report text rather than a path; it starts as an empty string
            // from the constructor.
            get { return printToFile; }
            // Assigning here is the way to clear or seed the text copy before another Make call;
            // later entries are appended after the assigned value.
            set { printToFile = value; }
        }

        #region ReportMaker
        /// <summary>
        /// Define the style of fonts
        /// </summary>

        public ReportMaker()
        {
            // Starts the text copy empty so the first Add call's newLine + text concatenation has
            // a defined base.
            printToFile = string.Empty;
            // Each style is created from a library base style and then adjusted; all three use
            // Tahoma at size 8, so labels, values and headers share one font family and size.
            this.textHeading = new TextStyle(TextStyle.Heading1);
            this.textHeading.FontFamily = new FontFamily("Tahoma");
            this.textHeading.Bold = true;
            this.textHeading.Size = 8;
            // The gray fill marks heading text; AddTextHeader also paints its own gray box behind
            // the header, so headers sit on gray even outside the text.
            this.textHeading.BackgroundBrush = Brushes.LightGray;

            // Normal-based bold style; boldItalicText below differs from it only by the italic
            // flag.
            this.boldText = new TextStyle(TextStyle.Normal);
            this.boldText.FontFamily = new FontFamily("Tahoma");
            this.boldText.Bold = true;
            this.boldText.Size = 8;

            this.boldItalicText = new TextStyle(TextStyle.Normal);
            this.boldItalicText.FontFamily = new FontFamily("Tahoma");
            this.boldItalicText.Bold = true;
            this.boldItalicText.Size = 8;
            this.boldItalicText.Italic = true;

            //Add resources
            this.resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));


            //Access to configure the service
            this.configServices = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
        }
        #endregion

        #region Tools
        /// <summary>
        /// Convert and format the data from ConfigService to string
        /// </summary>
        /// 
        //  ConfigService data maybe boolean, string or other type, ptinting cannot print all format
        //  of data, so it needs convert to string to print.
        public string GetString(object ob)
        {
            string text;
            // Dispatches on the runtime type's short name, so ob must not be null: GetType on a
            // null reference throws NullReferenceException, and any setting value passed in has to
            // be non-null.
            switch (ob.GetType().Name)
            {
                // Booleans print as localized words rather than True/False; for example a
                // DynamicConsistency of true prints the Display.Activated text and false prints
                // the Display.Deactivated text.
                case "Boolean":
                    if ((bool)ob == true)
                    {
                        text = this.resService.GetString("Display.Activated");
                    }
                    else
                    {
                        text = this.resService.GetString("Display.Deactivated");
                    }
                    break;
                // A string is returned unchanged; an empty string gives empty value text, so the
                // line shows only the separator and any unit.
                case "String":
                    text = ob.ToString();
                    break;
                // Every other type, such as numbers or enums, uses ToString: an enum prints its
                // member name and a floating-point number uses the current culture's decimal
                // separator, so the same configuration can read differently on machines with
                // different regional settings.
                default:
                    text = ob.ToString();
                    break;
            }
            return text;
        }
        #endregion

        #region AddText
        /// <summary>
        /// function AddText is used to add the text string and its style
        /// </summary>
        /// <param name="prepend"></param>
        /// <param name="ob"></param>
        /// <param name="append"></param>
        /// <param name="textStyle">Style of words.
        ///                         Such as Bold,Italic,underline.
        ///                         Different style has different format.
        /// </param>
        /// 
        /// Print text contents: device configuration data or PLC software data
        public SectionText AddText(string prepend, object ob, string append, TextStyle textStyle)
        {
            // The value text starts with a wide run of spaces, then '=' and a tab, so in the text
            // copy the value sits far to the right of the label. The append argument follows the
            // value directly: a value of 500 with append " ms" ends the line with "500 ms".
            string text = "                                                                 =\t" + this.GetString(ob) + append;
            if (text != "")
            {
                // The text copy gets label and value on one line; the printed report receives the
                // same strings as two separate sections below, the value keeping its leading
                // spaces and tab.
                printToFile += newLine + prepend + text;
            }

            // The layered layout places the label and the boxed value in the same vertical band,
            // and the box's 2.5 left margin pushes the value to the right, so label and value read
            // as two columns of one row.
            this.builder.StartLayeredLayout(true, false);
            this.builder.AddText(prepend, textStyle);
            SectionBox box = this.builder.StartBox();
            box.MarginLeft = 2.5f;
            // The returned SectionText is the value section, not the label, so a caller that
            // restyles the result changes only the value.
            SectionText sectionText = this.builder.AddText(text, textStyle);
            // FinishBox and FinishLayeredLayout close the box and layout in the reverse of the
            // order they were started; keeping this nesting intact matters because every later
            // entry is added to whatever container is still open.
            this.builder.FinishBox();

            this.builder.FinishLayeredLayout();
            // An empty section after each pair adds vertical spacing between consecutive entries
            // in the printed report; it goes through the builder only, so the text copy gets no
            // extra line.
            this.builder.AddText("");
            return sectionText;
        }
        #endregion

        #region AddText overload
        /// <summary>
        /// Used for captions, the alias and symbol count lines and, with newLine as text, for
        /// spacers between sections.
        /// </summary>
        public SectionText AddText(string text, TextStyle textStyle)
        {
            // Empty text adds nothing to the text copy but still adds a one-space section to the
            // report, because the leading space below is added unconditionally.
            if (text != "")
            {
                printToFile += newLine + text;
            }

            // The printed text gets a leading space as a small indent, while the text copy does
            // not; with newLine as text the printed section holds a space followed by a line
            // break.
            return this.builder.AddText(" " + text, textStyle);
        }

        /// <summary>
        /// Builds the gray header bar itself instead of using builder.StartBox, then hands the
        /// finished box to the builder and returns the inner text section.
        /// </summary>
        public SectionText AddTextHeader(string text, TextStyle textStyle)
        {
            if (text != string.Empty)
            {
                printToFile += newLine + text;
            }

            SectionBox box = new SectionBox();
            // The leading space indents the header text inside the bar, matching the two-argument
            // AddText.
            SectionText sectionText = new SectionText(" " + text, textStyle);
            box.Background = Brushes.LightGray;
            box.AddSection(sectionText);

            // Middle alignment centres the text vertically within the fixed bar height set below.
            sectionText.VerticalAlignment = VerticalAlignment.Middle;
            this.builder.AddSection(box);
            // The bar spans the full paper width from the document's default page settings, not
            // the printable area between margins; PaperSize.Width is in hundredths of an inch, and
            // the cast throws InvalidCastException if CurrentDocument is not a PrintDocument.
            box.Width = ((float)((PrintDocument)this.builder.CurrentDocument).DefaultPageSettings.PaperSize.Width);
            // Fixed bar height, independent of the header text's font size.
            box.Height = 0.3f;

            return sectionText;
        }

        public SectionText AddText(string prepend, object ob, string append)
        {
            // Short " = " separator. Only the value text, not the label, goes to the text copy:
            // prepend "Rate", ob 500 and append " ms" add the line " = 500 ms" to printToFile,
            // while the report shows Rate with " = 500 ms" boxed beside it.
            string text = " = " + this.GetString(ob) + append;
            if (text != string.Empty)
            {
                printToFile += newLine + text;
            }

            // Parameterless layered layout with the builder's default style for the label and
            // textHeading for the value, so here the value appears bold on gray while the label
            // does not.
            this.builder.StartLayeredLayout();
            this.builder.AddText(prepend);
            SectionBox box = this.builder.StartBox();
            box.MarginLeft = 2.5f;
            SectionText sectionText = this.builder.AddText(text, textHeading);
            this.builder.FinishBox();

            this.builder.FinishLayeredLayout();
            // Spacer after the pair, added to the report only.
            this.builder.AddText(string.Empty);

            return sectionText;
        }
        #endregion

        #region AddTableToFile
        /// <summary>
        /// Print output is presented as a table
        /// Add "table" to "file"
        /// </summary>
        /// <param name="table"> Complete contents of "table" is arranged and defined in a string "file"</param>
        /// <param name="fileStr"></param>
        public void AddTableToFile(DataTable table, string fileStr)
        {
            //reposition of columns
            int[] repos = new int[table.Columns.Count + 1];
            // repos holds the character position of each column boundary: repos[0] is the left
            // border and repos[i] the border after column i-1. Each column's width is its widest
            // caption or cell text plus one character for the delimiter in front of it.
            int numlinesbesidetable = 0;
            repos[0] = 0;

            for (int i = 1; i <= table.Columns.Count; i++)
            {
                // Example: two columns whose longest entries are 4 and 5 characters give repos =
                // {0, 5, 11}, since 0 + 4 + 1 = 5 and 5 + 5 + 1 = 11.
                repos[i] = repos[i - 1] + (getColumnLength(table, i - 1) + 1); //one more space
            }

            // The line width is the last boundary plus one so the closing delimiter fits; in the
            // example 11 + 1 = 12 characters. A table with no columns gives repos = {0} and a
            // width of 1.
            numlinesbesidetable = repos[repos.GetUpperBound(0)] + 1;

            // Starts as all dashes; the loop below overwrites each boundary position with '+',
            // turning the example into +----+-----+.
            StringBuilder str = new StringBuilder(new string('-', numlinesbesidetable));

            //plus symbols delimiting colums
            for (int i = 0; i <= repos.GetUpperBound(0); i++)
            {
                str[repos[i]] = '+';
            }

            // strl is the separator line, reused as the top border, below the captions and after
            // every data row.
            string strl = str.ToString() + newLine;
            // The text table is assembled in a local string and only appended to printToFile once
            // complete.
            string file = strl;
            //build table borders

            //column captions
            string line = "";
            // Each caption appends '|' and the caption text, then pads to the next boundary.
            // PadRight never truncates, and the width already includes the caption length, so
            // padding only adds spaces: "Name" becomes "|Name", already 5 long, with no padding.
            for (int j = 0; j < table.Columns.Count; j++)
            {
                line += "|";    //start column delimiter
                line += table.Columns[j].Caption;
                line = line.PadRight(repos[j + 1]);   //set the lenght of the column
            }

            //end delimiter and new line
            line += "|" + newLine;
            // After the loop the line ends exactly at the last boundary, so the closing '|' lands
            // on the final position, under the last '+' of strl: |Name|Value|.
            file += line;

            // Separator between the caption row and the first data row.
            file += strl;
            //table content
            //coumn delimiter
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // Each data row starts with '|' and adds a delimiter after every cell, which
                // yields the same positions as the caption loop that adds it before each caption.
                // Example: cells "ab" and "3.5" become |ab  |3.5  |, twelve characters like the
                // border.
                line = "|";
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    //line delimiter
                    line += table.Rows[i][j].ToString();
                    // Cell text comes from ToString, which returns an empty string for DBNull, so
                    // missing database values print as blank padded cells.
                    line = line.PadRight(repos[j + 1]);  //set  the table presentation
                    line += "|";        //line delimiter
                }

                line += newLine;
                file += line;
                // A separator follows every row, so n rows produce 2n + 3 lines in total: for
                // example 2 rows give border, captions, border, row, border, row, border. With no
                // rows only the top border, captions and one border remain.
                file += strl;
            }

            // The finished table goes to the text copy only, framed by line breaks; nothing here
            // touches the builder, so the builder's current section is unchanged after this call.
            printToFile += newLine + file + newLine;
        }
        #endregion

        #region getColumnLength
        //Access to the of the largest length of a table
        public int getColumnLength(DataTable table, int column)
        {
            // Starts from the caption length so a column is never narrower than its header; with
            // no rows the caption alone sets the width. Example: caption "Value" (5) with cells
            // "12" and "3.5" returns 5.
            int maxLength = table.Columns[column].Caption.Length;

            for (int i = 0; i < table.Rows.Count; i++)
            {
                // Cells are measured by their ToString text, the same text AddTableToFile writes,
                // so the measured width matches what gets padded; column is a zero-based index
                // into table.Columns.
                if (maxLength < table.Rows[i][column].ToString().Length)
                {
                    maxLength = table.Rows[i][column].ToString().Length;
                }
            }

            return maxLength;
        }
        #endregion

        #region MakeDocument
        /// <summary>
        /// Make Report
        /// </summary>
        /// <param name="">Initialize the report</param>
        public void MakeDocument(ReportDocument reportDocument)
        {
            //Reset the style of fonts
            TextStyle.ResetStyles();

            // A new builder per call binds every following Add call to this reportDocument;
            // printToFile is not reset here and keeps any text from earlier runs.
            this.builder = new ReportBuilder(reportDocument);

            //Arrange the layout style of report
            this.builder.StartLinearLayout(Direction.Vertical);
            // Header: a fixed tool title on the left, empty centre, and DateTime.Now formatted
            // with the current culture on the right; the string is taken once here, so every page
            // shows when MakeDocument ran.
            this.builder.AddPageHeader("OFS Configuration tool v 3.40 ", "", DateTime.Now.ToString());

            //Add "Ligne" befor "headeline"
            this.builder.AddPageHeaderLine();
            // Footer: a fixed notice on the left, empty centre, and a right-hand text containing
            // %p, passed unchanged to the library.
            this.builder.AddPageFooter("Copyright (c) 2006-2012 Contoso Industrial Systems", "", "Page %p");
            //Add "Ligne" after "footer"
            this.builder.AddPageFooterLine();

            // The logo goes into the PageHeader section rather than the body flow, aligned right,
            // limited to a small maximum height and with a negative top margin that moves it
            // upward from its default place.
            SectionImage image = new SectionImage(resService.GetBitmap("Printing.Logo"));
            image.MaxHeight = 0.03f;
            image.MarginTop = -0.6f;
            image.HorizontalAlignment = HorizontalAlignment.Right;
            this.builder.PageHeader.AddSection(image);

            //------------------Adding the contents---------------------//

            //Change the info in different format, print the data to the document
            //Print to file
            AddText(newLine, TextStyle.Heading1);
            // Every section follows the same pattern: spacer, full-width gray header bar, spacer,
            // then the entries; the header text also goes into the text copy as a plain line.
            AddTextHeader(resService.GetString("Display.ConfiguredAliases"), textHeading);
            AddText(newLine, TextStyle.Heading1);
            // The alias list caption goes through the two-argument AddText with textHeading, so it
            // prints as bold text on gray without the full-width bar.
            AddText(resService.GetString("Display.Listofaliases"), textHeading);
            AddText(newLine, TextStyle.Heading1);
            // The count is Devices.Count joined to the label by string concatenation; with three
            // aliases the line is the tab, the localized label, another tab and 3.
            AddText(ReportMaker.tab + this.resService.GetString("Display.Numberofaliases") + tab + this.configServices.Devices.Count, boldText);


            // Devices print in the collection's enumeration order; an empty collection leaves only
            // the count line, showing 0, before the template section.
            foreach (DeviceInfo deviceInfo in this.configServices.Devices)
            {
                // CellContext.Instance is fetched inside the loop each time; GetContext returns
                // this device's cells, and their order decides the order in which its properties
                // are printed, not the order of the cases below.
                CellContext cellContext = CellContext.Instance;
                CellCollection cells = cellContext.GetContext(deviceInfo);

                // A spacer separates consecutive devices in both the report and the text copy.
                AddText(newLine, TextStyle.Normal);


                //-------Search cells & add to the printing content----//

                for (int i = 0; i < cells.Count; i++)
                {
                    Cell cell = cells[i];
                    // Each cell's RowIndex is read as a DeviceProperty; a property without a case
                    // below adds nothing, and so does an enum value that a nested switch does not
                    // list.
                    DeviceProperty property = cell.RowIndex;
                    switch (property)
                    {
                        // The device name is followed by an extra spacer, setting it apart from
                        // the device's other properties.
                        case DeviceProperty.DeviceName:
                            AddText("        " + resService.GetString("Printing.DeviceName"), deviceInfo.DeviceName, string.Empty, boldText);
                            AddText(newLine, TextStyle.Normal);
                            break;
                        case DeviceProperty.DeviceAddress:
                            AddText("        " + this.resService.GetString("Printing.DeviceAddress"), deviceInfo.DeviceAddress, "", boldText);
                            break;
                        case DeviceProperty.SymbolTablePath:
                            AddText("        " + this.resService.GetString("Printing.SymbolTablePath"), deviceInfo.GenericDeviceInfo.SymbolTablePath, "", boldText);
                            break;
                        case DeviceProperty.DbAccess:
                            // DbAccess is shown through a display key chosen by value; passing the
                            // enum to GetString would instead print its member name.
                            switch (deviceInfo.GenericDeviceInfo.DbAccess)
                            {
                                case DatabaseAccess.Local:
                                    AddText("        " + resService.GetString("Printing.DbAccess"), resService.GetString("Display.Local"), "", boldText);
                                    break;
                                case DatabaseAccess.Remote:
                                    AddText("        " + resService.GetString("Printing.DbAccess"), resService.GetString("Display.Remote"), "", boldText);
                                    break;
                            }
                            break;
                        case DeviceProperty.MachineName:
                            AddText("        " + this.resService.GetString("Printing.MachineName"), deviceInfo.GenericDeviceInfo.MachineName, "", boldText);
                            break;
                        case DeviceProperty.PreLoad:
                            // Each of the three PreLoad values maps to its own display key; any
                            // other value prints no line.
                            switch (deviceInfo.GenericDeviceInfo.PreLoad)
                            {
                                case PreLoad.NoPreLoad:
                                    AddText("        " + this.resService.GetString("Printing.PreLoad"), resService.GetString("Display.NoPreLoad"), "", boldText);
                                    break;
                                case PreLoad.SymbolTable:
                                    AddText("        " + this.resService.GetString("Printing.PreLoad"), resService.GetString("Display.SymbolTable"), "", boldText);
                                    break;
                                case PreLoad.Device:
                                    AddText("        " + this.resService.GetString("Printing.PreLoad"), resService.GetString("Display.Device"), "", boldText);
                                    break;
                            }
                            break;
                        case DeviceProperty.DynamicConsistency:
                            // Boolean properties such as this go through GetString and print the
                            // Activated or Deactivated text.
                            AddText("        " + this.resService.GetString("Printing.DynamicConsistency"), deviceInfo.GenericDeviceInfo.DynamicConsistency, "", boldText);
                            break;
                        case DeviceProperty.ConsistencyLevel:
                            // Only Debug and Strict are mapped; another ConsistencyLevel value
                            // prints no line.
                            switch (deviceInfo.GenericDeviceInfo.ConsistencyLevel)
                            {
                                case ConsistencyLevel.Debug:
                                    AddText("        " + this.resService.GetString("Printing.ConsistencyLevel"), resService.GetString("Display.Debug"), "", boldText);
                                    break;
                                case ConsistencyLevel.Strict:
                                    AddText("        " + this.resService.GetString("Printing.ConsistencyLevel"), resService.GetString("Display.Strict"), "", boldText);
                                    break;
                            }
                            break;
                        case DeviceProperty.Comment:
                            AddText("        " + this.resService.GetString("Printing.Comment"), deviceInfo.GenericDeviceInfo.Comment, "", boldText);
                            break;
                        case DeviceProperty.TCPIPDriverAddress:
                            // Driver-related properties print only when the device has a driver
                            // object; without one, the TCP/IP address, driver name, selected PLC,
                            // minimum profile and swap lines are all left out.
                            if (deviceInfo.CommunicationInfo.Driver != null)
                            {
                                AddText("        " + this.resService.GetString("Printing.TCPIPAddress"), deviceInfo.CommunicationInfo.Driver.IPaddressString, "", boldText);
                            }
                            break;
                        case DeviceProperty.DrvNameMenu:
                            if (deviceInfo.CommunicationInfo.Driver != null)
                            {
                                AddText("        " + this.resService.GetString("Printing.DriverName"), deviceInfo.CommunicationInfo.Driver.SelectedAddress, "", boldText);
                            }
                            break;
                        case DeviceProperty.SelPlcMenu:
                            if (deviceInfo.CommunicationInfo.Driver != null)
                            {
                                AddText("        " + this.resService.GetString("Printing.SelectedPLC"), deviceInfo.CommunicationInfo.Driver.PlcOption, "", boldText);
                            }
                            break;
                        case DeviceProperty.MinConfigMenu:
                            if (deviceInfo.CommunicationInfo.Driver != null)
                            {
                                AddText("        " + this.resService.GetString("Printing.MinimumComm"), deviceInfo.CommunicationInfo.Driver.MinimumCommunicationProfile, "", boldText);
                            }
                            break;
                        case DeviceProperty.SwapCheck:
                            if (deviceInfo.CommunicationInfo.Driver != null)
                            {
                                AddText("        " + this.resService.GetString("Printing.Swap32bitValues"), deviceInfo.CommunicationInfo.Driver.Swap32bitValues, "", boldText);
                            }
                            break;
                        case DeviceProperty.ServiceSupportCheck:
                            // Push-data and timestamped properties are read directly from
                            // CommunicationInfo without a null check on those sub-objects.
                            AddText("        " + this.resService.GetString("Printing.ServiceSupport"), deviceInfo.CommunicationInfo.PushData.ServiceSupport, "", boldText);
                            break;
                        case DeviceProperty.PushDataInitialValueMenu:
                            switch (deviceInfo.CommunicationInfo.PushData.InitialValue)
                            {
                                case PushDataInitialValue.None:
                                    AddText("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.NotActivated"), "", boldText);
                                    break;
                                case PushDataInitialValue.Zero:
                                    AddText("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.Zero"), "", boldText);
                                    break;
                                case PushDataInitialValue.ReadFromDevice:
                                    AddText("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.ReadFromDevice"), "", boldText);
                                    break;
                            }
                            break;
                        case DeviceProperty.BaseAddressTextBox:
                            // The base address cell also prints the push-data Size, so Size
                            // appears right after the base address.
                            AddText("        " + this.resService.GetString("Printing.BaseAddress"), deviceInfo.CommunicationInfo.PushData.BaseAddress, "", boldText);
                            AddText("        " + this.resService.GetString("Printing.Size"), deviceInfo.CommunicationInfo.PushData.Size, "", boldText);
                            break;
                        case DeviceProperty.StampOptionMenu:
                            AddText("        " + this.resService.GetString("Printing.StampOption"), deviceInfo.CommunicationInfo.PushData.StampOption, "", boldText);
                            break;
                        case DeviceProperty.QualityCheckRateTextBox:
                            // The append argument supplies the unit after the value: a rate of 5
                            // prints as "5 s", and the polling rates and timeouts below end in "
                            // ms".
                            AddText("        " + this.resService.GetString("Printing.QualityCheckRate"), deviceInfo.CommunicationInfo.PushData.QualityCheckRate, " s", boldText);
                            break;
                        case DeviceProperty.TEServiceSupportCheck:
                            AddText("        " + this.resService.GetString("Printing.EventServiceSupport"), deviceInfo.CommunicationInfo.TimeStamped.ServiceSupport, "", boldText);
                            break;
                        case DeviceProperty.TEPendingMaximumTextBox:
                            AddText("        " + this.resService.GetString("Printing.PLCEventMaxPending"), deviceInfo.CommunicationInfo.TimeStamped.PLCEventMaxPending, "", boldText);
                            break;
                        case DeviceProperty.TEPollingRateTextBox:
                            AddText("        " + this.resService.GetString("Printing.PLCEventPollingRate"), deviceInfo.CommunicationInfo.TimeStamped.PollingRate, " ms", boldText);
                            break;
                        case DeviceProperty.TECraPollingRateTextBox:
                            AddText("        " + this.resService.GetString("Printing.BMXCRAEventPollingRate"), deviceInfo.CommunicationInfo.TimeStamped.BMXCRAPollingrate, " ms", boldText);
                            break;
                        case DeviceProperty.TErtPollingRateTextBox:
                            AddText("        " + this.resService.GetString("Printing.BMXERTEventPollingRate"), deviceInfo.CommunicationInfo.TimeStamped.BMXERTPollingrate, " ms", boldText);
                            break;
                        case DeviceProperty.DeviceTimeOut:
                            AddText("        " + this.resService.GetString("Printing.DeviceTimeOut"), deviceInfo.CommunicationInfo.Adjustment.DeviceTimeout, " ms", boldText);
                            break;
                        case DeviceProperty.FrameTimeOut:
                            AddText("        " + this.resService.GetString("Printing.FrameTimeOut"), deviceInfo.CommunicationInfo.Adjustment.FrameTimeout, " ms", boldText);
                            break;
                        case DeviceProperty.MaxChannelTextBox:
                            AddText("        " + this.resService.GetString("Printing.MaxChannel"), deviceInfo.CommunicationInfo.Adjustment.MaxChannel, "", boldText);
                            break;
                        case DeviceProperty.Simulated:
                            // The Simulated cell prints five generic flags in a fixed order; the
                            // last three take their labels from Display keys rather than Printing
                            // keys.
                            AddText("        " + this.resService.GetString("Printing.Simulated"), deviceInfo.GenericDeviceInfo.Simulated, "", boldText);
                            AddText("        " + this.resService.GetString("Printing.ReadOnly"), deviceInfo.GenericDeviceInfo.ReadOnly, "", boldText);
                            AddText("        " + this.resService.GetString("Display.UsingDataDictionary"), deviceInfo.GenericDeviceInfo.UsingDataDictionary, "", boldText);
                            AddText("        " + this.resService.GetString("Display.NoCommunicationBreak"), deviceInfo.GenericDeviceInfo.NoCommunicationBreak, "", boldText);
                            AddText("        " + this.resService.GetString("Display.NewSymbolDetection"), deviceInfo.GenericDeviceInfo.NewSymbolDetection, "", boldText);
                            break;
                        case DeviceProperty.MaxPending:
                            // string.Empty and "" behave the same as the append argument; both
                            // leave the value with no unit.
                            AddText("        " + this.resService.GetString("Printing.MaxPending"), deviceInfo.CommunicationInfo.Adjustment.MaxPending, string.Empty, boldText);
                            break;
                    }
                }
            }

            //Deafult Devices
            DefaultDevice deviceTemplate = this.configServices.DeviceTemplate;
            {
                //Basic properties

                AddText(newLine, TextStyle.Heading1);
                // The template section prints a fixed list instead of walking cells, so every
                // template property below appears whatever cells exist for devices.
                AddTextHeader(resService.GetString("Display.DefaultDeviceProperties"), textHeading);
                AddText(newLine, TextStyle.Heading1);

                // These enum switches mirror the per-device ones; an unmatched value prints
                // nothing.
                switch (deviceTemplate.Generic.PreLoad)
                {
                    case PreLoad.NoPreLoad:
                        AddText("        " + this.resService.GetString("Printing.PreLoad"), resService.GetString("Display.NoPreLoad"), "", boldText);
                        break;
                    case PreLoad.SymbolTable:
                        AddText("        " + this.resService.GetString("Printing.PreLoad"), resService.GetString("Display.SymbolTable"), "", boldText);
                        break;
                    case PreLoad.Device:
                        AddText("        " + this.resService.GetString("Printing.PreLoad"), resService.GetString("Display.Device"), "", boldText);
                        break;
                }

                AddText("        " + this.resService.GetString("Printing.DynamicConsistency"), deviceTemplate.Generic.DynamicConsistency, "", boldText);

                switch (deviceTemplate.Generic.ConsistencyLevel)
                {
                    case ConsistencyLevel.Debug:
                        AddText("        " + this.resService.GetString("Printing.ConsistencyLevel"), resService.GetString("Display.Debug"), "", boldText);
                        break;
                    case ConsistencyLevel.Strict:
                        AddText("        " + this.resService.GetString("Printing.ConsistencyLevel"), resService.GetString("Display.Strict"), "", boldText);
                        break;
                }

                AddText("        " + this.resService.GetString("Printing.Simulated"), deviceTemplate.Generic.Simulated, "", boldText);
                AddText("        " + this.resService.GetString("Printing.ReadOnly"), deviceTemplate.Generic.ReadOnly, "", boldText);
                // UnlocatedSupport is printed for the template and the dynamic device, but the
                // per-device switch has no case for it.
                AddText("        " + this.resService.GetString("Printing.UnlocatedSupport"), deviceTemplate.Generic.UnlocatedSupport, "", boldText);
                AddText("        " + this.resService.GetString("Printing.ServiceSupport"), deviceTemplate.CommunicationInfo.PushData.ServiceSupport, "", boldText);

                switch (deviceTemplate.CommunicationInfo.PushData.InitialValue)
                {
                    case PushDataInitialValue.None:
                        AddText("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.NotActivated"), "", boldText);
                        break;
                    case PushDataInitialValue.Zero:
                        AddText("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.Zero"), "", boldText);
                        break;
                    case PushDataInitialValue.ReadFromDevice:
                        AddText("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.ReadFromDevice"), "", boldText);
                        break;
                }

                AddText("        " + this.resService.GetString("Printing.BaseAddress"), deviceTemplate.CommunicationInfo.PushData.BaseAddress, "", boldText);
                AddText("        " + this.resService.GetString("Printing.Size"), deviceTemplate.CommunicationInfo.PushData.Size, "", boldText);
                AddText("        " + this.resService.GetString("Printing.StampOption"), deviceTemplate.CommunicationInfo.PushData.StampOption, "", boldText);
                AddText("        " + this.resService.GetString("Printing.QualityCheckRate"), deviceTemplate.CommunicationInfo.PushData.QualityCheckRate, " s", boldText);
                // The template prints MaxChannelDef and MaxPendingDef, members distinct from the
                // per-device MaxChannel and MaxPending.
                AddText("        " + this.resService.GetString("Printing.MaxChannel"), deviceTemplate.CommunicationInfo.Adjustment.MaxChannelDef, "", boldText);
                AddText("        " + this.resService.GetString("Printing.MaxPending"), deviceTemplate.CommunicationInfo.Adjustment.MaxPendingDef, "", boldText);
                AddText("        " + this.resService.GetString("Printing.DeviceTimeOut"), deviceTemplate.CommunicationInfo.Adjustment.DeviceTimeout, " ms", boldText);
                AddText("        " + this.resService.GetString("Printing.FrameTimeOut"), deviceTemplate.CommunicationInfo.Adjustment.FrameTimeout, " ms", boldText);

                //Alias devices templete
                {
                    // The dynamic device gets a shorter list: three generic flags plus the channel
                    // and two timeout values.
                    DefaultDevice dynamicDevice = this.configServices.DynamicDevice;
                    AddText(newLine, TextStyle.Heading1);
                    AddTextHeader(resService.GetString("MainForm.treeViewOptions.DevicesWithoutAlias"), textHeading);
                    AddText(newLine, TextStyle.Heading1);

                    AddText("        " + this.resService.GetString("Printing.Simulated"), dynamicDevice.Generic.Simulated, "", boldText);
                    AddText("        " + this.resService.GetString("Printing.ReadOnly"), dynamicDevice.Generic.ReadOnly, "", boldText);
                    AddText("        " + this.resService.GetString("Printing.UnlocatedSupport"), dynamicDevice.Generic.UnlocatedSupport, "", boldText);
                    AddText("        " + this.resService.GetString("Printing.MaxChannel"), dynamicDevice.CommunicationInfo.Adjustment.MaxChannelDef, "", boldText);
                    AddText("        " + this.resService.GetString("Printing.DeviceTimeOut"), dynamicDevice.CommunicationInfo.Adjustment.DeviceTimeout, " ms", boldText);
                    AddText("        " + this.resService.GetString("Printing.FrameTimeOut"), dynamicDevice.CommunicationInfo.Adjustment.FrameTimeout, " ms", boldText);
                }

                //Deadband service--------//

                AddText(newLine, TextStyle.Heading1);
                AddTextHeader(resService.GetString("MainForm.treeViewOptions.Deadband"), textHeading);
                AddText(newLine, TextStyle.Heading1);
                {
                    DeadbandSettings deadbandsettings = this.configServices.DeadbandSettings;
                    // The printed table is built from the settings' DefaultView, so a sort or row
                    // filter set on that view applies to the report; AddTableToFile is given
                    // dataView.Table, the view's underlying DataTable.
                    DataView dataView = deadbandsettings.DefaultView;
                    // AddTable adds the table as the builder's current section; the boolean is
                    // passed to the library as-is.
                    this.builder.AddTable(dataView, true);
                    // Calling AddTableToFile between AddTable and AddAllColumns leaves the report
                    // unaffected, because it only writes printToFile; AddAllColumns and
                    // CurrentSection below still refer to the table just added.
                    AddTableToFile(dataView.Table, printToFile);
                    // The first argument is 2f here and 4f for the symbol table; the two booleans
                    // are passed through unchanged.
                    this.builder.AddAllColumns(2f, true, true);
                    // Sets the left margin of the current section, which is still the deadband
                    // table.
                    this.builder.CurrentSection.MarginLeft = 0.2f;
                }

                //Diagn; service ------------//

                AddText(newLine, TextStyle.Heading1);
                // The Printing.Diagnostic key serves as the section title, as the label of the
                // diagnostic log flag and, below, as the text for ServerMode.Diagnostic.
                AddTextHeader(resService.GetString("Printing.Diagnostic"), textHeading);
                AddText(newLine, TextStyle.Heading1);
                AddText("        " + this.resService.GetString("Printing.OverWriteLogFile"), configServices.DiagnosticSettings.EnableOverwriteLogFile, "", boldText);
                AddText("        " + this.resService.GetString("Printing.Diagnostic"), configServices.DiagnosticSettings.EnableDiagnosticLog, "", boldText);

                // Log paths print only when the matching log is enabled, so a disabled log shows
                // its flag but no path line.
                if (configServices.DiagnosticSettings.EnableDiagnosticLog)
                {
                    AddText("        " + this.resService.GetString("Printing.DiagnosticPath"), configServices.DiagnosticSettings.DiagnosticLogPath, "", boldText);
                }

                AddText("        " + this.resService.GetString("Printing.SymbolManager"), configServices.DiagnosticSettings.EnableSymbolManager, "", boldText);
                AddText("        " + this.resService.GetString("Printing.Network"), configServices.DiagnosticSettings.EnableNetworkLog, "", boldText);

                if (configServices.DiagnosticSettings.EnableNetworkLog)
                {
                    AddText("        " + this.resService.GetString("Printing.NetworkPath"), configServices.DiagnosticSettings.NetworkLogPath, "", boldText);
                }

                AddText("        " + this.resService.GetString("Printing.QueryGenerator"), configServices.DiagnosticSettings.EnableQueryGenerator, "", boldText);

                // Four ServerMode values are mapped to display texts; any other value prints no
                // line.
                switch (configServices.DiagnosticSettings.ServerMode)
                {
                    case ServerMode.Control:
                        AddText("        " + this.resService.GetString("Printing.ServerMode"), resService.GetString("MainForm.radioBtnControl"), "", boldText);
                        break;
                    case ServerMode.Diagnostic:
                        AddText("        " + this.resService.GetString("Printing.ServerMode"), resService.GetString("Printing.Diagnostic"), "", boldText);
                        break;
                    case ServerMode.Hidden:
                        AddText("        " + this.resService.GetString("Printing.ServerMode"), resService.GetString("MainForm.radioBtnHidden"), "", boldText);
                        break;
                    case ServerMode.VerboseDiagnostic:
                        AddText("        " + this.resService.GetString("Printing.ServerMode"), resService.GetString("MainForm.radioBtnVerbose"), "", boldText);
                        break;
                }

                //Simulation-------------//
                AddText(newLine, TextStyle.Heading1);
                AddTextHeader(resService.GetString("MainForm.treeViewOptions.Simulation"), textHeading);
                AddText(newLine, TextStyle.Heading1);
                {
                    SimulationSettings simulationSettings = this.configServices.SimulationSettings;
                    // SimulatorMode goes through GetString, so a boolean shows Activated or
                    // Deactivated and any other type its ToString text.
                    AddText("        " + this.resService.GetString("Printing.SimulatorMode"), simulationSettings.SimulatorMode, "", boldText);

                    // Only Random and Zero are mapped; any other InitialValue prints nothing.
                    switch (simulationSettings.InitialValue)
                    {
                        case InitialValue.Random:
                            AddText("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("MainForm.radioBtnRandom"), "", boldText);
                            break;
                        case InitialValue.Zero:
                            AddText("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.Zero"), "", boldText);
                            break;
                    }

                    AddText("        " + this.resService.GetString("Printing.MaxValue"), simulationSettings.MaxValue, "", boldText);
                    AddText("        " + this.resService.GetString("Printing.NotificationAdjust"), simulationSettings.NotificationAdjust, "", boldText);
                }

                //Symbol file service----------//

                AddText(newLine, TextStyle.Heading1);
                AddTextHeader(resService.GetString("MainForm.treeViewOptions.Symbols"), textHeading);

                AddText(newLine, TextStyle.Heading1);
                // The row count follows the label text directly and counts every row of the symbol
                // list table.
                AddText("        " + resService.GetString("Display.Numberofext") + configServices.SymbolSettings.SymbolList.Rows.Count, boldText);
                AddText(newLine, TextStyle.Heading1);

                {
                    SymbolList symbolList = this.configServices.SymbolSettings.SymbolList;
                    DataView dataView = symbolList.DefaultView;
                    // Same table sequence as the deadband section: add to the report, copy to the
                    // text, then set columns and margin on the still-current table section.
                    this.builder.AddTable(dataView, true);
                    AddTableToFile(dataView.Table, printToFile);
                    this.builder.AddAllColumns(4f, true, true);
                    this.builder.CurrentSection.MarginLeft = 0.2f;
                }

                //PLC software-----------------//

                {

                    // CheckRate is printed with an " s" unit; the other two PLC settings go
                    // through GetString with no unit.
                    PLCSettings plcSettings = this.configServices.PLCSettings;
                    AddText(newLine, TextStyle.Heading1);
                    AddTextHeader(resService.GetString("MainForm.treeViewOptions.PLCSoftware"), textHeading);
                    AddText(newLine, TextStyle.Heading1);
                    AddText("        " + this.resService.GetString("Printing.CyclicConsistency"), plcSettings.CheckRate, " s", boldText);
                    AddText("        " + this.resService.GetString("Printing.UnityProjectFiles"), plcSettings.AllowMultipleConnections, "", boldText);
                    AddText("        " + this.resService.GetString("Printing.ReloadDataBase"), plcSettings.ReloadDatabase, "", boldText);
                }

                //Communication service--------------//

                AddText(newLine, TextStyle.Heading1);
                AddTextHeader(resService.GetString("MainForm.treeViewOptions.Communication"), textHeading);
                {
                    // The spacer after the header sits inside this block, so the order is still
                    // spacer, header, spacer, entries.
                    CommunicationSettings communicationSettings = this.configServices.CommunicationSettings;

                    AddText(newLine, TextStyle.Heading1);
                    AddText("        " + this.resService.GetString("Printing.SamplingRate"), communicationSettings.SamplingRate, " ms", boldText);

                    // Only BadQuality and RateAdapt are mapped; any other Overrun value prints no
                    // line.
                    switch (communicationSettings.OverrunBehaviour)
                    {
                        case Overrun.BadQuality:
                            AddText("        " + this.resService.GetString("Printing.OverrunBehaviour"), resService.GetString("MainForm.radioBtnBadQlty"), "", boldText);
                            break;
                        case Overrun.RateAdapt:
                            AddText("        " + this.resService.GetString("Printing.OverrunBehaviour"), resService.GetString("MainForm.radioBtnRateAdapt"), "", boldText);
                            break;
                    }

                    AddText("        " + this.resService.GetString("Printing.XwayPushData"), communicationSettings.XwayPushdata, "", boldText);
                    AddText("        " + this.resService.GetString("Printing.MinUpdateRate"), communicationSettings.MinUpdateRate, " ms", boldText);
                    AddText("        " + this.resService.GetString("Printing.QuickItemValidation"), communicationSettings.QuickItemValidation, "", boldText);
                    // Several labels in this group come from MainForm keys instead of Printing
                    // keys; they resolve through the same resource service.
                    AddText("        " + this.resService.GetString("MainForm.checkBoxQuickSetActiveState"), communicationSettings.QuickSetActiveState, "", boldText);
                    AddText("        " + this.resService.GetString("Printing.EnableOPC"), communicationSettings.EnableOPC, "", boldText);
                    AddText("        " + this.resService.GetString("Printing.ChangePlcStatus"), communicationSettings.ChangePlcStatus, "", boldText);
                    AddText("        " + this.resService.GetString("MainForm.checkBoxModbusRTUReconfigDisabled"), communicationSettings.ModbusRTUReconfigDisabled, "", boldText);
                    AddText("        " + this.resService.GetString("MainForm.checkBoxEnableDiscontiMemAccess"), communicationSettings.ModbusBreakOnGap, "", boldText);
                }

                //Options---------//
                AddText(newLine, TextStyle.Heading1);
                AddTextHeader(resService.GetString("MainForm.treeViewOptions.Options"), textHeading);

                AddText(newLine, TextStyle.Heading1);
                {
                    // The timeout and wait values carry an " s" unit; the rest print as GetString
                    // returns them.
                    ServerSettings serverSettings = this.configServices.ServerSettings;
                    AddText("        " + this.resService.GetString("Printing.DcomSecurity"), serverSettings.DcomSecurity, "", boldText);
                    AddText("        " + this.resService.GetString("Printing.DnsScanning"), serverSettings.DnsScanning, "", boldText);
                    AddText("        " + this.resService.GetString("MainForm.labelProcessorAffinity"), serverSettings.ProcessorAffinity, "", boldText);
                    AddText("        " + this.resService.GetString("Printing.ClientAlivetimeout"), serverSettings.KeepAlivetimeout, " s", boldText);
                    AddText("        " + this.resService.GetString("Printing.BatchFilePath"), serverSettings.BatchFilePath, "", boldText);
                    AddText("        " + this.resService.GetString("Printing.WaitAfterShutdown"), serverSettings.WaitAfterShutdown, " s", boldText);
                }

                // Closes the vertical layout opened at the start; every layered layout and box
                // started by the Add methods has already been closed by then.
                this.builder.FinishLinearLayout();
            }
        }

        #region Supplementary library to fix usage for MakeDocument-function
        /// <summary>
        /// function AddText is used to add the text string and its style
        /// </summary>
        /// <param name="prepend"></param>
        /// <param name="ob"></param>
        /// <param name="append"></param>
        /// <param name="textStyle">Style of words.
        ///                         Such as Bold,Italic,underline.
        ///                         Different style has different format.
        /// </param>
        public SectionText AddTextFile(string prepend, object ob, string append, TextStyle textStyle)
        {
            // Same structure as the four-argument AddText, but the value text starts with "  =  "
            // instead of the wide space run and tab. Example: label "Timeout", value 500 and
            // append " ms" give the text-copy line "Timeout  =  500 ms" after the prepend's eight
            // spaces.
            string text = "  =  " + this.GetString(ob) + append;
            if (text != "")
            {
                // This compact line form is what MakeDocumentFile writes for every label/value
                // pair.
                printToFile += newLine + prepend + text;
            }

            // The printed report gets the same layered label and boxed value as AddText, with the
            // shorter separator shown in the value box.
            this.builder.StartLayeredLayout(true, false);
            this.builder.AddText(prepend, textStyle);
            SectionBox box = this.builder.StartBox();
            box.MarginLeft = 2.5f;
            // As in AddText, the value section is returned, not the label.
            SectionText sectionText = this.builder.AddText(text, textStyle);
            this.builder.FinishBox();

            this.builder.FinishLayeredLayout();
            // Report-only spacer after each pair; the text copy gets no blank line here.
            this.builder.AddText("");
            return sectionText;
        }
        #endregion

        /// <summary>
        /// MakeDocument is only for making the Configuration Tool file
        ///  and do not create the XML files for some reason.
        ///  Similar function to MakeDocument 
        /// </summary>
        /// <param name="reportDocument"></param>
        /// 
        public void MakeDocumentFile(ReportDocument reportDocument)
        {
            //Reset the style of fonts
            TextStyle.ResetStyles();

            // Builds the same sections in the same order as MakeDocument; only the alias count
            // separator and the use of AddTextFile for label/value lines differ, while headers,
            // spacers and tables still go through AddText, AddTextHeader and AddTableToFile. A
            // change to one section has to be repeated in the other method for the two outputs to
            // stay alike.
            this.builder = new ReportBuilder(reportDocument);

            //Arrange the layout style of report
            this.builder.StartLinearLayout(Direction.Vertical);
            // Same header as MakeDocument, with the time taken once at this call.
            this.builder.AddPageHeader("OFS Configuration tool v 3.40 ", "", DateTime.Now.ToString());

            //Add "Ligne" befor "headeline"
            this.builder.AddPageHeaderLine();
            // Same footer text and %p page text as MakeDocument.
            this.builder.AddPageFooter("Copyright (c) 2006-2012 Contoso Industrial Systems", "", "Page %p");
            //Add "Ligne" after "footer"
            this.builder.AddPageFooterLine();

            // Same logo placement as MakeDocument: in the page header, aligned right, small
            // maximum height, negative top margin.
            SectionImage image = new SectionImage(resService.GetBitmap("Printing.Logo"));
            image.MaxHeight = 0.03f;
            image.MarginTop = -0.6f;
            image.HorizontalAlignment = HorizontalAlignment.Right;
            this.builder.PageHeader.AddSection(image);

            //------------------Adding the contents---------------------//

            //Change the info in different format, print the data to the document
            //Print to file
            AddText(newLine, TextStyle.Heading1);
            // Alias section header followed by spacer, caption and count, as in MakeDocument.
            AddTextHeader(resService.GetString("Display.ConfiguredAliases"), textHeading);
            AddText(newLine, TextStyle.Heading1);
            AddText(resService.GetString("Display.Listofaliases"), textHeading);
            AddText(newLine, TextStyle.Heading1);
            // Here a single space separates the label from the count, so with three aliases the
            // line reads tab, label, a space and 3.
            AddText(ReportMaker.tab + this.resService.GetString("Display.Numberofaliases") + " " + this.configServices.Devices.Count, boldText);


            // Devices print in the collection's enumeration order; with none, only the count line
            // of 0 comes before the template section.
            foreach (DeviceInfo deviceInfo in this.configServices.Devices)
            {
                CellContext cellContext = CellContext.Instance;
                // The cell collection for this device decides which properties print and in what
                // order.
                CellCollection cells = cellContext.GetContext(deviceInfo);

                AddText(newLine, TextStyle.Normal);


                //-------Search cells & add to the printing content----//

                for (int i = 0; i < cells.Count; i++)
                {
                    Cell cell = cells[i];
                    DeviceProperty property = cell.RowIndex;
                    // The same DeviceProperty cases as MakeDocument; unlisted properties and
                    // unmapped enum values add nothing.
                    switch (property)
                    {
                        case DeviceProperty.DeviceName:
                            // The device name is followed by an extra spacer, written through
                            // AddText since spacers carry no value.
                            AddTextFile("        " + resService.GetString("Printing.DeviceName"), deviceInfo.DeviceName, string.Empty, boldText);
                            AddText(newLine, TextStyle.Normal);
                            break;
                        case DeviceProperty.DeviceAddress:
                            AddTextFile("        " + this.resService.GetString("Printing.DeviceAddress"), deviceInfo.DeviceAddress, "", boldText);
                            break;
                        case DeviceProperty.SymbolTablePath:
                            AddTextFile("        " + this.resService.GetString("Printing.SymbolTablePath"), deviceInfo.GenericDeviceInfo.SymbolTablePath, "", boldText);
                            break;
                        case DeviceProperty.DbAccess:
                            // DbAccess maps Local and Remote to display keys; another value prints
                            // no line.
                            switch (deviceInfo.GenericDeviceInfo.DbAccess)
                            {
                                case DatabaseAccess.Local:
                                    AddTextFile("        " + resService.GetString("Printing.DbAccess"), resService.GetString("Display.Local"), "", boldText);
                                    break;
                                case DatabaseAccess.Remote:
                                    AddTextFile("        " + resService.GetString("Printing.DbAccess"), resService.GetString("Display.Remote"), "", boldText);
                                    break;
                            }
                            break;
                        case DeviceProperty.MachineName:
                            AddTextFile("        " + this.resService.GetString("Printing.MachineName"), deviceInfo.GenericDeviceInfo.MachineName, "", boldText);
                            break;
                        case DeviceProperty.PreLoad:
                            switch (deviceInfo.GenericDeviceInfo.PreLoad)
                            {
                                case PreLoad.NoPreLoad:
                                    AddTextFile("        " + this.resService.GetString("Printing.PreLoad"), resService.GetString("Display.NoPreLoad"), "", boldText);
                                    break;
                                case PreLoad.SymbolTable:
                                    AddTextFile("        " + this.resService.GetString("Printing.PreLoad"), resService.GetString("Display.SymbolTable"), "", boldText);
                                    break;
                                case PreLoad.Device:
                                    AddTextFile("        " + this.resService.GetString("Printing.PreLoad"), resService.GetString("Display.Device"), "", boldText);
                                    break;
                            }
                            break;
                        case DeviceProperty.DynamicConsistency:
                            AddTextFile("        " + this.resService.GetString("Printing.DynamicConsistency"), deviceInfo.GenericDeviceInfo.DynamicConsistency, "", boldText);
                            break;
                        case DeviceProperty.ConsistencyLevel:
                            switch (deviceInfo.GenericDeviceInfo.ConsistencyLevel)
                            {
                                case ConsistencyLevel.Debug:
                                    AddTextFile("        " + this.resService.GetString("Printing.ConsistencyLevel"), resService.GetString("Display.Debug"), "", boldText);
                                    break;
                                case ConsistencyLevel.Strict:
                                    AddTextFile("        " + this.resService.GetString("Printing.ConsistencyLevel"), resService.GetString("Display.Strict"), "", boldText);
                                    break;
                            }
                            break;
                        case DeviceProperty.Comment:
                            AddTextFile("        " + this.resService.GetString("Printing.Comment"), deviceInfo.GenericDeviceInfo.Comment, "", boldText);
                            break;
                        case DeviceProperty.TCPIPDriverAddress:
                            // As in MakeDocument, the driver lines are skipped when the device has
                            // no driver object.
                            if (deviceInfo.CommunicationInfo.Driver != null)
                            {
                                AddTextFile("        " + this.resService.GetString("Printing.TCPIPAddress"), deviceInfo.CommunicationInfo.Driver.IPaddressString, "", boldText);
                            }
                            break;
                        case DeviceProperty.DrvNameMenu:
                            if (deviceInfo.CommunicationInfo.Driver != null)
                            {
                                AddTextFile("        " + this.resService.GetString("Printing.DriverName"), deviceInfo.CommunicationInfo.Driver.SelectedAddress, "", boldText);
                            }
                            break;
                        case DeviceProperty.SelPlcMenu:
                            if (deviceInfo.CommunicationInfo.Driver != null)
                            {
                                AddTextFile("        " + this.resService.GetString("Printing.SelectedPLC"), deviceInfo.CommunicationInfo.Driver.PlcOption, "", boldText);
                            }
                            break;
                        case DeviceProperty.MinConfigMenu:
                            if (deviceInfo.CommunicationInfo.Driver != null)
                            {
                                AddTextFile("        " + this.resService.GetString("Printing.MinimumComm"), deviceInfo.CommunicationInfo.Driver.MinimumCommunicationProfile, "", boldText);
                            }
                            break;
                        case DeviceProperty.SwapCheck:
                            if (deviceInfo.CommunicationInfo.Driver != null)
                            {
                                AddTextFile("        " + this.resService.GetString("Printing.Swap32bitValues"), deviceInfo.CommunicationInfo.Driver.Swap32bitValues, "", boldText);
                            }
                            break;
                        case DeviceProperty.ServiceSupportCheck:
                            AddTextFile("        " + this.resService.GetString("Printing.ServiceSupport"), deviceInfo.CommunicationInfo.PushData.ServiceSupport, "", boldText);
                            break;
                        case DeviceProperty.PushDataInitialValueMenu:
                            switch (deviceInfo.CommunicationInfo.PushData.InitialValue)
                            {
                                case PushDataInitialValue.None:
                                    AddTextFile("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.NotActivated"), "", boldText);
                                    break;
                                case PushDataInitialValue.Zero:
                                    AddTextFile("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.Zero"), "", boldText);
                                    break;
                                case PushDataInitialValue.ReadFromDevice:
                                    AddTextFile("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.ReadFromDevice"), "", boldText);
                                    break;
                            }
                            break;
                        case DeviceProperty.BaseAddressTextBox:
                            // Base address and Size print together from one cell.
                            AddTextFile("        " + this.resService.GetString("Printing.BaseAddress"), deviceInfo.CommunicationInfo.PushData.BaseAddress, "", boldText);
                            AddTextFile("        " + this.resService.GetString("Printing.Size"), deviceInfo.CommunicationInfo.PushData.Size, "", boldText);
                            break;
                        case DeviceProperty.StampOptionMenu:
                            AddTextFile("        " + this.resService.GetString("Printing.StampOption"), deviceInfo.CommunicationInfo.PushData.StampOption, "", boldText);
                            break;
                        case DeviceProperty.QualityCheckRateTextBox:
                            AddTextFile("        " + this.resService.GetString("Printing.QualityCheckRate"), deviceInfo.CommunicationInfo.PushData.QualityCheckRate, " s", boldText);
                            break;
                        case DeviceProperty.TEServiceSupportCheck:
                            AddTextFile("        " + this.resService.GetString("Printing.EventServiceSupport"), deviceInfo.CommunicationInfo.TimeStamped.ServiceSupport, "", boldText);
                            break;
                        case DeviceProperty.TEPendingMaximumTextBox:
                            AddTextFile("        " + this.resService.GetString("Printing.PLCEventMaxPending"), deviceInfo.CommunicationInfo.TimeStamped.PLCEventMaxPending, "", boldText);
                            break;
                        case DeviceProperty.TEPollingRateTextBox:
                            AddTextFile("        " + this.resService.GetString("Printing.PLCEventPollingRate"), deviceInfo.CommunicationInfo.TimeStamped.PollingRate, " ms", boldText);
                            break;
                        case DeviceProperty.TECraPollingRateTextBox:
                            AddTextFile("        " + this.resService.GetString("Printing.BMXCRAEventPollingRate"), deviceInfo.CommunicationInfo.TimeStamped.BMXCRAPollingrate, " ms", boldText);
                            break;
                        case DeviceProperty.TErtPollingRateTextBox:
                            AddTextFile("        " + this.resService.GetString("Printing.BMXERTEventPollingRate"), deviceInfo.CommunicationInfo.TimeStamped.BMXERTPollingrate, " ms", boldText);
                            break;
                        case DeviceProperty.DeviceTimeOut:
                            AddTextFile("        " + this.resService.GetString("Printing.DeviceTimeOut"), deviceInfo.CommunicationInfo.Adjustment.DeviceTimeout, " ms", boldText);
                            break;
                        case DeviceProperty.FrameTimeOut:
                            AddTextFile("        " + this.resService.GetString("Printing.FrameTimeOut"), deviceInfo.CommunicationInfo.Adjustment.FrameTimeout, " ms", boldText);
                            break;
                        case DeviceProperty.MaxChannelTextBox:
                            AddTextFile("        " + this.resService.GetString("Printing.MaxChannel"), deviceInfo.CommunicationInfo.Adjustment.MaxChannel, "", boldText);
                            break;
                        case DeviceProperty.Simulated:
                            // Five generic flags printed from the Simulated cell, in a fixed
                            // order.
                            AddTextFile("        " + this.resService.GetString("Printing.Simulated"), deviceInfo.GenericDeviceInfo.Simulated, "", boldText);
                            AddTextFile("        " + this.resService.GetString("Printing.ReadOnly"), deviceInfo.GenericDeviceInfo.ReadOnly, "", boldText);
                            AddTextFile("        " + this.resService.GetString("Display.UsingDataDictionary"), deviceInfo.GenericDeviceInfo.UsingDataDictionary, "", boldText);
                            AddTextFile("        " + this.resService.GetString("Display.NoCommunicationBreak"), deviceInfo.GenericDeviceInfo.NoCommunicationBreak, "", boldText);
                            AddTextFile("        " + this.resService.GetString("Display.NewSymbolDetection"), deviceInfo.GenericDeviceInfo.NewSymbolDetection, "", boldText);
                            break;
                        case DeviceProperty.MaxPending:
                            AddTextFile("        " + this.resService.GetString("Printing.MaxPending"), deviceInfo.CommunicationInfo.Adjustment.MaxPending, string.Empty, boldText);
                            break;
                    }
                }
            }

            //Deafult Devices
            DefaultDevice deviceTemplate = this.configServices.DeviceTemplate;
            {
                //Basic properties

                AddText(newLine, TextStyle.Heading1);
                AddTextHeader(resService.GetString("Display.DefaultDeviceProperties"), textHeading);
                AddText(newLine, TextStyle.Heading1);

                // Template section: a fixed list, independent of any device cells.
                switch (deviceTemplate.Generic.PreLoad)
                {
                    case PreLoad.NoPreLoad:
                        AddTextFile("        " + this.resService.GetString("Printing.PreLoad"), resService.GetString("Display.NoPreLoad"), "", boldText);
                        break;
                    case PreLoad.SymbolTable:
                        AddTextFile("        " + this.resService.GetString("Printing.PreLoad"), resService.GetString("Display.SymbolTable"), "", boldText);
                        break;
                    case PreLoad.Device:
                        AddTextFile("        " + this.resService.GetString("Printing.PreLoad"), resService.GetString("Display.Device"), "", boldText);
                        break;
                }

                AddTextFile("        " + this.resService.GetString("Printing.DynamicConsistency"), deviceTemplate.Generic.DynamicConsistency, "", boldText);

                switch (deviceTemplate.Generic.ConsistencyLevel)
                {
                    case ConsistencyLevel.Debug:
                        AddTextFile("        " + this.resService.GetString("Printing.ConsistencyLevel"), resService.GetString("Display.Debug"), "", boldText);
                        break;
                    case ConsistencyLevel.Strict:
                        AddTextFile("        " + this.resService.GetString("Printing.ConsistencyLevel"), resService.GetString("Display.Strict"), "", boldText);
                        break;
                }

                AddTextFile("        " + this.resService.GetString("Printing.Simulated"), deviceTemplate.Generic.Simulated, "", boldText);
                AddTextFile("        " + this.resService.GetString("Printing.ReadOnly"), deviceTemplate.Generic.ReadOnly, "", boldText);
                AddTextFile("        " + this.resService.GetString("Printing.UnlocatedSupport"), deviceTemplate.Generic.UnlocatedSupport, "", boldText);
                AddTextFile("        " + this.resService.GetString("Printing.ServiceSupport"), deviceTemplate.CommunicationInfo.PushData.ServiceSupport, "", boldText);

                switch (deviceTemplate.CommunicationInfo.PushData.InitialValue)
                {
                    case PushDataInitialValue.None:
                        AddTextFile("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.NotActivated"), "", boldText);
                        break;
                    case PushDataInitialValue.Zero:
                        AddTextFile("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.Zero"), "", boldText);
                        break;
                    case PushDataInitialValue.ReadFromDevice:
                        AddTextFile("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.ReadFromDevice"), "", boldText);
                        break;
                }

                AddTextFile("        " + this.resService.GetString("Printing.BaseAddress"), deviceTemplate.CommunicationInfo.PushData.BaseAddress, "", boldText);
                AddTextFile("        " + this.resService.GetString("Printing.Size"), deviceTemplate.CommunicationInfo.PushData.Size, "", boldText);
                AddTextFile("        " + this.resService.GetString("Printing.StampOption"), deviceTemplate.CommunicationInfo.PushData.StampOption, "", boldText);
                AddTextFile("        " + this.resService.GetString("Printing.QualityCheckRate"), deviceTemplate.CommunicationInfo.PushData.QualityCheckRate, " s", boldText);
                // MaxChannelDef and MaxPendingDef are the template members, separate from the
                // per-device values.
                AddTextFile("        " + this.resService.GetString("Printing.MaxChannel"), deviceTemplate.CommunicationInfo.Adjustment.MaxChannelDef, "", boldText);
                AddTextFile("        " + this.resService.GetString("Printing.MaxPending"), deviceTemplate.CommunicationInfo.Adjustment.MaxPendingDef, "", boldText);
                AddTextFile("        " + this.resService.GetString("Printing.DeviceTimeOut"), deviceTemplate.CommunicationInfo.Adjustment.DeviceTimeout, " ms", boldText);
                AddTextFile("        " + this.resService.GetString("Printing.FrameTimeOut"), deviceTemplate.CommunicationInfo.Adjustment.FrameTimeout, " ms", boldText);

                //Alias devices templete
                {
                    // The dynamic device gets the same shorter list as in MakeDocument.
                    DefaultDevice dynamicDevice = this.configServices.DynamicDevice;

                    AddText(newLine, TextStyle.Heading1);
                    AddTextHeader(resService.GetString("MainForm.treeViewOptions.DevicesWithoutAlias"), textHeading);
                    AddText(newLine, TextStyle.Heading1);

                    AddTextFile("        " + this.resService.GetString("Printing.Simulated"), dynamicDevice.Generic.Simulated, "", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.ReadOnly"), dynamicDevice.Generic.ReadOnly, "", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.UnlocatedSupport"), dynamicDevice.Generic.UnlocatedSupport, "", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.MaxChannel"), dynamicDevice.CommunicationInfo.Adjustment.MaxChannelDef, "", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.DeviceTimeOut"), dynamicDevice.CommunicationInfo.Adjustment.DeviceTimeout, " ms", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.FrameTimeOut"), dynamicDevice.CommunicationInfo.Adjustment.FrameTimeout, " ms", boldText);
                }

                //Deadband service--------//

                AddText(newLine, TextStyle.Heading1);
                AddTextHeader(resService.GetString("MainForm.treeViewOptions.Deadband"), textHeading);
                AddText(newLine, TextStyle.Heading1);
                {
                    DeadbandSettings deadbandsettings = this.configServices.DeadbandSettings;
                    // The report table comes from DefaultView and the text copy from its
                    // underlying table, as in MakeDocument.
                    DataView dataView = deadbandsettings.DefaultView;
                    this.builder.AddTable(dataView, true);
                    // Kept between AddTable and AddAllColumns; it writes only printToFile, so the
                    // current section stays the table.
                    AddTableToFile(dataView.Table, printToFile);
                    this.builder.AddAllColumns(2f, true, true);
                    this.builder.CurrentSection.MarginLeft = 0.2f;
                }

                //Diagnostic; service ------------//

                AddText(newLine, TextStyle.Heading1);
                AddTextHeader(resService.GetString("Printing.Diagnostic"), textHeading);
                AddText(newLine, TextStyle.Heading1);
                AddTextFile("        " + this.resService.GetString("Printing.OverWriteLogFile"), configServices.DiagnosticSettings.EnableOverwriteLogFile, "", boldText);
                AddTextFile("        " + this.resService.GetString("Printing.Diagnostic"), configServices.DiagnosticSettings.EnableDiagnosticLog, "", boldText);

                // Path lines appear only when their log is enabled.
                if (configServices.DiagnosticSettings.EnableDiagnosticLog)
                {
                    AddTextFile("        " + this.resService.GetString("Printing.DiagnosticPath"), configServices.DiagnosticSettings.DiagnosticLogPath, "", boldText);
                }

                AddTextFile("        " + this.resService.GetString("Printing.SymbolManager"), configServices.DiagnosticSettings.EnableSymbolManager, "", boldText);
                AddTextFile("        " + this.resService.GetString("Printing.Network"), configServices.DiagnosticSettings.EnableNetworkLog, "", boldText);

                if (configServices.DiagnosticSettings.EnableNetworkLog)
                {
                    AddTextFile("        " + this.resService.GetString("Printing.NetworkPath"), configServices.DiagnosticSettings.NetworkLogPath, "", boldText);
                }

                AddTextFile("        " + this.resService.GetString("Printing.QueryGenerator"), configServices.DiagnosticSettings.EnableQueryGenerator, "", boldText);

                // Four ServerMode values are mapped; any other value prints nothing.
                switch (configServices.DiagnosticSettings.ServerMode)
                {
                    case ServerMode.Control:
                        AddTextFile("        " + this.resService.GetString("Printing.ServerMode"), resService.GetString("MainForm.radioBtnControl"), "", boldText);
                        break;
                    case ServerMode.Diagnostic:
                        AddTextFile("        " + this.resService.GetString("Printing.ServerMode"), resService.GetString("Printing.Diagnostic"), "", boldText);
                        break;
                    case ServerMode.Hidden:
                        AddTextFile("        " + this.resService.GetString("Printing.ServerMode"), resService.GetString("MainForm.radioBtnHidden"), "", boldText);
                        break;
                    case ServerMode.VerboseDiagnostic:
                        AddTextFile("        " + this.resService.GetString("Printing.ServerMode"), resService.GetString("MainForm.radioBtnVerbose"), "", boldText);
                        break;
                }

                //Simulation-------------//
                AddText(newLine, TextStyle.Heading1);
                AddTextHeader(resService.GetString("MainForm.treeViewOptions.Simulation"), textHeading);
                AddText(newLine, TextStyle.Heading1);
                {
                    SimulationSettings simulationSettings = this.configServices.SimulationSettings;
                    AddTextFile("        " + this.resService.GetString("Printing.SimulatorMode"), simulationSettings.SimulatorMode, "", boldText);

                    // Only Random and Zero are mapped for the simulation initial value.
                    switch (simulationSettings.InitialValue)
                    {
                        case InitialValue.Random:
                            AddTextFile("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("MainForm.radioBtnRandom"), "", boldText);
                            break;
                        case InitialValue.Zero:
                            AddTextFile("        " + this.resService.GetString("Printing.InitialValue"), resService.GetString("Display.Zero"), "", boldText);
                            break;
                    }

                    AddTextFile("        " + this.resService.GetString("Printing.MaxValue"), simulationSettings.MaxValue, "", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.NotificationAdjust"), simulationSettings.NotificationAdjust, "", boldText);
                }

                //Symbol file service----------//

                AddText(newLine, TextStyle.Heading1);
                AddTextHeader(resService.GetString("MainForm.treeViewOptions.Symbols"), textHeading);

                AddText(newLine, TextStyle.Heading1);
                // The count follows the label directly and goes through AddText, so this line has
                // no "  =  " separator.
                AddText("        " + resService.GetString("Display.Numberofext") + configServices.SymbolSettings.SymbolList.Rows.Count, boldText);
                AddText(newLine, TextStyle.Heading1);

                {
                    SymbolList symbolList = this.configServices.SymbolSettings.SymbolList;
                    DataView dataView = symbolList.DefaultView;
                    // Same table sequence as the deadband table, with 4f as the first
                    // AddAllColumns argument.
                    this.builder.AddTable(dataView, true);
                    AddTableToFile(dataView.Table, printToFile);
                    this.builder.AddAllColumns(4f, true, true);
                    this.builder.CurrentSection.MarginLeft = 0.2f;
                }

                //PLC software-----------------//

                {

                    // PLC settings: CheckRate with an " s" unit, the other two through GetString.
                    PLCSettings plcSettings = this.configServices.PLCSettings;
                    AddText(newLine, TextStyle.Heading1);
                    AddTextHeader(resService.GetString("MainForm.treeViewOptions.PLCSoftware"), textHeading);
                    AddText(newLine, TextStyle.Heading1);
                    AddTextFile("        " + this.resService.GetString("Printing.CyclicConsistency"), plcSettings.CheckRate, " s", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.UnityProjectFiles"), plcSettings.AllowMultipleConnections, "", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.ReloadDataBase"), plcSettings.ReloadDatabase, "", boldText);
                }

                //Communication service--------------//

                AddText(newLine, TextStyle.Heading1);
                AddTextHeader(resService.GetString("MainForm.treeViewOptions.Communication"), textHeading);
                {
                    // The spacer after the header sits inside this block, keeping the usual
                    // spacer, header, spacer order.
                    CommunicationSettings communicationSettings = this.configServices.CommunicationSettings;

                    AddText(newLine, TextStyle.Heading1);
                    AddTextFile("        " + this.resService.GetString("Printing.SamplingRate"), communicationSettings.SamplingRate, " ms", boldText);

                    switch (communicationSettings.OverrunBehaviour)
                    {
                        case Overrun.BadQuality:
                            AddTextFile("        " + this.resService.GetString("Printing.OverrunBehaviour"), resService.GetString("MainForm.radioBtnBadQlty"), "", boldText);
                            break;
                        case Overrun.RateAdapt:
                            AddTextFile("        " + this.resService.GetString("Printing.OverrunBehaviour"), resService.GetString("MainForm.radioBtnRateAdapt"), "", boldText);
                            break;
                    }

                    AddTextFile("        " + this.resService.GetString("Printing.XwayPushData"), communicationSettings.XwayPushdata, "", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.MinUpdateRate"), communicationSettings.MinUpdateRate, " ms", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.QuickItemValidation"), communicationSettings.QuickItemValidation, "", boldText);
                    AddTextFile("        " + this.resService.GetString("MainForm.checkBoxQuickSetActiveState"), communicationSettings.QuickSetActiveState, "", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.EnableOPC"), communicationSettings.EnableOPC, "", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.ChangePlcStatus"), communicationSettings.ChangePlcStatus, "", boldText);
                    AddTextFile("        " + this.resService.GetString("MainForm.checkBoxModbusRTUReconfigDisabled"), communicationSettings.ModbusRTUReconfigDisabled, "", boldText);
                    AddTextFile("        " + this.resService.GetString("MainForm.checkBoxEnableDiscontiMemAccess"), communicationSettings.ModbusBreakOnGap, "", boldText);
                }

                //Options---------//
                AddText(newLine, TextStyle.Heading1);
                AddTextHeader(resService.GetString("MainForm.treeViewOptions.Options"), textHeading);

                AddText(newLine, TextStyle.Heading1);
                {
                    // Options group, the last section written before the layout is closed.
                    ServerSettings serverSettings = this.configServices.ServerSettings;
                    AddTextFile("        " + this.resService.GetString("Printing.DcomSecurity"), serverSettings.DcomSecurity, "", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.DnsScanning"), serverSettings.DnsScanning, "", boldText);
                    AddTextFile("        " + this.resService.GetString("MainForm.labelProcessorAffinity"), serverSettings.ProcessorAffinity, "", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.ClientAlivetimeout"), serverSettings.KeepAlivetimeout, " s", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.BatchFilePath"), serverSettings.BatchFilePath, "", boldText);
                    AddTextFile("        " + this.resService.GetString("Printing.WaitAfterShutdown"), serverSettings.WaitAfterShutdown, " s", boldText);
                }

                // Closes the vertical layout opened at the start of this method, ending the
                // document's body.
                this.builder.FinishLinearLayout();
            }
        }
        #endregion
    }
}
