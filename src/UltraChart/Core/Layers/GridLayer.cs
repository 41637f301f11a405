#region Using directives

using System.Drawing;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

#endregion // Using directives

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// GridLayer: Is a composite layer representing a grid for a chart.
	/// </summary>
	/// <remarks>
	/// This class manages an x, y axis pair, typically associated with a common
	/// chart canvas.  Currently left, ..., right are labels for x, while down, ..., up
	/// are labels for y.  left/right and down/up are spatially misleading, misnomers
	/// that try not to waste much memory in this mostly synthetic universe.
	/// </remarks>
	/// <p class="body">This class is never created by the user.  It is created in the
	/// Chart class and manages the axes for that chart.</p>
	[ComVisible(true)]
	public class GridLayer : Layer
	{

			
		/// <summary>
		/// Horizontal buffer zone added around the bounds of the grid layer.
		/// </summary>
		public const int gridBufferZone = 0;
	
		/// <summary>
		/// x axis, with label appearance left and right
		/// </summary>
		protected Axis x_axis;
		/// <summary>
		/// x2 axis, with label appearance left and right.  Not used yet
		/// </summary>
		protected Axis x2_axis;
		/// <summary>
		/// y axis, with label appearance down and up
		/// </summary>
		protected Axis y_axis;
		/// <summary>
		/// y2 axis, with label appearance down and up.  Not used yet
		/// </summary>
		protected Axis y2_axis;

		/// <summary>
		///	Location where the labels should display on the axis.
		/// </summary>
		public bool mOffsetLabelsX;

		/// <summary>
		///	Location where the labels should display on the axis.
		/// </summary>
		public bool mOffsetLabelsY;

		/// <summary>
		/// Chart type
		/// </summary>
		protected Infragistics.UltraChart.Shared.Styles.ChartType chartType;

		/// <summary>
		/// The X property.
		/// </summary>
		public Axis X
		{
			// Consumers such as GanttLayer reach the axes through the grid by name and stop
			// drawing if one is null.
			get
			{
				return this.x_axis;
			}

			set
			{
				// Setting this only replaces the reference and does not re-lay out the grid.
				x_axis = value;
			}
		}

		/// <summary>
		/// The Y property.
		/// </summary>
		public Axis Y
		{
			get
			{
				return this.y_axis;
			}

			set
			{
				y_axis = value;
			}
		}

		/// <summary>
		/// The Y2 property.
		/// </summary>
		public Axis Y2
		{
			get
			{
				return this.y2_axis;
			}

			set
			{
				y2_axis = value;
			}
		}

		/// <summary>
		/// The X2 property.
		/// </summary>
		public Axis X2
		{
			get
			{
				return this.x2_axis;
			}

			set
			{
				x2_axis = value;
			}
		}

		/// <summary>
		/// Should this grid always include zero as an axis label?
		/// </summary>
		public bool zeroAlign = true;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="component">Is the object that owns this layer.</param>
		/// <param name="core">Core chart component.</param>
		public GridLayer( IChartComponent component, ChartCore core )
			: base( component, core )
		{
		}

		/// <summary>
		/// Sets the boundary for this layer.
		/// </summary>
		/// <param name="bounds">The boundary Rectangle.</param>
		public override void SetBounds(Rectangle bounds)
		{
			// The bounds are widened on the left and right only, by gridBufferZone on each side.
			// While that constant is 0 the bounds are unchanged.
			bounds.Inflate(gridBufferZone, 0);

			base.SetBounds(bounds);
		}

		/// <summary>
		/// Generate the list of visibile fields to graph.
		/// </summary>
		/// <param name="scene">Destination to add primitives to.</param>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);
		}

		/// <summary>
		/// Sets an internal flag to let the LabelAxis know
		/// the kind of chart this is for algorithm selection.
		/// </summary>
		/// <param name="type">The requested ChartType.</param>
		public virtual void SetChartType(ChartType type)
		{
			// Only the type is stored here. It is read later when the axes choose their layout.
			chartType = type;
		}

		
	}
}
