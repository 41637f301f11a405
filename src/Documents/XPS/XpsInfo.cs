/*
 * Holds the package's core properties as plain settable values, plus free name/value pairs in a
 * dictionary that uses the default case-sensitive string comparison. Created and Modified start as
 * the local time at construction.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Documents.XPS
{
	/// <summary>
	/// The document's core properties plus free name/value properties.
	/// </summary>
	internal class XpsInfo : IXpsInfo
	{
		private Dictionary<string, string> _properties = new Dictionary<string, string>();
		private DateTime _created = DateTime.Now;
		/// <summary>
		/// Set separately from _created, so the two defaults can differ by a few ticks.
		/// </summary>
		private DateTime _modified = DateTime.Now;

		public string Category { get; set; }
		public string Content { get; set; }
		public string Creator { get; set; }
		public string Description { get; set; }
		public string Identifier { get; set; }
		public string Keywords { get; set; }
		public string Language { get; set; }
		public string Status { get; set; }
		public string Subject { get; set; }
		public string Title { get; set; }
		public string Version { get; set; }

		public DateTime Created
		{
			get { return _created; }
			set { _created = value; }
		}

		public DateTime Modified
		{
			get { return _modified; }
			set { _modified = value; }
		}

		public Dictionary<string, string> Properties
		{
			get { return _properties; }
		}

		/// <summary>
		/// A later value for the same name replaces the earlier one.
		/// </summary>
		public void AddProperty(string name, string value)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			// The indexer adds or overwrites, so a duplicate name never throws, and a null value
			// is stored as given.
			_properties[name] = value;
		}
	}
}
