/*
 * Internal contract exposing one read-only ArrayList named EmptyStylesUsed.
 */
using System.Collections;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core.Layers
{
	internal interface IMultiEmptyStyles
	{
		ArrayList EmptyStylesUsed{get;}
	}
}
