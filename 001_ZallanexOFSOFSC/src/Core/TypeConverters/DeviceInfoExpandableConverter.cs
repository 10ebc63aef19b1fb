#region  Namespaces Declaration

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;


#endregion

namespace Zallanex.OFS.OFSC.Core.TypeConverters
{
   /// <summary>   
   /// Expandable converter that shows an empty text for its value.
   /// </summary>
   public class DeviceInfoExpandableConverter : ExpandableObjectConverter
   {
      public DeviceInfoExpandableConverter()
      {
      }

      public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
      {
         // Typed text is never parsed back into the object.
         return false;
      }

      /// <summary>
      /// Evaluates a given value to be converted to its corresponding destination type
      /// </summary>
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
         // The row text is always empty; users edit only the expanded sub-properties.
         return string.Empty;
      }
   }
}
