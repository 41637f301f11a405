/*
 * Holds eight document-information text fields, each in its own CharBuffer created by the
 * constructor. Text reaches a field in one of two ways: the matching Process method appends a
 * single character, or the property setter clears the buffer and then adds a whole string. Each
 * getter turns the buffer's current contents into a string, so reading after a series of Process
 * calls gives everything appended since the last set.
 */
using Infragistics.Documents.Utils;

namespace Infragistics.Documents.RTF
{
	/// <summary>
	/// Provide storage for standard document information.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Info
	{
		#region Member Variables

		/// <summary>
		/// Each buffer backs one property and is assigned only in the constructor; afterwards it is
		/// only cleared and added to.
		/// </summary>
		private CharBuffer	_title;
		private CharBuffer	_subject;
		private CharBuffer	_author;
		private CharBuffer	_manager;
		private CharBuffer	_company;
		private CharBuffer	_operator;
		private CharBuffer	_category;
		private CharBuffer	_keywords;

		#endregion //Member Variables

		#region Constructor

		public Info()
		{
			// All eight buffers get the same size argument, so none of the fields starts out null.
			_title		= new CharBuffer(50);
			_subject	= new CharBuffer(50);
			_author		= new CharBuffer(50);
			_manager	= new CharBuffer(50);
			_company	= new CharBuffer(50);
			_operator	= new CharBuffer(50);
			_category	= new CharBuffer(50);
			_keywords	= new CharBuffer(50);
		}
		#endregion //Constructor

		#region Properties

		public string Author
		{
			get
			{
				return _author.ToString();
			}

			set
			{
				// Clear runs before Add, so a set replaces whatever earlier Process calls appended
				// instead of extending it.
				_author.Clear();
				_author.Add( value );
			}
		}

		public string Category
		{
			get
			{
				return _category.ToString();
			}

			set
			{
				_category.Clear();
				_category.Add( value );
			}
		}

		public string Company
		{
			get
			{
				return _company.ToString();
			}

			set
			{
				_company.Clear();
				_company.Add( value );
			}
		}

		public string Keywords
		{
			get
			{
				return _keywords.ToString();
			}

			set
			{
				_keywords.Clear();
				_keywords.Add( value );
			}
		}

		public string Manager
		{
			get
			{
				return _manager.ToString();
			}

			set
			{
				_manager.Clear();
				_manager.Add( value );
			}
		}

		public string Operator
		{
			get
			{
				return _operator.ToString();
			}

			set
			{
				_operator.Clear();
				_operator.Add( value );
			}
		}

		public string Subject
		{
			get
			{
				return _subject.ToString();
			}

			set
			{
				_subject.Clear();
				_subject.Add( value );
			}
		}

		public string Title
		{
			get
			{
				return _title.ToString();
			}

			set
			{
				_title.Clear();
				_title.Add( value );
			}
		}
	
		#endregion //Properties

		#region Methods

		/// <summary>
		/// Appends one character to the author text, so repeated calls build the value in call
		/// order; each Process method below does the same for its own field.
		/// </summary>
		public void ProcessAuthor( char ch )
		{
			_author.Add( ch );
		}

		public void ProcessCategory( char ch )
		{
			_category.Add( ch );
		}

		public void ProcessCompany( char ch )
		{
			_company.Add( ch );
		}

		public void ProcessKeywords( char ch )
		{
			_keywords.Add( ch );
		}

		public void ProcessManager( char ch )
		{
			_manager.Add( ch );
		}

		public void ProcessOperator( char ch )
		{
			_operator.Add( ch );
		}

		public void ProcessSubject( char ch )
		{
			_subject.Add( ch );
		}

		public void ProcessTitle( char ch )
		{
			_title.Add( ch );
		}
	
		#endregion //Methods
	}
}
