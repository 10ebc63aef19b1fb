/*
 * Checks the integer text typed into a data-bound control against the Min and Max of the
 * ValidatorAttribute on the source property it is bound to, and reports a failure in a balloon
 * tooltip. Validate has the shape of a Validating handler: it reflects over the control's "Text"
 * binding, parses the text, and on a bad value calls ShowError and cancels the event so focus
 * stays on the control. The result of the latest check is also kept in one static flag shared by
 * every control.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Core.CustomAttributes;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Win32.Enums;

namespace Zallanex.OFS.OFSC.Core
{
    public class CustomValidator
    {
        /// <summary>
        /// Shared by all callers; it holds the result of whichever Validate call ran last and
        /// starts out true.
        /// </summary>
        private static bool validState=true;
        
        public CustomValidator()
        {
        }
        public static bool ValidState
        {
            get
            {
                return validState;
            }
            set
            {
                validState=value;
            }
        }
        public static void Validate(object sender, CancelEventArgs args)
        {
            //get the Binding used by the control 
            Binding bindInfo = ((Control)sender).DataBindings["Text"];
            //get the PropertyInfo of the field represented by this property on the data source          
            PropertyInfo property = bindInfo.DataSource.GetType().GetProperty(bindInfo.BindingMemberInfo.BindingField);             
            //get the custom attributes of the field
            ValidatorAttribute[] aValiAttribs= (ValidatorAttribute[])property.GetCustomAttributes(typeof(ValidatorAttribute) , false);           
            // A property without the attribute accepts any text, including non-numeric text.
            if (aValiAttribs.Length == 0 || aValiAttribs[0] == null)
            {
                args.Cancel = false;
                return;
            }
            string strVal = ((Control)sender).Text.Trim();
            int iValue;

            // Trimmed text such as " 12 " parses. Empty text, letters or a number past Int32 range
            // such as 3000000000 throw and become a format error. With Min 0 and Max 32767,
            // "40000" parses but fails the range check.
            try
            {
                iValue = Int32.Parse(strVal);
                // The flag goes back to true as soon as the text parses, before the range check
                // runs.
                validState = true;
                if (iValue < aValiAttribs[0].Min || iValue > aValiAttribs[0].Max)
                {
                    CustomValidator.ShowError(((Control)sender), aValiAttribs[0], ErrorType.Range);
                    validState = false;
                    args.Cancel = true;
                }
            }
            catch(Exception)
            {
                CustomValidator.ShowError((Control)sender, aValiAttribs[0], ErrorType.Format);
                validState = false;
                args.Cancel = true;
                return;
            }
        }

        public static void ShowError(Control ctl, ValidatorAttribute valAttr, ErrorType error)
        {
            string strMsg = string.Empty;
			IResourceService rs = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
			if (error == ErrorType.Format)
			{
				strMsg = rs.GetString("Message.InvalidFormat");
			}
            else if (error == ErrorType.Length)
            {
                strMsg = rs.GetString("Message.InvalidLength");
                strMsg = strMsg + "\n\n" + rs.GetString("Message.ValidLength") + rs.GetString("Message.Max") + " = " + valAttr.Length;
            }
            else
            {
                // Any error type other than Format or Length, Range included, gets the Min/Max
                // message.
                strMsg = rs.GetString("Message.ValidRange");
                strMsg = strMsg + "\n\n" + rs.GetString("Message.Min") + "=" + valAttr.Min +" and "+ rs.GetString("Message.Max")+ " = " + valAttr.Max;
            }
            // With a null control the message is built but not shown.
            if (ctl != null)
            {
                BaloonMessageToolTip infoTT = new BaloonMessageToolTip(ctl);
                infoTT.Show(strMsg, "Error", TooltipIcon.Info, BalloonAlignment.BottomLeft, true); 
            }
        }
    }	
}
