#region Using clauses

using System;
using System.Runtime.InteropServices;

using Infragistics.Documents.Report.Text;

#endregion

namespace Infragistics.Documents.Report.Section
{
	/// <summary>
	/// Defines the page numbering settings for the section.
	/// </summary>
	[ComVisible( true )]
	public class PageNumbering
	{
		#region Member variables

		private Style				_style;
		private string				_template;
		private PageNumberFormat	_format;
		private PageNumberAlignment _alignment;
		private int					_first;
		private bool				_continue;
		private bool				_skipFirst;
		private float				_offsetX;
		private float				_offsetY;
		/// <summary>
		/// Holds Template converted to a composite format string. It is only refreshed by the
		/// Template setter.
		/// </summary>
		private string				cachedTemplate;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="PageNumbering"/>.
		/// </summary>
		public PageNumbering( )
		{
			// Page numbers default to decimal, start at 1, continue across sections and skip the
			// first page.
			_style = DefaultStyle.Clone( );
			_format = PageNumberFormat.Decimal;
			_alignment = new PageNumberAlignment( );
			_first = 1;
			_continue = true;
			_skipFirst = true;
		}

		#endregion

		#region Public members
		
		/// <summary>
		/// Determines the alignment within the region where page numbers are printed.
		/// </summary>
		/// <exception cref="ArgumentNullException">Exception is thrown if value is null.</exception>
		public PageNumberAlignment Alignment
		{
			get { return _alignment; }
			set
			{
				if( value == null )
					throw new ArgumentNullException( );

				_alignment = value;
			}
		}

		/// <summary>
		/// Specifies whether the numbering sequence is continued from the previous section or restarted from the value specified by the First property at the beginning of the section pages (default is true).
		/// </summary>
		public bool Continue
		{
			get { return _continue; }
			set { _continue = value; }
		}

		/// <summary>
		/// The beginning page number at the first page of the section (default is 1).
		/// </summary>
		public int First
		{
			get { return _first; }
			set { _first = value; }
		}

		/// <summary>
		/// Specifies the page number format (default is PageNumberFormat.Decimal).
		/// </summary>
		public PageNumberFormat Format
		{
			get { return _format; }
			set { _format = value; }
		}

		/// <summary>
		/// A floating point value providing horizontal offset of page numbering.
		/// </summary>
		public float OffsetX
		{
			get { return _offsetX; }
			set { _offsetX = value; }
		}

		/// <summary>
		/// A floating point value providing vertical offset of page numbering.
		/// </summary>
		public float OffsetY
		{
			get { return _offsetY; }
			set { _offsetY = value; }
		}

		/// <summary>
		/// Specifies whether the numbering sequence starts with the first page of the section or skips the first page.
		/// </summary>
		public bool SkipFirst
		{
			get { return _skipFirst; }
			set { _skipFirst = value; }
		}

		/// <summary>
		/// Style specification for page numbering (default is Text.Style.Default).
		/// </summary>
		/// <exception cref="ArgumentNullException">Exception is thrown if value is null.</exception>
		public Style Style
		{
			get { return _style; }
			set
			{
				if( value == null )
					throw new ArgumentNullException( );

				_style = value;
			}
		}

		/// <summary>
		/// String format for page numbering template.
		/// </summary>
		public string Template
		{
			get { return _template; }
			set
			{
				// The conversion only runs when the value actually changes, so setting the same
				// template again does no work.
				if( _template != value )
				{
					_template = value;

					cachedTemplate = _template;
					if( cachedTemplate != null )
					{
						//(page)(lastpage)(totalpages)
						cachedTemplate = cachedTemplate.Replace( "[Page #]", "{0}" );
						cachedTemplate = cachedTemplate.Replace( "[LastPageInSection]", "{1}" );
						cachedTemplate = cachedTemplate.Replace( "[TotalPages]", "{2}" );
					}
				}
			}
		}

		/// <summary>
		/// Null when Template is null or has never been set.
		/// </summary>
		internal string TemplateResolved
		{
			get { return cachedTemplate; }
		}

		#endregion

		#region Private consts & members
		/// <summary>
		/// A separate Style built from the default font and brush, so that changes to this one do
		/// not touch Text.Text.DefaultStyle. Each PageNumbering takes its own copy of it.
		/// </summary>
		private static Style DefaultStyle
			= new Style( Text.Text.DefaultStyle.Font, Text.Text.DefaultStyle.Brush );
		#endregion
	}
}
