/*
 * Checks the string table against the code that reads it, the values the default configuration
 * loads, and that every settings page gives its labels and choices text. The first test scans the
 * application's source for literal keys; the last opens the main window, selects each page in turn
 * and walks its controls recursively.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.GUI;
using Zallanex.OFS.OFSC.Services.Configuration;

namespace OFSconf.Tests
{
    [Collection("Program")]
    public class ResourceTests
    {
        [Fact]
        public void EveryLiteralKeyOfTheCodeHasAText()
        {
            // Climbs five folders from the test output folder to the application's source, so it
            // depends on the build output layout.
            string source = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../001_ZallanexOFSOFSC/src"));
            int keys = 0;
            // Matches only calls whose sole argument is a string literal, such as
            // GetString("Printing.DriverName"); group 1 is the method and group 2 the key. Keys
            // built from variables are not checked.
            foreach (string file in Directory.GetFiles(source, "*.cs", SearchOption.AllDirectories))
                foreach (Match m in Regex.Matches(File.ReadAllText(file), "(GetString|GetImage|GetBitmap|GetIcon)\\(\\s*\"([^\"]+)\"\\s*\\)"))
                {
                    keys++;
                    // The key is the assertion message, so a failure names the missing entry; all
                    // three image calls are checked through GetImage.
                    if (m.Groups[1].Value == "GetString")
                        Assert.True(Program.Resources.GetString(m.Groups[2].Value) != string.Empty, m.Groups[2].Value);
                    else
                        Assert.True(Program.Resources.GetImage(m.Groups[2].Value) != null, m.Groups[2].Value);
                }
            // A scan that finds few or no calls fails here instead of passing with nothing
            // checked.
            Assert.True(keys > 300);
            // Error and Info tooltips split their text at "##".
            Assert.Equal("New device alias", Program.Resources.GetToolTipInfo("Info.NewDeviceAlias").Title);
        }

        [Fact]
        public void TheDefaultConfigurationLoadsWithoutADeviceAlias()
        {
            XmlConfigService defaults = new XmlConfigService(ArchiveType.Default, "");
            Assert.Empty(defaults.Devices);
            Assert.Equal(50, defaults.CommunicationSettings.SamplingRate);
            Assert.Equal(3000, defaults.DeviceTemplate.CommunicationInfo.Adjustment.DeviceTimeout);
            Assert.Equal(10, defaults.SymbolSettings.SymbolList.Rows.Count);
            Assert.False(defaults.IsLocked());
        }

        [Fact]
        public void EveryPageNamesItsLabelsAndChoices()
        {
            MainForm form = Program.OpenMainForm();
            try
            {
                TreeView tree = Program.Field<TreeView>(form, "treeViewOptions");
                // Only second-level nodes are pages; their parents are groups.
                foreach (TreeNode root in tree.Nodes)
                    foreach (TreeNode node in root.Nodes)
                    {
                        Program.Select(form, node.Text);
                        AssertNamed(Program.ShownPage(form));
                    }
            }
            finally
            {
                Program.CloseMainForm(form);
            }
        }

        /// <summary>
        /// The pages give these controls their text from the string table by name. A check box no
        /// wider than its box is named by the label of its row and shows no text of its own. A
        /// label holds at least one line of its font, or Mono draws none of its text.
        /// </summary>
        private static void AssertNamed(Control control)
        {
            foreach (Control child in control.Controls)
            {
                AssertNamed(child);
                Type type = child.GetType();
                // A check box 24 pixels wide or less must have no text; one wider and named must
                // have some.
                if (type == typeof(CheckBox) && child.Width <= 24)
                    Assert.True(child.Text == string.Empty, child.Name);
                else if (child.Name != string.Empty && (type == typeof(Label) || type == typeof(RadioButton) || type == typeof(CheckBox) || type == typeof(GroupBox)))
                {
                    // Only the exact types listed are checked, so subclasses and unnamed controls
                    // are skipped.
                    Assert.True(child.Text != string.Empty, child.Name);
                    // A label of font height 13 that is 12 pixels tall fails.
                    Assert.True(type != typeof(Label) || child.Height >= child.Font.Height, child.Name);
                }
            }
        }
    }
}
