/*
 * Holds a formula's tokens in a private ArrayList in the order Add appends them. The ICollection
 * count, copy, sync and enumeration members all forward to that list, so enumeration returns
 * tokens in insertion order.
 */
using System;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Excel.Serialization;
using Infragistics.Excel.CalcEngine;
using FUC = Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFormulaTokenCollection  : ICollection
	{
		public UltraCalcFormulaTokenCollection()
		{
            this.TokenArray = new ArrayList();
		}

        public void Add(UltraCalcFormulaToken token)
        {
			this.TokenArray.Add(token);
        }

		#region ICollection Impl

		public void CopyTo(Array array, int index)
		{
			this.TokenArray.CopyTo( array, index );
		}

		public bool IsSynchronized
		{
			get { return this.TokenArray.IsSynchronized; }
		}

		public int Count
		{
			get { return this.TokenArray.Count; }
		}

		public object SyncRoot
		{
			get { return this.TokenArray.SyncRoot; }
		}

		#endregion

		#region IEnumerable Impl

		public IEnumerator GetEnumerator()
		{
            return this.TokenArray.GetEnumerator();
		}

		#endregion

        /// <summary>
        /// Created in the constructor and never replaced, so it is never null.
        /// </summary>
        private ArrayList TokenArray;
	}
}
