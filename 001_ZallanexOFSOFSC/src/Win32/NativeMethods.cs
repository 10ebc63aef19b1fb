/*
 * P/Invoke declarations for user32 functions that position windows, send messages, handle focus
 * and show or enable windows. The same sealed class also holds the Win32 constant values used with
 * them, such as tooltip messages and styles, SetWindowPos flags and ShowWindow commands. The class
 * is split across two partial declarations and has a private constructor, so it is used only
 * through its static members. The SendMessage overloads differ only in the types of the window
 * handle, wParam and lParam, so callers can pass a TOOLINFO by reference, plain integers, IntPtr
 * values or a HandleRef without marshalling by hand.
 */
using System;
using System.Runtime.InteropServices;
using Zallanex.OFS.OFSC.Win32.Structures;

namespace Zallanex.OFS.OFSC.Win32
{
	#region NativeMethods

	/// <summary>
	/// Summary description for NativeMethods.
	/// </summary>
	public sealed partial class NativeMethods
	{
		#region Window Related Functions
		[DllImport("user32")]
		public static extern bool SetWindowPos(
			IntPtr hWnd,
			IntPtr hWndInsertAfter,
			int x,
			int y,
			int cx,
			int cy,
			int flags
			);

		/// <summary>
		/// The TOOLINFO is passed by reference, so the native side receives a pointer to the
		/// structure, as the tooltip TTM_ messages require.
		/// </summary>
		[DllImport("user32")]
		public static extern IntPtr SendMessage(
			IntPtr hWnd,      // handle to destination window
			int Msg,       // message
			int wParam,    // first message parameter
			ref TOOLINFO lParam   // second message parameter
			);

		[DllImport("user32")]
		public static extern IntPtr SendMessage(
			IntPtr hWnd,      // handle to destination window
			int Msg,       // message
			int wParam,    // first message parameter
			int lParam   // second message parameter
			);

		/// <summary>
		/// SetLastError=true lets callers read the Win32 error code afterwards with
		/// Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("User32", SetLastError=true)]
		public static extern int SendMessage(
			IntPtr hWnd,      // handle to destination window
			int Msg,       // message
			int wParam,    // first message parameter
			IntPtr lParam   // second message parameter
			);

		[DllImport("User32", SetLastError=true)]
		public static extern int SendMessage(
			IntPtr hWnd,      // handle to destination window
			int Msg,       // message
			IntPtr wParam,    // first message parameter
			IntPtr lParam   // second message parameter
			);

		/// <summary>
		/// A HandleRef keeps the managed object that owns the handle alive until the native call
		/// returns.
		/// </summary>
		[DllImport("User32", SetLastError=true)]
		public static extern int SendMessage(
			System.Runtime.InteropServices.HandleRef hWnd,                // handle to destination window
			int Msg,                 // message
			int wParam,    // first message parameter
			IntPtr lParam    // second message parameter
			);

		[DllImport("User32", SetLastError=true)]
		public static extern IntPtr SendMessage(
			System.Runtime.InteropServices.HandleRef hWnd,                // handle to destination window
			int msg,                 // message
			int wParam,    // first message parameter
			int lParam    // second message parameter
			);

		[DllImport("User32", SetLastError=true)]
		public static extern int GetClientRect(
			IntPtr hWnd,      // handle to destination window
			ref RECT lpRect  // second message parameter
			);

		/// <summary>
		/// ClientToScreen works on a POINT, so only the first two fields of the RECT, its left and
		/// top, are read and converted to screen coordinates.
		/// </summary>
		[DllImport("User32", SetLastError=true)]
		public static extern int ClientToScreen(
			IntPtr hWnd,      // handle to destination window
			ref RECT lpRect  // second message parameter
			);

		/// <summary>
		/// ExactSpelling=true means the runtime looks up only this exact entry point name, with no
		/// A or W suffix. Callers of GetFocus/SetFocus pair them to save and restore focus around
		/// modal dialogs.
		/// </summary>
		[DllImport("user32.dll",CharSet=CharSet.Auto, ExactSpelling=true)]
		public static extern IntPtr SetFocus (IntPtr hWnd);
		
		[DllImport("user32.dll",CharSet=CharSet.Auto, ExactSpelling=true)]
		public static extern IntPtr GetFocus();

		#endregion

		#region Show Message related functions
		/// <summary>
		/// Posts the show command, one of the SW_ constants below, without waiting for the target
		/// window's thread to process it.
		/// </summary>
		[DllImport("User32.dll")]
		public static extern int ShowWindowAsync(IntPtr hWnd, int swCommand);


		/// <summary>
		/// A nonzero enable value enables the window, and zero disables it.
		/// </summary>
		[DllImport("User32.dll")]
		public static extern int EnableWindow(IntPtr hWnd, int enable);
		#endregion

		//
		// Do not construct
		//
		private NativeMethods(){}
	}
	#endregion

	#region Constants

	/// <summary>
	/// Summary description for Constants.
	/// </summary>

	// http://msdn.microsoft.com/library/en-us/commctl/tooltip/macros.asp?frame=true

	public sealed partial class NativeMethods
	{
		public const int SWP_NOSIZE = 0x0001;
		public const int SWP_NOMOVE = 0x0002;
		public const int SWP_NOACTIVATE = 0x0010; 
		public const int SWP_NOZORDER = 0x0004; 

		public const string TOOLTIP_CLASS = "tooltips_class32";
		public const string TOOLTIPS_CLASS = TOOLTIP_CLASS;
		public const int WM_USER = 0x0400;
		/// <summary>
		/// 0x80000000 is larger than int.MaxValue, so unchecked keeps its bit pattern as
		/// int.MinValue.
		/// </summary>
		public const int WS_POPUP = unchecked((int)0x80000000);

		/// <summary>
		/// Tooltip messages are offsets from WM_USER. For example, TTM_TRACKACTIVATE = 0x0400 + 17
		/// = 0x0411.
		/// </summary>
		public const int TTM_TRACKACTIVATE = WM_USER + 17;
		public const int TTM_TRACKPOSITION = WM_USER + 18;
		public const int TTM_SETTITLE = WM_USER + 33;
		public const int TTM_SETTITLEW = TTM_SETTITLE;
		public const int TTM_SETDELAYTIME = WM_USER + 3;
		public const int TTM_SETMAXTIPWIDTH = WM_USER + 24;
		public const int TTF_CENTERTIP = 0x0002;
		public const int TTF_TRANSPARENT = 0x0100;
		public const int TTF_SUBCLASS = 0x0010; 
		public const int TTF_IDISHWND = 0x0001;
		public const int TTF_TRACK = 0x0020;
		public const int TTF_ABSOLUTE = 0x0080;
		public const int TTF_PARSELINKS = 0x1000;

		public const int TTM_ACTIVATE = WM_USER + 1;
		/// <summary>
		/// The A and W variants carry ANSI and Unicode strings respectively. The message a caller
		/// sends has to match how the strings in its TOOLINFO are marshalled.
		/// </summary>
		public const int TTM_ADDTOOLA = WM_USER + 4;
		public const int TTM_ADDTOOLW = WM_USER + 50;
		public const int TTM_UPDATETIPTEXTA = WM_USER + 12;
		public const int TTM_UPDATETIPTEXTW = WM_USER + 57;
		public const int TTM_DELTOOLA = WM_USER + 5;
		public const int TTM_DELTOOLW = WM_USER + 51;

		public const int TTS_ALWAYSTIP = 0x01;
		public const int TTS_NOPREFIX = 0x02;

		public const int TTS_BALLOON = 0x40;
		public const int TTS_CLOSE_Butt = 0x400;
		public const int TTS_CLOSE = 0x80;
		
		//Show window
		public const int SW_HIDE = 0;
		/// <summary>
		/// Some names share a value, such as SW_SHOWNORMAL and SW_NORMAL. SW_MAX equals the highest
		/// command, 11.
		/// </summary>
		public const int SW_SHOWNORMAL = 1;
		public const int SW_NORMAL = 1;
		public const int SW_SHOWMINIMIZED = 2;
		public const int SW_SHOWMAXIMIZED = 3;
		public const int SW_MAXIMIZE = 3;
		public const int SW_SHOWNOACTIVATE = 4;
		public const int SW_SHOW = 5;
		public const int SW_MINIMIZE = 6;
		public const int SW_SHOWMINNOACTIVE = 7;
		public const int SW_SHOWNA = 8;
		public const int SW_RESTORE = 9;
		public const int SW_SHOWDEFAULT = 10;
		public const int SW_FORCEMINIMIZE = 11;
		public const int SW_MAX = 11;
		
		/// <summary>
		/// The two parts add up to 0x07E9.
		/// </summary>
		public const int WM_LOSTFOCUS =0x0009 + 0x07E0;
		
		/// <summary>
		/// Chosen at run time from the system character size. On an ANSI system (size 1) the result
		/// is 0x1000 + 23 = 0x1017. On a Unicode system (size 2) it is 0x1000 + 118 = 0x1076.
		/// </summary>
		public static int LVM_EDITLABEL 
		{ 
			get
			{
				int listViewFirst = 0x1000;
				if (Marshal.SystemDefaultCharSize == 1)
				{
					return listViewFirst + 23;
				}
				return listViewFirst + 118;
			}
		}

	}
	#endregion
}
