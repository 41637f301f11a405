namespace Infragistics.Documents.Report
{
	using System;
	using System.IO;
	using System.Diagnostics;
	using System.Collections;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using System.Security;
	using System.Security.Permissions;

	using Infragistics.Shared;
	using Infragistics.Documents;
	using Infragistics.Documents.Graphics;
	using Infragistics.Documents.Utils;
	using Infragistics.Documents.Report.Projection;
	using Infragistics.Documents.Report.Projection.Canvas;



	/// <summary>
	/// Records drawing calls as a byte stream instead of drawing them. Fonts, brushes, pens and
	/// images go into the report's shared tables and only their table index enters the stream, so
	/// the report outlives this stream as the owner of those objects.
	/// </summary>
	internal class Canvas : DecoratedBlock, ICanvas, IGraphics
	{
		#region Inner

		/// <summary>
		/// Opcode bytes that start each record in the stream. The reader needs each value to keep
		/// its meaning, so renumbering or reusing a value breaks streams that were already
		/// recorded.
		/// </summary>
		public static class Functions
		{
			public const byte Font = 1;
			public const byte ResetFont = 2;
			public const byte Brush = 3;
			public const byte ResetBrush = 4;
			public const byte Pen = 5;
			public const byte ResetPen = 6;
			public const byte TextPosition = 7;
			public const byte CharSpacing = 8;
			public const byte AlternateFill = 9;
			public const byte SaveClip = 10;
			public const byte RestoreClip = 11;
			public const byte SaveState = 12;
			public const byte RestoreState = 13;
			public const byte Transform = 14;
			public const byte StartHyperlink = 15;
			public const byte StartHyperlink2 = 16;
			public const byte PauseHyperlink = 17;
			public const byte ResumeHyperlink = 18;
			public const byte EndHyperlink = 19;
			public const byte HyperlinkArea = 20;
			public const byte DrawString = 21;
			public const byte DrawSpacing = 22;
			public const byte DrawRectangle = 23;
			public const byte DrawRoundRect = 24;
			public const byte DrawLine = 25;
			public const byte DrawLines = 26;
			public const byte DrawPolygon = 27;
			public const byte DrawEllipse = 28;
			public const byte DrawArc = 29;
			public const byte DrawPie = 30;
			public const byte DrawChord = 31;
			public const byte DrawCurve = 32;
			public const byte DrawClosedCurve = 33;
			public const byte DrawBezier = 34;
			public const byte DrawBeziers = 35;
			public const byte StartShape = 36;
			public const byte MoveTo = 37;
			public const byte LineTo = 38;
			public const byte CurveTo = 39;
			public const byte ClosePath = 40;
			public const byte EndShape = 41;
			public const byte DrawImage = 42;
		}



		public class Writer
		{
			// data
			private System.IO.Stream _stream;

			// construction
			public Writer( System.IO.Stream stream )
			{
				_stream = stream;
			}

			public void Write( byte b )
			{
				_stream.WriteByte( b );
			}

			/// <summary>
			/// Writes big-endian, high byte first. For example 0x01020304 becomes 01 02 03 04.
			/// ReadInt expects this same order.
			/// </summary>
			public void Write( int value )
			{
				byte b1;
				byte b2;
				byte b3;
				byte b4;

				b1 = (byte)(value >> 24);
				b2 = (byte)(value >> 16);
				b3 = (byte)(value >> 8);
				b4 = (byte)value;

				_stream.WriteByte( b1 );
				_stream.WriteByte( b2 );
				_stream.WriteByte( b3 );
				_stream.WriteByte( b4 );
			}
			
			/// <summary>
			/// The float is written in the machine's BitConverter byte order, which is not the
			/// big-endian order used for ints. ReadFloat reverses this only on a machine with the
			/// same endianness.
			/// </summary>
			public void Write( float value )
			{
				byte[] bytes;
				
				bytes = BitConverter.GetBytes( value );
				
				_stream.WriteByte( bytes[ 0 ] );
				_stream.WriteByte( bytes[ 1 ] );
				_stream.WriteByte( bytes[ 2 ] );
				_stream.WriteByte( bytes[ 3 ] );
			}

			public void Write( bool value )
			{
				if ( value )
				{
					_stream.WriteByte( (byte) 1 );
				}
				else
				{
					_stream.WriteByte( (byte) 0 );
				}
			}

			/// <summary>
			/// Writes four bytes in the order A, R, G, B. ReadColor reads them back in the same
			/// order.
			/// </summary>
			public void Write( Color color )
			{
				_stream.WriteByte( color.A );
				_stream.WriteByte( color.R );
				_stream.WriteByte( color.G );
				_stream.WriteByte( color.B );
			}

			public void Write( Matrix matrix )
			{
				Write( matrix.M11 );
				Write( matrix.M12 );
				Write( matrix.M21 );
				Write( matrix.M22 );
				Write( matrix.OffsetX );
				Write( matrix.OffsetY );
			}

			/// <summary>
			/// Writes the length as a four-byte count of chars, then each char as two bytes, high
			/// byte first. "Hi" takes 4 + 2*2 = 8 bytes. A null text throws when its Length is
			/// read.
			/// </summary>
			public void Write( string text )
			{
				Write( text.Length );

				string data;
				int i;
				int n;

				// short value == 2 bytes
				data = text;
				n = data.Length;

				for ( i = 0; i < n; i++ )
				{
					char ch;
					byte b1;
					byte b2;

					ch = data[ i ];
					b1 = (byte) (ch >> 8);
					b2 = (byte) (ch >> 0);

					Write( b1 );
					Write( b2 );
				}
			}

			/// <summary>
			/// Writes the count, then X and Y for each point. Point.X and Point.Y resolve to the
			/// float overload, so each point takes 8 bytes. ReadPoints mirrors this layout.
			/// </summary>
			public void Write( Point[] points )
			{
				Write( points.Length );

				Point point;
				Point[] data;
				int i;
				int n;

				data = points;
				n = data.Length;

				for ( i = 0; i < n; i++ )
				{
					point = data[ i ];

					Write( point.X );
					Write( point.Y );
				}
			}
		}



		public class Reader
		{
			// data
			private System.IO.Stream _stream;

			// construction
			public Reader( System.IO.Stream stream )
			{
				_stream = stream;
			}

			// access
			public System.IO.Stream Stream
			{
				get { return _stream; }
			}

			/// <summary>
			/// Any nonzero byte reads as true. At end of stream ReadByte returns -1, which is also
			/// nonzero, so it reads as true as well.
			/// </summary>
			public bool ReadBoolean()
			{
				int i;

				i = _stream.ReadByte();

				if ( i != 0 )
				{
					return true;
				}

				return false;
			}

			public int ReadByte()
			{
				return _stream.ReadByte();
			}
			
			public Color ReadColor()
			{
				byte a;
				byte r;
				byte g;
				byte b;

				a = (byte) _stream.ReadByte();
				r = (byte) _stream.ReadByte();
				g = (byte) _stream.ReadByte();
				b = (byte) _stream.ReadByte();

				return new Color( a, r, g, b );
			}
			
			public float ReadFloat()
			{
				byte[] bytes;
				float f;

				bytes = new byte[ 4 ];

				bytes[ 0 ] = (byte) _stream.ReadByte();
				bytes[ 1 ] = (byte) _stream.ReadByte();
				bytes[ 2 ] = (byte) _stream.ReadByte();
				bytes[ 3 ] = (byte) _stream.ReadByte();

				f = BitConverter.ToSingle( bytes, 0 );

				return f;
			}

			/// <summary>
			/// Reassembles the big-endian int written by Writer.Write(int). At end of stream each
			/// ReadByte returns -1, and the OR makes the result -1.
			/// </summary>
			public int ReadInt()
			{
				int b1;
				int b2;
				int b3;
				int b4;

				b1 = _stream.ReadByte();
				b2 = _stream.ReadByte();
				b3 = _stream.ReadByte();
				b4 = _stream.ReadByte();

				b1 <<= 24;
				b2 <<= 16;
				b3 <<= 8;

				return (b1 | b2 | b3 | b4);
			}

			/// <summary>
			/// The count is read straight from the stream and used to size the array, so the stream
			/// must have been written by Writer.Write(Point[]).
			/// </summary>
			public Point[] ReadPoints()
			{
				int i = 0;
				int n;
				float x;
				float y;
				Point[] points;

				n = ReadInt();
				points = new Point[ n ];

				for ( i = 0; i < n; i++ )
				{
					x = ReadFloat();
					y = ReadFloat();

					points[ i ] = new Point( x, y );
				}

				return points;
			}

			/// <summary>
			/// Each char is rebuilt from two bytes, high byte first, which matches
			/// Writer.Write(string).
			/// </summary>
			public string ReadString()
			{
				int i = 0;
				int n;
				int b1;
				int b2;
				CharBuffer buffer;
				

				n = ReadInt();

				buffer = new CharBuffer();

				for ( i = 0; i < n; i++ )
				{
					b1 = _stream.ReadByte();
					b2 = _stream.ReadByte();

					buffer.Add( (char) ((b1 << 8) | b2) );
				}

				return buffer.ToString();
			}
		}

		/// <summary>
		/// Snapshot taken by SaveState and SaveClip and restored by RestoreState and RestoreClip.
		/// The stack is shared, so one kind of save can be undone by the other kind of restore.
		/// </summary>
		class State
		{
			private Font _font;
			private Brush _brush;
			private Pen _pen;
			private Matrix _matrix;
			private float _charSpacing;
			private bool _alternateFill;

			public bool AlternateFill
			{
				get { return _alternateFill; }
				set { _alternateFill = value; }
			}

			public Brush Brush
			{
				get { return _brush; }
				set { _brush = value; }
			}

			public float CharSpacing
			{
				get { return _charSpacing; }
				set { _charSpacing = value; }
			}

			public Font Font
			{
				get { return _font; }
				set { _font = value; }
			}

			public Matrix Matrix
			{
				get { return _matrix; }
				set { _matrix = value; }
			}

			public Pen Pen
			{
				get { return _pen; }
				set { _pen = value; }
			}
		}

		#endregion // Inner


		// data
		private MemoryStream _stream;

		private Writer _writer;

		private Matrix _matrix;

		private Stack<State> _states;

		private TTF.Font _ttFont;

		private Font _font;

		private Brush _brush;

		private Pen _pen;

		private float _fontSize;
		private float _fontAscent;
		private float _fontDescent;
		private float _fontHeight;
		private float _boldFactor;

		private bool _hyperlinkStarted;

		private bool _hyperlinkPaused;

		private float _posX;
		private float _posY;

		private float _charSpacing;

		private bool _alternateFill;
		
		private object parent;

		// construction
		public Canvas( Report report ) : base( report )
		{
			_stream = new MemoryStream();

			_writer = new Writer( _stream );

			_matrix = new Matrix();
			_states = new Stack<State>();
			
			// Starts as true without writing an opcode. The reader must assume the same starting
			// value, or the first AlternateFill change will be read wrongly.
			_alternateFill = true;
		}

		// access
		public bool AlternateFill
		{
			get { return _alternateFill; }
			set
			{
				// An opcode is recorded only when the value actually changes, so setting the same
				// value twice adds nothing to the stream.
				if ( _alternateFill != value )
				{
					_alternateFill = value;

					_writer.Write( Functions.AlternateFill );
					_writer.Write( _alternateFill );
				}
			}
		}

		public Brush Brush
		{
			get { return _brush; }
			set
			{
				// Compares references, not Equals, so the same brush set twice writes nothing. The
				// dictionary lookup below may still match a different instance that counts as
				// equal.
				if ( (object) _brush != (object) value )
				{
					_brush = value;

					if ( _brush != null )
					{
						if ( _report.BrushIndexes.ContainsKey( _brush ) )
						{
							_writer.Write( Functions.Brush );
							_writer.Write( _report.BrushIndexes[ _brush ] );
						}
						else
						{
							int index;

							// A new brush gets the next index, equal to the current count. Brushes
							// and BrushIndexes must grow together so that Brushes[index] stays
							// this brush.
							index = _report.BrushIndexes.Count;
							_report.BrushIndexes.Add( _brush, index );
							_report.Brushes.Add( _brush );

							_writer.Write( Functions.Brush );
							_writer.Write( index );
						}
					}
					else
					{
						// Null writes ResetBrush with no operand, so the reader falls back to its
						// default brush.
						_writer.Write( Functions.ResetBrush );
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the character spacing.
		/// </summary>
		public float CharSpacing
		{
			get { return _charSpacing; }
			set
			{
				if ( _charSpacing != value )
				{
					_charSpacing = value;

					_writer.Write( Functions.CharSpacing );
					_writer.Write( _charSpacing );
				}
			}
		}

		public Font Font
		{
			get { return _font; }
			set
			{
				if ( (object) _font != (object) value )
				{
					_font = value;

					if ( _font != null )
					{
						if ( _report.FontIndexes.ContainsKey( _font ) )
						{
							_writer.Write( Functions.Font );
							_writer.Write( _report.FontIndexes[ _font ] );
						}
						else
						{
							int index;

							// Same index scheme as brushes: the next index equals the current
							// count, and Fonts is kept in step with FontIndexes.
							index = _report.FontIndexes.Count;

							_report.FontIndexes.Add( _font, index );
							_report.Fonts.Add( _font );

							_writer.Write( Functions.Font );
							_writer.Write( index );
						}

						// Parsed TrueType data is cached per report by name and style, so each
						// face is parsed only once however many sizes of it are used.
						TTF.FontHashKey key;

						key = new TTF.FontHashKey( _font.Name, _font.Style );

						if ( _report.TTFonts.ContainsKey( key ) )
						{
							_ttFont = _report.TTFonts[ key ];
						}
						else
						{
							_ttFont = new TTF.Font( _font.ToStream() );
							_report.TTFonts.Add( key, _ttFont );
						}

						_fontSize = _font.Size;
						// The TTF metrics are multiplied by the font size here, which makes
						// FontMetrics already in drawing units.
						_fontAscent = _fontSize * _ttFont.Ascent;
						_fontDescent = _fontSize * _ttFont.Descent;
						_fontHeight = _fontSize * _ttFont.Height;

						bool fBold;
						bool ftBold;

						fBold = ((_font.Style & FontStyle.Bold) == FontStyle.Bold);
						ftBold = ((_ttFont.Style & FontStyle.Bold) == FontStyle.Bold);

						// When bold is requested but the face is not bold, glyph widths are
						// widened by 15 percent to allow for the synthetic bold. For example, a
						// 500 glyph at size 10 measures 5.75 instead of 5.
						if ( fBold && !ftBold )
						{
							_boldFactor = 1.15f;
						}
						else
						{
							_boldFactor = 1.0f;
						}
					}
					else
					{
						_writer.Write( Functions.ResetFont );
						// The size and metrics fields keep the previous font's values.
						// GetCharWidth checks _ttFont, so text measures as zero width until a new
						// font is set.
						_ttFont = null;
					}
				}
			}
		}

		public FontMetrics FontMetrics
		{
			get { return new FontMetrics( _fontAscent, _fontDescent, _fontHeight ); }
		}

		public bool HyperlinkStarted
		{
			get { return _hyperlinkStarted; }
		}

		public bool HyperlinkPaused
		{
			get { return _hyperlinkPaused; }
		}

		public object Parent
		{
			get { return parent; }
		}

		public Pen Pen
		{
			get { return _pen; }
			set
			{
				if ( (object) _pen != (object) value )
				{
					_pen = value;

					if ( _pen != null )
					{
						if ( _report.PenIndexes.ContainsKey( _pen ) )
						{
							_writer.Write( Functions.Pen );
							_writer.Write( _report.PenIndexes[ _pen ] );
						}
						else
						{
							int index;

							index = _report.PenIndexes.Count;
							_report.PenIndexes.Add( _pen, index );
							_report.Pens.Add( _pen );

							_writer.Write( Functions.Pen );
							_writer.Write( index );
						}
					}
					else
					{
						_writer.Write( Functions.ResetPen );
					}
				}
			}
		}

		public MemoryStream Stream
		{
			get { return _stream; }
		}

		/// <summary>
		/// Gets or sets the text position.
		/// </summary>
		public Point TextPosition
		{
			get { return new Point( _posX, _posY ); } 
			set	
			{
				// Point is a reference type here, so a null value is rejected before anything is
				// written.
				if ( value == null )
				{
					throw new ArgumentNullException();
				}

				_writer.Write( Functions.TextPosition );
				_writer.Write( value.X );
				_writer.Write( value.Y );

				// The position is recorded into the stream unconditionally, but the local copy
				// only moves when the change exceeds 0.01 in either axis. See SetTextPosition.
				SetTextPosition( value.X, value.Y );
			}
		}

		public Matrix Transformation
		{
			// Returns a clone so callers cannot change the canvas matrix.
			get { return _matrix.Clone(); }
		}

		/// <summary>
		/// Goes through the Font, Brush and Pen setters, so a restored value that differs from the
		/// current one writes a fresh opcode to the stream. The matrix, spacing and fill are
		/// assigned directly and write nothing. The reader is expected to restore these itself from
		/// the RestoreState or RestoreClip opcode.
		/// </summary>
		private void PopState()
		{
			State state;

			state = _states.Pop();

			Font = state.Font;
			Brush = state.Brush;
			Pen = state.Pen;
			_matrix = state.Matrix;
			_charSpacing = state.CharSpacing;
			_alternateFill = state.AlternateFill;
		}

		private void PushState()
		{
			State state;

			state = new State();
			state.Font = _font;
			state.Brush = _brush;
			state.Pen = _pen;
			// The matrix is cloned because Transform changes _matrix in place.
			state.Matrix = _matrix.Clone();
			state.CharSpacing = _charSpacing;
			state.AlternateFill = _alternateFill;

			_states.Push( state );
		}

		/// <summary>
		/// Ignores changes of at most one hundredth of a unit in both axes. Coordinates are
		/// truncated to hundredths first: moving from 10.004 to 10.012 gives 1000 and 1001, a
		/// difference of 1, so the position is kept.
		/// </summary>
		private void SetTextPosition( float x, float y )
		{
			int cx1;
			int cx2;
			int cy1;
			int cy2;

			cx1 = (int) (_posX * 100.0f);
			cx2 = (int) (x * 100.0f);
			cy1 = (int) (_posY * 100.0f);
			cy2 = (int) (y * 100.0f);

			if ( (Math.Abs( cx1 - cx2 ) > 1) ||
				(Math.Abs( cy1 - cy2 ) > 1) )
			{
				_posX = x;
				_posY = y;
			}
		}

		public void AddHyperlinkArea( float x, float y, float width, float height )
		{
			_writer.Write( Functions.HyperlinkArea );
			_writer.Write( x );
			_writer.Write( y );
			_writer.Write( width );
			_writer.Write( height );
		}

		/// <summary>
		/// Sets a clipping path using arc.
		/// </summary>
		public void ClipArc( float x, float y, float width, float height, float startAngle, float endAngle )
		{
			DrawArc( x, y, width, height, startAngle, endAngle, PaintMode.Clip );
		}

		/// <summary>
		/// Sets a clipping path using beziers.
		/// </summary>
		public void ClipBeziers( Point[] points )
		{
			DrawBeziers( points, PaintMode.Clip );
		}

		/// <summary>
		/// Sets a clipping path using closed curve.
		/// </summary>
		public void ClipClosedCurve( Point[] points, float tension )
		{
			DrawClosedCurve( points, tension, PaintMode.Clip );
		}

		/// <summary>
		/// Sets a clipping path using a chord.
		/// </summary>
		public void ClipChord( float x, float y, float width, float height, float startAngle, float endAngle )
		{
			DrawChord( x, y, width, height, startAngle, endAngle, PaintMode.Clip );
		}

		/// <summary>
		/// Sets a clipping path using ellipse.
		/// </summary>
		public void ClipEllipse( float x, float y, float width, float height )
		{
			DrawEllipse( x, y, width, height, PaintMode.Clip );
		}

		/// <summary>
		/// Sets a clipping path using a pie.
		/// </summary>
		public void ClipPie( float x, float y, float width, float height, float startAngle, float endAngle )
		{
			DrawPie( x, y, width, height, startAngle, endAngle, PaintMode.Clip );
		}

		/// <summary>
		/// Sets a clipping path using a polygon.
		/// </summary>
		public void ClipPolygon( Point[] points )
		{
			DrawPolygon( points, PaintMode.Clip );
		}

		/// <summary>
		/// Sets a clipping path using rectangle.
		/// </summary>
		public void ClipRectangle( float x, float y, float width, float height )
		{
			DrawRectangle( x, y, width, height, PaintMode.Clip );
		}

		/// <summary>
		/// Sets a clipping path using a rounded rectangle.
		/// </summary>
		public void ClipRoundedRect( float x, float y, float width, float height, float ew, float eh )
		{
			DrawRoundedRect( x, y, width, height, ew, eh, PaintMode.Clip );
		}

		/// <summary>
		/// Closes path start at start to current point by line.
		/// </summary>
		public void ClosePath()
		{
			_writer.Write( Functions.ClosePath );
		}

		/// <summary>
		/// Creates <see cref="System.Drawing.Graphics"/> which can be rendered to this canvas.
		/// </summary>
		/// <remarks>If you has deal with <see cref="System.Security.SecurityException"/>,
		/// then this method returns null.</remarks>
		/// <returns><see cref="System.Drawing.Graphics"/> which can be rendered to this canvas.</returns>
		public System.Drawing.Graphics CreateGraphics()
		{
			// Asks for the Infrastructure permission before creating the proxy. If the permission
			// is refused, this returns null instead of throwing, so callers must check for null.
			SecurityPermission securityPermission;
			System.Drawing.Graphics graphics;
			
			try
			{
				securityPermission = new SecurityPermission( SecurityPermissionFlag.Infrastructure );
				
				securityPermission.Assert();

				graphics = GraphicsProxy.CreateGraphics( this );
			}
			catch ( SecurityException )
			{
				graphics = null;
			}

			return graphics;
		}

		/// <summary>
		/// Creates bazier segment using three control points and
		/// uses current point as first curve point.
		/// </summary>
		/// <param name="x1">X-coordinate of the first control point of the Bezier curve.</param>
		/// <param name="y1">Y-coordinate of the first control point of the Bezier curve.</param>
		/// <param name="x2">X-coordinate of the second control point of the Bezier curve.</param>
		/// <param name="y2">Y-coordinate of the second control point of the Bezier curve.</param>
		/// <param name="x3">X-coordinate of the third control point and fourth point of the Bezier curve.</param>
		/// <param name="y3">Y-coordinate of the third control point and fourth point of the Bezier curve.</param>
		public void CurveTo( float x1, float y1, float x2, float y2, float x3, float y3 )
		{
			_writer.Write( Functions.CurveTo );
			_writer.Write( x1 );
			_writer.Write( y1 );
			_writer.Write( x2 );
			_writer.Write( y2 );
			_writer.Write( x3 );
			_writer.Write( y3 );
		}

		/// <summary>
		/// Draws arc.
		/// </summary>
		public void DrawArc( float x, float y, float width, float height, float startAngle, float endAngle )
		{
			DrawArc( x, y, width, height, startAngle, endAngle, PaintMode.Draw );
		}

		/// <summary>
		/// Draws arc.
		/// </summary>
		public void DrawArc( float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode )
		{
			_writer.Write( Functions.DrawArc );
			_writer.Write( x );
			_writer.Write( y );
			_writer.Write( width );
			_writer.Write( height );
			_writer.Write( startAngle );
			_writer.Write( endAngle );
			_writer.Write( (byte) mode );
		}

		/// <summary>
		/// Draws bezier.
		/// </summary>
		/// <param name="x1">X-coordinate of the first control point of the Bezier curve.</param>
		/// <param name="y1">Y-coordinate of the first control point of the Bezier curve.</param>
		/// <param name="x2">X-coordinate of the second control point of the Bezier curve.</param>
		/// <param name="y2">Y-coordinate of the second control point of the Bezier curve.</param>
		/// <param name="x3">X-coordinate of the third control point of the Bezier curve.</param>
		/// <param name="y3">Y-coordinate of the third control point of the Bezier curve.</param>
		/// <param name="x4">X-coordinate of the fourth control point of the Bezier curve.</param>
		/// <param name="y4">Y-coordinate of the fourth control point of the Bezier curve.</param>
		public void DrawBezier( float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4 )
		{
			_writer.Write( Functions.DrawBezier );
			_writer.Write( x1 );
			_writer.Write( y1 );
			_writer.Write( x2 );
			_writer.Write( y2 );
			_writer.Write( x3 );
			_writer.Write( y3 );
			_writer.Write( x4 );
			_writer.Write( y4 );
		}

		/// <summary>
		/// Draws multiple beziers.
		/// </summary>
		/// <remarks>The points must be an array containing 4, 7, 10, ... points.</remarks>
		public void DrawBeziers( Point[] points )
		{
			if ( points == null )
			{
				throw new ArgumentNullException( "points" );
			}

			int n;

			n = points.Length;

			// Requires 3k+1 points, where k is at least 1. For example 4, 7 and 10 pass, and 5
			// fails because (5-1) % 3 = 1.
			if ( n < 4 || ((n - 1) % 3) != 0 )
			{
				throw new ArgumentOutOfRangeException( "points", "[4, ...] AND MOD 3" ); //$NON-NLS-1$
			}

			DrawBeziers( points, PaintMode.Draw );
		}

		/// <summary>
		/// Draws multiple beziers.
		/// </summary>
		/// <remarks>The points must be an array containing 4, 7, 10, ... points.</remarks>
		public void DrawBeziers( Point[] points, PaintMode mode )
		{
			// This overload does not check the point count, so the Clip and Fill callers can
			// record counts that the Draw overload would refuse. A null array throws inside
			// Writer.
			_writer.Write( Functions.DrawBeziers );
			_writer.Write( points );
			_writer.Write( (byte) mode );
		}

		/// <summary>
		/// Draws chord.
		/// </summary>
		public void DrawChord( float x, float y, float width, float height, float startAngle, float endAngle )
		{
			DrawChord( x, y, width, height, startAngle, endAngle, PaintMode.Draw );
		}

		/// <summary>
		/// Draws chord.
		/// </summary>
		public void DrawChord( float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode )
		{
			_writer.Write( Functions.DrawChord );
			_writer.Write( x );
			_writer.Write( y );
			_writer.Write( width );
			_writer.Write( height );
			_writer.Write( startAngle );
			_writer.Write( endAngle );
			_writer.Write( (byte) mode );
		}

		/// <summary>
		/// Draws closed curve.
		/// </summary>
		/// <remarks>Points must be an array with length greater than or equal 4.</remarks>
		/// <param name="points">Array of points that specifies the data points to connect with a curve.</param>
		/// <param name="tension">Specifies the amount the resulting curve bends between data points. 0 results in straight lines.</param>
		/// <exception cref="ArgumentNullException"><paramref name="points"/> is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">Length of <paramref name="points"/> is out of range.</exception>
		public void DrawClosedCurve( Point[] points, float tension )
		{
			DrawClosedCurve( points, tension, PaintMode.Draw );
		}

		public void DrawClosedCurve( Point[] points, float tension, PaintMode mode )
		{
			if ( points == null )
			{
				throw new ArgumentNullException( "points" );
			}

			if ( points.Length < 4 )
			{
				throw new ArgumentOutOfRangeException( "points", "[4, ...]" ); //$NON-NLS-1$
			}

			_writer.Write( Functions.DrawClosedCurve );
			_writer.Write( points );
			_writer.Write( tension );
			_writer.Write( (byte) mode );
		}

		/// <summary>
		/// Draws curve.
		/// </summary>
		/// <remarks>Points must be an array with length greater than or equal 4.</remarks>
		/// <param name="points">Array of points that specifies the data points to connect with a curve.</param>
		/// <param name="tension">Specifies the amount the resulting curve bends between data points. 0 results in straight lines.</param>
		/// <exception cref="ArgumentNullException"><paramref name="points"/> is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">Length of <paramref name="points"/> is out of range.</exception>
		public void DrawCurve( Point[] points, float tension )
		{
			if ( points == null )
			{
				throw new ArgumentNullException( "points" );
			}

			if ( points.Length < 4 )
			{
				throw new ArgumentOutOfRangeException( "points", "[4, ...]" ); //$NON-NLS-1$
			}

			_writer.Write( Functions.DrawCurve );
			_writer.Write( points );
			_writer.Write( tension );
		}

		/// <summary>
		/// Draws ellipse.
		/// </summary>
		public void DrawEllipse( float x, float y, float width, float height )
		{
			DrawEllipse( x, y, width, height, PaintMode.Draw );
		}

		public void DrawEllipse( float x, float y, float width, float height, PaintMode mode )
		{
			_writer.Write( Functions.DrawEllipse );
			_writer.Write( x );
			_writer.Write( y );
			_writer.Write( width );
			_writer.Write( height );
			_writer.Write( (byte) mode );
		}

		public void DrawImage( Infragistics.Documents.Graphics.Image image, float x, float y, float width, float height )
		{
			DrawImage( image, x, y, width, height, null, 1 );
		}

		public void DrawImage( Infragistics.Documents.Graphics.Image image, float x, float y, float width, float height, Color transparentColor )
		{
			DrawImage( image, x, y, width, height, transparentColor, 1 );
		}

		public void DrawImage( Infragistics.Documents.Graphics.Image image, float x, float y, float width, float height, float alpha )
		{
			DrawImage( image, x, y, width, height, null, alpha );
		}

		public void DrawImage( Infragistics.Documents.Graphics.Image image, float x, float y, float width, float height, Color transparentColor, float alpha )
		{
			if ( image == null )
			{
				throw new ArgumentNullException( "image" );
			}

			// An image with zero or negative alpha is skipped completely. Nothing is written and
			// the image is not added to the report tables.
			if ( alpha <= 0.0f )
			{
				return;
			}

			_writer.Write( Functions.DrawImage );

			// The image index works like the brush and font indexes, so the same image drawn twice
			// is stored once in Images.
			if ( _report.ImageIndexes.ContainsKey( image ) )
			{
				_writer.Write( (int) _report.ImageIndexes[ image ] );
			}
			else
			{
				int n;

				n = _report.ImageIndexes.Count;
				_report.ImageIndexes.Add( image, n );
				_report.Images.Add( image );

				_writer.Write( n );
			}

			_writer.Write( x );
			_writer.Write( y );
			_writer.Write( width );
			_writer.Write( height );

			// A flag byte tells the reader whether the four color bytes follow.
			if ( transparentColor != null )
			{
				_writer.Write( true );
				_writer.Write( transparentColor );
			}
			else
			{
				_writer.Write( false );
			}

			_writer.Write( alpha );
		}

		/// <summary>
		/// Draws line.
		/// </summary>
		public void DrawLine( float x1, float y1, float x2, float y2 )
		{
			_writer.Write( Functions.DrawLine );
			_writer.Write( x1 );
			_writer.Write( y1 );
			_writer.Write( x2 );
			_writer.Write( y2 );
		}

		/// <summary>
		/// Draws lines.
		/// </summary>
		/// <remarks>Points must be an array with length greater than or equal 2.</remarks>
		/// <param name="points">Lines are drawn in the order that they occur in the array, so that the first and second points create a line, the second and third points create a line, and so on.</param>
		/// <exception cref="ArgumentNullException"><paramref name="points"/> is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">Length of <paramref name="points"/> is out of range.</exception>
		public void DrawLines( Point[] points )
		{
			if ( points == null )
			{
				throw new ArgumentNullException( "points" );
			}

			if ( points.Length < 2 )
			{
				throw new ArgumentOutOfRangeException( "points", "[2, ...]" ); //$NON-NLS-1$
			}

			_writer.Write( Functions.DrawLines );
			_writer.Write( points );
		}

		/// <summary>
		/// Draws pie.
		/// </summary>
		public void DrawPie( float x, float y, float width, float height, float startAngle, float endAngle )
		{
			DrawPie( x, y, width, height, startAngle, endAngle, PaintMode.Draw );
		}

		/// <summary>
		/// Draws pie.
		/// </summary>
		public void DrawPie( float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode )
		{
			_writer.Write( Functions.DrawPie );
			_writer.Write( x );
			_writer.Write( y );
			_writer.Write( width );
			_writer.Write( height );
			_writer.Write( startAngle );
			_writer.Write( endAngle );
			_writer.Write( (byte) mode );
		}

		/// <summary>
		/// Draws polygon from given points.
		/// </summary>
		/// <remarks>Points must be an array with length greater than or equal 3.</remarks>
		/// <param name="points">Array of point structures that represent the vertices of the polygon.</param>
		/// <exception cref="ArgumentNullException"><paramref name="points"/> is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">Length of <paramref name="points"/> is out of range.</exception>
		public void DrawPolygon( Point[] points )
		{
			DrawPolygon( points, PaintMode.Draw );
		}

		/// <summary>
		/// Draws polygon from given points.
		/// </summary>
		/// <remarks>Points must be an array with length greater than or equal 3.</remarks>
		/// <param name="points">Array of point structures that represent the vertices of the polygon.</param>
		/// <exception cref="ArgumentNullException"><paramref name="points"/> is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">Length of <paramref name="points"/> is out of range.</exception>
		public void DrawPolygon( Point[] points, PaintMode mode )
		{
			if ( points == null )
			{
				throw new ArgumentNullException( "points" );
			}

			if ( points.Length < 3 )
			{
				throw new ArgumentOutOfRangeException( "points", "[3, ...]" ); //$NON-NLS-1$
			}

			_writer.Write( Functions.DrawPolygon );
			_writer.Write( points );
			_writer.Write( (byte) mode );
		}

		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		public void DrawRectangle( float x, float y, float width, float height )
		{
			DrawRectangle( x, y, width, height, PaintMode.Draw );
		}

		public void DrawRectangle( float x, float y, float width, float height, PaintMode mode )
		{
			_writer.Write( Functions.DrawRectangle );
			_writer.Write( x );
			_writer.Write( y );
			_writer.Write( width );
			_writer.Write( height );
			_writer.Write( (byte) mode );
		}

		/// <summary>
		/// Draws a rounded rectangle.
		/// </summary>
		public void DrawRoundedRect( float x, float y, float width, float height, float ew, float eh )
		{
			DrawRoundedRect( x, y, width, height, ew, eh, PaintMode.Draw );
		}

		public void DrawRoundedRect( float x, float y, float width, float height, float ew, float eh, PaintMode mode )
		{
			_writer.Write( Functions.DrawRoundRect );
			_writer.Write( x );
			_writer.Write( y );
			_writer.Write( width );
			_writer.Write( height );
			_writer.Write( ew );
			_writer.Write( eh );
			_writer.Write( (byte) mode );
		}

		/// <summary>
		/// Moves current text position and draws spacing.
		/// </summary>
		public void DrawSpacing( float width )
		{
			_writer.Write( Functions.DrawSpacing );
			_writer.Write( width );

			// Only X moves, because spacing is horizontal. _posY stays as it is.
			_posX += width;
		}

		/// <summary>
		/// Draws the specified string at the current text's position.
		/// </summary>
		public void DrawString( string text )
		{
			DrawString( _posX, _posY, text );
		}

		/// <summary>
		/// Draws the specified string at the specified location.
		/// </summary>
		public void DrawString( float x, float y, string text )
		{
			if ( text == null )
			{
				throw new ArgumentNullException( "text" ); //$NON-NLS-1$
			}

			_writer.Write( Functions.DrawString );
			_writer.Write( x );
			_writer.Write( y );
			_writer.Write( text );

			// The position is recorded before measuring. Without a TrueType font the width is
			// unknown, so the position stays at the string's start.
			SetTextPosition( x, y );

			if ( _ttFont == null )
			{
				return;
			}

			float width;

			width = GetStringWidth( text );

			// Leaves the pen position just after the text, so the next DrawString(text) continues
			// on the same line.
			_posX = x + width;
			_posY = y;
		}

		public void EndHyperlink()
		{
			_writer.Write( Functions.EndHyperlink );

			_hyperlinkStarted = false;
		}

		/// <summary>
		/// Finishes shape definition and draw it using specified paint mode.
		/// </summary>
		public void EndShape()
		{
			_writer.Write( Functions.EndShape );
		}

		/// <summary>
		/// Fills arc.
		/// </summary>
		public void FillArc( float x, float y, float width, float height, float startAngle, float endAngle )
		{
			DrawArc( x, y, width, height, startAngle, endAngle, PaintMode.Fill );
		}

		/// <summary>
		/// Fills beziers.
		/// </summary>
		public void FillBeziers( Point[] points )
		{
			DrawBeziers( points, PaintMode.Fill );
		}

		/// <summary>
		/// Fills chord.
		/// </summary>
		public void FillChord( float x, float y, float width, float height, float startAngle, float endAngle )
		{
			DrawChord( x, y, width, height, startAngle, endAngle, PaintMode.Fill );
		}

		/// <summary>
		/// Fills closed curve.
		/// </summary>
		public void FillClosedCurve( Point[] points, float tension )
		{
			DrawClosedCurve( points, tension, PaintMode.Fill );
		}

		/// <summary>
		/// Fills ellipse.
		/// </summary>
		public void FillEllipse( float x, float y, float width, float height )
		{
			DrawEllipse( x, y, width, height, PaintMode.Fill );
		}

		/// <summary>
		/// Fills pie.
		/// </summary>
		public void FillPie( float x, float y, float width, float height, float startAngle, float endAngle )
		{
			DrawPie( x, y, width, height, startAngle, endAngle, PaintMode.Fill );
		}

		/// <summary>
		/// Fills polygon from given points.
		/// </summary>
		/// <remarks>Points must be an array with length greater than or equal 3.</remarks>
		/// <param name="points">Array of point structures that represent the vertices of the polygon.</param>
		/// <exception cref="ArgumentNullException"><paramref name="points"/> is null.</exception>
		/// <exception cref="ArgumentOutOfRangeException">Length of <paramref name="points"/> is out of range.</exception>
		public void FillPolygon( Point[] points )
		{
			DrawPolygon( points, PaintMode.Fill );
		}

		/// <summary>
		/// Fills a rectangle.
		/// </summary>
		public void FillRectangle( float x, float y, float width, float height )
		{
			DrawRectangle( x, y, width, height, PaintMode.Fill );
		}

		/// <summary>
		/// Fills a rounded rectangle.
		/// </summary>
		public void FillRoundedRect( float x, float y, float width, float height, float ew, float eh )
		{
			DrawRoundedRect( x, y, width, height, ew, eh, PaintMode.Fill );
		}

		public void Flush()
		{}

		/// <summary>
		/// Retrieves the width of the specified character.
		/// </summary>
		public float GetCharWidth( char ch )
		{
			float width = 0.0f;

			if ( _ttFont != null )
			{
				// Glyph widths are in thousandths of the font size. For example, a width of 600 at
				// size 12 with no bold gives 7.2, and character spacing is then added per
				// character.
				width = _fontSize * _boldFactor * _ttFont.GlyphWidth( ch ) / 1000.0f;
				width += _charSpacing;
			}

			return width;
		}

		/// <summary>
		/// Retrieves the width of the specified string.
		/// </summary>
		public float GetStringWidth( string text )
		{
			float width;
			char ch;
			int i;
			int n;

			width = 0.0f;
			n = text.Length;

			for ( i = 0; i < n; i++ )
			{
				ch = text[ i ];

				// Control characters are measured as spaces so they still take up some width.
				if ( ch < ' ' )
				{
					ch = ' ';
				}

				width += GetCharWidth( ch );
			}

			return width;
		}

		public void InitializeParent( object parent )
		{
			if ( parent == null )
			{
				throw new ArgumentNullException( "parent" );
			}

			this.parent = parent;
		}

		/// <summary>
		/// Creates line from current point to specified point.
		/// </summary>
		public void LineTo( float x, float y )
		{
			_writer.Write( Functions.LineTo );
			_writer.Write( x );
			_writer.Write( y );
		}

		/// <summary>
		/// Moves current point to specified point.
		/// </summary>
		public void MoveTo( float x, float y )
		{
			_writer.Write( Functions.MoveTo );
			_writer.Write( x );
			_writer.Write( y );
		}

		public void PauseHyperlink()
		{
			_writer.Write( Functions.PauseHyperlink );

			_hyperlinkPaused = true;
		}

		/// <summary>
		/// Restores the clip to previously saved one.
		/// </summary>
		public void RestoreClip()
		{
			// RestoreClip and RestoreState do nothing on an empty stack, so an unbalanced restore
			// writes no opcode either.
			if ( _states.Count > 0 )
			{
				_writer.Write( Functions.RestoreClip );

				PopState();
			}
		}

		/// <summary>
		/// Restores graphics state.
		/// </summary>
		public void RestoreState()
		{
			if ( _states.Count > 0 )
			{
				_writer.Write( Functions.RestoreState );

				PopState();
			}
		}

		public void ResumeHyperlink()
		{
			_writer.Write( Functions.ResumeHyperlink );

			_hyperlinkPaused = false;
		}

		/// <summary>
		/// Applies specified rotation.
		/// </summary>
		public void Rotate( float centerX, float centerY, float angle )
		{
			Matrix matrix;

			matrix = new Matrix();
			// Each helper builds a single-step matrix and passes it to Transform. The matrix is
			// then recorded and appended to the current matrix.
			matrix.RotateAt( angle, new Point( centerX, centerY ), MatrixOrder.Append );

			Transform( matrix );
		}

		/// <summary>
		/// Saves the clip allowing to draw only overlapped area.
		/// </summary>
		public void SaveClip( float x, float y, float width, float height )
		{
			_writer.Write( Functions.SaveClip );
			_writer.Write( x );
			_writer.Write( y );
			_writer.Write( width );
			_writer.Write( height );

			// PushState runs after the clip is written. Restoring pops the same stack, so the
			// saves must be undone in reverse order.
			PushState();
		}

		/// <summary>
		/// Applies specified scale.
		/// </summary>
		public void Scale( float scaleX, float scaleY )
		{
			Matrix matrix;

			matrix = new Matrix();
			matrix.Scale( scaleX, scaleY, MatrixOrder.Append );

			Transform( matrix );
		}

		/// <summary>
		/// Applies specified shear.
		/// </summary>
		public void Shear( float shearX, float shearY )
		{
			Matrix matrix;

			matrix = new Matrix();
			matrix.Shear( shearX, shearY, MatrixOrder.Append );

			Transform( matrix );
		}

		/// <summary>
		/// Applies specified skew.
		/// </summary>
		public void Skew( float skewX, float skewY )
		{
			Matrix matrix;

			matrix = new Matrix();
			matrix.Skew( skewX, skewY, MatrixOrder.Append );

			Transform( matrix );
		}

		/// <summary>
		/// Saves graphics state.
		/// </summary>
		public void SaveState()
		{
			_writer.Write( Functions.SaveState );

			PushState();
		}

		public void StartHyperlink( string reference )
		{
			// A null reference writes nothing and leaves HyperlinkStarted unchanged.
			if ( reference != null )
			{
				_writer.Write( Functions.StartHyperlink );
				_writer.Write( reference );

				_hyperlinkStarted = true;
			}
		}

		public void StartHyperlink( int pageIndex, float x, float y )
		{
			_writer.Write( Functions.StartHyperlink2 );
			_writer.Write( pageIndex );
			_writer.Write( x );
			_writer.Write( y );

			_hyperlinkStarted = true;
		}

		/// <summary>
		/// Starts new shape definition.
		/// </summary>
		public void StartShape( PaintMode mode )
		{
			_writer.Write( Functions.StartShape );
			_writer.Write( (byte) mode );
		}

		/// <summary>
		/// isRect is ignored, so this behaves exactly like StartShape(mode).
		/// </summary>
		public void StartShape( PaintMode mode, bool isRect )
		{
			StartShape( mode );
		}

		/// <summary>
		/// Multiplies a transformation matrix with the transformation matrix.
		/// </summary>
		public void Transform( Matrix matrix )
		{
			if ( matrix == null )
			{
				throw new ArgumentNullException( "matrix" );
			}

			_writer.Write( Functions.Transform );
			_writer.Write( matrix );

			// Appending applies the new matrix after the existing transforms. This keeps the
			// Transformation property in step with what the reader builds up.
			_matrix.Multiply( matrix, MatrixOrder.Append );
		}

		/// <summary>
		/// Applies specified translation.
		/// </summary>
		public void Translate( float offsetX, float offsetY )
		{
			Matrix matrix;

			matrix = new Matrix();
			matrix.Translate( offsetX, offsetY, MatrixOrder.Append );

			Transform( matrix );
		}

		/// <summary>
		/// The minimum and maximum widths both include the horizontal margins. Relative width is a
		/// percentage of the scene width less the margins. For example, a scene 500 wide with
		/// margins of 20 at 50% gives a maximum of 240, returned as 260.
		/// </summary>
		public override Bounds GetBounds( Projection.Composition composition, IGraphics graphics )
		{
			float minWidth = 0.0f;
			float maxWidth = 0.0f;
			float margin = 0.0f;

			if ( _margins != null )
			{
				margin += _margins.Left + _margins.Right;
			}
			
			switch ( _width.Type )
			{
				case WidthType.Fixed:
					minWidth = ((FixedWidth) _width).Value;
					maxWidth = minWidth;
					break;

				case WidthType.Relative:
					RelativeWidth width;

					width = (RelativeWidth) _width;

					maxWidth = composition.Scene.Width - margin;
					maxWidth = maxWidth * (width.Value / 100.0f);

					if ( width.Constraint != null )
					{
						minWidth = width.Constraint.Apply( minWidth );
						maxWidth = width.Constraint.Apply( maxWidth );
					}

					break;

				case WidthType.Max:
				case WidthType.Auto:
					maxWidth = composition.Scene.Width - margin;
					break;
			}

			return new Bounds( minWidth + margin, maxWidth + margin );
		}

		public override MeasureResult Measure( Projection.Composition composition, IGraphics graphics, MeasureMode mode )
		{
			CanvasArea area = null;
			float width = 0.0f;
			float height = 0.0f;

			switch ( _width.Type )
			{
				case WidthType.Fixed:
					width = ((FixedWidth) _width).Value;
					break;

				case WidthType.Relative:
					RelativeWidth relativeWidth;

					relativeWidth = (RelativeWidth) _width;

					width = composition.Scene.Width;

					if ( _margins != null )
					{
						width = width - (_margins.Left + _margins.Right);
					}

					width = width * (relativeWidth.Value / 100.0f);

					if ( relativeWidth.Constraint != null )
					{
						width = relativeWidth.Constraint.Apply( width );
					}

					break;

				case WidthType.Max:
				case WidthType.Auto:
					width = composition.Scene.Width;

					if ( _margins != null )
					{
						width = width - (_margins.Left + _margins.Right);
					}
					break;
			}

			if ( width < 0.0f )
			{
				width = 0.0f;
			}

			// Used when no height case sets a value, which is Auto during MasterFlush. The canvas
			// then takes the largest height instead of the leftover page space.
			height = 65535.0f;

			switch ( _height.Type )
			{
				case HeightType.Fixed:
					height = ((FixedHeight) _height).Value;
					break;

				case HeightType.Relative:
					RelativeHeight relativeHeight;

					relativeHeight = (RelativeHeight) _height;

					height = composition.ResidualHeight;

					if ( _margins != null )
					{
						height = height - (_margins.Top + _margins.Bottom);
					}

					height = height * (relativeHeight.Value / 100.0f);

					if ( relativeHeight.Constraint != null )
					{
						height = relativeHeight.Constraint.Apply( height );
					}

					break;

				case HeightType.Max:
					height = composition.ResidualHeight;

					if ( _margins != null )
					{
						height = height - (_margins.Top + _margins.Bottom);
					}

					break;

				case HeightType.Auto:
					if ( mode != MeasureMode.MasterFlush )
					{
						height = composition.ResidualHeight;

						if ( _margins != null )
						{
							height = height - (_margins.Top + _margins.Bottom);
						}
					}
					break;
			}

			// Large margins can make the height negative, so it is clamped to zero.
			if ( height < 0.0f )
			{
				height = 0.0f;
			}

			// flow
			while ( _state != MeasureState.End )
			{
				switch ( _state )
				{
					case MeasureState.Start:
						_freshBreak = false;

						switch ( mode )
						{
							case MeasureMode.Normal:
								_state = MeasureState.CheckOffset;
								break;

							case MeasureMode.Flush:
								// A Flush with no page space left ends without creating an area.
								if ( composition.ResidualHeight > 0.0f )
								{
									_state = MeasureState.Create;
								}
								else
								{
									_state = MeasureState.End;
								}
								break;

							case MeasureMode.MasterFlush:
								_state = MeasureState.Create;
								break;
						}
						break;

					case MeasureState.FreshBreak:
						_freshBreak = true;

						switch ( mode )
						{
							case MeasureMode.Normal:
								_state = MeasureState.CheckOffset;
								break;

							case MeasureMode.Flush:
								if ( composition.ResidualHeight > 0.0f )
								{
									_state = MeasureState.Create;
								}
								else
								{
									_state = MeasureState.End;
								}
								break;

							case MeasureMode.MasterFlush:
								_state = MeasureState.Create;
								break;
						}
						break;

					case MeasureState.CheckOffset:
						float contentHeight;

						// The check uses the height with margins, while the area itself keeps the
						// height without margins.
						contentHeight = height;

						if ( _margins != null )
						{
							contentHeight += _margins.Top + _margins.Bottom;
						}

						// A canvas that does not fit in the remaining space asks for a page break
						// and is measured again later.
						if ( composition.ResidualHeight < contentHeight )
						{
							_state = MeasureState.FreshBreak;
							return MeasureResult.BreakBefore;
						}
						else
						{
							_state = MeasureState.Create;
						}
						break;

					case MeasureState.Create:
						area = new CanvasArea( this );
						area.Parent = composition;
						area.Left = composition.Scene.Left;
						area.Top = composition.Scene.Top;
						area.Width = width;
						area.Height = height;
						area.Borders = BordersResolved;
						area.Margins = _margins;
						area.Paddings = _paddings;
						area.Background = _background;

						// In normal flow the area goes below the content already placed. Inside a
						// panel, the panel's attached Left, Top and Angle values position it
						// instead.
						if ( _panel == null )
						{
							if ( _margins != null )
							{
								area.Left += _margins.Left;
								area.Top += composition.ActiveHeight + _margins.Top;
							}
							else
							{
								area.Top += composition.ActiveHeight;
							}
						}
						else
						{
							PropertyCollection properties;

							properties = _panel.AttachedProperties[ this ];

							area.Left += properties.GetValue( "Left", 0.0f );
							area.Top += properties.GetValue( "Top", 0.0f );
							area.RotationAngle = properties.GetValue( "Angle", 0.0f );
						}

						area.ResetScene();

						_state = MeasureState.Layout;
						break;

					case MeasureState.Layout:
						// just store the area with a known size
						composition.Content.Add( area );
						
						// Only flow layout moves the page cursor. Areas placed by a panel do not
						// use vertical space.
						if ( _panel == null )
						{
							composition.ActiveHeight += height;

							if ( _margins != null )
							{
								composition.ActiveHeight += _margins.Top + _margins.Bottom;
							}
						}

						_state = MeasureState.End;
						break;
				}
			}

			return MeasureResult.Ok;
		}

		public override void Process( Visitor visitor )
		{
			visitor.Process( this );
			visitor.Exit( this );
		}

		public override ElementType Type
		{
			get { return ElementType.Canvas; }
		}
	}
}
