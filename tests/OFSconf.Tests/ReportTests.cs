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
        public void TheReportRendersOntoPreviewPages()
        {
            ReportDocument document = new ReportDocument();
            document.ReportMaker = new ReportMaker();
            PreviewPrintController preview = new PreviewPrintController();
            document.PrintController = preview;
            document.Print();
            Assert.NotEmpty(preview.GetPreviewPageInfo());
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
