/*
 * A TextBox that takes only digit keys. When Validate is true, leaving the box parses the text as
 * a long and rewrites it in normal form, and an out-of-range or unparseable value shows a warning
 * balloon and blocks the focus change. The balloon is the shared DriverWizard.message.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Zallanex.OFS.OFSC.Win32.Enums;
using Zallanex.OFS.OFSC.Components;

namespace Zallanex.OFS.OFSC.GUI.Dialogs
{
    /// <summary>
    /// Summary description for NumericTextBox.
    /// </summary>
    /// 
    public class NumericTextBox :TextBox
    {
        private long min;
		private long max;
	 	private string rangeExclude;
	  	private string outOfRangeMessage;
		private string wrongFormatMessage;
		private bool validate;
		private BaloonMessageToolTip message;

	  	
		/// <summary>
		/// Each setter rebuilds the range message from the current Min and Max, so setting Min
		/// alone shows the old Max until Max is set as well.
		/// </summary>
		public long Min 
		{
		    get{return min;} 
            set
            { 
		        min = value;
		        outOfRangeMessage = string.Format("Entered value is out of bounds [{0} - {1}].", this.Min, this.Max);
		    }
		}

		public long Max 
		{
		    get {return max;}
            set 
            {
		        max=value;
		        outOfRangeMessage = string.Format("Entered value is out of bounds [{0} - {1}].", this.Min, this.Max);
		    }
		}
		
		/// <summary>
		/// The range stays at [0, 0] and no range message is built until Min or Max is set.
		/// </summary>
		public NumericTextBox() 
		{
		    message = DriverWizard.message;
            wrongFormatMessage = string.Format("Entered value is not in expected format.");
		}
		
		public NumericTextBox(long MinValue, long MaxValue)
		{
		    Min=MinValue;
            Max=MaxValue;        
            outOfRangeMessage = string.Format("Entered value is out of bounds [{0} - {1}].",this.Min,this.Max);
		    message = DriverWizard.message;
		    wrongFormatMessage = string.Format("Entered value is not in expected format.");
		    
		}
		
		public bool Validate 
		{
		    get {return validate;}
            set {validate = value;}
		}
		
		public string RangeExclude 
		{
		    get {return rangeExclude;} 
	        set {rangeExclude = value;}
		}

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                e.Handled = false;
            else
                e.Handled = !char.IsDigit(e.KeyChar);
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Any text change hides the balloon. The scan starts at index 1 and skips the first
        /// character, so pasted "12a" clears the whole box while "-5" is kept.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            this.message.Hide();
            for (int i = 1; i < Text.Length; i++) 
            {
                if (!char.IsDigit(Text[i])) 
                {
                    this.Text = "";
                    break;
                }
            }
            base.OnTextChanged(e);        
        }

        /// <summary>
        /// Empty text always passes. "007" becomes "7". With Min 1 and Max 255, "300" shows the
        /// range warning, selects all, clears the clipboard and cancels the focus change. Text too
        /// long for a long makes long.Parse throw, which lands in the wrong-format branch, and the
        /// trimmed text is then restored.
        /// </summary>
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            long parsedValue = 0;
            string currentText = this.Text.Trim();
            message.Parent = this;
            
            if (this.Validate) 
            {
                if (Text.Length != 0) 
                {
                    try 
                    {
                        parsedValue = long.Parse(Text);
                        this.Text = parsedValue.ToString();
                  
                        if (parsedValue < Min || parsedValue > Max) 
                        {
                            this.message.Show(outOfRangeMessage, "Out of Range.", TooltipIcon.Warning);
                            this.SelectAll();
                            Clipboard.Clear();
                            e.Cancel = true;
                        }
                    } 
                    catch 
                    {
                        this.message.Show(wrongFormatMessage, "Wrong Format.", TooltipIcon.Warning);
                        this.Text = currentText;
                        this.SelectAll();
                        e.Cancel = true;
                    }
                }
            } 
            else 
            {
                this.message.Hide();
            }
            base.OnValidating(e);
		}
    }
}
