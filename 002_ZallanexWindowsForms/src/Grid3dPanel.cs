using System.Drawing;
using System.Windows.Forms;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Raised title bar above the property grid, showing Title.
	/// </summary>
	public class Grid3dPanel : System.Windows.Forms.Panel
	{
		private string _title = string.Empty;

		public Grid3dPanel()
		{
			this.SetStyle( ControlStyles.ResizeRedraw, true );
		}

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
				Invalidate();
			}
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			ControlPaint.DrawBorder3D( e.Graphics, ClientRectangle, Border3DStyle.RaisedInner );
			TextRenderer.DrawText( e.Graphics, _title, Font, new Rectangle( 4, 0, Width - 8, Height ),
				ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis );
		}
	}
}
