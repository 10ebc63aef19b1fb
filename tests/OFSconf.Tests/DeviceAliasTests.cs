using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.GUI;
using Zallanex.OFS.OFSC.GUI.UserControl;
using Zallanex.OFS.OFSC.Services;

namespace OFSconf.Tests
{
    [Collection("Program")]
    public class DeviceAliasTests
    {
        /// <summary>
        /// Ends the label edit under way with the given text (null keeps the text), as Enter does:
        /// its key ends the edit, and the character it makes reaches the box as the edit ends.
        /// </summary>
        private static void EndLabelEdit(ListView list, string text)
        {
            TextBox box = Program.Field<TextBox>(Program.Field<object>(list, "item_control"), "edit_text_box");
            if (text != null)
                box.Text = text;
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI")
                .GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { box.Handle, Enum.ToObject(msg, 0x0102), (IntPtr)13, IntPtr.Zero });
            Program.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
            Application.DoEvents();
        }

        private static void SelectOnly(ListView list, int index)
        {
            foreach (ListViewItem item in list.Items)
                item.Selected = item.Index == index;
            Application.DoEvents();
        }

        private static MainForm OpenDeviceOverview(out Devices page)
        {
            MainForm form = Program.OpenMainForm();
            Program.Select(form, "Device overview");
            page = Program.Field<Devices>(form, "devices1");
            form.Activate();
            page.listViewDevices.Focus();
            return form;
        }

        [Fact]
        public void AnAliasIsAddedGivenAnAddressCopiedPastedAndDeleted()
        {
            Devices page;
            MainForm form = OpenDeviceOverview(out page);
            DeviceListView list = page.listViewDevices;
            try
            {
                Program.Click("NewDeviceAlias");
                Assert.Equal("Dev_Alias_" + Program.Config.AliasMaxID, list.Items[0].Text);
                EndLabelEdit(list, "Pump1");
                Assert.Equal("Pump1", Program.Config.Devices[0].DeviceName);
                Assert.True(Program.Config.ConfigChanged);

                SelectOnly(list, 0);
                Assert.Same(Program.Config.Devices[0], page.deviceInfoGridManager.DeviceInfoObj);
                Assert.False(Program.Enter(page.deviceInfoGridManager.DeviceAddressValue.TextBox, "MBT:192.168.1.20/U"));
                Assert.Equal("MBT:192.168.1.20/U", Program.Config.Devices[0].DeviceAddress);
                Assert.Equal("MBT:192.168.1.20/U", list.Items[0].SubItems[1].Text);

                // A paste while the alias is being renamed ends that rename first.
                Program.Click("Copy");
                Program.Click("Rename");
                Program.Click("Paste");
                Assert.Same(((DeviceListItem)list.Items[1]).DeviceInfo, page.deviceInfoGridManager.DeviceInfoObj);
                using (DialogAnswer answer = new DialogAnswer(DialogResult.Yes))
                {
                    EndLabelEdit(list, null);
                    Assert.Empty(answer.Shown);
                }
                Assert.Equal(2, Program.Config.Devices.Count);
                DeviceInfo copy = Program.Config.Devices[1];
                Assert.Equal("Copy of Pump1", copy.DeviceName);
                Assert.Equal("MBT:192.168.1.20/U", copy.DeviceAddress);
                Assert.NotSame(Program.Config.Devices[0].CommunicationInfo, copy.CommunicationInfo);

                // The grid follows the selection: an edit goes to the selected alias alone.
                SelectOnly(list, 1);
                Assert.False(Program.Enter(page.deviceInfoGridManager.DeviceAddressValue.TextBox, "MODBUS01:17/U"));
                Assert.Equal("MODBUS01:17/U", copy.DeviceAddress);
                Assert.Equal("MBT:192.168.1.20/U", Program.Config.Devices[0].DeviceAddress);

                Program.Click("Details");
                Assert.Equal(View.Details, list.View);

                SelectOnly(list, 1);
                using (DialogAnswer answer = new DialogAnswer(DialogResult.Yes))
                {
                    Program.Click("Delete");
                    Assert.Equal(new[] { Program.Resources.GetString("Message.RemoveDevice") }, answer.Shown);
                }
                Assert.Equal(new[] { "Pump1" }, new[] { Program.Config.Devices[0].DeviceName });
                Assert.Single(list.Items);
            }
            finally
            {
                Program.Config.Devices.Clear();
                Program.CloseMainForm(form);
            }
        }

        [Fact]
        public void NamesAndAddressesThatBreakTheRulesAreRefused()
        {
            Devices page;
            MainForm form = OpenDeviceOverview(out page);
            DeviceListView list = page.listViewDevices;
            try
            {
                Program.Click("NewDeviceAlias");
                EndLabelEdit(list, "Pump1");
                // A new alias is selected alone while it is named, so the grid shows it.
                Program.Click("NewDeviceAlias");
                Assert.Single(list.SelectedItems);
                Assert.Same(((DeviceListItem)list.Items[1]).DeviceInfo, page.deviceInfoGridManager.DeviceInfoObj);
                // The item shows the name as the alias holds it.
                EndLabelEdit(list, "Pump2 ");
                Assert.Equal("Pump2", list.Items[1].Text);

                // A new alias given a name already taken is refused; Yes removes it.
                using (DialogAnswer answer = new DialogAnswer(DialogResult.Yes))
                {
                    Program.Click("NewDeviceAlias");
                    EndLabelEdit(list, "pump2");
                    Assert.StartsWith(Program.Resources.GetString("Message.DuplicateAlias"), answer.Shown[0]);
                }
                Assert.Equal(2, list.Items.Count);
                Assert.Equal(2, Program.Config.Devices.Count);
                // A new alias given a character that names may not hold is removed too, and the
                // grid goes back to the first alias.
                using (DialogAnswer answer = new DialogAnswer(DialogResult.OK))
                {
                    Program.Click("NewDeviceAlias");
                    EndLabelEdit(list, "Pump.3");
                    Assert.Equal(new[] { Program.Resources.GetString("Message.InvalidCharacters") }, answer.Shown);
                }
                Assert.Equal(2, list.Items.Count);
                Assert.Same(((DeviceListItem)list.Items[0]).DeviceInfo, page.deviceInfoGridManager.DeviceInfoObj);
                SelectOnly(list, 1);

                // Renaming to a name already taken, whatever its case, or to nothing is refused;
                // Yes gives the rename up.
                foreach (string taken in new[] { "PUMP1", " " })
                    using (DialogAnswer answer = new DialogAnswer(DialogResult.Yes))
                    {
                        Program.Click("Rename");
                        EndLabelEdit(list, taken);
                        Assert.StartsWith(Program.Resources.GetString(taken == " " ? "Message.EmptyAlias" : "Message.DuplicateAlias"), answer.Shown[0]);
                        Assert.Equal("Pump2", Program.Config.Devices[1].DeviceName);
                    }

                // The grid refuses the same name, and an address that breaks its driver's rule.
                DeviceInfoGridManager grid = page.deviceInfoGridManager;
                TextBox name = (TextBox)page.Controls.Find("DeviceGrid.DeviceName", true)[0];
                Assert.True(Program.Enter(name, "Pump1"));
                Assert.False(DeviceInfoGridValidator.ValidState);
                Assert.Equal("Pump2", Program.Config.Devices[1].DeviceName);
                // Once the name is put back, a rename in the list to a free name is taken.
                Assert.False(Program.Enter(name, "Pump2"));
                Program.Click("Rename");
                EndLabelEdit(list, "Pump4");
                Assert.Equal("Pump4", Program.Config.Devices[1].DeviceName);
                Assert.False(Program.Enter(name, "Pump3"));
                Assert.Equal("Pump3", list.Items[1].Text);
                using (DialogAnswer answer = new DialogAnswer(DialogResult.OK))
                {
                    Assert.True(Program.Enter(grid.DeviceAddressValue.TextBox, "MBT:192.168.300.1/U"));
                    Assert.Contains("MBT:192.168.300.1/U", answer.Shown[0]);
                }
            }
            finally
            {
                DeviceInfoGridValidator.ValidState = true;
                Program.Config.Devices.Clear();
                Program.CloseMainForm(form);
            }
        }

        [Fact]
        public void EachDriverHasItsOwnAddressRule()
        {
            ValidateAddress rules = new ValidateAddress();
            string path = "/Configuration/DeviceAliases/DeviceAlias";
            // Modbus serial: a slave number from 1 to 247 and the PLC type.
            Assert.True(rules.validateAddressString(path, "DeviceAddress", "MODBUS01:17/U"));
            Assert.False(rules.validateAddressString(path, "DeviceAddress", "MODBUS01:248/U"));
            Assert.False(rules.validateAddressString(path, "DeviceAddress", "MODBUS01:17"));
            Assert.False(rules.validateAddressString(path, "DeviceAddress", "MODBUS01:17/U "));
            // Modbus TCP: four octets, then a port and a unit given in that order.
            Assert.True(rules.validateAddressString(path, "DeviceAddress", "MBT:192.168.1.10/U"));
            Assert.True(rules.validateAddressString(path, "DeviceAddress", "MBT:192.168.1.10:502;1/U"));
            Assert.False(rules.validateAddressString(path, "DeviceAddress", "MBT:192.168.1.10;1:502/U"));
            Assert.False(rules.validateAddressString(path, "DeviceAddress", "MBT:192.168.1/U"));
            // A prefix no driver claims is refused; an alias without an address waits for one.
            Assert.False(rules.validateAddressString(path, "DeviceAddress", "SIM:anything"));
            Assert.True(rules.validateAddressString(path, "DeviceAddress", ""));
        }
    }
}
