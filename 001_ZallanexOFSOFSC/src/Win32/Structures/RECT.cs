/*
 * Rectangle stored as edges; the point-and-size constructor adds size to position, so (10,20) with
 * 30x40 gives right 40 and bottom 60.
 */
using System.Drawing;

namespace Zallanex.OFS.OFSC.Win32.Structures
{
	/// <summary>
	/// Summary description for RECT.
	/// </summary>
	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;

		public RECT(int left,int top,int right,int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		public RECT(Point topLeft, Size size)
		{
			left = topLeft.X;
			top = topLeft.Y;
			right = topLeft.X + size.Width;
			bottom = topLeft.Y + size.Height;
		}
	}
}
