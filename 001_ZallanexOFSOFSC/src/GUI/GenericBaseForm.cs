/*
 * A base form whose size, icon and caption are set in InitializeComponent, for other forms to
 * derive from.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Resources;

#endregion

namespace Zallanex.OFS.OFSC.GUI
{
    /// <summary>
    /// Summary description for GenericBaseForm.
    /// </summary>
    public class GenericBaseForm : Form
    {
        #region Constructers


        public GenericBaseForm()
        {
            InitializeComponent();
        }

        #endregion
        //Initialize the Members
        private System.ComponentModel.Container components;

        #region Protected Methods

        /// <summary>
        /// components is never assigned in this class, so the null check skips its disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(GenericBaseForm));
            
            this.AutoScaleBaseSize = new Size(5, 13);
            
            this.ClientSize = new Size(592, 182);
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.Name = "GenericBaseForm";
            this.Text = "GenericBaseForm";
            this.Load += new System.EventHandler(this.GenericBaseForm_Load);
        }
        #endregion
        #region Implementation Methods

        /// <summary>
        /// Hooked to Load, but does nothing.
        /// </summary>
        private void GenericBaseForm_Load(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
