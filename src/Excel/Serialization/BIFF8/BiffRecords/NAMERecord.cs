/*
 * Converts defined names between the record and NamedReference objects. Loading decodes option
 * flags, a fixed header, the name, the formula and four optional strings. It then resolves scope
 * from a 1-based sheet index and gets the reference from the current workbook reference. Saving
 * writes the header with a placeholder formula length, then the name and formula, and patches the
 * length once the formula size is known.
 */
#region Using directives
using System;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region NAMERecord
    
	internal class NAMERecord : Biff8RecordBase
	{
		#region Methods
		
			#region Load
		
		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			// Bit 0x01 is hidden, 0x02 function, 0x04 relative references, 0x08 macro name, 0x20
			// built-in and 0x1000 isVBA; when 0x1000 is set, nothing more is read and no reference
			// is created.
			ushort optionFlags = manager.CurrentRecordStream.ReadUInt16();

			bool hidden = ( optionFlags & 0x01 ) == 0x01;
			bool isFunction = ( optionFlags & 0x02 ) == 0x02;
			bool useRelativeReferences = ( optionFlags & 0x04 ) == 0x04;
			bool isMacroName = ( optionFlags & 0x08 ) == 0x08;
			bool isBuiltIn = ( optionFlags & 0x20 ) == 0x20;
			bool isVBA = ( optionFlags & 0x1000 ) == 0x1000;

			if ( isVBA )
				return;

			manager.CurrentRecordStream.ReadByte();

			byte nameLength = ( byte )manager.CurrentRecordStream.ReadByte();

			ushort formulaLength = manager.CurrentRecordStream.ReadUInt16();

			manager.CurrentRecordStream.ReadUInt16();

			ushort indexInLocalSupbook = manager.CurrentRecordStream.ReadUInt16();

			byte possibleDescriptionTextLength = ( byte )manager.CurrentRecordStream.ReadByte();
			byte possibleMenuTextLength = ( byte )manager.CurrentRecordStream.ReadByte();
			byte possibleDescriptionStatusBarLength = ( byte )manager.CurrentRecordStream.ReadByte();
			byte possibleHelpTopicTextLength = ( byte )manager.CurrentRecordStream.ReadByte();

			// Function names are stored with the 6-character "_xlfn." prefix, which is stripped
			// here and added back by Save; "_xlfn.ABC" loads as "ABC".
			string name = manager.CurrentRecordStream.ReadFormattedString( nameLength ).UnformattedString;

			if ( isFunction && name.StartsWith( "_xlfn." ) )
			{
				name = name.Substring( 6 );
			}

			// The formula directly follows the name and must be read before the four optional
			// strings, whose lengths came from the header.
			Formula formula = Formula.Load( manager, manager.CurrentRecordStream, formulaLength, FormulaType.NamedReferenceFormula );

			if ( possibleDescriptionTextLength > 0 )
			{
				manager.CurrentRecordStream.ReadFormattedString( possibleDescriptionTextLength );
			}

			if ( possibleMenuTextLength > 0 )
			{
				manager.CurrentRecordStream.ReadFormattedString( possibleMenuTextLength );
			}

			if ( possibleDescriptionStatusBarLength > 0 )
			{
				manager.CurrentRecordStream.ReadFormattedString( possibleDescriptionStatusBarLength );
			}

			if ( possibleHelpTopicTextLength > 0 )
			{
				manager.CurrentRecordStream.ReadFormattedString( possibleHelpTopicTextLength );
			}

			// Sheet index 0 means workbook scope; any other value n selects Worksheets[n - 1], so
			// 3 maps to the third worksheet.
			object scope = manager.Workbook;
			if ( indexInLocalSupbook > 0 )
			{
				scope = manager.Workbook.Worksheets[ indexInLocalSupbook - 1 ];
			}

			if ( isBuiltIn )
			{
				// A built-in name is stored as one character whose code is the BuiltInName value,
				// converted here to its display name.
				name = NamedReferenceBase.NameFromBuiltInName( ( BuiltInName )name[ 0 ] );
			}

			NamedReference reference = ( NamedReference )manager.CurrentWorkbookReference.GetNamedReference( name, scope, hidden, true );
			reference.FormulaInternal = formula;
			reference.IsFunction = isFunction;
			reference.IsMacroName = isMacroName;

			// Names using relative references or lacking a formula are created but not passed to
			// AddNonExternalNamedReferenceDuringLoad.
			if ( useRelativeReferences || formula == null )
				return;
			manager.AddNonExternalNamedReferenceDuringLoad( reference, hidden );
			
		}

			#endregion Load

			#region Save

		/// <summary>
		/// Saves data in the specified stream.
		/// </summary>
		/// <param name="manager"></param>
		public override void Save(BIFF8WorkbookSerializationManager manager)
		{
			NamedReference reference = ( NamedReference )manager.ContextStack[ typeof( NamedReference ) ];
			if ( reference == null )
				return;

			string name = reference.Name;
			if ( reference.IsBuiltIn )
			{
				name = ( ( char )reference.BuiltInName ).ToString();
			}

			ushort optionFlags = 0;
			if ( reference.Hidden )
				optionFlags |= 0x01;
			if ( reference.IsFunction )
			{
				// The prefix is added after the built-in substitution, so the length byte below
				// includes it: "ABC" becomes "_xlfn.ABC", length 9.
				name = "_xlfn." + name;
				optionFlags |= 0x02;
			}
			if ( reference.IsMacroName )
				optionFlags |= 0x08;
			if ( reference.IsBuiltIn )
				optionFlags |= 0x20;

			manager.CurrentRecordStream.Write( optionFlags );
			manager.CurrentRecordStream.Write( ( byte )0 );
			manager.CurrentRecordStream.Write( ( byte )name.Length );
			// Formula length placeholder at offset 4, after the 2-byte flags and two single bytes;
			// it is patched once the formula is saved.
			manager.CurrentRecordStream.Write( ( ushort )0 ); // will update
			manager.CurrentRecordStream.Write( ( ushort )0 );

			if ( reference.Scope is Workbook )
			{
				manager.CurrentRecordStream.Write( ( ushort )0 );
			}
			else
			{
				int indexInCollection = manager.Workbook.Worksheets.IndexOf( ( Worksheet )reference.Scope );
				// Worksheet scope is written 1-based to match Load: the worksheet at index 2 is
				// written as 3.
				manager.CurrentRecordStream.Write( ( ushort )( indexInCollection + 1 ) );
			}

			manager.CurrentRecordStream.Write( ( byte )0 );
			manager.CurrentRecordStream.Write( ( byte )0 );
			manager.CurrentRecordStream.Write( ( byte )0 );
			manager.CurrentRecordStream.Write( ( byte )0 );

			manager.CurrentRecordStream.Write( name );

			int numberWritten = reference.FormulaInternal == null ? 0 : reference.FormulaInternal.Save( manager, manager.CurrentRecordStream, false, false );

			// Go back to offset 4 to store the size returned by the formula's Save, then return to
			// the end so later writes append.
			manager.CurrentRecordStream.Position = 4;
			manager.CurrentRecordStream.Write( ( ushort )numberWritten );
			manager.CurrentRecordStream.Position = manager.CurrentRecordStream.Length;
		}

			#endregion Save

		#endregion Methods
		#region Type

		/// <summary>
		/// Retrieves a <typeparamref name="BIFF8RecordType"/> specifying type of record.
		/// </summary>
		public override BIFF8RecordType Type
		{
			get
			{
				return BIFF8RecordType.NAME;
			}
		}
		#endregion Type
	}

	#endregion NAMERecord
}
