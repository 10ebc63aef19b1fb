/*
 * Sequentially laid-out tool record whose text is marshalled as a platform string pointer for
 * native calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Zallanex.OFS.OFSC.Win32.Structures
{
	/// <summary>
	/// Summary description for TOOLINFO.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet= CharSet.Auto)]
	public struct TOOLINFO
	{
		public int cbSize;
		public int flags;
		public IntPtr hwnd;
		public IntPtr uId;
		public RECT rect;
		public IntPtr hinst;
		[MarshalAs(UnmanagedType.LPTStr)] public String text;
		public IntPtr lparam;

		public TOOLINFO(int flags)
		{
			// cbSize holds the struct's own marshalled size; all other fields start at zero or
			// empty, and only flags comes from the caller.
			cbSize = Marshal.SizeOf(typeof(TOOLINFO));
			this.flags = flags;
			this.hwnd = IntPtr.Zero;
			this.uId = IntPtr.Zero;
			this.rect = new RECT(0,0,0,0);
			this.hinst = IntPtr.Zero;
			this.text = string.Empty;
			this.lparam = IntPtr.Zero;
		}
	}
}
