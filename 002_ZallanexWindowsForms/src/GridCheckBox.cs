using System.Drawing;
using System.Windows.Forms;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Check box of a grid cell, drawn like GridRadioButton.
	/// </summary>
	public class GridCheckBox : System.Windows.Forms.CheckBox, IGridControlBase
	{
		public GridCheckBox()
		{
			this.Font = new Font( "Tahoma", 8.25F );
			this.FlatStyle = System.Windows.Forms.FlatStyle.System;
		}

		/// <summary>
		/// A read-only box is disabled and shows its text grey.
		/// </summary>
		public void MakeReadOnly( bool readOnly )
		{
			this.Enabled = !readOnly;
			this.BackColor = Color.White;
			this.ForeColor = readOnly ? Color.DarkGray : Color.Black;
		}
	}
}
