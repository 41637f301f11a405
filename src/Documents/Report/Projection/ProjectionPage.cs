/*
 * Represents one laid-out output page. It owns the compositions placed on it, draws them in
 * insertion order, and then draws the page number using its section's numbering settings. Page
 * numbers are formatted from three values: this page's number, the section's last page number, and
 * the last section's last page number. A template refers to these as {0}, {1} and {2}. The
 * section, indices and number are assigned through setters after construction, and the section
 * must be set before drawing or formatting.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace Infragistics.Documents.Report.Projection
{
	internal class ProjectionPage : IProjectionPage
	{
		private Section.Section _section;
		
		/// <summary>
		/// Within this class only RelativeIndex is read. It is the page's position inside its
		/// section, where 0 is the section's first page; AbsoluteIndex is only stored for callers.
		/// </summary>
		private int _absoluteIndex;
		private int _relativeIndex;
		private int _number;
		
		private float _width;
		private float _height;
		
		private CompositionCollection _compositions;
		
		public ProjectionPage(float width, float height)
		{
			_width = width;
			_height = height;
			
			_compositions = new CompositionCollection();
		}

		public int AbsoluteIndex
		{
			get { return _absoluteIndex; }
			set { _absoluteIndex = value; }
		}
		
		public CompositionCollection Compositions
		{
			get { return _compositions; }
		}
		
		public float Height
		{
			get { return _height; }
		}
		
		public int Number
		{
			get { return _number; }
			set { _number = value; }
		}

		public int RelativeIndex
		{
			get { return _relativeIndex; }
			set { _relativeIndex = value; }
		}
		
		public Section.Section Section
		{
			get { return _section; }
			set { _section = value; }
		}

		public float Width
		{
			get { return _width; }
		}
		
		public Composition AddComposition()
		{
			Composition composition = new Composition();
			// The Page back-reference is set before the composition is appended, and every
			// composition in the list is drawn by Draw.
			composition.Page = this;
			_compositions.Add(composition);
			
			return composition;
		}

		public void Draw(Infragistics.Documents.Graphics.IGraphics graphics)
		{
			foreach (Composition composition in _compositions)
			{
				composition.Draw(graphics);
			}
			
			// The number is drawn after all compositions.
			DrawPageNumber( graphics );
		}
		
		private void DrawPageNumber(Infragistics.Documents.Graphics.IGraphics graphics)
		{
			Section.PageNumbering pn = _section.PageNumbering;
			if ( pn == null ) return;
			
			
			// With SkipFirst set, the section's first page (relative index 0) gets no number.
			if ( _relativeIndex == 0 && pn.SkipFirst ) return;
			
			
			graphics.Font	= pn.Style.Font;
			graphics.Brush	= pn.Style.Brush;
			
			// Passing true uses the resolved template, so the text can also show {1} or {2}.
			string number = FormattedNumber(true);
			float x = pn.OffsetX;
			float y = pn.OffsetY;
			
			switch ( pn.Alignment.Horizontal )
			{
				case Alignment.Left:
				{
					// With Flip, even pages (relative index 1, 3, ...) mirror left alignment to
					// the right edge. On a 612-wide page with OffsetX 10 and text width 30, x = 10
					// + 612 - 20 - 30 - 20 = 552, which leaves 30 to the right edge.
					if ( _section.Flip && (_relativeIndex + 1) % 2 == 0 )
						x += _width - 20 - graphics.GetStringWidth(number) - pn.OffsetX * 2;
					else
						x += 20;
					break;
				}
				case Alignment.Center:
				{
					x += (_width - graphics.GetStringWidth(number)) / 2;
					break;
				}
				case Alignment.Right:
				{
					// Flipped right alignment moves the text to the left side: x = OffsetX + 20 -
					// 2*OffsetX, which is 20 - OffsetX.
					if ( _section.Flip && (_relativeIndex + 1) % 2 == 0 )
						x += 20	- pn.OffsetX * 2;
					else
						x += _width - 20 - graphics.GetStringWidth(number);
					break;
				}
			}
			
			switch ( pn.Alignment.Vertical )
			{
				// Top and Middle both leave y at OffsetY; no vertical centering is done.
				case Alignment.Top:		break;
				case Alignment.Middle:	break;
				case Alignment.Bottom:
				{
					// For Bottom, the text's ascent plus descent ends at the page bottom, and then
					// OffsetY is added to that position.
					y += _height - (graphics.FontMetrics.Ascent + graphics.FontMetrics.Descent);
					break;
				}
			}
			

			graphics.DrawString(x, y, number);
		}
		
		public string FormattedNumber()
		{
			return FormattedNumber(false);
		}
		
		/// <summary>
		/// When advanced is true, the section's resolved template is used; otherwise only the page
		/// number is shown, through "{0}". A section with no numbering settings falls back to
		/// decimal with "{0}".
		/// </summary>
		public string FormattedNumber(bool advanced)
		{
			Section.PageNumbering format = _section.PageNumbering;
			if (format != null)
			{
				if (advanced)
				{
					return FormattedNumber(format.Format, format.TemplateResolved);
				}
				else
				{
					return FormattedNumber(format.Format, "{0}");
				}
			}
			else
			{
				return FormattedNumber(PageNumberFormat.Decimal, "{0}");
			}
		}

		public string FormattedNumber(PageNumberFormat format, string template)
		{
			int v0 = _number;
			int v1 = _section.LastPageNumber;
			// v2 comes from the report's last section and gives a report-wide last page number.
			// With template "{0} of {2}", page 3 and last page 10, the Decimal branch gives "3 of
			// 10".
			int v2 = _section.Report.Sections[_section.Report.Sections.Count - 1].LastPageNumber;

			return FormattedNumber(format, template, v0, v1, v2);
		}

		static private string FormattedNumber(PageNumberFormat format, string template, int v0, int v1, int v2)
		{
			string result = "";
			// A null template gives an empty string. A format that none of the cases below matches
			// also returns the empty result.
			if (template == null)
				return string.Empty;
			
			switch ( format )
			{
				// Each case converts all three values the same way, so {1} and {2} match the style
				// of {0}. The Big variants are the Small forms in uppercase.
				case PageNumberFormat.Decimal:
				{
					result = String.Format(template, v0.ToString(), v1.ToString(), v2.ToString());
					break;
				}
				case PageNumberFormat.SmallLetters:
				{
					result = String.Format(template, Utils.Converter.ToLetterNumber(v0), Utils.Converter.ToLetterNumber(v1), Utils.Converter.ToLetterNumber(v2));
					break;
				}
				case PageNumberFormat.BigLetters:
				{
					result = String.Format(template, Utils.Converter.ToLetterNumber(v0).ToUpper(), Utils.Converter.ToLetterNumber(v1).ToUpper(), Utils.Converter.ToLetterNumber(v2).ToUpper());
					break;
				}
				case PageNumberFormat.SmallRoman:
				{
					result = String.Format(template, Utils.Converter.ToRomanNumber(v0), Utils.Converter.ToRomanNumber(v1), Utils.Converter.ToRomanNumber(v2));
					break;
				}
				case PageNumberFormat.BigRoman:
				{
					result = String.Format(template, Utils.Converter.ToRomanNumber(v0).ToUpper(), Utils.Converter.ToRomanNumber(v1).ToUpper(), Utils.Converter.ToRomanNumber(v2).ToUpper());
					break;
				}
			}
			
			return result;
		}
	}
}
