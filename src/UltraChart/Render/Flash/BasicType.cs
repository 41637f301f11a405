/*
 * Collects the byte encodings of Flash primitive values into one growing list. Fixed-width
 * integers are written low byte first. Bit-counted values are written high byte first, using only
 * as many bytes as their bit count needs. Size is overwritten by every write, so after several
 * calls it reports only the last value's width in bits, while ByteArray holds every byte written.
 */
namespace Infragistics.UltraChart.Render.Flash
{
	using System;
	using System.Drawing;
	using System.Collections;


	internal class BasicType
	{

		private int size;
		private bool aligned;

		private ArrayList bytes = new ArrayList();

		internal int Size
		{
			get{ return size; }
		}

		internal bool Aligned
		{
			get{ return aligned; }
		}

		internal ArrayList ByteArray
		{
			get{ return bytes; }
		}

		internal BasicType()
		{
		}

		internal void SetAligned()
		{
			this.aligned = true;
		}

		/// <summary>
		/// Each channel is written as a UI8, and the total of 24 or 32 bits then replaces the 8
		/// recorded by the last channel. Any other type throws ArgumentException.
		/// </summary>
		internal void Set(FT type, Color val)
		{
			if (type == FT.RGB)
			{
				this.Set(FT.UI8, (long)val.R);
				this.Set(FT.UI8, (long)val.G);
				this.Set(FT.UI8, (long)val.B);
				this.size = 24;
				return;
			}
			else if (type == FT.RGBA)
			{
				this.Set(FT.UI8, (long)val.R);
				this.Set(FT.UI8, (long)val.G);
				this.Set(FT.UI8, (long)val.B);
				this.Set(FT.UI8, (long)val.A);
				this.size = 32;
				return;
			}
			throw new ArgumentException("An Invalid method used for this Flash type.");
		}

		internal void Set(FT type, float val, int numOfBits)
		{
			if (type == FT.FBN)
			{
				// This is a 16.16 fixed-point value: 1.5 is scaled by 65536 to 98304 and then
				// written as SBN.
				long v = (long)(val * Math.Pow(2, 16));
				this.Set(FT.SBN, v, numOfBits);
				return;
			}
			throw new ArgumentException("An Invalid method used for this Flash type.");
		}

		internal void Set(FT type, long val)
		{			
			byte[] v = new byte[8];

			// Splits the value into bytes, lowest first. A UI16 of 0x1234 therefore writes 0x34
			// and then 0x12. Higher bytes beyond the type's width are dropped without a range
			// check.
			for (int i = 0; i < 8; i++)
			{
				v[i] = (byte)(val >> (8 * i));
			}

			switch (type)
			{
				case FT.SI16:
				case FT.UI16:
					this.bytes.Add(v[0]);
					this.bytes.Add(v[1]);
					this.size = 16;
					return;
				case FT.SI8:
				case FT.UI8:
					this.bytes.Add(v[0]);
					this.size = 8;
					return;
				case FT.SI32:
				case FT.UI32:
					bytes.Add(v[0]);
					bytes.Add(v[1]);
					bytes.Add(v[2]);
					bytes.Add(v[3]);
					this.size = 32;
					return;
			}
			throw new ArgumentException("An Invalid method used for this Flash type.");
		}

		internal void Set(FT type, long val, int bitsNum)
		{
			long val2 = val;
			byte[] v = new byte[4];

			for (int i = 0; i < 4; i++)
			{
				v[i] = (byte)(val2 >> (8 * i));
			}
			int vNum = 0;
			switch (type)
			{
				case FT.UBN:
					if (val < 0 || val > System.UInt32.MaxValue)
						throw new ArgumentOutOfRangeException("BasicType - UBN", val, "The flash type variable rang is from 0 through 4,294,967,295.");
					// The byte count is (bitsNum − 1) / 8 + 1, so 13 bits take 2 bytes. For 0x0ABC
					// these are written as 0x0A and then 0xBC. Size records the bit count, not the
					// bytes written.
					vNum = (bitsNum - 1) / 8 + 1;
					for (int i = vNum - 1; i >= 0; i--)
					{
						this.bytes.Add(v[i]);
					}
					this.size = bitsNum;
					return;
				case FT.SBN:
					// The range checks reject values that don't fit in 32 bits. Only the four low
					// bytes of the value are ever available to write.
					if (val < System.Int32.MinValue || val > System.Int32.MaxValue)
						throw new ArgumentOutOfRangeException("BasicType - SBN", val, "The flash type variable rang is from -2,147,483,648 through 2,147,483,647.");
					vNum = (bitsNum - 1) / 8 + 1;
					for (int i = vNum - 1; i >= 0; i--)
					{
						this.bytes.Add(v[i]);
					}
					this.size = bitsNum;
					return;
			}
			throw new ArgumentException("An Invalid method used for this Flash type.");
		}
	}
}
