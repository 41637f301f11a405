using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using Infragistics.Documents.Utils;
using System.Runtime.InteropServices;
namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Represent size of the page.
	/// </summary>
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(PageSize.PageSizeTypeConverter))]
	[ComVisible(true)]
	public class PageSize
	{
		private float _width = 0;
		private float _height = 0;

		/// <summary>
		/// Creates an instance of the <b>Infragistics.Documents.Report.PageSize</b> class.
		/// </summary>
		/// <param name="width">Width of the page.</param>
		/// <param name="height">Height of the page.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// 	<para class="body"><b>Width </b>or <b>height </b>cannot be less then zero.</para>
		/// </exception>
		public PageSize(float width, float height)
		{
			// Zero is allowed; only negative values are rejected.
			if (width < 0) throw new ArgumentOutOfRangeException("width", "[0.0, ...]");
			if (height < 0) throw new ArgumentOutOfRangeException("height", "[0.0, ...]");
			_width = width;
			_height = height;
		}

		/// <summary>
		/// Gets Height of the page.
		/// </summary>
		public float Height
		{
			get { return _height; }
		}

		/// <summary>
		/// Gets Width of the page.
		/// </summary>
		public float Width
		{
			get { return _width; }
		}

		/// <summary>
		/// Null for any size that does not match a predefined one.
		/// </summary>
		public string Name
		{
			get { return PageSizes.GetName(this); }
		}

		/// <summary>
		/// Returns string representation of the object.
		/// </summary>
		/// <returns>The string representation of the object.</returns>
		public override string ToString()
		{
			// Always uses Converter.NumberFormatInfo so the text matches the keys in PageSizes
			// regardless of culture.
			return _width.ToString(Converter.NumberFormatInfo) + ", " + _height.ToString(Converter.NumberFormatInfo);
		}

		#region TypeConverters
		/// <summary>Provides <see cref="TypeConverter"/> for the <see cref="PageSize"/>.</summary>
		private class PageSizeTypeConverter : System.ComponentModel.TypeConverter
		{
			/// <summary>Indicates whether this converter provides a set of standard values.</summary>
			/// <param name="context">Object that provides a format context, which can be used to extract additional information about the environment from which this converter is invoked.</param>
			/// <returns>True if a context is given; otherwise false.</returns>
			public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
			{
				// Standard values are offered only when a design context is present.
				return context != null;
			}

			/// <summary>Provides a collection of standard <see cref="PageSizes"/> values.</summary>
			/// <param name="context">Object that provides a format context, which can be used to extract additional information about the environment from which this converter is invoked.</param>
			/// <returns>A System.ComponentModel.TypeConverter.StandardValuesCollection containing a standard set of valid values, or null.</returns>
			public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
			{
				List<PageSize> list = new List<PageSize>();

				list.Add(PageSizes.A3);
				list.Add(PageSizes.A4);
				list.Add(PageSizes.A5);
				list.Add(PageSizes.Executive);
				list.Add(PageSizes.Folio);
				list.Add(PageSizes.Ledger);
				list.Add(PageSizes.Legal);
				list.Add(PageSizes.Letter);
				list.Add(PageSizes.Quarto);
				list.Add(PageSizes.Statement);
				list.Add(PageSizes.Tabloid);

				return new System.ComponentModel.TypeConverter.StandardValuesCollection(list);
			}

			/// <summary>Determines whether this converter can convert an object in the specified source type to the <see cref="PageSize"/> type.</summary>
			/// <param name="context">Object that provides a format context, which can be used to extract additional information about the environment from which this converter is invoked.</param>
			/// <param name="sourceType">A System.Type that represents the source type to check.</param>
			/// <returns>Always true if the source type is System.String.</returns>
			/// <exception cref="System.ArgumentNullException">
			/// 	<para class="body">Source type is a null reference.</para>
			/// </exception>
			public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
			{
				if (sourceType == typeof(string))
					return true;
				return base.CanConvertFrom(context, sourceType);
			}

			/// <summary>Determines whether this converter can convert a <see cref="PageSize"/> instance to the specified destination type.</summary>
			/// <param name="context">Object that provides a format context, which can be used to extract additional information about the environment from which this converter is invoked.</param>
			/// <param name="destinationType">A System.Type that represents the destination type to check.</param>
			/// <returns>Always true if the destination type is System.String or System.ComponentModel.Design.Serialization.InstanceDescriptor.</returns>
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(string))
					return true;
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>Converts a specified <see cref="PageSize"/> object to the specified type.</summary>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				PageSize pageSize = value as PageSize;

				if (typeof(string) == destinationType && pageSize != null)
				{
					// Named sizes are written as their name, so they round-trip through
					// ConvertFrom by name lookup.
					if (pageSize.Name != null && pageSize.Name.Length > 0)
						return pageSize.Name;

					if (culture == null) culture = CultureInfo.CurrentCulture;
					string separator = culture.TextInfo.ListSeparator;

					// Uses the culture's list separator, e.g. "500, 700" with a comma or "500;
					// 700" with a semicolon, matching what ConvertFrom splits on. The numbers
					// themselves are formatted in the current culture.
					return String.Format("{0}{2} {1}", pageSize.Width, pageSize.Height, separator);
				}
				else
					if (destinationType == typeof(InstanceDescriptor) && pageSize != null)
					{
						Type type = typeof(PageSize);

						ConstructorInfo ctorInfo = type.GetConstructor(new Type[] { typeof(float), typeof(float) });

						if (ctorInfo != null)
							return new InstanceDescriptor(ctorInfo, new object[] { pageSize.Width, pageSize.Height }, true);
					}
				return base.ConvertTo(context, culture, value, destinationType);
			}

			/// <summary>Converts the specified source value object to a <see cref="PageSize"/> instance.</summary>
			/// <exception cref="System.ArgumentException">
			/// 	<para class="body">Value object can not be converted to a <see cref="PageSize"/> instance. Valid formats are: {Empty}; A3; A4; A5; Executive; Folio; Ledger; Legal; Letter; Quarto, {width, height} </para>
			/// </exception>
			public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				if (value is string)
				{
					if (culture == null) culture = CultureInfo.CurrentCulture;
					string separator = culture.TextInfo.ListSeparator;
					string str = ((string)value).Trim();

					// Blank or whitespace-only text yields Letter rather than an error.
					if (str.Length == 0)
						return PageSizes.Letter;

					PageSize pageSize = PageSizes.GetPageSize(str);
					if (pageSize != null)
						return pageSize;

					// Splits on the first character of the list separator only; exactly two parts
					// are required.
					string[] items = str.Split(separator[0]);
					if (items.Length != 2)
						throw new ArgumentException(String.Format("Unable to parse text '{0}' into a PageSize. Expected format is 'Width, Height'", str));

					// Parts go through the Single converter, so fractional sizes such as "595.5"
					// are parsed back as they are written.
					System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Single));
					float[] values = new float[2];

					for (int i = 0; i < values.Length; i++)
					{
						values[i] = (float)converter.ConvertFromString(items[i]);
					}
					return new PageSize(values[0], values[1]);
				}
				return base.ConvertFrom(context, culture, value);
			}
		}
		#endregion
	}
}
