using System;
using System.Collections.Generic;
using System.IO;
using Infragistics.Excel.Serialization.BIFF8;
using System.Text;

namespace Infragistics.Excel.Serialization
{
	/// <summary>
	/// The data of one BIFF8 record, its CONTINUE records joined on. When reading, the record and its
	/// continuations are read whole from the workbook stream; when writing, data is collected and
	/// <see cref="WriteTo"/> writes the record, split into CONTINUE records at the block boundaries.
	/// Strings are kept whole in a block where they fit, and a string split across blocks starts its
	/// continuation with a new option byte, as the format requires.
	/// </summary>
	internal class BiffRecordStream : IDisposable
	{
		internal const int MaxBlockSize = 8224;

		private BIFF8RecordType recordType;
		private MemoryStream data;
		private List<int> blockStarts = new List<int>();
		private WorkbookSerializationManager manager;

		#region Constructors

		/// <summary>
		/// Creates an empty record to be written.
		/// </summary>
		internal BiffRecordStream( WorkbookSerializationManager manager, BIFF8RecordType recordType )
		{
			this.manager = manager;
			this.recordType = recordType;
			this.data = new MemoryStream();
			this.blockStarts.Add( 0 );
		}

		/// <summary>
		/// Reads the record at the current position of the workbook stream, with its CONTINUE records.
		/// </summary>
		internal BiffRecordStream( WorkbookSerializationManager manager, Stream workbookStream )
		{
			this.manager = manager;
			this.data = new MemoryStream();

			BinaryReader reader = new BinaryReader( workbookStream );
			this.recordType = (BIFF8RecordType)reader.ReadUInt16();
			int length = reader.ReadUInt16();
			this.blockStarts.Add( 0 );
			this.data.Write( reader.ReadBytes( length ), 0, length );

			while ( workbookStream.Position + 4 <= workbookStream.Length )
			{
				ushort nextType = reader.ReadUInt16();
				if ( nextType != (ushort)BIFF8RecordType.CONTINUE || this.recordType == BIFF8RecordType.CONTINUE )
				{
					workbookStream.Position -= 2;
					break;
				}

				int continueLength = reader.ReadUInt16();
				this.blockStarts.Add( (int)this.data.Length );
				this.data.Write( reader.ReadBytes( continueLength ), 0, continueLength );
			}

			this.data.Position = 0;
		}

		#endregion // Constructors

		#region Properties

		public long Length
		{
			get { return this.data.Length; }
		}

		public long Position
		{
			get { return this.data.Position; }
			set { this.data.Position = value; }
		}

		public int PositionInCurrentBlock
		{
			get { return (int)( this.data.Position - this.CurrentBlockStart ); }
		}

		public int BytesAvailableInCurrentBlock
		{
			get
			{
				int next = this.NextBlockStart;
				if ( next >= 0 )
					return (int)( next - this.data.Position );

				return (int)( MaxBlockSize - ( this.data.Position - this.CurrentBlockStart ) );
			}
		}

		internal BIFF8RecordType RecordType
		{
			get { return this.recordType; }
		}

		private int CurrentBlockStart
		{
			get
			{
				int start = 0;
				foreach ( int blockStart in this.blockStarts )
				{
					if ( blockStart <= this.data.Position )
						start = blockStart;
				}
				return start;
			}
		}

		private int NextBlockStart
		{
			get
			{
				foreach ( int blockStart in this.blockStarts )
				{
					if ( blockStart > this.data.Position )
						return blockStart;
				}
				return -1;
			}
		}

		#endregion // Properties

		#region Methods

		public void Dispose()
		{
			this.data.Dispose();
		}

		/// <summary>
		/// Ends the current block: what is written next goes into a new CONTINUE record.
		/// </summary>
		public void CapCurrentBlock()
		{
			int position = (int)this.data.Position;
			if ( position != this.CurrentBlockStart && this.blockStarts.Contains( position ) == false )
				this.blockStarts.Add( position );
		}

		public long Seek( long offset, SeekOrigin origin )
		{
			return this.data.Seek( offset, origin );
		}

		#region Read

		public byte ReadByte()
		{
			int value = this.data.ReadByte();
			if ( value < 0 )
				throw new EndOfStreamException();

			return (byte)value;
		}

		public byte[] ReadBytes( int count )
		{
			byte[] buffer = new byte[ count ];
			int read = this.data.Read( buffer, 0, count );
			if ( read < count )
				throw new EndOfStreamException();

			return buffer;
		}

		public short ReadInt16()
		{
			return BitConverter.ToInt16( this.ReadBytes( 2 ), 0 );
		}

		public ushort ReadUInt16()
		{
			return BitConverter.ToUInt16( this.ReadBytes( 2 ), 0 );
		}

		public int ReadInt32()
		{
			return BitConverter.ToInt32( this.ReadBytes( 4 ), 0 );
		}

		public uint ReadUInt32()
		{
			return BitConverter.ToUInt32( this.ReadBytes( 4 ), 0 );
		}

		public ulong ReadUInt64()
		{
			return BitConverter.ToUInt64( this.ReadBytes( 8 ), 0 );
		}

		public double ReadDouble()
		{
			return BitConverter.ToDouble( this.ReadBytes( 8 ), 0 );
		}

		/// <summary>
		/// Reads a string whose character count comes first, stored in one or two bytes.
		/// </summary>
		public FormattedString ReadFormattedString( LengthType lengthType )
		{
			int length = lengthType == LengthType.EightBit ? this.ReadByte() : this.ReadUInt16();
			return this.ReadFormattedString( length );
		}

		/// <summary>
		/// Reads a string of the given character count: option byte, optional run count and
		/// extension size, the characters, then the runs and the extension.
		/// </summary>
		public FormattedString ReadFormattedString( int length )
		{
			byte options = this.ReadByte();
			bool isUncompressed = ( options & 0x01 ) != 0;
			bool hasExtension = ( options & 0x04 ) != 0;
			bool hasRuns = ( options & 0x08 ) != 0;

			int runCount = hasRuns ? this.ReadUInt16() : 0;
			int extensionLength = hasExtension ? this.ReadInt32() : 0;

			StringBuilder text = new StringBuilder( length );
			for ( int i = 0; i < length; i++ )
			{
				// A continuation starting inside the characters repeats the option byte.
				if ( i > 0 && this.blockStarts.Contains( (int)this.data.Position ) )
					isUncompressed = ( this.ReadByte() & 0x01 ) != 0;

				text.Append( isUncompressed ? (char)this.ReadUInt16() : (char)this.ReadByte() );
			}

			FormattedString result = new FormattedString( text.ToString() );

			for ( int i = 0; i < runCount; i++ )
			{
				int firstChar = this.ReadUInt16();
				int fontIndex = this.ReadUInt16();

				if ( this.manager == null )
					continue;

				FormattingRun run = new FormattingRun( result, firstChar, this.manager.Workbook );
				if ( fontIndex < this.manager.Fonts.Count && this.manager.Fonts[ fontIndex ] != null )
					run.Font.SetFontFormatting( this.manager.Fonts[ fontIndex ] );

				result.FormattingRuns.Add( run );
			}

			if ( extensionLength > 0 )
				this.data.Seek( extensionLength, SeekOrigin.Current );

			return result;
		}

		#endregion // Read

		#region Write

		public void Write( byte[] buffer )
		{
			this.data.Write( buffer, 0, buffer.Length );
		}

		public void Write( byte[] buffer, int offset, int count )
		{
			this.data.Write( buffer, offset, count );
		}

		public void Write( byte value )
		{
			this.data.WriteByte( value );
		}

		public void Write( sbyte value )
		{
			this.data.WriteByte( (byte)value );
		}

		public void Write( bool value )
		{
			this.data.WriteByte( (byte)( value ? 1 : 0 ) );
		}

		public void Write( short value )
		{
			this.Write( BitConverter.GetBytes( value ) );
		}

		public void Write( ushort value )
		{
			this.Write( BitConverter.GetBytes( value ) );
		}

		public void Write( int value )
		{
			this.Write( BitConverter.GetBytes( value ) );
		}

		public void Write( uint value )
		{
			this.Write( BitConverter.GetBytes( value ) );
		}

		public void Write( long value )
		{
			this.Write( BitConverter.GetBytes( value ) );
		}

		public void Write( double value )
		{
			this.Write( BitConverter.GetBytes( value ) );
		}

		/// <summary>
		/// Writes the option byte and the characters of a string, without its length.
		/// </summary>
		public void Write( string value )
		{
			this.WriteStringCharacters( value ?? string.Empty, 0 );
		}

		/// <summary>
		/// Writes a string with its character count first.
		/// </summary>
		public void Write( string value, LengthType lengthType )
		{
			this.Write( new FormattedString( value ?? string.Empty ), lengthType );
		}

		/// <summary>
		/// Writes a string with its character count first, then its formatting runs.
		/// </summary>
		public void Write( FormattedString value, LengthType lengthType )
		{
			string text = value.UnformattedString;
			List<FormattingRun> runs = value.HasFormatting ? value.FormattingRuns : null;

			int headerSize = ( lengthType == LengthType.EightBit ? 1 : 2 ) + 1 + ( runs != null ? 2 : 0 );

			// The header and the first character are kept together in one block.
			if ( this.BytesAvailableInCurrentBlock < headerSize + 2 )
				this.CapCurrentBlock();

			if ( lengthType == LengthType.EightBit )
				this.Write( (byte)text.Length );
			else
				this.Write( (ushort)text.Length );

			byte options = 0x01;
			if ( runs != null )
				options |= 0x08;

			this.Write( options );

			if ( runs != null )
				this.Write( (ushort)runs.Count );

			this.WriteCharacters( text );

			if ( runs != null )
			{
				foreach ( FormattingRun run in runs )
				{
					if ( this.BytesAvailableInCurrentBlock < 4 )
						this.CapCurrentBlock();

					this.Write( (ushort)run.FirstFormattedChar );
					this.Write( (ushort)Math.Max( 0, run.Font.Element.IndexInFontCollection ) );
				}
			}
		}

		/// <summary>
		/// Writes the option byte and the characters of a string, without its length; the runs are
		/// written by the caller.
		/// </summary>
		public void Write( FormattedString value, bool writeLength )
		{
			if ( writeLength )
				this.Write( value, LengthType.SixteenBit );
			else
				this.Write( value.UnformattedString );
		}

		private void WriteStringCharacters( string text, byte extraOptions )
		{
			this.Write( (byte)( 0x01 | extraOptions ) );
			this.WriteCharacters( text );
		}

		private void WriteCharacters( string text )
		{
			foreach ( char c in text )
			{
				if ( this.BytesAvailableInCurrentBlock < 2 )
				{
					this.CapCurrentBlock();
					this.Write( (byte)0x01 );
				}
				this.Write( (ushort)c );
			}
		}

		/// <summary>
		/// Writes the record to the workbook stream: a header and the first block, then a CONTINUE
		/// record for each further block.
		/// </summary>
		internal void WriteTo( Stream output )
		{
			byte[] bytes = this.data.ToArray();
			List<int> starts = new List<int>( this.blockStarts );
			starts.Sort();

			// Blocks longer than the format allows are cut further.
			List<int> bounds = new List<int>();
			for ( int i = 0; i < starts.Count; i++ )
			{
				int start = starts[ i ];
				int end = i + 1 < starts.Count ? starts[ i + 1 ] : bytes.Length;
				for ( int s = start; s < end || s == start; s += MaxBlockSize )
				{
					bounds.Add( s );
					if ( end - s <= MaxBlockSize )
						break;
				}
			}

			BinaryWriter writer = new BinaryWriter( output );
			for ( int i = 0; i < bounds.Count; i++ )
			{
				int start = bounds[ i ];
				int end = i + 1 < bounds.Count ? bounds[ i + 1 ] : bytes.Length;
				writer.Write( (ushort)( i == 0 ? this.recordType : BIFF8RecordType.CONTINUE ) );
				writer.Write( (ushort)( end - start ) );
				writer.Write( bytes, start, end - start );
			}
			writer.Flush();
		}

		#endregion // Write

		#endregion // Methods
	}

	/// <summary>
	/// How the character count of a string is stored.
	/// </summary>
	internal enum LengthType
	{
		EightBit,
		SixteenBit,
	}
}
