/*
 * Describes the chart component as its parts use it: resize and invalidate requests, appearance
 * lookup by ChartAppearanceTypes, property access by name, data validity reports, event-raising
 * hooks, the series collection and rendering settings.
 */
namespace Infragistics.UltraChart.Resources
{
	using System;
	using System.Drawing;
	using System.Drawing.Text;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Core.Layers;
	using Infragistics.UltraChart.Render;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Core.ColorModel;
	using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Events;
	using Infragistics.UltraChart.Core.Primitives;

	/// <summary>
	/// Summary description for ChartPropertyProvider.
	/// </summary>
	/// <exclude/>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IChartComponent
	{
		void ResizeAll();

		void Invalidate(CacheLevel cacheLevel);

		ChartDataEventArgs GetChartInfoFromPoint(Point point);

		ChartType ChartType{get;}

		OverrideAppearance Override {get;  }
		/// <summary>
		/// Returns the ChartAppearance for a single ChartAppearanceTypes member.
		/// </summary>
		ChartAppearance GetChartAppearance(ChartAppearanceTypes appearanceType);

		void OnAppearanceChanged();

		bool IsDesignMode();

		void ResetDemoData();
		
		/// <summary>
		/// Properties are addressed by their name as a string, and SetProperty also returns an
		/// object.
		/// </summary>
		object GetProperty(string propName);
		object SetProperty(string propName, object newValue);

		string[] UserLayerIndex
		{ get;set; }
		
		/// <summary>
		/// The two DataValidity overloads pass the explanation either as a plain string or as a
		/// ChartDataInvalidEventArgs.
		/// </summary>
		void DataValidity(bool validity, string info);

		void DataValidity(bool validity, ChartDataInvalidEventArgs invalidArgs);

		object GetComponentInfo();

		/// <summary>
		/// Subscribes an event handler to the event with the given name.
		/// </summary>
		/// <param name="evtName"></param>
		/// <param name="handler"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		void Subscribe(string evtName, EventHandler handler);
		ISite Site{get;}
		bool DataBindMe{get;set;}

		/// <summary>
		/// OnFillSceneGraph, OnInterpolateValues and OnUpdated take the event-args types of the
		/// events of the same names, or no arguments at all.
		/// </summary>
		void OnFillSceneGraph(FillSceneGraphEventArgs e);

		void OnInterpolateValues(InterpolateValuesEventArgs e);

		void OnUpdated();

		SeriesCollection Series {get;}

        RenderingType RenderingType
        {
            get;
        }

		SmoothingMode SmoothingMode {get;set;}

		bool IsSavingPreset{get;}

		TextRenderingHint  TextRenderingHint {get;set;}
	}
}
