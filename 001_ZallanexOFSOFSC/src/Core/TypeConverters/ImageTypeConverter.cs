using System;
using System.ComponentModel;
using System.IO;
using System.Globalization;

namespace Zallanex.OFS.OFSC.Core.TypeConverters
{
	/// <summary>
	/// Class to convert the Image Type class into reable type
	/// </summary>
	public class ImageTypeConverter:ExpandableObjectConverter
	{
		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageTypeConverter"/> class.
		/// </summary>
		public ImageTypeConverter()
		{
		}
		#endregion constructor

		#region Normal method
		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
		/// <param name="sourceType">A <see cref="Type"/> that represents the type you want to convert from.</param>
		/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// No conversion from text, so the property grid shows the value as read-only text
			// rather than an editable string.
			return false;
		}
		/// <summary>
		/// Returns whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
		/// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
		/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// This claims every destination type, but ConvertTo only produces a file name for
			// string. Any other type gets the fixed placeholder text.
			return true;
		}
		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
		/// <param name="culture">A <see cref="CultureInfo"/>. If null is passed, the current culture is assumed.</param>
		/// <param name="value">The <see cref="Object"/>  to convert.</param>
		/// <param name="destinationType">The <see cref="Type"/> to convert the <paramref name="value"/> parameter to. </param>
		/// <returns>An <see cref="Object"/> that represents the converted value.</returns>
		public override object ConvertTo(ITypeDescriptorContext context,
			CultureInfo culture, object value,
			Type destinationType)
		{
			if (destinationType == null)
				throw new ArgumentNullException("destinationType");

			// The value is cast to ImageExtend, so any other object type throws
			// InvalidCastException. Only the file part of the path is shown, for example
			// "C:\img\pump.bmp" becomes "pump.bmp".
			if ((destinationType == typeof(string)) && (value != null))
			{
					return Path.GetFileName(((ImageExtend)value).FileName);
			}
			// A null value, or a destination type other than string, ends here.
			return "No Image assigned !!";
		}

		/// <summary>
		/// Returns false, so the grid shows no expandable child rows even though the base converter
		/// is expandable.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return false;
		}
		#endregion

	}
}
