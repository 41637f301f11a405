// Stand-in for the formula engine types the present calc-value files name (Infragistics.Win.CalcEngine):
// error values and codes, references and the reference-node kinds. The engine itself is absent.
using System;

namespace Infragistics.Win.CalcEngine
{
	public enum UltraCalcErrorCode { Reference = 0, Value, Div, NA, Num, Null, Name, Circularity }

	public enum ReferenceNodeType { Control = 0, Range, Formula }

	/// <summary>An error result of a formula.</summary>
	public class UltraCalcErrorValue
	{
		public UltraCalcErrorValue(UltraCalcErrorCode code) : this(code, null, null) { }
		public UltraCalcErrorValue(UltraCalcErrorCode code, string message) : this(code, message, null) { }
		public UltraCalcErrorValue(UltraCalcErrorCode code, string message, object errorValue) { Code = code; Message = message; ErrorValue = errorValue; }
		public UltraCalcErrorCode Code { get; private set; }
		public string Message { get; private set; }
		public object ErrorValue { get; private set; }
		public override string ToString() { return "#" + Code.ToString().ToUpperInvariant(); }
		/// <summary>Throws this error as an UltraCalcErrorException.</summary>
		public void RaiseException() { throw new UltraCalcErrorException(this); }
	}

	/// <summary>Something a formula can refer to.</summary>
	public interface IUltraCalcReference
	{
		string AbsoluteName { get; }
		string ElementName { get; }
		UltraCalcValue Value { get; set; }
		IUltraCalcReference CreateReference(string referenceString);
		bool IsSubsetReference(IUltraCalcReference reference);
		bool ContainsReference(IUltraCalcReference reference);
		object Context { get; }
	}
}

namespace Infragistics.Win.CalcEngine
{
	/// <summary>Raised with an error value as its payload.</summary>
	public class UltraCalcErrorException : Exception
	{
		public UltraCalcErrorException(UltraCalcErrorValue value) : base(value == null ? null : value.Message) { Value = value; }
		public UltraCalcErrorValue Value { get; private set; }
		public override string ToString() { return Value == null ? base.ToString() : Value.ToString(); }
	}

	/// <summary>A value that cannot be used where a value is expected.</summary>
	public class UltraCalcValueException : Exception { public UltraCalcValueException() { } public UltraCalcValueException(string message) : base(message) { } }

	/// <summary>A number that cannot be used where a number is expected.</summary>
	public class UltraCalcNumberException : Exception { public UltraCalcNumberException() { } public UltraCalcNumberException(string message) : base(message) { } }

	/// <summary>A value that holds a reference.</summary>
	public class UCReference
	{
		public UCReference(IUltraCalcReference reference) { Reference = reference; }
		public IUltraCalcReference Reference { get; private set; }
	}

	/// <summary>The reference given when a value does not refer to anything.</summary>
	public class UltraCalcReferenceError : IUltraCalcReference
	{
		private readonly string name, message;
		public UltraCalcReferenceError(string name, string message) { this.name = name; this.message = message; }
		public string AbsoluteName { get { return name; } }
		public string ElementName { get { return name; } }
		public UltraCalcValue Value { get { return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Reference, message)); } set { } }
		public IUltraCalcReference CreateReference(string referenceString) { return this; }
		public bool IsSubsetReference(IUltraCalcReference reference) { return false; }
		public bool ContainsReference(IUltraCalcReference reference) { return false; }
		public object Context { get { return null; } }
	}
}
