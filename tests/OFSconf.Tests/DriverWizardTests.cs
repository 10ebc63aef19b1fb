/*
 * Drives the DriverWizard dialog, which reads a device address into its fields and builds a new
 * one from the driver chosen in its tree. Open shows a wizard for an address and lets it handle
 * its pending messages. Choose and Fill act as a user would on the tree and text boxes, and
 * ClickOk runs the OK handler directly. The first test reaches the wizard through the grid's
 * browse button and answers it with DialogAnswer. The others check the addresses built and the
 * cases where OK leaves DialogResult at None.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.GUI.Dialogs;
using Zallanex.Windows.Forms;
using PropertyGrid = Zallanex.Windows.Forms.PropertyGrid;

namespace OFSconf.Tests
{
    [Collection("Program")]
    public class DriverWizardTests
    {
        /// <summary>
        /// The address given is the one the wizard reads back into its fields; an empty string
        /// opens it with its default driver.
        /// </summary>
        private static DriverWizard Open(string address)
        {
            DriverWizard wizard = new DriverWizard(address);
            wizard.Show();
            Application.DoEvents();
            return wizard;
        }

        /// <summary>
        /// Picks a driver by its group node and its place under it: (0, 0) is Modbus serial and (0,
        /// 2) Modbus Plus, as the tests below use them; DoEvents lets the wizard react to the new
        /// selection.
        /// </summary>
        private static void Choose(DriverWizard wizard, int group, int driver)
        {
            TreeView tree = Program.Field<TreeView>(wizard, "treeViewAddress");
            tree.SelectedNode = tree.Nodes[group].Nodes[driver];
            Application.DoEvents();
        }

        private static void Fill(DriverWizard wizard, string field, string text)
        {
            Program.Field<TextBox>(wizard, field).Text = text;
        }

        /// <summary>
        /// Calls the private handler by name with the wizard as sender; the caller then reads
        /// DialogResult, OK when the address was accepted and None when it was refused.
        /// </summary>
        private static void ClickOk(DriverWizard wizard)
        {
            Program.Call(wizard, "buttonOk_Click", wizard, System.EventArgs.Empty);
            Application.DoEvents();
        }

        [Fact]
        public void TheBrowseButtonPutsTheWizardsAddressIntoTheGrid()
        {
            DeviceInfo device = DeviceGridTests.NewDevice("Press1", "MBT:192.168.1.10/U");
            // The device is added to the configuration for the grid to work on, and the finally
            // block clears the list again.
            Program.Config.Devices.Add(device);
            Form host = new Form();
            try
            {
                PropertyGrid grid = new PropertyGrid();
                host.Controls.Add(grid);
                host.Show();
                DeviceInfoGridManager manager = new DeviceInfoGridManager(grid, device);
                manager.PopulateGrid();
                using (new DialogAnswer(delegate(Form form)
                {
                    DriverWizard wizard = (DriverWizard)form;
                    Fill(wizard, "textBoxTCPIP4", "20");
                    ClickOk(wizard);
                }))
                    manager.DeviceAddressValue.BrowseButton.PerformClick();
                Assert.Equal("MBT:192.168.1.20/U", device.DeviceAddress);
                Assert.Equal("MBT:192.168.1.20/U", manager.DeviceAddressValue.TextBox.Text);
            }
            finally
            {
                Program.Config.Devices.Clear();
                host.Dispose();
            }
        }

        [Fact]
        public void TheWizardReadsAnAddressBackAndBuildsTheChosenDriversAddress()
        {
            DriverWizard wizard = Open("MBT:192.168.1.10:502/U");
            try
            {
                // The address read back selects the DIRECT\TCP/IP node and is split into four
                // octets and port 502.
                Assert.Equal("DIRECT\\TCP/IP", Program.Field<TreeView>(wizard, "treeViewAddress").SelectedNode.FullPath);
                Assert.Equal("&Ok", Program.Field<Button>(wizard, "buttonOk").Text);
                Assert.Equal(new[] { "192", "168", "1", "10", "502" }, new[] { "textBoxTCPIP1", "textBoxTCPIP2", "textBoxTCPIP3", "textBoxTCPIP4", "textBoxPortN" }
                    .Select(name => Program.Field<TextBox>(wizard, name).Text).ToArray());

                // Modbus serial: adapter 01 is filled in, the PLC node is the user's.
                Choose(wizard, 0, 0);
                Fill(wizard, "textBoxPLCNode", "17");
                ClickOk(wizard);
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
                // Switching to Modbus serial and giving node 17 yields "MODBUS01:17/U", with
                // adapter 01 and the /U suffix supplied by the wizard.
                Assert.Equal("MODBUS01:17/U", wizard.GetDeviceAddress());
            }
            finally
            {
                wizard.Dispose();
            }

            // A second, fresh wizard with no address, so nothing is carried over from the first.
            wizard = Open("");
            try
            {
                // Modbus Plus: data master rights by default, then the nodes joined by dots.
                Choose(wizard, 0, 2);
                Fill(wizard, "textBoxModbusPlusNode1", "12");
                Fill(wizard, "textBoxModbusPlusNode2", "3");
                ClickOk(wizard);
                // Nodes 12 and 3 are joined by dots after the default DM, giving
                // "MBPLUS01:DM.12.3/U".
                Assert.Equal("MBPLUS01:DM.12.3/U", wizard.GetDeviceAddress());
            }
            finally
            {
                wizard.Dispose();
            }
        }

        [Fact]
        public void OkIsRefusedWhileARequiredFieldIsEmptyOrANodeIsSkipped()
        {
            DriverWizard wizard = Open("");
            try
            {
                // TCP/IP with the last octet missing.
                Fill(wizard, "textBoxTCPIP1", "192");
                Fill(wizard, "textBoxTCPIP2", "168");
                Fill(wizard, "textBoxTCPIP3", "1");
                ClickOk(wizard);
                // With the fourth octet empty, OK is refused: DialogResult stays None and the
                // wizard stays open.
                Assert.Equal(DialogResult.None, wizard.DialogResult);
                Assert.True(wizard.Visible);

                // Modbus Plus with node 3 given and node 2 left out.
                Choose(wizard, 0, 2);
                Fill(wizard, "textBoxModbusPlusNode1", "12");
                Fill(wizard, "textBoxModbusPlusNode3", "4");
                ClickOk(wizard);
                // Nodes 1 and 3 filled with node 2 empty is refused too, since the nodes must be
                // given in sequence.
                Assert.Equal(DialogResult.None, wizard.DialogResult);
            }
            finally
            {
                wizard.Dispose();
            }
        }
    }
}
