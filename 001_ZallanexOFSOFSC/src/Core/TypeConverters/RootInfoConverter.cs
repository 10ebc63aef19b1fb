/*
 * Type converter that lets a property grid expand a DeviceInfo value while showing only the
 * sub-properties that PropertyLimitor keeps for that device's driver address. It gathers all
 * descriptors of the value and hands them, together with CommunicationInfo.Driver, to
 * PropertyLimitor.GetDeviceProperties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Windows.Forms.Design;
using Zallanex.OFS.OFSC.Core.TypeEditors;

namespace Zallanex.OFS.OFSC.Core.TypeConverters
{
	public class RootInfoConverter : TypeConverter
	{

		#region Constructor...
		public RootInfoConverter()
		{

		}
		#endregion

		#region Overrides...

		#region public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection baseProps = TypeDescriptor.GetProperties(value, attributes);
			// The value must be a DeviceInfo with a non-null CommunicationInfo; any other type
			// throws InvalidCastException, and a null CommunicationInfo throws
			// NullReferenceException.
			DeviceAddress deviceAdd = ((DeviceInfo)value).CommunicationInfo.Driver;
			return PropertyLimitor.GetDeviceProperties(deviceAdd, baseProps);
		}
		#endregion

		#region public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}  
		#endregion
		

		#endregion

	}
}
