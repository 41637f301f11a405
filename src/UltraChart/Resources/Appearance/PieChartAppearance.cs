using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Contains all presentation settings for a Pie chart (including its inheritors Polar and Doughnut).
	/// <seealso cref="ChartType"/>
	/// <seealso cref="Infragistics.Win.UltraWinChart.ChartImage"/>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PieChartAppearance :  ChartTypeAppearance, IOthersCategory
	{

		private bool		_concentric;
		/// <summary>
		/// Gets/Sets if a Pie chart has concentric layers. There can be multiple Pies generated for each Series,
		/// causing each to be a concentric layer on the chart. If this setting is true, the Pies (from each Series)
		/// will use the same center point.
		/// </summary>
		[DefaultValue(false)]
		[PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
		public bool Concentric
		{
			set
			{
				_concentric = value;
				// Every setter here calls UpdateAll(false, true) after storing the value, so the
				// chart picks up the change; a new property that skips this call stays stale until
				// something else triggers an update.
				UpdateAll( false, true );
			}
			get
			{
				return _concentric;
			}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeConcentric() { return Concentric; }
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private void ResetConcentric() { Concentric = false; }

		private double _concentricSpacing = 0.25;
		/// <summary>
		/// Gets / Sets the amount of space, in terms of percent of the outer-radius, that seperates concentric layers of Pies.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public double ConcentricSpacing
		{
			set
			{
				// Range is 0 to 1 inclusive, a fraction of the outer radius rather than a 0 to 100
				// percentage; 0.25 puts a gap of a quarter of the outer radius between layers.
				ValidatePropertyDouble( "ConcentricSpacing", value, 0, 1);

				_concentricSpacing = value;
				UpdateAll(false, true);
			}
			get
			{
				return _concentricSpacing;
			}
		}
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeConcentricSpacing() { return (ConcentricSpacing != 0.25); }
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private void ResetConcentricSpacing() { ConcentricSpacing = 0.25; }


		private bool _showConcentricLegend = true;
		/// <summary>
		/// Whether or not the slices in a single pie concentric layer will appear in the chart legend automatically.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowConcentricLegend
		{
			set
			{
				_showConcentricLegend = value;
				UpdateAll(false, true);
			}
			get
			{
				return _showConcentricLegend;
			}
		}
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeShowConcentricLegend() { return !ShowConcentricLegend; }
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetShowConcentricLegend() { ShowConcentricLegend = true; }


		/// <summary>
		/// The indices of a series to explicitly break.
		/// </summary>
		public void BreakSlice(int sliceNumber, bool breakSlice)
		{
			// Removing a slice that is not in the list leaves it unchanged; the Contains check
			// below keeps each index in the list at most once.
			if (false == breakSlice)
				breakSlices.Remove(sliceNumber);
			else
			{
				if (false == breakSlices.Contains(sliceNumber))
					breakSlices.Add(sliceNumber);
			}

			UpdateAll(false, true);
		}
		/// <summary>
		/// Holds boxed int slice indices. Reset clears this list in place instead of replacing it,
		/// so an IList handed out earlier still reflects the current state.
		/// </summary>
		private ArrayList breakSlices = new ArrayList();


		/// <summary>
		/// Gets collection of slices that are explicitly being broken.
		/// </summary>
		public IList GetOnlyExplicitlyBrokenSlices()
		{
			// Returns the live list, not a copy; a caller that edits it changes which slices break
			// without triggering UpdateAll.
			return breakSlices;
		}

		/// <summary>
		/// Clears the slices that are explicitly being broken.
		/// </summary>
		public void BreakSliceReset()
		{
			breakSlices.Clear();
			UpdateAll(false, true);
		}


		int dataColumnIndex = -1;
		/// <summary>
		/// Gets/Sets the data column from which to retrieve the pie data.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_107")]
		public int ColumnIndex
		{
			set
			{
				// -1 is allowed and is the default, which ShouldSerializeColumnIndex treats as "no
				// explicit column". The upper bound is 255.
				ValidatePropertyInt( "ColumnIndex", value, -1, 255);

				dataColumnIndex = value;
				UpdateAll(false, true);
			}
			get
			{
				return dataColumnIndex;
			}
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumnIndex() { return dataColumnIndex != -1; }
		[EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetColumnIndex() { ColumnIndex = -1; }

		int breakDistancePercentage = 10;
		/// <summary>
		/// Gets/Sets the percentage of the pies' diameter to push out a broken pie slice.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_109")]
		public int BreakDistancePercentage
		{
			set
			{
				// Range is 0 to 100 percent of the diameter; at the default of 10, a 200-pixel pie
				// pushes a broken slice out by about 20 pixels.
				ValidatePropertyInt( "BreakDistancePercentage", value, 0, 100 );

				breakDistancePercentage = value;
				UpdateAll(false, true);
			}
			get
			{
				return breakDistancePercentage;
			}
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBreakDistancePercentage() { return breakDistancePercentage != 10; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBreakDistancePercentage() { BreakDistancePercentage = 10; }

		int radiusFactor = 90;
		/// <summary>
		/// Gets/Sets the percentage of the chart area to use to size the pie. The remaining area will be
		/// used to position the legend and/or labels.
		/// </summary>
		[LocalizedDescription("SR_240")]
		[NotifyParentProperty(true)]
		public int RadiusFactor
		{
			set
			{
				// There is no range check here, unlike the neighbouring properties, so any int is
				// stored as given.
				radiusFactor = value;
				UpdateAll(false, true);
			}
			get
			{
				return radiusFactor;
			}
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRadiusFactor() { return RadiusFactor != 90; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetRadiusFactor() { RadiusFactor = 90; }

		int startAngle;
		/// <summary>
		/// Gets/Sets the angle to begin pies and inherited variants.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_108")]
		public int StartAngle 
		{
			set
			{
				// Both 0 and 360 are accepted, and both give the same starting direction.
				ValidatePropertyInt( "StartAngle", value, 0, 360 );

				startAngle = value;
				UpdateAll(false, true);
			}
			get
			{
				return startAngle;
			}		
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeStartAngle() { return startAngle != 0; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStartAngle() { StartAngle = 0; }
		bool breakAllSlices;
		/// <summary>
		/// If all slices will appear broken out from the core of the pie.
		/// </summary>
		[LocalizedDescription("SR_110")]
		[NotifyParentProperty(true)]
		public bool BreakAllSlices 
		{
			set
			{
				breakAllSlices = value;
				UpdateAll(false, true);
			}
			get
			{
				return breakAllSlices;
			}		
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBreakAllSlices() { return breakAllSlices; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBreakAllSlices() { BreakAllSlices = false; }

		bool breakAlternatingSlices;
		/// <summary>
		/// If alternating slices will appear broken out from the core of the pie.
		/// </summary>
		[LocalizedDescription("SR_111")]
		[NotifyParentProperty(true)]
		public bool BreakAlternatingSlices 
		{
			set
			{
				breakAlternatingSlices = value;
				UpdateAll(false, true);
			}
			get
			{
				return breakAlternatingSlices;
			}		
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBreakAlternatingSlices() { return breakAlternatingSlices; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBreakAlternatingSlices() { BreakAlternatingSlices = false; }

		bool breakOthersSlice;
		/// <summary>
		/// If the 'others' slice be broken out from the core of the pie.
		/// </summary>
		[LocalizedDescription("SR_112")]
		[NotifyParentProperty(true)]
		public bool BreakOthersSlice 
		{
			set
			{
				breakOthersSlice = value;
				UpdateAll(false, true);
			}
			get
			{
				return breakOthersSlice;
			}		
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBreakOthersSlice() { return breakOthersSlice; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBreakOthersSlice() { BreakOthersSlice = false; }

		double othersCategoryPercent = 3;
		/// <summary>
		/// The percentage threshold used for the 'others' slice.
		/// </summary>
		[LocalizedDescription("SR_113")]
		[NotifyParentProperty(true)]
		public double OthersCategoryPercent
		{
			set
			{
				// There is no range check; the value is stored as given, including negatives or
				// values over 100.
				othersCategoryPercent = value;
				UpdateAll(false, true);
			}
			get
			{
				return othersCategoryPercent;
			}		
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOthersCategoryPercent() { return othersCategoryPercent != 3; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOthersCategoryPercent() { OthersCategoryPercent = 3; }

		string othersCategoryText = "Others";
		/// <summary>
		/// The text used for the 'others' slice.
		/// </summary>
		[DefaultValue("Others")]
		[LocalizedDescription("SR_288")]
		[Localizable(true)]
		[NotifyParentProperty(true)]
		public string OthersCategoryText
		{
			set
			{
				othersCategoryText = value;
				UpdateAll(false, true);
			}
			get
			{
				return othersCategoryText;
			}		
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOthersCategoryText() { return othersCategoryText != "Others"; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOthersCategoryText() { OthersCategoryText = "Others"; }




		int pieThickness = 20;
		/// <summary>
		/// The percentage of regular pie depth to use as this Pie is drawn.
		/// </summary>
		[LocalizedDescription("SR_114")]
		[NotifyParentProperty(true)]
		public int PieThickness
		{
			set
			{
				// Range is 0 to 40 percent of regular pie depth.
				ValidatePropertyInt( "PieThickness", value, 0, 40 );

				pieThickness = value;
				UpdateAll(false, true);
			}
			get
			{
				return pieThickness;
			}		
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializePieThickness() { return pieThickness != 20; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPieThickness() { pieThickness = 20; }


		PieLabelAppearance labelAppearance;
		/// <summary>
		/// Encapsulation of the properties that affect and produce a PieLabelAppearance.
		/// </summary>
		[PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("SR_106")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PieLabelAppearance Labels
		{
			set
			{
				labelAppearance = value;
				// A null value is stored as it is. ShouldSerializeLabels and SetComponent then
				// dereference Labels, so they throw until a non-null value is assigned.
				if (value != null)
				{
					labelAppearance.SetParentAppearance(this);
					labelAppearance.SetParentProperty("Labels");
				}
				UpdateAll(false, true);
			}
			get
			{
				return labelAppearance;
			}		
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLabels() { return Labels.ShouldSerialize(); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLabels() { Labels = new PieLabelAppearance();}


		private ChartTextCollection chartTextAppearance = new ChartTextCollection();
		/// <summary>
		/// A collection of Graphic Text appearances.
		/// </summary>
		[PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_283")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartTextCollection ChartText
		{
			get
			{
				return chartTextAppearance;			
			}
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeChartText() 
		{ 
			if (chartTextAppearance.Count > 0)
				return true;

			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetChartText() 
		{ 
			// Swaps in a new collection rather than clearing the old one. The back-reference must
			// be set again so the new collection refers to this appearance.
			chartTextAppearance = new ChartTextCollection();
			chartTextAppearance.cApp = this;
			UpdateAll(false, true);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			// Every persisted property must appear in this list; leave one out and a non-default
			// value in that property alone will not be saved. ShowConcentricLegend and
			// RadiusFactor are in it too.
			if (ShouldSerializeConcentric() ||
				ShouldSerializeShowConcentricLegend() ||
				ShouldSerializeRadiusFactor() ||
				ShouldSerializeConcentricSpacing() || 
				ShouldSerializeBreakAllSlices() ||
				ShouldSerializeBreakAlternatingSlices() ||
				ShouldSerializeBreakDistancePercentage() ||
				ShouldSerializeBreakOthersSlice() ||
				ShouldSerializeColumnIndex() ||
				ShouldSerializeLabels() ||
				ShouldSerializeOthersCategoryPercent() ||
                ShouldSerializeOthersCategoryText() ||
                    ShouldSerializePieThickness() || ShouldSerializeStartAngle() ||
					ShouldSerializeChartText()
				)
				return true;
			else
				return false;
		}

		public PieChartAppearance()
		{
			// Both constructors link the text collection back to this appearance and create Labels
			// already parented. Any new constructor must do the same, or the later code that reads
			// Labels will fail.
			chartTextAppearance.cApp = this;
			labelAppearance = new PieLabelAppearance(this, "Labels");
		}

		public void SetDataColumnIndex(int i)
		{
			// Sets the field without validation and without UpdateAll, unlike the ColumnIndex
			// setter.
			this.dataColumnIndex = i;
		}

		public PieChartAppearance(IChartComponent component)
			: base(component)
		{
			chartTextAppearance.cApp = this;
			labelAppearance = new PieLabelAppearance(this, "Labels");
		}

		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent (component);
			// Passes the component down so the labels use the same chart component as this
			// appearance.
			Labels.SetComponent (component);
		}
	}
}
