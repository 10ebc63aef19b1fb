/*
 * A user control that puts a small picture box to the left of a GridBrowseControl. The browse
 * control's button is hidden at construction. The button and text box are passed through from the
 * inner control, and MakeReadOnly switches them between an enabled and a greyed look. The designer
 * layout is adjusted once, when the control loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Summary description for GridImageBrowseControl.
	/// </summary>
  public class GridImageBrowseControl : System.Windows.Forms.UserControl, IGridControlBase
  {
    private System.Windows.Forms.PictureBox imglbl;
    private Zallanex.Windows.Forms.GridBrowseControl gridBrowseControl1;
    private System.ComponentModel.Container components = null;

    public GridImageBrowseControl()
    {
        InitializeComponent();
        this.Font = new Font("Tahoma", 8.25f);
        // Hidden right after InitializeComponent, so the control starts by showing only the image
        // and the text box; BrowseButton still returns this same button.
        this.gridBrowseControl1.BrowseButton.Hide();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.imglbl = new System.Windows.Forms.PictureBox();
        this.gridBrowseControl1 = new Zallanex.Windows.Forms.GridBrowseControl();
        this.SuspendLayout();
        // 
        // imglbl
        // 
        this.imglbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.imglbl.Dock = System.Windows.Forms.DockStyle.Left;
        this.imglbl.Location = new System.Drawing.Point(0, 0);
        this.imglbl.Name = "imglbl";
        this.imglbl.Size = new System.Drawing.Size(32, 24);
        this.imglbl.TabIndex = 0;
        this.imglbl.TabStop = false;
        // 
        // gridBrowseControl1
        // 
        this.gridBrowseControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridBrowseControl1.Location = new System.Drawing.Point(32, 0);
        this.gridBrowseControl1.Name = "gridBrowseControl1";
        this.gridBrowseControl1.Size = new System.Drawing.Size(400, 24);
        this.gridBrowseControl1.SourceObj = null;
        this.gridBrowseControl1.TabIndex = 1;
        // 
        // GridImageBrowseControl
        // 
       
        this.Controls.Add(this.gridBrowseControl1);
        this.Controls.Add(this.imglbl);
        this.Name = "GridImageBrowseControl";
        this.Size = new System.Drawing.Size(432, 24);
        this.Load += new System.EventHandler(this.GridImageBrowseControl_Load);
        this.ResumeLayout(false);

    }
    #endregion

    public Button BrowseButton
    {
      get
      {
        return this.gridBrowseControl1.BrowseButton;
      }
    }

    public TextBox TextBox
    {
      get
      {
        return this.gridBrowseControl1.TextBox;
      }
    }

    /// <summary>
    /// With true the browse button is disabled and the text is drawn dark grey on white; with false
    /// the button is enabled and the text is drawn black.
    /// </summary>
    public void MakeReadOnly(bool state)
    {
        if (state == true)
        {
            this.BrowseButton.Enabled = false;
            this.TextBox.ReadOnly = true;
            this.TextBox.BackColor = Color.White;
            this.TextBox.ForeColor = Color.DarkGray;
        }
        else
        {
            this.BrowseButton.Enabled = true;
            this.TextBox.ReadOnly = true;
            this.TextBox.BackColor = Color.White;
            this.TextBox.ForeColor = Color.Black;
        }
    }

    /// <summary>
    /// Runs once on Load: shrinks the picture to a 16 by 16 stretched icon and moves the browse
    /// control to x = 18, making it 10 pixels narrower than this control, for example 422 wide for
    /// the default 432.
    /// </summary>
    private void GridImageBrowseControl_Load(object sender, EventArgs e)
    {
        imglbl.Size = new Size(16, 16);
        imglbl.SizeMode = PictureBoxSizeMode.StretchImage;

        gridBrowseControl1.Location = new Point(18, 0);
        gridBrowseControl1.Size = new Size(this.Width - 10, this.Height);
    }

    /// <summary>
    /// Write-only; the image is stretched to the 16 by 16 size set on Load.
    /// </summary>
    public Image Image
    {
      set
      {
        imglbl.Image = value;
      }
    }
  }
}
