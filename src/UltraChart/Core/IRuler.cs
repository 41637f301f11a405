/*
 * Joins the full axis contract with the tick-mark settings and adds two read-only properties, a
 * RulerGenre and a Type.
 */
using System;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// IRuler
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface IRuler:IAdvanceAxis, ITickmark
	{
		RulerGenre Genre{get;}
	
		Type Type{get;}
	}
}
