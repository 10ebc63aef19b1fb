using System.Drawing;
using System.Windows.Forms;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Text box of a grid cell. SourceObj holds the object the value belongs to.
	/// </summary>
	public class GridTextBox : System.Windows.Forms.TextBox, IGridControlBase
	{
		private object _sourceObj;

		public object SourceObj
		{
			get
			{
				return _sourceObj;
			}
			set
			{
				_sourceObj = value;
			}
		}

		/// <summary>
		/// A read-only box keeps its white background and shows its text grey.
		/// </summary>
		public void MakeReadOnly( bool readOnly )
		{
			this.ReadOnly = readOnly;
			this.BackColor = Color.White;
			this.ForeColor = readOnly ? Color.DarkGray : Color.Black;
		}
	}
}
