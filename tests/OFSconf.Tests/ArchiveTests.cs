/*
 * Drives the main form through the Program helpers to test archives. A scripted file-dialog answer
 * stands in for the user's choice of file, and a clicked command does the saving or opening. The
 * first test saves the configuration, empties it, opens the saved archive back, and checks the
 * aliases, the sampling rate and the device list. It then checks a file edited to be locked, and a
 * save to a path that cannot be written. Program.Config is shared by every test, so each finally
 * block puts it back.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.GUI;
using Zallanex.OFS.OFSC.Services.Configuration;

namespace OFSconf.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, which these need because they share
    /// Program.Config and the main form.
    /// </summary>
    [Collection("Program")]
    public class ArchiveTests
    {
        [Fact]
        public void AnArchiveSavedAsIsOpenedBackWithItsAliasesAndSettings()
        {
            string archive = Path.Combine(Path.GetTempPath(), "OFSconf archive test");
            // Kept so finally can put the shared sampling rate back.
            int samplingRate = Program.Config.CommunicationSettings.SamplingRate;
            MainForm form = Program.OpenMainForm();
            try
            {
                Program.Config.Devices.Add(DeviceGridTests.NewDevice("Press1", "MBT:192.168.1.10/U"));
                Program.Config.Devices.Add(DeviceGridTests.NewDevice("Pump1", "MODBUS01:17/U"));
                Program.Config.CommunicationSettings.SamplingRate = 120;
                using (Program.FileDialogAnswer(archive))
                    Program.Click("SaveArchiveAs");
                // A name without .xml gets it.
                Assert.True(File.Exists(archive + ".xml"));

                // Resetting the configuration first means the values asserted below can only have
                // come from the archive.
                Program.Config.Devices.Clear();
                Program.Config.CommunicationSettings.SamplingRate = samplingRate;
                Program.Config.ConfigChanged = false;
                using (Program.FileDialogAnswer(archive + ".xml"))
                    Program.Click("OpenArchive");
                Assert.Equal(new[] { "Press1", "Pump1" }, new[] { Program.Config.Devices[0].DeviceName, Program.Config.Devices[1].DeviceName });
                Assert.Equal(120, Program.Config.CommunicationSettings.SamplingRate);
                // Reads the private devices1 page to check that the list shows the second alias's
                // address in its second column.
                ListView list = Program.Field<Zallanex.OFS.OFSC.GUI.UserControl.Devices>(form, "devices1").listViewDevices;
                Assert.Equal("MODBUS01:17/U", list.Items[1].SubItems[1].Text);

                // An archive saved while locked opens locked.
                File.WriteAllText(archive + ".xml", File.ReadAllText(archive + ".xml").Replace("<add key=\"Lock\" value=\"False\" />", "<add key=\"Lock\" value=\"True\" />"));
                Assert.True(new XmlConfigService(ArchiveType.Custom, archive + ".xml").IsLocked());

                // A path that cannot be written is reported.
                using (DialogAnswer answer = Program.FileDialogAnswer("/sys/ofsconf.xml"))
                {
                    Program.Click("SaveArchiveAs");
                    // The DialogAnswer records every message box shown while it is in use; a
                    // prefix match allows the message to go on with details.
                    Assert.Contains(answer.Shown, text => text.StartsWith(Program.Resources.GetString("Message.ArchiveNotSaved")));
                }
            }
            finally
            {
                File.Delete(archive + ".xml");
                Program.Config.Devices.Clear();
                Program.Config.CommunicationSettings.SamplingRate = samplingRate;
                Program.CloseMainForm(form);
            }
        }

        [Fact]
        public void AFileThatIsNoArchiveIsRefusedAndTheConfigurationKept()
        {
            string notes = Path.Combine(Path.GetTempPath(), "OFSconf notes.xml");
            // Well-formed XML that holds none of an archive's settings.
            File.WriteAllText(notes, "<notes><note>hello</note></notes>");
            MainForm form = Program.OpenMainForm();
            try
            {
                Program.Config.Devices.Add(DeviceGridTests.NewDevice("Press1", "MBT:192.168.1.10/U"));
                using (Program.FileDialogAnswer(notes))
                    Program.Click("OpenArchive");
                // The alias added before the open is still there, so the configuration was not
                // replaced.
                Assert.Equal("Press1", Program.Config.Devices[0].DeviceName);
            }
            finally
            {
                File.Delete(notes);
                Program.Config.Devices.Clear();
                Program.CloseMainForm(form);
            }
        }
    }
}
