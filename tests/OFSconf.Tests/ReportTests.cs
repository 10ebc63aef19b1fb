using System.Drawing.Printing;
using Xunit;
using ReportPrinting;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Services.Print;

namespace OFSconf.Tests
{
    [Collection("Program")]
    public class ReportTests
    {
        [Fact]
        public void TheReportOfTwoAliasesRendersOntoPreviewPages()
        {
            DeviceInfo press = DeviceGridTests.NewDevice("Press1", "MBT:192.168.1.10/U");
            DeviceInfo pump = DeviceGridTests.NewDevice("Pump1", "MODBUS01:17/U");
            Program.Config.Devices.Add(press);
            Program.Config.Devices.Add(pump);
            try
            {
                ReportDocument document = new ReportDocument();
                ReportMaker maker = new ReportMaker();
                document.ReportMaker = maker;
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
                Program.Config.Devices.Clear();
            }
        }

        [Fact]
        public void TheTextCopyListsEachAliasWithItsAddress()
        {
            DeviceInfo device = DeviceGridTests.NewDevice("Press1", "MBT:192.168.1.10/U");
            Program.Config.Devices.Add(device);
            try
            {
                ReportMaker maker = new ReportMaker();
                maker.MakeDocumentFile(new ReportDocument());
                Assert.Contains("Press1", maker.PrintToFile);
                Assert.Contains("MBT:192.168.1.10/U", maker.PrintToFile);
                Assert.Contains(Program.Resources.GetString("Display.Numberofaliases") + " 1", maker.PrintToFile);
            }
            finally
            {
                Program.Config.Devices.Remove(device);
            }
        }
    }
}
