/*
 * Draws text marked up with simple HTML-like tags (b, strong, em, i, u, strike, sub, sup and font
 * color) onto a GDI+ Graphics surface. PaintText cuts the string at each tag into a list of
 * DrawInstruction runs. Each run holds the font, brush, vertical offset and text in effect at that
 * point. A static table maps tag patterns to IProcessMatch handlers, whose Process or
 * ProcessReverse returns a changed clone of the current run. PaintText then wraps the runs at a
 * fixed width, splitting them through CanBreakAt and PleaseBreakAt, measures the line heights,
 * applies the style's rotation and alignment, and draws each line. The table and its handler
 * instances are shared by all calls, so state held in a handler carries from one call to the next.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Render
{
	/// <summary>
	/// Has no instance state; all it uses is the static tag table, so any instance draws the same
	/// way.
	/// </summary>
	[ComVisible(true)]
	public class StringFormatParser
	{
		/// <summary>
		/// Maps a regular-expression pattern for one opening or closing tag to {direction,
		/// handler}, where 1 calls Process and -1 calls ProcessReverse. The patterns allow spaces
		/// inside the brackets and are case-sensitive, so "&lt; b &gt;" is bold but "&lt;B&gt;" is
		/// drawn as literal text.
		/// </summary>
		public static Hashtable keywords;

		/// <summary>
		/// Static, so the table is built on the first PaintText call of any instance and reused
		/// after that.
		/// </summary>
		public static bool keywordsCreated = false;

		private static readonly System.Drawing.Font FONT_DEFAULT = new Font("Times New Roman", 9);

		/// <summary>Paints any formatted text.</summary>
		/// <param name="g">Graphics target.</param>
		/// <param name="s">Text to print.</param>
		/// <param name="style">Style to use for this text.</param>
		/// <param name="layoutRectangle">Area, where this text should be printed.</param>
		public void PaintText(Graphics g, string s, LabelStyle style, Rectangle layoutRectangle)
		{

			if (g == null)
				throw new ArgumentNullException("g");

			if (style == null)
				throw new ArgumentNullException("style");

            
			if (!keywordsCreated)
			{


                

				// One handler per tag kind serves all of its patterns; em, b and strong all go to
				// the same bold handler.
				BoldText			bt = new BoldText();
				ItalicText			it = new ItalicText();
				SubscriptText		sut = new SubscriptText();
				SuperscriptText		supt = new SuperscriptText();
				UnderlineText		ut = new UnderlineText();
				StrikeText			dut = new StrikeText();
				FontText			fot = new FontText();

				keywords = new Hashtable();
				

				keywords["<\\ *em\\ *>"]		= new object[] {1, bt};
				keywords["<\\ */\\ *em\\ *>"]	= new object[] {-1, bt};
				keywords["<\\ *b\\ *>"]			= new object[] {1, bt};
				keywords["<\\ */\\ *b\\ *>"]	= new object[] {-1, bt};
				keywords["<\\ *strong\\ *>"]	= new object[] {1, bt};
				keywords["<\\ */\\ *strong\\ *>"]= new object[] {-1, bt};
				keywords["<\\ *i\\ *>"]			= new object[] {1, it};
				keywords["<\\ */\\ *i\\ *>"]	= new object[] {-1, it};
                keywords["<\\ *sub\\ *>"]		= new object[] {1, sut};
				keywords["<\\ */\\ *sub\\ *>"]	= new object[] {-1, sut};
				keywords["<\\ *sup\\ *>"]		= new object[] {1, supt};
				keywords["<\\ */\\ *sup\\ *>"]	= new object[] {-1, supt};
				keywords["<\\ *strike\\ *>"]	= new object[] {1, dut};
				keywords["<\\ */\\ *strike\\ *>"]= new object[] {-1, dut};
				keywords["<\\ *u\\ *>"]			= new object[] {1, ut};
				keywords["<\\ */\\ *u\\ *>"]	= new object[] {-1, ut};


				// Matches a bare <font> or one with a color attribute, quoted or not;
				// FontText.Process reads the colour itself.
				keywords["<\\ *font(\\ *color\\ *=\\ *\"?\\ *.+?\\ *\"?)?\\ *>"] = new object[] {1, fot};
				keywords["<\\ */\\ *font\\ *>"]		= new object[] {-1, fot};

				keywordsCreated = true;
			}

			// State for the text before any tag: the style's colour and font.
			Brush	B = new SolidBrush(style.FontColor);
			Font	F = style.Font;
			if (F == null)
				F =	FONT_DEFAULT;

			Hashtable specifiedChars = new Hashtable();

			// The lazy .+? ends each tag at the first '>', and the matches do not overlap. Keying
			// them by start index lets the character loop tell when it reaches one.
			Regex r = new Regex("<.+?>");
			MatchCollection k = r.Matches(s);
            


			foreach(System.Text.RegularExpressions.Match m in k)
				foreach (Capture m1 in m.Captures)
					specifiedChars[m1.Index] = m1;

            

			int i = 0;
			char [] value = s.ToCharArray();

			ArrayList drawInstructions = new ArrayList();

			// d is the run being built. It is added to the list when a tag ends the current
			// fragment and then replaced by the handler's clone, so each list entry is a separate
			// object.
			DrawInstruction d = new DrawInstruction();
			d.B = B;
			d.F = F;
			string	lastfragment = "";

			while (i < value.Length)
			{
            
				bool hu = false;
				object[] ai		= null;
				string	tagMatch = "";

				// The tag text is tried against every pattern, in the Hashtable's unspecified key
				// order, stopping at the first hit. If none matches, hu ends false and the '<' is
				// appended as an ordinary character.
				foreach(string keyword in keywords.Keys)
					if (specifiedChars[i] != null && (hu = Regex.Match(((Capture)specifiedChars[i]).Value, keyword).Success))
					{
						ai = (object[])keywords[keyword];

						break;
					}

				if (specifiedChars[i] != null && hu)
				{
					// Skipping the tag's length puts i just after '>'. The text gathered so far
					// becomes a run even when it is empty; for "<b>x</b>" the list holds "", "x"
					// in bold, and "" in plain.
					tagMatch = ((Capture)specifiedChars[i]).Value;

					i+=((Capture)specifiedChars[i]).Length;
					

					d.S = lastfragment;
					lastfragment = "";
					drawInstructions.Add(d);

					if (ai != null && ai.Length > 1)
					{
						int ei			= (int)ai[0];
						IProcessMatch ci	= (IProcessMatch)ai[1];

						if (ei > 0)
							d = ci.Process(d, tagMatch);
						else
							d = ci.ProcessReverse(d, tagMatch);

					}

				}
				else
				{
					lastfragment += value[i];
					i++;
				}

				if (i > value.Length - 1)
					break;
			}

			// The trailing fragment is always added, so an empty string still yields one run with
			// empty text.
			d.S = lastfragment;
			drawInstructions.Add(d);

			float	z = 0.0f;
			float	miny = int.MaxValue;
			float	maxy = int.MinValue; 
			int		startResultingX = layoutRectangle.Left;	
			int		startResultingY = layoutRectangle.Top;
			float	resultingX = 0;
			float	resultingY = 0;
			// Wrap width used for every label, independent of layoutRectangle's size.
			float	dollarWidth = 200;
			float	dollarW = 0;

			// Indexes into drawInstructions where each line starts; the first line starts at 0.
			ArrayList	linebreaks = new ArrayList();
			linebreaks.Add(0);

			i = 0;
			
			for (;i < drawInstructions.Count; i++)
			{
				DrawInstruction		instr		= (DrawInstruction)drawInstructions[i];
				SizeF				measuredText = instr.GetSize(g);

				z += instr.Dy;
				float	buffer = 0;
				if (instr.Dy >= 0)
					buffer = measuredText.Height;

				float	y = z + buffer;

				dollarW += measuredText.Width;
                
				// dx is the room left for this run. With 150 already on the line and a run 80
				// wide, dollarW is 230 and the excess is 30, so dx = 80 - 30 = 50. A word break is
				// tried first, then a character break.
				if (dollarW > dollarWidth)
				{
					float dx = dollarW - dollarWidth;
					dx = measuredText.Width - dx;
					DrawInstruction	newDrawInstruction = null;
                    

					if (instr.CanBreakAt(dx, StringTrimming.Word))
					{
						newDrawInstruction = instr.PleaseBreakAt(dx, StringTrimming.Word, g);
                        
					}
					else
						if (instr.CanBreakAt(dx, StringTrimming.Character))
						{
							newDrawInstruction = instr.PleaseBreakAt(dx, StringTrimming.Character, g);
                            
						}

					if (newDrawInstruction != null)
					{
						// The tail goes directly after its head and opens a new line.
						if (i + 1 == drawInstructions.Count)
							drawInstructions.Add(newDrawInstruction);
						else
							drawInstructions.Insert(i+1, newDrawInstruction);

						linebreaks.Add(i+1);

                       
						// Stepping back makes the loop measure the shortened head again, with
						// dollarW set below so the head does not count toward the new line.
						i--;

					}

					// If no split happened, the overflowing run stays on its line, no break is
					// recorded, and the count restarts at 0 for the next run.
					dollarW = 0;
					if (newDrawInstruction != null)
						dollarW = -instr.GetSize(g).Width;
				}


			}

			int instructionStart = 0;
			int instructionEnd = drawInstructions.Count;

			// Adds up the total height from each line's vertical spread of run bottoms. A run's
			// bottom is the summed Dy plus its height, or just the summed Dy when its Dy is
			// negative. miny and maxy are set once, above, so each line adds the spread of all
			// runs seen so far; one line of plain runs adds 0.
			for (int j = 0; j < linebreaks.Count; j++)
			{
				instructionStart = (int)linebreaks[j];
				if (j	+1 < linebreaks.Count)
					instructionEnd = (int)linebreaks[j+1];
				else
					instructionEnd = drawInstructions.Count;

				


				float	eachy = 0;

				z = 0;

				for (i = instructionStart; i < instructionEnd; i++)
				{
					DrawInstruction		instr		= (DrawInstruction)drawInstructions[i];
					SizeF				measuredText = g.MeasureString(instr.S, instr.F);

					resultingX	+=	measuredText.Width;
					z += instr.Dy;
					float	buffer = 0;
					if (instr.Dy >= 0)
						buffer = measuredText.Height;

					eachy = z + buffer;
                   

					if (eachy > maxy)
						maxy = eachy;
					if (eachy < miny)
						miny = eachy;
				}

				resultingY += maxy - miny;
                
			}

			// The summed widths are replaced by the fixed wrap width, so horizontal alignment
			// treats every text as 200 units wide.
			resultingX = dollarWidth;


			bool	isvertical = false;

            // Each rotation sits between translations that move the layout rectangle's top-left
            // corner to the origin and back, so the text turns about that corner. Only
            // VerticalRightFacing sets isvertical. Custom negates RotationAngle.
            switch (style.Orientation)
            { 
                case TextOrientation.VerticalLeftFacing:
					g.TranslateTransform(-startResultingX, -startResultingY, MatrixOrder.Append);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.RotateTransform(-90.0f, MatrixOrder.Append);
					g.TranslateTransform(startResultingX, startResultingY, MatrixOrder.Append);
					break;
				case TextOrientation.VerticalRightFacing:
					g.TranslateTransform(-startResultingX, -startResultingY, MatrixOrder.Append);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.RotateTransform(90.0f, MatrixOrder.Append);
					g.TranslateTransform(startResultingX, startResultingY, MatrixOrder.Append);
					isvertical = true;
					break;
				case TextOrientation.Horizontal:
                    break;
				case TextOrientation.Custom:
					g.TranslateTransform(-startResultingX, -startResultingY, MatrixOrder.Append);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.RotateTransform((float)-style.RotationAngle, MatrixOrder.Append);
					g.TranslateTransform(startResultingX, startResultingY, MatrixOrder.Append);
					break;
            }

			// The cast binds before the division, so resultingY is truncated and then halved with
			// integer division.
			startResultingY	+= (int)resultingY/2;


			// The alignment's integer value is read as a StringAlignment (Near 0, Center 1, Far
			// 2). For right-facing text, 2 - value swaps Near and Far and leaves Center alone.
			int scaled = (int)style.HorizontalAlign;

			if (isvertical)
				scaled = 2-scaled;

			StringAlignment	h = (StringAlignment)scaled;
            // Center shifts the start left by 100 and Far by 200, based on the fixed width.
            switch (h)
            { 
                case StringAlignment.Near:
					break;
                case StringAlignment.Center:
					startResultingX -= (int)resultingX/2;
                    break;
                case StringAlignment.Far:
					startResultingX -= (int)resultingX;
                    break;
            }

			h = style.VerticalAlign;

            // With the half height added above, the start y becomes top - h/2 for Near, top for
            // Center and top + h/2 for Far. With h = 18 and top = 40 these are 31, 40 and 49.
            switch (h)
            { 
                case StringAlignment.Near:
					startResultingY -= (int)resultingY;
                    break;
                case StringAlignment.Center:
					startResultingY -= (int)resultingY/2;
                    break;
                case StringAlignment.Far:
					break;
            }




			// Lines sit a fixed 30 units apart, not at measured heights. Within a line, Dx and Dy
			// add up, so a subscript run's +5 stays in effect until its closing run applies -5.
			for (int a = 0; a < linebreaks.Count; a++)
			{
				instructionStart = (int)linebreaks[a];
				if (a+1 < linebreaks.Count)
					instructionEnd = (int)linebreaks[a+1];
				else
					instructionEnd = drawInstructions.Count;

				int		localStart = startResultingX;
				int		localY = startResultingY + a*30;

				for (i = instructionStart; i < instructionEnd; i++)
				{
					DrawInstruction d1 =(DrawInstruction)drawInstructions[i];

					localStart += d1.Dx;
					localY += d1.Dy;

					// Empty runs, such as those left between adjacent tags, are skipped. x
					// advances by the truncated width of each drawn run.
					if (d1.S != null && d1.S.Length > 0)
					{
						g.DrawString(d1.S, d1.F,d1.B,localStart, localY);

						SizeF			measuredText = g.MeasureString(d1.S, d1.F);
						localStart	+=	(int)measuredText.Width;
					}
				}
			}

			// Sets the transform to identity, dropping any transform the caller had set along with
			// the rotation; the SmoothingMode stays as changed.
			g.ResetTransform();
		}

	}


	/// @exclude
	/// <summary>
	/// Summary description for FontText.
	/// </summary>
	[ComVisible(true)]
	public class FontText : IProcessMatch
	{
		/// <summary>
		/// Brush in effect when the latest opening font tag was processed. The instance is shared
		/// through the static table, so after nested tags the outer close restores the brush that
		/// was current when the inner tag opened. The value also persists across PaintText calls,
		/// and while it is null a close tag keeps the current brush.
		/// </summary>
		Brush	b;

		public DrawInstruction Process(DrawInstruction d, string match)
		{
			string colorcode = "black";
			Color		c = Color.Black;
			int			rgb;
			// A "0x" value is read as an opaque hex RGB colour, any other value goes to
			// Color.FromName, and a name it does not know keeps black. With no color attribute,
			// the name "black" is used.
			if (Regex.Match(match, "color=\"?(.+?)\"?").Success)
				colorcode = Regex.Match(match, "color=\"?(\\w+)\"?").Groups[1].Value;

			// For example, color=0xFF0000 parses to 16711680 and draws opaque red. The attribute
			// must be written with no spaces around '='; otherwise black is used even though the
			// tag pattern accepted it.
			if (colorcode.IndexOf("0x") == 0 && int.TryParse(colorcode.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out rgb))	// if is the hex color
				c	= Color.FromArgb(255, Color.FromArgb(rgb));
			else if (Color.FromName(colorcode).IsKnownColor)
				c	= Color.FromName(colorcode);

			DrawInstruction d1 = (DrawInstruction)d.Clone();

			System.Drawing.FontStyle f = d.F.Style;

			b = d1.B;

			d1.B =  new SolidBrush(c);


			// Dy adds up when runs are drawn, so a copied sub- or superscript offset would shift
			// the text a second time.
			d1.Dy = 0;
			return d1;
			
		}

		
		public DrawInstruction ProcessReverse(DrawInstruction d, string match)
		{
			DrawInstruction d1 = (DrawInstruction)d.Clone();

			System.Drawing.FontStyle f = d.F.Style;

			if (b != null)
				d1.B = b;
			
			

			d1.Dy = 0;
			return d1;
		}

		
	}



	/// @exclude
	/// <summary>
	/// Summary description for BoldText.
	/// </summary>
	[ComVisible(true)]
	public class BoldText : IProcessMatch
	{
		/// <summary>
		/// Adds Bold and keeps the family and size; Dy is cleared for the same reason as in
		/// FontText.
		/// </summary>
		public DrawInstruction Process(DrawInstruction d, string match)
		{
			DrawInstruction d1 = (DrawInstruction)d.Clone();

			FontStyle f = d.F.Style;

			
			
			d1.Dy = 0;
			d1.F = new System.Drawing.Font(d.F, f | FontStyle.Bold);
			return d1;
		}

		
		/// <summary>
		/// Masks out Bold and keeps the other three styles, so a close tag removes bold even when
		/// the style's own font was bold.
		/// </summary>
		public DrawInstruction ProcessReverse(DrawInstruction d, string match)
		{
			DrawInstruction d1 = (DrawInstruction)d.Clone();
			FontStyle f = d.F.Style;

			
			d1.Dy = 0;
			d1.F = new System.Drawing.Font(d.F, f & (FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout));
			return d1;
		}

	}


	/// @exclude
	/// <summary>
	/// Summary description for StrikeText.
	/// </summary>
	[ComVisible(true)]
	public class StrikeText : IProcessMatch
	{
		/// <summary>
		/// Same pattern as BoldText, for Strikeout.
		/// </summary>
		public DrawInstruction Process(DrawInstruction d, string match)
		{
			DrawInstruction d1 = (DrawInstruction)d.Clone();

			FontStyle f = d.F.Style;

			
			
			d1.Dy = 0;
			d1.F = new System.Drawing.Font(d.F, f | FontStyle.Strikeout);
			return d1;
		}

		
		public DrawInstruction ProcessReverse(DrawInstruction d, string match)
		{
			DrawInstruction d1 = (DrawInstruction)d.Clone();
			FontStyle f = d.F.Style;

			
			d1.Dy = 0;
			d1.F = new System.Drawing.Font(d.F, f & (FontStyle.Bold | FontStyle.Italic | FontStyle.Underline));
			return d1;
		}

	}

	/// @exclude
	/// <summary>
	/// Summary description for UnderlineText.
	/// </summary>
	[ComVisible(true)]
	public class UnderlineText : IProcessMatch
	{
		/// <summary>
		/// Same pattern as BoldText, for Underline.
		/// </summary>
		public DrawInstruction Process(DrawInstruction d, string match)
		{
			DrawInstruction d1 = (DrawInstruction)d.Clone();

			FontStyle f = d.F.Style;

			
			
			d1.Dy = 0;
			d1.F = new System.Drawing.Font(d.F, f | FontStyle.Underline);
			return d1;
		}

		
		public DrawInstruction ProcessReverse(DrawInstruction d, string match)
		{
			DrawInstruction d1 = (DrawInstruction)d.Clone();
			FontStyle f = d.F.Style;

			
			d1.Dy = 0;
			d1.F = new System.Drawing.Font(d.F, f & (FontStyle.Bold | FontStyle.Italic | FontStyle.Strikeout));
			return d1;
		}
	}

	/// @exclude
	/// <summary>
	/// Summary description for ItalicText.
	/// </summary>
	[ComVisible(true)]
	public class ItalicText : IProcessMatch
	{
		/// <summary>
		/// Same pattern as BoldText, for Italic.
		/// </summary>
		public DrawInstruction Process(DrawInstruction d, string match)
		{
			DrawInstruction d1 = (DrawInstruction)d.Clone();

			FontStyle f = d.F.Style;

			
			
			d1.Dy = 0;
			d1.F = new System.Drawing.Font(d.F, f | FontStyle.Italic);
			return d1;
		}

		
		public DrawInstruction ProcessReverse(DrawInstruction d, string match)
		{
			DrawInstruction d1 = (DrawInstruction)d.Clone();
			FontStyle f = d.F.Style;

			
			d1.Dy = 0;
			d1.F = new System.Drawing.Font(d.F, f & (FontStyle.Bold | FontStyle.Underline | FontStyle.Strikeout));
			return d1;
		}
	}

	/// @exclude
	/// <summary>
	/// Summary description for SubscriptText
	/// </summary>
	[ComVisible(true)]
	public class SubscriptText : IProcessMatch
	{
		/// <summary>
		/// Moves the following text down 5 units and makes the font one size smaller.
		/// </summary>
		public DrawInstruction Process(DrawInstruction d, string match)
		{
			DrawInstruction d1 = (DrawInstruction)d.Clone();
			d1.Dy = (int)5;
			
			d1.F = new System.Drawing.Font(d.F.FontFamily, d.F.Size-1, d.F.Style);
			return d1;
		}


		/// <summary>
		/// Undoes the shift with -5 and grows the font by one. The change is relative, so a close
		/// tag without an open one raises and enlarges the text.
		/// </summary>
		public DrawInstruction ProcessReverse(DrawInstruction d, string match)
		{
			DrawInstruction d1 = (DrawInstruction)d.Clone();
			d1.Dy = -5;
			d1.F = new System.Drawing.Font(d.F.FontFamily, d.F.Size+1, d.F.Style);
			return d1;
		}


	}

	/// @exclude
	/// <summary>
	/// Summary description for SuperscriptText
	/// </summary>
	[ComVisible(true)]
	public class SuperscriptText : IProcessMatch
	{
		/// <summary>
		/// Mirror of SubscriptText: raises by 5 on open and lowers by 5 on close.
		/// </summary>
		public DrawInstruction Process(DrawInstruction d, string match)
		{
			DrawInstruction d1 = (DrawInstruction)d.Clone();
			d1.Dy = -5;
			
			d1.F = new System.Drawing.Font(d.F.FontFamily, d.F.Size-1, d.F.Style);
			return d1;
		}


		public DrawInstruction ProcessReverse(DrawInstruction d, string match)
		{
			DrawInstruction d1 = (DrawInstruction)d.Clone();
			d1.Dy = 5;
			d1.F = new System.Drawing.Font(d.F.FontFamily, d.F.Size+1, d.F.Style);
			return d1;
		}


	}

	/// @exclude
	/// <summary>
	/// Summary description for DrawInstruction.
	/// </summary>
	[ComVisible(true)]
	public class DrawInstruction : ICloneable
	{
		private	Font	_F; // Font
		private	Brush	_B; // Brush
		private int	_Dx; // Delta x
		/// <summary>
		/// Offset relative to the previous run on the same line when drawn, not an absolute
		/// position.
		/// </summary>
		private int	_Dy; // Delta y
		private	string	_S; // String

		/// <summary>
		/// Copies the field values; the Font and Brush objects are shared with the copy, not
		/// duplicated.
		/// </summary>
		public object Clone()
		{
			DrawInstruction d = new DrawInstruction();

			d.F		= this.F;
			d.B		= this.B;
			d.Dx	= this.Dx;
			d.Dy	= this.Dy;
			d.S		= this.S;

			return d;
		}

		public Font F
		{
			get { return _F;}
			set { _F = value;}
		}

		public string S
		{
			get { return _S;}
			set { _S = value;}
		}

		public Brush B
		{
			get { return _B;}
			set { _B = value;}
		}

		public int Dx
		{
			get { return _Dx;}
			set { _Dx = value;}
		}

		public int Dy
		{
			get { return _Dy;}
			set { _Dy = value;}
		}

		public SizeF GetSize(Graphics g)
		{
			return g.MeasureString(S, F);
		}

		/// <summary>
		/// A word break falls just before the last of these characters passed, so that character
		/// starts the next run.
		/// </summary>
		char [] cutChars = new char[]{' ','.',',',';',':','-'};

		/// <summary>
		/// Only checks preconditions, not whether the text reaches at, so PleaseBreakAt may still
		/// return null. A word break needs a space somewhere in the text; a character break needs
		/// only two characters.
		/// </summary>
		public bool CanBreakAt(float at, StringTrimming trimType)
		{
            

			if (S == null)
				return false;

			if (S.Length < 2)
				return false;

			if (S.IndexOf(" ") == -1)
			{
				if (trimType == StringTrimming.EllipsisWord || trimType == StringTrimming.Word)
					return false;    
			}

			if (at < 0)
				return false;

			return true;    

		}

		/// <summary>
		/// Shortens this run in place to the head and returns a clone holding the rest. Returns
		/// null when no prefix reaches at before the text ends.
		/// </summary>
		public DrawInstruction PleaseBreakAt(float at, StringTrimming trimType, Graphics g)
		{
			DrawInstruction		newOne = null;

			float	z = 0;
			string	ch = "";

			int		l = 0;
			
			switch (trimType)
			{
				case StringTrimming.EllipsisCharacter:
				case StringTrimming.Character:
					l = 0;
					char [] ch2 = S.ToCharArray();
					for(int o = 0; o < ch2.Length;o++)
					{
						char ch1 = ch2[o];
						// The character that first brings the width to at or beyond stays in the
						// head. Taking each character as 10 wide with at = 50, five characters
						// reach 50, so "abcdef" splits into "abcde" and "f".
						if (z < at)
						{
							ch += ch1;
							l++;

							SizeF measuredText = g.MeasureString(ch, F);
							z = measuredText.Width;
						}
						else
						{
							ch = S.Substring(0, l);
							newOne = (DrawInstruction)this.Clone();
							newOne.S = S.Substring(l);
							this.S = ch;
							break;
						}
					}
					break;
				case StringTrimming.EllipsisWord:
				case StringTrimming.Word:
                    
					int		m = 0;
					l = 0;

					char [] v2 = S.ToCharArray();
					for(int o = 0; o < v2.Length;o++)
					{
						char v1 = v2[o];

						// m takes l before the current character is counted, which is the index of
						// the last cut character seen. So "one two three", split while in "three",
						// gives "one two" and " three". If no cut character was passed, m is 0 and
						// the head is empty.
						for (int i = 0; i < cutChars.Length; i++)
							if (cutChars[i] == v1)
								m = l;

						if (z < at)
						{
							l++;
							ch += v1;
                        
							SizeF measuredText = g.MeasureString(ch, F);
							z = measuredText.Width;
						}
						else
						{
							ch = S.Substring(0, m);
							newOne = (DrawInstruction)this.Clone();
							newOne.S = S.Substring(m);
							this.S = ch;
							break;
						}
					}

					break;
			}
        

			return newOne;
		}

	}
}
