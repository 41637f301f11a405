/*
 * Wraps an existing calc reference and forwards the interface members to it, except Formula, which
 * returns the formula read from the wrapped reference when the wrapper was built. Equality and
 * hashing also go to the wrapped reference, so a wrapper and the reference it wraps share a hash
 * code.
 */
using Infragistics.Shared; 

namespace Infragistics.Excel.CalcEngine
{
	/// <summary>
	/// An implementation of <see cref="IExcelCalcReference"/> interface that wraps
	/// another reference giving access to its properties through the interface.
	/// </summary>
	internal class FormulaReference : IExcelCalcReference
	{
		private IExcelCalcReference reference;
		private IExcelCalcFormula formula;

		internal FormulaReference( IExcelCalcReference reference )
		{
			this.reference = reference;
			// The formula is read once here, so later changes to the wrapped reference's Formula
			// are not seen through this wrapper. A null reference throws at this point.
			this.formula = reference.Formula;
		}

		public bool ContainsReference( IExcelCalcReference inReference )
		{
			return reference.ContainsReference( inReference );
		}

		public IExcelCalcReferenceCollection References { get { return reference.References; } }

		public bool IsSubsetReference( IExcelCalcReference inReference )
		{
			return reference.IsSubsetReference( inReference );
		}

		public IExcelCalcReference CreateReference( string referenceString )
		{
			return reference.CreateReference( referenceString );
		}

		public object Context { get { return reference.Context; } }

		public ExcelCalcValue Value { get { return reference.Value; } set { reference.Value = value; } }

		public string AbsoluteName { get { return reference.AbsoluteName; } }

		public string NormalizedAbsoluteName { get { return reference.NormalizedAbsoluteName; } }

		public string ElementName { get { return reference.ElementName; } }
		
		public bool IsEnumerable { get { return reference.IsEnumerable; } }
		
		public IExcelCalcFormula Formula { get { return formula; } }

		public IExcelCalcReference UnderlyingReference
		{
			get { return reference; }
		}

		public override int GetHashCode( )
		{
			return reference.GetHashCode( );
		}

		public override bool Equals( object obj )
		{
			// An object that is not an IExcelCalcReference reaches CompareReferences as null
			// through the as cast.
			return UltraCalcEngine.CompareReferences( reference, obj as IExcelCalcReference );
		}
	}
}
