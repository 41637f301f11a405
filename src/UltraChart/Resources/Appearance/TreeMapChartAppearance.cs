using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Layers;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Appearance of tree maps: data columns, layout, colors and labels.
	/// </summary>
	[ComVisible(true)]
	public class TreeMapChartAppearance : ChartTypeAppearance
	{
		private Color _BorderColor = Color.Black;
		private int _BorderWidth = 1;
		private string _ChartTitle = "";
		private int _ColorValueIndex = -1;
		private string _ColorValueLabel = "";
		private int _SizeValueIndex = -1;
		private string _SizeValueLabel = "";
		private bool _DisableColorValues = false;
		private int _Margin = 3;
		private double _Rotation = 0.0;
		private bool _ShowColorIntervalAxis = true;
		private bool _ShowHeadersForUnlabeledPoints = false;
		private bool _ShowLabels = true;
		private TreeMapType _TreeMapType = TreeMapType.Default;
		private bool _UseStaticLeafPE = false;
		private int[] _IndexOrder;
		private LabelStyle _LabelStyle = new LabelStyle();
		private PaintElementCollection _PEs = new PaintElementCollection();
		private PaintElement _StaticLeafPE = new PaintElement(Color.LightGray);
		internal System.Collections.ArrayList _colorIntervals = new System.Collections.ArrayList();

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public TreeMapChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public TreeMapChartAppearance(IChartComponent component) : base(component)
		{
		}

		/// <summary>
		/// Outline of the boxes.
		/// </summary>
		[NotifyParentProperty(true)]
		public Color BorderColor
		{
			get { return this._BorderColor; }
			set
			{
				this._BorderColor = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether BorderColor differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderColor()
		{
			return !object.Equals(this._BorderColor, Color.Black);
		}

		/// <summary>
		/// Restores the default BorderColor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderColor()
		{
			this._BorderColor = Color.Black;
		}

		/// <summary>
		/// Width of the box outlines.
		/// </summary>
		[NotifyParentProperty(true)]
		public int BorderWidth
		{
			get { return this._BorderWidth; }
			set
			{
				this._BorderWidth = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether BorderWidth differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderWidth()
		{
			return !object.Equals(this._BorderWidth, 1);
		}

		/// <summary>
		/// Restores the default BorderWidth.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderWidth()
		{
			this._BorderWidth = 1;
		}

		/// <summary>
		/// Label of the root box.
		/// </summary>
		[NotifyParentProperty(true)]
		public string ChartTitle
		{
			get { return this._ChartTitle; }
			set
			{
				this._ChartTitle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ChartTitle differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeChartTitle()
		{
			return !object.Equals(this._ChartTitle, "");
		}

		/// <summary>
		/// Restores the default ChartTitle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetChartTitle()
		{
			this._ChartTitle = "";
		}

		/// <summary>
		/// Data column whose values color the leaves; -1 for none.
		/// </summary>
		[NotifyParentProperty(true)]
		public int ColorValueIndex
		{
			get { return this._ColorValueIndex; }
			set
			{
				this._ColorValueIndex = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ColorValueIndex differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColorValueIndex()
		{
			return !object.Equals(this._ColorValueIndex, -1);
		}

		/// <summary>
		/// Restores the default ColorValueIndex.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColorValueIndex()
		{
			this._ColorValueIndex = -1;
		}

		/// <summary>
		/// Name of the color value shown in tooltips.
		/// </summary>
		[NotifyParentProperty(true)]
		public string ColorValueLabel
		{
			get { return this._ColorValueLabel; }
			set
			{
				this._ColorValueLabel = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ColorValueLabel differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColorValueLabel()
		{
			return !object.Equals(this._ColorValueLabel, "");
		}

		/// <summary>
		/// Restores the default ColorValueLabel.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColorValueLabel()
		{
			this._ColorValueLabel = "";
		}

		/// <summary>
		/// Data column whose values size the boxes; -1 for the first numeric column.
		/// </summary>
		[NotifyParentProperty(true)]
		public int SizeValueIndex
		{
			get { return this._SizeValueIndex; }
			set
			{
				this._SizeValueIndex = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether SizeValueIndex differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSizeValueIndex()
		{
			return !object.Equals(this._SizeValueIndex, -1);
		}

		/// <summary>
		/// Restores the default SizeValueIndex.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSizeValueIndex()
		{
			this._SizeValueIndex = -1;
		}

		/// <summary>
		/// Name of the size value shown in tooltips.
		/// </summary>
		[NotifyParentProperty(true)]
		public string SizeValueLabel
		{
			get { return this._SizeValueLabel; }
			set
			{
				this._SizeValueLabel = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether SizeValueLabel differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSizeValueLabel()
		{
			return !object.Equals(this._SizeValueLabel, "");
		}

		/// <summary>
		/// Restores the default SizeValueLabel.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSizeValueLabel()
		{
			this._SizeValueLabel = "";
		}

		/// <summary>
		/// Whether leaves ignore the color column.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool DisableColorValues
		{
			get { return this._DisableColorValues; }
			set
			{
				this._DisableColorValues = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether DisableColorValues differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDisableColorValues()
		{
			return !object.Equals(this._DisableColorValues, false);
		}

		/// <summary>
		/// Restores the default DisableColorValues.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDisableColorValues()
		{
			this._DisableColorValues = false;
		}

		/// <summary>
		/// Space in pixels between a box and its children.
		/// </summary>
		[NotifyParentProperty(true)]
		public int Margin
		{
			get { return this._Margin; }
			set
			{
				this._Margin = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether Margin differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeMargin()
		{
			return !object.Equals(this._Margin, 3);
		}

		/// <summary>
		/// Restores the default Margin.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMargin()
		{
			this._Margin = 3;
		}

		/// <summary>
		/// Rotation in degrees of circular tree maps.
		/// </summary>
		[NotifyParentProperty(true)]
		public double Rotation
		{
			get { return this._Rotation; }
			set
			{
				this._Rotation = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether Rotation differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRotation()
		{
			return !object.Equals(this._Rotation, 0.0);
		}

		/// <summary>
		/// Restores the default Rotation.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetRotation()
		{
			this._Rotation = 0.0;
		}

		/// <summary>
		/// Whether the legend shows the color intervals on an axis.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool ShowColorIntervalAxis
		{
			get { return this._ShowColorIntervalAxis; }
			set
			{
				this._ShowColorIntervalAxis = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ShowColorIntervalAxis differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeShowColorIntervalAxis()
		{
			return !object.Equals(this._ShowColorIntervalAxis, true);
		}

		/// <summary>
		/// Restores the default ShowColorIntervalAxis.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetShowColorIntervalAxis()
		{
			this._ShowColorIntervalAxis = true;
		}

		/// <summary>
		/// Whether boxes without a label still get a header.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool ShowHeadersForUnlabeledPoints
		{
			get { return this._ShowHeadersForUnlabeledPoints; }
			set
			{
				this._ShowHeadersForUnlabeledPoints = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ShowHeadersForUnlabeledPoints differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeShowHeadersForUnlabeledPoints()
		{
			return !object.Equals(this._ShowHeadersForUnlabeledPoints, false);
		}

		/// <summary>
		/// Restores the default ShowHeadersForUnlabeledPoints.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetShowHeadersForUnlabeledPoints()
		{
			this._ShowHeadersForUnlabeledPoints = false;
		}

		/// <summary>
		/// Whether the boxes are labelled.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool ShowLabels
		{
			get { return this._ShowLabels; }
			set
			{
				this._ShowLabels = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether ShowLabels differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeShowLabels()
		{
			return !object.Equals(this._ShowLabels, true);
		}

		/// <summary>
		/// Restores the default ShowLabels.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetShowLabels()
		{
			this._ShowLabels = true;
		}

		/// <summary>
		/// Layout of the tree map.
		/// </summary>
		[NotifyParentProperty(true)]
		public TreeMapType TreeMapType
		{
			get { return this._TreeMapType; }
			set
			{
				this._TreeMapType = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether TreeMapType differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTreeMapType()
		{
			return !object.Equals(this._TreeMapType, TreeMapType.Default);
		}

		/// <summary>
		/// Restores the default TreeMapType.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTreeMapType()
		{
			this._TreeMapType = TreeMapType.Default;
		}

		/// <summary>
		/// Whether every leaf is painted with StaticLeafPE.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool UseStaticLeafPE
		{
			get { return this._UseStaticLeafPE; }
			set
			{
				this._UseStaticLeafPE = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether UseStaticLeafPE differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeUseStaticLeafPE()
		{
			return !object.Equals(this._UseStaticLeafPE, false);
		}

		/// <summary>
		/// Restores the default UseStaticLeafPE.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetUseStaticLeafPE()
		{
			this._UseStaticLeafPE = false;
		}

		/// <summary>
		/// A range of color values and the colors that run across it.
		/// </summary>
		[ComVisible(true)]
		public class ColorInterval
		{
			/// <summary>Lowest value of the range.</summary>
			public double StartValue;
			/// <summary>Color at the lowest value.</summary>
			public Color StartColor;
			/// <summary>Highest value of the range.</summary>
			public double EndValue;
			/// <summary>Color at the highest value.</summary>
			public Color EndColor;
			/// <summary>Legend text of the range; empty to show the values.</summary>
			public string CustomLabel = "";

			/// <summary>A range with the given ends.</summary>
			public ColorInterval(double startValue, Color startColor, double endValue, Color endColor)
			{
				this.StartValue = startValue;
				this.StartColor = startColor;
				this.EndValue = endValue;
				this.EndColor = endColor;
			}
		}

		/// <summary>Order in which the data columns form the levels of the tree.</summary>
		[NotifyParentProperty(true)]
		public int[] IndexOrder { get { return this._IndexOrder; } set { this._IndexOrder = value; this.UpdateAll(false, true); } }

		/// <summary>Style of the box labels.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LabelStyle LabelStyle { get { return this._LabelStyle; } set { this._LabelStyle = value; this.UpdateAll(false, true); } }

		/// <summary>Paints of the levels of the tree.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaintElementCollection PEs { get { return this._PEs; } }

		/// <summary>Paint of every leaf when UseStaticLeafPE is set.</summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaintElement StaticLeafPE { get { return this._StaticLeafPE; } set { this._StaticLeafPE = value; this.UpdateAll(false, true); } }

		/// <summary>
		/// Color of a value from the color intervals: the interval holding the value, or the
		/// nearest one, blended between its end colors.
		/// </summary>
		public Color GetColorForValue(double value)
		{
			ColorInterval best = null;
			double bestDistance = double.MaxValue;
			foreach (ColorInterval interval in this._colorIntervals)
			{
				double lo = Math.Min(interval.StartValue, interval.EndValue);
				double hi = Math.Max(interval.StartValue, interval.EndValue);
				double distance = value < lo ? lo - value : (value > hi ? value - hi : 0);
				if (distance < bestDistance)
				{
					best = interval;
					bestDistance = distance;
				}
			}
			return best == null ? Color.Empty : GetColorForValueAndInterval(value, best);
		}

		/// <summary>
		/// Color of a value blended between the end colors of the interval; values outside it
		/// take the nearer end color.
		/// </summary>
		public Color GetColorForValueAndInterval(double value, ColorInterval interval)
		{
			double span = interval.EndValue - interval.StartValue;
			double t = span == 0 ? 0 : (value - interval.StartValue) / span;
			t = Math.Max(0, Math.Min(1, t));
			Color a = interval.StartColor, b = interval.EndColor;
			return Color.FromArgb(
				(int)Math.Round(a.A + (b.A - a.A) * t),
				(int)Math.Round(a.R + (b.R - a.R) * t),
				(int)Math.Round(a.G + (b.G - a.G) * t),
				(int)Math.Round(a.B + (b.B - a.B) * t));
		}

		/// <summary>
		/// Whether any property differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeBorderColor() ||
				this.ShouldSerializeBorderWidth() ||
				this.ShouldSerializeChartTitle() ||
				this.ShouldSerializeColorValueIndex() ||
				this.ShouldSerializeColorValueLabel() ||
				this.ShouldSerializeSizeValueIndex() ||
				this.ShouldSerializeSizeValueLabel() ||
				this.ShouldSerializeDisableColorValues() ||
				this.ShouldSerializeMargin() ||
				this.ShouldSerializeRotation() ||
				this.ShouldSerializeShowColorIntervalAxis() ||
				this.ShouldSerializeShowHeadersForUnlabeledPoints() ||
				this.ShouldSerializeShowLabels() ||
				this.ShouldSerializeTreeMapType() ||
				this.ShouldSerializeUseStaticLeafPE();
		}

		/// <summary>
		/// Restores every default.
		/// </summary>
		public void Reset()
		{
			this.ResetBorderColor();
			this.ResetBorderWidth();
			this.ResetChartTitle();
			this.ResetColorValueIndex();
			this.ResetColorValueLabel();
			this.ResetSizeValueIndex();
			this.ResetSizeValueLabel();
			this.ResetDisableColorValues();
			this.ResetMargin();
			this.ResetRotation();
			this.ResetShowColorIntervalAxis();
			this.ResetShowHeadersForUnlabeledPoints();
			this.ResetShowLabels();
			this.ResetTreeMapType();
			this.ResetUseStaticLeafPE();
		}
	}
}
