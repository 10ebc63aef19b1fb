/*
 * A type converter for DeviceGenericInfo in a property grid. It allows no conversion from other
 * types, shows an empty string as display text, and builds a new instance from a dictionary of
 * property values. Its property list is filtered by the value's own driver through
 * PropertyLimitor. It reports that instance creation is supported, so a grid rebuilds the value
 * through CreateInstance after a sub-property changes.
 */
#region using

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Globalization;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms;
using Zallanex.Windows.Forms;
using Zallanex.OFS.OFSC.Core.Enums;
#endregion


namespace Zallanex.OFS.OFSC.Core.TypeConverters
{
    /// <summary>
    /// Summary description for DeviceGenericTypeConverter.
    /// </summary>
    public class DeviceGenericTypeConverter : TypeConverter
    {
        public DeviceGenericTypeConverter() : base()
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
            // Every value shows as an empty string, whatever destination type is asked for.
            return string.Empty;
        }
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            DeviceGenericInfo dgInfo  = new DeviceGenericInfo ();
            
            // Comment and MachineName accept a missing entry, since casting null to string gives
            // null.
            dgInfo.Comment = (string)propertyValues["Comment"];
            if(propertyValues["ConsistencyLevel"] != null)
                dgInfo.ConsistencyLevel = (ConsistencyLevel)propertyValues["ConsistencyLevel"];
            if(propertyValues["DbAccess"] != null)
                dgInfo.DbAccess = (DatabaseAccess)propertyValues["DbAccess"];
            if(propertyValues["DynamicConsistency"] != null)
                dgInfo.DynamicConsistency = (bool)propertyValues["DynamicConsistency"];
            dgInfo.MachineName = (string)propertyValues["MachineName"];
            // PreLoad, Simulated and ReadOnly are unboxed without a null check, so their entries
            // must be present. The other optional entries are set only when present, leaving the
            // new instance's defaults otherwise.
            dgInfo.PreLoad = (PreLoad)propertyValues["PreLoad"];
            dgInfo.Simulated = (bool)propertyValues["Simulated"];
            dgInfo.ReadOnly = (bool)propertyValues["ReadOnly"];
            if(propertyValues["SymbolTablePath"] != null)

                dgInfo.SymbolTablePath = (string)propertyValues["SymbolTablePath"];
            if(propertyValues["UnlocatedSupport"] != null)
                dgInfo.UnlocatedSupport = (bool)propertyValues["UnlocatedSupport"];
            return dgInfo; 
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection originalProps = TypeDescriptor.GetProperties(value,attributes);
            // Filtering uses the driver stored on the value, not on context.Instance.
            DeviceAddress dgAddr = ((DeviceGenericInfo)value).Driver;
            return PropertyLimitor.GetGenericProperties (dgAddr,originalProps);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
