/*
 * Covers the locked configuration and the About box. The lock test sets the Lock key in
 * DeviceConfig.xml under the common app-data folder and opens the main form. It expects every
 * command in Commands disabled and the sampling-rate box unable to take focus. Its finally block
 * restores the file and the shared lock and menu state. The About test answers the dialog with a
 * delegate that records the title, the tab count and every control's text through Collect.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.GUI;
using Zallanex.Windows.Forms;

namespace OFSconf.Tests
{
    [Collection("Program")]
    public class LockAndAboutTests
    {
        /// <summary>
        /// Commands a locked configuration must disable; the finally block re-enables a longer
        /// list, adding the two DeleteGridEntry commands and the Edit menu.
        /// </summary>
        private static readonly string[] Commands = { "NewDeviceAlias", "Copy", "Paste", "Delete", "OpenArchive", "SaveConfig", "DeadBandNewGridEntry", "SymbolNewGridEntry" };

        [Fact]
        public void ALockedConfigurationOpensWithoutItsEditCommandsAndWithReadOnlyPages()
        {
            string file = Utils.GetCommonAppDataPath() + "DeviceConfig.xml";
            // The original text is kept so the finally block can write the file back unchanged.
            string kept = File.ReadAllText(file);
            // Only an exact match of the unlocked line is swapped; any other spelling leaves the
            // file as it was and the lock assertion fails.
            File.WriteAllText(file, kept.Replace("<add key=\"Lock\" value=\"False\" />", "<add key=\"Lock\" value=\"True\" />"));
            MainForm form = Program.OpenMainForm();
            try
            {
                Assert.True(Program.Config.IsLocked());
                foreach (string command in Commands)
                    Assert.False(((CommandBarItem)Program.Menus[command]).IsEnabled, command);
                Program.Select(form, "Communication");
                Assert.False(Program.ShownPage(form).Controls.Find("txtSamplingRate", true)[0].CanFocus);
            }
            finally
            {
                File.WriteAllText(file, kept);
                // The menu items and the lock flag outlive the form, so both are reset here;
                // otherwise the following tests would start locked with disabled commands.
                Locked.IsLocked = false;
                // The menu items outlive the window: they are given back as a new start has them.
                foreach (string command in new[] { "NewDeviceAlias", "Copy", "Paste", "Delete", "OpenArchive", "SaveConfig", "DeadBandNewGridEntry", "DeadBandDeleteGridEntry", "SymbolNewGridEntry", "SymbolDeleteGridEntry" })
                    ((CommandBarItem)Program.Menus[command]).IsEnabled = true;
                ((CommandBarItem)Program.Menus.GetMenu("Edit")).IsEnabled = true;
                Program.Config.IsLocked();
                Program.CloseMainForm(form);
            }
        }

        [Fact]
        public void AboutShowsTheProductNameAndVersion()
        {
            MainForm form = Program.OpenMainForm();
            try
            {
                List<string> texts = new List<string>();
                int tabs = 0;
                // Setting DialogResult on the modal About box closes it; the title goes in first,
                // so texts[0] is the caption.
                using (new DialogAnswer(delegate(Form about)
                {
                    tabs = ((ZallanexStyleCET.AboutBox)about).tabControlAboutBox.TabCount;
                    texts.Add(about.Text);
                    Collect(about, texts);
                    about.DialogResult = DialogResult.OK;
                }))
                    Program.Click("About");
                Assert.Equal("About OFS Configuration Tool", texts[0]);
                Assert.Equal(1, tabs);
                string all = string.Join("\n", texts);
                Assert.Contains("OFS Configuration Tool", all);
                // The version must show in some control's text, so the recursive collection of
                // every child's text is searched, not a single label.
                Assert.Contains("3.40", all);
            }
            finally
            {
                Program.CloseMainForm(form);
            }
        }

        /// <summary>
        /// Walks the control tree depth-first, adding each child's text before its own children's.
        /// </summary>
        private static void Collect(Control control, List<string> texts)
        {
            foreach (Control child in control.Controls)
            {
                texts.Add(child.Text);
                Collect(child, texts);
            }
        }
    }
}
