/*
 * Holds a report's descriptive metadata as settable strings, creation and modification times, and
 * a name-to-value table of custom properties. Both times start at the local current time when the
 * object is built, and AddProperty inserts or replaces entries in the same table that Properties
 * returns.
 */
#region Using directives

using System;
using System.Collections.Generic;

using Infragistics.Documents;

#endregion Using directives

namespace Infragistics.Documents.Report
{
	#region Using directives

	using System;
	
	using Infragistics.Documents;
	using Infragistics.Documents.Report;

	#endregion Using directives

	internal class Info : IInfo
	{
		#region Members

		private string _title;
		private string _subject;
		private string _author;
		private string _manager;
		private string _company;
		private string _copyright;
		private string _category;
		private string _keywords;
		private string _comments;
		private string _creator;

		private DateTime _created;
		private DateTime _modified;

		private Dictionary<string,string> _properties;
		#endregion Members

		#region Constructors

		public Info()
		{
			// DateTime.Now is read twice, so Created and Modified can differ by the small time
			// between the two reads.
			_created = DateTime.Now;
			_modified = DateTime.Now;
			// The dictionary uses the default string comparer, so property names match
			// case-sensitively.
			_properties = new Dictionary<string,string>(); 
		}
		#endregion Constructors

		#region Properties
		#region Public
		#region Information
		public string Author
		{
			get
			{
				return _author;
			}
			set
			{
				_author = value;
			}
		}

		public string Category
		{
			get
			{
				return _category;
			}
			set
			{
				_category = value;
			}
		}

		public string Comments
		{
			get
			{
				return _comments;
			}
			set
			{
				_comments = value;
			}
		}

		public string Company
		{
			get
			{
				return _company;
			}
			set
			{
				_company = value;
			}
		}

		public string Copyright
		{
			get
			{
				return _copyright;
			}
			set
			{
				_copyright = value;
			}
		}

		public DateTime Created
		{
			get
			{
				return _created;
			}
			set
			{
				_created = value;
			}
		}

		public string Creator
		{
			get
			{
				return _creator;
			}
			set
			{
				_creator = value;
			}
		}

		public string Keywords
		{
			get
			{
				return _keywords;
			}
			set
			{
				_keywords = value;
			}
		}

		public string Manager
		{
			get
			{
				return _manager;
			}
			set
			{
				_manager = value;
			}
		}

		public DateTime Modified
		{
			get
			{
				return _modified;
			}
			set
			{
				_modified = value;
			}
		}

		/// <summary>
		/// Returns the same dictionary AddProperty writes to, so entries added either way land in
		/// one table; there is no setter to replace it.
		/// </summary>
		public Dictionary<string,string> Properties
		{
			get
			{
				return _properties;
			}
		}

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}

		public string Subject
		{
			get
			{
				return _subject;
			}
			set
			{
				_subject = value;
			}
		}
		#endregion Information
		#endregion Public
		#endregion Properties

		#region Methods
		#region Public

		/// <summary>
		/// Both arguments must be non-null, though an empty name is accepted. A name already
		/// present has its value replaced instead of throwing as Dictionary.Add would for a
		/// duplicate key. Example: adding "Rev" with "1" and then "Rev" with "2" leaves one entry
		/// holding "2".
		/// </summary>
		public void AddProperty( string name, string value )
		{
			if ( name == null )
			{
				throw new ArgumentNullException( "name");
			}
			if ( value == null )
			{
				throw new ArgumentNullException( "value" );
			}

			if ( !_properties.ContainsKey( name ) )
			{
				_properties.Add( name, value );
			}
			else
			{
				_properties[ name ] = value;
			}
		}
		#endregion Public
		#endregion Methods
	}
}
