/*
 * UI type editor that opens a modal folder browser from a property grid and returns the chosen
 * path. It returns the unchanged value when there is no provider or editor service, when the
 * dialog is cancelled, or when the chosen path is empty. The window that had focus is captured
 * through NativeMethods before the dialog and given focus again afterwards.
 */
using System;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Zallanex.OFS.OFSC.Win32;

namespace Zallanex.OFS.OFSC.Core.TypeEditors
{
	[SecurityPermission(SecurityAction.Demand)]
    public class DirectoryBrowseEditor : UITypeEditor
	{
		/// <summary>
		/// One dialog is kept per editor instance and reused across edits, so its SelectedPath
		/// carries over from one edit to the next.
		/// </summary>
		FolderBrowserDialog fBrowseDialog = new FolderBrowserDialog();

		public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			return false;
		}

		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (provider != null)
			{
				IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (svc == null)
				{
					return value;
				}
				// Recreates the dialog if the field has been set to null.
				if (fBrowseDialog == null)
				{
					fBrowseDialog = new FolderBrowserDialog();
				}
				// Focus is captured before the modal dialog so that the finally block can hand it
				// back even if ShowDialog throws; a zero handle is not restored.
				IntPtr hWnd = NativeMethods.GetFocus();
				try
				{
					fBrowseDialog.ShowNewFolderButton = true;
					// An OK with an empty path is treated like a cancel, and the old value is
					// kept.
					if (fBrowseDialog.ShowDialog() == DialogResult.OK && fBrowseDialog.SelectedPath != string.Empty)
					{
						return fBrowseDialog.SelectedPath;
					}
				}
				finally
				{
					if (hWnd != IntPtr.Zero)
					{
						NativeMethods.SetFocus(hWnd);
					}
				}
			}
			return value;
		}
	}
}
