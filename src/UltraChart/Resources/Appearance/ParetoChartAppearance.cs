using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Shared;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>
    /// Defines the appearance of a chart displaying a pareto chart.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ParetoChartAppearance : ChartTypeAppearance
    {
		#region Constructor
        /// <summary>
        /// This function will initialize an instance of the ParetoChartAppearance class
        /// </summary>
        public ParetoChartAppearance() : this((IChartComponent)null) { }

		/// <summary>
		/// This function will initialize an instance of the ParetoChartAppearance class
		/// </summary>
		/// <param name="component"><see cref="IChartComponent"/> object.</param>
		public ParetoChartAppearance(IChartComponent component) : base(component)
        {
            this._linePE = new PaintElement(this, "LinePE");
			this._linePE.SetNoUpdate(true);
			this._linePE.Fill = Color.Blue;
			this._linePE.SetNoUpdate(false);
			this._lineStyle = GetLineStyle();
		}
		#endregion Constructor

		private LineStyle GetLineStyle()
		{
			LineStyle ls = new LineStyle(this, "LineStyle", this.component);
			ls.SetNoUpdate(true);
			ls.StartStyle = LineCapStyle.RoundAnchor;
			ls.EndStyle = LineCapStyle.RoundAnchor;
			ls.MidPointAnchors = true;
			ls.SetNoUpdate(false);
			return ls;
		}

		#region LineStyle
		private LineStyle _lineStyle;
		/// <summary>
		/// Accesses the LineStyle which indicates the characteristics of the line used to draw the running totals chart.
		/// </summary>
		[LocalizedDescription("SR_1074"), 
#if UWC_FxCop
			NotifyParentProperty(true),
			TypeConverter(typeof(ExpandableObjectConverter)),
#else
			NotifyParentProperty(true), 
			TypeConverter(typeof(ExpandableObjectConverter)), 
#endif
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceModeAttribute( Win.UltraWinChart.PersistenceMode.InnerProperty )]
		public LineStyle LineStyle
		{
			get { return this._lineStyle; }
			set {
                    this._lineStyle = value;
					this.UpdateAll(false, true);
			}
		}

		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeLineStyle()
		{
			return !this.LineStyle.Match(this.GetLineStyle());
		}
		/// <summary>
		/// Resets the <see cref="LineStyle"/> property to its default value.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never)  ]
		public void ResetLineStyle()
		{
			this.LineStyle = this.GetLineStyle();
		}
		#endregion LineStyle

        #region LinePE
        private PaintElement _linePE;
		/// <summary>
		/// Accesses the PaintElement which indicates the characteristics of the line used to draw the running totals chart.
		/// </summary>
		[LocalizedDescription("SR_1075"), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		PersistenceModeAttribute( Win.UltraWinChart.PersistenceMode.InnerProperty ),
#if UWC_FxCop
		NotifyParentProperty(true)]
#else
		NotifyParentProperty(true) ]
#endif
		public PaintElement LinePE
        {
            get { return this._linePE; }
            set {
                    this._linePE = value;
                    if (_linePE.component == null)
					{
						this._linePE.component = this.component;
						this._linePE.SetParentAppearance(this);
						this._linePE.SetParentProperty("LinePE");
                    }
					this.UpdateAll(false, true);
			}
        }

		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeLinePE()
		{
			return !(this.LinePE.Match(new PaintElement(Color.Blue)));
		}
		/// <summary>
		/// Resets the <see cref="LinePE"/> property to its default value.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never)  ]
		public void ResetLinePE()
		{
			this.LinePE = new PaintElement(Color.Blue);
        }
		#endregion LinePE

		#region NullHandling

		private Infragistics.UltraChart.Shared.Styles.NullHandling _nullHandling;
        /// <summary>
        /// Indicates how a null value is graphically represented.
        /// </summary>
		[LocalizedDescription("SR_1076"),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 PersistenceModeAttribute( Win.UltraWinChart.PersistenceMode.Attribute ),
#if UWC_FxCop
		 NotifyParentProperty(true)]
#else
		 NotifyParentProperty(true) ]
#endif
        public Infragistics.UltraChart.Shared.Styles.NullHandling NullHandling
		{
			get { return this._nullHandling; }
			set
            {
				this._nullHandling = value;
				this.UpdateAll(false, true);
			}
		}

		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeNullHandling()
		{
			return (this._nullHandling != Infragistics.UltraChart.Shared.Styles.NullHandling.Zero);
		}

		/// <summary>
		/// Resets the <see cref="NullHandling"/> property to its default value.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never)  ]
		public void ResetNullHandling()
		{
			this.NullHandling = Shared.Styles.NullHandling.Zero;
		}
		#endregion NullHandling

        #region ColumnSpacing

        private double _columnSpacing = 0.50;
        /// <summary>
        /// Sets a value indicating the spacing for the columns (bars) in the pareto chart.
        /// </summary>
        [LocalizedDescription("SR_1077"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        PersistenceModeAttribute( Win.UltraWinChart.PersistenceMode.Attribute ),
#if UWC_FxCop
		NotifyParentProperty(true)]
#else
		NotifyParentProperty(true) ]
#endif
		public double ColumnSpacing
        {
            get { return this._columnSpacing; }
            set {
				this.ValidatePropertyDouble ("ColumnSpacing", value, 0.00, 1.00);
				this._columnSpacing = value;
				this.UpdateAll(false, true);
			}
        }

		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeColumnSpacing()
		{
			return !(this._columnSpacing == 0.50);
		}
		/// <summary>
		/// Resets the <see cref="ColumnSpacing"/> property to its default value.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never)  ]
		public void ResetColumnSpacing()
		{
			this.ColumnSpacing = 0.50;
		}
        #endregion ColumnSpacing

        #region ShowLineInLegend

        private bool _showLineInLegend = true;
        /// <summary>
        /// Sets a value indicating whether the line used to indicate running totals is included in the legend.
        /// </summary>
		[LocalizedDescription("SR_1078"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        PersistenceModeAttribute( Win.UltraWinChart.PersistenceMode.Attribute ),
#if UWC_FxCop
		NotifyParentProperty(true)]
#else
		NotifyParentProperty(true) ]
#endif
		public bool ShowLineInLegend
        {
            get { return this._showLineInLegend; }
            set {
				this._showLineInLegend = value;
				this.UpdateAll(false, true);
			}
        }

		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeShowLineInLegend()
		{
			return !this.ShowLineInLegend;
		}
		/// <summary>
		/// Resets the <see cref="ShowLineInLegend"/> property to its default value.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never)  ]
		public void ResetShowLineInLegend()
		{
			this.ShowLineInLegend = true;
		}
        #endregion ShowLineInLegend

        #region LineLabel

        private string _lineLabel = "Running Total";
        /// <summary>
        /// Gets or sets a value for the caption for the trend line.
        /// </summary>
		[LocalizedDescription("SR_1079"), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		PersistenceModeAttribute( Win.UltraWinChart.PersistenceMode.Attribute ),
#if UWC_FxCop
		NotifyParentProperty(true)]
#else
		NotifyParentProperty(true) ]
#endif
		public string LineLabel
       {
            get { return this._lineLabel; }
            set {
				this._lineLabel = value;
				this.UpdateAll(false, true);
			}
       }

		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeLineLabel()
		{
			return this._lineLabel != "Running Total";
		}
		/// <summary>
		/// Resets the <see cref="LineLabel"/> property to its default value.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never)  ]
		public void ResetLineLabel()
		{
			this.LineLabel = "Running Total";
		}
        #endregion LineLabel
        #region ShouldSerialize
		/// <summary>
		/// This function is used by the designer to determine whether or not to serialize the Appearance object.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
        public override bool ShouldSerialize()
        {
            return this.ShouldSerializeColumnSpacing() ||
                   this.ShouldSerializeLineLabel() ||
                   this.ShouldSerializeLinePE() ||
                   this.ShouldSerializeLineStyle() ||
                   this.ShouldSerializeNullHandling() ||
                   this.ShouldSerializeShowLineInLegend();
        }

		/// <summary>
		/// This function resets the object's member values back to their defaults.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
        public void Reset()
		{
            this.ResetColumnSpacing();
            this.ResetLineLabel();
            this.ResetLinePE();
            this.ResetLineStyle();
            this.ResetNullHandling();
            this.ResetShowLineInLegend();
		}
        #endregion ShouldSerialize
    }
}
