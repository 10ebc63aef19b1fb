/*
 * Exposes a caller-built property list through ICustomTypeDescriptor, so consumers see exactly the
 * PropertyDescriptor objects placed in the Properties list rather than the members found by
 * reflection. Callers fill the list first, then GetProperties wraps it in a new collection.
 * Events, editor, converter, name, class name and attributes are passed to TypeDescriptor with
 * noCustomTypeDesc set to true.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace Zallanex.OFS.OFSC.Core.TypeDescriptors
{
	public class LocalizedTypeDescriptor : ICustomTypeDescriptor
	{
		/// <summary>
		/// Must hold only PropertyDescriptor instances, because GetProperties converts it with
		/// ToArray(typeof(PropertyDescriptor)); any other element throws InvalidCastException at
		/// that point.
		/// </summary>
		private ArrayList properties = new ArrayList();
		private string defaultProperty;

		#region ICustomTypeDescriptor Members

		public System.ComponentModel.EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			// Passing true makes TypeDescriptor read the class's own metadata instead of calling
			// back into this descriptor, which would otherwise recurse.
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public object GetPropertyOwner(System.ComponentModel.PropertyDescriptor pd)
		{
			return this;
		}

		public System.ComponentModel.PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// The attribute filter is ignored. Each call copies the list as it is now into a new
			// collection, and an empty list yields an empty collection.
			return new PropertyDescriptorCollection((PropertyDescriptor[])properties.ToArray(typeof(PropertyDescriptor)));
		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Returns the live list, not a copy, so descriptors added here appear in the next
		/// GetProperties call.
		/// </summary>
		public ArrayList Properties
		{
			get
			{
				return properties;
			}
		}
		
		public string DefaultProperty 
		{
			get 
			{
				return defaultProperty;
			}
			set 
			{
				defaultProperty = value;
			}
		}
		#endregion

		#region ICustomTypeDescriptor Members

		public System.ComponentModel.PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public System.ComponentModel.PropertyDescriptor GetDefaultProperty()
		{
			return null;
		}

		public System.ComponentModel.EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public System.ComponentModel.TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public System.ComponentModel.AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public System.ComponentModel.EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		#endregion
	}
}
