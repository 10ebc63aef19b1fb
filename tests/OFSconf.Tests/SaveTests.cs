/*
 * Saves through the main window and checks what the installed files then hold. The first test
 * races SaveData, run on another thread, against its progress window; it then saves added aliases
 * and a rate still in its focused box, and reads them back through a new XmlConfigService. The
 * second test lets the error window refuse faulty aliases and checks that the device file is
 * unchanged. A test that really saves calls Keep(false) first and Keep(true) in its finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.GUI;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.Windows.Forms;

namespace OFSconf.Tests
{
    [Collection("Program")]
    public class SaveTests
    {
        private static readonly string[] Installed = { "Config.xml", "DeviceConfig.xml", "DeviceConfig.dll" };

        /// <summary>
        /// Keeps the installed files, so the save a test makes is undone afterwards.
        /// </summary>
        private static void Keep(bool back)
        {
            foreach (string file in Installed)
            {
                string path = Utils.GetCommonAppDataPath() + file;
                // With back false each file is copied aside to a .kept sibling, and with back true
                // the copy is written back over the file; the .kept copies stay until the fixture
                // deletes the folder.
                if (back)
                    File.Copy(path + ".kept", path, true);
                else
                    File.Copy(path, path + ".kept", true);
            }
        }

        [Fact]
        public void SavedAliasesAndSettingsComeBackOnTheNextLoad()
        {
            int samplingRate = Program.Config.CommunicationSettings.SamplingRate;
            Keep(false);
            MainForm form = Program.OpenMainForm();
            try
            {
                // A save that ends before its progress window is up still closes the window.
                ProgressDialog progress = Program.Field<ProgressDialog>(form, "pDialog");
                // SaveData runs on a pool thread while this thread sleeps, so the save has usually
                // ended before its progress window is shown.
                IAsyncResult save = new MethodInvoker(delegate { Program.Call(form, "SaveData"); }).BeginInvoke(null, null);
                Thread.Sleep(1500);
                int ticks = 0;
                // Only ticks that find a modal window are counted, and at the 40th, about two
                // seconds in at 50 ms each, the answer cancels: a progress window that never
                // closes itself then fails the assertion as Cancel rather than hanging the test.
                using (new DialogAnswer(delegate(Form dialog) { if (++ticks == 40) dialog.DialogResult = DialogResult.Cancel; }))
                    Assert.Equal(DialogResult.OK, progress.ShowDialog(form));
                // Pumps messages until the background save reports that it is done.
                while (!save.IsCompleted)
                    Application.DoEvents();

                Program.Config.Devices.Add(DeviceGridTests.NewDevice("Press1", "MBT:192.168.1.10/U"));
                Program.Config.Devices.Add(DeviceGridTests.NewDevice("Pump1", "MODBUS01:17/U"));
                // The rate is typed into its box and the box keeps the focus when Save is clicked.
                Program.Select(form, "Communication");
                Control box = Program.ShownPage(form).Controls.Find("txtSamplingRate", true)[0];
                box.Focus();
                box.Text = "120";
                // The text is set with no Leave, so 120 reaching the file shows that the Save
                // click itself commits the focused box's value.
                Program.Click("SaveConfig");

                Assert.True(form.Enabled);
                XmlConfigService next = new XmlConfigService(ArchiveType.Default, "");
                Assert.Equal(new[] { "Press1", "Pump1" }, new[] { next.Devices[0].DeviceName, next.Devices[1].DeviceName });
                Assert.Equal("MODBUS01:17/U", next.Devices[1].DeviceAddress);
                Assert.Equal(120, next.CommunicationSettings.SamplingRate);
            }
            finally
            {
                Program.Config.Devices.Clear();
                Program.Config.CommunicationSettings.SamplingRate = samplingRate;
                Program.CloseMainForm(form);
                Keep(true);
            }
        }

        [Fact]
        public void AliasesWithoutAnAddressOrOnOneAddressAreListedAndNothingIsSaved()
        {
            // The device file's text before the attempt; equal text afterwards shows that the
            // refused save wrote nothing.
            string saved = File.ReadAllText(Utils.GetCommonAppDataPath() + "DeviceConfig.xml");
            MainForm form = Program.OpenMainForm();
            try
            {
                Program.Config.Devices.Add(DeviceGridTests.NewDevice("Press1", "MBT:192.168.1.10/U"));
                Program.Config.Devices.Add(DeviceGridTests.NewDevice("Press2", "MBT:192.168.1.10/U"));
                Program.Config.Devices.Add(DeviceGridTests.NewDevice("Pump1", ""));
                List<string> listed = new List<string>();
                using (new DialogAnswer(delegate(Form dialog)
                {
                    foreach (InformationPanel error in Program.Field<PanelHolder>(dialog, "panelHolder1").Panels)
                        listed.Add(error.Message);
                    dialog.DialogResult = DialogResult.Cancel;
                }))
                    Program.Click("SaveConfig");

                // Only two of the three expected messages are matched by text; each is built from
                // its resource parts joined around the alias names.
                Assert.Equal(3, listed.Count);
                Assert.Contains(Program.Resources.GetString("Message.NoDeviceAddress1") + "Pump1" + Program.Resources.GetString("Message.NoDeviceAddress2"), listed);
                Assert.Contains(Program.Resources.GetString("Message.DuplicateDevice1") + "Press1" + Program.Resources.GetString("Message.DuplicateDevice2") + "Press2" + Program.Resources.GetString("Message.DuplicateDevice3"), listed);
                Assert.Equal(saved, File.ReadAllText(Utils.GetCommonAppDataPath() + "DeviceConfig.xml"));
            }
            finally
            {
                Program.Config.Devices.Clear();
                Program.CloseMainForm(form);
            }
        }
    }
}
