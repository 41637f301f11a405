/*
 * Defines the calc engine's error types: a base exception, an exception that carries an error
 * value, the error value itself, and a reference that stands in for a failed reference.
 * ExcelCalcErrorValue pairs an error code with a message looked up from resource strings by code.
 * Its ToString returns separate display text. RaiseException turns the value back into a thrown
 * exception. UltraCalcReferenceError answers the IExcelCalcReference members with null, false or
 * empty results, and its Value yields an error value built from its stored code.
 */
using System;
using Infragistics.Excel.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{

	
	



/// <summary>
/// Base exception for calc engine failures; it adds nothing to Exception beyond the type, so
/// callers can catch engine errors separately.
/// </summary>
internal class UltraCalcException : Exception
{
    public UltraCalcException()
        : base()
    {
    }

	public UltraCalcException( string message )
        : base( message )
    {
	}
    
    public UltraCalcException( string message, Exception innerException )
        : base( message, innerException )
    {
	}
}


/// <summary>
/// Thrown by ExcelCalcErrorValue.RaiseException to carry the error value out through a throw.
/// </summary>
internal class UltraCalcErrorException : UltraCalcException
{
	private ExcelCalcErrorValue value;

	public UltraCalcErrorException( ExcelCalcErrorValue errorValue )
	{
		this.value = errorValue;
	}

	public ExcelCalcErrorValue Value
	{
		get { return value; }
	}

	/// <summary>
	/// Returns the error value's display text instead of the usual exception type, message and
	/// stack trace.
	/// </summary>
	public override string ToString()
	{
		return value.ToString();
	}
}

/// <summary>
/// Public, COM-visible error value: a code, a message and an optional payload object, all fixed at
/// construction.
/// </summary>
[System.Runtime.InteropServices.ComVisible( true )]

public class ExcelCalcErrorValue
{
	private ExcelCalcErrorCode errorCode;
	private string errorMessage;
	private object errorValue;


	/// <summary>
	/// The message comes from a resource key chosen by code; any code not listed falls to the
	/// Unknown key.
	/// </summary>
	public ExcelCalcErrorValue( ExcelCalcErrorCode code )
	{
		this.errorCode = code;
		switch( code )
		{
			case ExcelCalcErrorCode.Div:
				this.errorMessage = Infragistics.Shared.SR.GetString( "Error_UCErrorCode_Div" );
				break;
			case ExcelCalcErrorCode.NA:
				this.errorMessage = Infragistics.Shared.SR.GetString( "Error_UCErrorCode_NA" );
				break;
			case ExcelCalcErrorCode.Num:
				this.errorMessage = Infragistics.Shared.SR.GetString( "Error_UCErrorCode_Num" );
				break;
			case ExcelCalcErrorCode.Reference:
				this.errorMessage = Infragistics.Shared.SR.GetString( "Error_UCErrorCode_Reference" );
				break;
			case ExcelCalcErrorCode.Value:
				this.errorMessage = Infragistics.Shared.SR.GetString( "Error_UCErrorCode_Value" );
				break;
			case ExcelCalcErrorCode.Null:
				this.errorMessage = Infragistics.Shared.SR.GetString( "Error_UCErrorCode_Null" );
				break;
			case ExcelCalcErrorCode.Name:
				this.errorMessage = Infragistics.Shared.SR.GetString( "Error_UCErrorCode_Name" );
				break;
			default:
				this.errorMessage = Infragistics.Shared.SR.GetString( "Error_UCErrorCode_Unknown" );
				break;
		}
	}

	/// <summary>
	/// The message is stored as given, with no resource lookup, so it may be null.
	/// </summary>
	public ExcelCalcErrorValue( ExcelCalcErrorCode code, string message )
	{
		this.errorCode = code;
		this.errorMessage = message;
	}

	/// <summary>
	/// The value may be any object; RaiseException checks whether it holds an UltraCalcException to
	/// rethrow.
	/// </summary>
	public ExcelCalcErrorValue( ExcelCalcErrorCode code, string message, object value )
	{
		this.errorCode = code;
		this.errorMessage = message;
		this.errorValue = value;
	}

	public ExcelCalcErrorCode Code { get { return this.errorCode; } }
	public string Message { get { return this.errorMessage; } }
	public object ErrorValue { get { return this.errorValue; } }

	/// <summary>
	/// Uses the Value_ resource keys for display text, which are separate from the Error_ keys used
	/// for Message.
	/// </summary>
	public override string ToString()
	{
		switch( this.errorCode )
		{

			case ExcelCalcErrorCode.Div:
				return Infragistics.Shared.SR.GetString( "Value_UCErrorCode_Div" );
			case ExcelCalcErrorCode.Num:
				return Infragistics.Shared.SR.GetString( "Value_UCErrorCode_Num" );
			case ExcelCalcErrorCode.NA:
				return Infragistics.Shared.SR.GetString( "Value_UCErrorCode_NA" );
			case ExcelCalcErrorCode.Value:
				return Infragistics.Shared.SR.GetString( "Value_UCErrorCode_Value" );
			case ExcelCalcErrorCode.Reference:
				return Infragistics.Shared.SR.GetString( "Value_UCErrorCode_Reference" );
			case ExcelCalcErrorCode.Null:
				return Infragistics.Shared.SR.GetString( "Value_UCErrorCode_Null" );
			case ExcelCalcErrorCode.Name:
				return Infragistics.Shared.SR.GetString( "Value_UCErrorCode_Name" );
			default:
				return Infragistics.Shared.SR.GetString( "Value_UCErrorCode_Unknown" );
		}
	}

	/// <summary>
	/// Never returns: a stored UltraCalcException is rethrown as that same object, keeping its
	/// type; anything else is wrapped in a new UltraCalcErrorException around this value.
	/// </summary>
	internal void RaiseException()
	{
		if ( this.errorValue is UltraCalcException )
			throw (UltraCalcException)this.errorValue;
		throw new UltraCalcErrorException( this );
	}
}



internal class UltraCalcReferenceError : IExcelCalcReference
{
	private string message;
	private string reference;
	private ExcelCalcErrorCode errorCode;

	/// <summary>
	/// Built from reference text, errorCode keeps the enum's default; built from a code, reference
	/// and message stay null.
	/// </summary>
	public UltraCalcReferenceError( string reference, string message )
	{
		this.message = message;
		this.reference = reference;
	}

	public UltraCalcReferenceError( ExcelCalcErrorCode errorCode )
	{
		this.errorCode = errorCode;
	}

	public string Message { get { return this.message; } }

	internal ExcelCalcErrorCode ErrorCode { get { return this.errorCode; } }

	#region IExcelCalcReference Members

	object IExcelCalcReference.Context { get { return null; } }
	IExcelCalcReference IExcelCalcReference.CreateReference( string reference ) { return null; }
	string IExcelCalcReference.AbsoluteName { get { return this.reference; } }
	string IExcelCalcReference.ElementName { get { return this.reference; } }
	/// <summary>
	/// Each read builds a new error value from the stored code; assigned values are dropped.
	/// </summary>
	ExcelCalcValue IExcelCalcReference.Value { get { return new ExcelCalcValue( new ExcelCalcErrorValue( this.errorCode ) ); } set { } }
	IExcelCalcFormula IExcelCalcReference.Formula { get { return null; } }
	IExcelCalcReferenceCollection IExcelCalcReference.References { get { return null; } }
	bool IExcelCalcReference.IsEnumerable { get { return false; } }
	/// <summary>
	/// Contains only itself, by object identity.
	/// </summary>
	bool IExcelCalcReference.ContainsReference( IExcelCalcReference reference ) { return (object)this == (object)reference; }
	bool IExcelCalcReference.IsSubsetReference( IExcelCalcReference reference ) { return false; }
	string IExcelCalcReference.NormalizedAbsoluteName { get { return string.Empty; } }
	#endregion
}
}
