#region Using clauses

using System;

#endregion

namespace Infragistics.Documents.Report.Section
{
    /// <summary>
    /// Represents a section footer.
    /// </summary>
    internal class SectionFooter : Panel, ISectionFooter
	{
		#region Member variables

		/// <summary>
		/// Footers repeat on every page of the section by default.
		/// </summary>
		private bool _repeat = true;
		/// <summary>
		/// Defaults to 0 until set. No range check is made.
		/// </summary>
		private float _height;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="SectionFooter"/> and associates it with the specified <b>Report</b>.
		/// </summary>
		/// <param name="report">An associated <b>Report</b> object.</param>
        public SectionFooter( Report report )
			: base( report )
		{
		}
		
		#endregion

		#region Public members

		/// <summary>
		/// Provides access to the height of the footer.
		/// </summary>
		public float Height
		{
			get { return _height; }
			set { _height = value; }
		}

		/// <summary>
		/// Bool value specifying whether the footer will be repeated on every page of the section.
		/// </summary>
		public bool Repeat
		{
			get { return _repeat; }
			set { _repeat = value; }
		}
		#endregion

		#region Protected members

		/// <summary>
		/// This method is used by the library internally. You should not call it directly.
		/// </summary>
		/// <param name="visitor">A <see cref="Visitor"/> object.</param>
		public override void Process( Visitor visitor )
		{
			// The visitor sees the footer before its children and exits after them, so children
			// are processed in the footer's context.
			visitor.Process( this );

			foreach( Element element in _content )
			{
				element.Process( visitor );
			}

			visitor.Exit( this );
		}
		#endregion

		#region ElementStyle
		/// <summary>
		/// This property is used by the library internally. You should not rely on it.
		/// </summary>
		public override ElementType Type
		{
			get { return ElementType.Footer; }
		}
		#endregion
	}
}
