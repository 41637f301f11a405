/*
 * Collects the cell references a formula depends on, by walking the formula's tokens. The
 * constructor replays evaluation on a stack: value tokens are pushed, and each function token pops
 * its arguments and pushes itself as the call's result. Each popped argument, and each token left
 * over at the end, goes through TryAdd. TryAdd keeps only value tokens that hold a reference.
 * Contains and Remove let callers test or edit the list later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Excel.FormulaUtilities.CalcEngine;

namespace Infragistics.Excel.CalcEngine
{
    internal class UltraCalcFormulaReferenceCollection : IExcelCalcReferenceCollection, IEnumerable
    {
        public UltraCalcFormulaReferenceCollection()
        { this.tokenArray = new ArrayList(); }

        public UltraCalcFormulaReferenceCollection(UltraCalcFormulaBase formula) : this()
        {
            // A formula with no token list yields an empty collection.
            if (formula.Tokens == null)
                return;

            // look at each token to see if it is a function
            // and unroll directly-referenced arguments into a 
            // reference collection
            Stack<UltraCalcFormulaToken> stack = new Stack<UltraCalcFormulaToken>();

            foreach (UltraCalcFormulaToken token in formula.Tokens)
            {
                if (token.Type == UltraCalcFormulaTokenType.Value)
                {
                    stack.Push(token);
                    continue;
                }

                // any token that is not a value is a function token
                UltraCalcFunctionToken func = (UltraCalcFunctionToken)token;

                // The stack gives back arguments last-first, so the index counts down. For tokens
                // A1, B1, sum with two arguments, B1 is checked as parameter 1 and then A1 as
                // parameter 0.
                for (int i = func.ArgumentCount - 1; i >= 0; i--)
                {
                    TryAdd(formula, stack.Pop(), func.Function.WillParameterAlwaysBeDereferenced(i), func.Function.GetExpectedParameterClass(i));
                }

                // The function token stands in for the call's result. When a later function pops
                // it, TryAdd ignores it because it is not a value token.
                stack.Push(func);
            }

            // whatever is on the end is the return value token
            while (stack.Count > 0)
            {
                // Tokens left on the stack are the formula's results. They are checked against the
                // result class that the formula's base reference expects.
                TryAdd(formula, stack.Pop(), true, CalcUtilities.GetExpectedFormulaResultTokenClass(formula.BaseReference));
            }
        }

        public void Add(IExcelCalcReference reference)
        {
            this.tokenArray.Add(reference);
        }

        #region ICollection Impl

        public void CopyTo(Array array, int index)
        {
            this.tokenArray.CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return this.tokenArray.IsSynchronized; }
        }

        public int Count
        {
            get { return this.tokenArray.Count; }
        }

        public object SyncRoot
        {
            get { return this.tokenArray.SyncRoot; }
        }

        #endregion

        #region IEnumerable Impl

        public IEnumerator GetEnumerator()
        {
            return this.tokenArray.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// With checkEquality set, an item must equal the reference. Otherwise it is enough for the
        /// given reference to contain the item.
        /// </summary>
        internal bool Contains(IExcelCalcReference reference, bool checkEquality)
        {
            foreach (IExcelCalcReference item in this.tokenArray)
            {
                if (checkEquality)
                {
                    if (reference.Equals(item))
                        return true;
                }
                else if (reference.ContainsReference(item))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only the first equal item is removed, so a reference added twice stays listed once.
        /// </summary>
        internal void Remove(IExcelCalcReference reference)
        {
            for (int i = 0; i < this.tokenArray.Count; i++)
            {
                IExcelCalcReference item = (IExcelCalcReference)this.tokenArray[i];
                if (item.Equals(reference))
                {
                    this.tokenArray.RemoveAt(i);
                    break;
                }
            }
        }

        #region Data

        private ArrayList tokenArray;

        #endregion Data

        #region Private Methods

        /// <summary>
        /// Adds the argument's reference only if it is a reference-valued value token whose
        /// parameter is always dereferenced.
        /// </summary>
        private void TryAdd(UltraCalcFormulaBase formula, UltraCalcFormulaToken currentArgument, bool willParameterAlwaysBeDereferenced, FormulaUtilities.Tokens.TokenClass expectedParameterClass)
        {
            if (currentArgument.Type != UltraCalcFormulaTokenType.Value)
                return;

            UltraCalcValueToken valueToken = (UltraCalcValueToken)currentArgument;

            if (!valueToken.Value.IsReference)
                return;

            IExcelCalcReference reference = (IExcelCalcReference)valueToken.Value.Value;

            if (!willParameterAlwaysBeDereferenced)
                return;

            // check to see if this referene resolves to a single cell reference
            if (formula.IsArrayFormula && expectedParameterClass == FormulaUtilities.Tokens.TokenClass.Value)
            {
                // In an array formula, a value-class parameter keeps its reference only when it
                // resolves to a single cell. A multi-cell region is skipped here.
                IExcelCalcReference resolvedReference = UltraCalcEngine.GetResolvedReference(reference);
                WorksheetRegion resolvedRegion = resolvedReference.Context as WorksheetRegion;
                if (resolvedRegion != null && !resolvedRegion.IsSingleCell)
                    return;

                List<WorksheetRegion> mergedRegionList = resolvedReference.Context as List<WorksheetRegion>;
                if (mergedRegionList != null)
                {
                    // A merged region list counts only when it holds exactly one region and that
                    // region is a single cell.
                    if (mergedRegionList.Count != 1 || !mergedRegionList[0].IsSingleCell)
                        return;
                }
            }

            this.Add(reference);
        }

        #endregion Private Methods
    }
}
