/*
 * Property-grid editor that opens a modal OpenFileDialog and returns the chosen file name as the
 * new value. It returns the incoming value unchanged if there is no service provider, the host
 * supplies no IWindowsFormsEditorService, or the user cancels or selects nothing. The dialog
 * filter comes from the MultiConfigService. Win32 focus is captured before the dialog opens and
 * restored afterwards.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing.Imaging;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Core.TypeConverters;
using Zallanex.OFS.OFSC.Win32;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Services.Configuration;


namespace Zallanex.OFS.OFSC.Core.TypeEditors
{	
	#region SymbolBrowseEditor

	/// <summary>
	/// Summary description for SymbolBrowseEditor.
	/// </summary> 

	[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
	public class SymbolBrowseEditor : UITypeEditor
	{
		/// <summary>
		/// Created lazily on the first edit and reused afterwards, so later edits reopen it with
		/// the state left by the previous browse.
		/// </summary>
		private OpenFileDialog fBrowseDialog;
		
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return false;
		}
 
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
 
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (provider != null) 
			{
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc == null)
				{
					return value;
				}
				if (this.fBrowseDialog == null)
				{
					this.fBrowseDialog = new OpenFileDialog();					
				}
                
				// The handle is saved before ShowDialog so that the finally block can give focus
				// back to the window that had it. A zero handle means no window had focus, and
				// nothing is restored.
				IntPtr IntHandle = NativeMethods.GetFocus();
				try
				{
					MultiConfigService cs = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
					string filterStr = cs.GetFilterString();
					this.fBrowseDialog.Filter= filterStr;
					DialogResult dlgResult = this.fBrowseDialog.ShowDialog();

					// Both OK and a non-empty file name are needed. Otherwise the original value
					// is returned below.
					if(dlgResult == DialogResult.OK && this.fBrowseDialog.FileName != string.Empty)
					{
						return this.fBrowseDialog.FileName;
					}
				}
				finally
				{
					if (IntHandle!=IntPtr.Zero)
					{
						NativeMethods.SetFocus(IntHandle);
					}
				}
			}
			return value;
		}
	}
	#endregion
}
