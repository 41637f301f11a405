/*
 * Models text with optional font runs: a FormattedString holds the plain text and a list of runs,
 * each run marking a start index and owning a font handle, and a run's text reaching to the next
 * run's start or the end of the text. Changing the text notifies an owner that implements
 * IFormattedStringOwner, and the public setter also drops every run. Fonts are edited through
 * WorkbookFontProxy, which points at an element of the workbook's font cache and brackets each
 * change with BeforeSet and AfterSet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Excel
{
	#region FormattedString

	/// <summary>
	/// Text whose parts (runs) may have their own fonts.
	/// </summary>
	[ComVisible( true )]
	public class FormattedString : IComparable<FormattedString>
	{
		private string unformattedString;
		/// <summary>
		/// Created on first use by FormattingRuns; null means no runs, which HasFormatting, Clone
		/// and CompareTo check so that reads don't allocate a list.
		/// </summary>
		private List<FormattingRun> formattingRuns;
		/// <summary>
		/// Any object; only one implementing IFormattedStringOwner is told of text changes.
		/// </summary>
		private object owner;

		/// <summary>Creates a formatted string holding plain text.</summary>
		public FormattedString( string unformattedString )
		{
			// Null becomes an empty string, so Length, CompareTo and GetHashCode can rely on
			// non-null text.
			this.unformattedString = unformattedString ?? string.Empty;
		}

		/// <summary>Gets or sets the text without formatting.</summary>
		public string UnformattedString
		{
			get { return this.unformattedString; }
			set { this.SetUnformattedStringHelper( value, true ); }
		}

		internal List<FormattingRun> FormattingRuns
		{
			get
			{
				if ( this.formattingRuns == null )
					this.formattingRuns = new List<FormattingRun>();

				return this.formattingRuns;
			}
		}

		internal bool HasFormatting
		{
			get { return this.formattingRuns != null && this.formattingRuns.Count > 0; }
		}

		internal int Length
		{
			get { return this.unformattedString.Length; }
		}

		internal object Owner
		{
			get { return this.owner; }
			set { this.owner = value; }
		}

		/// <summary>Creates a copy with copies of the runs.</summary>
		public FormattedString Clone()
		{
			// The clone starts with no owner; each run gets a new proxy in its own workbook's
			// fonts and then takes the source font's settings.
			FormattedString clone = new FormattedString( this.unformattedString );
			if ( this.formattingRuns != null )
			{
				foreach ( FormattingRun run in this.formattingRuns )
				{
					FormattingRun runClone = new FormattingRun( clone, run.FirstFormattedChar, run.Workbook );
					runClone.Font.SetFontFormatting( run.Font );
					clone.FormattingRuns.Add( runClone );
				}
			}
			return clone;
		}

		/// <summary>
		/// With clearRuns false, runs are kept even if their start indices now lie past the new
		/// text; FormattingRun.UnformattedString clamps them to an empty piece.
		/// </summary>
		internal void SetUnformattedStringHelper( string value, bool clearRuns )
		{
			this.unformattedString = value ?? string.Empty;

			if ( clearRuns && this.formattingRuns != null )
				this.formattingRuns.Clear();

			IFormattedStringOwner stringOwner = this.owner as IFormattedStringOwner;
			if ( stringOwner != null )
				stringOwner.OnUnformattedStringChanged();
		}

		/// <summary>Compares text, then run positions.</summary>
		public int CompareTo( FormattedString other )
		{
			// A null other sorts first, so this instance counts as greater.
			if ( other == null )
				return 1;

			int result = String.CompareOrdinal( this.unformattedString, other.unformattedString );
			if ( result != 0 )
				return result;

			// A missing list counts as zero runs, so a string with no list equals one with an
			// empty list.
			int count = this.formattingRuns == null ? 0 : this.formattingRuns.Count;
			int otherCount = other.formattingRuns == null ? 0 : other.formattingRuns.Count;
			if ( count != otherCount )
				return count < otherCount ? -1 : 1;

			for ( int i = 0; i < count; i++ )
			{
				FormattingRun a = this.formattingRuns[ i ];
				FormattingRun b = other.formattingRuns[ i ];
				if ( a.FirstFormattedChar != b.FirstFormattedChar )
					return a.FirstFormattedChar < b.FirstFormattedChar ? -1 : 1;

				// Fonts are compared by the hash of their data, not by reference.
				int fa = a.Font.Element.GetDataHashCode();
				int fb = b.Font.Element.GetDataHashCode();
				if ( fa != fb )
					return fa < fb ? -1 : 1;
			}
			return 0;
		}

		/// <summary>Equal when text and runs are equal.</summary>
		public override bool Equals( object obj )
		{
			FormattedString other = obj as FormattedString;
			return other != null && this.CompareTo( other ) == 0;
		}

		/// <summary>Hash of the text.</summary>
		public override int GetHashCode()
		{
			// Only the text is hashed, which stays consistent with Equals because equal strings
			// must have equal text.
			return this.unformattedString.GetHashCode();
		}

		/// <summary>Gets the text.</summary>
		public override string ToString()
		{
			return this.unformattedString;
		}
	}

	#endregion // FormattedString

	#region FormattingRun

	/// <summary>
	/// A run of a formatted string: from its first character to the next run, in one font.
	/// </summary>
	[ComVisible( true )]
	public class FormattingRun
	{
		private FormattedString owner;
		private int firstFormattedChar;
		private WorkbookFontProxy font;
		private Workbook workbook;

		/// <summary>
		/// Through the proxy base, the run's font starts as the default element of this workbook's
		/// font collection.
		/// </summary>
		internal FormattingRun( FormattedString owner, int firstFormattedChar, Workbook workbook )
		{
			this.owner = owner;
			this.firstFormattedChar = firstFormattedChar;
			this.workbook = workbook;
			this.font = new WorkbookFontProxy( workbook.Fonts, workbook );
		}

		/// <summary>Gets or sets the index of the first character of the run.</summary>
		public int FirstFormattedChar
		{
			get { return this.firstFormattedChar; }
			set { this.firstFormattedChar = value; }
		}

		internal WorkbookFontProxy Font
		{
			get { return this.font; }
		}

		internal string UnformattedString
		{
			get
			{
				// Example: text "Hello world" with runs at 0 and 6 gives "Hello " for the first
				// run and "world" for the second.
				string text = this.owner.UnformattedString;
				int end = text.Length;
				List<FormattingRun> runs = this.owner.FormattingRuns;
				// A run not found in its owner's list gets index -1 and reaches to the end of the
				// text.
				int index = runs.IndexOf( this );
				if ( index >= 0 && index + 1 < runs.Count )
					end = Math.Min( end, runs[ index + 1 ].FirstFormattedChar );

				// Clamping the start and never allowing a negative length keep Substring from
				// throwing when a start lies past the text or past the next run's start.
				int start = Math.Min( this.firstFormattedChar, text.Length );
				return text.Substring( start, Math.Max( 0, end - start ) );
			}
		}

		internal Workbook Workbook
		{
			get { return this.workbook; }
		}
	}

	#endregion // FormattingRun

	#region WorkbookFontProxy

	/// <summary>
	/// A handle to a cached font, used by formatting runs.
	/// </summary>
	internal class WorkbookFontProxy : GenericCacheElementProxy<WorkbookFontData>, IWorkbookFont
	{
		internal WorkbookFontProxy( GenericCachedCollection<WorkbookFontData> parentCollection, Workbook workbook )
			: base( parentCollection.DefaultElement, parentCollection, workbook )
		{
		}

		/// <summary>
		/// Copies all font settings from source inside one BeforeSet/AfterSet pair rather than one
		/// pair per property.
		/// </summary>
		public void SetFontFormatting( IWorkbookFont source )
		{
			this.BeforeSet();
			this.element.SetFontFormatting( source );
			this.AfterSet();
		}

		/// <summary>
		/// Each setter wraps its single change in BeforeSet and AfterSet; reads go straight to the
		/// current element.
		/// </summary>
		public ExcelDefaultableBoolean Bold { get { return this.element.Bold; } set { this.BeforeSet(); this.element.Bold = value; this.AfterSet(); } }
		public Color Color { get { return this.element.Color; } set { this.BeforeSet(); this.element.Color = value; this.AfterSet(); } }
		public int Height { get { return this.element.Height; } set { this.BeforeSet(); this.element.Height = value; this.AfterSet(); } }
		public ExcelDefaultableBoolean Italic { get { return this.element.Italic; } set { this.BeforeSet(); this.element.Italic = value; this.AfterSet(); } }
		public string Name { get { return this.element.Name; } set { this.BeforeSet(); this.element.Name = value; this.AfterSet(); } }
		public ExcelDefaultableBoolean Strikeout { get { return this.element.Strikeout; } set { this.BeforeSet(); this.element.Strikeout = value; this.AfterSet(); } }
		public FontSuperscriptSubscriptStyle SuperscriptSubscriptStyle { get { return this.element.SuperscriptSubscriptStyle; } set { this.BeforeSet(); this.element.SuperscriptSubscriptStyle = value; this.AfterSet(); } }
		public FontUnderlineStyle UnderlineStyle { get { return this.element.UnderlineStyle; } set { this.BeforeSet(); this.element.UnderlineStyle = value; this.AfterSet(); } }
	}

	#endregion // WorkbookFontProxy
}
