/*
 * A two-column grid control with a left panel of info cells and a right panel of value cells, kept
 * in step row by row. RenderGrid rebuilds both panels with one fixed-height cell per row, and
 * AddRow, AddControl and AddControls extend or fill them. Expanding and collapsing pass through
 * both panels inside a layout suspension, then raise GridRearrange, HeightChanged and the
 * expanding/expanded events. A cell change is relayed through GridCellChanged and, only when that
 * event has a handler, moves the label highlight from the cell held in _prevGridCell to the new
 * one. Lookups pair the same row index in both panels into a GridCellEntry.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using Zallanex.Windows.Forms.Enums;

namespace Zallanex.Windows.Forms
{
    public class PropertyGrid : System.Windows.Forms.ContainerControl
    {
        /// <summary>
        /// Row height in pixels, used to place cells and to compute the heights set and reported on
        /// rearrangement; five rows give 140.
        /// </summary>
        private const int CELLHEIGHT = 28;
        public GridInfoPanel _gidInfoPnl;
        public GridInfoValuePanel _gridInfoValuePnl;
        PropertyBrowser browser;
        object _selectedObject;
        /// <summary>
        /// The info/value pair last selected through gridCellInfo_CellChanged; it stays null until
        /// the first change, so GetNextGridCell and GetPrevGridCell need a selection to have
        /// happened first.
        /// </summary>
        GridCellEntry _prevGridCell;

        #region Events

        public delegate void GridCellChangedEventHandler(object sender, CellEventArgs e);

        public event EventHandler GridExpanding;

        public event EventHandler GridExpanded;

        /// <summary>
        /// Raised with a null sender, so handlers cannot tell which grid fired it.
        /// </summary>
        public virtual void OnGridExpanding(EventArgs ea)
        {
            if (GridExpanding != null) GridExpanding(null, ea);
        }

        public virtual void OnGridExpanded(EventArgs ea)
        {
            if (GridExpanded != null) GridExpanded(null, ea);
        }

        public event GridCellChangedEventHandler GridCellChanged;

        public event EventHandler GridRearrange;

        public event EventHandler HeightChanged;

        #endregion

        #region Constructor/Destructors

        /// <summary>
        /// InitializeComponent runs first, so the White set afterwards replaces the Control back
        /// colour it assigns; _selectedObject starts as a bare object rather than null.
        /// </summary>
        public PropertyGrid()
        {
            InitializeComponent();
            _selectedObject = new object();
            this.BackColor = System.Drawing.Color.White;
            _prevGridCell = null;
            this.Validating += new CancelEventHandler(DeviceInfoGrid_Validating);
            TabStop = false;
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged (e);
        }

        /// <summary>
        /// Setting this rebuilds the grid at once, discarding every existing cell and any controls
        /// placed in them.
        /// </summary>
        public int Rows
        {
            get { return _rows; }
            set { 
                _rows = value;
                RenderGrid();
            }
        }

        public object SelectedObject
        {
            get { return _selectedObject; }
            set { _selectedObject = value; }
        }

        public GridCellEntry PrevGridCell
        {
            get { return _prevGridCell; }
        }

        public PropertyBrowser Browser
        {
            get { return browser; }
            set { browser = value; }
        }

        private Zallanex.Windows.Forms.Enums.TabPosition tabPosition;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._gidInfoPnl = new GridInfoPanel();
            this._gridInfoValuePnl = new GridInfoValuePanel();
            this.SuspendLayout();
            // 
            // _gidInfoPnl
            // 
            this._gidInfoPnl.BackColor = System.Drawing.SystemColors.Control;
            this._gidInfoPnl.Dock = System.Windows.Forms.DockStyle.Left;
            this._gidInfoPnl.Location = new System.Drawing.Point(0, 0);
            this._gidInfoPnl.Name = "_gidInfoPnl";
            this._gidInfoPnl.Size = new System.Drawing.Size(150, 296);
            this._gidInfoPnl.TabIndex = 0;
            // 
            // _gridInfoValuePnl
            // 
            this._gridInfoValuePnl.BackColor = System.Drawing.SystemColors.Control;
            this._gridInfoValuePnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gridInfoValuePnl.Location = new System.Drawing.Point(232, 0);
            this._gridInfoValuePnl.Name = "_gridInfoValuePnl";
            this._gridInfoValuePnl.Size = new System.Drawing.Size(280, 296);
            this._gridInfoValuePnl.TabIndex = 1;
            this._gridInfoValuePnl.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            // 
            // PropertyGrid
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this._gridInfoValuePnl);
            this.Controls.Add(this._gidInfoPnl);
            this.Name = "Grid";
            this.Size = new System.Drawing.Size(512, 296);
            this.Resize += new System.EventHandler(this.OnGridResize);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion //Constructor/Destructors

        #region Methods

        /// <summary>
        /// Creates Grid Control with Grid Categories
        /// </summary>
        public void RenderGrid()
        {
            ClearCells();
            // The cells are cleared before this check, so mismatched panel heights leave the grid
            // empty rather than half built.
            if (_gidInfoPnl.Height != _gridInfoValuePnl.Height) return;
            int _iCellHeight = CELLHEIGHT;
            for (int _iRow = 0; _iRow < _rows; _iRow++)
            {
                    GridCell gridCellInfo;
                        gridCellInfo = new GridCell(_gidInfoPnl.Width, _iCellHeight, this);
                        // The row index is followed by a literal 0, so row 3 becomes
                        // "GridCell_30"; only the info cells get a name.
                        gridCellInfo.Name = "GridCell_" + _iRow.ToString() + 0.ToString();
                        gridCellInfo.BackColor = System.Drawing.Color.Gray;
                        // Rows stack from the top at multiples of the cell height; row 2 sits at y
                        // = 56.
                        gridCellInfo.Location = new Point(_gidInfoPnl.Location.X, _iRow * _iCellHeight);
                        gridCellInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        _gidInfoPnl.AddGridCell(gridCellInfo);
                        GridCell gridCellInfoValue = new GridCell(_gridInfoValuePnl.Width, _iCellHeight, this);
                        gridCellInfoValue.Location = new Point(0, _iRow * _iCellHeight);
                        gridCellInfoValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        gridCellInfoValue.BackColor = System.Drawing.Color.Gray;
                        _gridInfoValuePnl.AddGridCell(gridCellInfoValue);
            }
        }
        public void DisableRow(int rowIndex)
        {
            _gridInfoValuePnl.DisableRow(rowIndex);
        }

        public void EnableRow(int rowIndex)
        {
            _gridInfoValuePnl.EnableRow(rowIndex);
        }

        /// <summary>
        /// Clears Category Cells
        /// </summary>
        private void ClearCells()
        {
            _gidInfoPnl.Controls.Clear();
            _gridInfoValuePnl.Controls.Clear();
        }

        /// <summary>
        /// Order matters: both panels change inside one layout suspension, then GridRearrange,
        /// HeightChanged and GridExpanded follow with the new layout in place.
        /// </summary>
        public void ExpandGrid(GridCell cell)
        {
            OnGridExpanding(null);
            this.SuspendLayout();
            _gidInfoPnl.ExpandPanel(cell);
            _gridInfoValuePnl.ExpandPanel(cell);
            
            this.ResumeLayout(true);
			// The affected cell is passed as sender.
			if (GridRearrange != null) GridRearrange(cell, System.EventArgs.Empty);
            // The new height is passed as the sender, boxed, and counts the info panel's controls;
            // an empty panel raises no HeightChanged.
            if (_gidInfoPnl.Controls.Count != 0)
                OnHeightChanged(_gidInfoPnl.Controls.Count * CELLHEIGHT);
            OnGridExpanded(null);
        }

        public void OnHeightChanged(int height)
        {
            if (HeightChanged!= null) HeightChanged(height, System.EventArgs.Empty);
        }

        /// <summary>
        /// Follows the same sequence as ExpandGrid and also raises GridExpanding and GridExpanded,
        /// so those events alone do not tell a collapse from an expand.
        /// </summary>
        public void CollapseGrid(GridCell cell)
        {
            OnGridExpanding(null);
            this.SuspendLayout();
            
            _gidInfoPnl.CollapsePanel(cell);
            
            _gridInfoValuePnl.CollapsePanel(cell);
            this.ResumeLayout(true);
			if (GridRearrange != null) GridRearrange(cell, System.EventArgs.Empty);
            if (_gidInfoPnl.Controls.Count != 0)
                OnHeightChanged(_gidInfoPnl.Controls.Count * CELLHEIGHT);
            OnGridExpanded(null);
        }

        public void ReArrangeControls(CellCollection cellCollection)
        {
            // The height never drops below 282: 8 cells give 224 and become 282, while 12 cells
            // give 336.
            int height = CELLHEIGHT * cellCollection.Count;
            if (height < 282)
                this.Height = 282;
            else
                this.Height = height;
            // Giving both panels the same height keeps the equality check in RenderGrid passing.
            _gidInfoPnl.Height = this.Height;
            _gridInfoValuePnl.Height = this.Height;
            // Both collections are reset before the cells are laid out again; only the info panel
            // updates cell images.
            _gidInfoPnl.ResetCollections();
            _gridInfoValuePnl.ResetCollections();
            _gidInfoPnl.ReArrangeCells(cellCollection);
            _gidInfoPnl.ChangeCellImageState(cellCollection);
            _gridInfoValuePnl.ReArrangeCells(cellCollection);
        }

        public void AddControl(int gridCellIndex)
        {
            // Both new cells copy the size of row 0's info cell, so at least one row must already
            // exist.
            GridCellEntry tmpGridCell = GetGridCellEntry(0);
            GridCell gridCellInfo = new GridCell(tmpGridCell.CellInfo.Width, tmpGridCell.CellInfo.Height, this);
            _gidInfoPnl.AddGridCell(gridCellInfo);
            GridCell gridCellInfoValue = new GridCell(tmpGridCell.CellInfo.Width, tmpGridCell.CellInfo.Height, this);
            _gridInfoValuePnl.AddGridCell(gridCellInfoValue);
            // Only the row count is raised here; the grid is not rebuilt, just repainted.
            _rows++;
            this.Invalidate();
        }

        private void OnPaint(object sender, PaintEventArgs pe)
        {
            base.OnPaint (pe);
        }
        public void AddControls(ArrayList ctrls)
        {
            // The grid is rebuilt first, so entry i goes to value cell i and the list should not
            // hold more entries than _rows.
            this.RenderGrid();
            for (int i = 0;i < ctrls.Count;i++)
            {
                if (i == 4)
                    Console.WriteLine("Break Here");
                GridCell cell = _gridInfoValuePnl.GetGridInfoValueCell(i);
                // Each entry is cast with as, so an item of another type arrives as null.
                cell.AddControls(ctrls[i] as GridCellControlCollection);
            }
        }

        public int GetGridCellInfoIndex(GridCell gridCell)
        {
            return _gidInfoPnl.GetGridInfoCellIndex(gridCell);
        }
        
        public GridCellEntry GetGridCellEntry(GridCell gridCell)
        {
            GridCellEntry entry = null;
            // The info panel is searched first, then the value panel; a cell in neither yields a
            // null entry.
            int index = _gidInfoPnl.GetGridInfoCellIndex(gridCell);
            if (index == -1)
            {
                index = _gridInfoValuePnl.GetGridInfoValueCellIndex(gridCell);
            }
            if (index != -1)
            {
                GridCell infoCell = _gidInfoPnl.GetGridInfoCell(index);
                GridCell infoValueCell = _gridInfoValuePnl.GetGridInfoValueCell(index);
                entry = new GridCellEntry(infoCell, infoValueCell);
            }
            return entry;
        }

        public GridCellEntry GetGridCellEntry(int rowIndex)
        {
            GridCellEntry tmpCellEntry = null;
            // The index is passed through unchecked to both panels.
            GridCell tmpInfoCell = _gidInfoPnl.GetGridInfoCell(rowIndex);
            GridCell tmpInfoValueCell = _gridInfoValuePnl.GetGridInfoValueCell(rowIndex);
            tmpCellEntry = new GridCellEntry(tmpInfoCell, tmpInfoValueCell);
            return tmpCellEntry;
        }

        public GridCellEntry GetNextGridCell()
        {
            GridCell gridCellInfo = _gidInfoPnl.GetNextGridCell(this.PrevGridCell.CellInfo);
            return GetGridCellEntry(gridCellInfo);
        }

        public GridCellEntry GetPrevGridCell()
        {
            GridCell gridCellInfo = _gidInfoPnl.GetPrevGridCell(this.PrevGridCell.CellInfo);
            return GetGridCellEntry(gridCellInfo);
        }

        private void OnGridResize(object sender, EventArgs e)
        {
            if (this.Width/2 != _gidInfoPnl.Width)
                _gidInfoPnl.Width = this.Width/2;
            // The width always ends at 297, whatever the halving step above set.
            _gidInfoPnl.Width = 297;
        }

        public GridCellEntry AddRow()
        {
            GridCell cellInfo = _gidInfoPnl.AddGridCell(this);
            GridCell cellInfoValue = _gridInfoValuePnl.AddGridCell(this);
            // Both cells of the row feed the same handler, so a change in either column drives
            // selection and highlighting.
            cellInfo.CellChanged +=new GridCell.CellChangedEventHandler(gridCellInfo_CellChanged);
            cellInfoValue.CellChanged +=new GridCell.CellChangedEventHandler(gridCellInfo_CellChanged);
            GridCellEntry entry = new GridCellEntry(cellInfo, cellInfoValue);
            // The count is taken from the info panel's list instead of being incremented, keeping
            // it equal to the cells actually present.
            _rows = _gidInfoPnl._gridInfoCells.Count;
            return entry;
        }

        public void gridCellInfo_CellChanged(object sender, CellEventArgs e)
        {
            if (GridCellChanged != null)
            {
                // The changed info cell is passed as sender; everything below runs only when this
                // event has a handler.
                GridCellChanged(e.CellInfo, e);
                //Modify color of selected cell
                if (_prevGridCell == null)
                    _prevGridCell = e.GridCellEntry;
                if (_prevGridCell != null)
                {
                    // The casts force a reference comparison, so reselecting the same cell leaves
                    // its highlight in place.
                    if (_prevGridCell.CellInfo != null && (object)_prevGridCell.CellInfo != (object)e.CellInfo)
                    {
                        // Each cell is expected to have at least one child control; a label in
                        // first position is the only thing recoloured.
                        if (_prevGridCell.CellInfo.Controls[0] is GridLabel)
                        {
                            GridLabel  labl = _prevGridCell.CellInfo.Controls[0] as GridLabel;
                            labl.BackColor = Color.Transparent;
                            labl.ForeColor = Color.Black;
                            _prevGridCell.CellInfo.Invalidate();
                        }
                    }
                }

                GridCell currCell = e.CellInfo;
                if (currCell.Controls[0] is GridLabel)
                {
                    GridLabel labl = currCell.Controls[0] as GridLabel;
                    // Alpha 70 over RGB (60, 120, 210) gives a translucent blue highlight.
                    labl.BackColor = Color.FromArgb((int)70, (int)60, (int)120, (int)210);
                }
                // The new pair is stored so the next change can clear this highlight.
                _prevGridCell = new GridCellEntry(e.CellInfo, e.CellInfoValue);
            }
        }
        
        public void Disable()
        {
            // Only the direct children of the value panel are switched; the info column stays
            // active.
            foreach (Control ctrl in _gridInfoValuePnl.Controls)
            {
                ctrl.Enabled = false;
            }
        }

        public void Enable()
        {
            foreach (Control ctrl in _gridInfoValuePnl.Controls)
            {
                ctrl.Enabled = true;
            }
        }
        #endregion //Methods

        /// <summary>
        /// Attached in the constructor; it does nothing, so validation is never cancelled.
        /// </summary>
        private void DeviceInfoGrid_Validating(object sender, CancelEventArgs e)
        {
        }

        public Zallanex.Windows.Forms.Enums.TabPosition TabPosition
        {
            get{ return tabPosition; }
            set{ tabPosition = value;}
        }

        /// <summary>
        /// Row count used by RenderGrid; AddControl and AddRow change it without rebuilding.
        /// </summary>
        int _rows;
        System.ComponentModel.Container components;
    }
}
