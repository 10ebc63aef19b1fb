/*
 * Shows the configuration's symbol table in a grid below a header panel that can hide or show it.
 * The constructor gets the resource and configuration services, builds the layout and wires the
 * events. InitializeUI then binds the grid to the symbol list and attaches the menu service's
 * context menu. Rows 0 to 9 are treated as predefined: selecting one makes the grid read-only, and
 * deleting one is refused. Adding or deleting rows, and typing letters, digits or Backspace, set
 * ConfigChanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Zallanex.OFS.OFSC.Components;

using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services.Resource;

namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	/// <summary>
	/// Summary description for Symbols.
	/// </summary>
	public class Symbols : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		private GenericPanel genericPanel1;
		private Zallanex.OFS.OFSC.Services.Resource.IResourceService resService;
		private Zallanex.OFS.OFSC.Services.MenuService mService;
		private Zallanex.OFS.OFSC.Services.Configuration.MultiConfigService configService;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		public Zallanex.OFS.OFSC.Components.SymbolDataGrid dataGridSymbols;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		//balloon tooltip
		BalloonHoverToolTip bHoverToolTip = new BalloonHoverToolTip();		

		public Symbols()
		{
			// If a service lookup yields null, its first use throws NullReferenceException, which
			// is swallowed, so the control can come up without labels, handlers or a bound grid.
			try
			{	
				//get services which are needed
				resService		= (IResourceService)ServiceManager.Services.GetService( typeof( IResourceService ) );
				configService	= (MultiConfigService)ServiceManager.Services.GetService( typeof( IConfigService ) );
				
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				// The grid exists only after InitializeComponent, and InitializeUI needs both the
				// grid and the services, so it runs last.
				dataGridSymbols.CurrentCellChanged += new System.EventHandler(this.dataGridSymbols_CurrentCellChanged);
				genericPanel1.SetLabel(resService.GetString("MainForm.panelBarSymbols"));
				genericPanel1.riseEventhandler+=new riseEvent(genericPanel1_riseEventhandler);

				InitializeUI();
			}
			catch(NullReferenceException)
			{
			}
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

		#region Designer generated Code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.genericPanel1 = new GenericPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.dataGridSymbols = new Zallanex.OFS.OFSC.Components.SymbolDataGrid();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridSymbols)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.genericPanel1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(800, 24);
			this.panel1.TabIndex = 0;
			// 
			// genericPanel1
			// 
			this.genericPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.genericPanel1.Location = new System.Drawing.Point(0, 0);
			this.genericPanel1.Name = "genericPanel1";
			this.genericPanel1.Size = new System.Drawing.Size(800, 24);
			this.genericPanel1.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 24);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(800, 312);
			this.panel2.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.dataGridSymbols);
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(800, 312);
			this.panel3.TabIndex = 2;
			// 
			// dataGridSymbols
			// 
			this.dataGridSymbols.CaptionVisible = false;
			this.dataGridSymbols.CellDirtyStateValidated = true;
			this.dataGridSymbols.DataMember = "";
			this.dataGridSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridSymbols.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridSymbols.Location = new System.Drawing.Point(0, 0);
			this.dataGridSymbols.Name = "dataGridSymbols";
			this.dataGridSymbols.ReadOnly = true;
			this.dataGridSymbols.Size = new System.Drawing.Size(800, 312);
			this.dataGridSymbols.TabIndex = 2;
			// 
			// Symbols
			// 
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "Symbols";
			this.Size = new System.Drawing.Size(800, 336);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridSymbols)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Use this function for all controls which should be initialized with
		/// string resources
		/// </summary>
		/// <param name="control">Dialog window to initialized</param>
		private void InitializeStringResources(Control control)
		{
			Type controlType;
			string prefix = "MainForm."; 
			string tooltipSuffix = ".ToolTip"; 
			foreach ( Control c in control.Controls )
			{
				if ( c.Controls.Count > 0)
				{
					InitializeStringResources( c );

				}

				controlType = c.GetType();

				// Types are compared exactly, so subclasses are skipped. Texts come from the
				// prefix plus the control name; for example, a Label named labelX reads
				// MainForm.labelX. Child controls are handled before their parent.
				if ( controlType == typeof( System.Windows.Forms.Label )
					|| controlType == typeof( System.Windows.Forms.RadioButton )
					|| controlType == typeof( System.Windows.Forms.Button )
					|| controlType == typeof( System.Windows.Forms.CheckBox ))
				{
					c.Text = resService.GetString( prefix + c.Name );

				}

				if ( controlType == typeof( System.Windows.Forms.CheckBox )
					|| controlType == typeof( System.Windows.Forms.RadioButton )
					|| controlType == typeof( System.Windows.Forms.TextBox )
					|| controlType == typeof( System.Windows.Forms.Button )
					|| controlType == typeof( System.Windows.Forms.PictureBox ))
				{
					resService.GetString( prefix + c.Name + tooltipSuffix );

				}

				if(controlType == typeof( System.Windows.Forms.PictureBox))
				{
					((System.Windows.Forms.PictureBox) c).Image= ((System.Drawing.Image) resService.GetImage(prefix + c.Name));
				}
			}
		}
		private void genericPanel1_riseEventhandler()
		{
			// Zero hides the grid, and any other value shows it.
			if(genericPanel1.i==0)
			{
				dataGridSymbols.Hide();
			}
			else
			{
				dataGridSymbols.Show();
			}
		}

		public void SymbolNewGridEntry(object sender, System.EventArgs e)
		{
			// ReadOnly is cleared so a row can be added. It is restored on each early return but
			// stays false on success.
			bool wasReadOnly = this.dataGridSymbols.ReadOnly;
			this.dataGridSymbols.ReadOnly = false;
			CurrencyManager manager=(CurrencyManager)this.BindingContext[this.dataGridSymbols.DataSource];
			DataView dataView=(DataView)manager.List;
			// At most 12 rows are allowed: with 12 or more, the add is refused.
			if (dataView.Table.Rows.Count >= 12) 
			{
				this.dataGridSymbols.ReadOnly = wasReadOnly;
				MessageBox.Show(resService.GetString("Message.MaxExt10"));
				return; 
			}

			if (!dataGridSymbols.ValidateGridInfo(false))
			{ 
				this.dataGridSymbols.ReadOnly = wasReadOnly;
				return; 
			}

			dataView.AllowNew = true;
			dataView.Table.AcceptChanges();
			DataRow row=dataView.Table.NewRow();
			// Column 0 holds the row index. With 11 rows, the loop renumbers rows 0 to 11 and
			// leaves i at 12, so SetCellActive(11, 1) selects the new row's second column.
			row[0] = dataView.Table.Rows.Count;
			dataView.Table.Rows.Add(row);
			int i=0;
			foreach(DataRow rw in dataView.Table.Rows)
			{
				rw[0]=i++;
			}
			dataView.AllowNew=false;
			this.dataGridSymbols.SetCellActive(i-1, 1);
			this.dataGridSymbols.CellDirtyStateValidated=false;
			configService.ConfigChanged=true;
		}
			
		public void SymbolDeleteGridEntry(object sender, System.EventArgs e)
		{
			CurrencyManager manager=(CurrencyManager)this.BindingContext[dataGridSymbols.DataSource];
			DataView dataView=(DataView)manager.List;
			dataGridSymbols.suffixEmpty1=true;

			// The delete goes ahead when validation passes or suffixEmpty is set, and suffixEmpty1
			// is true during the check.
			if (!dataGridSymbols.ValidateGridInfo(false) && !dataGridSymbols.suffixEmpty) 
			{ 
				return; 
			}
			DataGridCell cell=dataGridSymbols.CurrentCell;
			int i;
			// Rows 0 to 9 are predefined and cannot be deleted.
			if (cell.RowNumber < 10)
			{
				MessageBox.Show(resService.GetString("Message.DeletingPredefinedValue")); 
				return;
			}
			// Only a row that exists in the table is removed. Column 0 is then renumbered; for
			// example, deleting row 10 of 12 leaves rows numbered 0 to 10.
			if (dataView.Table.Rows.Count > dataGridSymbols.CurrentCell.RowNumber)
			{
				dataView.Table.Rows.RemoveAt(dataGridSymbols.CurrentCell.RowNumber);
				i=0;
				foreach(DataRow rw in dataView.Table.Rows)
				{
					rw[0]=i++;
				}
				configService.ConfigChanged=true;
			}
			dataGridSymbols.suffixEmpty1=false;

		}

		public void dataGridSymbols_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Rows 0 to 9 are shown read-only, and later rows are editable.
			if (dataGridSymbols.CurrentCell.RowNumber < 10)
			{
				this.dataGridSymbols.ReadOnly = true;
			}
			else
			{
				this.dataGridSymbols.ReadOnly = false;
			}
		}

		private void InitializeUI()
		{
			this.mService			= (MenuService)ServiceManager.Services.GetService( typeof( MenuService ) );
			SymbolSettings symbolSettings	= this.configService.SymbolSettings;
			symbolSettings.SymbolList.TableName="Symbols";
			this.dataGridSymbols.Initialize(symbolSettings.SymbolList);
			this.dataGridSymbols.ContextMenu = this.mService.SymbolGridContextMenu;
		}

		public void LockSymbols()
		{
			//Symbols
			this.dataGridSymbols.ReadOnly		= true;
			// RunOpenArchiveSymbols puts the context menu back.
			this.dataGridSymbols.ContextMenu	= null;
		}

		public void CultureChangedSymbols()
		{
			// Re-reads texts for all child controls in the current culture, then relabels the
			// header and the grid's three column headers.
			this.InitializeStringResources( this );
			this.genericPanel1.SetLabel( resService.GetString("MainForm.panelBarSymbols") );
			this.dataGridSymbols.ChangeSymbolGridHeader( this.resService.GetString( "DriverWizard.labelXWayGatewayIndex" ), 
				this.resService.GetString( "SymbolGrid.Suffix" ),
				this.resService.GetString( "SymbolGrid.SymbolType" ) );
		}

		public void RunOpenArchiveSymbols()
		{
			//Symbols
			SymbolSettings symbolSettings = this.configService.SymbolSettings;
			symbolSettings.SymbolList.TableName="Symbols";
			// The table is archived before the grid is rebound to the symbol list.
			symbolSettings.ArchiveSymbolTableFile();
				
			this.dataGridSymbols.DataSource				= symbolSettings.SymbolList;
			this.dataGridSymbols.ContextMenu	= this.mService.SymbolGridContextMenu;
		}

		public void ProcessCmdKeySymbols()
		{
			// Deletes the current row only while the grid has focus.
			if ( this.dataGridSymbols.Focused )
			{
				this.SymbolDeleteGridEntry( null, null );
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Casting to char keeps the low 16 bits, which drops the Shift, Control and Alt flags,
			// so Shift+A still counts as 'A'. The ranges match the letter keys, the top-row
			// digits, NumPad0 to NumPad9 (0x60 to 0x69, that is '`' to 'i') and Backspace.
			char keyCode = (char)(int)keyData;
			if ((keyCode >= 'A' & keyCode <= 'Z') | (keyCode >= '0' & keyCode <= '9') | (keyCode >= '`' & keyCode <= 'i') | keyCode == (char)(Keys.Back))
			{
					configService.ConfigChanged=true;
			}		
			// Every key goes on to base handling, so Tab, Enter, Escape and the arrows keep their
			// dialog meaning.
			return base.ProcessDialogKey (keyData);
		
		}
	}
}
