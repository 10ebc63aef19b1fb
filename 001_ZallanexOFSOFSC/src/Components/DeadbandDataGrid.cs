/*
 * Shows a table of deadband settings (index, type name, min value, max value) in a DataGrid and
 * keeps the user from leaving it with bad rows. Initialize binds the table and styles the four
 * columns, and attaches key and text handlers to the min and max editors so only numeric
 * characters get typed. ValidateGridInfo checks every row, either showing a message and moving to
 * the first bad cell, or doing neither when its flag is true; OnValidating and cell changes call
 * it. The validating flag is shared state: it is raised around every programmatic cell move so
 * OnCurrentCellChanged does not start a second validation pass. ChangeCultureToFrench rewrites the
 * stored decimal separators to suit the current language and regional settings.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Services.Configuration;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Core;
using System.Drawing;
using System.Globalization;
using System.Data;

namespace Zallanex.OFS.OFSC.Components
{
	/// <summary>
	/// DataGrid used to display and edit Deadband Settings which are 
	/// exclusive to OFS 3.0 / OFSC 3.3
	/// </summary>
	public class DeadbandDataGrid : DataGrid
	{
		/// <summary>
		/// Both services are fetched only when ServiceManager.Services is non-null at construction;
		/// otherwise they stay null.
		/// </summary>
		IResourceService resService = null;
        MultiConfigService configService = null;

        private string prevTxt = string.Empty;
		/// <summary>
		/// Editing TextBox of the type-name column; its red BackColor marks the error, and
		/// ChangeColor, TextChanged and a fully passing validation reset it to white.
		/// </summary>
		private TextBox typeNameTxt;
        /// <summary>
        /// Set to the same style object as tableStyle01 in Initialize; ForceChanges reads the
        /// current column from it.
        /// </summary>
        public DataGridTableStyle activeStyle;
		private DataGridTableStyle tableStyle01;
		/// <summary>
		/// Set true when validation finds an empty type name. analogEmpty1 is only read in this
		/// class: while it is true, the empty-name message is not shown, though the focus move and
		/// red highlight still happen.
		/// </summary>
		public bool analogEmpty = false;
		public bool analogEmpty1 = false;
        /// <summary>
        /// Set by ProcessDialogKey when Tab is pressed; the next max-value failure skips its
        /// message once and clears the flag.
        /// </summary>
        private bool tabPressed = false;
		/// <summary>
		/// While true, OnCurrentCellChanged skips validation, so cell moves made by the code itself
		/// do not re-enter ValidateGridInfo.
		/// </summary>
		public bool validating = false;
        

        /// <summary>
        /// Fixes the grid's position and width and hides the caption; columns and data come later
        /// from Initialize.
        /// </summary>
        public DeadbandDataGrid()
            : base()
        {
            if (ServiceManager.Services != null)
            {
                configService = (MultiConfigService)ServiceManager.Services.GetService(typeof(IConfigService));
                resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
            }

            this.CaptionVisible = false;
            this.Location = new Point(0, 0);
            this.Width = 432;
        }

        /// <summary>
        /// Must run before any other member that uses tableStyle01, typeNameTxt or activeStyle. The
        /// cast at the end requires dList to be a DataTable.
        /// </summary>
        public void Initialize(DeadbandSettings dList)
        {
            //set the data source
            DataSource = dList;

            tableStyle01 = activeStyle = new DataGridTableStyle();
            tableStyle01.AlternatingBackColor = System.Drawing.Color.GhostWhite;
            tableStyle01.MappingName = "Dead";
            // The column styles indexed below come from the bound data once a style whose
            // MappingName matches the table is added, so the table is expected to be named "Dead"
            // and to have at least four columns.
            this.TableStyles.Add(tableStyle01);


            //set the head for the data
            this.tableStyle01.GridColumnStyles[0].Width = 102;
            this.tableStyle01.GridColumnStyles[0].Alignment = HorizontalAlignment.Center;
            this.tableStyle01.GridColumnStyles[0].HeaderText = "Index";
            this.tableStyle01.GridColumnStyles[0].ReadOnly = true;

            this.tableStyle01.GridColumnStyles[1].Width = 205;
            this.tableStyle01.GridColumnStyles[1].Alignment = HorizontalAlignment.Center;
            this.tableStyle01.GridColumnStyles[1].HeaderText = "Analog Type Name";
            // Kept so validation can colour the type-name editor red and later reset it.
            typeNameTxt = ((DataGridTextBoxColumn)this.tableStyle01.GridColumnStyles[1]).TextBox;
            typeNameTxt.MaxLength = 100;

            this.tableStyle01.GridColumnStyles[2].Width = 205;
            this.tableStyle01.GridColumnStyles[2].Alignment = HorizontalAlignment.Center;
            this.tableStyle01.GridColumnStyles[2].HeaderText = "Min Value";
            TextBox txtTemp2 = ((DataGridTextBoxColumn)this.tableStyle01.GridColumnStyles[1]).TextBox;
            txtTemp2.MaxLength = 100;
            TextBox txtTemp3 = ((DataGridTextBoxColumn)this.tableStyle01.GridColumnStyles[2]).TextBox;
            // Only the min and max editors get the 9-character limit and the numeric key and text
            // filters.
            txtTemp3.MaxLength = 9;
            txtTemp3.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            txtTemp3.TextChanged += new EventHandler(TextBox_TextChanged);

            this.tableStyle01.GridColumnStyles[3].Width = 262;
            this.tableStyle01.GridColumnStyles[3].Alignment = HorizontalAlignment.Center;
            this.tableStyle01.GridColumnStyles[3].HeaderText = "Max Value";
            TextBox txtTemp4 = ((DataGridTextBoxColumn)this.tableStyle01.GridColumnStyles[3]).TextBox;
            txtTemp4.MaxLength = 9;
            txtTemp4.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            txtTemp4.TextChanged += new EventHandler(TextBox_TextChanged);

            this.tableStyle01.RowHeadersVisible = true;
            this.tableStyle01.RowHeaderWidth = 25;
            //do not allow sorting the deadband settings
            tableStyle01.AllowSorting = false;

            //get rid of new row editing
            ((DataTable)this.DataSource).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// Set the active cell of a Deadband grid.
        /// This is important to be able to move within the grid and back to the
        /// TreeView
        /// </summary>
        /// <param name="row">The row to set active</param>
        /// <param name="col">The column to set active</param>
        public void SetCellActive(int row, int col)
        {
            // Moving the cell raises OnCurrentCellChanged. The flag stops that move from
            // triggering a validation pass. A row past the last one is not a cell to move to.
            if (row >= this.BindingContext[this.DataSource].Count)
                return;
            validating = true;
            this.CurrentCell = new DataGridCell(row, col);
            validating = false;
        }

        /// <summary>
        /// Handles all the Validation for the Dead Band Grid
        /// </summary>
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            // EndCurrentEdit commits the value still being typed into the DataTable, so
            // ValidateGridInfo reads what the user sees.
            CurrencyManager cm = (CurrencyManager)
                this.BindingContext[this.DataSource];
            cm.EndCurrentEdit();
            if (!ValidateGridInfo(false))
            {
                // Cancelling keeps focus in the grid; base.OnValidating is reached only when every
                // row passes, and CustomValidator.ValidState records the outcome either way.
                e.Cancel = true;
                CustomValidator.ValidState = false;
                this.Focus();
                return;
            }
            CustomValidator.ValidState = true;
            base.OnValidating(e);
        }

        /// <summary>
        /// Force the changes in a DataGrid by simulating and End Edit
        /// </summary>
		public void ForceChanges()
		{
			// Ends the edit of the current cell without aborting it, so the typed value is
			// committed to the bound row.
			EndEdit(activeStyle.GridColumnStyles[this.CurrentCell.ColumnNumber], this.CurrentCell.RowNumber, false);
		}

        /// <summary>
        /// Validate the grid every time the user moves around
        /// </summary>
		protected override void OnCurrentCellChanged(EventArgs e)
		{
			// The base method is not called here, so any move the user makes triggers a
			// silent-free validation with messages; moves made while validating is true are
			// ignored.
			if (!validating)
				ValidateGridInfo(false);
		}

        /// <summary>
        /// Change the color of the typename to White, meaning is not wrong.
        /// This will be the visual feedback to user to know where is the error.
        /// </summary>
        public void ChangeColor()
        {
            // The flag is raised for consistency with the other programmatic changes; only a red
            // editor is reset, any other colour stays.
            validating = true;
            if (typeNameTxt.BackColor == Color.Red)
            {
                typeNameTxt.BackColor = System.Drawing.Color.White;
            }
            validating = false;
        }

        /// <summary>
        /// Prevent moving the cells in a row
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Mouse moves with the left button held never reach the base grid, so its drag
            // handling does not see them; all other moves pass through.
            if (e.Button != MouseButtons.Left)
                base.OnMouseMove(e);
        }

        /// <summary>
        /// Overriding the ProcessDialogKey so that the datagrid doesn't process the Delete key
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Tab is recorded and still passed on to the base grid; Delete is reported as handled
            // so the base grid never acts on it.
            if (keyData == Keys.Tab)
                tabPressed = true;
            if (keyData == Keys.Delete)
            {
                return true;
            }
            else
                return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Validating the grid 
        /// </summary>
        /// <param name="messageFlag">Flag to warn the user for any errors in the grid</param>
		public bool ValidateGridInfo(bool messageFlag)
		{
            // The display name, not the culture code, decides the French/German parsing branch
            // below.
            string Culture = null;
            Culture = CultureInfo.CurrentCulture.DisplayName.ToString();
			string typeNameValue = string.Empty;
			string typeNameStoreValue = string.Empty;
			string strTypeName = string.Empty;
			string strMinValue = string.Empty;
			string strMaxValue = string.Empty;

            // A type name may use only ASCII letters, digits and underscore; min and max may use
            // only digits, comma, period and minus.
            string strAlpha = "abcdefghijklmnopqrstuvwxyz1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ_";
            char[] chrArrAlpha = strAlpha.ToCharArray();
            string valueNumber = "1234567890,.-";
            char[] valueCharArray = valueNumber.ToCharArray();
            char[] chrArray = null;

            ((DataTable)DataSource).AcceptChanges();

            // Row count taken once; the duplicate check below loops over it.
            int cntRow = ((DataTable)this.DataSource).Rows.Count;

            // Stops at the first failing check and returns false, so only one problem is reported
            // per call; an empty table returns true.
            for (int rowIndex = 0; rowIndex < ((DataTable)this.DataSource).Rows.Count; rowIndex++)
            {
                if (this[rowIndex, 1] != DBNull.Value)
                {
                    typeNameValue = ((string)this[rowIndex, 1]).Trim();
                }
                // A null cell or one holding only spaces fails; typeNameValue is the trimmed name
                // reused by the duplicate check.
                if (this[rowIndex, 1] == DBNull.Value || typeNameValue == string.Empty)
                {
                    // messageFlag true means check silently: no message, no focus move, no
                    // highlight, just the false result.
                    if (!messageFlag)
                    {
                        //Message is being displayed only once
                        if (analogEmpty1 == false)
                            MessageBox.Show(resService.GetString("Message.EmptyTypeName"));

                        validating = true;
                        this.Focus();
                        this.CurrentCell = new DataGridCell(rowIndex, 1);
                        typeNameTxt.BackColor = System.Drawing.Color.Red;
                        validating = false;
                        analogEmpty = true;
                    }
                    return false;
                }
                // DBNull.ToString() yields an empty string, so a null min or max value is caught
                // here too.
                if (this[rowIndex, 2].ToString() == string.Empty)
                {
                    if (!messageFlag)
                    {
                        MessageBox.Show(resService.GetString("Display.Deadband"));
                        validating = true;
                        this.Focus();
                        this.CurrentCell = new DataGridCell(rowIndex, 2);
                        validating = false;
                    }
                    return false;
                }
                if (this[rowIndex, 3].ToString() == string.Empty)
                {
                    if (!messageFlag)
                    {
                        // A failure reached right after Tab moves to the max cell without a
                        // message and clears tabPressed for the next time.
                        if (tabPressed != true)
                            MessageBox.Show(resService.GetString("Display.Deadband"));
                        else
                            tabPressed = false;

                        validating = true;
                        this.Focus();
                        this.CurrentCell = new DataGridCell(rowIndex, 3);
                        validating = false;
                    }
                    return false;
                }
                // A lone minus sign is allowed while typing (TextChanged keeps it) but is rejected
                // as a final value.
                if (this[rowIndex, 2].ToString() == "-")
                {
                    if (!messageFlag)
                    {
                        MessageBox.Show(resService.GetString("Display.Deadband"));
                        validating = true;
                        this.Focus();
                        this.CurrentCell = new DataGridCell(rowIndex, 2);
                        validating = false;
                    }
                    return false;
                }
                if (this[rowIndex, 3].ToString() == "-")
                {
                    if (!messageFlag)
                    {
                        if (tabPressed != true)
                            MessageBox.Show(resService.GetString("Display.Deadband"));
                        else
                            tabPressed = false;

                        validating = true;
                        this.Focus();
                        this.CurrentCell = new DataGridCell(rowIndex, 3);
                        validating = false;
                    }
                    return false;
                }
                // A value ending in a separator, such as "12." or "12,", is rejected before any
                // parsing is tried.
                if (this[rowIndex, 2].ToString().EndsWith("."))
                {
                    if (!messageFlag)
                    {
                        MessageBox.Show(resService.GetString("Display.Deadband"));
                        validating = true;
                        this.Focus();
                        this.CurrentCell = new DataGridCell(rowIndex, 2);
                        validating = false;
                    }
                    return false;
                }
                if (this[rowIndex, 2].ToString().EndsWith(","))
                {
                    if (!messageFlag)
                    {
                        MessageBox.Show(resService.GetString("Display.Deadband"));
                        validating = true;
                        this.Focus();
                        this.CurrentCell = new DataGridCell(rowIndex, 2);
                        validating = false;
                    }
                    return false;
                }
                if (this[rowIndex, 3].ToString().EndsWith("."))
                {
                    if (!messageFlag)
                    {
                        if (tabPressed != true)
                            MessageBox.Show(resService.GetString("Display.Deadband"));
                        else
                            tabPressed = false;

                        validating = true;
                        this.Focus();
                        this.CurrentCell = new DataGridCell(rowIndex, 3);
                        validating = false;
                    }
                    return false;
                }
                if (this[rowIndex, 3].ToString().EndsWith(","))
                {
                    if (!messageFlag)
                    {
                        if (tabPressed != true)
                            MessageBox.Show(resService.GetString("Display.Deadband"));
                        else
                            tabPressed = false;

                        validating = true;
                        this.Focus();
                        this.CurrentCell = new DataGridCell(rowIndex, 3);
                        validating = false;
                    }
                    return false;
                }

                //validation to see if minValue is less than maxValue
                double d1 = 0;
                double d2 = 0;
                // For French or German display names each value is first tried with a comma as
                // separator under the current culture, then with a period if that throws.
                if (Culture.StartsWith("French") || Culture.StartsWith("German"))
                {
                    #region "Old code - on culture languages"
                    string min = this[rowIndex, 2].ToString();
                    try
                    {
                        // Example: "1.5" becomes "1,5", which a comma-decimal culture parses as
                        // 1.5; if that throws, "1.5" is tried instead. A failure in the second try
                        // is not caught here.
                        min = min.Replace('.', ',');
                        d1 = Convert.ToDouble(min);
                    }
                    catch
                    {
                        min = min.Replace(',', '.');
                        d1 = Convert.ToDouble(min);
                    }
                    string max = this[rowIndex, 3].ToString();
                    try
                    {
                        max = max.Replace('.', ',');
                        d2 = Convert.ToDouble(max);
                    }
                    catch
                    {
                        max = max.Replace(',', '.');
                        d2 = Convert.ToDouble(max);
                    }
                    #endregion
                }
                else
                {
                    string min = this[rowIndex, 2].ToString();
                    // Example: "2,5" becomes "2.5" and parses invariantly to 2.5; any thousands
                    // comma would also be turned into a decimal point.
                    min = min.Replace(',', '.');
                    d1 = Convert.ToDouble(min, CultureInfo.InvariantCulture);
                    string max = this[rowIndex, 3].ToString();
                    max = max.Replace(',', '.');
                    d2 = Convert.ToDouble(max, CultureInfo.InvariantCulture);
                }
                // Min must be strictly less than max: min 5 and max 5 fail, and focus goes to the
                // min cell.
                if (d1 >= d2)
                {
                    if (!messageFlag)
                    {
                        MessageBox.Show(resService.GetString("Message.MinMax"));
                        validating = true;
                        this.Focus();
                        this.CurrentCell = new DataGridCell(rowIndex, 2);
                        typeNameTxt.BackColor = System.Drawing.Color.Red;
                        validating = false;
                    }
                    return false;
                }
                //if the typeName values are the same, then they are duplicate
                for (int j = 0; j < cntRow; j++)
                {
                    // Every other row's trimmed name is compared with this row's; the match found
                    // is the later or earlier row j, not rowIndex.
                    if (j != rowIndex)
                    {
                        typeNameStoreValue = this[j, 1].ToString().Trim();
                        if (typeNameStoreValue == typeNameValue)
                        {
                            if (!messageFlag)
                            {
                                MessageBox.Show(resService.GetString("Message.DuplicateTypeName"));
                                validating = true;
                                this.Focus();
                                this.CurrentCell = new DataGridCell(j, 1);
                                // The matching row's name is cleared, so a later pass will report
                                // it as empty. Example: rows 0 and 2 both named "Temp" — checking
                                // row 0 finds j = 2 and empties row 2.
                                this[j, 1] = string.Empty;
                                typeNameTxt.BackColor = System.Drawing.Color.Red;
                                validating = false;
                            }
                            return false;
                        }
                    }
                }

                //check to see if the typeName is Unicode
                strTypeName = (string)this[rowIndex, 1];
                // The cast requires a string; DBNull was already rejected above.
                chrArray = strTypeName.ToCharArray();
                int intUpperArray = chrArray.GetUpperBound(0);
                int intUnicodeError = 0;
                for (int i = 0; i < intUpperArray + 1; i++)
                {
                    // IndexOfAny on a one-character string returns 0 when that character is
                    // allowed and -1 otherwise, so the loop stops at the first disallowed
                    // character. Example: "Temp 1" stops at the space with -1. An empty name
                    // leaves the result at 0 and passes.
                    intUnicodeError = chrArray[i].ToString().IndexOfAny(chrArrAlpha);
                    if (intUnicodeError != 0)
                        break;
                }
                // Unlike the earlier checks, this one and the two below show their message and
                // move focus even when messageFlag is true.
                if (intUnicodeError != 0)
                {
                    MessageBox.Show(resService.GetString("Message.Unicode"));
                    validating = true;
                    this.Focus();
                    this.CurrentCell = new DataGridCell(rowIndex, 1);
                    typeNameTxt.BackColor = System.Drawing.Color.Red;
                    validating = false;
                    return false;
                }

                //check to see if the minValue is Unicode
                strMinValue = (string)this[rowIndex, 2];
                char[] chrArray1 = strMinValue.ToCharArray();
                int intUpperArray1 = chrArray1.GetUpperBound(0);
                int intUnicodeError1 = 0;
                for (int i = 0; i < intUpperArray1 + 1; i++)
                {
                    // Same scan as for the name, using the numeric character set.
                    intUnicodeError1 = chrArray1[i].ToString().IndexOfAny(valueCharArray);
                    if (intUnicodeError1 != 0)
                        break;
                }
                if (intUnicodeError1 != 0)
                {
                    MessageBox.Show(resService.GetString("Message.Unicode"));
                    validating = true;
                    this.Focus();
                    this.CurrentCell = new DataGridCell(rowIndex, 2);
                    validating = false;
                    return false;
                }

                //check to see if the maxValue is Unicode
                strMaxValue = (string)this[rowIndex, 3];
                char[] chrArray2 = strMaxValue.ToCharArray();
                int intUpperArray2 = chrArray2.GetUpperBound(0);
                int intUnicodeError2 = 0;
                for (int i = 0; i < intUpperArray2 + 1; i++)
                {
                    intUnicodeError2 = chrArray2[i].ToString().IndexOfAny(valueCharArray);
                    if (intUnicodeError2 != 0)
                        break;
                }
                if (intUnicodeError2 != 0)
                {
                    MessageBox.Show(resService.GetString("Message.Unicode"));
                    validating = true;
                    this.Focus();
                    this.CurrentCell = new DataGridCell(rowIndex, 3);
                    validating = false;
                    return false;
                }

            }

            // Reached only when every row passed: changes are accepted and the red highlight is
            // cleared.
            validating = false;
            ((DataTable)this.DataSource).AcceptChanges();
            typeNameTxt.BackColor = System.Drawing.Color.White;
            return true;
		}

        /// <summary>
        /// Validations for the textbox Min and Max values.
        /// Ensures the user can only type Digits and not letters.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters each key typed into a min or max editor; setting e.Handled to true drops the
            // key.
            string Culture = null;
            Culture = CultureInfo.CurrentCulture.DisplayName.ToString();
            string Culture1 = null;
            Culture1 = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToString();

            string strMaxValue = ((TextBox)sender).Text;
            char[] chrArray2 = strMaxValue.ToCharArray();
            int intUpperArray2 = chrArray2.GetUpperBound(0);
            int intCount = 0;
            int intCount1 = 0;
            // Counts periods and commas already in the editor's text.
            for (int i = 0; i < intUpperArray2 + 1; i++)
            {
                if (chrArray2[i] == '.')
                {
                    intCount += 1;
                }
            }
            for (int i = 0; i < intUpperArray2 + 1; i++)
            {
                if (chrArray2[i] == ',')
                {
                    intCount1 += 1;
                }
            }
            // A second separator of the same kind is dropped: with "1.5" typed, another '.' is
            // refused.
            if ((intCount >= 1 && e.KeyChar == '.') || (intCount1 >= 1 && e.KeyChar == ','))
            {
                e.Handled = true;
                return;
            }
            //added validation that if the regional settings is different from the current language
            //then we need to be able to handle the decimal separator correctly
            if (configService.CurrentLanguage == "fr")
            {
                // Allowed separator: with language "fr" it is ',' when the display name starts
                // with French and the decimal separator is ",", '.' for a French culture with any
                // other separator, and ',' for a non-French culture; with any other language it is
                // '.'.
                if (Culture.StartsWith("French"))
                {
                    if (Culture1 == ",")
                    {
                        if (char.IsControl(e.KeyChar))
                        {
                            e.Handled = false;
                            return;
                        }
                        else if (e.KeyChar == ',' || e.KeyChar == '-')
                        {
                            e.Handled = false;
                            return;
                        }
                        else
                        {
                            // Besides the separator, minus and control keys such as Backspace,
                            // only digits pass.
                            e.Handled = !char.IsDigit(e.KeyChar);
                            return;
                        }
                    }
                    else
                    {
                        if (char.IsControl(e.KeyChar))
                        {
                            e.Handled = false;
                            return;
                        }
                        else if (e.KeyChar == '.' || e.KeyChar == '-')
                        {
                            e.Handled = false;
                            return;
                        }
                        else
                        {
                            e.Handled = !char.IsDigit(e.KeyChar);
                            return;
                        }
                    }
                }
                else
                {
                    if (char.IsControl(e.KeyChar))
                    {
                        e.Handled = false;
                        return;
                    }
                    else if (e.KeyChar == ',' || e.KeyChar == '-')
                    {
                        e.Handled = false;
                        return;
                    }
                    else
                    {
                        e.Handled = !char.IsDigit(e.KeyChar);
                        return;
                    }
                }
            }
            else
            {
                if (char.IsControl(e.KeyChar))
                {
                    e.Handled = false;
                    return;
                }
                else if (e.KeyChar == '.' || e.KeyChar == '-')
                {
                    e.Handled = false;
                    return;
                }
                else
                {
                    e.Handled = !char.IsDigit(e.KeyChar);
                    return;
                }
            }
        }

        /// <summary>
        /// Handles the event when the text of a Min or Max textbox changes
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // Runs after every change of a min or max editor and empties it when the text no
            // longer parses as a number.
            string Culture = null;
            Culture = CultureInfo.CurrentCulture.DisplayName.ToString();
            //This fixes problem of red highlighting if the user tries or accidentally clicks the Min and Max textbox
            typeNameTxt.BackColor = System.Drawing.Color.White;
            // Any exception from the parsing below lands in the final catch, which clears the
            // editor; for example "12a" is emptied.
            try
            {
                // A lone minus is kept so a negative number can be started.
                if (((TextBox)sender).Text.Trim() == "-")
                    return;
                else
                {
                    //added validation that if the regional settings is different from the current language
                    //then we need to be able to handle the decimal separator correctly
                    if (Culture.StartsWith("French") || Culture.StartsWith("German"))
                    {
                        #region "Old code - on culture languages"
                        // Same two-step try as in ValidateGridInfo: "1.5" is tried as "1,5" first,
                        // and if both forms throw the outer catch clears the text.
                        string name = ((TextBox)sender).Text;
                        try
                        {
                            name = name.Replace('.', ',');
                            double dtest = double.Parse(name);
                        }
                        catch
                        {
                            name = name.Replace(',', '.');
                            double dtest = double.Parse(name);
                        }
                        #endregion
                    }
                    else
                    {
                        //code change to remove the hard coded separators here.
                        double dtest = double.Parse(((TextBox)sender).Text);
                    }
                }
            }
            catch
            {
                ((TextBox)sender).Text = string.Empty;
            }
        }

        /// <summary>
        /// Change the headers in the deadband settings grid based on culture
        /// </summary>
        /// <param name="Index">Index</param>
        /// <param name="AnalogType">Analog Type Name</param>
        /// <param name="Min">Min Value</param>
        /// <param name="Max">Max Value</param>
        public void ChangeDeadbandSettingsHeader(string Index, string AnalogType, string  Min, string Max)
        {
            // Requires Initialize to have run so tableStyle01 and its four column styles exist.
            this.tableStyle01.GridColumnStyles[0].HeaderText = Index;
            this.tableStyle01.GridColumnStyles[1].HeaderText = AnalogType;
            this.tableStyle01.GridColumnStyles[2].HeaderText = Min;
            this.tableStyle01.GridColumnStyles[3].HeaderText = Max;
        }

        /// <summary>
        /// READ THIS!!!
        /// NOTE: We have hard coded the different decimal values because the data grid shows the actual strings
        /// without taking into account the language settings!!!
        /// So this currently works fine for English and French languages, but if a third language is added then
        /// this method needs to be enhanced.
        /// </summary>
        public void ChangeCultureToFrench()
        {
            // Rewrites every stored min and max string so its decimal separator matches the
            // current language and regional settings; it changes only the text and does no
            // parsing.
            string Culture = null;
            Culture = CultureInfo.CurrentCulture.DisplayName.ToString();
            string Culture1 = null;
            Culture1 = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToString();

            ((DataTable)this.DataSource).AcceptChanges();
            int cntRow = ((DataTable)this.DataSource).Rows.Count;

            for (int rowIndex = 0; rowIndex < ((DataTable)this.DataSource).Rows.Count; rowIndex++)
            {
                // The choice follows the same table as TextBox_KeyPress: comma for "fr" with a
                // comma-decimal French culture or a non-French culture, period for a French
                // culture with another separator and for every other language.
                if (configService.CurrentLanguage == "fr")
                {
                    if (Culture.StartsWith("French"))
                    {
                        if (Culture1 == ",")
                        {
                            // Example: "2.5" is written back as "2,5" through the grid indexer,
                            // which updates the bound row.
                            string min = this[rowIndex, 2].ToString();
                            min = min.Replace('.', ',');
                            this[rowIndex, 2] = min;

                            string max = this[rowIndex, 3].ToString();
                            max = max.Replace('.', ',');
                            this[rowIndex, 3] = max;
                        }
                        else
                        {
                            string min = this[rowIndex, 2].ToString();
                            min = min.Replace(',', '.');
                            this[rowIndex, 2] = min;

                            string max = this[rowIndex, 3].ToString();
                            max = max.Replace(',', '.');
                            this[rowIndex, 3] = max;
                        }
                    }
                    else
                    {
                        string min = this[rowIndex, 2].ToString();
                        min = min.Replace('.', ',');
                        this[rowIndex, 2] = min;

                        string max = this[rowIndex, 3].ToString();
                        max = max.Replace('.', ',');
                        this[rowIndex, 3] = max;
                    }
                }
                else
                {
                    // Example: "2,5" is written back as "2.5".
                    string min = this[rowIndex, 2].ToString();
                    min = min.Replace(',', '.');
                    this[rowIndex, 2] = min;

                    string max = this[rowIndex, 3].ToString();
                    max = max.Replace(',', '.');
                    this[rowIndex, 3] = max;
                }
            }
        }
    }
}
