/*
 * Opens the Options and PLC software pages from the main form. It checks that each shows its two
 * panels with values from Program.Config and the expected header titles. ClickTitle simulates a
 * left-button press at (10, 10) on a GenericPanel header followed by a click, as a click on its
 * title would raise them. Each such click toggles the header's i between 0 and 1 and hides or
 * shows the page's body.
 */
using System.Windows.Forms;
using Xunit;
using Zallanex.OFS.OFSC.GUI;
using Zallanex.OFS.OFSC.GUI.UserControl;

namespace OFSconf.Tests
{
    [Collection("Program")]
    public class PageTests
    {
        /// <summary>
        /// Refresh redraws the header first, then OnMouseDown and OnClick are called through
        /// Program.Call.
        /// </summary>
        private static void ClickTitle(GenericPanel header)
        {
            header.Refresh();
            Program.Call(header, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Program.Call(header, "OnClick", System.EventArgs.Empty);
        }

        [Fact]
        public void OptionsAndPlcSoftwareShowTheirTwoPagesWithTheConfiguredValues()
        {
            MainForm form = Program.OpenMainForm();
            try
            {
                Program.Select(form, "Options");
                Options options = (Options)Program.ShownPage(form);
                Assert.True(options.optionsFeatures1.Visible && options.optionsServerShutdown1.Visible);
                // Each box must mirror its setting: the check box the DcomSecurity flag, the text
                // box WaitAfterShutdown as ToString writes it.
                Assert.Equal(Program.Config.ServerSettings.DcomSecurity, Program.Field<CheckBox>(options.optionsFeatures1, "checkBoxDCOMsecurity").Checked);
                Assert.Equal(Program.Config.ServerSettings.WaitAfterShutdown.ToString(), Program.Field<TextBox>(options.optionsServerShutdown1, "txtServerTempo").Text);
                Assert.Equal("Features", options.optionsFeatures1.genericPanel1.Title);

                Program.Select(form, "PLC software");
                PLCSetting plc = (PLCSetting)Program.ShownPage(form);
                // The same check on the PLC page: txtCheckRate shows CheckRate and
                // checkBoxUnityProject follows AllowMultipleConnections.
                Assert.Equal(Program.Config.PLCSettings.CheckRate.ToString(), Program.Field<TextBox>(plc.plcDynamicConsistency1, "txtCheckRate").Text);
                Assert.Equal(Program.Config.PLCSettings.AllowMultipleConnections, Program.Field<CheckBox>(plc.plcProjectFilesOptions1, "checkBoxUnityProject").Checked);
                Assert.Equal("Project files options", plc.plcProjectFilesOptions1.genericPanel1.Title);

                // A click on the header's title folds the page's body away, a second one shows it.
                GenericPanel header = plc.plcDynamicConsistency1.genericPanel1;
                Control body = Program.Field<Control>(plc.plcDynamicConsistency1, "gridDynamic");
                ClickTitle(header);
                // The first click sets i to 0 and hides gridDynamic; the second sets it back to 1
                // and shows it again.
                Assert.Equal(0, header.i);
                Assert.False(body.Visible);
                ClickTitle(header);
                Assert.Equal(1, header.i);
                Assert.True(body.Visible);
            }
            finally
            {
                Program.CloseMainForm(form);
            }
        }
    }
}
