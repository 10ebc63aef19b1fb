/*
 * Validates values typed into a property grid before they are stored. ConvertFrom sends each
 * incoming value through ValidateObject, which checks it by property name and type. On rejection
 * it shows a balloon error at the focused control and returns the property's current value
 * instead. The checks cover empty or duplicate device aliases, empty device addresses, string
 * length limits, and numeric parse and range limits taken from a ValidatorAttribute, with message
 * texts coming from the resource service.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Core.CustomAttributes;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Services;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Win32;
using Zallanex.OFS.OFSC.Win32.Enums;

namespace Zallanex.OFS.OFSC.Core.TypeConverters
{
	/// <summary>
	/// Summary description for DataValidator.
	/// </summary>
	public class DataValidator : TypeConverter
	{
		private IResourceService resService;
		public DataValidator()
		{
			// The resource service is looked up once here, and ShowError uses it for every message
			// text.
			resService = (IResourceService)ServiceManager.Services.GetService(typeof(IResourceService));
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// DeviceAddress reports that it cannot be converted from any source type; every other
			// property accepts all source types.
			if(context.PropertyDescriptor.Name == "DeviceAddress")
				return false;
			return true;
		}

		public void ShowError(Control ctl, ValidatorAttribute valAttr, ErrorType error, string errMessage)
		{
			// For Custom errors the caller's message is shown as is; the other kinds replace it
			// with resource text built from the attribute's limits, so a Length limit of 20 adds
			// the max equal to 20 after the invalid-length text.
			if(error != ErrorType.Custom)
			{
				switch(error)
				{
					case ErrorType.Format:
						errMessage = resService.GetString("Message.InvalidFormat");
						break;
					case ErrorType.Length:
						errMessage = resService.GetString("Message.InvalidLength");
						errMessage =errMessage + "\n\n" + resService.GetString("Message.ValidLength") + resService.GetString("Message.Max") + " = " + valAttr.Length;
						break;
					// Any kind other than Format, Length and Custom, such as Range, reports both
					// the Min and Max bounds.
					default:
						errMessage = resService.GetString("Message.ValidRange");
						errMessage =errMessage + "\n\n" + resService.GetString("Message.Min") + "=" + valAttr.Min + " and "  + resService.GetString("Message.Max") + " = " 
							+ valAttr.Max;
						break;
				}
			}
			if(ctl != null)
			{
                BaloonMessageToolTip balloon = new BaloonMessageToolTip(ctl);
                balloon.Show(errMessage, "Error", TooltipIcon.Info, BalloonAlignment.BottomLeft, true);
			}
		}
		public void ShowError(Control ctl, ValidatorAttribute valAttr, ErrorType error)
		{
			ShowError(ctl, valAttr, error, String.Empty);
		}

		public object ValidateObject(ITypeDescriptorContext context, object value)
		{
			// Errors are anchored to whichever window has focus, looked up as a WinForms control.
			IntPtr focusHandle = NativeMethods.GetFocus();
			Control ctl = Control.FromHandle(focusHandle);
			string propertyName = context.PropertyDescriptor.Name;
			PropertyInfo pi = context.Instance.GetType().GetProperty(propertyName);
			object currValue = pi.GetValue(context.Instance, null);
			ValidatorAttribute valAttr = (ValidatorAttribute)context.PropertyDescriptor.Attributes[typeof(ValidatorAttribute)];
			object validatedValue = currValue;
			Type type = context.PropertyDescriptor.PropertyType;
			if(propertyName == "DeviceName")
			{
                DeviceInfo di = (DeviceInfo)context.Instance;
                // DeviceName must be non-blank and must not already be in the device list; either
                // failure keeps the old name.
                bool itemExists = di.DeviceList.Contains((string)value);
				if(((string) value).Trim() == String.Empty)
				{
					ShowError(ctl,null, ErrorType.Custom, resService.GetString("Message.EmptyAlias"));
					validatedValue = currValue;
				}
				else if(itemExists)
				{
					ShowError(ctl,null, ErrorType.Custom, resService.GetString("Message.DuplicateAlias"));
					validatedValue = currValue;
				}
				else
					validatedValue = (object) value;
			}
			else if(propertyName == "DeviceAddress")
			{
				if(((string) value).Trim() == String.Empty)
				{
					ShowError(ctl,null, ErrorType.Custom, resService.GetString("Message.EmptyAddress"));
					validatedValue = currValue;
				}
				else
					validatedValue = (object) value;
			}
			else if(value == null)
				validatedValue = currValue;
			else if (type == typeof(string))
			{
				string val = ((string) value).Trim();
				if(valAttr != null)
				{
					if(val.Length > valAttr.Length)
					{
						ShowError(ctl, valAttr, ErrorType.Length);
						validatedValue = currValue;
					}
					else
						validatedValue = value;
				}
				else 
					validatedValue = value;
			}
			else if(type == typeof(int) || type == typeof(long) || type == typeof(float))
			{
				Type[] types = new Type[1];
				types[0] = typeof(string);
				// The type's own Parse(string) does the conversion and throws on bad text, which
				// the catch reports as a format error.
				MethodInfo methodInfo = type.GetMethod("Parse", types);
				try
				{
					object parsedValue = methodInfo.Invoke(null, new object[] {value});
					if(valAttr != null)
					{
						// Range checks go through float for all three types, so a value of 15
						// against Min 1 and Max 10 is rejected and the old value is kept.
						float val = float.Parse((string)value);
						if(val > valAttr.Max || val < valAttr.Min)
						{
							ShowError(ctl, valAttr, ErrorType.Range);
							validatedValue = currValue;
						}
						else
							validatedValue = (object)parsedValue;
					}
					else
						validatedValue = (object)parsedValue;
				}
				catch
				{
					ShowError(ctl, valAttr, ErrorType.Format);
					validatedValue = currValue;
				}
			}

			return validatedValue;
		}

		
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			object validatedValue = ValidateObject(context, value);
			return validatedValue;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				return true;
			}

			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Every value becomes its string form, whatever destination type is asked for.
			return value.ToString();
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return false;
		}


	}
}
