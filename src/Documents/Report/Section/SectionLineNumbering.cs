#region Using clauses

using System;
using System.Runtime.InteropServices;

using Infragistics.Documents.Report.Text;

#endregion

namespace Infragistics.Documents.Report.Section
{
	/// <summary>
	/// Defines the line numbering settings for the section.
	/// </summary>
	[ComVisible( true )]
	public class SectionLineNumbering
	{
		#region Member variables

		private Style			_style;
		private int				_first;
		private bool			_continue;
		private float			_offsetX;
		private float			_offsetY;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="SectionLineNumbering"/>.
		/// </summary>
		public SectionLineNumbering( )
		{
			// Style is never null: the default comes from Text.Text.DefaultStyle and the setter
			// rejects null.
			_style = Text.Text.DefaultStyle;
			// Numbering starts at 1 and, because Continue is true, carries over from the previous
			// section unless it is turned off.
			_first = 1;
			_continue = true;
		}

		#endregion

		#region Public members

		/// <summary>
		/// Specifies whether the numbering sequence is continued from the previous section or restarted from the value specified by the First property at the beginning of the section pages (default is true).
		/// </summary>
		public bool Continue
		{
			get { return _continue; }
			set { _continue = value; }
		}

		/// <summary>
		/// The beginning line number at the first line of the section pages (default is 1).
		/// </summary>
		public int First
		{
			get { return _first; }
			set { _first = value; }
		}

		/// <summary>
		/// A floating point value providing horizontal offset of line numbering.
		/// </summary>
		public float OffsetX
		{
			get { return _offsetX; }
			set { _offsetX = value; }
		}

		/// <summary>
		/// A floating point value providing vertical offset of line numbering.
		/// </summary>
		public float OffsetY
		{
			get { return _offsetY; }
			set { _offsetY = value; }
		}

		/// <summary>
		/// Style specification for line numbering (default is Text.Text.DefaultStyle).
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

		#endregion
	}
}
