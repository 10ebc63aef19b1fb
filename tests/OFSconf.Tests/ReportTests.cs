/*
 * Checks the report three ways: laid out straight onto preview pages, printed through the main
 * window's menu to the default printer and read back as PDF text, and written to a text file. Each
 * test adds the same two aliases to the shared configuration service and empties its device list
 * in a finally block, so the next test in the collection starts with none. Printed waits for a new
 * PDF after a print action and returns the text on its pages.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ReportPrinting;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.GUI;
using Zallanex.OFS.OFSC.Services.Print;

namespace OFSconf.Tests
{
    /// <summary>
    /// The collection shares one ProgramFixture, so the services and their device list are common
    /// to every test in it.
    /// </summary>
    [Collection("Program")]
    public class ReportTests
    {
        [Fact]
        public void TheReportOfTwoAliasesRendersOntoPreviewPages()
        {
            // The two addresses give different driver rows: the later print test expects
            // TCP_IP_Direct for the first and ModbusSerial for the second.
            DeviceInfo press = DeviceGridTests.NewDevice("Press1", "MBT:192.168.1.10/U");
            DeviceInfo pump = DeviceGridTests.NewDevice("Pump1", "MODBUS01:17/U");
            Program.Config.Devices.Add(press);
            Program.Config.Devices.Add(pump);
            try
            {
                ReportDocument document = new ReportDocument();
                ReportMaker maker = new ReportMaker();
                document.ReportMaker = maker;
                // PreviewPrintController draws the pages into images in memory instead of sending
                // them to a printer, so a non-empty page info array means at least one page was
                // drawn.
                PreviewPrintController preview = new PreviewPrintController();
                document.PrintController = preview;
                document.Print();
                Assert.NotEmpty(preview.GetPreviewPageInfo());
                // What the maker laid out on the pages, as text.
                Assert.Contains("Press1", maker.PrintToFile);
                Assert.Contains("Pump1", maker.PrintToFile);
            }
            finally
            {
                // Runs even when an assertion fails, keeping the shared device list empty for
                // later tests.
                Program.Config.Devices.Clear();
            }
        }

        /// <summary>
        /// CI makes CUPS' PDF printer the default; it writes the printed pages into ~/PDF, and
        /// pdftotext reads back the text that lies on them.
        /// </summary>
        private static string Printed(Action print)
        {
            DirectoryInfo folder = new DirectoryInfo(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF"));
            // Starting a second early counts a file written within the same second as the call as
            // new.
            DateTime start = DateTime.Now.AddSeconds(-1);
            print();
            FileInfo pdf = null;
            // Polls up to 60 times every 500 ms, about 30 seconds; it keeps waiting while the file
            // found is still empty. If several new files match, the last one enumerated wins.
            for (int wait = 0; wait < 60 && (pdf == null || pdf.Length == 0); wait++)
            {
                Thread.Sleep(500);
                folder.Refresh();
                if (folder.Exists)
                    foreach (FileInfo file in folder.GetFiles("*.pdf"))
                        if (file.LastWriteTime > start)
                            pdf = file;
            }
            Assert.NotNull(pdf);
            // Gives the printer time to finish a file that is already non-empty but may still be
            // growing.
            Thread.Sleep(1000);
            // The output argument "-" makes pdftotext write to standard output, which needs
            // UseShellExecute off to be redirected; the path is quoted in case it holds spaces.
            Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf.FullName + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading to the end before WaitForExit keeps a full output pipe from blocking the
            // process.
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            pdf.Delete();
            return text;
        }

        [Fact]
        public void PrintToPrinterAndThePreviewsPrintButtonPutTheValuesOnThePrintedPages()
        {
            MainForm form = Program.OpenMainForm();
            try
            {
                Program.Config.Devices.Add(DeviceGridTests.NewDevice("Press1", "MBT:192.168.1.10/U"));
                Program.Config.Devices.Add(DeviceGridTests.NewDevice("Pump1", "MODBUS01:17/U"));
                string printed = Printed(delegate
                {
                    // The timer answers the print dialog with OK while the menu command's modal
                    // loop runs.
                    using (new DialogAnswer(DialogResult.OK))
                        Program.Click("PrintToPrinter");
                });
                string fromPreview = Printed(delegate
                {
                    // Presses the preview's first toolbar button through its protected handler,
                    // then closes the preview so the menu command returns; other modal windows are
                    // left unanswered here.
                    using (new DialogAnswer(delegate(Form dialog)
                    {
                        if (!(dialog is PrintPreviewDialog))
                            return;
                        foreach (Control control in dialog.Controls)
                            if (control is ToolBar)
                                Program.Call(control, "OnButtonClick", new ToolBarButtonClickEventArgs(((ToolBar)control).Buttons[0]));
                        dialog.Close();
                    }))
                        Program.Click("PrintPreview");
                });

                // Each value must appear in both outputs, so the direct print and the preview's
                // print lay out the same rows.
                foreach (string value in new[] { "Press1", "192.168.1.10", "TCP_IP_Direct", "Pump1", "MODBUS01:17/U", "ModbusSerial", "Page 1" })
                {
                    Assert.Contains(value, printed);
                    Assert.Contains(value, fromPreview);
                }
            }
            finally
            {
                Program.Config.Devices.Clear();
                Program.CloseMainForm(form);
            }
        }

        [Fact]
        public void PrintToFileWritesBothAliasesWithTheirDriverRowsAndEverySettingsGroup()
        {
            // FileDialogAnswer types this path, space included, into the save dialog.
            string report = Path.Combine(Path.GetTempPath(), "OFSconf report.txt");
            MainForm form = Program.OpenMainForm();
            try
            {
                Program.Config.Devices.Add(DeviceGridTests.NewDevice("Press1", "MBT:192.168.1.10/U"));
                Program.Config.Devices.Add(DeviceGridTests.NewDevice("Pump1", "MODBUS01:17/U"));
                using (Program.FileDialogAnswer(report))
                    Program.Click("PrintToFile");

                string text = File.ReadAllText(report);
                // The header and footer must be the very first and last text of the file.
                Assert.StartsWith("OFS Configuration tool v3.40", text);
                Assert.EndsWith("Copyright (c) 2006-2012 Zallanex Electric Industries SAS", text);
                // The press section runs from the first "Press1" up to the first "Pump1"; with
                // Press1 at 100 and Pump1 at 900 it is 800 characters long. It assumes the press
                // comes first.
                string press = text.Substring(text.IndexOf("Press1"), text.IndexOf("Pump1") - text.IndexOf("Press1"));
                string pump = text.Substring(text.IndexOf("Pump1"));
                Assert.Contains(Program.Resources.GetString("Printing.TCPIPAddress") + "  =  192.168.1.10", press);
                Assert.Contains(Program.Resources.GetString("Printing.DriverName") + "  =  ModbusSerial", pump);
                // Only the pump's rows before the default-device-properties heading are searched,
                // so the groups that follow do not count.
                Assert.DoesNotContain(Program.Resources.GetString("Printing.TCPIPAddress"), pump.Substring(0, pump.IndexOf(Program.Resources.GetString("Display.DefaultDeviceProperties"))));
                foreach (string group in new[] { "Display.DefaultDeviceProperties", "MainForm.treeViewOptions.DevicesWithoutAlias", "MainForm.treeViewOptions.Deadband", "Printing.Diagnostic" })
                    Assert.Contains(Program.Resources.GetString(group), pump);
            }
            finally
            {
                File.Delete(report);
                Program.Config.Devices.Clear();
                Program.CloseMainForm(form);
            }
        }
    }
}
