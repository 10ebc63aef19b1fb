using System;
using System.ComponentModel;
using System.Globalization;

namespace Zallanex.OFS.OFSC.Core.TypeConverters
{
	/// <summary>
	/// Expands a device's communication info in a property grid with the groups PropertyLimitor
	/// allows for its driver; the collapsed row stays blank.
	/// </summary>
	public class DeviceCommTypeConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			return string.Empty;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return PropertyLimitor.GetCommunicationProperties(((DeviceCommunicationInfo)value).Driver, TypeDescriptor.GetProperties(value, attributes));
		}
	}
}
