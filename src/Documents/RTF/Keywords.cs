/*
 * Defines RTF keyword entries: a base Keyword that pairs a byte symbol with a Target, and
 * subclasses that mark what kind of keyword it is. DestinationKeyword, FlagKeyword and
 * SymbolKeyword add no members, so the type itself is their only distinction. ToggleKeyword
 * carries a bool and ValueKeyword carries an int, which default to false and 0 through constructor
 * chaining. Every field can still be changed through its property after construction.
 */
using System;

namespace Infragistics.Documents.RTF
{
	/// <summary>
	/// Represents the definition of an RTF keyword.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Keyword
	{
		#region Member Variables

		/// <summary>
		/// These fields are protected so subclasses can reach them directly, and the attribute
		/// marks these visible members as not CLS-compliant.
		/// </summary>
		[CLSCompliant (false)]
		protected byte		_symbol;
		[CLSCompliant (false)]
		protected Target	_target;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Stores both arguments unchanged; every subclass constructor passes its own symbol and
		/// target straight through to here.
		/// </summary>
		public Keyword( byte symbol, Target target )
		{
			_symbol		= symbol;
			_target		= target;
		}
		#endregion //Constructor
	
		#region Properties
	
		public byte Symbol
		{
			get
			{
				return _symbol;
			}

			set
			{
				_symbol = value;
			}
		}

		public Target Target
		{
			get
			{
				return _target;
			}

			set
			{
				_target = value;
			}
		}
	
		#endregion //Properties
	}

	/// <summary>
	/// Represents a destination keyword.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DestinationKeyword : Keyword
	{
		#region Constructor

		public DestinationKeyword( byte symbol, Target target ) : base( symbol, target )
		{
		}
		#endregion //Constructor
	}

	/// <summary>
	/// Represents a flag keyword.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FlagKeyword : Keyword 
	{
		#region Constructor

		public FlagKeyword( byte symbol, Target target ) : base( symbol, target )
		{
		}
		#endregion //Constructor
	}

	/// <summary>
	/// Represents a symbol that has no value. 
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class SymbolKeyword : Keyword 
	{
		#region Constructor

		public SymbolKeyword( byte symbol, Target target ) : base( symbol, target )
		{
		}
		#endregion //Constructor
	}

	/// <summary>
	/// Represents a toggle keyword.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ToggleKeyword : Keyword
	{
		#region Member Variables

		private bool _active;

		#endregion //Member Variables
		
		#region Constructor

		/// <summary>
		/// Chains to the three-argument constructor with active false, so a toggle built this way
		/// starts off.
		/// </summary>
		public ToggleKeyword( byte symbol, Target target ) : this( symbol, target, false )
		{
		}

		public ToggleKeyword( byte symbol, Target target, bool active ) : base( symbol, target )
		{
			_active	= active;
		}
		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Settable after construction, so the constructor argument only gives the starting state.
		/// </summary>
		public bool Active
		{
			get
			{
				return _active;
			}

			set
			{
				_active = value;
			}
		}
	
		#endregion //Properties
	}

	/// <summary>
	/// Represents a value keyword.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ValueKeyword : Keyword 
	{
		#region Member Variables

		private int _value;

		#endregion //Member Variables
		
		#region Constructor

		/// <summary>
		/// Chains with value 0, so a keyword built this way reports Value 0 until it is set.
		/// </summary>
		public ValueKeyword( byte symbol, Target target ) : this( symbol, target, 0 )
		{
		}

		public ValueKeyword( byte symbol, Target target, int value ) : base( symbol, target )
		{
			_value	= value;
		}
		#endregion //Constructor

		#region Properties
	
		public int Value
		{
			get
			{
				return _value;
			}

			set
			{
				_value = value;
			}	
		}
	
		#endregion //Properties
	}
}
