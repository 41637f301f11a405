/*
 * Writes a report as plain text: first the labeled info fields, one per line, then a visitor walk
 * in which each section prints a separator line and each text prints its characters. Other element
 * kinds go to the Visitor base methods.
 */
using System;

using System.IO;

using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Text.Atoms;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Utils;

namespace Infragistics.Documents.Report.IO.PlainText
{
	internal class Writer : Visitor
	{
		#region Members

		private Report _report;
		private StreamWriter _writer;

		#endregion Members
		#region Constructors

		public Writer( Report report )
		{
			_report = report;
		}

		#endregion Constructors
		#region Methods

		/// <summary>
		/// The writer must exist before _report.Process runs, because the Process overrides write
		/// to it. Closing the StreamWriter at the end also closes the stream passed in.
		/// </summary>
		public void Write( Stream stream )
		{
			_writer = new StreamWriter( stream );
			IInfo info = _report.Info;
			_writer.Write( "Title : " );
			_writer.WriteLine( info.Title );
			_writer.Write( "Subject : " );
			_writer.WriteLine( info.Subject );
			_writer.Write( "Author : " );
			_writer.WriteLine( info.Author );
			_writer.Write( "Manager : " );
			_writer.WriteLine( info.Manager );
			_writer.Write( "Company : " );
			_writer.WriteLine( info.Company );
			_writer.Write( "Creator : " );
			_writer.WriteLine( info.Creator );
			_writer.Write( "Copyright : " );
			_writer.WriteLine( info.Copyright );
			_writer.Write( "Category : " );
			_writer.WriteLine( info.Category );
			_writer.Write( "Keywords : " );
			_writer.WriteLine( info.Keywords );
			_writer.Write( "Comments : " );
			_writer.WriteLine( info.Comments );
			_writer.Write( "Created : " );
			// Dates are formatted through Converter.DateTimeFormatInfo, which is passed as the
			// format provider.
			_writer.WriteLine( Convert.ToString( info.Created, Converter.DateTimeFormatInfo ) );
			_writer.Write( "Modified : " );
			_writer.WriteLine( Convert.ToString( info.Modified, Converter.DateTimeFormatInfo ) );
			_report.Process( this );
			_writer.Close();
		}

		public override void Process( Section.Section section )
		{
			_writer.WriteLine( "==================================================" );
		}

		public override void Process( Text.Text text )
		{
			CharBuffer buffer = new CharBuffer();
			foreach ( Atom atom in text.Atoms )
			{
				if ( atom.Type == AtomType.Char )
				{
					char ch = ( (Text.Atoms.Char) atom ).Value;
					// Only char atoms are kept, and a line feed gets a carriage return before it.
					// A text of a, LF, b is written as a, CR, LF, b, and WriteLine then ends the
					// line.
					if ( ch == '\n' )
					{
						buffer.Add( '\r' );
					}
					buffer.Add( ch );
				}
			}
			_writer.WriteLine( buffer.ToString() );
		}

		#endregion Methods
	}
}
