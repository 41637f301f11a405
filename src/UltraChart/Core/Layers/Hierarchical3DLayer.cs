/*
 * Shared 3D renderer for funnel, cone and pyramid charts; subclasses supply the appearance, the
 * chart type tag and extra rotation offsets. FillSceneGraph fits a square into the outer bound and
 * builds a FunnelChart3D with the view rotation. HierarchicalLayer.GetFunnelPoints supplies the
 * points, possibly with an Others point, and each point is added as a part with its colour and
 * percent of total. The chart's primitives and labels then become scene elements. PointsInOthers
 * is cleared and refilled on every fill, and OthersPoint holds the grouped point, so
 * IPointsInOthers readers see the latest fill.
 */
namespace Infragistics.UltraChart.Core.Layers;

using System;
using System.Drawing;
using System.Collections;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

[ComVisible(true)]
public abstract class Hierarchical3DLayer : ChartLayer3D, IPointsInOthers
{
	#region Member Variables

	/// <summary>
	/// Filled by GetFunnelPoints during each FillSceneGraph.
	/// </summary>
	private NumericDataPointCollection _PointsInOthers = new NumericDataPointCollection();
	private NumericDataPoint _OthersPoint = null;
	
	#endregion

	#region Constructor

	protected Hierarchical3DLayer(IChartComponent component, ChartCore core) : base(component, core)
	{
	}
	#endregion

	#region IPointsInOthers Members

	public virtual NumericDataPointCollection PointsInOthers
	{
		get
		{
			return _PointsInOthers;
		}
	}

	System.Collections.IList IPointsInOthers.PointsInOthers
	{
		get
		{
			return this.PointsInOthers;
		}
	}

	/// <summary>
	/// The setter casts with as, so a point that is not a NumericDataPoint stores null.
	/// </summary>
	Infragistics.UltraChart.Data.Series.IDataPoint IPointsInOthers.OthersPoint
	{
		get
		{
			return this.OthersPoint;
		}
		set
		{
			this.OthersPoint = value as NumericDataPoint;
		}
	}

	public virtual NumericDataPoint OthersPoint
	{
		get
		{
			return _OthersPoint;
		}
		set
		{
			_OthersPoint = value;
		}
	}

	#endregion

	/// <summary>
	/// Tag passed to PreparePathPrimitives for the generated primitives.
	/// </summary>
	protected abstract ChartType ForChartType
	{
		get;
	}

	/// <summary>
	/// Degrees added to the base X rotation before conversion to radians; subclasses override this
	/// to turn their shape.
	/// </summary>
	protected virtual float TransformOffsetX
	{
		get
		{
			return 0f;
		}
	}

	protected virtual float TransformOffsetY
	{
		get
		{
			return 0f;
		}
	}

	#region FillSceneGraph

	public override void FillSceneGraph(SceneGraph scene)
	{
		//22455 - These variables and derived properties will be overridden by derived
		//classes to offset the funnel specific boundaries.
		Hierarchical3DAppearance appear = (Hierarchical3DAppearance)this.GetAppearance();
		// GetAppearance is cast to Hierarchical3DAppearance, so each subclass's appearance must be
		// of that type.
		View3DAppearance view = (View3DAppearance)this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.View3D);
		ColorAppearance colors = (ColorAppearance)this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Color);

		// Cleared first because GetFunnelPoints adds to this collection, and entries from an
		// earlier render would otherwise remain.
		this.PointsInOthers.Clear();

		// Calculate the scale factor for this chart
		float scale = view.Scale / 100.0f;
		//ScaleDownChart for AllowChartShrinking property set to False
		if (this.ShouldDecreaseScale())
		{
			scale = scale / 2.0f;
		}


		float factor = scale;

		// The chart is a square whose side is scale times the smaller outer side; a 600x400 bound
		// at (0,0) with Scale 100 gives bounds (100, 0, 400, 400).
		float diameter = factor * Math.Min(this.OuterBound.Width, this.OuterBound.Height);
		PointF center = new PointF(this.OuterBound.Left + this.OuterBound.Width / 2.0f, this.OuterBound.Top + this.OuterBound.Height / 2.0f) ;
		RectangleF bounds = new RectangleF(center.X - diameter / 2f, center.Y - diameter / 2.0f, diameter, diameter);

		// Orientation angles in radians
		double xrot = Geometry.DegreeToRadian(144f - view.XRotation + this.TransformOffsetX);
		// The angles start at 144 degrees about X and 12 about Y, minus the view rotation plus the
		// subclass offset; a cone with XRotation 0 gets 144 + 180 = 324 degrees about X.
		double yrot = Geometry.DegreeToRadian(12f - view.YRotation + this.TransformOffsetY);
		double zrot = Geometry.DegreeToRadian(0f - view.ZRotation);

		LabelStyle labelStyle = new LabelStyle(appear.Labels.Font, appear.Labels.FontColor, false, false, false, StringAlignment.Center, StringAlignment.Center, TextOrientation.Horizontal);
		// All three shapes are drawn by FunnelChart3D, with the shape details coming from the
		// appearance.
		FunnelChart3D ch = new FunnelChart3D(bounds, (float)xrot, (float)yrot, (float)zrot, (int)view.Perspective, appear);

		// Build up an array list of sorted(decending) numeric data points.
		HierarchicalLayer.GetFunnelPointsResult axResult = HierarchicalLayer.GetFunnelPoints(this.ChartData, appear.OthersCategoryText, appear.OthersCategoryPercent, appear.Sort, this.PointsInOthers, labelStyle, this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Data) as DataAppearance, this.ChartCore, appear.Labels.FormatString);

		// The series index selects colours; data that is not a SeriesCollection uses index 0.
		SeriesCollection allSeries = this.ChartData as SeriesCollection;
		int seriesIndex;

		if (allSeries != null)
			seriesIndex = allSeries.IndexOf(axResult.Series);
		else
			seriesIndex = 0;
		
		//23001 -auto generated colors for funnel/cones/pyramids should be the same for 2D and 3D 
		if( this is Pyramid3DLayer || this is Cone3DLayer )
		{
			// Reversing changes the order in which parts are added below, and with it the
			// index-driven colour sequence.
			axResult.Points.Reverse();
		}

		// Assigns the field directly, so an override of the OthersPoint setter is not run here.
		this._OthersPoint = axResult.OthersPoint;
		// Create the funnel chart.
		for (int nIndex = 0; nIndex < axResult.Points.Count; nIndex++)
		{
			// Get the color.
			NumericDataPoint axValue = axResult.Points[nIndex];
			int dataPointIndex;
			// The Others point takes its colour index from OthersRow; every other point uses its
			// position in the source series.
			if (axValue == axResult.OthersPoint)
				dataPointIndex = axResult.OthersRow;
			else
				dataPointIndex = axResult.Series.Points.IndexOf(axValue);




			Color c1, c2;
			this.GetColors(out c1, out c2, this.ChartColorModel, dataPointIndex, seriesIndex, axValue.Value, colors, axValue, this.ChartData, false, false );
			// Each part gets its percent of the total; e.g. a value of 25 out of a total of 200
			// gives 12.5.
			ch.AddPartInfo(axValue.Value, c1, c2, dataPointIndex, 0, axValue, axResult.Series, (axValue.Value/axResult.Total) * 100.0, axValue.Label);
		}
		ch.Initialize();	// Prepares all step data for the chart.

		// Wind PathPrimitives from those arraylists.
		ArrayList fillGraphics = ch.GetFillPrimitives( new PointF( bounds.X+bounds.Width/2, bounds.Y+bounds.Height/2 ) );
		ArrayList outlineGraphics = ch.GetOutlinePrimitives();
		// Converts the chart's outline and fill lists into scene path primitives tagged with the
		// subclass's chart type.
		this.PreparePathPrimitives( outlineGraphics, fillGraphics, colors, scene, view, this.ForChartType);

        // Labels
		Font fontByPoints = new Font( appear.Labels.Font, appear.Labels.Font.Style );
        // Label positions are adjusted against the outer bound before any label elements are
        // created.
        Pie3DLayer.ResolveOverlaps( ch.Labels, fontByPoints, this.OuterBound );
		if (appear.Labels.Visible){
			foreach (Label3DPosition pos in ch.Labels)
			{
                // Creates one label element set per position, passing a Flash flag only when a
                // component exists and renders as Flash.
                Pie3DLayer.CreateLabelElements( pos, appear.Labels.FormatString, appear.Labels.Font, 
					appear.Labels.BorderColor, appear.Labels.FillColor, 						
						appear.Labels.BorderThickness, scene, ChartCore, 
						appear.Labels.LeaderLineThickness, appear.Labels.LeaderLinesVisible, 
						appear.Labels.LeaderLineEndStyle, appear.Labels.LeaderLineDrawStyle,						
                        appear.Labels.BorderDrawStyle, appear.Labels.FontColor, appear.Labels.LeaderLineColor, 
                        this.OuterBound, (this.ChartComponent != null) ? this.ChartComponent.RenderingType == RenderingType.Flash : false, appear.Labels.HorizontalAlign, appear.Labels.VerticalAlign, Rectangle.Empty,
						false);
			}
		}
	}

	#endregion
	
	public override string GetDataInvalidMessage()
	{
		return SR.GetString("SR_20062_57");
	}

	protected override void ValidateDataForChart()
	{
		// The base result is kept, and negative values can only turn it false.
		base.ValidateDataForChart();

		SeriesCollection sc = this.data as SeriesCollection;
		if (sc != null)
		{
		    // Only the first NumericSeries is scanned: the outer break follows its point loop, and
		    // non-numeric series before it are passed over. For data that is not a
		    // SeriesCollection, the data minimum must be at least zero.
		    foreach(ISeries s in sc)
		    {
		        NumericSeries ns = s as NumericSeries;

		        if (ns != null)
		        {
		            foreach (NumericDataPoint dp in ns.Points)
		            {
		                if (dp.Value < 0)
		                {
		                    this.dataIsValid = false;		
		                    break;
		                }
		            }
		            break;
		        }
		    }
		}
		else
		    this.dataIsValid = this.dataIsValid & this.data.GetDataMin() >= 0 ;
	}

}
