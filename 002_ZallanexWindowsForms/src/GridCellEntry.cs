/*
 * Pairs the two GridCell objects of one row: CellInfo, whose RowIndex keys a parent's
 * ChildGridCells, and CellInfoValue.
 */
namespace Zallanex.Windows.Forms
{
	public class GridCellEntry
	{
		private GridCell _gridCellInfo;
		private GridCell _gridCellInfoValue;

		public GridCellEntry( GridCell gridCellInfo, GridCell gridCellInfoValue )
		{
			_gridCellInfo = gridCellInfo;
			_gridCellInfoValue = gridCellInfoValue;
		}

		public GridCell CellInfo
		{
			get
			{
				return _gridCellInfo;
			}
		}

		public GridCell CellInfoValue
		{
			get
			{
				return _gridCellInfoValue;
			}
		}
	}
}
