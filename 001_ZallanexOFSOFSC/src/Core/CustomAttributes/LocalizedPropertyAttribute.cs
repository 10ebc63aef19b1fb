/*
 * Attribute allowed once per property that carries three string keys, Name, Description and
 * Category, each empty until set; TimeStampedEvents fills only Name and Description.
 */
using System;

namespace Zallanex.OFS.OFSC.Core.CustomAttributes
{
  [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
  public class LocalizedPropertyAttribute : Attribute
  {
    string name = string.Empty;
    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    string description = string.Empty;
    public string Description
    {
      get { return description; }
      set { description = value; }
    }

    string category = string.Empty;
    public string Category
    {
        get { return category; }
        set { category = value; }
    }
  }
}
