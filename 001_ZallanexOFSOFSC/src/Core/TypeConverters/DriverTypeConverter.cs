/*
 * Type converter that reports no conversion from any type but claims conversion to
 * InstanceDescriptor, while ConvertTo returns an empty string for every request; it supports
 * instance creation by building a DriverInfo from the integer stored under "TestVal".
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Zallanex.OFS.OFSC.Core.TypeConverters
{
	public class DriverTypeConverter : TypeConverter
	{
		public DriverTypeConverter()
		{
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return false;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			return string.Empty;
		}

		/// <summary>
		/// propertyValues must hold a boxed int under "TestVal"; a missing key or a value of
		/// another type such as long makes the lookup or unboxing cast fail.
		/// </summary>
		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			return new DriverInfo((int)propertyValues["TestVal"]);
		}

		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(value, attributes);
		}

		/// <summary>
		/// GetProperties still returns the value's own descriptors filtered by the attributes, but
		/// hosts that check this flag first will not ask for them.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return false;
		}
	}
}
