using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing.Design;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// ScatterLineAppearance is an Appearance Object for ScatterLine Chart.
	/// </summary>
	[ ComVisible(true) ]
	public class ScatterLineAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// ScatterLineAppearance constructor.
		/// </summary>
		public ScatterLineAppearance() : this (null)
		{
		}

		/// <summary>
		/// ScatterLineAppearance constructor.
		/// </summary>
		/// <param name="component">A chart component.</param>
		public ScatterLineAppearance(IChartComponent component) : base(component)
		{
			// All four children are created from the same component passed to the base, so they
			// report changes to the same chart from the start; none of them is ever null
			// afterwards.
			scatterAppearance = new ScatterChartAppearance(component);
			lineAppearance = new LineChartAppearance(component);
			dataAppearanceScatter = new DataAppearance(component);
			dataAppearanceLine = new DataAppearance(component);
		}

		#region Line

		/// <summary>
		/// Gets or sets the <see cref="LineChartAppearance"/> object that specifies the appearance of LineChart.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This object is only applied for ScatterLine Chart.
		/// Please refer to <see cref="LineChartAppearance"/>.
		/// </para>
		/// </remarks>
		[ LocalizedCategory("SR_1")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ NotifyParentProperty(true) ]
		[ Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty ) ]
		[ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) ) ]
		[ LocalizedDescription("Win_SR_17") ]
		public LineChartAppearance Line
		{
			get	{ return lineAppearance; }
			set	
			{ 
				// Null is never stored: a null assignment is swapped for a fresh default
				// LineChartAppearance, so Line, ShouldSerializeLine and ResetLine can dereference
				// without checks.
				if (value == null)
					value = new LineChartAppearance(component);

				lineAppearance = value;
				// An object built elsewhere may carry another component or none, so it is rebound
				// to this chart's component before the redraw below.
				lineAppearance.SetComponent(component);
				// The arguments are passed unchanged; their meaning is defined by UpdateAll in the
				// base class.
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the LineAppearance has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the LineAppearance has changed from its default settings.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeLine() 
		{
			// Persistence of Line is delegated entirely to the child, so the designer writes it
			// only when some Line setting differs from its default.
			return this.lineAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the LineAppearance.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public void ResetLine()
		{
			// Resets the child setting by setting, rather than replacing the object, so the
			// instance already held by the designer stays in place.
			this.lineAppearance.ResetDrawStyle();
			this.lineAppearance.ResetEndStyle();
			this.lineAppearance.ResetMidPointAnchors();
			this.lineAppearance.ResetNullHandling();
			this.lineAppearance.ResetStartStyle();
			this.lineAppearance.ResetThickness();
		}

		#endregion Line

		#region Scatter
		/// <summary>
		/// Gets or sets the <see cref="ScatterChartAppearance"/> object that specifies the appearance of ScatterChart.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This object is only applied for ScatterLine Chart.
		/// Please refer to <see cref="ScatterChartAppearance"/>.
		/// </para>
		/// </remarks>
		[ LocalizedCategory("SR_1")]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
        [ NotifyParentProperty(true) ]
		[ Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty ) ]
		[ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) ) ]
		[ LocalizedDescription("Web_SR_15") ]
		public ScatterChartAppearance Scatter
		{
			get	{ return scatterAppearance; }
			set	
			{
				// Same rule as Line: null becomes a new default ScatterChartAppearance bound to
				// this component, so the field is never null.
				if (value == null)
					value = new ScatterChartAppearance(component);

				scatterAppearance = value;
				scatterAppearance.SetComponent(component);
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the ScatterAppearance has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the ScatterAppearance has changed from its default settings.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeScatter() 
		{
			return scatterAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ScatterAppearance.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public void ResetScatter()
		{
			// Each scatter setting is reset in place; the ScatterChartAppearance instance itself
			// is kept.
			this.scatterAppearance.ResetCharacter();
			this.scatterAppearance.ResetCharacterFont();
			this.scatterAppearance.ResetColumnX();
			this.scatterAppearance.ResetColumnY();
			this.scatterAppearance.ResetConnectWithLines();
			this.scatterAppearance.ResetGroupByColumn();
			this.scatterAppearance.ResetIcon();
			this.scatterAppearance.ResetIconSize();
			this.scatterAppearance.ResetUseGroupByColumn();
		}

		#endregion Scatter

		#region ScatterData
		/// <summary>
		/// Gets or sets the <see cref="DataAppearance"/> object that specifies the appearance of related data in this chart.
		/// </summary>
		[ LocalizedDescription("Win_SR_13") ]
		[ NotifyParentProperty(true) ]
		[ Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty ) ]
		[ LocalizedCategory("SR_1")]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) ) ]
		public DataAppearance ScatterData
		{
			get	{ return dataAppearanceScatter; }
			set	
			{
				// Null means "go back to defaults" here, which is how ResetScatterData works.
				if (value == null)
					value = new DataAppearance(component);

				dataAppearanceScatter = value;
				dataAppearanceScatter.SetComponent(component);
				// The new object is marked dirty, unlike Line and Scatter, so the data settings
				// are taken up again on the next update.
				dataAppearanceScatter.SetDirty(true);
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the DataAppearance has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the DataAppearance has changed from its default settings.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeScatterData() 
		{
			return dataAppearanceScatter.ShouldSerialize();
		}

		/// <summary>
		/// Resets the DataAppearance.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public void ResetScatterData()
		{
			// Reset goes through the setter with null, which installs a fresh default
			// DataAppearance and triggers the redraw.
			this.ScatterData = null;
		}

		#endregion ScatterData

		#region LineData
		/// <summary>
		/// Gets or sets the <see cref="DataAppearance"/> object that specifies the appearance of related data in this chart.
		/// </summary>
		[ LocalizedDescription("Win_SR_13") ]
		[ NotifyParentProperty(true) ]
		[ Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty ) ]
		[ LocalizedCategory("SR_1")]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) ) ]
		public DataAppearance LineData
		{
			get	{ return dataAppearanceLine; }
			set	
			{
				if (value == null)
					value = new DataAppearance(component);

				dataAppearanceLine = value;
				dataAppearanceLine.SetComponent(component);
				dataAppearanceLine.SetDirty(true);
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the DataAppearance has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the DataAppearance has changed from its default settings.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeLineData() 
		{
			return dataAppearanceLine.ShouldSerialize();
		}

		/// <summary>
		/// Resets the DataAppearance.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public void ResetLineData()
		{
			// Same as ResetScatterData: the null path in the setter creates, binds and marks a new
			// default object.
			this.LineData = null;
		}

		#endregion LineData

		private ScatterChartAppearance scatterAppearance;
		private LineChartAppearance lineAppearance;
		private DataAppearance dataAppearanceScatter;
		private DataAppearance dataAppearanceLine;

		/// <summary>
		/// Sets the chart component.
		/// </summary>
		/// <param name="chartComponent">Assigns a base chart component to this object.</param>
		public override void SetComponent(IChartComponent chartComponent)
		{
			// The base is updated first, then every child is rebound, so no child keeps pointing
			// at an earlier component.
			base.SetComponent (chartComponent);

			// The getters are used here; they never return null because the constructor and the
			// setters always store an object.
			this.Line.SetComponent(chartComponent);
			this.LineData.SetComponent(chartComponent);
			this.Scatter.SetComponent(chartComponent);
			this.ScatterData.SetComponent(chartComponent);
		}

		/// <summary>
		/// Determines if the Appearance object has been changed (that is, if it needs to be serialized).
		/// </summary>
		/// <returns>true if the object has changed from the default settings; otherwise, false.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public override bool ShouldSerialize()
		{
			// The whole object is written by the designer if any one of its four children differs
			// from its defaults.
			return (scatterAppearance.ShouldSerialize()
				|| lineAppearance.ShouldSerialize()
				|| dataAppearanceScatter.ShouldSerialize()
				|| dataAppearanceLine.ShouldSerialize());
		}
    }
}
