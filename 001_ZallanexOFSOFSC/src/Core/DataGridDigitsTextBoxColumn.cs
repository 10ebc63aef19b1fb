/*
 * A DataGrid text column whose edit box accepts only digits and control keys, and which stops
 * typed input at three characters unless a selection is being replaced.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Zallanex.OFS.OFSC.Core 
{

    public class DataGridDigitsTextBoxColumn : DataGridTextBoxColumn 
    {

        public DataGridDigitsTextBoxColumn(PropertyDescriptor pd, string format, bool b) 
            : base(pd, format, b)
        {
            this.TextBox.KeyPress += new KeyPressEventHandler(HandleKeyPress);
        }

        /// <summary>
        /// Setting Handled drops the key. With "123" in the box and nothing selected, typing '4' is
        /// dropped. If "3" is selected, the '4' replaces it. Backspace is a control key, so it
        /// always passes both checks.
        /// </summary>
        void HandleKeyPress(object sender, KeyPressEventArgs e) 
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            } 
            //Maximum Length of the Text is 3 digits
            if (this.TextBox.Text.Length >= 3 && !char.IsControl(e.KeyChar) && this.TextBox.SelectionLength == 0)
            {
                e.Handled = true;
            }
        }

        protected override void Dispose (bool disposing) 
        {
            if (disposing) 
            {
                // Removing a freshly created delegate still detaches the handler, because
                // delegates compare equal by target and method.
                this.TextBox.KeyPress -= new KeyPressEventHandler(HandleKeyPress);
            }
            base.Dispose (disposing); 
        }
    }
}
