/*
 * Wraps a native Win32 tooltip-class window. GetCreateParams builds popup balloon parameters
 * parented to the given top-level window. CreateHandle creates the window from them and then
 * raises it to topmost without moving, resizing or activating it.
 */
using System;
using System.Windows.Forms;

namespace Zallanex.OFS.OFSC.Components
{
	/// <summary>
	/// Hidden window class link tooltip to button.
	/// </summary>
	internal sealed class NativeTooltipWindow : NativeWindow
	{
		/// <summary>Topmost [07.10.2005]</summary>
		public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

		public NativeTooltipWindow()
		{
		}

		public bool IsHandleCreated
		{
			get { return (Handle != IntPtr.Zero); }
		}

		public void CreateHandle(IWin32Window topLevelControl)
		{
			// The SetWindowPos call below needs the handle created here, so it must run after this
			// call.
			base.CreateHandle( GetCreateParams(topLevelControl) );
			//Topmost [07.10.2005]
			Win32.NativeMethods.SetWindowPos(Handle, HWND_TOPMOST, 0, 0, 0, 0, Win32.NativeMethods.SWP_NOMOVE|Win32.NativeMethods.SWP_NOSIZE|Win32.NativeMethods.SWP_NOACTIVATE);
		}

		public CreateParams GetCreateParams(IWin32Window topLevelControl)
		{
			CreateParams cp = new CreateParams();
			cp.Parent = topLevelControl.Handle;
			cp.ClassName = "tooltips_class32"; //TOOLTIPS_CLASS
			cp.Style = unchecked((int)0x80000040); //WS_POPUP | TTS_BALLOON
			cp.ExStyle = 0;
			cp.Caption = string.Empty;
			return cp;
		}
	}
}
