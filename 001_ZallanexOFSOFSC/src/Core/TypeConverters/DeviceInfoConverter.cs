/*
 * Shapes how device generic and communication information objects appear in a property grid. The
 * value itself shows no text and cannot be entered as text. The converter also filters which child
 * properties the grid lists, adding extra rows when the owning instance is a DefaultDevice on the
 * Default template. CreateInstance rebuilds either object from a dictionary of property values,
 * choosing the type by whether an Adjustment entry is present.
 */
#region  Namespaces Declaration

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Security.Permissions;

#endregion

namespace Zallanex.OFS.OFSC.Core.TypeConverters 
{
   /// <summary>   
   /// This is used to expand the device generic and communication information into their sub properties.
   /// </summary>
   public class DeviceInfoConverter : TypeConverter
   {
      public  DeviceInfoConverter()
      {
      
      }

      /// <summary>
      /// Returning false means the value cannot be typed in the grid; it is edited only through its
      /// sub-properties.
      /// </summary>
      public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
      {
         return false;

      }


      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
      {
         if(destinationType == typeof(InstanceDescriptor)) 
         {
            return true;
         }
         return base.CanConvertTo(context, destinationType);
      }

      /// <summary>
      /// Every destination type gets an empty string, so the collapsed row shows blank text.
      /// </summary>
      public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
      {
        
         return string.Empty;
         
      }
      
      public override object CreateInstance(ITypeDescriptorContext context,IDictionary propertyValues)
      {
		  object ret;
		  
		  // An Adjustment entry selects communication info. Without one, the dictionary must hold
		  // ConsistencyLevel, ReadOnly, Simulated and UnlocatedSupport, which are unboxed
		  // directly, while DynamicConsistency and PreLoad are copied only when present.
		  AdjustmentInfo simAdj = (AdjustmentInfo) propertyValues["Adjustment"];
		  
		  if(simAdj == null)
		  {
			  DeviceGenericInfo devGenericInfo = new DeviceGenericInfo();
			  devGenericInfo.ConsistencyLevel = (Zallanex.OFS.OFSC.Core.Enums.ConsistencyLevel)propertyValues["ConsistencyLevel"];
			  devGenericInfo.ReadOnly = (bool)propertyValues["ReadOnly"];
			  devGenericInfo.Simulated = (bool)propertyValues["Simulated"];
			  devGenericInfo.UnlocatedSupport = (bool)propertyValues["UnlocatedSupport"];
			  if(propertyValues["DynamicConsistency"] != null)
				  devGenericInfo.DynamicConsistency = (bool)propertyValues["DynamicConsistency"];
			  if(propertyValues["PreLoad"] != null)
				  devGenericInfo.PreLoad = (Zallanex.OFS.OFSC.Core.Enums.PreLoad)propertyValues["PreLoad"];
			  ret = devGenericInfo;
		  }
		  else
		  {
              DeviceCommunicationInfo devCommInfo = new DeviceCommunicationInfo(null,(PushDataInfo)propertyValues["PushData"],(AdjustmentInfo)propertyValues["Adjustment"],(TimeStampedEvents)propertyValues["TimeStamped"]);
			  ret = devCommInfo;
		  }
		  return ret;

      }

      /// <summary>
      /// False tells the framework not to rebuild the object through CreateInstance when a
      /// sub-property changes.
      /// </summary>
      public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
      {
         return false;

      }
   
      public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
      {
         // Values of any type other than the two handled below get this full set unfiltered.
         PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value,attributes);
		 
		 if(value.GetType() == typeof(DeviceGenericInfo))
		 {
			 PropertyDescriptorCollection pdcGenericCollection = new PropertyDescriptorCollection(new PropertyDescriptor[] { pdc["ConsistencyLevel"], pdc["ReadOnly"], pdc["Simulated"], pdc["UnlocatedSupport"] });
			 // PreLoad and DynamicConsistency are shown only when the grid's instance is exactly a
			 // DefaultDevice, not a subclass, whose template is Default.
			 if(context.Instance.GetType() == typeof(DefaultDevice) && ((DefaultDevice)context.Instance).DeviceTemplate == Enums.Template.Default)
			 {
				pdcGenericCollection.Add(pdc["PreLoad"]);
				pdcGenericCollection.Add(pdc["DynamicConsistency"]);
			 }
			 return pdcGenericCollection;
		 }
	     if(value.GetType() == typeof(DeviceCommunicationInfo))
		 {
             PropertyDescriptorCollection pdcCommCollection = new PropertyDescriptorCollection(new PropertyDescriptor[] { pdc["Adjustment"] });
			 // PushData follows the same DefaultDevice and Default template condition; otherwise
			 // only Adjustment is listed.
			 if(context.Instance.GetType() == typeof(DefaultDevice) && ((DefaultDevice)context.Instance).DeviceTemplate == Enums.Template.Default)
				 pdcCommCollection.Add(pdc["PushData"]);
		     return pdcCommCollection;
		 }
		
         return pdc;  

      }

      public override bool GetPropertiesSupported(ITypeDescriptorContext context)
      {
         // Returning true makes the grid ask GetProperties for child rows, so the entry can be
         // expanded.
         return true;
      }
   }
}
