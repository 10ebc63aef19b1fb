/*
 * Declares lookups by name for strings, images, bitmaps, icons and tooltip info, a reload hook and
 * a culture-change event.
 */
using System;
using System.Drawing;
using Zallanex.OFS.OFSC.Services;
using System.Windows.Forms;
using System.Resources;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Properties;

namespace Zallanex.OFS.OFSC.Services.Resource
{
    public interface IResourceService
    {
        string GetString(string name);
        object GetImage(string name);
        Bitmap GetBitmap(string name);
        Icon GetIcon(string name);
        ToolTipInfo GetToolTipInfo(string name);
        /// <summary>
        /// ReLoad has the shape of PropertyEventHandler, so it can be subscribed to a property
        /// event directly.
        /// </summary>
        void ReLoad(object sender, Services.Configuration.PropertyEventArgs e);
        event EventHandler CultureChanged;
    }
}
