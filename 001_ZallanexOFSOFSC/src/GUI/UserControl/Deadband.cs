/*
 * Hosts the deadband settings grid below a picture and label, with a header panel whose event
 * shows or hides the grid. The constructor fetches the resource and configuration services, builds
 * the layout, and binds the grid to the configuration's deadband table through InitializeUI.
 * Adding and deleting entries acts on the grid's bound DataView, renumbers the first column from
 * zero and sets ConfigChanged so the configuration counts as modified; typed keys set it as well.
 * LockDeadband, CultureChangedDeadband and RunOpenArchiveDeadband are called from outside to
 * freeze the grid, reload texts and rebind after an archive is opened.
 */
namespace Zallanex.OFS.OFSC.GUI.UserControl
{
	using System;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	using Zallanex.OFS.OFSC.Services;
	using Zallanex.OFS.OFSC.Core;
	using Zallanex.OFS.OFSC.Services.Resource;
	using Zallanex.OFS.OFSC.Services.Configuration;
	using Zallanex.OFS.OFSC.Components;
	using System.Resources;


	public class Deadband : System.Windows.Forms.UserControl
	{
		#region Services
		private IResourceService resService;
		private MultiConfigService configService;
		private MenuService mService;
		#endregion
		
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;
		public DeadbandDataGrid dataGridAnalog;
		private System.Windows.Forms.Panel panel3;
		private GenericPanel genericPanel1;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label labelDeadband;
		private System.Windows.Forms.PictureBox pictureDeadband;
		private System.ComponentModel.Container components = null;

		public Deadband()
		{
			// If a service lookup returns null, the NullReferenceException is caught here and
			// every step after the failing one is skipped, so the grid can stay unbound and the
			// texts at their designer defaults.
			try
			{
				resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
				configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
				// InitializeComponent must come before InitializeUI, which configures the
				// dataGridAnalog instance created there.
				InitializeComponent();
				InitializeUI();
				genericPanel1.SetLabel(resService.GetString("MainForm.panelBarDeadBand"));
                genericPanel1.riseEventhandler +=new riseEvent(genericPanel1_riseEventhandler);
				pictureDeadband.Image = (Image)resService.GetBitmap("MainForm.pictureDeadband");
				
				labelDeadband.Text=resService.GetString("MainForm.labelDeadband");
			}
			catch(NullReferenceException nrep)
			{
				String exmsg=nrep.Message;
			} 
		}

		#region Component Designer generated code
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
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.dataGridAnalog = new Zallanex.OFS.OFSC.Components.DeadbandDataGrid();
			this.panel3 = new System.Windows.Forms.Panel();
			this.genericPanel1 = new GenericPanel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.labelDeadband = new System.Windows.Forms.Label();
			this.pictureDeadband = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridAnalog)).BeginInit();
			this.panel3.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel6.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(800, 552);
			this.panel1.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel4);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.panel5);
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(800, 552);
			this.panel2.TabIndex = 0;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.dataGridAnalog);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 248);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(800, 320);
			this.panel4.TabIndex = 5;
			// 
			// dataGridAnalog
			// 
			this.dataGridAnalog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridAnalog.CaptionBackColor = System.Drawing.SystemColors.GrayText;
			this.dataGridAnalog.CaptionVisible = false;
			this.dataGridAnalog.DataMember = "";
			this.dataGridAnalog.Dock = System.Windows.Forms.DockStyle.Top;
			this.dataGridAnalog.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridAnalog.Location = new System.Drawing.Point(0, 0);
			this.dataGridAnalog.Name = "dataGridAnalog";
			this.dataGridAnalog.Size = new System.Drawing.Size(800, 304);
			this.dataGridAnalog.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.genericPanel1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 224);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(800, 24);
			this.panel3.TabIndex = 4;
			// 
			// genericPanel1
			// 
			this.genericPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.genericPanel1.Location = new System.Drawing.Point(0, 0);
			this.genericPanel1.Name = "genericPanel1";
			this.genericPanel1.Size = new System.Drawing.Size(800, 24);
			this.genericPanel1.TabIndex = 0;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.panel6);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(800, 224);
			this.panel5.TabIndex = 3;
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.labelDeadband);
			this.panel6.Controls.Add(this.pictureDeadband);
			this.panel6.Location = new System.Drawing.Point(120, 8);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(488, 192);
			this.panel6.TabIndex = 0;
			// 
			// labelDeadband
			// 
			this.labelDeadband.Location = new System.Drawing.Point(0, 80);
			this.labelDeadband.Name = "labelDeadband";
			this.labelDeadband.Size = new System.Drawing.Size(195, 16);
			this.labelDeadband.TabIndex = 6;
			this.labelDeadband.Text = "Deadband = X% [Max-Min]";
			// 
			// pictureDeadband
			// 
			this.pictureDeadband.Location = new System.Drawing.Point(200, 8);
			this.pictureDeadband.Name = "pictureDeadband";
			this.pictureDeadband.Size = new System.Drawing.Size(240, 176);
			this.pictureDeadband.TabIndex = 7;
			this.pictureDeadband.TabStop = false;
			// 
			// Deadband
			// 
			this.Controls.Add(this.panel1);
			this.Name = "Deadband";
			this.Size = new System.Drawing.Size(800, 552);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridAnalog)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A value of 0 in the header's i hides the grid; any other value shows it.
		/// </summary>
		private void genericPanel1_riseEventhandler()
		{
			if(genericPanel1.i==0)
				dataGridAnalog.Hide();
			else
				dataGridAnalog.Show();
		}
		/// <summary>
		/// Adds one entry to the deadband table. At 50 rows it shows a message and adds nothing; it
		/// also adds nothing when the current grid contents fail validation.
		/// </summary>
		public void DeadBandNewGridEntry(object sender, EventArgs e)
		{
			CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGridAnalog.DataSource];
			DataView dv = (DataView)cm.List;
			if (dv.Table.Rows.Count >= 50)
			{
				MessageBox.Show(this.resService.GetString("Message.MaxExt50"));
				return;
			}

			if (!this.dataGridAnalog.ValidateGridInfo(false))
				return;
			// AllowNew is opened only for this insert and closed again below, so users cannot add
			// rows through the grid itself. Mono moves the current cell on each of these list
			// changes; the moves are not the user's, so they start no validation.
			this.dataGridAnalog.validating = true;
			dv.AllowNew=true;
			// Marks all existing rows as unchanged before the new row is created and added.
			dv.Table.AcceptChanges();
			DataRow row = dv.Table.NewRow();
			// The new row starts with the current row count as its index, an empty second column,
			// and 0 and 1 in the third and fourth; with 3 rows it gets index 3.
			row[0] = dv.Table.Rows.Count;
			row[1] = String.Empty;
			row[2] = 0;
			row[3] = 1;
			dv.Table.Rows.Add(row);
			int count = 0;
			// Renumbers every row 0, 1, 2 and so on, so the first column stays a dense zero-based
			// sequence; afterwards count equals the row total, so count - 1 is the new last row,
			// whose second column gets focus.
			foreach (DataRow renumberRow in dv.Table.Rows)
			{
				renumberRow[0] = count++;
			}
			dv.AllowNew = false;
			this.dataGridAnalog.validating = false;
			this.dataGridAnalog.SetCellActive(count - 1, 1);
			this.configService.ConfigChanged = true;
		}
		
		/// <summary>
		/// Deletes the row under the current cell and renumbers the rest; validating and
		/// analogEmpty1 are raised before the validation check runs.
		/// </summary>
		public void DeadBandDeleteGridEntry(object sender, EventArgs e)
		{
			CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGridAnalog.DataSource];
			DataView dv = (DataView)cm.List;
			dataGridAnalog.validating=true;
			dataGridAnalog.analogEmpty1=true;
			// Deletion goes on if validation passes or if the grid reports analogEmpty; it stops
			// only when both are false.
			if (!this.dataGridAnalog.ValidateGridInfo(false) && !dataGridAnalog.analogEmpty)
				return;
			dataGridAnalog.validating=true;
			// A current row number at or past the row count removes nothing and leaves
			// ConfigChanged untouched.
			if (dv.Table.Rows.Count > this.dataGridAnalog.CurrentCell.RowNumber)
			{
				dv.Table.Rows.RemoveAt(this.dataGridAnalog.CurrentCell.RowNumber);
				int count = 0;
				foreach (DataRow renumberRow in dv.Table.Rows)
				{
					renumberRow[0] = count++;
					
				}
				this.configService.ConfigChanged = true;
			}
			dataGridAnalog.analogEmpty1=false;
			dataGridAnalog.ChangeColor();
		}

		private void panelBarDeadBand_PanelSelected(object sender, System.EventArgs e)
		{
			this.dataGridAnalog.ForceChanges();
		}

		private void dataGridAnalog_CurrentCellChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.DataGridCell dgc = dataGridAnalog.CurrentCell;
			int rowno=dgc.RowNumber;
			int colno=dataGridAnalog.CurrentCell.ColumnNumber;
		}

		/// <summary>
		/// The menu service is fetched here because the grid's context menu comes from it. The
		/// table is renamed to "Dead" before the grid is initialized with it, and
		/// RunOpenArchiveDeadband repeats that rename.
		/// </summary>
		private void InitializeUI()
		{

			this.mService = (MenuService)ServiceManager.Services.GetService(typeof(MenuService));

			DeadbandSettings deadbandSettings = this.configService.DeadbandSettings;
			deadbandSettings.TableName = "Dead";
			this.dataGridAnalog.Initialize(deadbandSettings);
			this.dataGridAnalog.ContextMenu = this.mService.DeadBandGridContextMenu;
		}
		
		/// <summary>
		/// Makes the grid read-only and removes its context menu.
		/// </summary>
		public void LockDeadband()
		{
			this.dataGridAnalog.ReadOnly=true;
			this.dataGridAnalog.ContextMenu=null;
		}

		/// <summary>
		/// Reloads the grid headers, the label and the header panel text from the resource service
		/// for the current culture.
		/// </summary>
		public void CultureChangedDeadband()
		{
			this.dataGridAnalog.ChangeDeadbandSettingsHeader(resService.GetString("DriverWizard.labelXWayGatewayIndex"),resService.GetString("DeadBandGrid.Type"),resService.GetString("DeadBandGrid.Min"),resService.GetString("DeadBandGrid.Max"));
			this.dataGridAnalog.ChangeCultureToFrench();
			this.labelDeadband.Text=resService.GetString("MainForm.labelDeadband");
			this.genericPanel1.SetLabel(resService.GetString("MainForm.panelBarDeadBand"));
		}

		/// <summary>
		/// Rebinds the grid straight to the deadband table without calling Initialize, and turns
		/// off AllowNew on its default view so the grid itself offers no new row.
		/// </summary>
		public void RunOpenArchiveDeadband()
		{
			DeadbandSettings deadbandSettings = this.configService.DeadbandSettings;
			deadbandSettings.TableName = "Dead";
			dataGridAnalog.DataSource=deadbandSettings;
			((DataTable)dataGridAnalog.DataSource).DefaultView.AllowNew=false;
		}
		
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// The cast to char keeps only the low 16 bits, so the Shift, Control and Alt modifier
			// bits are dropped and Shift+A is treated like A.
			char vKeyC = (char)keyData;
			// Accepted keys are letters, digits, numpad digits (96 to 105), Backspace (8), numpad
			// minus and decimal (109, 110), and the comma, minus and period keys (188 to 190).
			if ((vKeyC >= 'A' && vKeyC <= 'Z') ||
				(vKeyC >= '0' && vKeyC <= '9') ||
				(vKeyC >= '`' && vKeyC <= 'i') ||
				(vKeyC == 8) ||
				(vKeyC == 'm') ||
				(vKeyC == 'n') ||
				(vKeyC >= 188 && vKeyC <= 190) 
				)
			{
				this.configService.ConfigChanged = true;
			}
			if ((vKeyC >= 'A' && vKeyC <= 'Z') ||
				(vKeyC >= '0' && vKeyC <= '9') ||
				(vKeyC >= '`' && vKeyC <= 'i') ||
				(vKeyC == 8) ||
				(vKeyC == 'm') ||
				(vKeyC == 'n') ||
				(vKeyC >= 188 && vKeyC <= 190) 
				)
			{
				// Returning true marks these keys as handled, so the base dialog-key processing is
				// skipped for them.
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
	}
}
