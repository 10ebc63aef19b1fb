/*
 * Keeps an ordered list of WinForms controls, the list that GridCell.AddControls walks, with typed
 * add, insert, remove and lookup by position or by Name.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Zallanex.Windows.Forms
{
	
	public class GridCellControlCollection : CollectionBase
	{
		public GridCellControlCollection()
		{
		}
		public bool IsReadOnly
		{
			get { return false;}
		}
		public System.Windows.Forms.Control this[int index]
		{
			get
			{
				// Returns null when the item at index is not a Control.
				return InnerList[index] as Control;
				
			}
			set
			{
				// Writing through InnerList skips CollectionBase's OnValidate and OnSet hooks, and
				// the other members here skip their hooks the same way.
				InnerList[index] =value;
			}
		}
		public void RemoveAt(int index)
		{
			InnerList.RemoveAt( index);
		}
		public void Insert(int index, System.Windows.Forms.Control value)
		{
			InnerList.Insert( index, value );
		}
		public void Remove( System.Windows.Forms.Control value)
		{
			InnerList.Remove(value);
		}
		public bool Contains(System.Windows.Forms.Control value)
		{
			return InnerList.Contains( value );
		}
		public void Clear()
		{
			InnerList.Clear();
		}
		public int IndexOf( System.Windows.Forms.Control value )
		{
			return InnerList.IndexOf(value);
		}
		public int Add( System.Windows.Forms.Control value )
		{
			return InnerList.Add(value);
		}
		public bool IsFixedSize
		{
			get { return false;}
		}
        
		/// <summary>
		/// Linear search that returns the first control whose Name matches, or null when none does.
		/// </summary>
		public Control this[string ctrlName]
		{
			get
			{
				Control ctrl = null;
				foreach( System.Windows.Forms.Control ctl in InnerList )
				{
					if( ctl.Name == ctrlName )
					{
						ctrl = ctl;
						break;
					}
				}
				return ctrl;
			}
		}
		public bool IsSynchronized
		{
			get{ return false;}
		}
		public int Count
		{
			get{ return InnerList.Count;}
		}
		public void CopyTo( Array array, int index )
		{
			InnerList.CopyTo( array, index );
		}
	}
}
