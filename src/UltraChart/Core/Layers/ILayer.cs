/*
 * A layer holds its color model, chart data, core, owning component, outer bounds, a string id,
 * visibility and a Hashtable grid, and adds its drawing to a SceneGraph through FillSceneGraph;
 * GetDataInvalidMessage returns a string about its data.
 */
using Infragistics.UltraChart.Data;
using System.Drawing;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.ColorModel;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// ILayer
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface ILayer
	{
        void FillSceneGraph( SceneGraph scene );

		IColorModel ChartColorModel {get;set;}

		IChartData ChartData{get;set;}
		
		ChartCore ChartCore{get;set;}

		IChartComponent ChartComponent{get;set;}

		Rectangle OuterBound {get;set;}

		Rectangle GetInnerBounds();
		
		string GetDataInvalidMessage();
	
		string LayerID	{get;set;}

		bool Visible {get;set;}
		System.Collections.Hashtable  Grid{get;set;}
	}
}
