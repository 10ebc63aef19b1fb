using System;
using System.Collections;
using System.ComponentModel;
using Zallanex.OFS.OFSC.Core.CustomAttributes;
using Zallanex.OFS.OFSC.Services;
using Zallanex.OFS.OFSC.Services.Resource;

namespace Zallanex.OFS.OFSC.Core
{
	/// <summary>
	/// Base of the settings objects a property grid shows. Each property with a LocalizedProperty
	/// attribute is listed under the texts the resource service gives for its name, description
	/// and category keys; everything else is as reflection gives it.
	/// </summary>
	public abstract class LocalizedObject : ICustomTypeDescriptor
	{
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			IResourceService resService = ServiceManager.Services.GetService(typeof(IResourceService)) as IResourceService;
			ArrayList properties = new ArrayList();
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this, attributes, true))
			{
				LocalizedPropertyAttribute keys = (LocalizedPropertyAttribute)property.Attributes[typeof(LocalizedPropertyAttribute)];
				if (keys == null || resService == null)
				{
					properties.Add(property);
					continue;
				}
				properties.Add(TypeDescriptor.CreateProperty(GetType(), property,
					new DisplayNameAttribute(resService.GetString(keys.Name)),
					new DescriptionAttribute(resService.GetString(keys.Description)),
					new CategoryAttribute(resService.GetString(keys.Category))));
			}
			return new PropertyDescriptorCollection((PropertyDescriptor[])properties.ToArray(typeof(PropertyDescriptor)));
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}
	}
}
