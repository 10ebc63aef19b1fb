/*
 * Drives the settings pages of the main window and checks what reaches the shared configuration.
 * Find selects a tree node and searches the page then shown, and Setting reaches a settings group
 * and one of its properties by reflection, so one table of rows tests every page alike. Further
 * tests cover refused input, the deadband and symbol grids and the two device templates. Each
 * finally puts back what it changed, since the configuration and CustomValidator.ValidState are
 * shared with the other tests of the collection.
 */
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.GUI;

namespace OFSconf.Tests
{
    [Collection("Program")]
    public class SettingsPageTests
    {
        private static Control Find(MainForm form, string node, string control)
        {
            Program.Select(form, node);
            // Controls.Find searches nested controls too; [0] throws when the page has no control
            // of that name.
            return Program.ShownPage(form).Controls.Find(control, true)[0];
        }

        private static PropertyInfo Setting(string group, string name, out object settings)
        {
            // The group is read from Program.Config by property name, and the group object is
            // handed out so the caller can read and write the property on it.
            settings = Program.Config.GetType().GetProperty(group).GetValue(Program.Config, null);
            return settings.GetType().GetProperty(name);
        }

        [Fact]
        public void EachServerPageWritesItsValuesIntoTheConfiguration()
        {
            // Page, control, text typed (none: the box is ticked or unticked), settings, property.
            string[][] rows =
            {
                new[] { "Simulation", "txtMaxValue", "250", "SimulationSettings", "MaxValue" },
                new[] { "Simulation", "checkBoxSimMode", null, "SimulationSettings", "SimulatorMode" },
                new[] { "Diagnostic", "checkBoxSymbManager", null, "DiagnosticSettings", "EnableSymbolManager" },
                new[] { "PLC software", "txtCheckRate", "500", "PLCSettings", "CheckRate" },
                new[] { "PLC software", "checkBoxreloadDB", null, "PLCSettings", "ReloadDatabase" },
                new[] { "Communication", "txtSamplingRate", "100", "CommunicationSettings", "SamplingRate" },
                new[] { "Communication", "checkBoxOPCExt", null, "CommunicationSettings", "EnableOPC" },
                new[] { "Options", "txtServerTempo", "7", "ServerSettings", "WaitAfterShutdown" },
                new[] { "Options", "checkBoxDNSscan", null, "ServerSettings", "DnsScanning" },
            };
            // Holds each value as read, boxed; entries stay null for rows the loop never reached,
            // and the finally skips those.
            object[] before = new object[rows.Length];
            MainForm form = Program.OpenMainForm();
            try
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    object settings;
                    PropertyInfo property = Setting(rows[i][3], rows[i][4], out settings);
                    before[i] = property.GetValue(settings, null);
                    Control control = Find(form, rows[i][0], rows[i][1]);
                    // A bool's ToString, True or False, matches Checked.ToString(), so one
                    // comparison covers check boxes and text boxes alike.
                    Assert.Equal(before[i].ToString(), control is CheckBox ? ((CheckBox)control).Checked.ToString() : control.Text);
                    Program.Config.ConfigChanged = false;
                    if (rows[i][2] == null)
                    {
                        ((CheckBox)control).Checked = !(bool)before[i];
                        // Program.Leave raises validating and validated as a focus change would,
                        // and the property must flip with it.
                        Assert.False(Program.Leave(control));
                        Assert.Equal(!(bool)before[i], property.GetValue(settings, null));
                    }
                    else
                    {
                        Assert.False(Program.Enter(control, rows[i][2]));
                        Assert.Equal(int.Parse(rows[i][2]), property.GetValue(settings, null));
                    }
                    // The control name is the failure message, telling which row did not mark the
                    // configuration changed.
                    Assert.True(Program.Config.ConfigChanged, rows[i][1]);
                }
            }
            finally
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    object settings;
                    if (before[i] != null)
                        Setting(rows[i][3], rows[i][4], out settings).SetValue(settings, before[i], null);
                }
                Program.CloseMainForm(form);
            }
        }

        [Fact]
        public void NumbersOutsideTheirLimitsAndLogFilesOfOtherTypesAreRefused()
        {
            int adjust = Program.Config.SimulationSettings.NotificationAdjust;
            string logPath = Program.Config.DiagnosticSettings.DiagnosticLogPath;
            MainForm form = Program.OpenMainForm();
            try
            {
                // The notification adjust factor goes from 1 to 10.
                Control box = Find(form, "Simulation", "txtNotifiyAdjust");
                Assert.False(Program.Enter(box, "1"));
                Assert.False(Program.Enter(box, "10"));
                // ValidState is static, so it outlives this window; the finally sets it back to
                // true.
                Assert.True(CustomValidator.ValidState);
                // 0 and 11 are one past each limit and ten is not a number; each is refused and
                // clears ValidState.
                foreach (string refused in new[] { "0", "11", "ten" })
                {
                    Assert.True(Program.Enter(box, refused));
                    Assert.False(CustomValidator.ValidState);
                }

                // A log file is a .txt or a .log file with a name; the page says so for any other.
                CheckBox debugLog = (CheckBox)Find(form, "Diagnostic", "checkBoxDebugLog");
                debugLog.Checked = true;
                Control path = Find(form, "Diagnostic", "txtDiagLogPath");
                Assert.True(path.Visible);
                // Three entries are made: a .doc file, a .log with no name and a named .log. Two
                // messages appear, the second, for the nameless .log, being the file type message,
                // and only the last path is stored.
                using (DialogAnswer answer = new DialogAnswer(DialogResult.OK))
                {
                    Program.Enter(path, "/tmp/trace.doc");
                    Program.Enter(path, ".log");
                    Program.Enter(path, "/tmp/trace.log");
                    Assert.Equal(2, answer.Shown.Count);
                    Assert.Equal(Program.Resources.GetString("Diagnostic.LogFileType"), answer.Shown[1]);
                }
                Assert.Equal("/tmp/trace.log", Program.Config.DiagnosticSettings.DiagnosticLogPath);
                // A file refused in the file dialog keeps the path, and the other pages open.
                using (Program.FileDialogAnswer("/tmp/trace\u200E.log"))
                    ((Button)Find(form, "Diagnostic", "btnDiagLog")).PerformClick();
                // The refused pick leaves the path the box last accepted, and selecting Symbols
                // afterwards must still change the shown page.
                Assert.Equal("/tmp/trace.log", Program.Config.DiagnosticSettings.DiagnosticLogPath);
                Program.Select(form, "Symbols");
                Assert.Equal("Symbols", Program.ShownPage(form).GetType().Name);
            }
            finally
            {
                CustomValidator.ValidState = true;
                Program.Config.SimulationSettings.NotificationAdjust = adjust;
                Program.Config.DiagnosticSettings.DiagnosticLogPath = logPath;
                Program.Config.DiagnosticSettings.EnableDiagnosticLog = false;
                Program.CloseMainForm(form);
            }
        }

        [Fact]
        public void DeadbandAndSymbolGridsAddAndDeleteEntriesWithinTheirLimits()
        {
            DataTable deadband = Program.Config.DeadbandSettings;
            MainForm form = Program.OpenMainForm();
            try
            {
                Program.Select(form, "Deadband");
                using (DialogAnswer answer = new DialogAnswer(DialogResult.OK))
                {
                    // A new entry waits until the one before has a type; at most 50 entries.
                    Program.Click("DeadBandNewGridEntry");
                    // The first click adds a row with no type, so this second one is refused with
                    // the empty type message and the table keeps one row.
                    Program.Click("DeadBandNewGridEntry");
                    Assert.Equal(1, deadband.Rows.Count);
                    Assert.Contains(Program.Resources.GetString("Message.EmptyTypeName"), answer.Shown);
                    // Each pass names the newest row and then adds the next: passes 1 to 49 bring
                    // the table to 50 rows, and pass 50 is refused with the limit message, the
                    // last one shown.
                    for (int i = 1; i <= 50; i++)
                    {
                        deadband.Rows[i - 1][1] = "ANALOG" + i;
                        Program.Click("DeadBandNewGridEntry");
                    }
                    Assert.Equal(50, deadband.Rows.Count);
                    Assert.Equal(Program.Resources.GetString("Message.MaxExt50"), answer.Shown[answer.Shown.Count - 1]);
                }
                Assert.True(Program.Config.ConfigChanged);
                // Deleting leaves 49 rows, indexes 0 to 48, and the last row's first column must
                // hold the int 48, since Assert.Equal compares the boxed cell with a boxed int.
                Program.Click("DeadBandDeleteGridEntry");
                Assert.Equal(49, deadband.Rows.Count);
                Assert.Equal(48, deadband.Rows[48][0]);

                // The ten predefined symbol file types stay; a type added after them can go.
                DataGrid grid = (DataGrid)Find(form, "Symbols", "dataGridSymbols");
                DataTable symbols = Program.Config.SymbolSettings.SymbolList;
                // Adds an eleventh row after the ten predefined types; its suffix is then typed
                // into the edit box of the grid's second column.
                Program.Click("SymbolNewGridEntry");
                Assert.Equal(11, symbols.Rows.Count);
                ((DataGridTextBoxColumn)grid.TableStyles[0].GridColumnStyles[1]).TextBox.Text = "ABC";
                using (DialogAnswer answer = new DialogAnswer(DialogResult.OK))
                {
                    // Moving the current cell commits the typed ABC to row 10; the delete then
                    // aims at row 0, a predefined type, and is refused with one message.
                    grid.CurrentCell = new DataGridCell(0, 1);
                    Program.Click("SymbolDeleteGridEntry");
                    Assert.Equal(new[] { Program.Resources.GetString("Message.DeletingPredefinedValue") }, answer.Shown);
                }
                Assert.Equal("ABC", symbols.Rows[10][1]);
                grid.CurrentCell = new DataGridCell(10, 1);
                Program.Click("SymbolDeleteGridEntry");
                Assert.Equal(10, symbols.Rows.Count);

                // A suffix changed to the one a later entry has is the one cleared.
                TextBox suffix = ((DataGridTextBoxColumn)grid.TableStyles[0].GridColumnStyles[1]).TextBox;
                // Trace: ABC is typed into row 10 and committed when row 11 is added; XYZ is typed
                // into row 11 and committed when the cell moves to row 10; XYZ is typed again
                // there, and moving to row 11 commits the duplicate.
                Program.Click("SymbolNewGridEntry");
                suffix.Text = "ABC";
                Program.Click("SymbolNewGridEntry");
                suffix.Text = "XYZ";
                grid.CurrentCell = new DataGridCell(10, 1);
                suffix.Text = "XYZ";
                using (DialogAnswer answer = new DialogAnswer(DialogResult.OK))
                {
                    grid.CurrentCell = new DataGridCell(11, 1);
                    Assert.Equal(new[] { Program.Resources.GetString("Message.DuplicateExtension") }, answer.Shown);
                }
                // Row 10, the entry changed last, is cleared to an empty suffix, and row 11 keeps
                // XYZ.
                Assert.Equal(new object[] { "", "XYZ" }, new[] { symbols.Rows[10][1], symbols.Rows[11][1] });
            }
            finally
            {
                // Rows past the ten predefined types are removed and the deadband table is
                // emptied, whatever was added before a failure.
                while (Program.Config.SymbolSettings.SymbolList.Rows.Count > 10)
                    Program.Config.SymbolSettings.SymbolList.Rows.RemoveAt(10);
                CustomValidator.ValidState = true;
                deadband.Rows.Clear();
                Program.CloseMainForm(form);
            }
        }

        [Fact]
        public void DefaultDeviceAndDevicesWithoutAliasWriteIntoTheirTemplates()
        {
            AdjustmentInfo defaults = Program.Config.DeviceTemplate.CommunicationInfo.Adjustment;
            AdjustmentInfo withoutAlias = Program.Config.DynamicDevice.CommunicationInfo.Adjustment;
            int maxChannel = defaults.MaxChannelDef, maxPending = withoutAlias.MaxPendingDef;
            MainForm form = Program.OpenMainForm();
            try
            {
                // The Default device page writes into DeviceTemplate and the Devices without alias
                // page into DynamicDevice, each into the Adjustment object read before the window
                // opened.
                Assert.False(Program.Enter(Find(form, "Default device", "DeviceGrid.MaxChannel"), "8"));
                Assert.Equal(8, defaults.MaxChannelDef);
                Assert.False(Program.Enter(Find(form, "Devices without alias", "DeviceGrid.MaxPending"), "16"));
                Assert.Equal(16, withoutAlias.MaxPendingDef);
                // A frame timeout is at least 1000 ms and at most a third of the device timeout.
                Control frame = Find(form, "Devices without alias", "DeviceGrid.FrameTimeout");
                // With a device timeout of 3000 ms, a third is 1000, so the lower and upper limits
                // meet: 999 falls under the minimum, 1001 is over the third, and only 1000 is
                // accepted.
                withoutAlias.DeviceTimeout = 3000;
                Assert.True(Program.Enter(frame, "999"));
                Assert.True(Program.Enter(frame, "1001"));
                Assert.False(Program.Enter(frame, "1000"));
            }
            finally
            {
                defaults.MaxChannelDef = maxChannel;
                withoutAlias.MaxPendingDef = maxPending;
                Program.CloseMainForm(form);
            }
        }
    }
}
