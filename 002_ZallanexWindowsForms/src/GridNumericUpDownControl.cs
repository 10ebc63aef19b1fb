/*
 * A user control that frames a borderless, read-only NumericUpDown with a maximum of 4000 inside a
 * 3D-bordered panel, and exposes both the inner control and the panel.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Summary description for GridNumericUpDownControl.
	/// </summary>
	public class GridNumericUpDownControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.BackColor = System.Drawing.SystemColors.Window;
            this.numericUpDown1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.numericUpDown1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDown1.Location = new System.Drawing.Point(1, 0);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.ReadOnly = true;
            this.numericUpDown1.Size = new System.Drawing.Size(111, 17);
            this.numericUpDown1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.numericUpDown1);
            this.panel1.Location = new System.Drawing.Point(4, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(115, 19);
            this.panel1.TabIndex = 1;
            // 
            // GridNumericUpDownControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "GridNumericUpDownControl";
            this.Size = new System.Drawing.Size(125, 23);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        public GridNumericUpDownControl()
        {
            
            InitializeComponent();

            // An empty ContextMenu replaces the default one, so a right-click on the number shows
            // no menu items.
            numericUpDown1.ContextMenu = new ContextMenu();
        }

        public NumericUpDown NumericUpDownControl
        {
            get { return numericUpDown1; }
        }

        public System.Windows.Forms.Panel Panel1
        {
            get { return panel1; }
        }


        /// <summary>
        /// Refreshes the inner control each time this control paints, so it redraws together with
        /// its frame.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            numericUpDown1.Refresh();

            base.OnPaint (e);
        }
    }
}
