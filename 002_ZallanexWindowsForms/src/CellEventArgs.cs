/*
 * Event data that wraps one GridCellEntry and gives access to it and to its two GridCell objects,
 * CellInfo and CellInfoValue, which are read through the entry each time.
 */
using System;
namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Provides data for various cell-related events.
	/// </summary>
	public class CellEventArgs : EventArgs
	{ 
		private GridCellEntry _gridCellEntry;
        
        public CellEventArgs(GridCellEntry gridCellEntry)
		{
			_gridCellEntry= gridCellEntry;
		}

        public GridCell CellInfo
		{
			get
			{
				return _gridCellEntry.CellInfo;
			}
		}

	    public GridCellEntry GridCellEntry
		{
			get
			{
				return _gridCellEntry; 
			}
		}

		public GridCell CellInfoValue
		{
			get
			{
				return _gridCellEntry.CellInfoValue;
			}
		}
	}	
}
