/*
 * Stacks the info cells of a PropertyGrid, one 28-pixel row each, and shows only the rows of a
 * CellCollection, in that collection's order. Every cell ever added stays in _gridInfoCells under
 * its row index, which is the count at the time it was added. ReArrangeCells places the listed
 * rows and removes the rest from the panel. Collapsing works on tempCollection, a copy of the
 * stored collection made at the first collapse: child rows are removed from it, and ExpandPanel
 * puts them back. ResetCollections drops the copy, and GetNextGridCell and GetPrevGridCell step
 * through whichever collection is in use.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Summary description for GridInfoPanel.
	/// </summary>
	public class GridInfoPanel :System.Windows.Forms.ContainerControl
	{
		private System.ComponentModel.Container components = null;
		public SortedList _gridInfoCells;
		private Pen p1 = new Pen( SystemColors.Control, 1);
		private SolidBrush brush = new SolidBrush( Color.FromArgb( 212, 208, 200 ) );
		private CellCollection _cellCollection;

		private CellCollection tempCollection;
		public GridInfoPanel()
		{
			InitializeComponent();
			_gridInfoCells = new SortedList();
			this.BackColor = Color.White;
			// With Opaque set, the system paints no background, so OnPaint fills the whole client
			// area itself.
			this.SetStyle(ControlStyles.Opaque, true);
			this.SizeChanged += new EventHandler(GridInfoPanel_SizeChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		

		/// <summary>
		/// Counts every info cell added, including rows currently removed from the panel.
		/// </summary>
		public int VisibleRows
		{
			get
			{
				return _gridInfoCells.Count ;
			}
		}

		#region Drawing
		protected override void OnPaint(PaintEventArgs pe)
		{
			Rectangle r1 = new Rectangle( 0, 0, 20, Height );
			using( SolidBrush backBrush = new SolidBrush( BackColor ) )
			{
				pe.Graphics.FillRectangle( backBrush, ClientRectangle );
			}
			pe.Graphics.DrawLine( p1, 0, Height - 1, Width, Height - 1);
			pe.Graphics.FillRectangle( brush, r1 );
			base.OnPaint(pe);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
		}

		#endregion

		public GridCell GetGridInfoCell( int rowIndex )
		{
			// SortedList returns null for a row index that was never added.
			GridCell gridCell = _gridInfoCells[ rowIndex ] as GridCell;
			return gridCell;
		}

		/// <summary>
		/// gridCell must be in _gridInfoCells, or GetKey(-1) throws. On the last shown row, or when
		/// the next row is one the grid does not build, this returns that row's own cell. It
		/// returns null when the row is not in the shown collection.
		/// </summary>
		public GridCell GetNextGridCell( GridCell gridCell )
		{
			int gridInfoCellIndex = _gridInfoCells.IndexOfValue( gridCell );
			Int32 rowIndex = ( Int32 )_gridInfoCells.GetKey( gridInfoCellIndex );
			GridCell retCell = null;
            int nextRowIndex = 0;
			// While rows are collapsed, tempCollection is used so hidden rows are skipped: with
			// shown indexes 0, 1, 4 and 5, the row after 1 is 4. ReArrangeCells must have stored a
			// collection first, or tempCollection.Count throws.
			CellCollection tempCollection = this.tempCollection == null ? _cellCollection : this.tempCollection;
			for( int i = 0 ; i < tempCollection.Count ; i++ )
			{  
			    
				if( tempCollection[i].Index == rowIndex )
				{
				  if( i+1 > tempCollection.Count - 1 )
				  {
					  nextRowIndex = tempCollection[i].Index;
				  }
					
				  else 
				  {
					  nextRowIndex = tempCollection[i+1].Index;
				  }

					try
					{
						retCell = (GridCell)this._gridInfoCells[ nextRowIndex] ?? gridCell;
					}
					catch( Exception )
					{
						
					}
					break;
				}

			}
			
			return retCell;

		}

		public GridCell GetPrevGridCell( GridCell gridCell )
		{
			int gridInfoCellIndex = _gridInfoCells.IndexOfValue( gridCell );
			Int32 rowIndex = ( Int32 )_gridInfoCells.GetKey( gridInfoCellIndex );
			GridCell retCell = null;
            int prevRowIndex = 0;

			CellCollection tempCollection = this.tempCollection == null ? _cellCollection : this.tempCollection;
			for( int i = 0 ; i < tempCollection.Count ; i++ )
			{  
				if( tempCollection[i].Index == rowIndex )
				{
				    // The first shown row has no predecessor, so its own cell is returned. Unlike
				    // GetNextGridCell there is no fallback, so an index missing from
				    // _gridInfoCells gives null.
				    if( i  == 0 )
					{
						prevRowIndex = tempCollection[0].Index;
					}		
				    else
				    {		
              			prevRowIndex = tempCollection[i-1].Index;
				    }

					retCell = (GridCell)this._gridInfoCells[ prevRowIndex];
					break;
				}
			}
			return retCell;
		}

		public void AddGridCell( GridCell gridCell )
		{
			this.Controls.Add( gridCell );
			_gridInfoCells.Add( _gridInfoCells.Count, gridCell );

		}

		public GridCell AddGridCell( Zallanex.Windows.Forms.PropertyGrid grid )
		{
			this.SuspendLayout();
			// New cells are half the grid width and 28 pixels high. RowIndex and key are both the
			// current count, so the third cell added gets RowIndex 2 and a top of 2 * 28 = 56.
			GridCell gridCell = new GridCell(  grid.Width/2 , 28, grid );
			gridCell.RowIndex = _gridInfoCells.Count;
			gridCell.Location = new Point( this.Location.X, _gridInfoCells.Count * 28 );
            gridCell.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			gridCell.IsGridInfoCell = true;
			this.Controls.Add( gridCell );
			_gridInfoCells.Add( _gridInfoCells.Count, gridCell );
			this.ResumeLayout( false );

			return gridCell;
		}

		public void ReArrangeCells( CellCollection cellCollection )
		{
			// A null argument reuses the collection stored by an earlier call. If both are null,
			// the call below returns without change.
			if( cellCollection == null )
				cellCollection = this._cellCollection;
			else 
				this._cellCollection = cellCollection;
			this.ReArrangeCells( _cellCollection, true );
		}

		public void ReArrangeCells( CellCollection cellCollection, bool util )
		{
			if( cellCollection == null )
				return;
			this.SuspendLayout();

			// Hidden rows are dropped from the panel first. Their cells stay in _gridInfoCells and
			// are not disposed. Rows still shown stay on: under Mono a row taken off loses the
			// panel's note of the field being typed in, which then is not validated on leaving.
			ArrayList shownCells = new ArrayList();
			foreach( Cell cell in cellCollection )
				shownCells.Add( _gridInfoCells[cell.Index] );
			foreach( Control row in new ArrayList( Controls ) )
				if( !shownCells.Contains( row ) )
					Controls.Remove( row );

			int cellHeight     = 28;
			int availableIndex = 0;
			
			// Listed rows are stacked with no gaps in collection order and stretched to the panel
			// width; rows 0, 3 and 4 get tops 0, 28 and 56. A listed row that was removed earlier
			// is added back to the panel.
			for( int i=0;i<cellCollection.Count; i++ )
			{
				
				Cell cell = cellCollection[i];
				GridCell gridInfoCell = _gridInfoCells[cell.Index] as GridCell;
				
				if( gridInfoCell != null )
				{
					gridInfoCell.SuspendLayout();

					gridInfoCell.Location = new Point( 0, availableIndex++ * cellHeight );
					gridInfoCell.Width    = this.Width;
					gridInfoCell.Height   = cellHeight;
					gridInfoCell.ResumeLayout();
					if( !this.Controls.Contains( gridInfoCell ) )
						this.Controls.Add( gridInfoCell );
				}

			}
			this.ResumeLayout( false );
		}

		private CellCollection CloneCollection( CellCollection collection )
		{
			CellCollection cellCollection = new CellCollection();
			foreach( Cell cell in collection )
			{
				cellCollection.Add( cell );
			}
			return cellCollection;
		}

        public void ExpandPanel(GridCell cell)
        {
            // Nothing has been collapsed since the last reset, so there is nothing to reinsert.
            if (this.tempCollection == null)
                return;

            CellCollection cellCol = _cellCollection;

            int rowIndex = cell.RowIndex;
            Cell lastCell = this.tempCollection.GetCellOnIndex(rowIndex);

            int startIndex = this.tempCollection.IndexOf(lastCell);

            // Children come in ascending row order from ChildGridCells and go one after another
            // right after the parent's position. A child already listed is removed first so it
            // does not appear twice. For tempCollection rows 0, 1, 5 and children 2, 3, 4 of row
            // 1, startIndex is 1 and the result is 0, 1, 2, 3, 4, 5.
            foreach (GridCellEntry entry in cell.ChildGridCells.Values)
            {
                // Children are looked up in the full stored collection, because tempCollection no
                // longer holds them.
                Cell subCell = cellCol.GetCellOnIndex(entry.CellInfo.RowIndex);

                if (subCell != null)
                {
                    if (this.tempCollection.Contains(subCell))
                    {
                        this.tempCollection.Remove(subCell);
                    }

                    if (entry.CellInfo.IsParentCell && (entry.CellInfo.Controls[0] as Control) is GridLabel)
                    {
                        GridLabel subCellLbl = (entry.CellInfo.Controls[0] as Control) as GridLabel;
                        subCellLbl.imageState = ImageState.Open;
                        subCellLbl.IsExpand = true;
                        subCellLbl.ChangeImageState();
                    }
                    this.tempCollection.Insert(++startIndex, subCell);
                }
            }

            this.ReArrangeCells(this.tempCollection, true);
        }

		public void CollapsePanel( GridCell cell ) 
		{
			
			if( this.tempCollection == null)
			{
				if( this._cellCollection == null )
					return;
				// The first collapse after a reset copies the stored collection, so the stored one
				// keeps every row.
				this.tempCollection = CloneCollection ( this._cellCollection );
			}
			
			foreach( GridCellEntry entry in cell.ChildGridCells.Values )
			{
				this.tempCollection.Remove( entry.CellInfo.RowIndex );
			}
			

			this.ReArrangeCells( tempCollection, true );
		}

		public int GetGridInfoCellIndex( GridCell gridCell )
		{
			// Returns the row index key, not the position in the list. Returns -1 when the cell is
			// absent or nothing has been added.
			int gridInfoCellIndex = -1;
			if( this._gridInfoCells != null && _gridInfoCells.Count > 0 )
			{
				gridInfoCellIndex = _gridInfoCells.IndexOfValue( gridCell );
				if( gridInfoCellIndex != -1 )
				{
					gridInfoCellIndex = ( Int32 )_gridInfoCells.GetKey( gridInfoCellIndex );
				}
			}
			return gridInfoCellIndex;
		}

		/// <summary>
		/// Rows without an info cell are skipped, as in ReArrangeCells. A parent cell's first
		/// control must be a GridLabel.
		/// </summary>
		public void ChangeCellImageState( CellCollection cellCollection )
		{
			// Marks every parent row in the collection as expanded, with the open image.
			for( int i=0;i<cellCollection.Count; i++ )
			{

				Cell cell = cellCollection[i];
				GridCell gridInfoCell = _gridInfoCells[cell.Index] as GridCell;

				if( gridInfoCell != null && gridInfoCell.IsParentCell )
				{
					GridLabel lbl = (gridInfoCell.Controls[0] as Control) as GridLabel;
					lbl.imageState = ImageState.Open;
					lbl.IsExpand = true;
					lbl.ChangeImageState();
				}
			}
		}

		public void ResetCollections()
		{
			// After this, GetNextGridCell and GetPrevGridCell use the stored collection again,
			// ExpandPanel does nothing, and the next collapse makes a fresh copy.
			this.tempCollection = null;
		}

		private void GridInfoPanel_SizeChanged(object sender, EventArgs e)
		{
		}
	}
}
