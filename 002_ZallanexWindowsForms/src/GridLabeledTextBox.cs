/*
 * A user control that pairs an auto-sized label with a GridTextBox placed at x = 80, exposing both
 * through LabelControl and TextBoxControl. The text box is made multiline with a 3D border, and a
 * KeyPress handler lets only digits, Backspace and Escape into it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Summary description for GridLabeledTextBox.
	/// </summary>
	public class GridLabeledTextBox : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private GridTextBox textBox1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GridLabeledTextBox()
		{
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set after InitializeComponent, so these values replace the borderless, single-line
			// designer settings.
			textBox1.Multiline = true;
			textBox1.BorderStyle = BorderStyle.Fixed3D;
      textBox1.KeyPress += new KeyPressEventHandler(textBox1_KeyPress);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new Zallanex.Windows.Forms.GridTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 16);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox1
            // 
            this.textBox1.AutoSize = false;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(80, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(72, 17);
            this.textBox1.SourceObj = null;
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "";
            // 
            // GridLabeledTextBox
            // 
            
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "GridLabeledTextBox";
            this.Size = new System.Drawing.Size(160, 64);
            this.ResumeLayout(false);

		}
		#endregion

		public Label LabelControl
		{
			get
			{
				return label1;
			}
		}

		public GridTextBox TextBoxControl
		{
			get
			{
				return textBox1;
			}
		}

    /// <summary>
    /// True for the character codes of '0' to '9' (48 to 57), Backspace (8) and Escape (27).
    /// </summary>
    private bool IsNumeric(int Val)
    {
        return ((Val >= 48 && Val <= 57) || Val == 8 || Val == 27);
    }

		/// <summary>
		/// Marking the event handled drops the character, so a letter such as 'a' (97) never
		/// reaches the text box, while '5' (53) passes through.
		/// </summary>
		private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
		{
      int Val = e.KeyChar;
      if (IsNumeric(Val) == false)
      {
          e.Handled = true;
          return;
      }
      e.Handled = false;
		}	
	}
}
