/*
 * Holds an editable list of PropertyDescriptors in an array whose length matches the count after
 * every operation shown, so the array from GetArray can be handed on as it is. Entries can be
 * added, removed, or swapped in place for a ReadOnlyDescriptor wrapper.
 */
using System;
using System.ComponentModel;
using Zallanex.OFS.OFSC.Core.TypeDescriptors;

namespace Zallanex.OFS.OFSC.Core
{
	/// <summary>
	/// Summary description for CustomPropertyDescriptorCollection.
	/// </summary>
	public class CustomPropertyDescriptorCollection
	{
		private PropertyDescriptor[] properties;
		private int propCount = 0;

		public CustomPropertyDescriptorCollection()
		{
			properties = new PropertyDescriptor[0];
		}
		public CustomPropertyDescriptorCollection(PropertyDescriptorCollection propCollection)
		{
			if(propCollection != null)
			{
				properties = new PropertyDescriptor[propCollection.Count];
				propCount = propCollection.Count;
				propCollection.CopyTo(properties,0);
			}
		}

		public PropertyDescriptor[] GetArray()
		{
		   // Returns the live array, not a copy.
		   return properties;
		}
		public void Remove(PropertyDescriptor value)
		{
			int index = this.IndexOf(value);
			if (index != -1)
				this.RemoveAt(index);
		}
		public int IndexOf(PropertyDescriptor value)
		{
			return Array.IndexOf(properties, value, 0, propCount);
		}

		public void SetReadOnly(PropertyDescriptor propDesc)
		{
			// propDesc must be present; otherwise IndexOf gives -1 and the store throws.
			int index = this.IndexOf(propDesc);
			ReadOnlyDescriptor readDesc = new ReadOnlyDescriptor(propDesc);
			properties[index] = readDesc;
		}
		public void RemoveAt(int index)
		{
			// Example: with 4 entries and index 1, entry 0 is copied, then entries 2 and 3 move to
			// positions 1 and 2, giving an array of 3.
			PropertyDescriptor[] newPropertyArray = new PropertyDescriptor[propCount - 1];
			if (index > 0)
				Array.Copy(properties, 0, newPropertyArray, 0, index);
			if (index < propCount - 1)
				Array.Copy(properties, index + 1, newPropertyArray, index, propCount - (index + 1));
			properties = newPropertyArray;
			propCount--;
		}

		public int Add(PropertyDescriptor value)
		{
			this.EnsureSize(propCount+1);
			properties[propCount++] = value;
			return propCount-1;
		}

		private void EnsureSize(int sizeNeeded)
		{
			// The array grows to exactly the size needed, so each Add reallocates and copies once.
			if (properties != null && sizeNeeded <= properties.Length)
				return;
			if ((properties == null) || (properties.Length == 0))
			{
				this.propCount = 0;
				properties = new PropertyDescriptor[sizeNeeded];
				return;
			}
			PropertyDescriptor[] newPropertyArray = new PropertyDescriptor[sizeNeeded];
			Array.Copy(this.properties, 0, newPropertyArray, 0, this.propCount);
			properties = newPropertyArray;
		}
	}
}
