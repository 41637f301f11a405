/*
 * Sorts CLR and SqlTypes types into numeric, string, date/time and small-integer categories, and
 * converts values to DateTime. The four tables are built once in the static constructor and
 * exposed through read-only properties. Callers test membership by key, because every stored value
 * is true. The two date helpers clamp tick counts to the valid DateTime range and turn arbitrary
 * objects into dates.
 */
namespace Infragistics.UltraChart.Data
{
	using System;
	using System.Collections;
	using System.Data.SqlTypes;


	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class Util
	{
		static private Hashtable _NumericTypes;
		static private Hashtable _StringTypes;
		static private Hashtable _DateTimeTypes;
		static private Hashtable _Int32Types;

		static Util()
		{
			_NumericTypes = new Hashtable();
			// The chained assignment stores true under every listed type. Only the presence of a
			// key matters, since the Hashtable indexer returns null for any type that was never
			// added.
			_NumericTypes[typeof(double)] = _NumericTypes[typeof(int)]
				= _NumericTypes[typeof(long)] = _NumericTypes[typeof(short)]
				= _NumericTypes[typeof(float)] = _NumericTypes[typeof(byte)]
				= _NumericTypes[typeof(Decimal)]
				= _NumericTypes[typeof(SqlByte)] = _NumericTypes[typeof(SqlDecimal)]
				= _NumericTypes[typeof(SqlInt16)] = _NumericTypes[typeof(SqlInt32)]
				= _NumericTypes[typeof(SqlInt64)] = _NumericTypes[typeof(SqlMoney)]
				= _NumericTypes[typeof(SqlSingle)] = true;

			_StringTypes = new Hashtable();
			_StringTypes[typeof(String)] = _StringTypes[typeof(char)] 
				= _StringTypes[typeof(SqlString)] = true;

			_DateTimeTypes = new Hashtable();
			_DateTimeTypes[typeof(DateTime)] = _DateTimeTypes[typeof(SqlDateTime)] = true;

			_Int32Types = new Hashtable();
			// Lists only types whose whole range fits in an Int32, so long and SqlInt64 are left
			// out. Byte and SqlByte also appear in the numeric table.
			_Int32Types[typeof(Int32)] = _Int32Types[typeof(Int16)] = _Int32Types[typeof(byte)] = _Int32Types[typeof(SqlInt32)] = _Int32Types[typeof(SqlInt16)] = _Int32Types[typeof(SqlByte)] = true;
		}

		/// <summary>
		/// Each property hands out the shared table itself, so a key added by any caller changes
		/// the classification for every other caller.
		/// </summary>
		static public Hashtable NumericTypes{get{return _NumericTypes;}}
		static public Hashtable StringTypes{get{return _StringTypes;}}
		static public Hashtable DateTimeTypes{get{return _DateTimeTypes;}}
		static public Hashtable Int32Types{get{return _Int32Types;}}

        /// <summary>
        /// Returns the value unchanged if it is already a DateTime, otherwise parses its text; null
        /// or unparseable text gives DateTime.MinValue rather than throwing.
        /// </summary>
        /// <summary>
        /// The date of the given ticks, held inside the range DateTime can represent.
        /// </summary>
        static public DateTime ValidDateTime( long ticks )
        {
            // DateTime.MinValue.Ticks is 0, so negative ticks give MinValue, and long.MaxValue
            // clamps to DateTime.MaxValue instead of throwing ArgumentOutOfRangeException.
            return new DateTime( Math.Max( DateTime.MinValue.Ticks, Math.Min( DateTime.MaxValue.Ticks, ticks ) ) );
        }

        static public DateTime DateTimeFromObject( object timeObject )
        {
            if ( timeObject is DateTime )
                return (DateTime)timeObject;

            if ( timeObject != null )
            {
                // Only FormatException is swallowed. Text is parsed with the current culture, so
                // the same string can give different dates on different machines.
                try
                {
                    return DateTime.Parse( timeObject.ToString( ) );
                }
                catch ( FormatException )
                {
                }
            }

            return DateTime.MinValue;
        }
	}
}
