/*
 * Type converter that lets a property grid expand a value into its own sub-properties while
 * showing no text for the value itself. GetProperties returns every descriptor of the value
 * unfiltered, and ConvertTo yields an empty string whatever is asked for.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms.Design;
using Zallanex.OFS.OFSC.Core.TypeEditors;

namespace Zallanex.OFS.OFSC.Core.TypeConverters
{
	public class PushDataTypeConverter : TypeConverter
	{
		public PushDataTypeConverter()
		{

		}

		#region Overrides...

		#region public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Only InstanceDescriptor is accepted here; every other destination type falls back to
			// the base rule.
			if (destinationType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}
		#endregion

		#region public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// Returns an empty string for any value, culture or destination type, so a property
			// grid displaying this value shows no text for it.
			return string.Empty;
		} 
		#endregion

		#region public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			// False means the designer does not rebuild the value through CreateInstance after a
			// sub-property is edited.
			return false;
		}  
		#endregion

		#region public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			// No filtering: the descriptors come straight from TypeDescriptor for the value and
			// the requested attributes.
			PropertyDescriptorCollection baseProps = TypeDescriptor.GetProperties(value, attributes);
			return baseProps;
		}
		#endregion
		
		#region public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			// True is what makes a property grid offer the expand box that calls GetProperties.
			return true;
		}  
		#endregion
		
		#endregion

	}
}
