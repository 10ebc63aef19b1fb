/*
 * Checks, against the running application's shared services and main form, that startup registers
 * its services in a fixed order and that each options tree node opens its own page. Both tests
 * share static state and read private fields through Program.Field. They sit in the "Program"
 * collection, so xUnit does not run them in parallel with each other.
 */
using System.Collections;
using System.Windows.Forms;
using Xunit;
using Zallanex.OFS.OFSC.GUI;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;

namespace OFSconf.Tests
{
    [Collection("Program")]
    public class StartTests
    {
        [Fact]
        public void ServicesAreInitialisedInOrderAndFoundByInterfaceAndClass()
        {
            // Reading the manager's private list lets the indexes check registration order:
            // configuration first, then resources, then menus.
            ArrayList services = Program.Field<ArrayList>(ServiceManager.Services, "serviceList");
            Assert.IsType<MultiConfigService>(services[0]);
            Assert.IsType<ResResourceService>(services[1]);
            Assert.IsType<MenuService>(services[2]);
            // A lookup by interface and a lookup by concrete class must return the same instance.
            Assert.Same(ServiceManager.Services.GetService(typeof(IConfigService)), ServiceManager.Services.GetService(typeof(MultiConfigService)));
            Assert.Same(ServiceManager.Services.GetService(typeof(IResourceService)), ServiceManager.Services.GetService(typeof(ResResourceService)));
            // The resource service found the configuration service when it was initialised: its
            // tables are loaded.
            Assert.Equal("&File", Program.Resources.GetString("MainMenu.File"));
            // An unregistered type gives null rather than an exception.
            Assert.Null(ServiceManager.Services.GetService(typeof(string)));
        }

        [Fact]
        public void MainFormShowsEveryPageNodeAndSelectsTheViewSettingsNode()
        {
            // The finally block puts this setting back, because later tests share the same
            // configuration.
            string saved = Program.Config.ViewSettings;
            Program.Config.ViewSettings = "0,2,1";
            MainForm form = Program.OpenMainForm();
            try
            {
                TreeView tree = Program.Field<TreeView>(form, "treeViewOptions");
                Assert.Equal(new[] { "Devices", "OPC settings", "OFS server settings" }, new[] { tree.Nodes[0].Text, tree.Nodes[1].Text, tree.Nodes[2].Text });
                // The three roots have 3, 1 and 6 child nodes, and only their total is asserted.
                Assert.Equal(3 + 1 + 6, tree.Nodes[0].Nodes.Count + tree.Nodes[1].Nodes.Count + tree.Nodes[2].Nodes.Count);
                Assert.Equal("Simulation", tree.SelectedNode.Text);
                Assert.Equal("Simulation", Program.ShownPage(form).GetType().Name);
                foreach (TreeNode root in tree.Nodes)
                    foreach (TreeNode node in root.Nodes)
                    {
                        tree.SelectedNode = node;
                        // This lets the selection handling run before the shown page is checked.
                        Application.DoEvents();
                        // Each node's tag names its page class, except "PLC", whose page class is
                        // PLCSetting.
                        Assert.Equal(node.Tag.ToString() == "PLC" ? "PLCSetting" : node.Tag.ToString(), Program.ShownPage(form).GetType().Name);
                    }
                // Back on the Devices node after another page, its commands are given back.
                tree.SelectedNode = tree.Nodes[0];
                Application.DoEvents();
                Assert.True(((CommandBarItem)Program.Menus["NewDeviceAlias"]).IsEnabled);
            }
            finally
            {
                Program.Config.ViewSettings = saved;
                // This runs even when an assertion fails, so no main form is left open.
                Program.CloseMainForm(form);
            }
        }
    }
}
