/*
 * Detects whether another process of this program is already running and, if so, acts on that
 * process's window and tells the user.
 */
using System.Windows.Forms;

namespace Zallanex.OFS.OFSC.Win32
{
	/// <summary>
	/// Summary description for NativeWrapper.
	/// </summary>
	public class NativeWrapper
	{
		/// <summary>
		/// Private constructor: the class is used only through its static method.
		/// </summary>
		private NativeWrapper()
		{
		}

		public static bool CheckExistingInstance()
		{
			System.Reflection.AssemblyName asmName = System.Reflection.Assembly.GetExecutingAssembly().GetName(false); 
			System.Diagnostics.Process[] instances = System.Diagnostics.Process.GetProcessesByName(asmName.Name);

			if(instances.Length > 1)
			{
				// The list includes this process, so the other one is whichever of the first two
				// entries has a different Id; with three or more running, only that one is acted
				// on.
				System.Diagnostics.Process other = instances[0].Id == System.Diagnostics.Process.GetCurrentProcess().Id ? instances[1] : instances[0];
				Control ctrl = Control.FromHandle(other.MainWindowHandle);
				NativeMethods.ShowWindowAsync(other.MainWindowHandle, 2);
				NativeMethods.ShowWindowAsync(other.MainWindowHandle, 9);
				MessageBox.Show(ctrl, "Configuration tool is Allready Running !!");
				return true;
			}

			return false;
		}
	}
}
