// Stand-in for the serialization helpers of the absent control framework's shared library
// (Infragistics.Shared.Serialization.Utils): write a property into a SerializationInfo and read
// one back from a SerializationEntry as the requested type.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infragistics.Shared.Serialization
{
	public static class Utils
	{
		/// <summary>
		/// Adds <paramref name="value"/> to <paramref name="info"/> under <paramref name="name"/>.
		/// An enum value is written as its name (DeserializeProperty parses it back), since Mono's
		/// SOAP formatter reads every enum value of a SerializationInfo back as zero.
		/// </summary>
		public static void SerializeProperty(SerializationInfo info, string name, object value)
		{
			if (value is Enum)
				info.AddValue(name, value.ToString());
			else
				info.AddValue(name, value);
		}

		/// <summary>Adds an untyped property (one whose type is only known at run time).</summary>
		public static void SerializeObjectProperty(SerializationInfo info, string name, object value)
		{
			info.AddValue(name, value);
		}

		/// <summary>The value of <paramref name="entry"/> as <paramref name="type"/>; <paramref name="defaultValue"/> when it can't be had.</summary>
		public static object DeserializeProperty(SerializationEntry entry, Type type, object defaultValue)
		{
			object value = entry.Value;
			if (value == null)
				return type.IsValueType ? defaultValue : null;
			if (type.IsInstanceOfType(value))
				return value;
			try
			{
				if (type.IsEnum)
					return value is string ? Enum.Parse(type, (string)value) : Enum.ToObject(type, value);
				if (value is string)
				{
					TypeConverter converter = TypeDescriptor.GetConverter(type);
					if (converter != null && converter.CanConvertFrom(typeof(string)))
						return converter.ConvertFromInvariantString((string)value);
				}
				if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
					return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is NotSupportedException)
			{
			}
			return defaultValue;
		}

		/// <summary>The value of an untyped property.</summary>
		public static object DeserializeObjectProperty(SerializationEntry entry)
		{
			return entry.Value;
		}

		/// <summary>Whether <paramref name="value"/> can be written by a formatter.</summary>
		public static bool IsSafelySerializable(object value)
		{
			return value == null || value.GetType().IsSerializable;
		}
	}
}
