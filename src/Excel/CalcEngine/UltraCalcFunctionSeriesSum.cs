/*
 * Computes a power series, summing each coefficient times x raised to n plus a multiple of the
 * step. The coefficients are collected first because they are the last argument, then reversed
 * before step, n and x are popped.
 */
using System;

namespace Infragistics.Excel.CalcEngine
{
	internal class UltraCalcFunctionSeriesSum : BuiltInFunctionBase
	{
		public override string Name
		{
			get { return "seriessum"; }
		}

		public override int MinArgs
		{
			get { return 4; }
		}

		public override int MaxArgs
		{
			get { return 4; }
		}

		protected override ExcelCalcValue Evaluate( ExcelCalcNumberStack numberStack, int argumentCount )
		{
			// The count excludes the three scalar arguments x, n and step.
			ExcelCalcValue[] coefficients = GetArguments( numberStack, argumentCount - 3, true );
			Array.Reverse( coefficients );
			ExcelCalcValue step = numberStack.Pop();
			if ( step.IsError )
				return new ExcelCalcValue( step.ToErrorValue() );
			int stepValue = step.ToInt();
			ExcelCalcValue n = numberStack.Pop();
			if ( n.IsError )
				return new ExcelCalcValue( n.ToErrorValue() );
			int nValue = n.ToInt();
			ExcelCalcValue x = numberStack.Pop();
			if ( x.IsError )
				return new ExcelCalcValue( x.ToErrorValue() );
			double xValue = x.ToDouble();

			// The power starts at n and rises by the step for each coefficient: x=2, n=1, step=2
			// and coefficients 1 and 3 give 1*2^1 + 3*2^3 = 26.
			int power = nValue;
			double sum = 0;
			foreach ( ExcelCalcValue coefficient in coefficients )
			{
				// An error coefficient stops the loop and returns that error, discarding the
				// partial sum.
				if ( coefficient.IsError )
					return new ExcelCalcValue( coefficient.ToErrorValue() );
				double c = coefficient.ToDouble();
				double totalFactor = c * Math.Pow( xValue, power );
				sum += totalFactor;
				power += stepValue;
			}
			return new ExcelCalcValue( sum );
		}
	}
}
