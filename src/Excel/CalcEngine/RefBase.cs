/*
 * Supplies default behavior for calc-engine references: most members return null, false or a
 * #VALUE! error, and subclasses must supply the names and reference tests. Identity rests on the
 * normalized absolute name alone, so hashing and equality both use it, and references of different
 * types with the same normalized name count as equal.
 */
using System;
using Infragistics.Shared;


namespace Infragistics.Excel.CalcEngine
{
	internal abstract class RefBase : IExcelCalcReference
	{
		#region IExcelCalcReference Members

		public virtual object Context
		{
			get{ return null; }
		}

		public virtual string AbsoluteName
		{
			get{ return null; }
		}

		public abstract string NormalizedAbsoluteName { get; }

		public override string ToString()
		{
			return GetType().ToString() + "-" + this.AbsoluteName;
		}

		public override int GetHashCode()
		{
		    return NormalizedAbsoluteName.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			IExcelCalcReference that = obj as IExcelCalcReference;
			// Any IExcelCalcReference can compare equal, not only a RefBase; null and other
			// objects give false.
			if (that != null)
				return that.NormalizedAbsoluteName.Equals(this.NormalizedAbsoluteName);

			return false;
		}

		public virtual ExcelCalcValue Value
		{
			// Writes always throw, naming the runtime type and ElementName; reads give a #VALUE!
			// error rather than null.
			set { throw new UltraCalcException(SR.GetString("Error_ReadOnlyReference", GetType().ToString() + " " + ElementName)); }
			get { return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Value)); }
		}

		public virtual IExcelCalcFormula Formula
		{
			get{ return null; }
		}

		public virtual IExcelCalcReferenceCollection References
		{
			get{ return null; }
		}

		public abstract string ElementName { get; }

		public virtual bool IsEnumerable
		{
			get{ return false; }
		}

		public abstract IExcelCalcReference CreateReference(string inReference);

		public abstract bool ContainsReference(IExcelCalcReference inReference);

		public abstract bool IsSubsetReference(IExcelCalcReference inReference);

		#endregion //IExcelCalcReference Members
	}
}
