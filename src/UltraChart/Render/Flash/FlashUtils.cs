/*
 * Builds a Flash file as a flat list of typed fields and packs them most-significant bit first, so
 * fields of any bit width can share bytes. FlashElement collects BasicType values through its Set
 * overloads, nests other elements by copying their fields, and inserts alignment markers that
 * force the next field onto a byte boundary. CompressBytes walks the fields, passing each byte to
 * CompressTwoBytes together with the partly filled pending byte and the bit position within it.
 * Rect stores a rectangle as a bit count followed by four equal-width signed fields, and Header
 * and FlashDocument assemble the leading fields of the file.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;

using Infragistics.UltraChart.Render.Flash;

namespace Infragistics.UltraChart.Render.Flash
{	
	// base class to get the size of Flash's basic data type
	// and make them to fit buffer on the specific bounding size
	internal class FlashElement
    {
		internal ArrayList BasicTypes
		{
			get
			{
				return basicTypes;
			}
		}
		
		
		private ArrayList basicTypes = new ArrayList ();
		/// <summary>
		/// Packed bytes cached by GetSize(true); while this is set, CompressBytes appends them
		/// unchanged, so fields added later are ignored until GetSize(false) clears the cache.
		/// </summary>
		private ArrayList buffer;
		
		/// <summary>
		/// Adds a marker field; when CompressBytes reaches it, the partial byte is flushed with its
		/// remaining bits zero.
		/// </summary>
		internal void SetAligned ()
		{
			BasicType basicType = new BasicType ();
			basicType.SetAligned ();
			this.basicTypes.Add ( basicType );
		}



		/// <summary>
		/// Copies the other element's fields as they stand at the time of the call, so later Set
		/// calls on that element are not seen here.
		/// </summary>
		internal void Set ( FlashElement element )
		{
			foreach ( BasicType type in element.BasicTypes )
				this.basicTypes.Add ( type );
		}


		internal void Set ( FT type, long val )
		{
			BasicType basicType = new BasicType ();
			basicType.Set ( type, val );
			this.basicTypes.Add ( basicType );
		}


		internal void Set ( FT type, float val, int numOfBits )
		{
			BasicType basicType = new BasicType ();
			basicType.Set ( type, val, numOfBits );
			this.basicTypes.Add ( basicType );
		}


		internal void Set ( FT type, Color val )
		{
			BasicType basicType = new BasicType ();
			basicType.Set ( type, val );
			this.basicTypes.Add ( basicType );
		}


		internal void Set ( FT type, long val, int bitsNum )
		{
			BasicType basicType = new BasicType ();
			basicType.Set ( type, val, bitsNum );
			this.basicTypes.Add ( basicType );
		}


		internal void Add ( ArrayList bytes, ref int position )
		{
			this.CompressBytes ( bytes, ref position );
		}


		internal void CompressBytes ( ArrayList bytes, ref int position )
		{
			if ( this.buffer != null )
			{
				bytes.AddRange ( this.buffer );
				return;
			}

			byte first ;

			// Packing that resumes mid-byte takes the pending byte from the last byte already in
			// the list; otherwise the pending byte starts at zero.
			if ( position != 0 )
				first = (byte)bytes[bytes.Count-1];
			else
				first = 0;

			foreach ( BasicType type in this.basicTypes )
			{
				bool isAfterFirst = true;

				if ( type.Aligned && position != 0 )
				{
					position = 0;
					bytes.Add ( first );
					first = 0;
				}

				foreach ( byte second in type.ByteArray )
				{
					// The first byte of a field carries only the bits left over after the full
					// bytes; for example, a 13-bit field stored in two bytes adds 5 bits, then 8.
					int secondSize = type.Size - ((type.ByteArray.Count -1 )*8);

					if ( !isAfterFirst )
						secondSize = 8;

					isAfterFirst = false;

					
					byte[] results = this.CompressTwoBytes ( first, second, ref position, secondSize );

					// Two results mean the pending byte overflowed: the first is complete, and the
					// second holds the spilled bits and becomes the new pending byte.
					if ( results.Length == 2 )
					{
						bytes.Add ( results[0] );
						if ( position == 0 )
						{
							bytes.Add ( results[1] );
							first = 0;
						}
						else
							first = results[1];
					}
					else
					{
						if ( position == 0 )
						{
							bytes.Add ( results[0] );
							first = 0;
						}
						else
							first = results[0];
					}

				}
			}

			// A trailing partial byte is written with its low bits zero.
			if ( position != 0 )
				bytes.Add ( first );
		}


		/// <summary>
		/// Masks second to its low secondSize bits and places them just after the position bits
		/// already in first. For example, position 5 and secondSize 6 give position 11, so the high
		/// 3 bits complete first and the low 3 go to the top of a new byte, leaving position 3.
		/// </summary>
		internal byte[] CompressTwoBytes ( byte first, byte second, ref int position, int secondSize )
		{
			second &= (byte)( byte.MaxValue >> ( 8 - secondSize ));
			position +=  secondSize;

			byte[] results;

			if ( position == 8 )
			{
				results = new byte[1];
				results[0] = (byte) ( first | ( second >> (position-8) ) );
				position = position - 8;
			}
			else if ( position > 8 )
			{
				results = new byte[2];
				results[0] = (byte) ( first | ( second >> (position-8) ) );
				results[1] = (byte) ( second << ( 16 - position  ));
				position = position - 8;
			}
			else  // position < 8
			{
				results = new byte[1];
				results[0] = (byte) ( first | ( second << ( 8 - position ) ));
			}

			return results;
		}


		/// <summary>
		/// Finds the highest set bit by scanning bytes from the top. For example, 300 is 0x12C,
		/// whose first non-zero byte is 1 at shift 8, giving 1 + 8 = 9 bits, or 10 when signed.
		/// Zero returns 1, and a negative value is measured by its magnitude.
		/// </summary>
		internal int GetNumBits ( long val , bool signed )
		{
			if ( val == 0 )
				return 1;

			if ( val < 0 )
				val *= -1;

			int numbits = 0;

			for ( int i=0; i<8; i++ )
			{
				int pass = (7-i)*8;
				byte temp = (byte)( val >> pass );
				numbits = this.GetNumBits (temp);
				if ( numbits != 0 )
				{
					numbits += pass;
					break;
				}
			}

			if ( signed )
				numbits++;

			return numbits;
		}


		/// <summary>
		/// Counts bits of the value as 16.16 fixed point; for example, 1.5 becomes 98304 (0x18000),
		/// which needs 17 bits plus 1 for the sign, 18.
		/// </summary>
		internal int GetNumBits ( float val )
		{
			return this.GetNumBits ( (long)((int)( val * 0x10000 )), true );
		}


		private int GetNumBits ( byte val )
		{
			if ( val == 0 )
				return 0;
			else if ( val < 2 )
				return 1;
			else if ( val < 4 )
				return 2;
			else if ( val < 8 )
				return 3;
			else if ( val < 16 )
				return 4;
			else if ( val < 32 )
				return 5;
			else if ( val < 64 )
				return 6;
			else if ( val < 128 )
				return 7;

			return 8;
		}


		/// <summary>
		/// Packs from position zero and returns the byte count; with storeBuffer set, the bytes are
		/// kept so the later write reuses them.
		/// </summary>
		protected internal int GetSize ( bool storeBuffer )
		{
			ArrayList bytes = new ArrayList ();

			int position = 0;

			this.CompressBytes ( bytes, ref position );

			if ( storeBuffer )
				this.buffer = bytes;
			else
				this.buffer = null;

			return bytes.Count;
		}


		protected internal int GetSize ()
		{
			return this.GetSize ( false );
		}

		protected internal ArrayList GetCompressed ()
		{
			if ( this.buffer != null )
				return this.buffer;

			ArrayList bytes = new ArrayList ();

			int position = 0;

			this.CompressBytes ( bytes, ref position );
			return bytes;
		}
	}


	internal class Rect : FlashElement
	{
		/// <summary>
		/// Scales each coordinate by 20, sizes all four fields to the widest signed value, then
		/// writes a 5-bit width followed by minimum X, maximum X, minimum Y and maximum Y. For
		/// example, 500 by 400 at the origin becomes 0, 10000, 0, 8000; 10000 needs 15 signed bits,
		/// so the rectangle packs into 5 + 60 = 65 bits, 9 bytes after alignment.
		/// </summary>
		internal void Set ( Rectangle rect )
		{
			rect.X *= 20;
			rect.Y *= 20;
			rect.Width *= 20;
			rect.Height *= 20;

			int numbits = this.GetNumBits ( rect.X, true );
			numbits = Math.Max ( this.GetNumBits ( rect.Y, true ), numbits );
			numbits = Math.Max ( this.GetNumBits ( rect.X + rect.Width, true ), numbits );
			numbits = Math.Max ( this.GetNumBits ( rect.Y + rect.Height, true ), numbits );

			this.Set ( FT.UBN, numbits, 5 );
			this.Set ( FT.SBN, rect.X, numbits );
			this.Set ( FT.SBN, rect.X + rect.Width, numbits );
			this.Set ( FT.SBN, rect.Y, numbits );
			this.Set ( FT.SBN, rect.Y + rect.Height, numbits );

			this.SetAligned ();
		}

		/// <summary>
		/// The int casts truncate after scaling; for example, 10.57 becomes 211.
		/// </summary>
		internal void Set ( RectangleF rectF )
		{
			Rectangle rect = new Rectangle ();
			rect.X = (int)(rectF.X*20);
			rect.Y = (int)(rectF.Y*20);
			rect.Width = (int)(rectF.Width*20);
			rect.Height = (int)(rectF.Height*20);

			int numbits = this.GetNumBits ( rect.X, true );
			numbits = Math.Max ( this.GetNumBits ( rect.Y, true ), numbits );
			numbits = Math.Max ( this.GetNumBits ( rect.X + rect.Width, true ), numbits );
			numbits = Math.Max ( this.GetNumBits ( rect.Y + rect.Height, true ), numbits );

			this.Set ( FT.UBN, numbits, 5 );
			this.Set ( FT.SBN, rect.X, numbits );
			this.Set ( FT.SBN, rect.X + rect.Width, numbits );
			this.Set ( FT.SBN, rect.Y, numbits );
			this.Set ( FT.SBN, rect.Y + rect.Height, numbits );

			this.SetAligned ();
		}
	}



	

	internal class FlashDocument : FlashElement
	{
		private int shapeID;
		internal int ShapeID
		{
			get
			{
				return this.shapeID;
			}
			set
			{
				this.shapeID = value;
			}
		}


		private FlashContainer flashContainer;
		internal FlashContainer FlashContainer
		{
			get
			{
				return this.flashContainer;
			}
			set
			{
				this.flashContainer = value;
			}
		}


		/// <summary>
		/// Writes the header with a size of 0, which CloseFile later overwrites in bytes 4 to 7,
		/// followed by a white background.
		/// </summary>
		internal void Set ( int width, int height )
		{
			Header header = new Header ();

			header.Set ( width, height, 0 );

			this.Set ( header );

			BackgroundColor backgroundColor = new BackgroundColor ();
			backgroundColor.Set ( Color.White );
			this.Set ( backgroundColor );
		}

	}

	internal class Header : FlashElement
	{
		/// <summary>
		/// The four single-byte fields put the size argument at bytes 4 to 7; the frame rectangle
		/// follows, then the rate and the frame count.
		/// </summary>
		internal void Set ( int width, int height, long size )
		{
			this.Set ( FT.UI8, 0x46 );
			this.Set ( FT.UI8, 0x57 );
			this.Set ( FT.UI8, 0x53 );
			this.Set ( FT.UI8, 6 );
			this.Set ( FT.UI32, size );

			Rect flashScreen = new Rect ();
			flashScreen.Set ( new Rectangle ( 0, 0, width, height ) );
			this.Set ( flashScreen );

			this.Set ( FT.UI8, 0 );
			this.Set ( FT.UI8, 12 ); //frame rate = 12

			this.Set ( FT.UI16, 1 ); //frames total number = 1

			this.SetAligned ();
		}
	}
}
