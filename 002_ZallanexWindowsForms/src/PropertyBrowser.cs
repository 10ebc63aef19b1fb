/*
 * A user control that stacks a title panel on top, a scrolling container holding the internal
 * PropertyGrid, a splitter and a description area at the bottom. It links itself to the grid at
 * construction. ProcessCmdKey drives keyboard navigation, using the grid's TabPosition as a small
 * state machine. At Level00 the arrow keys move between cells and expand or collapse groups. Tab
 * steps into the selected cell's value controls (Level01), then to its browse button, and then to
 * Level02, where keys get default handling. Entering the control reselects the grid's last cell
 * and starts again at Level00.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;


namespace Zallanex.Windows.Forms
{
	/// <summary>
	/// Summary description for PropertyBrowser.
	/// </summary>
	public class PropertyBrowser : System.Windows.Forms.UserControl
	{
    private System.ComponentModel.Container components;
    
    /// <summary>
    /// Height of the title band painted in OnPaint; the filled rectangle is one pixel less, 25
    /// pixels.
    /// </summary>
    private const int titleBarHeight = 26;
    private int internalWidth;

    /// <summary>
    /// Semi-transparent colours, alpha 200 for the disabled background and alpha 70 for the
    /// highlight, so they tint whatever lies beneath them.
    /// </summary>
    private static System.Drawing.Color disabledColour = System.Drawing.Color.FromArgb(200,212,208,200);
    private static System.Drawing.Color highlightColour = System.Drawing.Color.FromArgb(70,60,120,210);
    /// <summary>
    /// Shown by default; ToolBarVisible updates this flag and the layout together.
    /// </summary>
    private bool _isToolbarVisible =  true;

    public Grid3dPanel grid3dPanel1;
    private System.Windows.Forms.Panel panel2;
    public GridContainer gridContainer1;
    private PropertyGrid internalGrid;
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.Panel panel1;
    private GridDescriptionControl gridDescriptionControl1;

    /// <summary>
    /// Property browser User Control ctor
    /// </summary>
		public PropertyBrowser()
		{
      try
      {
  			// This call is required by the Windows.Forms Designer.
	  		InitializeComponent();

        // Gives the grid a reference back to this browser.
        internalGrid.Browser = this;

        gridContainer1.Width = internalWidth;
        // The grid reports rearranges and height changes through these events; the handlers focus
        // a cell and resize the grid.
        internalGrid.GridRearrange += new EventHandler(deviceInfoGrid1_GridRearrange);
        internalGrid.HeightChanged += new EventHandler(deviceInfoGrid1_HeightChanged);
        // Enter resets keyboard navigation each time focus comes into this control.
        this.Enter += new EventHandler(PropertyBrowser_Enter);
			}
			catch (NullReferenceException s)
			{
			    string s1 = s.Message;
			}
    }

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

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.grid3dPanel1 = new Zallanex.Windows.Forms.Grid3dPanel();
        this.panel2 = new System.Windows.Forms.Panel();
        this.gridContainer1 = new Zallanex.Windows.Forms.GridContainer();
        this.internalGrid = new Zallanex.Windows.Forms.PropertyGrid();
        this.splitter1 = new System.Windows.Forms.Splitter();
        this.panel1 = new System.Windows.Forms.Panel();
        this.gridDescriptionControl1 = new GridDescriptionControl();
        this.panel2.SuspendLayout();
        this.gridContainer1.SuspendLayout();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // grid3dPanel1
        // 
        this.grid3dPanel1.BackColor = System.Drawing.SystemColors.Control;
        this.grid3dPanel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.grid3dPanel1.Location = new System.Drawing.Point(0, 0);
        this.grid3dPanel1.Name = "grid3dPanel1";
        this.grid3dPanel1.Size = new System.Drawing.Size(732, 25);
        this.grid3dPanel1.TabIndex = 7;
        this.grid3dPanel1.Title = "";
        // 
        // panel2
        // 
        this.panel2.Controls.Add(this.gridContainer1);
        this.panel2.Controls.Add(this.splitter1);
        this.panel2.Controls.Add(this.panel1);
        this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel2.Location = new System.Drawing.Point(0, 25);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(732, 311);
        this.panel2.TabIndex = 8;
        // 
        // gridContainer1
        // 
        this.gridContainer1.AutoScroll = true;
        this.gridContainer1.BackColor = System.Drawing.Color.White;
        this.gridContainer1.Controls.Add(this.internalGrid);
        this.gridContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridContainer1.Location = new System.Drawing.Point(0, 0);
        this.gridContainer1.Name = "gridContainer1";
        this.gridContainer1.Size = new System.Drawing.Size(732, 209);
        this.gridContainer1.TabIndex = 3;
        this.gridContainer1.Text = "gridContainer1";
        // 
        // internalGrid
        // 
        this.internalGrid.AutoScroll = true;
        this.internalGrid.BackColor = System.Drawing.Color.White;
        this.internalGrid.Browser = null;
        this.internalGrid.Location = new System.Drawing.Point(0, 0);
        this.internalGrid.Name = "internalGrid";
        this.internalGrid.Rows = 0;
        this.internalGrid.SelectedObject = null;
        this.internalGrid.Size = new System.Drawing.Size(783, 735);
        this.internalGrid.TabIndex = 0;
        this.internalGrid.TabPosition = Zallanex.Windows.Forms.Enums.TabPosition.Level00;
        this.internalGrid.TabStop = false;
        this.internalGrid.Text = "internalGrid";
        // 
        // splitter1
        // 
        this.splitter1.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
        this.splitter1.BackColor = System.Drawing.SystemColors.Control;
        this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.splitter1.Location = new System.Drawing.Point(0, 209);
        this.splitter1.Name = "splitter1";
        this.splitter1.Size = new System.Drawing.Size(732, 2);
        this.splitter1.TabIndex = 4;
        this.splitter1.TabStop = false;
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.gridDescriptionControl1);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panel1.Location = new System.Drawing.Point(0, 211);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(732, 100);
        this.panel1.TabIndex = 5;
        // 
        // gridDescriptionControl1
        // 
        this.gridDescriptionControl1.BackColor = System.Drawing.SystemColors.Control;
        this.gridDescriptionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridDescriptionControl1.Location = new System.Drawing.Point(0, 0);
        this.gridDescriptionControl1.Name = "gridDescriptionControl1";
        this.gridDescriptionControl1.Padding = new System.Windows.Forms.Padding(6);
        this.gridDescriptionControl1.Size = new System.Drawing.Size(732, 100);
        this.gridDescriptionControl1.TabIndex = 3;
        // 
        // PropertyBrowser
        // 
        this.BackColor = System.Drawing.SystemColors.Control;
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.grid3dPanel1);
        this.Name = "PropertyBrowser";
        this.Size = new System.Drawing.Size(732, 336);
        this.panel2.ResumeLayout(false);
        this.gridContainer1.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    
    /// <summary>
    /// Disabled control background colour
    /// </summary>
		public static System.Drawing.Color DisabledColour
		{
			get
			{
				return disabledColour;
			}
		}

    /// <summary>
    /// Highlighted information colour
    /// </summary>
    public static System.Drawing.Color HighLightColour
    {
      get
      {
        return highlightColour;
      }
    }

    /// <summary>
    /// Property browser control width
    /// </summary>
    public int InternalWidth
    {
      get
      {
        return internalWidth;
      }

      set
      {
        internalWidth = value;
      }
    }

    /// <summary>
    /// Stored in the title panel itself; HideGrid clears it.
    /// </summary>
    public string AliasTitle
    {
      get
      {
        return this.grid3dPanel1.Title;
      }

      set
      {
        grid3dPanel1.Title = value;
      }
    }

			
    /// <summary>
    /// Drawing the control
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPaint(PaintEventArgs e)
    {
      Graphics g = e.Graphics;
      // A band at the top, internalWidth - 1 pixels wide and titleBarHeight - 1 pixels high.
      Rectangle r = new Rectangle(0, 0, this.internalWidth - 1, titleBarHeight-1);
      
      // Both gradient ends are SystemColors.Control, so the band comes out as a flat fill.
      LinearGradientBrush brush = new LinearGradientBrush(r, SystemColors.Control, SystemColors.Control, 0, false);
      g.FillRectangle(brush, r);
      // The brush holds GDI+ resources, so it is disposed right after each paint.
      brush.Dispose();

      base.OnPaint(e);
    }

    /// <summary>
    /// Only a GridCell sender is focused; any other sender, or null, is ignored.
    /// </summary>
    private void deviceInfoGrid1_GridRearrange(object sender, EventArgs e)
    {
      GridCell aGridCell = sender as GridCell;
      if (null != aGridCell)
      {
        aGridCell.Focus();
      }
    }

    /// <summary>
    /// Visibility of the Title which is located at top of the property browser.
    /// </summary>
    public bool ToolBarVisible
    {
        get
        {
            return _isToolbarVisible;
        }

        set
        {
            this._isToolbarVisible = value;
            // The layout changes first, then Invalidate repaints the title area.
            HideToolBar(this._isToolbarVisible);
            this.Invalidate();
        }
    }

    /// <summary>
    /// False hides the title panel and true shows it again. On hiding, panel2 is undocked,
    /// stretched over the whole control and docked again so it fills the space the hidden title
    /// leaves.
    /// </summary>
    private void HideToolBar(bool isVisible)
    {
        if (isVisible == false)
        {
            this.grid3dPanel1.Hide();
            this.panel2.Dock = DockStyle.None;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Width = this.Width;
            this.panel2.Height = this.Height;
            this.panel2.Dock = DockStyle.Fill;
            this.DockPadding.Top = 1;
        }
        else
        {
            this.grid3dPanel1.Show();
            this.DockPadding.Top = 0;
        }
    }

    /// <summary>
    /// The new height arrives as a boxed int in sender, not in the event args; the grid is resized
    /// to it so the auto-scrolling container can scroll over all of it.
    /// </summary>
    private void deviceInfoGrid1_HeightChanged(object sender, EventArgs e)
    {
      internalGrid.Height = (int)sender;
      if ((int)sender > this.gridContainer1.Height)
      {
        internalGrid.Height = (int)sender;
      }
    }

    /// <summary>
    /// Hides both grid panels and blanks the description, the caption and the title.
    /// </summary>
    public void HideGrid()
    {
      internalGrid._gidInfoPnl.Hide();
      internalGrid._gridInfoValuePnl.Hide();
      
      this.gridDescriptionControl1.DescriptionLabel.Text = string.Empty;
      this.gridDescriptionControl1.CaptionLabel.Text = string.Empty;
      this.AliasTitle = string.Empty;
    }

    /// <summary>
    /// Shows the panels and the grid again; the texts cleared by HideGrid are not restored here.
    /// </summary>
    public void ShowGrid()
    {
      internalGrid._gidInfoPnl.Show();
      internalGrid._gridInfoValuePnl.Show();
      internalGrid.Show();
    }

    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
    }

    /// <summary>
    /// Tab moves through the TabPosition states for the selected cell, PrevGridCell. At Level00 it
    /// focuses an enabled editor in the value cell and moves to Level01. If the value cell is
    /// empty, it jumps straight to Level02 and lets the base class move focus. At Level01 an
    /// enabled GridBrowseControl gets its browse button focused, and in every case the state ends
    /// at Level02.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == Keys.Tab)
        {
            GridCellEntry gridCell = internalGrid.PrevGridCell;

            switch ((int)internalGrid.TabPosition)
            {
                case (int)Zallanex.Windows.Forms.Enums.TabPosition.Level00:
                    if (gridCell.CellInfoValue.Controls.Count == 0)
                    {
                        internalGrid.TabPosition = Zallanex.Windows.Forms.Enums.TabPosition.Level02;
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                    foreach (Control aControl in gridCell.CellInfoValue.Controls)
                    {
                        System.Type controlType = aControl.GetType();
                        // The check compares exact types, so subclasses of these controls are
                        // passed over.
                        if (aControl.Enabled && ((controlType == typeof(GridTextBox)) || (controlType == typeof(GridRadioButton)) || (controlType == typeof(GridCheckBox))))
                        {
                            aControl.Focus();
                            break;
                        }
                        else if (aControl.Enabled && (controlType == typeof(GridLabeledTextBox)))
                        {
                            ((GridLabeledTextBox)aControl).TextBoxControl.Focus();
                            break;
                        }                        
                        else if (aControl.Enabled && controlType == typeof(GridBrowseControl))
                        {
                            ((GridBrowseControl)aControl).TextBox.Focus();
                        }
                        
                    }
                    internalGrid.TabPosition = Zallanex.Windows.Forms.Enums.TabPosition.Level01;
                    break;
                case (int)Zallanex.Windows.Forms.Enums.TabPosition.Level01:
                    foreach (Control aControl in internalGrid.PrevGridCell.CellInfoValue.Controls)
                    {
                        if (aControl.GetType() == typeof(GridBrowseControl) && aControl.Enabled)
                        {
                            ((GridBrowseControl)aControl).BrowseButton.Focus();
                            internalGrid.TabPosition = Zallanex.Windows.Forms.Enums.TabPosition.Level02;
                            return true;
                        }
                        else if ((aControl.GetType() == typeof(GridLabeledTextBox)) && (aControl.Enabled))
                        {
                            ((GridLabeledTextBox)aControl).GetNextControl(aControl, true);
                            internalGrid.TabPosition = Zallanex.Windows.Forms.Enums.TabPosition.Level02;
                            return true;
                        }
                    }
                    internalGrid.TabPosition = Zallanex.Windows.Forms.Enums.TabPosition.Level02;
                    return base.ProcessCmdKey(ref msg, keyData);
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
            // Reached only from the Level00 branch, so that Tab press is reported as handled and
            // focus stays where it was just placed.
            return true;

        }

        // Arrow keys act only at Level00; in every other state any non-Tab key goes to the base
        // class.
        switch ((int)internalGrid.TabPosition)
        {
            case (int)Zallanex.Windows.Forms.Enums.TabPosition.Level00:
                switch (keyData)
                {
                    // Left calls InvokeDblClick(false), which always toggles the group's
                    // GridLabel, taken to be the first control of the label cell; the label's
                    // parent is then scrolled into view.
                    case Keys.Left:
                        ((GridLabel)internalGrid.PrevGridCell.CellInfo.Controls[0]).InvokeDblClick(false);
                        this.gridContainer1.ScrollControlIntoView(internalGrid.PrevGridCell.CellInfo.Controls[0].Parent);
                        break;
                    // Right calls InvokeDblClick(true), which does nothing when the group is
                    // already expanded.
                    case Keys.Right:
                        ((GridLabel)internalGrid.PrevGridCell.CellInfo.Controls[0]).InvokeDblClick(true);
                        this.gridContainer1.ScrollControlIntoView(internalGrid.PrevGridCell.CellInfo.Controls[0].Parent);
                        break;
                    // Up and Down select the previous or next cell through the grid's CellChanged
                    // handler, then scroll the label of PrevGridCell into view.
                    case Keys.Up:
                        internalGrid.gridCellInfo_CellChanged(null, new CellEventArgs(internalGrid.GetPrevGridCell()));
                        this.gridContainer1.ScrollControlIntoView(internalGrid.PrevGridCell.CellInfo.Controls[0]);
                        break;
                    case Keys.Down:
                        internalGrid.gridCellInfo_CellChanged(null, new CellEventArgs(internalGrid.GetNextGridCell()));
                        this.gridContainer1.ScrollControlIntoView(internalGrid.PrevGridCell.CellInfo.Controls[0]);
                        break;
                }
                // At Level00 every non-Tab key, arrow or not, is reported as handled, so none of
                // them reaches the focused control.
                return true;
          
          default:
            return base.ProcessCmdKey(ref msg, keyData);

        }//End switch
    }

    protected override bool ProcessKeyPreview(ref Message m)
    {
      return base.ProcessKeyPreview (ref m);
    }

    public GridDescriptionControl DescriptionArea
    {
        get
        {
            return gridDescriptionControl1;
        }
    }

    public GridContainer GridContainer
    {
        get
        {
            return gridContainer1;
        }
    }

    public PropertyGrid GridInternal
    {
        get
        {
            return internalGrid;
        }
    }

    /// <summary>
    /// Sends the last selected cell through the grid's CellChanged handler again, then restarts Tab
    /// navigation at Level00.
    /// </summary>
    private void PropertyBrowser_Enter(object sender, EventArgs e)
    {
        GridCellEntry prevEntry = internalGrid.PrevGridCell;
        CellEventArgs cellArg = new CellEventArgs(prevEntry);
        internalGrid.gridCellInfo_CellChanged(null, cellArg);
        internalGrid.TabPosition = Zallanex.Windows.Forms.Enums.TabPosition.Level00;
    }
    
    /// <summary>
    /// Write-only: sets the container's height to the value and its width to a fixed 732 pixels,
    /// the designer width of this control.
    /// </summary>
    public int SetGridWidth
    {
        set
        {
            this.gridContainer1.Size = new Size(732, (int)value);
        }
    }


	}
}
