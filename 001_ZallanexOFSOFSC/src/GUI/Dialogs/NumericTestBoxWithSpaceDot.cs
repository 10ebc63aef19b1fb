/*
 * TextBox for whole numbers that accepts typed digits, control keys, spaces and dots. As the text
 * changes, it drops everything from the first dot onward. When Validate is true, validation parses
 * the text and checks it against Min and Max. Warnings appear in the balloon tooltip taken from
 * DriverWizard.message at construction, so that shared tooltip must exist first.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Win32.Enums;

namespace Zallanex.OFS.OFSC.GUI.Dialogs
{
    public class NumericTestBoxWithSpaceDot : TextBox
    {

        #region Variables 
        private long min;
        private long max;
        private string rangeExclude;
        private string outOfRangeMessage;
        private string wrongFormatMessage;
        private bool validate;
        private BaloonMessageToolTip message;
        /// <summary>
        /// Set when a space or dot is typed; nothing in this class resets it or reads it.
        /// </summary>
        public bool checkSpaceDot = false;

        #endregion

        #region Properties
        public long Min
        {
            get { return this.min; }
            set
            {
                min = value;
                // The message is rebuilt on each set using the other bound's current value:
                // setting Min to 5 before Max gives "[5 - 0]" until Max is assigned.
                this.outOfRangeMessage = String.Format("Entered value is out of bounds [{0} - {1}].", this.Min, this.Max);
            }

        }

        public long Max
        {
            get { return this.max; }
            set
            {
                max = value;
                this.outOfRangeMessage = String.Format("Entered value is out of bounds [{0} - {1}].", this.Min, this.Max);
            }
        }

        #endregion

        #region Constructor

        public NumericTestBoxWithSpaceDot()
            : base()
        {
            message = DriverWizard.message;
            this.wrongFormatMessage = String.Format("Entered value is not in expected format.");
        }

        public NumericTestBoxWithSpaceDot(long MinValue, long MaxValue)
            : base()
        {
            this.Min = MinValue;
            this.Max = MaxValue;
            this.outOfRangeMessage = String.Format("Entered value is out of bounds [{0} - {1}].", this.Min, this.Max);
            message = DriverWizard.message;
            this.wrongFormatMessage = String.Format("Entered value is not in expected format.");
        }

        #endregion

        #region Properties

        public bool Validate
        {
            get { return validate; }
            set { validate = value; }
        }

        public string RangeExclude
        {
            get { return rangeExclude; }
            set { rangeExclude = value; }
        }

        #endregion

        #region Override Methods

        protected override void OnKeyPress(KeyPressEventArgs e)
        {

            // Control characters such as Backspace and Ctrl+V stay allowed, so pasted text skips
            // this filter and is left to OnTextChanged and OnValidating.
            if (Char.IsControl(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {

                if (e.KeyChar.ToString() == " " || e.KeyChar.ToString() == ".")
                {
                    e.Handled = false;
                    this.checkSpaceDot = true;
                }
                else
                {
                    // Any other non-digit is swallowed by marking the key handled.
                    e.Handled = !(Char.IsDigit(e.KeyChar));
                }


            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            message.Hide();
            // Typing "12.5" leaves "12"; the caret is kept no further than the end of the
            // remaining text.
            string[] entredValues = this.Text.Split('.');
            if (entredValues.Length > 1)
            {
                int caret = Math.Min(this.SelectionStart, entredValues[0].Length);
                // Assigning Text raises this handler again, and that second pass finds no dot.
                this.Text = entredValues[0];
                this.SelectionStart = caret;
            }
            base.OnTextChanged(e);

        }

        protected override void OnValidating(CancelEventArgs e)
        {
            long value = 0;
            // The trimmed text is what a format error restores, so surrounding spaces are dropped.
            string oldValue = this.Text.Trim();
            message.Parent = this;
            if (this.Validate)
            {
                // Empty text passes without any range check.
                if (this.Text.Length != 0)
                {

                    try
                    {
                        // A single space counts as empty and passes. Text like "1 2" makes
                        // Int64.Parse throw and lands in the catch, and so does a number too large
                        // for a long.
                        if (this.Text != " ")
                        {
                            value = Int64.Parse(this.Text);
                            // Writing back the parsed value normalises the text, for example "
                            // 007" becomes "7".
                            this.Text = value.ToString();
                            if (value < this.Min || value > this.Max)
                            {
                                message.Show(outOfRangeMessage, "Out of Range.", TooltipIcon.Warning);
                                this.SelectAll();
                                Clipboard.Clear();
                                // Cancelling keeps focus in the box until the value is corrected.
                                e.Cancel = true;
                            }
                        }
                        
                    }
                    catch 
                    {
                        message.Show(wrongFormatMessage, "Wrong Format.", TooltipIcon.Warning);
                        this.Text = oldValue;
                        this.SelectAll();
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                // With Validate off, leaving the box only hides the tooltip.
                message.Hide();
            }

            base.OnValidating(e);
        }

        #endregion

    }
}
