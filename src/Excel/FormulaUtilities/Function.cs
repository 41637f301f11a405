/*
 * Describes the worksheet functions that formula tokens can name. For each function it holds the
 * number used in function tokens, the allowed argument count, whether it is volatile, and the
 * token class of its result and of each argument. The static table is turned into Function objects
 * the first time any lookup runs. After that, every lookup by name or by number returns one shared
 * instance from one of two dictionaries. Callers use GetExpectedParameterClass to find the class
 * each argument should have, and the last class given for a function covers all later arguments.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Infragistics.Excel.FormulaUtilities.Tokens;

namespace Infragistics.Excel.FormulaUtilities
{
	/// <summary>
	/// A worksheet function as the file format knows it: its number in function tokens, its argument
	/// count, and the token classes of its result and arguments.
	/// </summary>
	internal class Function
	{
		#region Table

		// id, name, min args, max args, return class, argument classes (last repeats), volatile
		private static readonly object[][] table = new object[][]
		{
			new object[] { 0, "COUNT", 0, 30, "V", "R", false },
			new object[] { 1, "IF", 2, 3, "R", "VR", false },
			new object[] { 2, "ISNA", 1, 1, "V", "V", false },
			new object[] { 3, "ISERROR", 1, 1, "V", "V", false },
			new object[] { 4, "SUM", 0, 30, "V", "R", false },
			new object[] { 5, "AVERAGE", 1, 30, "V", "R", false },
			new object[] { 6, "MIN", 1, 30, "V", "R", false },
			new object[] { 7, "MAX", 1, 30, "V", "R", false },
			new object[] { 8, "ROW", 0, 1, "V", "R", false },
			new object[] { 9, "COLUMN", 0, 1, "V", "R", false },
			new object[] { 10, "NA", 0, 0, "V", "V", false },
			new object[] { 12, "STDEV", 1, 30, "V", "R", false },
			new object[] { 14, "FIXED", 2, 3, "V", "V", false },
			new object[] { 15, "SIN", 1, 1, "V", "V", false },
			new object[] { 16, "COS", 1, 1, "V", "V", false },
			new object[] { 17, "TAN", 1, 1, "V", "V", false },
			new object[] { 18, "ATAN", 1, 1, "V", "V", false },
			new object[] { 19, "PI", 0, 0, "V", "V", false },
			new object[] { 20, "SQRT", 1, 1, "V", "V", false },
			new object[] { 21, "EXP", 1, 1, "V", "V", false },
			new object[] { 22, "LN", 1, 1, "V", "V", false },
			new object[] { 23, "LOG10", 1, 1, "V", "V", false },
			new object[] { 24, "ABS", 1, 1, "V", "V", false },
			new object[] { 25, "INT", 1, 1, "V", "V", false },
			new object[] { 26, "SIGN", 1, 1, "V", "V", false },
			new object[] { 27, "ROUND", 2, 2, "V", "V", false },
			new object[] { 29, "INDEX", 2, 4, "R", "RV", false },
			new object[] { 30, "REPT", 2, 2, "V", "V", false },
			new object[] { 31, "MID", 3, 3, "V", "V", false },
			new object[] { 32, "LEN", 1, 1, "V", "V", false },
			new object[] { 33, "VALUE", 1, 1, "V", "V", false },
			new object[] { 34, "TRUE", 0, 0, "V", "V", false },
			new object[] { 35, "FALSE", 0, 0, "V", "V", false },
			new object[] { 36, "AND", 1, 30, "V", "R", false },
			new object[] { 37, "OR", 1, 30, "V", "R", false },
			new object[] { 38, "NOT", 1, 1, "V", "V", false },
			new object[] { 39, "MOD", 2, 2, "V", "V", false },
			new object[] { 46, "VAR", 1, 30, "V", "R", false },
			new object[] { 48, "TEXT", 2, 2, "V", "V", false },
			new object[] { 63, "RAND", 0, 0, "V", "V", true },
			new object[] { 65, "DATE", 3, 3, "V", "V", false },
			new object[] { 66, "TIME", 3, 3, "V", "V", false },
			new object[] { 67, "DAY", 1, 1, "V", "V", false },
			new object[] { 68, "MONTH", 1, 1, "V", "V", false },
			new object[] { 69, "YEAR", 1, 1, "V", "V", false },
			new object[] { 70, "WEEKDAY", 1, 2, "V", "V", false },
			new object[] { 71, "HOUR", 1, 1, "V", "V", false },
			new object[] { 72, "MINUTE", 1, 1, "V", "V", false },
			new object[] { 73, "SECOND", 1, 1, "V", "V", false },
			new object[] { 74, "NOW", 0, 0, "V", "V", true },
			new object[] { 75, "AREAS", 1, 1, "V", "R", false },
			new object[] { 76, "ROWS", 1, 1, "V", "R", false },
			new object[] { 77, "COLUMNS", 1, 1, "V", "R", false },
			new object[] { 78, "OFFSET", 3, 5, "R", "RV", true },
			new object[] { 86, "TYPE", 1, 1, "V", "V", false },
			new object[] { 100, "CHOOSE", 2, 30, "R", "VR", false },
			new object[] { 109, "LOG", 1, 2, "V", "V", false },
			new object[] { 111, "CHAR", 1, 1, "V", "V", false },
			new object[] { 112, "LOWER", 1, 1, "V", "V", false },
			new object[] { 113, "UPPER", 1, 1, "V", "V", false },
			new object[] { 115, "LEFT", 1, 2, "V", "V", false },
			new object[] { 116, "RIGHT", 1, 2, "V", "V", false },
			new object[] { 118, "TRIM", 1, 1, "V", "V", false },
			new object[] { 121, "CODE", 1, 1, "V", "V", false },
			new object[] { 126, "ISERR", 1, 1, "V", "V", false },
			new object[] { 127, "ISTEXT", 1, 1, "V", "V", false },
			new object[] { 128, "ISNUMBER", 1, 1, "V", "V", false },
			new object[] { 129, "ISBLANK", 1, 1, "V", "V", false },
			new object[] { 141, "TIMEVALUE", 1, 1, "V", "V", false },
			new object[] { 148, "INDIRECT", 1, 2, "R", "V", true },
			new object[] { 163, "MDETERM", 1, 1, "V", "A", false },
			new object[] { 164, "MINVERSE", 1, 1, "A", "A", false },
			new object[] { 165, "MMULT", 2, 2, "A", "A", false },
			new object[] { 183, "PRODUCT", 0, 30, "V", "R", false },
			new object[] { 212, "ROUNDUP", 2, 2, "V", "V", false },
			new object[] { 213, "ROUNDDOWN", 2, 2, "V", "V", false },
			new object[] { 219, "ADDRESS", 2, 5, "V", "V", false },
			new object[] { 220, "DAYS360", 2, 3, "V", "V", false },
			new object[] { 221, "TODAY", 0, 0, "V", "V", true },
			new object[] { 227, "MEDIAN", 1, 30, "V", "R", false },
			new object[] { 229, "SINH", 1, 1, "V", "V", false },
			new object[] { 230, "COSH", 1, 1, "V", "V", false },
			new object[] { 231, "TANH", 1, 1, "V", "V", false },
			new object[] { 232, "ASINH", 1, 1, "V", "V", false },
			new object[] { 233, "ACOSH", 1, 1, "V", "V", false },
			new object[] { 234, "ATANH", 1, 1, "V", "V", false },
			new object[] { 261, "ERROR.TYPE", 1, 1, "V", "V", false },
			new object[] { 307, "CORREL", 2, 2, "V", "A", false },
			new object[] { 308, "COVAR", 2, 2, "V", "A", false },
			new object[] { 309, "FORECAST", 3, 3, "V", "VA", false },
			new object[] { 311, "INTERCEPT", 2, 2, "V", "A", false },
			new object[] { 312, "PEARSON", 2, 2, "V", "A", false },
			new object[] { 336, "CONCATENATE", 0, 30, "V", "V", false },
			new object[] { 337, "POWER", 2, 2, "V", "V", false },
			new object[] { 359, "HYPERLINK", 1, 2, "V", "V", false },
		};

		/// <summary>
		/// Name index, matched without regard to case. It stays null until EnsureTables builds it,
		/// so EnsureTables also uses it as the "already built" test.
		/// </summary>
		private static Dictionary<string, Function> byName;
		/// <summary>
		/// Number index, built in the same pass as byName and holding the same instances.
		/// </summary>
		private static Dictionary<int, Function> byId;

		#endregion // Table

		#region Member Variables

		/// <summary>
		/// The function's number in function tokens, taken from the first column of the table.
		/// </summary>
		private int id;
		private string name;
		private int minParams;
		private int maxParams;
		private TokenClass returnClass;
		/// <summary>
		/// One class per letter of the table's argument-class string. Arguments past the end of
		/// this array reuse its last entry, as GetExpectedParameterClass shows.
		/// </summary>
		private TokenClass[] parameterClasses;
		private bool isVolatile;

		#endregion // Member Variables

		/// <summary>
		/// Builds an instance from one table row. It relies on the fixed column order shown above
		/// the table, and the casts throw if a row puts a value of the wrong type in any column.
		/// </summary>
		private Function( object[] row )
		{
			this.id = (int)row[ 0 ];
			this.name = (string)row[ 1 ];
			this.minParams = (int)row[ 2 ];
			this.maxParams = (int)row[ 3 ];
			// Only the first letter of the return-class string is read, so "A" gives Array and "V"
			// gives Value.
			this.returnClass = ToClass( ( (string)row[ 4 ] )[ 0 ] );
			string classes = (string)row[ 5 ];
			this.parameterClasses = new TokenClass[ classes.Length ];
			// Each letter maps to one array entry. INDEX's "RV" gives [Reference, Value], and
			// CONCATENATE's "V" gives a single [Value].
			for ( int i = 0; i < classes.Length; i++ )
				this.parameterClasses[ i ] = ToClass( classes[ i ] );
			this.isVolatile = (bool)row[ 6 ];
		}

		/// <summary>
		/// Only 'R' and 'A' are recognised. Any other letter, including 'V', falls through to
		/// Value.
		/// </summary>
		private static TokenClass ToClass( char c )
		{
			switch ( c )
			{
				case 'R': return TokenClass.Reference;
				case 'A': return TokenClass.Array;
				default: return TokenClass.Value;
			}
		}

		private static void EnsureTables()
		{
			// After the first build this returns at once, so the table is turned into objects only
			// once and every later lookup shares those instances.
			if ( byName != null )
				return;

			// Both dictionaries are filled as locals and stored in the static fields only at the
			// end, so a lookup never sees a half-filled index.
			Dictionary<string, Function> names = new Dictionary<string, Function>( StringComparer.OrdinalIgnoreCase );
			Dictionary<int, Function> ids = new Dictionary<int, Function>();
			foreach ( object[] row in table )
			{
				Function function = new Function( row );
				// The indexer is used instead of Add, so a repeated name or number would replace
				// the earlier entry rather than throw.
				names[ function.name ] = function;
				ids[ function.id ] = function;
			}
			// byId is stored before byName because byName being non-null is what tells
			// EnsureTables the work is done. With this order, byId is already set by the time that
			// test passes.
			byId = ids;
			byName = names;
		}

		#region Static Members

		/// <summary>
		/// These shortcuts do a name lookup on every call. They return the table's shared instance,
		/// or null if the name were absent from the table.
		/// </summary>
		internal static Function SUM { get { return GetFunction( "SUM" ); } }
		internal static Function IF { get { return GetFunction( "IF" ); } }
		internal static Function CHOOSE { get { return GetFunction( "CHOOSE" ); } }
		internal static Function ERROR_TYPE { get { return GetFunction( "ERROR.TYPE" ); } }

		/// <summary>Gets a function by name, or null.</summary>
		internal static Function GetFunction( string name )
		{
			EnsureTables();
			Function function;
			// TryGetValue leaves function null when nothing matches. For example, "sum" finds SUM
			// because of the case-insensitive comparer, while an unknown name returns null.
			byName.TryGetValue( name, out function );
			return function;
		}

		/// <summary>Gets a function by its number in function tokens, or null.</summary>
		internal static Function GetFunction( int id )
		{
			EnsureTables();
			Function function;
			// Same contract as the name lookup: an unlisted number such as 11, which has no row in
			// the table, returns null.
			byId.TryGetValue( id, out function );
			return function;
		}

		#endregion // Static Members

		#region Properties

		internal int ID { get { return this.id; } }

		/// <summary>
		/// True only when the argument count cannot vary. ROUND (2 to 2) is fixed, while IF (2 to
		/// 3) and SUM (0 to 30) are not.
		/// </summary>
		internal bool IsFixedArgs { get { return this.minParams == this.maxParams; } }

		internal bool IsVolatile { get { return this.isVolatile; } }

		internal int MaxParams { get { return this.maxParams; } }

		internal int MinParams { get { return this.minParams; } }

		internal string Name { get { return this.name; } }

		internal TokenClass ReturnClass { get { return this.returnClass; } }

		#endregion // Properties

		internal TokenClass GetExpectedParameterClass( int index )
		{
			// An index inside the class string gets its own class. IF has "VR", so argument 0 is
			// Value and argument 1 is Reference.
			if ( index < this.parameterClasses.Length )
				return this.parameterClasses[ index ];

			// Any later index repeats the last class. For IF's optional third argument (index 2)
			// this gives Reference, and for SUM every index gives Reference.
			return this.parameterClasses[ this.parameterClasses.Length - 1 ];
		}

		public override string ToString()
		{
			return this.name;
		}
	}
}
