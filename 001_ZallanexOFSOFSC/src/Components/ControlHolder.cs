/*
 * A panel that records, in index, the Tag of whichever of its RadioButton children was last
 * clicked.
 */
#region using

using System;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;

#endregion

namespace Zallanex.OFS.OFSC.Components
{
    /// <summary>
    /// Summary description for ControlHolder.
    /// </summary>
    
    public class ControlHolder : System.Windows.Forms.Panel
    {
        #region Members

        /// <summary>
        /// Holds the same value that the Index property reads and writes.
        /// </summary>
        public int index;
        #endregion

        public ControlHolder()
        {
        }

        protected override void OnControlAdded(System.Windows.Forms.ControlEventArgs e)
        {
            // This is an exact type match, so only plain RadioButton children get the click hook,
            // not subclasses.
            if(e.Control.GetType() == typeof(RadioButton))
            {
                e.Control.Click += new EventHandler(this.InvokeParent);
                base.OnControlAdded(e);
            }
        }

        public void InvokeParent(object sender, EventArgs args)
        {
            if( sender.GetType()!=typeof(RadioButton))
                return;

            RadioButton ctrl = (RadioButton)sender;
            // The sender's parent must be a ControlHolder and its Tag a boxed int; otherwise these
            // casts throw.
            ControlHolder cHolder = (ControlHolder)ctrl.Parent;
            cHolder.index = (int)ctrl.Tag;
        }
        #region Member Property interfaces

        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                index = value;
            }
        }
        #endregion
    }
}
