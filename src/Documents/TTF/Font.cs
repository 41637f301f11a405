/*
 * Parses a TrueType font stream into the tables and lookups needed to measure characters, map them
 * to glyph ids and describe the font. The constructor reads the table directory and loads each
 * required table by seeking to its offset. It then derives scaled ascent, descent and height,
 * fills the Descriptor, and builds per-character width and glyph id dictionaries from the cmap
 * subtables. Later lookups only read these dictionaries. A missing required table sets Corrupted
 * and stops before anything is derived, leaving the name null, the metrics zero, the dictionaries
 * empty and the descriptor at its defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Utils;
using System.Security.Permissions;
using System.Security;

namespace Infragistics.Documents.TTF
{
    #region Font Class

    internal partial class Font
    {
        private Stream _stream;

        private DirectoryCollection _directories;

        private CMap _tableCMap;
        private Head _tableHead;
        private Loca _tableLoca;
        private HHea _tableHHea;
        private MaxP _tableMaxP;
        private HMtx _tableHMtx;
        private Name _tableName;
        private OS2 _tableOS2;
        private Post _tablePost;

        private string _name;
        private float _ascent;
        private float _descent;
        private float _height;
        private FontStyle _style;

        private Dictionary<char, int> _glyphWidths;
        private Dictionary<char, ushort> _glyphIds;
        /// <summary>
        /// Created empty here; the constructor adds nothing to it.
        /// </summary>
        private Infragistics.Documents.Utils.HashSet<ushort> _activeGlyphs;

        private Descriptor _descriptor;
        /// <summary>
        /// True when the Windows cmap subtable has encoding id 0; the same test swaps bit 32 for
        /// bit 4 in the descriptor flags.
        /// </summary>
        private bool _symbolic;
        private bool _corrupted;

        public Font(Stream stream)
        {
            this._stream = stream;
            this._style = FontStyle.Regular;
            this._glyphWidths = new Dictionary<char, int>(256);
            this._glyphIds = new Dictionary<char, ushort>(256);
            this._activeGlyphs = new Infragistics.Documents.Utils.HashSet<ushort>(256);
            this._descriptor = new Descriptor();

            Reader reader = new Reader(this._stream);

            // A null stream, as GetDataSafe returns when its resource is absent, leaves an empty
            // font that is not marked Corrupted and answers lookups with defaults.
            if (this._stream == null)
                return;

            // Skips the 4-byte version at the start so the table count is read next.
            this._stream.Position = 4;

            this._directories = new DirectoryCollection();

            int tableCount = (int)reader.ReadUShort();
            // Skips three 16-bit fields so the 16-byte table records follow directly.
            this._stream.Position += 6;
            for (int index = 0; index < tableCount; ++index)
            {
                Directory directory = new Directory();
                directory.Load(reader);
                // A repeated tag keeps its first record.
                if (!this._directories.ContainsKey(directory.Tag))
                    this._directories.Add(directory.Tag, directory);
            }

            // Tables are read in this fixed order whatever their order in the file. A missing
            // table marks the font corrupted, but the remaining tables are still read.
            if (this._directories.ContainsKey(Defs.TagCMap))
            {
                this._stream.Position = (long)this._directories[Defs.TagCMap].Offset;
                this._tableCMap = new CMap();
                this._tableCMap.Load(reader);
            }
            else
                this._corrupted = true;

            if (this._directories.ContainsKey(Defs.TagHead))
            {
                this._stream.Position = (long)this._directories[Defs.TagHead].Offset;
                this._tableHead = new Head();
                this._tableHead.Load(reader);
            }
            else
                this._corrupted = true;

            if (this._directories.ContainsKey(Defs.TagLoca))
            {
                Directory directory = this._directories[Defs.TagLoca];
                this._stream.Position = (long)directory.Offset;
                this._tableLoca = new Loca();
                // Head must already be loaded because IndexToLocFormat picks the entry size.
                // Format 0 means 2-byte entries, so a 1000-byte table holds 500 offsets; otherwise
                // 4-byte entries give 250.
                if ((int)this._tableHead.IndexToLocFormat == 0)
                {
                    this._tableLoca.Short = true;
                    this._tableLoca.Length = (ushort)(directory.Length / 2U);
                }
                else
                {
                    this._tableLoca.Short = false;
                    this._tableLoca.Length = (ushort)(directory.Length / 4U);
                }
                this._tableLoca.Load(reader);
            }
            else
                this._corrupted = true;

            if (this._directories.ContainsKey(Defs.TagHHea))
            {
                this._stream.Position = (long)this._directories[Defs.TagHHea].Offset;
                this._tableHHea = new HHea();
                this._tableHHea.Load(reader);
            }
            else
                this._corrupted = true;

            if (this._directories.ContainsKey(Defs.TagMaxP))
            {
                this._stream.Position = (long)this._directories[Defs.TagMaxP].Offset;
                this._tableMaxP = new MaxP();
                this._tableMaxP.Load(reader);
            }
            else
                this._corrupted = true;

            if (this._directories.ContainsKey(Defs.TagHMtx))
            {
                this._stream.Position = (long)this._directories[Defs.TagHMtx].Offset;
                this._tableHMtx = new HMtx();
                // HMtx sizes itself from the HHea and MaxP counts, so those two tables are read
                // first.
                this._tableHMtx.HHea = this._tableHHea;
                this._tableHMtx.MaxP = this._tableMaxP;
                this._tableHMtx.Load(reader);
            }
            else
                this._corrupted = true;

            if (this._directories.ContainsKey(Defs.TagName))
            {
                this._stream.Position = (long)this._directories[Defs.TagName].Offset;
                this._tableName = new Name();
                this._tableName.Load(reader);
            }
            else
                this._corrupted = true;

            if (this._directories.ContainsKey(Defs.TagOS2))
            {
                this._stream.Position = (long)this._directories[Defs.TagOS2].Offset;
                this._tableOS2 = new OS2();
                this._tableOS2.Load(reader);
            }
            else
                this._corrupted = true;

            if (this._directories.ContainsKey(Defs.TagPost))
            {
                this._stream.Position = (long)this._directories[Defs.TagPost].Offset;
                this._tablePost = new Post();
                this._tablePost.Load(reader);
            }
            else
                this._corrupted = true;

            // The glyph data table is only checked for presence, not read.
            if (!this._directories.ContainsKey(Defs.TagGlyf))
                this._corrupted = true;

            if (this._corrupted)
                return;

            // Name record 6, when non-empty, becomes the font name; otherwise Name stays null.
            if (this._tableName.Names[6].Length > 0)
            {
                this._name = this._tableName.Names[6];
                this._descriptor.FontName = this._name;
            }

            // These are ratios to the em size. With ascent 1854, descent 434 and 2048 units,
            // Ascent is about 0.905, Descent 0.212 and Height 1.117. A zero em size leaves all
            // three at 0.
            if ((int)this._tableHead.UnitsPerEm != 0)
            {
                this._ascent = (float)this._tableOS2.USWinAscent / (float)this._tableHead.UnitsPerEm;
                this._descent = (float)this._tableOS2.USWinDescent / (float)this._tableHead.UnitsPerEm;
                this._height = (float)((int)this._tableOS2.USWinAscent + (int)this._tableOS2.USWinDescent) / (float)this._tableHead.UnitsPerEm;
            }

            // Scaled to thousandths of an em with rounding, so a typographic descender of -434 at
            // 2048 units becomes -212.
            this._descriptor.FontAscent = this.EmToMP((int)this._tableOS2.STypeAscender, true);
            this._descriptor.FontDescent = this.EmToMP((int)this._tableOS2.STypeDescender, true);
            // Copied as read and only when positive, so OS/2 tables below version 2 keep the
            // default 700.
            if ((int)this._tableOS2.SCapHeight > 0)
                this._descriptor.FontCapHeight = (int)this._tableOS2.SCapHeight;
            // Integer division runs before the float conversion. Weight class 400 gives 6 and a
            // stem of 86; 700 gives 10 and a stem of 150.
            float weight = (float)((int)this._tableOS2.USWeightClass / 65);
            this._descriptor.FontStemVertical = (int)(50.0 + (double)weight * (double)weight + 0.5);
            int bboxLeft = this.EmToMP((int)this._tableHead.XMin, true);
            int bboxBottom = this.EmToMP((int)this._tableHead.YMin, true);
            // Width and height are differences of separately rounded scaled values, in the same
            // units as left and bottom.
            int bboxWidth = this.EmToMP((int)this._tableHead.XMax, true) - bboxLeft;
            int bboxHeight = this.EmToMP((int)this._tableHead.YMax, true) - bboxBottom;
            this._descriptor.FontBBox = new Rectangle((float)bboxLeft, (float)bboxBottom, (float)bboxWidth, (float)bboxHeight);
            // The post value is divided as 16.16 fixed point, so -786432 becomes -12.
            this._descriptor.FontItalicAngle = (float)this._tablePost.ItalicAngle / 65536f;
            bool fixedPitch = (int)this._tablePost.IsFixedPitch != 0;
            // Starts with bit 32. A symbolic Windows cmap swaps it for bit 4, since 4294967263 is
            // every bit except 32.
            uint flags = 32U;
            if (this._tableCMap.Win != null && (int)this._tableCMap.Win.EncodingId == 0)
            {
                flags |= 4U;
                flags &= 4294967263U;
                this._symbolic = true;
            }
            if (fixedPitch)
                flags |= 1U;
            // FSSelection value 1 adds flag 64 and value 32 adds flag 262144; these two bits later
            // decide the Italic and Bold styles.
            if (((int)this._tableOS2.FSSelection & 1) == 1)
                flags |= 64U;
            if (((int)this._tableOS2.FSSelection & 32) == 32)
                flags |= 262144U;
            this._descriptor.FontFlags = flags;
            // Glyph ids at or above this count take the last metric's advance width, because HMtx
            // stores only this many full entries.
            ushort numberOfHmetrics = this._tableHHea.NumberOfHMetrics;
            if (this._tableCMap.Win != null)
            {
                int segment = 0;
                // The subtable stores twice the segment count.
                int segCount = this._tableCMap.Win.SegCountX2 / 2;
                // Bytes after the 16-byte header and the four per-segment arrays (2 * segCount
                // bytes each) are 2-byte glyph ids. A 1000-byte subtable with 50 segments holds
                // (1000 - 416) / 2 = 292.
                int glyphIdCount = (this._tableCMap.Win.Length - (16 + 8 * segCount)) / 2;
                bool remapSymbols = false;
                // Remapping applies to version 0 OS/2 tables, or when the top bit of the first
                // code page range word is set.
                if ((int)this._tableOS2.Version == 0)
                    remapSymbols = true;
                if ((int)this._tableOS2.Version > 0 && ((int)this._tableOS2.ULCodePageRange[0] & int.MinValue) == int.MinValue)
                    remapSymbols = true;
                while (segment < segCount)
                {
                    int start = (int)this._tableCMap.Win.StartCount[segment];
                    int end = (int)this._tableCMap.Win.EndCount[segment];
                    int code = start;
                    while (code <= end)
                    {
                        ushort glyphId = 0;
                        // A zero range offset maps by delta alone. The ushort cast wraps modulo
                        // 65536, so code 65 with delta -29 gives glyph 36, and code 10 with delta
                        // 65530 gives 4.
                        if ((int)this._tableCMap.Win.IdRangeOffs[segment] == 0)
                        {
                            glyphId = (ushort)(code + (int)this._tableCMap.Win.IdDelta[segment]);
                        }
                        else
                        {
                            // The range offset counts bytes from this segment's slot in the offset
                            // array, and GlyphIdArray starts right after that array. Halving it
                            // and subtracting the slots left (segCount - segment) yields an index:
                            // offset 8 in segment 3 of 5, for code start + 1, gives 4 + 1 - 2 = 3.
                            int glyphIndex = (int)this._tableCMap.Win.IdRangeOffs[segment] / 2 + (code - start) - (segCount - segment);
                            // Out-of-range indexes and zero entries leave glyph 0; only a nonzero
                            // entry gets the delta added.
                            if (glyphIndex >= 0 && glyphIndex < glyphIdCount && (int)this._tableCMap.Win.GlyphIdArray[glyphIndex] != 0)
                                glyphId = (ushort)((int)this._tableCMap.Win.GlyphIdArray[glyphIndex] + (int)this._tableCMap.Win.IdDelta[segment]);
                        }
                        char ch = (char)code;
                        // Codes 61440 to 61695 are shifted down by 61440 onto 0 to 255, so code
                        // 61505 is stored under character 65 instead.
                        if (remapSymbols && code >= 61440 && code <= 61695)
                            ch = (char)(code - 61440);
                        // The first mapping of a character wins. Because the Windows subtable is
                        // walked before the Mac one, its entries take precedence, and a remapped
                        // symbol never replaces a mapping already present for that character.
                        if (!this._glyphWidths.ContainsKey(ch))
                        {
                            // Glyphs below the metric count use their own advance and later glyphs
                            // use the last advance. With no metrics the width is 1000, which also
                            // keeps the null metric list from being indexed.
                            if ((int)glyphId < (int)numberOfHmetrics)
                                this._glyphWidths.Add(ch, this.EmToMP((int)this._tableHMtx.Metrics[(int)glyphId].AdvanceWidth, false));
                            else if ((int)numberOfHmetrics > 0)
                                this._glyphWidths.Add(ch, this.EmToMP((int)this._tableHMtx.Metrics[(int)numberOfHmetrics - 1].AdvanceWidth, false));
                            else
                                this._glyphWidths.Add(ch, 1000);
                        }
                        if (!this._glyphIds.ContainsKey(ch))
                            this._glyphIds.Add(ch, glyphId);
                        checked { ++code; }
                    }
                    checked { ++segment; }
                }
            }
            // The Mac subtable is read as a 256-entry array indexed by character code, filling
            // only characters the Windows pass left unmapped.
            if (this._tableCMap.Mac != null)
            {
                int index = 0;
                while (index < 256)
                {
                    char ch = (char)index;
                    ushort glyphId = this._tableCMap.Mac.GlyphIdArray[index];
                    if (!this._glyphWidths.ContainsKey(ch))
                    {
                        if ((int)glyphId < (int)numberOfHmetrics)
                            this._glyphWidths.Add(ch, this.EmToMP((int)this._tableHMtx.Metrics[(int)glyphId].AdvanceWidth, false));
                        else if ((int)numberOfHmetrics > 0)
                            this._glyphWidths.Add(ch, this.EmToMP((int)this._tableHMtx.Metrics[(int)numberOfHmetrics - 1].AdvanceWidth, false));
                        else
                            this._glyphWidths.Add(ch, 1000);
                    }
                    if (!this._glyphIds.ContainsKey(ch))
                        this._glyphIds.Add(ch, glyphId);
                    checked { ++index; }
                }
            }
            // Styles follow the assembled flag bits, so any change to that assembly also changes
            // Style.
            if (((int)flags & 262144) == 262144)
                this._style |= FontStyle.Bold;
            if (((int)flags & 64) == 64)
                this._style |= FontStyle.Italic;
        }

        public Infragistics.Documents.Utils.HashSet<ushort> ActiveGlyphs
        {
            get { return _activeGlyphs; }
        }

        public float Ascent
        {
            get { return _ascent; }
        }

        public bool Corrupted
        {
            get { return this._corrupted; }
        }

        public float Descent
        {
            get { return _descent; }
        }

        public Descriptor Descriptor
        {
            get { return this._descriptor; }
        }

        public float Height
        {
            get { return _height; }
        }

        public string Name
        {
            get { return this._name; }
        }

        public FontStyle Style
        {
            get { return this._style; }
        }

        public Stream Stream
        {
            get { return this._stream; }
        }

        public bool Symbolic
        {
            get { return this._symbolic; }
        }

        /// <summary>
        /// Prefers the fixed table in Defs. Otherwise characters above 255 that have a glyph id
        /// entry get a name such as g312 from that id, and everything else gets bullet.
        /// </summary>
        public string AGLName(char ch)
        {
            if (Defs.AGLNames.ContainsKey(ch))
                return Defs.AGLNames[ch];

            if (ch > 255 && _glyphIds.ContainsKey(ch))
            {
                int glyphId = _glyphIds[ch];
                return "g" + glyphId.ToString();
            }

            return "bullet";
        }

        /// <summary>
        /// Computes value * 1000 / UnitsPerEm. With round, 0.5 is moved away from zero before
        /// truncation, so -211.9 becomes -212 and 211.5 becomes 212; without it, 488.3 truncates to
        /// 488. Returns 0 when UnitsPerEm is 0.
        /// </summary>
        public int EmToMP(int value, bool round)
        {
            int result = 0;

            if ((int)this._tableHead.UnitsPerEm != 0)
            {
                float scaled = (float)(value * 1000) / (float)this._tableHead.UnitsPerEm;
                if (round)
                {
                    if ((double)scaled < 0.0)
                        scaled -= 0.5f;
                    else
                        scaled += 0.5f;
                }
                result = (int)scaled;
            }

            return result;
        }

        /// <summary>
        /// Returns the width stored by the constructor, or 1000 for characters that no cmap
        /// subtable mapped.
        /// </summary>
        public int GlyphWidth(char ch)
        {
            if (this._glyphWidths.ContainsKey(ch))
                return this._glyphWidths[ch];

            return 1000;
        }

        /// <summary>
        /// Returns 0 for unmapped characters, the same id the cmap walk gives codes with no glyph.
        /// </summary>
        public ushort GlyphId(char ch)
        {
            if (this._glyphIds.ContainsKey(ch))
                return this._glyphIds[ch];

            return 0;
        }

        /// <summary>
        /// Gets the data from font.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <returns><see cref="MemoryStream"/> with the font data.</returns>
        public static MemoryStream GetData(System.Drawing.Font font)
        {
            MemoryStream stream;

            try
            {
                // If the assert or the call under it throws a SecurityException, the embedded
                // resource path is used instead.
                var manageCode = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                manageCode.Assert();
                stream = GetDataUnsafe(font);
            }
            catch (System.Security.SecurityException)
            {
                stream = GetDataSafe(font);
            }

            return stream;
        }

        /// <summary>
        /// A safe implementation of GetData method.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <returns>returns MemoryStream with the font data.</returns>
        private static MemoryStream GetDataSafe(System.Drawing.Font font)
        {
            // Only Bold chooses between the two resources; the font family and other style
            // settings are not consulted.
            string res = font.Bold ? "Verdana_Bold.bin" : "Verdana.bin";

            Type type = typeof(NativeWindowMethods);
            // The resource name is scoped by the namespace of NativeWindowMethods, so the resource
            // must be embedded beside that type.
            Stream source = type.Module.Assembly.GetManifestResourceStream(type, res);
            if (source != null)
            {
                MemoryStream memoryStream = new MemoryStream();

                int b;
                // Copies until ReadByte returns -1, leaving the returned stream positioned at its
                // end; Font's constructor sets Position itself before reading.
                while ((b = source.ReadByte()) >= 0)
                    memoryStream.WriteByte((byte)b);

                return memoryStream;
            }

            // Null when the resource is absent, which Font treats as an empty font.
            return null;
        }
    }

    #endregion
}
