using System.Collections;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// The rows a grid shows, kept in row order. A cell already held is not added again, so
	/// adding it twice only restates it.
	/// </summary>
	public class CellCollection : CollectionBase
	{
		public Cell this[int index]
		{
			get
			{
				return InnerList[index] as Cell;
			}
		}

		public void Add( Cell cell )
		{
			if( InnerList.Contains( cell ) )
				return;
			int position = 0;
			while( position < InnerList.Count && this[position].Index <= cell.Index )
				position++;
			InnerList.Insert( position, cell );
		}

		public void Add( CellCollection cells )
		{
			foreach( Cell cell in cells )
			{
				Add( cell );
			}
		}

		public void Insert( int index, Cell cell )
		{
			InnerList.Insert( index, cell );
		}

		public void Remove( Cell cell )
		{
			InnerList.Remove( cell );
		}

		/// <summary>
		/// Removes the cell of that row, if one is held.
		/// </summary>
		public void Remove( int rowIndex )
		{
			InnerList.Remove( GetCellOnIndex( rowIndex ) );
		}

		public bool Contains( Cell cell )
		{
			return InnerList.Contains( cell );
		}

		public int IndexOf( Cell cell )
		{
			return InnerList.IndexOf( cell );
		}

		/// <summary>
		/// Returns the cell of that row, or null when none is held.
		/// </summary>
		public Cell GetCellOnIndex( int rowIndex )
		{
			foreach( Cell cell in InnerList )
			{
				if( cell.Index == rowIndex )
					return cell;
			}
			return null;
		}
	}
}
