/*
 * Edits a symbol table in a WinForms DataGrid whose rows show an index, a suffix of up to three
 * characters and a symbol type picked from a combo box. Initialize binds the table and builds the
 * column styles, and keeps the suffix column's editor TextBox so validation can colour and focus
 * it. ValidateGridInfo is the central check, run from OnValidating and from CurrentCellChanged. It
 * rejects empty suffixes and suffixes that repeat ignoring case, then calls ValidateSuffixCell,
 * which rejects characters other than ASCII letters and digits in rows from index 10 on. Results
 * go into CustomValidator.ValidState, and static counters shared by all instances decide whether a
 * warning is shown.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using System.Resources;
using Zallanex.OFS.OFSC.Services.Resource;

namespace Zallanex.OFS.OFSC.Components
{
	/// <summary>
	/// Summary description for SymbolDataGrid.
	/// </summary>
	public class SymbolDataGrid : System.Windows.Forms.DataGrid
	{
		/// <summary>
		/// Both service fields are filled only when ServiceManager.Services exists; otherwise they
		/// stay null.
		/// </summary>
		private IResourceService		resService;
		private MultiConfigService		configService;
		/// <summary>
		/// The Suffix column's editing TextBox, captured in Initialize; every validation failure
		/// turns it red and focuses it, and a full pass turns it white again.
		/// </summary>
		private TextBox					extensionTxt;
		private DataGridTextBoxColumn	columnStyle01;
		private DataGridTextBoxColumn	columnStyle02;
		private DataGridComboBoxColumn	columnStyle03;
		/// <summary>
		/// Set true when an empty suffix is found; nothing in this class resets it.
		/// </summary>
		public bool						suffixEmpty;		
		/// <summary>
		/// When true, the empty-suffix warning is not shown, though the cell is still focused and
		/// validation still fails.
		/// </summary>
		public bool						suffixEmpty1;		
		/// <summary>
		/// While true, ValidateSuffixCell warns about any bad row; while false, it stays silent for
		/// the row held in n. OnValidating sets it true before checking and back to false only when
		/// the check fails.
		/// </summary>
		public bool						unicodeChar;		
		/// <summary>
		/// Row of the current cell, recorded by SymbolDataGrid_CurrentCellChanged and compared in
		/// ValidateSuffixCell.
		/// </summary>
		private int						n;
		/// <summary>
		/// Static, so shared by every grid. At 0 the next duplicate warning is shown and the
		/// counter becomes 1; at 1 the warning is skipped and the counter returns to 0. dubMess1
		/// does the same for empty-suffix warnings.
		/// </summary>
		private static int dubMess=0;
		private static  int dubMess1=0;
		public bool CellDirtyStateValidated
		{
			get{return cellDirtyStateValidated;}
			set{cellDirtyStateValidated = value;}
		}
private bool               cellDirtyStateValidated = true;

		/// <summary>
		/// Set when an empty suffix is found and cleared once a non-empty one is checked; while
		/// set, SymbolDataGrid_CurrentCellChanged validates even when it lands on an empty cell.
		/// </summary>
		private static bool dubMessflg=false;
		public SymbolDataGrid()
		{
			if (ServiceManager.Services != null)
			{
				configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
				resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
			}

			this.AllowNavigation = true;

			this.CaptionVisible = false;
			this.Location = new Point(0,0);
			this.Width = 432;

			this.MouseDown += new MouseEventHandler(this.SymbolDataGrid_MouseDown);
			this.CurrentCellChanged +=new EventHandler(this.SymbolDataGrid_CurrentCellChanged);
		}

		/// <summary>
		/// Every other method casts DataSource to DataTable, so sList must be one. Its TableName
		/// must be "Symbols" for the table style to apply, and it needs Index, Suffix and type
		/// columns. Suffix is the second column style, and validation reads it as this[row,1].
		/// </summary>
		public void Initialize(SymbolList sList)
		{
			this.DataSource = sList;
			DataGridTableStyle symbGridStyle = new DataGridTableStyle();
			symbGridStyle.AlternatingBackColor = Color.GhostWhite;
			symbGridStyle.MappingName = "Symbols";
			symbGridStyle.ColumnHeadersVisible = false;
			
			columnStyle01 = new DataGridTextBoxColumn();
			columnStyle01.MappingName = "Index";
			columnStyle01.HeaderText = "Index";
			columnStyle01.Width = 50;
			columnStyle01.ReadOnly = true;
			symbGridStyle.GridColumnStyles.Add(columnStyle01);

			columnStyle02 = new DataGridTextBoxColumn();
			columnStyle02.MappingName = "Suffix";
			columnStyle02.HeaderText = "Suffix";
			// MaxLength limits only typed input; values put into the cell by code are not limited.
			columnStyle02.TextBox.MaxLength = 3;
			extensionTxt = columnStyle02.TextBox;
			columnStyle02.Width = 172;
			columnStyle02.TextBox.MouseDown +=new MouseEventHandler(this.TextBox_MouseDown);
			symbGridStyle.GridColumnStyles.Add(columnStyle02);

			columnStyle03 = new DataGridComboBoxColumn();
			columnStyle03.MappingName = "type";
			columnStyle03.HeaderText = "Symbol Type";
			columnStyle03.Combo.DisplayMember = "SymbolName";
			columnStyle03.Width = 548;
			symbGridStyle.GridColumnStyles.Add(columnStyle03);
			symbGridStyle.RowHeadersVisible = true;
			symbGridStyle.RowHeaderWidth = 25;
			symbGridStyle.AllowSorting = false;
			
			this.TableStyles.Add(symbGridStyle);
			this.AllowSorting = false;
			


			this.CausesValidation = true;
			((DataTable)this.DataSource).DefaultView.AllowNew = false;
		}
		/// <summary>
		/// On a right-click in the suffix editor, the clipboard is cleared when the editor's exact,
		/// case-sensitive text is one of the ten listed suffixes. Any other text or button leaves
		/// the clipboard alone.
		/// </summary>
		private void TextBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string Suffix;
			Suffix =	columnStyle02.TextBox.Text;
			if(Suffix == "XVM"||
				Suffix == "STU" ||
				Suffix == "PRJ" || 
				Suffix == "FEF" ||
				Suffix == "SCY" ||
				Suffix == "CCN" ||
				Suffix == "FIS" ||
				Suffix == "CSV" ||
				Suffix == "TXT" ||
				Suffix == "XSY")
			{
				if (e.Button == MouseButtons.Right )
				{ 
					System.Windows.Forms.Clipboard.Clear();
				}
			
			}
		}

		public void SetCellActive(int row, int col)
		{
			this.CurrentCell = new DataGridCell(row, col);
		}

		/// <summary>
		/// Cancelling keeps focus in the grid until ValidateGridInfo passes; messageFlag false lets
		/// warnings be shown.
		/// </summary>
		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			unicodeChar=true;
			if (!ValidateGridInfo(false))
			{
				e.Cancel = true;
				CustomValidator.ValidState = false;
				unicodeChar=false;
			}
		}

		private int lastRow;
		/// <summary>
		/// Only rows at index 12 or above react. A right-click deselects the row recorded by the
		/// last other click, if that row still exists, then selects the clicked row and makes it
		/// current. Any other button only records the row. For example, a left-click on row 14 and
		/// then a right-click on row 15 deselect 14 and select 15. Exceptions are swallowed.
		/// </summary>
		private void SymbolDataGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				HitTestInfo hti = this.HitTest(e.X, e.Y);

				int rows = ((DataTable)this.DataSource).Rows.Count;
				if (hti.Row >= 12)
				{
					if (e.Button == MouseButtons.Right)
					{
						if (lastRow < ((DataTable)this.DataSource).Rows.Count)
							UnSelect(lastRow);
						Select(hti.Row);
						this.CurrentRowIndex = hti.Row;

					}
					else
					{
						lastRow = hti.Row;
					}
				}
			}
			catch(Exception)
			{
			}
		}
		/// <summary>
		/// Returning true marks Delete as handled, so base.ProcessDialogKey never receives it.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData) 
		{
			if(keyData==Keys.Delete)
				return true;
			return base.ProcessDialogKey (keyData);
		}



		/// <summary>
		/// Returns false on the first empty or duplicate suffix and leaves that cell current, red
		/// and focused; any exception also gives false. With messageFlag true, no warnings are
		/// shown and duplicates are neither cleared nor reported, so they pass. Empty suffixes
		/// still fail.
		/// </summary>
		public bool ValidateGridInfo(bool messageFlag)
		{
			string tempSuffix, tempSuffix1;

			try
			{
				tempSuffix = string.Empty;
				tempSuffix1 = string.Empty;

				int rows = ((DataTable)this.DataSource).Rows.Count;

				//End current edit on row so we can validate tempSuffix from that cell
				base.EndEdit(this.TableStyles[0].GridColumnStyles[1],this.CurrentCell.RowNumber,false);

				for (int i = 0; i < (((DataTable)this.DataSource).Rows.Count); i++)
				{
					// Trimmed, so "  " counts as empty and "ab " matches "ab". A DBNull cell fails
					// the string cast, and the catch then returns false.
					tempSuffix = ((string)this[i,1]).Trim();
					if (tempSuffix == string.Empty)
					{
						if(!suffixEmpty1 && !messageFlag)
						{
							// Because dubMess1 alternates between 0 and 1, repeated empty-suffix
							// failures warn on the first, third, fifth call and so on.
							if(dubMess1==0)
							{
								MessageBox.Show(resService.GetString("Message.EmptySuffix"));
								dubMess1++;
								dubMessflg=true;
							}
							else
							{
								if (dubMess1==1)
								{
									dubMess1=0;
								}
								dubMessflg=true;

							}
						}
						
						CurrentCell = new DataGridCell(i,1);
						extensionTxt.BackColor = Color.Red;
						extensionTxt.Visible = true;
						extensionTxt.Focus();
						
						suffixEmpty = true;
						return false;
					}
					else
					{
						dubMessflg=false;
						// Compares row i against every other row, ignoring case. For example,
						// "csv" in row 3 and "CSV" in row 7 match when i is 3 and j is 7.
						for (int j = 0; j < rows; j++)
						{
							if (j != i)
							{
								tempSuffix1 = ((string)this[j,1]).Trim();
								int retVal = String.Compare(tempSuffix1, tempSuffix , true);
								if (retVal ==0 && !messageFlag)
								{
									if(dubMess==0)
									{
										MessageBox.Show(resService.GetString("Message.DuplicateExtension"));
										dubMess++;
									}
									else if (dubMess==1)
									{
										dubMess=0;
									}
									// The entry just edited or added is cleared and focused: a
									// later row that was left as it was keeps its suffix.
									DataRow laterRow = ((DataTable)this.DataSource).Rows[j];
									if (laterRow.RowState == DataRowState.Unchanged && !laterRow.HasVersion(DataRowVersion.Proposed))
										j = i;
									this.Focus();
									this.CurrentCell = new DataGridCell(j, 1);
									this[j,1] = string.Empty;
									extensionTxt.BackColor = Color.Red;
									extensionTxt.Focus();
									return false;
								}
							}
						}
					}
				}
				// Reached only after every row passes the empty and duplicate checks.
				if (!ValidateSuffixCell())
				{
					return false;
				}
				// The AcceptChanges that follows marks every row Unchanged, and the duplicate
				// branch then treats such rows as left as they were on the next check.
				CustomValidator.ValidState = true;
				((DataTable)this.DataSource).AcceptChanges();
				extensionTxt.BackColor = Color.White;
				return true;
			}
			
			catch(Exception)
			{
				return false;
			}
	
		}
		/// <summary>
		/// Scans rows from index 10 on; rows 0 to 9 are not checked here. Each character is tested
		/// on its own: IndexOfAny on its one-character string gives 0 for an ASCII letter or digit
		/// and -1 otherwise, so k ends at -1 on the first bad character. For "A_1", "A" gives 0,
		/// "_" gives -1 and the scan stops. An empty suffix leaves k at 0 and passes.
		/// </summary>
		private bool ValidateSuffixCell()
		{
			string suffi = string.Empty;
			int rowsNo1 =((DataTable)this.DataSource).Rows.Count;
			for (int j=10; j<rowsNo1; j++)
			{
				string validalpha = "abcdefghijklmnopqrstuvwxyz1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ";
				char[] validalphaNo = validalpha.ToCharArray();
				suffi = (string)this[j,1];
				char[] strSub1 = suffi.ToCharArray();
				int l = strSub1.GetUpperBound(0);
				int k =0;
				for (int i=0; i< l+1 ; i++)
				{
					k = strSub1[i].ToString().IndexOfAny(validalphaNo);
					if (k != 0)
						break;
				}
				if (k!=0)
				{
					try
					{
						// The warning is skipped only when the bad row is the current row n and
						// unicodeChar is false.
						if(this.n != j || unicodeChar)
						{
							MessageBox.Show( resService.GetString("Message.Unicode"));
						}

						this.CurrentCell = new DataGridCell(j, 1);
						extensionTxt.BackColor = Color.Red;
						extensionTxt.Visible = true;
						extensionTxt.Focus();
						return false;
					}
					catch(Exception)
					{
						return true;
					}
				}
			}
			
			return true;
		}
		/// <summary>
		/// Checks the suffix editor's live text rather than the committed cell. A value that is
		/// empty after trimming, or equal to another row's suffix ignoring case, shows a warning
		/// and returns false.
		/// </summary>
		private bool ValidateActiveCell()
		{
			if (extensionTxt.Text.Trim() == string.Empty)
			{
				MessageBox.Show( resService.GetString("Message.EmptySuffix"));
				return false;
			}
			
			int curRow	= this.CurrentCell.RowNumber;
			string tempSuffix = string.Empty;

			string ActiveText = extensionTxt.Text.Trim();
			int rows = ((DataTable)this.DataSource).Rows.Count;
			for (int i = 0; i < rows; i++)
			{
				if (i != curRow)
				{
					tempSuffix = ((string)this[i,1]).Trim();
					int retVal = String.Compare(ActiveText, tempSuffix , true);
					if (retVal ==0)
					{
						MessageBox.Show( resService.GetString("Message.DuplicateExtension"));
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Records the new current row in n. When landing on an empty cell it skips validation
		/// unless dubMessflg is set, and a set flag is cleared before validating. DBNull also reads
		/// as empty here, because its ToString is empty.
		/// </summary>
		private void SymbolDataGrid_CurrentCellChanged(object sender, EventArgs e)
		{
			string comparenull = this[this.CurrentCell.RowNumber, this.CurrentCell.ColumnNumber].ToString();
			n= this.CurrentCell.RowNumber;

			if(comparenull==string.Empty && !dubMessflg)
			{
				return;
			}
			else if(dubMessflg==true)
			{
				dubMessflg=false;
			}

			// Either way, the result is copied into CustomValidator.ValidState.
			bool validateFlag = this.ValidateGridInfo(false);

			if(validateFlag == true)
			{
				CustomValidator.ValidState = true;
			}
			else
			{
				CustomValidator.ValidState = false;
			}
		}
		/// <summary>
		/// Valid only after Initialize has created the three column styles; before that they are
		/// null.
		/// </summary>
		public void ChangeSymbolGridHeader( string Index, string Suffix, string SymbolType)
		{
			this.columnStyle01.HeaderText = Index; 
			this.columnStyle02.HeaderText = Suffix; 
			this.columnStyle03.HeaderText = SymbolType; 
		}
	}
}
