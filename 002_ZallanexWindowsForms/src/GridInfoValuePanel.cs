namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// The value half of the property grid: a GridInfoPanel whose cells hold the row values and
	/// can be disabled row by row.
	/// </summary>
	public class GridInfoValuePanel : GridInfoPanel
	{
		/// <summary>
		/// Value cells are not drawn with the info cells' side bar.
		/// </summary>
		public new GridCell AddGridCell( PropertyGrid grid )
		{
			GridCell gridCell = base.AddGridCell( grid );
			gridCell.IsGridInfoCell = false;
			return gridCell;
		}

		public GridCell GetGridInfoValueCell( int rowIndex )
		{
			return GetGridInfoCell( rowIndex );
		}

		public int GetGridInfoValueCellIndex( GridCell gridCell )
		{
			return GetGridInfoCellIndex( gridCell );
		}

		public void DisableRow( int rowIndex )
		{
			GetGridInfoValueCell( rowIndex ).Enabled = false;
		}

		public void EnableRow( int rowIndex )
		{
			GetGridInfoValueCell( rowIndex ).Enabled = true;
		}
	}
}
