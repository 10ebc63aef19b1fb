/*
 * Validates edits made in the device alias grid, as Validating handlers attached to its controls.
 * Validate resolves the bound property by reflection and checks in a fixed order: MachineName
 * Unicode first, then, for attributed properties, DeviceName name rules or DeviceAddress syntax,
 * string length or numeric range, SymbolTablePath and Comment Unicode, and the
 * FrameTimeout/DeviceTimeout cross rule. Validate1 serves numeric up-down controls and forbids
 * polling rates from 1 to 249. Most failures show a balloon via ShowError, cancel the event and
 * clear the static validState. An address syntax failure instead shows a message box and sets
 * errorFlag.
 */
#region		Namespaces Declaration

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using  Zallanex.OFS.OFSC.Core.CustomAttributes;
using  Zallanex.OFS.OFSC.Components;
using  Zallanex.OFS.OFSC.Core.Enums;
using  Zallanex.OFS.OFSC.Win32.Enums;

using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.Windows.Forms;

#endregion

namespace Zallanex.OFS.OFSC.Core
{
	/// <summary>
	/// Empty class holding only a default constructor.
	/// </summary>
	public class IDriverWizard
	{
		public IDriverWizard()
		{
		}
	}
	/// <summary>
	/// This class contains Event Handlers for validating the Driver Inspetor Grid on change on properties of a Device Alias.
	/// </summary>
	public class DeviceInfoGridValidator
	{
		#region	Declaration Section

        IResourceService resService;
		/// <summary>
		/// Static, so one flag is shared by every instance and reflects whichever Validate or
		/// Validate1 call ran last.
		/// </summary>
		private static bool validState = true;
		private DeviceInfo _deviceInfoObj;

		/// <summary>
		/// Set true when the DeviceAddress syntax check fails and back to false when it passes; no
		/// other check touches it.
		/// </summary>
		public bool errorFlag = false;

		public DeviceInfoGridValidator(DeviceInfo deviceInfoObj)
		{
			_deviceInfoObj = deviceInfoObj;
			resService = (IResourceService)(ServiceManager.Services.GetService(typeof(IResourceService)));
		}

		#endregion

		#region	Public Members

		/// <summary>
		/// Gets or sets device alias used for the validation of driver inspector grid
		/// </summary>
		public DeviceInfo DeviceAlias
		{
			// Replacing the device here changes which device the duplicate-name and timeout checks
			// read on the next call.
			get{ return _deviceInfoObj; }
			set{ _deviceInfoObj = value; }
		}


		/// <summary>
		/// Gets the Valid state of driver inspector grid entry.
		/// </summary>
        public static bool ValidState
		{
			get{return validState;}
			set{validState = value;}
		}

		#endregion

		#region	Delegates Definitions

		/// <summary>
		/// This delegate method is mapped with the Validating event of device alias driver inspector grid
		/// and validate against the given values.
		/// </summary>
		public void Validate(object sender,CancelEventArgs args)
		{
			Binding sourceBinding = ((Control)sender).DataBindings["Text"];
			Control ctl = (Control)sender;
			PropertyInfo pi = sourceBinding.DataSource.GetType().GetProperty(sourceBinding.BindingMemberInfo.BindingField);

			// Only the first ValidatorAttribute found is ever consulted.
			ValidatorAttribute[] vaCollection =  (ValidatorAttribute[])pi.GetCustomAttributes(typeof(ValidatorAttribute),false);
			CheckUnicodeChar unCh = new CheckUnicodeChar();

			TextBox tbTextBox = null;
			if(sender is GridTextBox) 
				tbTextBox = (GridTextBox)sender;
			else if(sender is TextBox)
				tbTextBox = (TextBox)sender;
			object oldValue = pi.GetValue(sourceBinding.DataSource,null);
			string strProType = pi.Name;
			Type proType = pi.PropertyType;
			bool isDup = false;
			object newValue = tbTextBox.Text;

			// MachineName is checked before the attribute lookup, so its Unicode rule applies even
			// when the property carries no ValidatorAttribute.
			if(strProType == "MachineName")
			{
				if(unCh.checkUnicodeCharacter(tbTextBox.Text) == false)
				{
					ShowError(ctl, null, ErrorType.Custom, resService.GetString("Message.Unicode1"));
					args.Cancel = true;
					validState = false;
					return;
				}
			}

			// Following code gets data from the Property objects
			if(vaCollection.Length == 0 || vaCollection[0] == null)
			{
				// Accepting here means the length, range, later Unicode and timeout checks run
				// only for attributed properties.
				args.Cancel = false;
				validState = true;
				return;
			}
			else
			{
				if(strProType == "DeviceName")
				{
					if(unCh.checkUnicodeCharacter(tbTextBox.Text) == false)
					{
						ShowError(ctl, null, ErrorType.Custom, resService.GetString("Message.Unicode1"));
						args.Cancel = true;
						validState = false;
						return;
					}

					// The duplicate lookup runs only when the text differs from the current bound
					// value, so an unchanged alias is never reported as its own duplicate; the
					// result waits until the empty and invalid-name checks have run.
					if(oldValue.ToString() != tbTextBox.Text)
					{
						isDup = _deviceInfoObj.DeviceList.Contains(tbTextBox.Text,_deviceInfoObj);
					}
					// Trimmed, so text of only spaces is reported as an empty alias.
					if(tbTextBox.Text.Trim().Length == 0)
					{
						ShowError(ctl,null,ErrorType.Custom,resService.GetString("Message.EmptyAlias"));
						args.Cancel = true;
						validState = false;
						return;
					}
					if (!DeviceInfo.IsValidName(tbTextBox.Text.Trim()))
					{
						ShowError ( ctl, null, ErrorType.Custom, resService.GetString ("Message.InvalidCharacters") );
						args.Cancel = true;
						validState = false;
						return ;
					}
					// A duplicate first scrolls the row's parent into view within the control four
					// levels above the text box.
					if(isDup)
					{
						((ScrollableControl)tbTextBox.Parent.Parent.Parent.Parent).ScrollControlIntoView(tbTextBox.Parent);
						ShowError(ctl,null,ErrorType.Custom,resService.GetString("Message.DuplicateAlias"));
						args.Cancel = true;
						validState = false;					
						return;
					}
				}
				else if(strProType == "DeviceAddress")
				{
					if(unCh.checkUnicodeCharacter(tbTextBox.Text) == false)
					{
						ShowError(ctl, null, ErrorType.Custom, resService.GetString("Message.Unicode1"));
						args.Cancel = true;
						validState = false;
						return;
					}
					// This XPath and the field name go to ValidateAddress, which decides whether
					// the typed address is accepted.
					string deviceXPath = "/Configuration/DeviceAliases/DeviceAlias";
					ValidateAddress va = new ValidateAddress();


					if(!(va.validateAddressString(deviceXPath,"DeviceAddress",tbTextBox.Text)))
					{
						// This failure shows a modal message box with the address placed between
						// two resource strings and sets errorFlag, leaving validState and focus
						// alone.
						MessageBox.Show(resService.GetString("Display.Address1") + tbTextBox.Text + resService.GetString("Display.Address2"));
						errorFlag = true;
						args.Cancel = true;
						return;
					}
					else
						errorFlag = false;
				}
			}
			if(proType == typeof(System.String))
			{
				string strValue;
				if(strProType == "DeviceAddress")
				{
					strValue = ((System.String)newValue).Trim();
					string delimStr = ":.;/";
					char[] delimiter = delimStr.ToCharArray();
					string[] split = strValue.Split(delimiter);
					int currLength = 0;
					if (split[0] == "MBT" || split[0] == "MBTG" )
					{
						bool isNonInteger = false;
						int length = 0;
						length = split[1].Length;
						// Counts leading digits of the second token; stopping short of its length
						// means the token holds a non-digit, as a host name would.
						for(currLength = 0; currLength < length ; currLength++)
						{
							if(!char.IsDigit(split[1],currLength))
								break;
						}
						if(length != currLength)
						{
							isNonInteger = true;
						}
						else
						{
							isNonInteger = false;
						}
						// An all-digit second token leaves the whole trimmed address subject to
						// the attribute's Length.
						if(!isNonInteger)
						{
							if(vaCollection != null)
							{
								if(strValue.Length > vaCollection[0].Length)
								{
									ShowError(ctl,vaCollection[0],ErrorType.Length);
									args.Cancel = true;
									validState = false;
									ctl.Focus();
									return;
								}
							}
						}
					
						else
						{
							// A non-numeric second token may hold at most 42 characters, and the
							// shown limit covers the whole address: "MBT:" plus a 50-character
							// name gives 42 + 54 - 50 = 46, displayed as the range 0 to 46.
							int currentLength = split[1].Length;
							if(currentLength > 42)
							{
								int maxlength = 42 + strValue.Length - split[1].Length;
								ShowError(ctl,0,maxlength);
								args.Cancel = true;
								validState = false;
								ctl.Focus();
								return;
							}
						}
					}
					else
					{
						// Addresses with any other prefix are held only to the attribute's Length.
						if(vaCollection != null)
						{
							if(strValue.Length > vaCollection[0].Length)
							{
								ShowError(ctl,vaCollection[0],ErrorType.Length);
								args.Cancel = true;
								validState = false;
								ctl.Focus();
								return;
							}
						}
					}
				}
				else
				{
					// Every other string property is trimmed before its Length check.
					string sValue = ((System.String)newValue).Trim();
					if(vaCollection != null)
					{
						if(sValue.Length > vaCollection[0].Length)
						{
							ShowError(ctl,vaCollection[0],ErrorType.Length);
							args.Cancel = true;
							validState = false;
							ctl.Focus();
							return;
						}
					}
				}
			}
			if(proType == typeof(System.Int32) || proType == typeof(System.Int64) ||  proType == typeof(System.Single))
			{
				try
				{
					if(vaCollection != null)
					{
						// Int32, Int64 and Single values are parsed as float; text that does not
						// parse is caught below and reported as a format error.
						float strValue = System.Single.Parse((System.String)newValue);
						if(strValue > vaCollection[0].Max ||  strValue < vaCollection[0].Min)
						{
			
							// A DeviceTimeout of 0 passes even outside Min and Max, matching the
							// cross rule below, where 0 turns the comparison off.
							if(!(strValue == 0 && strProType == "DeviceTimeout"))
							{
								ScrollableControl schnCtrl = GetParentScrollableControl(tbTextBox.Parent);
								schnCtrl.ScrollControlIntoView(tbTextBox.Parent);
								ShowError(ctl,vaCollection[0],ErrorType.Range);
								args.Cancel = true;
								validState = false;
								ctl.Focus();
								return;
							}
						}
					}
				}
				catch
				{
					ShowError(ctl,vaCollection[0],ErrorType.Format);
					args.Cancel = true;
					validState = false;
					ctl.Focus();
					return;
				}
			}
		
			// SymbolTablePath and Comment get their Unicode check only after the length and range
			// checks have passed.
			if(strProType == "SymbolTablePath")
			{
				if(unCh.checkUnicodeCharacter(tbTextBox.Text) == false)
				{
					ShowError(ctl, null, ErrorType.Custom, resService.GetString("Message.Unicode1"));
					args.Cancel = true;
					validState = false;
					return;
				}
			}

			if(strProType == "Comment")
			{
				if(unCh.checkUnicodeCharacter(tbTextBox.Text) == false)
				{
					ShowError(ctl, null, ErrorType.Custom, resService.GetString("Message.Unicode1"));
					args.Cancel = true;
					validState = false;
					return;
				}
			}

			if(strProType == "FrameTimeout")
			{
				int devTimeout =_deviceInfoObj.CommunicationInfo.Adjustment.DeviceTimeout;
				// Integer division: a DeviceTimeout of 1000 allows a FrameTimeout of at most 333,
				// so 334 is rejected with the range from the attribute's Min to 333.
				int proposedFrameTimeout = devTimeout/3;
				float newFrameTimeout = float.Parse((System.String)newValue);
				//bug 27614
				/* The Device Info Inspector::Device Timeout parameter should be at least hree times the Frame Timeout 
				 * parameter value, if the**Device Timeout**value is different from 0. No Validation is shown if the
				 * Device Timeout value is 0.
				 */
				if(devTimeout != 0)
				{
					if(newFrameTimeout > proposedFrameTimeout && vaCollection != null)
					{
						ShowError(ctl,(int)vaCollection[0].Min,proposedFrameTimeout);
						args.Cancel = true;
						validState = false;
						ctl.Focus();
						return;
					}
				}
			}
			if(strProType == "DeviceTimeout")
			{
				// A FrameTimeout of 100 requires a DeviceTimeout of at least 300 unless it is 0:
				// 250 is rejected with the range 300 to the attribute's Max, while 0 and 300 both
				// pass.
				int frameTimeout =_deviceInfoObj.CommunicationInfo.Adjustment.FrameTimeout*3;
				float newDeviceTimeout = float.Parse((System.String)newValue);
				//The Device Info Inspector::Device Timeout parameter should be at least three times 
				// the Frame Timeout parameter value, if the Device Timeout value is different from 0. 
				if(newDeviceTimeout != 0 && newDeviceTimeout < frameTimeout && vaCollection != null)
				{
					ShowError(ctl,frameTimeout,(int)vaCollection[0].Max);
					args.Cancel = true;
					validState = false;
					ctl.Focus();
					return;
				}
			}
			// Reached only after every applicable check passed.
			validState = true;
		}
		/// <summary>
		/// This method will just add the Requirement specific validation other than normal validation i.e. "Range" for all controls.
		/// </summary>
		public void Validate1(object sender,CancelEventArgs args)
		{
			// As in Validate, the bound property is found through the sender's Text binding, but
			// the sender is expected to be a NumericUpDown.
			Binding sourceBinding = ((Control)sender).DataBindings["Text"];
			Control ctl = (Control)sender;
			PropertyInfo pi = sourceBinding.DataSource.GetType().GetProperty(sourceBinding.BindingMemberInfo.BindingField);
			NumericUpDown tbTextBox = null;
			if(sender is NumericUpDown) 
				tbTextBox = (NumericUpDown)sender;
			object oldValue = pi.GetValue(sourceBinding.DataSource,null);
			string strProType = pi.Name;
			Type proType = pi.PropertyType;

			// Values 1 through 249 are rejected while 0 and anything from 250 up pass, so 100
			// fails and 250 succeeds. The two checks below apply the same rule to
			// BMXCRAPollingrate and BMXERTPollingrate.
			if(strProType == "PollingRate")
			{
				//Now check for the spl case 'PollingRate' in MPS Not == & is in b/w the range (0 ,250)
				if(tbTextBox.Value != 0 && tbTextBox.Value < 250)
				{
					ShowError(ctl,null,ErrorType.Custom,resService.GetString("Message.Forbidden"));
					args.Cancel = true;
					validState = false;
					return;
				}
			}
			if(strProType == "BMXCRAPollingrate")
			{
				//Now check for the spl case 'PollingRate' in MPS Not == & is in b/w the range (0 ,250)
				if(tbTextBox.Value != 0 && tbTextBox.Value < 250)
				{
					ShowError(ctl,null,ErrorType.Custom,resService.GetString("Message.Forbidden"));
					args.Cancel = true;
					validState = false;
					return;
				}
				
			}
			if(strProType == "BMXERTPollingrate")
			{
				//Now check for the spl case 'PollingRate' in MPS Not == & is in b/w the range (0 ,250)
				if(tbTextBox.Value != 0 && tbTextBox.Value < 250)
				{
					ShowError(ctl,null,ErrorType.Custom,resService.GetString("Message.Forbidden"));
					args.Cancel = true;
					validState = false;
					return;
				}
				
			}
			validState = true;
		}
		/// <summary>
		/// Helper method to show Error messages while validating
		/// </summary>
		#region "function ShowError"
		public void ShowError(Control ctl,ValidatorAttribute valAttr,ErrorType error,string errMessage)	{
			BaloonMessageToolTip btt;
			// Custom shows the caller's text. Other types overwrite errMessage from the resources
			// and read valAttr only for Length and the range case, which is why the Custom calls
			// above pass null.
			if(error != ErrorType.Custom)
			{
				if(error == ErrorType.Format)
					errMessage = resService.GetString("Message.InvalidFormat");
				else if(error == ErrorType.Length)
				{
					errMessage = resService.GetString("Message.InvalidLength");
					errMessage += "\n\n" + resService.GetString("Message.ValidLength") + resService.GetString("Message.Max") + " = " + valAttr.Length.ToString();
				}
				else
				{
					errMessage = resService.GetString("Message.ValidRange");
					errMessage += "\n\n" + resService.GetString("Message.Min") + "=" + valAttr.Min.ToString() + " and " + resService.GetString("Message.Max") + " = " + valAttr.Max.ToString();
				}
			}
			// Without a control the message is built but never displayed.
			if(ctl != null)	{
				btt = new BaloonMessageToolTip(ctl);
				btt.Show(errMessage,"Error",TooltipIcon.Info,BalloonAlignment.BottomLeft,true);
			}
		}

		/// <summary>
		/// Range balloon for bounds the caller computed, such as the address limit and the timeout
		/// rules; the Min label comes from the resources while " and Max=" is literal.
		/// </summary>
		public void ShowError(Control ctl,int minRange,int maxRange)	{
			string errMessage = string.Empty;
			if(ctl != null)	{
				errMessage = resService.GetString("Message.ValidRange");
				errMessage += "\n\n" + resService.GetString("Message.Min") + "=" + minRange.ToString()
					+ " and Max=" + maxRange.ToString();
				BaloonMessageToolTip btt = new BaloonMessageToolTip(ctl);
				btt.Show(errMessage,"Error",TooltipIcon.Info,BalloonAlignment.BottomLeft,true);
			}
		}
		/// <summary>
		/// Same text as the four-argument overload minus Custom, resolved through its own local
		/// service lookup; any type other than Format or Length yields the range message.
		/// </summary>
		public void ShowError(Control ctl,ValidatorAttribute valAttr,ErrorType error)	{
			string errMessage = string.Empty;
			IResourceService resService = (IResourceService)(ServiceManager.Services.GetService(typeof(IResourceService)));
			if(error == ErrorType.Format)
				errMessage = resService.GetString("Message.InvalidFormat");
			else if(error == ErrorType.Length)	{
				errMessage = resService.GetString("Message.InvalidLength");
				errMessage += "\n\n" + resService.GetString("Message.ValidLength") + resService.GetString("Message.Max") + " = " + valAttr.Length.ToString();
			}
			else	{
				errMessage = resService.GetString("Message.ValidRange");
				errMessage += "\n\n" + resService.GetString("Message.Min") + "=" + valAttr.Min.ToString() + " and " + resService.GetString("Message.Max") + " = " + valAttr.Max.ToString();
			}
			if(ctl != null)	{
				BaloonMessageToolTip btt = new BaloonMessageToolTip(ctl);
				btt.Show(errMessage,"Error",TooltipIcon.Info,BalloonAlignment.BottomLeft,true);
			}
		}

		/// <summary>
		/// Climbs Parent links until a GridContainer is found and returns it as a
		/// ScrollableControl, or null when the chain ends first; a null argument throws
		/// ArgumentNullException.
		/// </summary>
		public ScrollableControl GetParentScrollableControl(Control ctrl){
			Control currCtrl =  null;
			if(ctrl == null)	{
				throw new ArgumentNullException("Null Arguments Not allowed");                          
			}
			currCtrl = ctrl;
			while(!(currCtrl is GridContainer)) {
				if(currCtrl.Parent == null)
					return null;
				else
					currCtrl = currCtrl.Parent;
			}
			return (ScrollableControl)currCtrl;
		}
		#endregion

        #endregion
	}
}
