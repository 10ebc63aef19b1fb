/*
 * Lets a property grid pick an image file. EditValue opens a cached open-file dialog and loads the
 * chosen file into an ImageExtend that also keeps the path. PaintValue then draws a thumbnail of
 * it. The last ImageExtend loaded is kept in imgExt and is drawn in preference to the value being
 * painted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.IO;

using Zallanex.OFS.OFSC.Win32;

namespace Zallanex.OFS.OFSC.Core.TypeEditors
{
	[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand)]
	public class ImageFilePathEditor : ImageEditor
	{
		/// <summary>
		/// Editor types whose filter entries may be appended to the dialog filter; the static
		/// constructor fills it once.
		/// </summary>
		private static System.Type[] imageExtenders1;
		private System.Windows.Forms.FileDialog fileDialog1;

		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		static ImageFilePathEditor()
		{
			System.Type[] arrayType = new System.Type[2] { typeof(System.Drawing.Design.BitmapEditor), typeof(System.Drawing.Design.MetafileEditor) };
			imageExtenders1 = arrayType;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a provider or an editor service, the incoming value is returned unchanged.
			if (provider != null)
			{
				IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (service == null)
					return value;

				// The dialog and its filter are built on the first edit only and then reused.
				if (this.fileDialog1 == null)
				{
					this.fileDialog1 = new OpenFileDialog();
					string filterEntry = ImageEditor.CreateFilterEntry(this);

					int i;

					for (i = 0; i < imageExtenders1.Length; i++)
					{
						ImageEditor editor = (ImageEditor)Activator.CreateInstance(imageExtenders1[i], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, null, null);
						System.Type type1 = this.GetType();
						System.Type type2 = editor.GetType();
						// An extender's entry is added only when it is a different type that is
						// still an instance of this editor's type; entries are joined with '|'.
						if (!type1.Equals(type2) && (editor != null) && type1.IsInstanceOfType(editor))
						{
							filterEntry = filterEntry + "|" + ImageEditor.CreateFilterEntry(editor);
						}
					}

					this.fileDialog1.Filter = filterEntry;
				}

				// The window that had focus is remembered, so the finally block can give focus
				// back even if loading throws.
				IntPtr focus = Win32.NativeMethods.GetFocus();
				try
				{
					if (this.fileDialog1.ShowDialog() == DialogResult.OK)
					{
						FileStream fileStream = new FileStream(fileDialog1.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);

						Image img = LoadFromStream(fileStream);
						value = this.imgExt = new ImageExtend(img, fileDialog1.FileName, 1);
					}
				}
				finally
				{
					if (focus != IntPtr.Zero)
					{
						Win32.NativeMethods.SetFocus(focus);
					}
				}

			}

			return value;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			if (e.Value is ImageExtend)
			{
				Image image;
				if (imgExt != null)
					image = imgExt.Image;
				else
					image = ((ImageExtend)e.Value).Image;
				Rectangle rectangle1 = e.Bounds;
				// Shrinking the rectangle by one pixel keeps the frame's right and bottom edges
				// inside the bounds.
				rectangle1.Width--;
				rectangle1.Height--;
				e.Graphics.DrawRectangle(SystemPens.WindowFrame, rectangle1);
				e.Graphics.DrawImage(image, e.Bounds);
			}
		}

		private ImageExtend imgExt;
	}
}
