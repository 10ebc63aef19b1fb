/*
 * A property grid editor that edits a driver address string in a modal DriverWizard dialog.
 * EditValue opens the wizard through the grid's editor service, seeding it with the current string
 * when that string is not blank. It returns the wizard's device address on OK, or the old value
 * otherwise. PaintValue draws an error icon for one fixed marker string.
 */
#region using

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.ComponentModel;
using Zallanex.OFS.OFSC.GUI;
using Zallanex.OFS.OFSC.GUI.Dialogs;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Resource;

#endregion

namespace Zallanex.OFS.OFSC.Core.TypeEditors
{
	/// <summary>
	/// Summary description for DriverTypeEditor.
	/// </summary>
    [SecurityPermissionAttribute(SecurityAction.Demand)]
	public class DriverTypeEditor : UITypeEditor
	{
		public DriverTypeEditor()
		{
		}
        [PermissionSet(SecurityAction.Demand, Name="FullTrust")]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{			
			return UITypeEditorEditStyle.Modal;
		}
        [PermissionSet(SecurityAction.Demand, Name="FullTrust")]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
            
            // Non-string values are passed back untouched, so the wizard only ever edits a string
            // value; a null value goes on to open an empty wizard.
            if (value != null && value.GetType() != typeof(string))
            {
                return value;
            }

            // Access the Property Browser's UI display service.
            IWindowsFormsEditorService editorService;
            editorService = (IWindowsFormsEditorService)provider.GetService(
                typeof(IWindowsFormsEditorService));
            if (editorService != null)
            {
                DriverWizard dlg;
                // A null, empty or whitespace-only value opens the wizard without a starting
                // address.
                if(value != null && ((string)value).Trim()!= string.Empty)
                    dlg = new DriverWizard((string)value);
                else
                    dlg = new DriverWizard ();
                
                dlg.StartPosition = FormStartPosition.CenterParent;
                // Showing the dialog through the editor service parents it to the grid, so
                // CenterParent centres it there.
                DialogResult DR = editorService.ShowDialog(dlg);
                if(DR == DialogResult.OK)
                {
                    return dlg.GetDeviceAddress();
                }
                else 
                {
                    // Cancel, or any other result, keeps the original string.
                    return (string)value;
                }
            }
                // Without the editor service no dialog can be shown, so the value comes back
                // unchanged.
                return (string) value;
        }
        
        public override void PaintValue(PaintValueEventArgs e)
        {
            // Only an exact match of this marker text gets the icon; any other value paints
            // nothing.
            if(e.Value is string && ((string)e.Value) == "Driver Not Configured !!")
            {
                IResourceService resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));

                Image errImg = (Image)resService.GetImage("Icons.14x14.Error");                
                // The 20 by 18 rectangle starts 2 pixels above and to the left of the paint
                // origin.
                Rectangle rect = new Rectangle();
                rect.Width = 20;
                rect.Height = 18;
                rect.X = -2;
                rect.Y = -2;
                e.Graphics.DrawImage(errImg, rect);
            }
        }
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }
	}
}
