/*
 * A bold, transparent label that serves as a collapsible group header. It paints a grey strip on
 * its left, a plus or minus icon in BitmapDrawRectangle and the Title text at the position of
 * TextDrawRectangle. A double-click, or a mouse press inside the icon rectangle, toggles IsExpand,
 * swaps the icon and raises Expand with the new state. The two icons are loaded once from the
 * class's resources and shared by every instance. Painting uses both rectangles as given, so
 * callers must set them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Summary description for GridLabel.
	/// </summary>
	public class GridLabel : System.Windows.Forms.Label
	{
        /// <summary>
        /// Receives the state after the toggle, where true means expanded.
        /// </summary>
        public delegate void ExpandClickEventHandler(bool toggleState);
		public event ExpandClickEventHandler  Expand;

    private bool isExpand = true;
    private System.ComponentModel.IContainer components;
    private string _title;

    private SolidBrush brush = new SolidBrush(Color.FromArgb(212, 208, 200));
    private Rectangle bitmapDrawRectangle;
    private Rectangle textDrawRectangle;
    private Image image;
    private static Image bitmapPlus;
    private static Image bitmapMinus;

    private SolidBrush textBrush1 = new SolidBrush(SystemColors.MenuText);
      
    /// <summary>
    /// Kept in step with isExpand by OnDoubleClick; ChangeImageState chooses the icon from this
    /// field alone.
    /// </summary>
    public ImageState imageState;

    /// <summary>
    /// Loads the shared plus and minus images once per type, from the resources tied to GridLabel.
    /// </summary>
    static GridLabel()
    {
        ResourceManager resManager = new System.Resources.ResourceManager(typeof(GridLabel));
        bitmapPlus = (Image)resManager.GetObject("plus.png");
        bitmapMinus = (Image)resManager.GetObject("minus.png");
        resManager.ReleaseAllResources();
    }

    public GridLabel()
		{
        InitializeComponent();

        this.BackColor = Color.Transparent;

        // -1 means no ImageList image; the icon is drawn in OnPaint instead.
        ImageIndex = -1;

        imageState = ImageState.Open;

        this.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        // Starts expanded, so the minus icon matches isExpand = true and ImageState.Open.
        image = bitmapMinus;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
            if (components != null)
                components.Dispose();
        base.Dispose(disposing);
    }

    public Rectangle BitmapDrawRectangle
    {
        get
        {
            return bitmapDrawRectangle;
        }

        set
        {
            bitmapDrawRectangle = value;
        }
    }

    public Rectangle TextDrawRectangle
    {
        get
        {
            return textDrawRectangle;
        }

        set
        {
            textDrawRectangle = value;
        }
    }

    public bool IsExpand
    {
        get
        {
            return isExpand;
        }

        set
        {
            isExpand = value;
        }
    }

    private void InitializeComponent()
    {
    }

    /// <summary>
    /// Draws in this order: the 17-pixel grey strip, then the icon over it, then the title, then
    /// the base label painting.
    /// </summary>
    protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
    {
        Rectangle r = new Rectangle(0, 0, 17, this.Height);
        pe.Graphics.FillRectangle(brush, r);

        pe.Graphics.DrawImage(image, this.bitmapDrawRectangle);
        
        StringFormat sf = new StringFormat();
        sf.Alignment = StringAlignment.Near;
        sf.Trimming = StringTrimming.Character;

        // Only the position of the text rectangle is used; the width and height come from the
        // whole control, so a long title runs to the right edge and is trimmed per character.
        Rectangle stringBounds = new Rectangle(textDrawRectangle.X, textDrawRectangle.Y, this.Width, this.Height);

        pe.Graphics.DrawString(this.Title, Font, textBrush1, stringBounds, sf);

        base.OnPaint(pe);
    }

    /// <summary>
    /// Toggles the state and picks the icon for the new state before raising Expand, so handlers
    /// already see the updated IsExpand.
    /// </summary>
    protected override void OnDoubleClick(EventArgs e)
    {
        IsExpand = !IsExpand;
        if (IsExpand)
        {
            image = bitmapMinus;
            imageState = ImageState.Open;
        }
        else
        {
            image = bitmapPlus;
            imageState = ImageState.Close;
        }

        if (Expand != null)
        {
            Expand(IsExpand);
        }
        
        base.OnDoubleClick(e);
    }

      /// <summary>
      /// With true it toggles only when the group is collapsed, so it works as "expand"; with false
      /// it toggles every time.
      /// </summary>
      public void InvokeDblClick(bool state)
      {
          
          if (state == true && IsExpand == true)
          {
              return;
          }
          OnDoubleClick(new EventArgs());
      }
    /// <summary>
    /// A press inside the icon rectangle is treated as a double-click, so a single click on the
    /// plus or minus toggles the group.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      if (bitmapDrawRectangle.Contains(new Point(e.X, e.Y)))
      {   
        this.OnDoubleClick(new EventArgs());
      }
      
    }

    /// <summary>
    /// Brings the icon in line with imageState as set from outside, then repaints; IsExpand is not
    /// changed.
    /// </summary>
    public void ChangeImageState()
    {
        if (imageState == ImageState.Open)
        {
            this.image = bitmapMinus;
        }
        else
        {
            this.image = bitmapPlus;
        }
        this.Invalidate();
    }

    public string Title
    {
        get
        {
            return _title;
        }

        // Repaints so the new title shows at once.
        set
        {
            _title = value;
            Invalidate();
        }
    }
  }
}
