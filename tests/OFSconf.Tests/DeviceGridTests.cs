/*
 * Checks that CellContext picks a device's grid rows by the driver its address names, and that
 * DeviceInfoGridManager.PopulateGrid shows them. NewDevice builds a device from the
 * configuration's template and also serves DriverWizardTests. ShownRows fills a fresh grid and
 * reads back each shown row's label name. Holds searches a CellCollection for one row.
 */
using System.Collections;
using System.Windows.Forms;
using Xunit;
using Zallanex.OFS.OFSC.Core;
using Zallanex.Windows.Forms;
using Zallanex.Windows.Forms.Enums;
using PropertyGrid = Zallanex.Windows.Forms.PropertyGrid;

namespace OFSconf.Tests
{
    [Collection("Program")]
    public class DeviceGridTests
    {
        /// <summary>
        /// Public so other test classes can build devices the same way; it reads
        /// Program.Config.DeviceTemplate, the state the "Program" collection shares.
        /// </summary>
        public static DeviceInfo NewDevice(string name, string address)
        {
            DeviceInfo device = Program.Config.DeviceTemplate.GetNewDevice();
            device.DeviceName = name;
            device.DeviceAddress = address;
            return device;
        }

        private static System.Collections.Generic.List<string> ShownRows(DeviceInfo device)
        {
            PropertyGrid grid = new PropertyGrid();
            DeviceInfoGridManager manager = new DeviceInfoGridManager(grid, device);
            manager.PopulateGrid();
            var rows = new System.Collections.Generic.List<string>();
            // Each control on the label panel is one shown row, and its first child carries the
            // row's name, such as "Display.DeviceName".
            foreach (Control cell in grid._gidInfoPnl.Controls)
                rows.Add(cell.Controls[0].Name);
            return rows;
        }

        private static bool Holds(CellCollection cells, DeviceProperty row)
        {
            foreach (Cell cell in cells)
                if (cell.RowIndex == row)
                    return true;
            return false;
        }

        [Fact]
        public void EachDriverGetsItsOwnRowsAndTheGridShowsThem()
        {
            DeviceInfo tcp = NewDevice("Tcp", "MBT:192.168.1.10/U");
            DeviceInfo serial = NewDevice("Serial", "MODBUS01:17/U");

            // The MBT (Modbus TCP) address brings the TCPIP and PushData rows, and the MODBUS01
            // serial address brings neither TCPIP nor ModBusIndex.
            CellCollection tcpCells = CellContext.Instance.GetContext(tcp);
            Assert.True(Holds(tcpCells, DeviceProperty.TCPIP));
            Assert.True(Holds(tcpCells, DeviceProperty.PushData));
            CellCollection serialCells = CellContext.Instance.GetContext(serial);
            Assert.False(Holds(serialCells, DeviceProperty.TCPIP));
            Assert.False(Holds(serialCells, DeviceProperty.ModBusIndex));
            foreach (CellCollection cells in new[] { tcpCells, serialCells })
            {
                // Both drivers share the name and address rows, and neither gets a DeviceID row.
                Assert.True(Holds(cells, DeviceProperty.DeviceName) && Holds(cells, DeviceProperty.DeviceAddress));
                Assert.False(Holds(cells, DeviceProperty.DeviceID));
            }

            var tcpRows = ShownRows(tcp);
            // The first four shown rows are the same for any driver and come in this order; the
            // driver's own rows such as Display.IPAddress follow.
            Assert.Equal(new[] { "Display.DeviceName", "Display.DeviceAddress", "Display.DeviceImage", "Display.GenericDeviceInfo" }, tcpRows.GetRange(0, 4).ToArray());
            Assert.Contains("Display.IPAddress", tcpRows);
            Assert.DoesNotContain("Display.IPAddress", ShownRows(serial));
        }
    }
}
