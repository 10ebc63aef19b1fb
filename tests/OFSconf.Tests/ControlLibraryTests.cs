/*
 * Tests the PropertyGrid control library on its own, without the main form. GridWithRows builds a
 * bare grid. Each test hands ReArrangeControls a CellCollection that picks the rows to show. It
 * then checks what the label panel (_gidInfoPnl) and the value panel (_gridInfoValuePnl) hold and
 * where the rows sit. The last test checks how MakeReadOnly acts on a text box and on a check box.
 */
using PropertyGrid = Zallanex.Windows.Forms.PropertyGrid;
using Xunit;
using Zallanex.Windows.Forms;
using Zallanex.Windows.Forms.Enums;

namespace OFSconf.Tests
{
    public class ControlLibraryTests
    {
        /// <summary>
        /// Adds the given number of rows, each with one GridLabel in its info cell named "Row" plus
        /// its index, so rows = 6 gives labels Row0 to Row5.
        /// </summary>
        private static PropertyGrid GridWithRows(int rows)
        {
            PropertyGrid grid = new PropertyGrid();
            for (int i = 0; i < rows; i++)
            {
                GridCellEntry entry = grid.AddRow();
                GridLabel label = new GridLabel();
                label.Name = "Row" + i;
                entry.CellInfo.AddControl(label);
            }
            return grid;
        }

        [Fact]
        public void ReArrangeControlsShowsOnlyTheGivenRowsInRowOrder()
        {
            PropertyGrid grid = GridWithRows(6);
            CellCollection cells = new CellCollection();
            cells.Add(new Cell(DeviceProperty.General, CellState.Enabled));
            cells.Add(new Cell(DeviceProperty.DeviceName, CellState.Enabled));
            cells.Add(new Cell(DeviceProperty.ModbusBaud, CellState.Disabled));

            grid.ReArrangeControls(cells);

            // Three cells go in but only two rows land on the label panel, row 1 first and then
            // row 4, which sits at Top 28, one row's height below it; row 2 is left off.
            Assert.Equal(2, grid._gidInfoPnl.Controls.Count);
            Assert.Same(grid._gidInfoPnl.GetGridInfoCell(1), grid._gidInfoPnl.Controls[0]);
            Assert.Equal(28, grid._gidInfoPnl.GetGridInfoCell(4).Top);
            Assert.False(grid._gidInfoPnl.Controls.Contains(grid._gidInfoPnl.GetGridInfoCell(2)));
            Assert.True(grid._gridInfoValuePnl.Controls.Contains(grid._gridInfoValuePnl.GetGridInfoValueCell(4)));

            // A row shown before and after stays on the panel, so the panel keeps it as the row
            // being edited.
            grid._gridInfoValuePnl.ActiveControl = grid._gridInfoValuePnl.GetGridInfoValueCell(4);
            grid.ReArrangeControls(cells);
            Assert.Same(grid._gridInfoValuePnl.GetGridInfoValueCell(4), grid._gridInfoValuePnl.ActiveControl);
        }

        [Fact]
        public void CollapseAndExpandHideAndShowTheChildRows()
        {
            PropertyGrid grid = GridWithRows(3);
            GridCellEntry parent = grid.GetGridCellEntry(0);
            parent.CellInfo.IsParentCell = true;
            parent.CellInfo.AddChildCell(grid.GetGridCellEntry(1));
            CellCollection cells = new CellCollection();
            for (int i = 0; i < 3; i++)
                cells.Add(new Cell((DeviceProperty)i, CellState.Enabled));
            grid.ReArrangeControls(cells);

            parent.CellInfo.Collapse();
            Assert.False(grid._gidInfoPnl.Controls.Contains(grid.GetGridCellEntry(1).CellInfo));
            // With child row 1 taken off the panel, row 2 moves up into its place at Top 28; after
            // Expand it goes back to 56, two 28-pixel rows down.
            Assert.Equal(28, grid.GetGridCellEntry(2).CellInfo.Top);

            parent.CellInfo.Expand();
            Assert.True(grid._gidInfoPnl.Controls.Contains(grid.GetGridCellEntry(1).CellInfo));
            Assert.Equal(56, grid.GetGridCellEntry(2).CellInfo.Top);
        }

        [Fact]
        public void ReadOnlyGridControlsRefuseEdits()
        {
            GridTextBox textBox = new GridTextBox();
            // The text box becomes ReadOnly while the check box is disabled instead, as the
            // assertions below check; false undoes both.
            textBox.MakeReadOnly(true);
            GridCheckBox checkBox = new GridCheckBox();
            checkBox.MakeReadOnly(true);

            Assert.True(textBox.ReadOnly);
            Assert.False(checkBox.Enabled);

            textBox.MakeReadOnly(false);
            checkBox.MakeReadOnly(false);
            Assert.False(textBox.ReadOnly);
            Assert.True(checkBox.Enabled);
        }
    }
}
