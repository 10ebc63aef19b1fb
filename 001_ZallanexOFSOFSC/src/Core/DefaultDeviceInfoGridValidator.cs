/*
 * Validates text typed into the default device grid, one bound property at a time, as a Validating
 * handler. Validate finds the property behind the sender's Text binding by reflection and reads
 * its ValidatorAttribute. It then checks string length or numeric range, and after that the
 * FrameTimeout/DeviceTimeout cross rule against the device's current adjustment values. Each
 * failure shows a balloon tooltip through a ShowError overload, cancels the event and clears the
 * static validState; a pass sets it true. Message text comes from the resource service fetched in
 * the constructor.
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

using Zallanex.Windows.Forms;

using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Resource;


#endregion

namespace Zallanex.OFS.OFSC.Core
{
	/// <summary>
	/// This class contains Event Handlers for validating the Driver Inspetor Grid on change on properties of a Device Alias.
	/// </summary>
	public class DefaultDeviceInfoGridValidator
	{
		#region	Declaration Section

        IResourceService resService;
		/// <summary>
		/// Static, so one flag is shared by every instance of this class and holds the result of
		/// whichever Validate call ran last.
		/// </summary>
		private static bool validState = true;
		private DefaultDevice _deviceInfoObj;

		public DefaultDeviceInfoGridValidator(DefaultDevice deviceInfoObj)
		{
			_deviceInfoObj = deviceInfoObj;
			resService = (IResourceService)(ServiceManager.Services.GetService(typeof(IResourceService)));
		}

		#endregion

		#region	Public Members

		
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
		/// This delegate method is used to validate the driver inspector grid entry.
		/// </summary>
		public void Validate(object sender,CancelEventArgs args)
		{
			// The sender must carry a binding on "Text"; its BindingField names the data source
			// property whose attribute drives the checks.
			Binding sourceBinding = ((Control)sender).DataBindings["Text"];
			Control ctl = (Control)sender;
			PropertyInfo pi = sourceBinding.DataSource.GetType().GetProperty(sourceBinding.BindingMemberInfo.BindingField);

			// Only the first attribute is used; when none is declared, the method accepts the
			// value and returns before the timeout cross checks.
			ValidatorAttribute[] vaCollection =  (ValidatorAttribute[])pi.GetCustomAttributes(typeof(ValidatorAttribute),false);

			TextBox tbTextBox = null;
			if(sender is GridTextBox) 
				tbTextBox = (GridTextBox)sender;
			else if(sender is TextBox)
				tbTextBox = (TextBox)sender;
			object oldValue = pi.GetValue(sourceBinding.DataSource,null);
			string strProType = pi.Name;
			Type proType = pi.PropertyType;
			object newValue = tbTextBox.Text;
            
			// Following code gets data from the Property objects
			if(vaCollection.Length == 0 || vaCollection[0] == null)
			{
				args.Cancel = false;
				validState = true;
				return;
			}
			else
			{
				if(proType == typeof(System.String))
				{
					// Length is measured after trimming, so outer spaces do not count: with Length
					// = 8, "  abc123456 " trims to 9 characters and fails.
					string strType = ((System.String)newValue).Trim();
					if(vaCollection != null)
					{
						if(strType.Length > vaCollection[0].Length)
						{
							ShowError(ctl,vaCollection[0],ErrorType.Length);
							args.Cancel = true;
							validState = false;
							ctl.Focus();
							return;
						}
					}
				}
				else if(proType == typeof(System.Int32) ||  proType == typeof(System.Int64) ||  proType == typeof(System.Single))
				{
					try
					{
						if(vaCollection != null)
						{
							// Int32, Int64 and Single properties are all parsed as float and
							// compared with the attribute's float Min and Max; text that does not
							// parse lands in the catch as a format error.
							float strType = System.Single.Parse((System.String)newValue);
							if(strType > vaCollection[0].Max ||  strType < vaCollection[0].Min)
							{
								// The row's parent is scrolled into view inside the enclosing
								// GridContainer before the balloon is shown.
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
					catch
					{
						ShowError(ctl,vaCollection[0],ErrorType.Format);
						args.Cancel = true;
						validState = false;
						ctl.Focus();
						return;
					}
				}
			}
			if(strProType == "FrameTimeout")
			{
				// Integer division: a DeviceTimeout of 1000 gives 333, so a FrameTimeout of 334 is
				// rejected and the balloon shows the range from the attribute's Min to 333.
				int devTimeout =_deviceInfoObj.CommunicationInfo.Adjustment.DeviceTimeout/3;
				float newFrameTimeout = float.Parse((System.String)newValue);
				//The Device Info Inspector::Frame Timeout parameter shall be no more than 33% of 
				// the Device Timeout parameter value.
				if(newFrameTimeout > devTimeout && vaCollection != null)
				{
					ShowError(ctl,(int)vaCollection[0].Min,(int)devTimeout);
					args.Cancel = true;
					validState = false;
					ctl.Focus();
					return;
				}
			}
			if(strProType == "DeviceTimeout")
			{
				// A FrameTimeout of 100 gives 300; a new DeviceTimeout of 250 is rejected with the
				// range 300 to the attribute's Max, while 300 passes.
				int frameTimeout =_deviceInfoObj.CommunicationInfo.Adjustment.FrameTimeout*3;
				float newDeviceTimeout = float.Parse((System.String)newValue);
				if(newDeviceTimeout < frameTimeout && vaCollection != null)
				{
					ShowError(ctl,frameTimeout,(int)vaCollection[0].Max);
					args.Cancel = true;
					validState = false;
					ctl.Focus();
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

			// For Custom the caller's errMessage is shown unchanged; any other type overwrites it
			// with resource text, reading valAttr only for Length and the range case.
			if(error != ErrorType.Custom)
			{
				if(error == ErrorType.Format)
					errMessage = resService.GetString("Message.InvalidFormat");
				else if(error == ErrorType.Length)
				{
					errMessage = resService.GetString("Message.InvalidLength");
					errMessage += "\n\n" + resService.GetString("Message.ValidLength") + resService.GetString("Message.Max")  + " = " + valAttr.Length.ToString();
				}
				else
				{
					errMessage = resService.GetString("Message.ValidRange");
					errMessage += "\n\n" + resService.GetString("Message.Min") + "=" + valAttr.Min.ToString() + " and " + resService.GetString("Message.Max") + " = " + valAttr.Max.ToString();
				}
			}
			// With a null control the message is built but nothing is shown.
			if(ctl != null)	{
				btt = new BaloonMessageToolTip(ctl);
				btt.Show(errMessage,"Error",TooltipIcon.Info,BalloonAlignment.BottomLeft,true);
			}
		}

		/// <summary>
		/// Shows a range balloon for bounds the caller computed; the Min label comes from the
		/// resources while " and Max=" is literal text.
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
		/// Same messages as the four-argument overload without the Custom case, resolved through
		/// its own local service lookup; any type other than Format or Length yields the range
		/// text.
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
		/// Climbs Parent links from ctrl until it reaches a GridContainer and returns it as a
		/// ScrollableControl, or null when the chain ends first; a null argument throws.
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
