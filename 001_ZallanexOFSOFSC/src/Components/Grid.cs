/*
 * Draws a table of grid lines on a Windows Forms container, and also defines a small tooltip info
 * struct. Grid keeps one list entry per row and one per column. A boxed int fixes that band's
 * size, while null marks a band that shares whatever space the fixed bands leave. Changing Rows,
 * Columns, the color or the line width redraws through RenderGrid, and so do painting and
 * resizing. RenderGrid fills the back color, then draws the interior lines, then the optional
 * border.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zallanex.OFS.OFSC.Components
{
	public struct ToolTipInfo
	{
		public string Title;
		public string Text;
		public Win32.Enums.TooltipIcon ToolTipIcon;

		/// <summary>
		/// The title must be non-null because Trim is called on it, and a blank or whitespace-only
		/// title is replaced by a fixed default.
		/// </summary>
		public ToolTipInfo(string title,string info,Win32.Enums.TooltipIcon tooltipIcon)
		{
			ToolTipIcon = tooltipIcon;  
			Title = title;
			if(Title.Trim() == string.Empty)
			{
				Title = "OFS Config"; 
			} 
			Text = info;

			ToolTipIcon = Win32.Enums.TooltipIcon.Error; 
		}
	}

	public class Grid:ContainerControl
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Holds one entry per row and is kept in step with rows by the Rows setter. Entries must
		/// be null or boxed ints, because readers cast them with (int).
		/// </summary>
		private ArrayList rowWidths;
		private ArrayList colWidths;
		private int rows = 1;
		private int columns = 1;
		private Color gridColor = System.Drawing.Color.Black;
		private float gridLineWidth =1;
		private bool border = true;
		private int  columnWidth = 45;


		public Grid()
		{
			InitializeComponent();

			rowWidths = new ArrayList();
			rowWidths.Add(null);
			colWidths = new ArrayList();
			colWidths.Add(null);
			
		}
		

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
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
			// 
			// Grid
			// 
			this.Name = "Grid";
		}
		#endregion


		protected override void OnPaint(PaintEventArgs e)
		{
			RenderGrid();
			base .OnPaint (e);
		}

		protected override void OnResize(EventArgs e)
		{
			RenderGrid();
			base .OnResize (e);
		}


		/// <summary>
		/// Returns the live list, not a copy. A caller fixes a column's width by assigning a boxed
		/// int to an existing index, and the change shows on the next render.
		/// </summary>
		public ArrayList ColWidth
		{
			get
			{
				return colWidths;
			}
		}
		public ArrayList RowWidth
		{
			get
			{
				return rowWidths;
			}  
		}
		
		public int ColumnWidth
		{
			get
			{
				return columnWidth;
			}
			set
			{
				columnWidth = value;
			}
		}

		public int Rows
		{
			get
			{
				return rows;
			}
			// Entries are added or removed so the list length matches Rows.
			set
			{
				if(value<0)
				{
					throw new Exception("invalid Value");
				}
				rows = value;
				if(rowWidths.Count<value)
				{
					int undefined = value - rowWidths.Count;
					for(int i=0;i<undefined;i++)
					{
						rowWidths.Add(null);
					}
				}
				else if(rowWidths.Count>value)
				{
					rowWidths.RemoveRange(value, rowWidths.Count - value);
				}
				RenderGrid();
			}
		}

		public int Columns
		{
			get
			{
				return columns;
			}
			set
			{
				if(value<0)
				{
					throw new Exception("invalid Value");
				}
				columns = value;
				if(colWidths.Count<value)
				{
					int undefined = value- colWidths.Count;
					for(int i =0;i<undefined;i++)
					{
						colWidths.Add(null);
					}
				}
				else if(colWidths.Count>value)
				{
					colWidths.RemoveRange(value, colWidths.Count - value);
				}
				RenderGrid();
			}
		}

		/// <summary>
		/// Unlike GridColor, setting this does not redraw, so the border changes only on the next
		/// paint or resize.
		/// </summary>
		public bool Border
		{
			get
			{
				return border;
			}
			set
			{
				border = value;
			}
		}

		/// <summary>
		/// Counts every null entry in the list, which holds one entry per row.
		/// </summary>
		public int GetUndefinedRowCount()
		{
			int count = 0;
			for (int i=0;i<rowWidths.Count;i++)
			{
				if(rowWidths[i] == null)
				{
					count++;
				}
			}
			return count;
		}
		public int GetUndefinedColumnCount()
		{
			int count = 0;
			for (int i=0;i<colWidths.Count;i++)
			{
				if(colWidths[i] == null)
				{
					count++;
				}
			}
			return count;
		}
		/// <summary>
		/// Subtracts the sum of all fixed row heights from the control height. For example, Height
		/// 100 with entries 20, null, null gives 80.
		/// </summary>
		public float GetUndefinedSpaceHeight()
		{
			int count =0;
			for(int i=0;i<rowWidths.Count;i++)
			{
				if(rowWidths[i] != null)
				{
					count += (int)rowWidths[i];
				}
			}
			return Height - count;
		}
		public float GetUndefinedSpaceWidth()
		{
			int count = 0;
			for(int i=0;i<colWidths.Count;i++)
			{
				if(colWidths[i] != null)
				{
					count += (int)colWidths[i];
				}
			}
			return Width - count;
		}


		public Color GridColor
		{
			get
			{
				return gridColor;
			}
			set
			{
				gridColor = value;
				RenderGrid();
			}
		}
		public float GridLineWidth
		{
			get
			{
				return gridLineWidth;
			}
			set
			{
				gridLineWidth= value;
				RenderGrid();
			}
		}

		public void RenderGrid()
		{
			// Draws on a fresh Graphics from CreateGraphics, so setters can call it outside a
			// paint event. That Graphics is disposed on both exit paths.
			Graphics gr = this.CreateGraphics();
			using(SolidBrush b = new SolidBrush(this.BackColor))
			using(Region clip = gr.Clip)
			{
				gr.FillRegion(b,clip);
			}
			
			if(rowWidths == null || colWidths==null)
			{
				gr.Dispose();
				return;
			}

			Pen p = new Pen(gridColor,gridLineWidth);
			float pos =0;
			float rowExtraPitch =0;
			float colExtraPitch =0;
			if (rows !=0)
			{
				// Each undefined row gets an equal share of the leftover space. With Height 100
				// and entries 20, null, null, the pitch is 80 / 2 = 40.
				rowExtraPitch = GetUndefinedSpaceHeight()/GetUndefinedRowCount();
			}
			if (columns !=0)
			{
				colExtraPitch = GetUndefinedSpaceWidth()/GetUndefinedColumnCount();
			}
			//draw grid line *-*- *-*- *-*- *-*- *-*- *-*- 

			for(int i=0;i<rows-1;i++)
			{
				if(rowWidths[i] != null)
				{
					gr.DrawLine(p,0, (int)rowWidths[i]+pos,Width,(int)rowWidths[i]+pos);
					pos = pos +(int)rowWidths[i];
				}
				else
				{
					gr.DrawLine(p,0,rowExtraPitch+pos,Width,rowExtraPitch+pos);
					pos += rowExtraPitch;
				}
			}
			pos =0;
			// Vertical lines use the same running total, each shifted right by ColumnWidth. For
			// example, Width 200 with two undefined columns and ColumnWidth 45 gives a pitch of
			// 100 and one line at x = 145.
			for(int i=0;i<columns-1;i++)
			{
				if(colWidths[i]!= null)
				{
					gr.DrawLine(p,(int)colWidths[i]+pos+ColumnWidth, 0,(int)colWidths[i]+pos+ColumnWidth, Height);
					pos = pos + (int)colWidths[i];
				}
				else
				{
					gr.DrawLine(p,colExtraPitch+pos+ColumnWidth, 0,colExtraPitch+pos+ColumnWidth, Height);
					pos += colExtraPitch;
				}
			}
			if(border)
			{
				// Using Width-1 and Height-1 keeps the right and bottom edges inside the client
				// area.
				gr.DrawRectangle(p,0,0,Width-1,Height-1);
			}

			gr.Flush();
			p.Dispose();
			gr.Dispose();
		}

	
	}
}
