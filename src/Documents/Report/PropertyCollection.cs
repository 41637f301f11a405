/*
 * A string-keyed property bag built on Dictionary. Reads fall back to a default value, and writes
 * insert or replace. The typed overloads box values into object and cast them back out.
 */
using System;
using System.Collections.Generic;

using Infragistics.Documents.Graphics;


namespace Infragistics.Documents.Report
{
	internal class PropertyCollection : Dictionary<string, object>
	{
		/// <summary>
		/// A null key throws ArgumentNullException; a missing key returns defaultValue unchanged.
		/// </summary>
		public object GetValue(string key, object defaultValue)
		{
			if (key == null) throw new ArgumentNullException("key");
			if (ContainsKey(key)) return this[key];
			return defaultValue;
		}

		public string GetValue(string key, string defaultValue)
		{
			// Casting a stored null gives null, and any non-string value throws
			// InvalidCastException.
			return (string)GetValue(key, (object)defaultValue);
		}

		public int GetValue(string key, int defaultValue)
		{
			// These casts unbox exactly, so a value stored as float and read with an int default
			// throws InvalidCastException. Site reads Left, Top and Angle as float.
			return (int)GetValue(key, (object)defaultValue);
		}

		public float GetValue(string key, float defaultValue)
		{
			return (float)GetValue(key, (object)defaultValue);
		}

		public bool GetValue(string key, bool defaultValue)
		{
			// Only the bool overload goes through Convert.ToBoolean, so a stored string such as
			// "true" or a number also converts.
			return Convert.ToBoolean(GetValue(key, (object)defaultValue));
		}

		public Color GetValue(string key, Color defaultValue)
		{
			return (Color)GetValue(key, (object)defaultValue);
		}

		public void SetValue(string key, object value)
		{
			// Has the same effect as the indexer setter: it adds the key when absent and replaces
			// the value when present.
			if (key == null) throw new ArgumentNullException("key");
			if (ContainsKey(key))
			{
				this[key] = value;
			}
			else
			{
				Add(key, value);
			}
		}

		public void SetValue(string key, string value)
		{
			SetValue(key, (object)value);
		}

		public void SetValue(string key, int value)
		{
			SetValue(key, (object)value);
		}

		public void SetValue(string key, float value)
		{
			SetValue(key, (object)value);
		}

		public void SetValue(string key, bool value)
		{
			SetValue(key, (object)value);
		}

		public void SetValue(string key, Color value)
		{
			SetValue(key, (object)value);
		}
	}
}
