namespace Zallanex.OFS.OFSC.Core.TypeDescriptors
{
    using System;
    using System.ComponentModel;
    using Zallanex.OFS.OFSC.Core.TypeConverters;

    /// <summary>
    /// Descriptor presenting another property descriptor as read-only.
    /// </summary>
    public class ReadOnlyDescriptor : PropertyDescriptor
    {
        #region Fields
        /// <summary>
        /// Descriptor wrapped by this one; every value operation is forwarded to it.
        /// </summary>
        private PropertyDescriptor basePropertyDescriptor;
        #endregion

        #region Properties
        /// <summary>
        /// IsReadOnly status
        /// </summary>
        public override bool IsReadOnly { get { return true; } }
        /// <summary>
        /// Name
        /// </summary>
        public override string Name { get { return basePropertyDescriptor.Name; } }
        /// <summary>
        /// PropertyType
        /// </summary>
        public override Type PropertyType { get { return basePropertyDescriptor.PropertyType; } }
        /// <summary>
        /// ComponentType
        /// </summary>
        public override Type ComponentType { get { return basePropertyDescriptor.ComponentType; } }

        /// <summary>
        /// DisplayName and Description come straight from the wrapped descriptor, so grids show the
        /// same labels.
        /// </summary>
        public override string DisplayName { get { return basePropertyDescriptor.DisplayName; } }
        public override string Description { get { return basePropertyDescriptor.Description; } }
        /// <summary>
        /// Category returns the wrapped descriptor's DisplayName rather than its Category, so each
        /// property is grouped under its own display name.
        /// </summary>
        public override string Category { get { return basePropertyDescriptor.DisplayName; } }
        /// <summary>
        /// Each read returns a new NullPropertyConverter rather than the wrapped property's
        /// converter.
        /// </summary>
        public override TypeConverter Converter
        {
            get
            {
                return new NullPropertyConverter();
            }
        }
        #endregion

        #region Methods
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="basePropertyDescriptor">Descriptor to present as read-only</param>
        public ReadOnlyDescriptor(PropertyDescriptor basePropertyDescriptor) : base(basePropertyDescriptor)
        {
            // base(basePropertyDescriptor) copies the name and attributes; this stored reference
            // handles the value calls.
            this.basePropertyDescriptor = basePropertyDescriptor;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Checks whether the Reset Value functionality is available.
        /// </summary>
        /// <param name="component">Component to check</param>
        /// <returns>True if Reset Value functionality is available, otherwise False</returns>
        public override bool CanResetValue(object component)
        {
            // Reset availability and ResetValue are forwarded unchanged, so a grid may still offer
            // reset even though IsReadOnly is true.
            return basePropertyDescriptor.CanResetValue(component);
        }

        /// <summary>
        /// Method to get the value of the current component.
        /// </summary>
        /// <param name="component">Component to get its value</param>
        /// <returns>Value of the component</returns>
        public override object GetValue(object component)
        {
            return basePropertyDescriptor.GetValue(component);
        }

        /// <summary>
        /// Method to reset the value of the current component.
        /// </summary>
        /// <param name="component">Component to reset its value</param>
        public override void ResetValue(object component)
        {
            basePropertyDescriptor.ResetValue(component);
        }

        /// <summary>
        /// Checks whether the value should be serialized.
        /// </summary>
        /// <param name="component">Component to check if serialized</param>
        /// <returns>True if serialized, otherwise False</returns>
        public override bool ShouldSerializeValue(object component)
        {
            return basePropertyDescriptor.ShouldSerializeValue(component);
        }

        /// <summary>
        /// Method to set the value of the current component.
        /// </summary>
        /// <param name="component">Component to get the new value</param>
        /// <param name="value">New value for the component</param>
        public override void SetValue(object component, object value)
        {
            // SetValue is forwarded as well, so read-only applies only to callers that check
            // IsReadOnly; a direct call still changes the component.
            basePropertyDescriptor.SetValue(component, value);
        }
        #endregion
        #endregion
    }
}
