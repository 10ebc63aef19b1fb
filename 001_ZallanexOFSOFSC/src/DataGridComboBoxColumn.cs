/*
 * A DataGrid column style that draws each cell's value as text and edits it through one
 * drop-down-only ComboBox laid over the cell. Edit fills the combo from a comma-separated resource
 * string and selects the cell's value, then hooks the combo's SelectedIndexChanged, which marks
 * the column as being edited. Commit writes the chosen entry back to the row only after such a
 * change, and Abort drops the edit; both unhook the handler. SetDataGridInColumn moves the combo
 * into whichever grid owns the column.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;


public class DataGridComboBoxColumn : DataGridColumnStyle {
    /// <summary>
    /// Set only by a selection change in the shown combo; while it is false, Commit writes nothing.
    /// </summary>
    private bool isEditing;
    /// <summary>
    /// One combo serves every row and is moved over the cell being edited.
    /// </summary>
    private System.Windows.Forms.ComboBox innerCombo = new ComboBox();
    
    public DataGridComboBoxColumn()
	{
		innerCombo.Visible = false;
		innerCombo.Font = new Font("Tahoma", 8.0F);
		// make sure user cannot Type a text into the cells of the Status column  
		innerCombo.DropDownStyle = ComboBoxStyle.DropDownList;
	}

	public System.Windows.Forms.ComboBox Combo
	{
		get 
        { 
            return innerCombo;
        }
		// A combo set here is added to a grid only when SetDataGridInColumn runs again.
		set 
        { 
            innerCombo = value;
        }
	}
		
	protected override void Abort(int rowNum)
	{
		isEditing = false;
		innerCombo.SelectedIndexChanged -= new EventHandler(innerCombo_SelectedIndexChanged);
		Invalidate();
	}

	protected override bool Commit(CurrencyManager dataSource, int rowNum)
	{
		// Empty bounds take the combo off the cell.
		innerCombo.Bounds = Rectangle.Empty;
		innerCombo.SelectedIndexChanged -= new EventHandler(innerCombo_SelectedIndexChanged);
		// if we have not double-clicked on the cell
		// simply return
		if (!isEditing)
			return true;
		isEditing = false;
        try
        {
            string valueText = string.Empty;
            string valueValue = string.Empty;
            if (!innerCombo.Text.ToString().Equals(System.DBNull.Value))
            {
                valueText = innerCombo.Text.ToString();
            }
            // Looks for the entry whose text matches the combo's text and stores that entry's text
            // in the row.
            for (int i = 0; i < innerCombo.Items.Count; i++)
            {
                valueValue = innerCombo.Items[i].ToString();
                if (valueValue.Equals(valueText))
                    break;
            }
            SetColumnValueAtRow(dataSource, rowNum, valueValue);
        }
		catch (Exception)
		{
			Abort(rowNum);
			return false;
		}
		Invalidate();
		return true;
	}

	protected override void Edit(CurrencyManager source, int rowNum,
		Rectangle bounds, bool readOnly, 
		string instantText, bool cellIsVisible)
	{

		//In this function is the Combo-Box initialized 
		if (this.DataGridTableStyle.DataGrid.ReadOnly)
			return;		
		//Insert the items in the combo
		 string valueText=string.Empty;    
		 if(GetColumnValueAtRow(source, rowNum) != System.DBNull.Value)
			 {
				 valueText = GetColumnValueAtRow(source, rowNum).ToString();
			 }
			
         // A cell with a value rebuilds the list on every edit.
         if (valueText!=string.Empty)
		{
			innerCombo.Items.Clear();	
			
			 MultiConfigService configService = null;
			
				configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
		
			ArrayList registerTempList = new ArrayList(configService.SymbolSettings.RegisteredFileTypes.Count);
			IResourceService resService;
			resService = (IResourceService)	ServiceManager.Services.GetService(typeof(IResourceService));
			string sTemp = resService.GetString("SymbolGrid.FileTypes");
			string[] sArr = sTemp.Split(',');
			// Only the second entry of each pair is shown, at the odd indexes: "a,Alpha,b,Beta"
			// gives Alpha and Beta.
			for(int i =0;i<sArr.Length; i=i+2)
			{
				innerCombo.Items.Add(sArr[i+1].ToString());
			}
			// FindStringExact returns -1 when the value is not listed, which leaves nothing
			// selected.
			innerCombo.SelectedIndex = innerCombo.FindStringExact(valueText);
		}
         else  //Set to Unknown by default
		 {
             // Selects the first entry left from an earlier edit, if any, because the list is not
             // rebuilt here.
             if (innerCombo.Items.Count > 0)
                 innerCombo.SelectedIndex = 0;             
		 }

		if (cellIsVisible)
		{
			// The combo is inset by 2 pixels on each side of the cell.
			innerCombo.Bounds = new Rectangle(bounds.X + 2, bounds.Y,
				bounds.Width - 4, bounds.Height);			
			innerCombo.Visible = true;
			// The handler is hooked after the value is selected, so that selection does not count
			// as a user edit.
			innerCombo.SelectedIndexChanged += new EventHandler(innerCombo_SelectedIndexChanged);			
		}
		else
			innerCombo.Visible = false;

		if (innerCombo.Visible)
			DataGridTableStyle.DataGrid.Invalidate(bounds);	
              

	}

	protected override Size GetPreferredSize(Graphics g, object value)
    {
            // Width 100, and the combo's height plus 2 pixels above and below.
            return new Size(100, innerCombo.PreferredHeight + 2 * 2);    
    }

	protected override int GetMinimumHeight()
	{
		return innerCombo.PreferredHeight;
	}

	protected override int GetPreferredHeight(Graphics g, object value)
	{
		return innerCombo.PreferredHeight;
	}

	protected override void Paint(Graphics g, Rectangle bounds,
		CurrencyManager source, int rowNum)
	{
		Paint(g, bounds, source, rowNum, false);
	}

	protected override void Paint(Graphics g, Rectangle bounds, 
		CurrencyManager source, int rowNum, bool alignToRight)
	{
		// Calls without brushes paint with a red background and blue text.
		Paint(g, bounds, source, rowNum, System.Drawing.Brushes.Red,
			System.Drawing.Brushes.Blue, alignToRight);
	}

	protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source,
		int rowNum, Brush backBrush, Brush foreBrush,
		bool alignToRight)
	{
		
		 string valueText = string.Empty; 
		 if(GetColumnValueAtRow(source, rowNum) != System.DBNull.Value)
		 {
			 valueText = GetColumnValueAtRow(source, rowNum).ToString();
		 }

		// first erase the background 
		Rectangle paintArea = bounds;
		g.FillRectangle(backBrush, paintArea);

		// then write the displayed string 
		paintArea.Offset(0, 2);
		// The text is drawn 2 pixels below the cell's top after the background is filled.
		paintArea.Height -= 2;
		g.DrawString(valueText, DataGridTableStyle.DataGrid.Font, foreBrush, paintArea); 
	}
            	
	protected override void SetDataGridInColumn(DataGrid value)
	{
		base.SetDataGridInColumn(value);
		// The combo leaves its old parent and becomes a child of the new grid.
		if (innerCombo.Parent != null)
		{
			innerCombo.Parent.Controls.Remove(innerCombo);
		}
		if (value != null)
		{
			value.Controls.Add(innerCombo);
		}
	}

	private void innerCombo_SelectedIndexChanged(object sender, EventArgs e)
	{
		isEditing = true;	
		ColumnStartedEditing(innerCombo);
	}
}
