using System;
using System.Collections.Generic;
using System.IO;

namespace Infragistics.Documents.TTF
{
	/// <summary>
	/// Subsetting: the outlines of glyphs that were never measured or written are dropped, while
	/// glyph ids, cmap and metrics stay as they are, so text already laid out keeps its codes.
	/// </summary>
	internal partial class Font
	{
		/// <summary>
		/// With subset true the font data is rewritten to keep only the outlines of the active
		/// glyphs (plus glyph 0 and the parts of composite glyphs); false leaves the data whole.
		/// Fonts that could not be read are left alone.
		/// </summary>
		public void Subset(bool subset)
		{
			if (!subset || _corrupted || _stream == null || _tableLoca == null || _tableLoca.Offsets == null)
				return;

			byte[] font = new byte[_stream.Length];
			_stream.Position = 0;
			_stream.Read(font, 0, font.Length);

			Directory glyfDirectory = _directories[Defs.TagGlyf];
			uint[] offsets = _tableLoca.Offsets;
			int glyphCount = offsets.Length - 1;

			// The glyphs to keep: 0, the active ones, and every component they are built from.
			HashSet<int> keep = new HashSet<int>();
			Stack<int> pending = new Stack<int>();
			pending.Push(0);
			foreach (ushort glyph in _activeGlyphs)
				pending.Push(glyph);
			while (pending.Count > 0)
			{
				int glyph = pending.Pop();
				if (glyph < 0 || glyph >= glyphCount || !keep.Add(glyph))
					continue;
				foreach (int component in GetComponents(font, (int)glyfDirectory.Offset, offsets, glyph))
					pending.Push(component);
			}

			// New glyf and loca: kept glyphs are copied (padded to 4 bytes), dropped ones are empty.
			MemoryStream glyf = new MemoryStream();
			uint[] newOffsets = new uint[offsets.Length];
			for (int glyph = 0; glyph < glyphCount; glyph++)
			{
				newOffsets[glyph] = (uint)glyf.Length;
				uint start = offsets[glyph];
				uint end = offsets[glyph + 1];
				if (keep.Contains(glyph) && end > start && glyfDirectory.Offset + end <= font.Length)
				{
					glyf.Write(font, (int)(glyfDirectory.Offset + start), (int)(end - start));
					while (glyf.Length % 4 != 0)
						glyf.WriteByte(0);
				}
			}
			newOffsets[glyphCount] = (uint)glyf.Length;

			MemoryStream loca = new MemoryStream();
			Writer locaWriter = new Writer(loca);
			foreach (uint offset in newOffsets)
			{
				if (_tableLoca.Short)
					locaWriter.WriteUShort((ushort)(offset / 2));
				else
					locaWriter.WriteUInt(offset);
			}

			// Tables are written in tag order, each padded to 4 bytes, after the directory.
			List<Directory> tables = new List<Directory>(_directories.Values);
			tables.Sort(delegate(Directory a, Directory b) { return a.Tag.CompareTo(b.Tag); });
			Dictionary<uint, byte[]> data = new Dictionary<uint, byte[]>();
			foreach (Directory table in tables)
			{
				byte[] bytes;
				if (table.Tag == Defs.TagGlyf)
					bytes = glyf.ToArray();
				else if (table.Tag == Defs.TagLoca)
					bytes = loca.ToArray();
				else
				{
					bytes = new byte[table.Length];
					System.Array.Copy(font, (int)table.Offset, bytes, 0, (int)Math.Min(table.Length, font.Length - table.Offset));
				}
				if (table.Tag == Defs.TagHead && bytes.Length >= 12)
				{
					// checkSumAdjustment is recomputed once the whole file is known.
					bytes[8] = bytes[9] = bytes[10] = bytes[11] = 0;
				}
				data.Add(table.Tag, bytes);
			}

			MemoryStream result = new MemoryStream();
			Writer writer = new Writer(result);
			int numTables = tables.Count;
			int entrySelector = 0;
			while ((1 << (entrySelector + 1)) <= numTables)
				entrySelector++;
			int searchRange = (1 << entrySelector) * 16;
			writer.WriteBlock(new byte[] { font[0], font[1], font[2], font[3] });
			writer.WriteUShort((ushort)numTables);
			writer.WriteUShort((ushort)searchRange);
			writer.WriteUShort((ushort)entrySelector);
			writer.WriteUShort((ushort)(numTables * 16 - searchRange));

			uint position = (uint)(12 + numTables * 16);
			long headOffset = -1;
			foreach (Directory table in tables)
			{
				byte[] bytes = data[table.Tag];
				writer.WriteUInt(table.Tag);
				writer.WriteUInt(Checksum(bytes));
				writer.WriteUInt(position);
				writer.WriteUInt((uint)bytes.Length);
				if (table.Tag == Defs.TagHead)
					headOffset = position;
				position += (uint)((bytes.Length + 3) & ~3);
			}
			foreach (Directory table in tables)
			{
				byte[] bytes = data[table.Tag];
				writer.WriteBlock(bytes);
				for (int pad = bytes.Length; pad % 4 != 0; pad++)
					result.WriteByte(0);
			}

			byte[] subsetFont = result.ToArray();
			if (headOffset >= 0)
			{
				uint adjustment = unchecked(0xB1B0AFBA - Checksum(subsetFont));
				subsetFont[headOffset + 8] = (byte)(adjustment >> 24);
				subsetFont[headOffset + 9] = (byte)(adjustment >> 16);
				subsetFont[headOffset + 10] = (byte)(adjustment >> 8);
				subsetFont[headOffset + 11] = (byte)adjustment;
			}

			_stream = new MemoryStream(subsetFont);
		}

		/// <summary>
		/// The glyph ids a composite glyph is made of (none for a simple glyph).
		/// </summary>
		private static List<int> GetComponents(byte[] font, int glyfOffset, uint[] offsets, int glyph)
		{
			List<int> components = new List<int>();
			int start = glyfOffset + (int)offsets[glyph];
			int end = glyfOffset + (int)offsets[glyph + 1];
			if (end - start < 10 || end > font.Length)
				return components;

			short contours = (short)((font[start] << 8) | font[start + 1]);
			if (contours >= 0)
				return components;

			int position = start + 10;
			while (position + 4 <= end)
			{
				int flags = (font[position] << 8) | font[position + 1];
				components.Add((font[position + 2] << 8) | font[position + 3]);
				position += 4;
				position += (flags & 0x0001) != 0 ? 4 : 2;
				if ((flags & 0x0008) != 0)
					position += 2;
				else if ((flags & 0x0040) != 0)
					position += 4;
				else if ((flags & 0x0080) != 0)
					position += 8;
				if ((flags & 0x0020) == 0)
					break;
			}
			return components;
		}

		private static uint Checksum(byte[] bytes)
		{
			uint sum = 0;
			for (int i = 0; i < bytes.Length; i += 4)
			{
				uint value = 0;
				for (int j = 0; j < 4; j++)
					value = (value << 8) | (i + j < bytes.Length ? bytes[i + j] : (uint)0);
				sum = unchecked(sum + value);
			}
			return sum;
		}
	}
}
