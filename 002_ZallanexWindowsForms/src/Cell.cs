using Zallanex.Windows.Forms.Enums;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Names one row of the property grid and the state it is shown in.
	/// </summary>
	public class Cell
	{
		private DeviceProperty _rowIndex;
		private CellState _state;

		public Cell( DeviceProperty rowIndex, CellState state )
		{
			_rowIndex = rowIndex;
			_state = state;
		}

		public DeviceProperty RowIndex
		{
			get
			{
				return _rowIndex;
			}
		}

		/// <summary>
		/// The row as the key the grid panels file their cells under.
		/// </summary>
		public int Index
		{
			get
			{
				return ( int )_rowIndex;
			}
		}

		public CellState State
		{
			get
			{
				return _state;
			}
			set
			{
				_state = value;
			}
		}
	}
}
