/*
 * A type converter for AdjustmentInfo values in a property grid. It refuses conversion from other
 * types, renders every value as an empty string, can build an instance from a dictionary of its
 * four integer settings, and exposes a filtered property list. The filter depends on the driver of
 * the DeviceCommunicationInfo being edited; for one driver setting, it also forces two values
 * before filtering.
 */
#region using

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.ComponentModel;
using System.Globalization;
using System.Collections;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.Reflection;
using Zallanex.Windows.Forms;
using Zallanex.OFS.OFSC.Core.Enums;
using Zallanex.OFS.OFSC.GUI.Dialogs;
using Zallanex.OFS.OFSC.Services;

#endregion

namespace Zallanex.OFS.OFSC.Core.TypeConverters
{
	/// <summary>
	/// Summary description for AdjustmentTypeConverter.
	/// </summary>
	public class AdjustmentTypeConverter : TypeConverter
	{
		public AdjustmentTypeConverter() 
        {
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return false;
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType==typeof (InstanceDescriptor))
            {
                return true;
            }

            return base.CanConvertTo (context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Returns an empty string whatever the destination type or value.
            return string.Empty;
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            AdjustmentInfo devAdjust= new AdjustmentInfo();
            // Each of the four keys must hold a boxed int; a missing key unboxes null and throws.
            devAdjust.DeviceTimeout = (int)propertyValues["DeviceTimeout"];
            devAdjust.FrameTimeout = (int)propertyValues["FrameTimeout"];
            devAdjust.MaxChannel= (int)propertyValues["MaxChannel"];
            devAdjust.MaxPending = (int)propertyValues["MaxPending"]; 
            return devAdjust;
        }
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection originalProps = TypeDescriptor.GetProperties(value,attributes);
            // context.Instance must be the DeviceCommunicationInfo that owns this value.
            DeviceAddress driver = ((DeviceCommunicationInfo)context.Instance).Driver;
            // This writes to the edited object itself, not a copy, each time properties are
            // requested.
            if (driver != null && driver.SelectedAddress == Driver.ModbusTCPGateway && driver.PlcOption != 0)
            {
                ((AdjustmentInfo)value).MaxChannel = 1;
                ((AdjustmentInfo)value).MaxPending = 0; 
            }
            return PropertyLimitor.GetAdjustmentProperties(driver,originalProps, ((DeviceCommunicationInfo)context.Instance).Parent);
        }
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
	}
}
