#region Using clauses

using System;

#endregion

namespace Infragistics.Documents.Report.Section
{
	/// <summary>
	/// Represents a report page.
	/// </summary>
	internal class SectionPage : Panel, ISectionPage
	{
		#region Member variables

		/// <summary>
		/// Width and Height default to 0 and are not validated.
		/// </summary>
		private bool _blank;
		private float _width;
		private float _height;
		private Borders _borders;
		private Margins _margins;
		private Paddings _paddings;
		private Background _background;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="SectionPage"/> and associates it with the specified <b>Report</b>.
		/// </summary>
		/// <param name="report">An associated <b>Report</b> object.</param>
        public SectionPage( Report report )
			: base( report )
		{
		}

		#endregion

		#region Public members
		
		/// <summary>
		/// Provides access to the page background object.
		/// </summary>
		public Background Background
		{
			get
			{
				// Borders, margins, paddings and background are created lazily on first read.
				// Their setters accept null, and a later read then replaces the null with a fresh
				// default object.
				if( _background == null )
					_background = new Background( );

				return _background;
			}
			set { _background = value; }
		}

		/// <summary>
		/// Bool value specifying whether the page is blank or not.
		/// </summary>
		public bool Blank
		{
			get { return _blank; }
			set { _blank = value; }
		}

		/// <summary>
		/// Provides access to the page borders.
		/// </summary>
		public Borders Borders
		{
			get
			{
				if( _borders == null )
					_borders = new Borders( );

				return _borders;
			}
			set { _borders = value; }
		}

		/// <summary>
		/// A floating point value providing height of the page.
		/// </summary>
		public float Height
		{
			get { return _height; }
			set { _height = value; }
		}

		/// <summary>
		/// Provides access to the page paddings.
		/// </summary>
		public Paddings Paddings
		{
			get
			{
				if( _paddings == null )
					_paddings = new Paddings( );

				return _paddings;
			}
			set { _paddings = value; }
		}

		/// <summary>
		/// Provides access to the page margins.
		/// </summary>
		public Margins Margins
		{
			get
			{
				if( _margins == null )
					_margins = new Margins( );

				return _margins;
			}
			set { _margins = value; }
		}

		/// <summary>
		/// A floating point value providing width of the page.
		/// </summary>
		public float Width
		{
			get { return _width; }
			set { _width = value; }
		}
		#endregion

		#region Protected members
		/// <summary>
		/// This method is used by the library internally. You should not call it directly.
		/// </summary>
		/// <param name="visitor">A <see cref="Visitor"/> object.</param>
		public override void Process( Visitor visitor )
		{
			// The visitor sees the page before its content and exits after it.
			visitor.Process( this );

			foreach( Element element in _content )
			{
				element.Process( visitor );
			}

			visitor.Exit( this );
		}

		/// <summary>
		/// This property is used by the library internally. You should not rely on it.
		/// </summary>
		public override ElementType Type
		{
			get { return ElementType.Page; }
		}
		#endregion
	}
}
