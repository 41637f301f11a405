namespace Infragistics.UltraChart.Core.Layers;

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

/// <summary>
/// 3D doughnut layer; its drawing is done by the shared pie routine, and it keeps the "others"
/// point and the points folded into it through IPointsInOthers.
/// </summary>
[ComVisible(true)]
public class Doughnut3DLayer : ChartLayer3D, IPointsInOthers
{
	#region Member Variables

	/// <summary>
	/// Storage for 'OthersPoint' property
	/// </summary>
	private NumericDataPoint _OthersPoint = null;

	/// <summary>
	/// Storage for 'PointsInOthers' property
	/// </summary>
	private NumericDataPointCollection _PointsInOthers = new NumericDataPointCollection();

	/// <summary>
	/// Define how the pie will be drawn.
	/// <para>2 - Vertical;	Facing at 1'o clock position
	/// <para>1 - Tilted
	/// <para>0 - Horizontal
	/// </summary>
	public int Orientation = 2;

	/// <summary>
	/// 'PieThickness' specify the thickness of the '3.5D' pie
	/// </summary>
	public float PieThickness = 20;

	/// <summary>
	/// 'Doughnut' indicates that current chart will be drawn as a 'Doughnut' chart
	/// </summary>
	internal bool Doughnut = true;

	/// <summary>
	/// 'innerColor' specify the color that is used for the inner doughnut region.
	/// </summary>
	public Color InnerColor = Color.AliceBlue;

	// The index of the slices being drawn.
	private int sliceCount;

	// Total value which has been drawn for the others slice.
	protected double othersCumulativeTotal;

	// ArrayList for others value
	private ArrayList othersArrayList = new ArrayList();
	#endregion

	#region Constructor
	public Doughnut3DLayer(Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core) : base(component, core)
	{
	}
	#endregion

	#region IPointsInOthers Members

	Infragistics.UltraChart.Data.Series.IDataPoint IPointsInOthers.OthersPoint
	{
		get
		{
			return this.OthersPoint;
		}
		set
		{
			// A point that is not a NumericDataPoint is stored as null rather than throwing.
			this.OthersPoint = value as NumericDataPoint;
		}
	}

	private NumericDataPoint OthersPoint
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

	private NumericDataPointCollection PointsInOthers
	{
		get
		{
			return _PointsInOthers;
		}
	}

	/// <summary>
	/// Exposes the same collection instance, so callers adding to this list fill the layer's own
	/// others list.
	/// </summary>
	System.Collections.IList IPointsInOthers.PointsInOthers
	{
		get
		{
			return this.PointsInOthers;
		}
	}

	#endregion

	#region GetAppearance()

	public override ChartAppearance GetAppearance()
	{
		return this.component.GetChartAppearance(ChartAppearanceTypes.Doughnut);
	}

	#endregion

	#region SetData

	public override void SetData(IChartData data)
	{
		base.SetData(data);
		// -1 marks that no slice has been drawn yet for the new data; GetSliceCount returns it
		// until the pie routine advances it.
		this.sliceCount = -1;
	}

	#endregion

	#region FillSceneGraph

	public override void FillSceneGraph(SceneGraph scene)
	{
		base.FillSceneGraph(scene);
		// The base fill runs first so the shared scene state it prepares exists before the pie
		// routine adds the slices.
		this.FillSceneGraphNew(scene);
	}

	private void FillSceneGraphNew(SceneGraph scene)
	{
		// Doughnut and pie share one drawing path; this layer is passed in so the routine can read
		// Doughnut, InnerColor, Orientation and the others fields.
		Pie3DLayer.FillSceneGraphPie(scene, this);
	}

	#endregion

	#region RadianToDegree

	[Obsolete("Please use Infragistics.UltraChart.Core.Util.Geometry.RadianToDegree instead.")]
	public double RadianToDegree(double theta)
	{
		return Geometry.RadianToDegree(theta);
	}

	#endregion

	#region DegreeToRadian
	[Obsolete("Please use Infragistics.UltraChart.Core.Util.Geometry.DegreeToRadian instead.")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public double DegreeToRadian(double degree)
	{
		return Geometry.DegreeToRadian(degree);
	}
	#endregion

	public int GetSliceCount()
	{
		return this.sliceCount;
	}

	/// <summary>
	/// Returns the running total drawn for the others slice, not a value recomputed from the data.
	/// </summary>
	public double GetOthersValue()
	{
		return this.othersCumulativeTotal;
	}

	public override string GetDataInvalidMessage()
	{
		return SR.GetString("SR_1006");
	}

	public ArrayList GetOthersListValue()
	{
		return this.othersArrayList;
	}
}
