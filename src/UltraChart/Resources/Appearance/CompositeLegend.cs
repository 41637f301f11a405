/*
 * Builds the scene-graph primitives for a chart legend that spans several chart layers, and holds
 * the legend's persisted appearance settings. FillSceneGraph resets the per-draw state, draws the
 * border and picks one of four layouts. A single bubble layer, any candle layer or any heat-map
 * layer gets its own special legend. Otherwise FindItemSize collects one LegendItemData per series
 * or data point into legendItemsData and works out the item height and the column grid. The
 * drawing loop then places text and a symbol for each item using GetPosition and DrawSymbol.
 * Layers can be restored from a pipe-delimited key string through ChartLayerList, and
 * PopulateChartLayers resolves that string later.
 */
#region Using directives

using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.ColorModel;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Core.Annotations;
#endregion Using directives

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	///Class that defines the appearance of the composite legend.
	/// </summary>
	[TypeConverter(typeof(ChartCollectionObjectConverter))]
	[ComVisible(true)]
	public class CompositeLegend : ChartAppearance, System.ICloneable, System.IDisposable
	{
		private const int SYMBOL_SIZE_MIN = 3;

		/// <summary>
		/// Set by the scan at the start of FillSceneGraph when any legend layer is a Pareto chart.
		/// FindItemSize and DrawSymbol read it afterwards, so that scan must run first.
		/// </summary>
		private bool pareto;
		private ParetoChartAppearance paretoApp;
		/// <summary>
		/// Grid dimensions computed by FindItemSize. numOfRow is the number of items that fit in
		/// one column, and GetColumn/GetRow divide item indexes by it.
		/// </summary>
		private int numOfCol;
		private int numOfRow;
		/// <summary>
		/// Height in pixels of one legend row: the tallest measured label, rounded up. The symbol
		/// square is also this tall.
		/// </summary>
		private int itemHeight;
		/// <summary>
		/// Count of entries added to legendItemsData during the current FindItemSize pass. It is
		/// reset to 0 by Reset.
		/// </summary>
		private int numOfItems;
		/// <summary>
		/// Pixel width of each legend column, indexed by column number. GetPosition sums the widths
		/// of earlier columns to get an item's x offset.
		/// </summary>
		private ArrayList columnSize = new ArrayList();
		/// <summary>
		/// Holds LegendItemData entries in the order FindItemSize discovers them. Both the drawing
		/// loop and DrawSymbol index into it by item number.
		/// </summary>
		private ArrayList legendItemsData = new ArrayList();

		#region Virtual Methods

		/// <summary>
		/// Only the label style is disposed here; the border, paint element and layer collection
		/// are left alone.
		/// </summary>
		virtual public void Dispose()
		{
			if (this._LabelStyle != null)
			{
				this._LabelStyle.Dispose();
			}
		}
		#endregion Virtual Methods

		#region Virtual Property Implementations

		/// <summary>
		/// Pushes the no-update flag down to every owned sub-object, so that batched property
		/// changes on the children do not each raise an update.
		/// </summary>
		public override void SetNoUpdate(bool noUpdate)
		{
			base.SetNoUpdate(noUpdate);

			this.ChartLayers.SetNoUpdate(noUpdate);
			this.Border.SetNoUpdate(noUpdate);
			this.PE.SetNoUpdate(noUpdate);
			this.LabelStyle.SetNoUpdate(noUpdate);
		}
		#endregion Virtual Property Implementations

		#region Constructor

		/// <summary>
		/// Needed for cloning
		/// </summary>
		public CompositeLegend() : this(null)
		{
		}

		/// <summary>
		/// Creates fresh child appearances bound to the given component. The parameterless
		/// constructor passes null here, so a clone starts with no component until SetComponent is
		/// called.
		/// </summary>
		public CompositeLegend(IChartComponent chartComponent) : base(chartComponent)
		{
			this._PE = new PaintElement(this, "PE");
			this._Border = new BorderAppearance(chartComponent);
			this._ChartLayers = new ChartLayerCollection(chartComponent);
			this._LabelStyle = new LabelStyle();
			this._LabelStyle.component = chartComponent;
		}
		#endregion Constructor

		object System.ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Clones a CompositeLegend.
		/// </summary>
		/// <returns>Cloned CompositeLegend</returns>
		public CompositeLegend Clone()
		{
			// Copies bounds and the measure type, then adds each layer reference to the clone's
			// collection. LabelStyle and PE are assigned from this instance directly, without
			// calling their Clone methods.
			CompositeLegend clone = new CompositeLegend();

			clone.Bounds = this.Bounds;
			clone.BoundsMeasureType = this.BoundsMeasureType;

			foreach (ChartLayerAppearance chartLayerAppearance in this.ChartLayers)
			{
				clone.ChartLayers.Add(chartLayerAppearance);
			}

			clone._LabelStyle = this.LabelStyle;
			clone.PE = this.PE;
			clone.Visible = this.Visible;

			return clone;
		}

		#region Bounds
		/// <summary>
		/// Rectangle.Empty means "auto": FillSceneGraph then uses the whole outer bounds of the
		/// chart's border layer. A non-empty value is read as pixels or as percentages, depending
		/// on BoundsMeasureType.
		/// </summary>
		Rectangle _Bounds = Rectangle.Empty;
		/// <summary>
		/// Gets or sets the bounds of the Legend leave as Rectangle.Empty to have it automatically positioned.
		/// </summary>
		[LocalizedDescription("SR_20053_25")]
		public System.Drawing.Rectangle Bounds
		{
			get
			{
				return this._Bounds;
			}
			set
			{
				this._Bounds = value;
				// Changing the bounds forces a full chart refresh, so the legend is laid out again
				// with the new rectangle.
				UpdateAll(true, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBounds()
		{
			// Only a non-default (non-empty) rectangle is written by the designer serializer.
			return this.Bounds != Rectangle.Empty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBounds()
		{
			this.Bounds = Rectangle.Empty;
		}
		#endregion Bounds

		#region BoundsMeasureType
		/// <summary>
		/// Gets or sets the type of measurement used to determine the bounds of the legend. Pixels or by Percent
		/// </summary>
		[LocalizedDescription("SR_20053_26")]
		public Infragistics.UltraChart.Shared.Styles.MeasureType BoundsMeasureType
		{
			get
			{
				return this._BoundsMeasureType;
			}
			set
			{
				this._BoundsMeasureType = value;
				UpdateAll(true, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBoundsMeasureType()
		{
			return this.BoundsMeasureType != MeasureType.Pixels;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBoundsMeasureType()
		{
			this.BoundsMeasureType = MeasureType.Pixels;
		}
		/// <summary>
		/// Defaults to the enum's default value. ShouldSerialize treats Pixels as the default, so
		/// only Percentage is persisted.
		/// </summary>
		private MeasureType _BoundsMeasureType;
		#endregion BoundsMeasureType

		#region PE
		/// <summary>
		/// Gets or sets of PaintElement of the Legend
		/// </summary>
		[TypeConverter(typeof(PaintElementConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_20053_27")]
		public PaintElement PE
		{
			get
			{
				return this._PE;
			}
			set
			{
				this._PE = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializePE()
		{
			return this.PE.ShouldSerialize();
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPE()
		{
			this.PE = new PaintElement(this, "PE");
		}

		private PaintElement _PE;
		#endregion PE

		#region Border
		/// <summary>
		///Gets or sets the border to use around the legend.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_20053_28")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BorderAppearance Border
		{
			get
			{
				return this._Border;
			}
			set
			{
				this._Border = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorder()
		{
			return this.Border.ShouldSerialize();
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorder()
		{
			this.Border = new BorderAppearance(this.component);
		}
		private BorderAppearance _Border;
		#endregion Border

		#region ChartLayers
		/// <summary>
		///Gets the ChartLayers in the legend.
		/// </summary>
		[LocalizedDescription("SR_20053_29")]
		[Editor("Infragistics.UltraChart.Resources.Editor.ChartLayerPickerEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartLayerCollection ChartLayers
		{
			get
			{
				return this._ChartLayers;
			}
		}

		/// <summary>
		/// Populates the chart layer collection based on the string strored within the above  ChartLayerListInternal variable.
		/// </summary>
		internal void PopulateChartLayers()
		{
			// Runs once, after deserialization has stored the key string. A null value means there
			// is nothing pending, or that it was already consumed.
			if (this.ChartLayerListInternal == null)
				return;

			// Keys are separated by "|"; empty segments, such as those produced by "A||B", are
			// skipped below.
			string[] keys = this.ChartLayerListInternal.Split("|".ToCharArray());

			// Keys are resolved against the composite chart appearance's layer collection, so that
			// appearance must exist on the component before this is called.
			ChartLayerCollection layers = ((CompositeChartAppearance)(this.component.GetChartAppearance(ChartAppearanceTypes.Composite))).ChartLayers;

			for (int i = 0; i < keys.Length; i++)
			{
				string key = keys[i];

				if (key != null && key.Length > 0)
				{
					ChartLayerAppearance chartLayer = layers.FromKey(key);

					// Unknown keys are ignored, and a key already present is not added twice.
					if (chartLayer != null && !this.ChartLayers.Contains(chartLayer))
						this.ChartLayers.Add(chartLayer);
				}
			}

			// Clearing the pending string makes later calls return at once, so the collection is
			// not filled a second time.
			this.ChartLayerListInternal = null;
		}


		/// <summary>
		/// Holds the pipe-delimited chart layer keys until the chart layers are populated.
		/// </summary>
		internal string ChartLayerListInternal
		{
			get
			{
				return this._ChartLayerListInternal;
			}
			set
			{
				this._ChartLayerListInternal = value;
			}
		}


        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.Attribute)]
		public string ChartLayerList
		{
			get
			{
				// Builds the persisted form of ChartLayers: each distinct key once, in collection
				// order, joined by "|". For example layers with keys A, B, A give "A|B".
				string chartLayerList = "";
				StringCollection doneKeys = new StringCollection();

				for (int i = 0; i < this.ChartLayers.Count; i++)
				{
					if (!doneKeys.Contains(this.ChartLayers[i].Key))
					{
						doneKeys.Add(this.ChartLayers[i].Key);
						chartLayerList += this.ChartLayers[i].Key + "|";
					}
				}

				// The loop leaves a trailing "|" after the last key, so it is stripped here; an
				// empty collection yields "".
				if (chartLayerList.EndsWith("|"))
				{
					int lastIndex = chartLayerList.LastIndexOf("|");

					if (lastIndex >= 0)
						chartLayerList = chartLayerList.Remove(lastIndex, 1);
				}

				return chartLayerList;
			}

			// The setter only stores the string. The layers themselves are resolved later by
			// PopulateChartLayers, once the composite appearance's layers exist.
			set
			{
				this.ChartLayerListInternal = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeChartLayerList()
		{
			// Serialized only when at least one layer key would be written.
			string value = this.ChartLayerList;
			return value != null && value.Length > 0;
		}

		private ChartLayerCollection _ChartLayers;
		private string _ChartLayerListInternal;
		#endregion ChartLayers

		#region LabelStyle
		/// <summary>
		///Gets or sets the default settings for displaying the labels in the legend.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("SR_20053_30")]
		public Infragistics.UltraChart.Shared.Styles.LabelStyle LabelStyle
		{
			get
			{
				return this._LabelStyle;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLabelStyle()
		{
			return this.LabelStyle.ShouldSerialize();
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLabelStyle()
		{
			this.LabelStyle.Reset();
		}
		private LabelStyle _LabelStyle;
		#endregion LabelStyle

		public virtual void FillSceneGraph(SceneGraph scene, IChartComponent chartComponent, ChartCore core)
		{
			#region FillSceneGraph

			// Clears the item list, column sizes, counters and concentric series from the previous
			// draw. All layout below depends on this state starting empty.
			this.Reset();

			//Get the chartLayer's size
			Rectangle rect = core.GetBorderLayer().GetOuterBounds();

			Rectangle legendRect;

			// With auto bounds the legend takes the whole border-layer outer rectangle.
			if (this.Bounds == Rectangle.Empty)
			{
				legendRect = rect;
			}
			else
			{
				// Percentages are of the outer rectangle's width and height, not absolute
				// coordinates. For example a width of 400 and Bounds.X = 25 give x = 400 * 0.25 =
				// 100.
				if (this.BoundsMeasureType == MeasureType.Percentage)
				{
					// use percentages of the inner legend size not chartSize
					int x = (int)((double)rect.Width * (this.Bounds.X * 0.01));
					int y = (int)((double)rect.Height * (this.Bounds.Y * 0.01));
					int w = (int)((double)rect.Width * (this.Bounds.Width * 0.01));
					int h = (int)((double)rect.Height * (this.Bounds.Height * 0.01));
					legendRect = new Rectangle(x, y, w, h);
				}
				else
					legendRect = this.Bounds;
			}

			// The border layer draws the background and border, and its inner bounds become the
			// area for the legend content. Content that is clipped or checked against legendRect
			// therefore stays inside the border.
			BorderLayer borderLayer = new BorderLayer(chartComponent, core);
			borderLayer.SetBackgroundColor(this.PE.Fill);
			borderLayer.Path = "Legend.Border";
			borderLayer.SetAppearance(this.Border);
			borderLayer.OuterBound = legendRect;
			borderLayer.PE = this.PE;
			borderLayer.FillSceneGraph(scene);
			// legendRect is replaced with the inner rectangle; if that has no positive width or
			// height, the method returns without drawing items.
			legendRect = borderLayer.GetInnerBounds();

			// Don't draw legend if it does not have positive width or height
			if (legendRect.Width <= 0 || legendRect.Height <= 0)
				return;

			//Determine if there is a pareto to appear in the legend
			this.pareto = false;

			// If several Pareto layers exist, paretoApp ends up holding the last one's appearance.
			foreach (ChartLayerAppearance layerApp in this.ChartLayers)
			{
				if (layerApp.ChartType == ChartType.ParetoChart)
				{
					this.paretoApp = layerApp.ChartTypeAppearance as ParetoChartAppearance;
					this.pareto = true;
				}
			}

			//Check extraordinary cases that are bubble, candle or heat map
			bool boolBubbleType = false;
			bool boolCandleType = false;
			bool boolLinearGradientType = false;

			CandleChartAppearance candleApp = null;
			// Only layers that have at least one visible series (after an optional row/column
			// swap) can trigger a special legend layout.
			foreach (ChartLayerAppearance layerApp in this.ChartLayers)
			{
				SeriesCollection seriesForIndex = layerApp.Series.GetVisibleSeries();

				if (layerApp.SwapRowsAndColumns)
					seriesForIndex = SeriesSwap.Swap(seriesForIndex);

				if (seriesForIndex.Count == 0) continue;

				switch (layerApp.ChartType)
				{
					case ChartType.BubbleChart:
						boolBubbleType = true;
						break;
					case ChartType.CandleChart:
						boolCandleType = true;
						candleApp = layerApp.ChartTypeAppearance as CandleChartAppearance;
						break;
					case ChartType.HeatMapChart:
					case ChartType.HeatMapChart3D:
						boolLinearGradientType = true;
						break;
				}
			}

			// Order of precedence: bubble layout only when it is the single layer, then candle,
			// then heat map, otherwise the generic item list. With several layers including
			// bubbles, the bubble scale is drawn after the items below.
			if (boolBubbleType && this.ChartLayers.Count == 1)
				FillBubbleType(legendRect, chartComponent, scene, core);
			else if (boolCandleType)
				FillCandleType(legendRect, chartComponent, scene, core, candleApp);
			else if (boolLinearGradientType)
				FillSceneGraphLinearGradient(legendRect, scene, true, core);
			else
			{
				// Fills legendItemsData, numOfItems, itemHeight, the row and column counts and
				// columnSize. Everything in the loop below relies on these.
				FindItemSize(legendRect, core);

				GraphicsContext context = null;
				context = new GraphicsContext();
				// Clips all following primitives to the inner legend rectangle until the reset
				// context is added at the end.
				context.SetClipBounds(legendRect);

				scene.Add(context);

				LegendAppearance legendApp = new LegendAppearance();
				legendApp.BackgroundColor = this.PE.Fill;
				legendApp.AlphaLevel = this.PE.FillOpacity;
				legendApp.BorderColor = Border.Color;
				legendApp.BorderThickness = Border.Thickness;
				legendApp.BorderStyle = Border.DrawStyle;
				legendApp.Font = LabelStyle.Font;
				legendApp.FontColor = LabelStyle.FontColor;

				// legendCounter counts layout slots actually used, while i indexes
				// legendItemsData. Skipped duplicates or empty labels therefore leave no gap in
				// the grid.
				int legendCounter = -1;

				for (int i = 0; i < numOfItems; i++)
				{
					// Column width is capped at the legend width, so a single very long label
					// cannot make its text rectangle wider than the legend.
					int columnWidth = Math.Min(legendRect.Width, (int)columnSize[GetColumn(i)]);

					LegendItemData legendNameApp = (LegendItemData)legendItemsData[i];

					// Items that repeat an earlier item (same label, matching point PE, same point
					// index) or have an empty label are not drawn and consume no slot.
					if (ExistsInLegend(legendNameApp, i) || legendNameApp.Label == String.Empty)
						continue;

					// GetPosition returns offsets relative to legendRect. They are added to
					// legendRect.X/Y when building the text rectangle.
					legendCounter++;
					Point p = this.GetPosition(legendCounter);

					// The loop stops at the first item whose column x offset exceeds
					// legendRect.Right, so the remaining items are not drawn.
					if (legendRect.Right < p.X)
						break;
					else if (legendRect.Right < p.X + columnWidth)
						if (context == null)
						{
							context = new GraphicsContext();
							context.SetClipBounds(legendRect, true);
							scene.Add(context);
						}

					// Text starts one itemHeight to the right of the slot origin, leaving a square
					// for the symbol, and takes the rest of the column width.
					Rectangle txtRect = new Rectangle(p.X + itemHeight + legendRect.X, p.Y + legendRect.Y, columnWidth - itemHeight, itemHeight);
					// A copy of the label style is handed to each Text, so per-item changes do not
					// touch the legend's LabelStyle.
					LabelStyle tmpLabelStyle = new LabelStyle();
					this.LabelStyle.CopyTo(tmpLabelStyle);

					Text txt = new Text(txtRect, legendNameApp.Label, tmpLabelStyle);
					scene.Add(txt);

					// When wrapping is on and the measured text is wider than the space to the
					// legend's right edge, the text box is narrowed to that space and doubled in
					// height. legendCounter is advanced so that the next item skips the row the
					// wrapped text spills into.
					if (tmpLabelStyle.WrapText)
					{
						SizeF sz = Platform.GetLabelSizePixels(txt.GetTextString(), tmpLabelStyle);

						int availableRange = legendRect.Right - txtRect.X;
						if (availableRange < sz.Width)
						{
							txt.bounds = new Rectangle(txt.bounds.X, txt.bounds.Y, availableRange, txt.bounds.Height * 2);
							legendCounter++;
						}
					}

					// The symbol square sits just left of the text, with side itemHeight.
					Rectangle symbolSpec = new Rectangle(txtRect.X - itemHeight, txtRect.Y, txtRect.Height, txtRect.Height);

					// The inset is a tenth of the square's side, at least 1. For example
					// itemHeight 20 gives span 2; the square moves up 1 pixel and shrinks by 4 on
					// each side to 12x12.
					int symbolSpan = Math.Max(symbolSpec.Height / 10, 1);

					symbolSpec.Offset(0, -1);
					symbolSpec.Inflate(-2 * symbolSpan, -2 * symbolSpan);

					// For custom rotation angles that are not a multiple of 90 degrees, the text
					// box is widened to 110% of the horizontal text width. Its height is then set
					// to the symbol height and centred on the symbol's vertical midpoint.
					if (LabelStyle.Orientation == TextOrientation.Custom && System.Math.Abs(LabelStyle.RotationAngle) % 90 != 0)
					{
						LabelStyle appLabelStyle = LabelStyle.Clone();
						appLabelStyle.Orientation = TextOrientation.Horizontal;
						SizeF horSize = Platform.GetLabelSizePixels(txt.GetTextString(), appLabelStyle);

						float widthOfRectangle = horSize.Width * 1.1f;

						if (txt.bounds.Width < widthOfRectangle)
							txt.bounds.Width = (int)widthOfRectangle;

						int actualArcHeight = symbolSpec.Height;
						int offsetPointY = symbolSpec.Y + (symbolSpec.Height / 2);
						txt.bounds.Height = actualArcHeight;
						txt.bounds.Y = offsetPointY - (actualArcHeight / 2);
					}

					// The symbol is chosen from item i's data, not from legendCounter, so it
					// matches the label just drawn.
					DrawSymbol(i, symbolSpec, core, scene, legendApp);
				}

				// In a multi-layer chart the bubble Z scale is drawn in the space below the last
				// item's row, spanning the full legend width.
				if (boolBubbleType && this.ChartLayers.Count > 1)
				{
					Point p = this.GetPosition(this.numOfItems);

					Rectangle drawRect = new Rectangle(legendRect.X, p.Y, legendRect.Width, legendRect.Bottom - p.Y);

					FillBubbleType(drawRect, chartComponent, scene, core);
				}

				// A concentric pie that asked for a concentric legend adds its series here. The
				// ring diagram is drawn only when there are at least two of them.
				if (this.SeriesForConcentricLegend != null && this.SeriesForConcentricLegend.Count > 1)
				{
					// Base position of the concentric legend
					Point p = this.GetPosition(legendCounter + 1);

					StringCollection seriesLabelList = new StringCollection();
					ArrayList seriesLabelSizeList = new ArrayList();

					// maxWidth is overwritten by each non-empty label's padded width, so it ends
					// as the width of the last non-empty series label. It then sets the diagram's
					// width (horizontal) or height (vertical).
					int maxWidth = -1;

					foreach (ISeries si in this.SeriesForConcentricLegend)
					{
						seriesLabelList.Add(si.Label);

						if (si.Label != null && si.Label.Length > 0)
						{
							SizeF sziSize = GetLabelSize(si.Label);

							seriesLabelSizeList.Add(sziSize);

							maxWidth = (int)sziSize.Width;
						}
					}

					// Space left after the position of the next free slot. With auto bounds the
					// diagram is always horizontal; otherwise it is horizontal when more height
					// than width remains.
					int availableHeight = legendRect.Height - p.Y;
					int availableWidth = legendRect.Width - p.X;

					// horFlag means horizontal
					bool horFlag = !(this.Bounds == Rectangle.Empty) ? (availableHeight > availableWidth) : true;

					LabelStyle spCircleLabel = this.LabelStyle.Clone();
					spCircleLabel.HorizontalAlign = StringAlignment.Center;
					spCircleLabel.VerticalAlign = StringAlignment.Center;

					SizeF innerSize, outerSize;

					// When every series label is empty, both end-label sizes are zero. The end
					// labels still use seriesLabelList[0] and its last entry.
					if (seriesLabelSizeList.Count == 0)
					{
						SizeF size = SizeF.Empty;

						innerSize = size;
						outerSize = size;
					}
					else
					{
						innerSize = (SizeF)(seriesLabelSizeList[0]);
						outerSize = (SizeF)(seriesLabelSizeList[seriesLabelSizeList.Count - 1]);
					}

					// Shared by the connecting line drawn last. Its arrow head points from the
					// inner series toward the outer one.
					LineStyle mtLineAppearance = new LineStyle
					(
						LineCapStyle.NoAnchor,
						LineCapStyle.ArrowAnchor,
						LineDrawStyle.Solid
					);

					// Horizontal layout: a larger ring at the top for the first series and a
					// smaller ring at the bottom of the legend for the last series, each followed
					// or preceded by its label. Middle series labels are stacked along a vertical
					// line between them.
					if (horFlag)
					{
						//***********************Horizental***********************

						//to align the label in the middle horizontally
						spCircleLabel.Orientation = TextOrientation.Horizontal;

						//Circle
						int innerDiameter = maxWidth;
						int x_innerCircle = p.X + innerDiameter / 2;
						// The inner ring size is a third of the label width, capped by a third of
						// the available height. For example maxWidth 90 and availableHeight 120
						// give 30.
						int innerDiameter0 = Math.Min(availableHeight / 3, innerDiameter / 3);

						Point innerCircleCenterPoint = new Point(x_innerCircle, p.Y + innerDiameter0);
						int yTopPointOfInnterLabel = innerCircleCenterPoint.Y + innerDiameter0;
						Rectangle innerLabelRect = new Rectangle
						(
							p.X,
							yTopPointOfInnterLabel,
							innerDiameter,
							(int)Math.Ceiling(innerSize.Height)
						);

						// The outer ring is half the inner ring's size and sits against
						// legendRect.Bottom.
						int outerDiameter0 = innerDiameter0 / 2;
						Point outerCircleCenterPoint = new Point(x_innerCircle, legendRect.Bottom - outerDiameter0);
						int yTopPointOfOuterLabel = outerCircleCenterPoint.Y - outerDiameter0 - (int)Math.Ceiling(outerSize.Height);
						Rectangle outterLabelRect = new Rectangle
						(
							p.X,
							yTopPointOfOuterLabel,
							innerDiameter,
							(int)Math.Ceiling(outerSize.Height)
						);

						//Line between circles
						Point lineStartPoint = new Point(x_innerCircle, innerLabelRect.Bottom);
						Point lineEndPoint = new Point(x_innerCircle, outterLabelRect.Top);
						// Middle labels are drawn only if the gap between the two end labels is
						// taller than one item row; otherwise only the single arrow line is drawn.
						bool innnerLabelLargeThanLineHeight = lineEndPoint.Y - itemHeight > lineStartPoint.Y;

						// ********* Draw circles *********

						// inner
						Ellipse innerCircle = new Ellipse(innerCircleCenterPoint, innerDiameter0);
						scene.Add(innerCircle);
						scene.Add(LegendLayer.NestEllipse(innerCircle, .75));

						Point innerLabelCenter = new Point(innerLabelRect.X + (innerLabelRect.Width / 2), innerLabelRect.Y + (innerLabelRect.Height / 2));

						Text innerText = new Text(innerLabelCenter, seriesLabelList[0], spCircleLabel);
						scene.Add(innerText);


						// outer
						Point outerLabelCenter = new Point(outterLabelRect.X + (outterLabelRect.Width / 2), outterLabelRect.Y + (outterLabelRect.Height / 2));

						Text outerText = new Text(outerLabelCenter, seriesLabelList[seriesLabelList.Count - 1], spCircleLabel);
						scene.Add(outerText);

						Ellipse outerCircle = new Ellipse(outerCircleCenterPoint, outerDiameter0);
						scene.Add(outerCircle);
						scene.Add(LegendLayer.NestEllipse(outerCircle, .75));


						// ********* middle circlesLines and labels *************
						Point labelStartPoint = lineStartPoint;
						int circleCounter = 1;

						// Number of series between the first and the last; each gets one label on
						// the connecting line.
						int midCirclesNum = seriesLabelList.Count - 2;

						if (midCirclesNum > 0 && innnerLabelLargeThanLineHeight)
						{
							for (int i = 1; i < seriesLabelList.Count - 1; i++)
							{
								// Middle labels are spaced evenly between the inner and outer
								// label centres. For example with two middle series they sit at
								// 1/3 and 2/3 of the distance.
								int circleYpoint = (int)(innerLabelCenter.Y + (outerLabelCenter.Y - innerLabelCenter.Y) * (circleCounter / (double)(midCirclesNum + 1)));
								int circleTopPoint = circleYpoint - itemHeight / 2;
								int circleBottomPoint = circleYpoint + itemHeight / 2;
								Line outerLine = new Line(labelStartPoint, new Point(x_innerCircle, circleTopPoint));
								scene.Add(outerLine);

								labelStartPoint = new Point(x_innerCircle, circleBottomPoint);

								Point centerPoint = new Point(x_innerCircle, circleYpoint);
								Text middleText = new Text(centerPoint, seriesLabelList[i], spCircleLabel);
								scene.Add(middleText);

								circleCounter++;
							}
						}

						//Dotted Line between circles
						Line dottedLine = new Line(labelStartPoint, lineEndPoint, mtLineAppearance);
						// The final segment runs from the last middle label, or from the inner
						// label when there are none, down to the outer label, ending in the arrow.
						scene.Add(dottedLine);
					}
					else
					{
						//***********************Vertical***********************

						spCircleLabel.Orientation = TextOrientation.VerticalLeftFacing;

						//draw circles
						int innerDiameter = maxWidth;
						// Vertical layout mirrors the horizontal one along the x axis: inner ring
						// at the left, outer ring against legendRect.Right, and labels rotated to
						// face left, all on one line at yTop.
						int yTop = p.Y + innerDiameter / 2;
						// Ring size is a third of the label width, capped by a third of the
						// available width.
						int innerDiameter0 = Math.Min(availableWidth / 3, innerDiameter / 3);

						Point innerCircleCenterPoint = new Point(p.X + innerDiameter0, yTop);
						int xLeftOfInnerLabel = innerCircleCenterPoint.X + innerDiameter0;
						Rectangle innerLabelRectangle = new Rectangle(xLeftOfInnerLabel, p.Y, (int)Math.Ceiling(innerSize.Width), innerDiameter);

						int outerDiameter0 = innerDiameter0 / 2;
						Point outerCircleCenterPoint = new Point(legendRect.Right - outerDiameter0, yTop);
						int xLeftOfOuterLabel = outerCircleCenterPoint.X - outerDiameter0 - (int)Math.Ceiling(outerSize.Width);
						Rectangle outerLabelRectangle = new Rectangle(xLeftOfOuterLabel, p.Y, (int)Math.Ceiling(outerSize.Width), innerDiameter);

						Point lineStartPoint = new Point(innerLabelRectangle.Right, yTop);
						Point lineEndPoint = new Point(outerLabelRectangle.Left, yTop);
						// Middle labels are drawn only when the horizontal gap between the end
						// labels exceeds one itemHeight.
						bool innerLabelGreaterThanLineLength = lineEndPoint.X - itemHeight > lineStartPoint.X;

						// ********* Draw circles *********

						// inner
						Ellipse innerCircle = new Ellipse(innerCircleCenterPoint, innerDiameter0);
						scene.Add(innerCircle);
						scene.Add(LegendLayer.NestEllipse(innerCircle, .75));

						Point innerLabelCenter = new Point(innerLabelRectangle.X + (innerLabelRectangle.Width / 2), innerLabelRectangle.Y + (innerLabelRectangle.Height / 2));

						Text innerText = new Text(innerLabelCenter, seriesLabelList[0], spCircleLabel);
						scene.Add(innerText);

						// outer
						Point outsidePoint = new Point(outerLabelRectangle.X + (outerLabelRectangle.Width / 2), outerLabelRectangle.Y + (outerLabelRectangle.Height / 2));

						Text outerText = new Text(outsidePoint, seriesLabelList[seriesLabelList.Count - 1], spCircleLabel);
						scene.Add(outerText);

						Ellipse outerCircle = new Ellipse(outerCircleCenterPoint, outerDiameter0);
						scene.Add(outerCircle);
						scene.Add(LegendLayer.NestEllipse(outerCircle, .75));

						// ********* middle circles *************
						Point labelStartPoint = lineStartPoint;
						int midCirclesNum = seriesLabelList.Count - 2;
						if (midCirclesNum > 0 && innerLabelGreaterThanLineLength)
						{
							int circleCounter = 1;

							for (int i = 1; i < seriesLabelList.Count - 1; i++)
							{
								// Middle labels are spaced evenly along x between the end label
								// centres, leaving a gap of itemHeight on each side where the line
								// segments stop.
								int x_circle = (int)(innerLabelCenter.X + (outsidePoint.X - innerLabelCenter.X) * (circleCounter / (double)(midCirclesNum + 1)));

								int x_circleLeft = x_circle - itemHeight;
								int x_circleRight = x_circle + itemHeight;

								Line outerLine = new Line(labelStartPoint, new Point(x_circleLeft, yTop));
								scene.Add(outerLine);

								labelStartPoint = new Point(x_circleRight, yTop);

								Point curPoint = new Point(x_circle, yTop);
								Text middleText = new Text(curPoint, seriesLabelList[i], spCircleLabel);
								scene.Add(middleText);

								circleCounter++;
							}
						}

						//Line between circles
						Line line = new Line(labelStartPoint, lineEndPoint, mtLineAppearance);
						scene.Add(line);
					}

					// ********* end of drawing middle circle labels and lines *************
				}

				// Adds a context that removes the clip set at the start, so primitives added to
				// the scene after the legend are not clipped to it.
				if (context != null)
				{
					context = new GraphicsContext();
					context.ResetClip();
					scene.Add(context);
				}
			}

			#endregion FillSceneGraph
		}

		/// <summary>
		/// Adds the symbol for legend item index inside rect. The shape depends on the item's layer
		/// chart type; items with no layer may instead show an empty-value indicator.
		/// </summary>
		private void DrawSymbol(int index, System.Drawing.Rectangle rect, ChartCore core, SceneGraph scene, LegendAppearance legendApp)
		{
			LegendItemData legendNameApp = (LegendItemData)legendItemsData[index];

			// A data point flagged Empty is drawn as an X of two diagonal lines in the item's
			// colour, whatever the chart type.
			if (legendNameApp.Point != null && legendNameApp.Point.Empty)
			{
				//line
				Line diagonal = new Line(rect.Location, new Point(rect.Right, rect.Bottom));
				diagonal.Path = "Legend";
				diagonal.PE = this.GetPaintElement(index, core);
				diagonal.PE.StrokeWidth = 2;
				scene.Add(diagonal);

				//line
				Line diagonal2 = new Line(new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Top));
				diagonal2.PE = this.GetPaintElement(index, core);
				diagonal2.PE.StrokeWidth = 2;
				scene.Add(diagonal2);

				return;
			}

			// Items that come from a chart layer take the switch below. Items added with no layer,
			// such as empty-style entries, fall through to the empty-indicator branch.
			if (legendNameApp != null && legendNameApp.CurrentLayer != null)
			{
				Primitive lineSegment;

				// Line-type charts show a short horizontal line, scatter-type charts their scatter
				// icon, Pareto a line or a column swatch, 3D point charts a matching 2D symbol,
				// and every other type a filled box.
				switch (legendNameApp.CurrentLayer.ChartType)
				{
					case ChartType.LineChart:
					case ChartType.SplineChart:
					case ChartType.StackLineChart:
					case ChartType.StepLineChart:
						{
							// Three points (left, middle, right) on the vertical centre of rect
							// form a short line sample.
							lineSegment = new Polyline(new DataPoint[3]);
							lineSegment.Path = "Legend";

							Polyline po = (Polyline)lineSegment;
							// Update the paint element to account
							// for any changes in thickness
							lineSegment.PE = this.GetPaintElement(index, core);
							lineSegment.Row = legendNameApp.SeriesIndex;
							lineSegment.Column = legendNameApp.PointIndex;
							lineSegment.Caps = PCaps.Skin;

							int height = rect.Top + rect.Height / 2;
							int x = rect.Left + rect.Width / 2;
							po.points[0] = new DataPoint(rect.Left, height);
							po.points[1] = new DataPoint(x, height);
							po.points[2] = new DataPoint(rect.Right, height);

							// Stroke width is set with updates suppressed and the previous flag
							// restored, so this display-only change does not raise a chart update.
							bool shouldUpdate = po.PE.GetNoUpdate();
							po.PE.SetNoUpdate(true);
							po.PE.StrokeWidth = 2;
							po.PE.SetNoUpdate(shouldUpdate);

							// When the layer has been built, the line's dash style follows the
							// layer's line appearance; otherwise anchors are drawn at the mid
							// point.
							if ((legendNameApp.CurrentLayer != null) && (legendNameApp.CurrentLayer.ChartLayer != null))
							{
								LineChartAppearance lineApp = legendNameApp.CurrentLayer.ChartTypeAppearance as LineChartAppearance;
								if (lineApp != null)
									po.lineStyle.DrawStyle = lineApp.DrawStyle;
							}
							else
							{
								po.lineStyle.MidPointAnchors = true;
							}

							scene.Add(po);
						}
						break;
					case ChartType.ScatterChart:
					case ChartType.ScatterLineChart:
					case ChartType.ProbabilityChart:
					case ChartType.PolarChart:
						{
							// Scatter items need the built ScatterLayer to look up per-series
							// icons, so nothing is drawn before the layer exists.
							if (legendNameApp.CurrentLayer.ChartLayer == null)
								return;

							ScatterLayer layer = (ScatterLayer)legendNameApp.CurrentLayer.ChartLayer;
							ScatterChartAppearance scatterApp = (ScatterChartAppearance)layer.GetAppearance();

							// The symbol is centred in a square of side rect.Height at the left of
							// rect.
							Point symbolCenter = new Point(rect.X + rect.Height / 2, rect.Y + rect.Height / 2);

							if (scatterApp.Icon == SymbolIcon.CharacterIcon)
							{
								Text t = new Text(symbolCenter, layer.GetSeriesCharacter(legendNameApp.SeriesIndex, scatterApp.Character).ToString());
								lineSegment = t;
								Font fontSkin = new Font(scatterApp.CharacterFont.FontFamily, this.LabelStyle.Font.SizeInPoints, scatterApp.CharacterFont.Style);
								t.labelStyle.Font = fontSkin;
								t.labelStyle.FontColor = this.GetPaintElement(index, core).Fill;
								t.labelStyle.HorizontalAlign = StringAlignment.Center;
							}
							else if (scatterApp.Icon == SymbolIcon.None && scatterApp.ConnectWithLines)
							{
								LineStyle lineApp = new LineStyle();
								lineApp.DrawStyle = scatterApp.LineAppearance.DrawStyle;
								DataPoint[] dps = new DataPoint[2];
								dps[0] = new DataPoint(rect.Left, symbolCenter.Y);
								dps[1] = new DataPoint(rect.Right, symbolCenter.Y);
								lineSegment = new Polyline(dps, lineApp);
							}
							else
							{
								// Icon size follows the symbol square height: above 16 pixels
								// Large, above 10 Medium, otherwise Small.
								SymbolIconSize symbolSize;

								if (rect.Height > 16)
									symbolSize = SymbolIconSize.Large;
								else if (rect.Height > 10)
									symbolSize = SymbolIconSize.Medium;
								else
									symbolSize = SymbolIconSize.Small;

								SymbolIcon icon = layer.GetSeriesSymbolIcon(legendNameApp.SeriesIndex, scatterApp);
								lineSegment = new Symbol(symbolCenter, icon, symbolSize);
							}

							lineSegment.Path = "Legend";
							lineSegment.Row = legendNameApp.SeriesIndex;
							lineSegment.Column = legendNameApp.PointIndex;
							lineSegment.Caps = PCaps.Skin;
							lineSegment.PE = GetPaintElement(index, core);
							scene.Add(lineSegment);
						}
						break;
					case ChartType.ParetoChart:
						{
							// An item with no data point is drawn as a line in the Pareto line
							// colour. Items with a point get a box coloured like that point's
							// column.
							if (legendNameApp.Point == null)
							{
								lineSegment = new Polyline(new DataPoint[3]);
								lineSegment.Path = "Legend";

								Polyline po = (Polyline)lineSegment;
								lineSegment.PE.Fill = this.paretoApp.LinePE.Fill;
								lineSegment.Row = legendNameApp.SeriesIndex;
								lineSegment.Column = legendNameApp.PointIndex;
								lineSegment.Caps = PCaps.Skin;

								int height = rect.Top + rect.Height / 2;
								int x = rect.Left + rect.Width / 2;
								po.points[0] = new DataPoint(rect.Left, height);
								po.points[1] = new DataPoint(x, height);
								po.points[2] = new DataPoint(rect.Right, height);
								po.PE.StrokeWidth = 2;
								po.lineStyle.MidPointAnchors = true;

								scene.Add(po);
							}
							else
							{
								// The box is created empty and then given the symbol rectangle.
								lineSegment = new Box(Rectangle.Empty);
								lineSegment.Path = "Legend";
								Box bo = (Box)lineSegment;
								bo.rect = rect;
								bo.Row = legendNameApp.SeriesIndex;
								bo.Column = legendNameApp.PointIndex;
								lineSegment.Caps = PCaps.Skin;

								if ((legendNameApp.CurrentLayer != null) && (legendNameApp.CurrentLayer.ChartLayer != null) && (legendNameApp.CurrentLayer.ChartLayer is ParetoLayer))
								{
									ParetoLayer pareLayer = (ParetoLayer)legendNameApp.CurrentLayer.ChartLayer;
									bool matchedFound = false;

									// Columns are matched to the legend item by DataPoint
									// reference, so the swatch uses the exact PE the column was
									// drawn with.
									foreach (Box tempBO in pareLayer.Columns)
									{
										if (tempBO.DataPoint == legendNameApp.Point)
										{
											bo.PE = tempBO.PE;
											matchedFound = true;
											break;
										}
									}

									// With no matching column, a column is picked by item index
									// modulo the column count. For example index 7 with 5 columns
									// uses column 2.
									if (!matchedFound)
										bo.PE = pareLayer.Columns[index % pareLayer.Columns.Count].PE;
								}
								else
									bo.PE = GetPaintElement(index, core);

								scene.Add(bo);
							}
						}
						break;
					case ChartType.PointChart3D:
						{
							// The 3D icon is mapped to the nearest 2D symbol, and any other icon
							// becomes a square. Nothing is drawn if the appearance is not a 3D
							// point appearance.
							PointChart3DAppearance app = (legendNameApp.CurrentLayer.ChartTypeAppearance) as PointChart3DAppearance;

							if (app != null)
							{
								SymbolIcon sym;

								switch (app.Icon)
								{
									case SymbolIcon3D.Diamond:
										sym = SymbolIcon.Diamond;
										break;
									case SymbolIcon3D.Pyramid:
										sym = SymbolIcon.Triangle;
										break;
									case SymbolIcon3D.PyramidDown:
										sym = SymbolIcon.UpsideDownTriangle;
										break;
									case SymbolIcon3D.Sphere:
										sym = SymbolIcon.Circle;
										break;
									default:
										sym = SymbolIcon.Square;
										break;
								}

								SymbolIconSize melikeBeSize = SymbolIconSize.Medium;

								Symbol symb = new Symbol(new Point(rect.X + (rect.Height) / 2, rect.Y + (rect.Height) / 2), sym, melikeBeSize);

								symb.Path = "Legend";

								symb.Row = legendNameApp.SeriesIndex;
								symb.Column = legendNameApp.PointIndex;
								symb.Caps = PCaps.Skin;
								symb.PE = this.GetPaintElement(index, core);

								scene.Add(symb);
							}
						}
						break;
					default:
						{
							// Default swatch: a box filling rect in the item's paint element.
							Box bo = new Box(Rectangle.Empty);
							bo.Path = "Legend";
							bo.rect = rect;
							bo.Row = legendNameApp.SeriesIndex;
							bo.Column = legendNameApp.PointIndex;
							bo.Caps = PCaps.Skin;
							bo.PE = this.GetPaintElement(index, core);

							scene.Add(bo);
						}
						break;
				}
			}
			else if (legendNameApp != null && legendNameApp.EmptyApp != null && legendNameApp.EmptyApp.ShowInLegend)
			{
				// The indicator is drawn only when the empty style enables a paint element or a
				// point marker.
				if (legendNameApp.EmptyApp.EnablePE || legendNameApp.EmptyApp.EnablePoint)
				{
					LegendLayer.AddEmptyIndicator
					(
						scene,
						legendNameApp.EmptyApp,
						Rectangle.Inflate(this.Bounds, -2, 0),
						0,
						this.itemHeight,
						this.itemHeight,
						this.itemHeight,
						rect.Width,
						index,
						"Legend",
						legendApp,
						false,
						rect
					);
				}
			}
		}

		/// <summary>
		/// Picks the colour for item index. A Series item uses the series' first paint element, or
		/// the colour model's colour for its series index. A Point item prefers its own PE, then a
		/// series PE chosen by point index, then the colour model.
		/// </summary>
		private PaintElement GetPaintElement(int index, ChartCore core)
		{
			PaintElement tempPE = new PaintElement();

			LegendItemData legendNameApp = (LegendItemData)legendItemsData[index];

			ISeries series = legendNameApp.Series;
			IDataPoint point = legendNameApp.Point;

			// The Series branch returns a clone of the first PE, while the point branches hand
			// back point.PE or an entry of series.PEs without calling Clone.
			if (legendNameApp.LegendItemType == LegendItemType.Series)
			{
				if (series.PEs.Count > 0 && series.PEs[0].ElementType != PaintElementType.None)
				{
					tempPE = series.PEs[0].Clone();
				}
				else if (core != null && core.ChartColorModel != null)
				{
					tempPE = new PaintElement(core.ChartColorModel.getFillColor(legendNameApp.SeriesIndex, legendNameApp.SeriesIndex, 0));
				}
			}
			else if (point != null && point.PE != null && point.PE.ElementType != PaintElementType.None)
			{
				tempPE = point.PE;
			}
			else if (series.PEs != null && series.PEs.Count > 0)
			{
				// Series paint elements are cycled by point index. For example PointIndex 5 with 3
				// PEs uses PEs[2].
				tempPE = series.PEs[legendNameApp.PointIndex % series.PEs.Count];
			}
			else if (core != null && core.ChartColorModel != null)
			{
				int row;
				int column;

				// When a simple colour model colours by row, row and column are swapped before
				// asking for the fill colour, so the legend matches how the chart coloured the
				// points.
				bool colorByRow = core.ChartColorModel is SimpleColorModel && ((SimpleColorModel)core.ChartColorModel).GetColorByRow();

				if (colorByRow)
				{
					row = legendNameApp.PointIndex;
					column = legendNameApp.SeriesIndex;
				}
				else
				{
					row = legendNameApp.SeriesIndex;
					column = legendNameApp.PointIndex;
				}

				tempPE = new PaintElement(core.ChartColorModel.getFillColor(row, column, 0));
				// Fill opacity is taken from the colour's alpha, so a translucent model colour
				// stays translucent in the legend.
				tempPE.FillOpacity = tempPE.Fill.A;
			}

			return tempPE;
		}

		/// <summary>
		///Returns a string with the values of the Left, Top, Width, and Height bounds of the legend
		/// </summary>
		public override string ToString()
		{
			Rectangle outerBounds = this.Bounds;
			return outerBounds.ToString();
		}

		#region Bubble Extraordinary Legend Display

		/// <summary>
		/// Draws the bubble size scale: a column of shrinking bubble shapes from the bottom of
		/// drawRect upward, labelled with the smallest and largest Z values found across the
		/// legend's layers, joined by an arrow.
		/// </summary>
		private void FillBubbleType(Rectangle drawRect, IChartComponent chartComponent, SceneGraph scene, ChartCore core)
		{
			#region FillBubbleType

			// Don't draw if not positive width or height
			if (drawRect.Width <= 0 || drawRect.Height <= 0)
				return;

			// Z extremes come only from XYZ data points. If none exist, the sentinels stay
			// unchanged and the method returns without drawing.
			double minZValue = double.MaxValue;
			double maxZValue = double.MinValue;

			// flag is used to indicate whether there's empty style applied when plotting
			bool boolEmptyStyle = false;

			BubbleChartAppearance bubbleApp = null;
			foreach (ChartLayerAppearance layerApp in this.ChartLayers)
			{
				SeriesCollection seriesForIndex = layerApp.Series.GetVisibleSeries();

				if (layerApp.SwapRowsAndColumns)
					seriesForIndex = SeriesSwap.Swap(seriesForIndex);

				if (seriesForIndex.Count != 0)
				{
					if (bubbleApp == null)
						bubbleApp = layerApp.ChartTypeAppearance as BubbleChartAppearance;

					// GetNumberOfSeries uses the same visible and swapped series, so i stays
					// within seriesForIndex.
					for (int i = 0; i < this.GetNumberOfSeries(layerApp); i++)
					{
						ISeries series = seriesForIndex[i];
						IProvideDataPoints dataPts = series.GetPoints();

						for (int j = 0; j < dataPts.Count; j++)
						{
							IDataPoint dp = dataPts[j];

							if (dp is XYZDataPoint)
							{
								XYZDataPoint xyzDE = (XYZDataPoint)dp;

								minZValue = Math.Min(minZValue, xyzDE.ValueZ);
								maxZValue = Math.Max(maxZValue, xyzDE.ValueZ);
							}
							
							if (dp.Empty)
								boolEmptyStyle = true;
						}
					}
				}
			}

			// No XYZ point was found in any layer, so there is no range to show.
			if ((minZValue == double.MaxValue) || (maxZValue == double.MinValue))
				return;

			// Circles are base on the drawRect.Height
			int circleCenterX = 0;

			// The first shape size is 10% of the drawing height, capped at half the width. For
			// example a height of 200 gives 20.
			int outerDiameter0 = (int)(drawRect.Height * 0.10);

			if (outerDiameter0 > ((drawRect.Width - circleCenterX - circleCenterX) / 2))
				outerDiameter0 = (drawRect.Width - circleCenterX - circleCenterX) / 2;

			int outerDiameterMin = outerDiameter0;
			double ratio = 0.2;

			int yOffset = circleCenterX;

			// circleCenterX and yOffset are 0, so the first shape is centred outerDiameter0 in
			// from the left and bottom edges.
			Point circleTopPoint = new Point(drawRect.X + outerDiameter0 + circleCenterX, drawRect.Bottom - outerDiameter0 - circleCenterX);
			Point prevCircleTopPoint = new Point(circleTopPoint.X, circleTopPoint.Y);

			EmptyAppearance emptyApp = (EmptyAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.Empty);

			// If there's empty style applied then add to the bubble legend appropriately
			bool reserveForEmpty = boolEmptyStyle && emptyApp != null && emptyApp.ShowInLegend && (emptyApp.EnablePE || emptyApp.EnableLineStyle);

			if (bubbleApp == null)
				bubbleApp = chartComponent.GetChartAppearance(ChartAppearanceTypes.Bubble) as BubbleChartAppearance;

			// When empty points exist and the empty style is shown in the legend, a half-size
			// shape in the empty style, with the empty text beside it, takes the bottom slot. The
			// bubble column starts 2 * outerDiameter0 higher.
			if (reserveForEmpty)
			{
				// Define the location for the empty PrimitiveShape
				Point emptyShapeLocation = new Point(drawRect.X + circleCenterX / 2 + outerDiameter0 / 2, circleTopPoint.Y);

				// Move the maximum circle down
				circleTopPoint.Y = circleTopPoint.Y - outerDiameter0 * 2;
				prevCircleTopPoint.Y = prevCircleTopPoint.Y - outerDiameter0 * 2;

				// Add the PrimitiveShape to represent an empty data value
				PrimitiveShape outerMostCircle = BubbleLayer.GetShape(bubbleApp.BubbleShape, outerDiameter0 / 2, emptyShapeLocation);

				// Apply the appropriate appearance to the empty PrimitiveShapes
				if (emptyApp.EnablePE)
					outerMostCircle.PE = emptyApp.PE;

				if (emptyApp.EnableLineStyle)
					outerMostCircle.lineStyle = emptyApp.LineStyle;

				scene.Add(outerMostCircle);

				// Add the text next to the PrimitiveShape
				int rectWidth = drawRect.Width - outerDiameter0 - circleCenterX / 2;

				Rectangle emptyTextRect = new Rectangle
				(
					emptyShapeLocation.X + outerDiameter0 / 2 + circleCenterX / 2,
					emptyShapeLocation.Y - outerDiameter0,
					rectWidth,
					outerDiameter0 * 2
				);

				Text emptyText = new Text(emptyTextRect, emptyApp.Text, this.LabelStyle);
				scene.Add(emptyText);
			}

			// Each pass draws one shape and moves up by the old plus the new size, shrinking the
			// size by 20% (truncated). For example with height 200: sizes 20, 16, 13 at Bottom-20,
			// Bottom-56, Bottom-85. The loop ends near the top or once the size drops below 2.
			while (circleTopPoint.Y > drawRect.Y + outerDiameter0 + circleCenterX)
			{
				PrimitiveShape outerMost = BubbleLayer.GetShape(bubbleApp.BubbleShape, outerDiameter0, circleTopPoint);

				#region extraordinaryFillType for the outermost circle

				// Color is grabbed from the color model
				Color lColor = core.ChartColorModel.getOutlineColor(0, 0, 0);
				Color iColor = core.ChartColorModel.getFillColor(0, 0, 0);

				outerMost.PE.Stroke = lColor;
				outerMost.PE.StrokeOpacity = lColor.A;

				outerMost.PE.Fill = iColor;
				outerMost.PE.FillOpacity = iColor.A;

				outerMost.Caps = PCaps.Skin;
				int column;
				int row;
				column = row = 0;

				// For hit test on element, need to assign hit test id to this element.
				// This will be the first element in hit test
				outerMost.Row = row;
				outerMost.Column = column;

				scene.Add(outerMost);

				#endregion

				// The two subtractions bracket the size update, so the gap between centres is the
				// sum of consecutive sizes.
				circleTopPoint.Y = circleTopPoint.Y - outerDiameter0;

				outerDiameter0 = outerDiameter0 - ((int)(outerDiameter0 * ratio));

				circleTopPoint.Y = circleTopPoint.Y - outerDiameter0;
				circleTopPoint.Y = circleTopPoint.Y - yOffset;

				if (outerDiameter0 < 2)
					break;
			}

			//Calculate the size of the two lables at the upper and lower
			SizeF topNumberSize =
				Platform.GetStringSizePixels(minZValue.ToString("0.00"), LabelStyle.Font);

			// Both labels are measured, and the wider one decides how far right of the shapes the
			// labels sit.
			float topNumberWidth = topNumberSize.Width;

			SizeF bottomNumberSize =
				Platform.GetStringSizePixels(maxZValue.ToString("0.00"), LabelStyle.Font);

			topNumberSize.Width = Math.Max(topNumberWidth, bottomNumberSize.Width);
			// The minimum-Z label is placed level with the last, smallest shape, to the right of
			// the largest shape's width plus the label width.
			Point bottomCenter = new Point((int)(outerDiameterMin * 2 + topNumberSize.Width) + drawRect.Left,
				circleTopPoint.Y + outerDiameter0 + outerDiameter0 + yOffset);

			LabelStyle labelStyle = this.LabelStyle.Clone();
			labelStyle.SetNoUpdate(true);

			//The labels are oriented horizontally
			labelStyle.HorizontalAlign = StringAlignment.Center;
			labelStyle.VerticalAlign = StringAlignment.Center;

			// The maximum-Z label shares that x and stays level with the first, largest shape.
			prevCircleTopPoint.X = bottomCenter.X;

			Text text1 = new Text(bottomCenter, minZValue.ToString("0.00"), labelStyle);
			Text text2 = new Text(prevCircleTopPoint, maxZValue.ToString("0.00"), labelStyle);

			scene.Add(text1);
			scene.Add(text2);

			//Draw the line and arrow
			LineStyle arrowLineStyle = new LineStyle();
			arrowLineStyle.EndStyle = LineCapStyle.ArrowAnchor;

			// The arrow starts just below the minimum label and ends just above the maximum label.
			bottomCenter.Y = bottomCenter.Y + ((int)topNumberSize.Height + 2);
			prevCircleTopPoint.Y = prevCircleTopPoint.Y - ((int)topNumberSize.Height - 2);

			Line arrowConnectLine = new Line(bottomCenter, prevCircleTopPoint, arrowLineStyle);

			// Make it nice and big
			arrowConnectLine.PE.StrokeWidth = 5;
			scene.Add(arrowConnectLine);

			#endregion FillBubbleType
		}

		#endregion  //Bubble Extraordinary Legend Display

		#region Candle Extraordinary Legend Display

		/// <summary>
		/// Draws a fixed five-entry key for candle charts: two range boxes, the wick line, a volume
		/// box and a zero-width box. Each has a resource label, and the entries flow into columns
		/// when the rows run out.
		/// </summary>
		private void FillCandleType(Rectangle drawRect, IChartComponent chartComponent, SceneGraph scene, ChartCore core, CandleChartAppearance candleApp)
		{
			#region FillCandleType

			// Legend drawing parameters
			int symbolWidthPercent = 20;
			int labelCount = 5;

			// Prevent candle from being too close to the edge 
			int borderWith = 3;
			// A 3-pixel margin is removed on every side before layout; nothing is drawn if too
			// little is left.
			drawRect = new Rectangle(drawRect.X + borderWith, drawRect.Y + borderWith,
				drawRect.Width - 2 * borderWith, drawRect.Height - 2 * borderWith);

			// Don't draw anything if didn't get positive width and height
			if (drawRect.Width <= 0 || drawRect.Height <= 0)
				return;

			// The 20% symbol width is replaced below by the text height, so the symbol is square
			// with the text line.
			int legendSymbolWidth = symbolWidthPercent * drawRect.Width / 100;

			SizeF avialableStringSize =
				Platform.GetStringSizePixels("Test String", LabelStyle.Font);

			SizeF testStringSize =
				Platform.GetStringSizePixels("T", LabelStyle.Font);

			int textHeight = (int)avialableStringSize.Height;

			String[] displayStrings = new String[labelCount];

			//For each legend, get the label
			for (int i = 0; i < labelCount; i++)
			{
				displayStrings[i] = GetLabel(i);
			}

			// For first pass - take some measurements
			int columnTextWidth =
				Platform.GetStringArrayAverageSizePixels(displayStrings, LabelStyle.Font, 80);

			// Gaps are derived from the symbol width. For example a text height of 14 gives
			// symbols 14 wide, a horizontal gap of 14 and extra column spacing of 28.
			legendSymbolWidth = textHeight;

			int legendHGap = legendSymbolWidth;
			int innerGap = legendSymbolWidth;
			int columnWidth = legendSymbolWidth * 2;

			// Used to determine where each successive item appears
			int columnOffset = 0;
			int rowOffset = 0;

			// Rows are 1.5 times the measured text height. For example 14 becomes 21.
			textHeight = textHeight + textHeight / 2;

			String moreLabel = SR.GetString("SR_1027");

			// GetLabel(4) falls to no case and returns an empty label, so the fifth entry shows
			// only its icon.
			for (int legendNo = 0; legendNo < labelCount; legendNo++)
			{
				//When is no space left, start next column
				if (textHeight * rowOffset + textHeight > drawRect.Height)
				{
					// When the next row would pass the bottom, a new column starts at average text
					// width plus symbol plus column spacing. If that column's text would overflow,
					// a resource string is drawn at the bottom-right in the legend layer's default
					// font and drawing stops.
					columnOffset = columnOffset + (columnTextWidth + legendSymbolWidth + columnWidth);

					//The text just doesn't fit into the drawing area
					if (columnOffset + columnTextWidth > drawRect.Width)
					{
						Font lsTMPFont = Infragistics.UltraChart.Core.Layers.LegendLayer.MORE_FONT_DEFAULT;
						SizeF lsSize = Platform.GetStringSizePixels(moreLabel, lsTMPFont);

						Text text = new Text(new Point(drawRect.Right - (int)lsSize.Width, drawRect.Bottom - (int)lsSize.Height + 5), moreLabel);
						text.GetLabelStyle().Font = lsTMPFont;

						scene.Add(text);
						return;
					}
					else
					{
						rowOffset = 0;
					}
				}

				// Icon geometry depends on legendNo; see DrawLegendIcons.
				PrimitiveShape ps = DrawLegendIcons(drawRect.X, columnOffset, drawRect.Y, textHeight, rowOffset,
					legendSymbolWidth, legendHGap, legendNo, candleApp);
				scene.Add(ps);

				Rectangle strRect = new Rectangle
				(
					drawRect.X + columnOffset + legendSymbolWidth,
					drawRect.Y + textHeight * rowOffset,
					drawRect.Width - (int)testStringSize.Width,
					drawRect.Height
				);

				// The label uses a new style carrying only the legend's font and colour, aligned
				// near to the top-left of its rectangle.
				Text t = new Text(strRect, GetLabel(legendNo), new Infragistics.UltraChart.Shared.Styles.LabelStyle());

				t.labelStyle = new LabelStyle();
				t.labelStyle.Font = this.LabelStyle.Font;
				t.labelStyle.FontColor = this.LabelStyle.FontColor;

				t.labelStyle.HorizontalAlign = StringAlignment.Near;
				t.labelStyle.VerticalAlign = StringAlignment.Near;


				scene.Add(t);

				rowOffset++;
			}

			#endregion // FillCandleType
		}

		/// <summary>
		/// Resets all of the class members
		/// </summary>
		private void Reset()
		{
			// Called at the start of every FillSceneGraph so that layout never mixes items from an
			// earlier draw.
			this.numOfCol = 0;
			this.numOfRow = 0;
			this.itemHeight = 0;
			this.numOfItems = 0;

			this.columnSize.Clear();
			this.legendItemsData.Clear();

			// A new collection is created rather than cleared, so FindItemSize can always add to
			// it without a null check.
			this.SeriesForConcentricLegend = new SeriesCollection();
		}

		#region SeriesForConcentricLegend
		private SeriesCollection _SeriesForConcentricLegend;
		private SeriesCollection SeriesForConcentricLegend
		{
			get
			{
				return this._SeriesForConcentricLegend;
			}
			set
			{
				this._SeriesForConcentricLegend = value;
			}
		}
		#endregion SeriesForConcentricLegend

		/// <summary>
		/// Timeline layers list only numeric time series; all other chart types list every series.
		/// </summary>
		private bool ShouldPlotSeries(ISeries series, ChartLayerAppearance layerApp)
		{
			switch (layerApp.ChartType)
			{
				case ChartType.TimeLineChart:
				case ChartType.TimeLineColorChart:
					return series is NumericTimeSeries;
			}

			return true;
		}

		//Collects the legend items and calculates the item height, the number of columns and rows
		//and the width of each column that are needed to lay out the legend.
		private void FindItemSize(Rectangle legendRect, ChartCore core)
		{
			// Tracks the widest and tallest padded label over all items; its height becomes
			// itemHeight.
			System.Drawing.SizeF maxLabelSize = System.Drawing.SizeF.Empty;

			EmptyAppearance emptyApp = this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) as EmptyAppearance;
			bool boolEmptyValue = false;
			// Empty points count toward a legend entry only when the global empty style is shown
			// in the legend and draws either a paint element or a line style.
			bool boolReserveForEmpty = (emptyApp != null && emptyApp.ShowInLegend && (emptyApp.EnablePE || emptyApp.EnableLineStyle));

			foreach (ChartLayerAppearance layerApp in this.ChartLayers)
			{
				// Empty style support at the chart area level
				IMultiEmptyStyles multiEmptyStyles = layerApp.ChartLayer as IMultiEmptyStyles;
				// Layers with their own empty styles are excluded here; their styles get separate
				// entries after the series loop.
				if (multiEmptyStyles == null || multiEmptyStyles.EmptyStylesUsed == null || multiEmptyStyles.EmptyStylesUsed.Count == 0)
				{
					boolEmptyValue = boolEmptyValue || (boolReserveForEmpty && layerApp.ChartLayer != null && layerApp.ChartLayer != null && layerApp.ChartLayer.HasEmptyValues);
				}

				SeriesCollection seriesForIndex = layerApp.Series.GetVisibleSeries();

				if (layerApp.SwapRowsAndColumns)
					seriesForIndex = SeriesSwap.Swap(seriesForIndex);

				if (seriesForIndex.Count == 0)
					continue;

				int numberOfSeries;

				// Number of series to walk, which is at most 1 for charts that show only their
				// first series.
				numberOfSeries = GetNumberOfSeries(layerApp);

				IOthersCategory iOthersCategory = layerApp.ChartTypeAppearance as IOthersCategory;
				string label;

				if (iOthersCategory != null)
					label = iOthersCategory.OthersCategoryText;
				else
					label = "";

				// Decides whether this layer contributes one item per series or one per data
				// point.
				LegendItemType type = GetLegendItemType(layerApp.ChartType, layerApp);

				// If LegendItemType is point, include all data point in the collection

				ISeries boxSeries = null;
				bool checkPie = false;

				// Pie and doughnut need special handling, bubble layers add no items because their
				// legend is the Z scale, and box charts use their first BoxSetSeries for point
				// items.
				switch (layerApp.ChartType)
				{
					case ChartType.PieChart:
					case ChartType.DoughnutChart:
						checkPie = true;
						break;
					case ChartType.BubbleChart:
						// This continue skips the rest of the current layer in the foreach, not
						// only the switch.
						continue;
					case ChartType.BoxChart:
					{
						foreach (ISeries series in seriesForIndex)
						{
							if (series is BoxSetSeries)
							{
								boxSeries = series;
								break;
							}
						}
						break;
					}
				}

				// A concentric pie keeps every series. A non-concentric pie with a pie appearance
				// is limited to its first series by setting numberOfSeries to 1.
				if (checkPie)
				{
					PieChartAppearance pieApp = layerApp.ChartTypeAppearance as PieChartAppearance;

					if (pieApp != null)
					{
						if (pieApp.Concentric)
						{
							// These series feed the ring diagram drawn after the item grid.
							if (pieApp.ShowConcentricLegend)
								SeriesForConcentricLegend.AddRange(seriesForIndex.ToArray());

							// Point items of a concentric pie are merged across rings by position.
							// Position j is added the first time it is seen, and again for any
							// later series whose label at j differs from the first one. For
							// example labels A,B then A,C add A, B and C.
							if (type == LegendItemType.Point)
							{
								StringCollection legends = new StringCollection();

								for (int seriesIndex = 0; seriesIndex < seriesForIndex.Count; seriesIndex++)
								{
									ISeries series = (ISeries)seriesForIndex[seriesIndex];

									if (series == null)
										continue;

									IProvideDataPoints dataPoints = seriesForIndex[seriesIndex].GetPoints();

									if (dataPoints == null)
										continue;

									for (int j = 0; j < dataPoints.Count; j++)
									{
										IDataPoint dataPoint = dataPoints[j];

										if (dataPoint == null)
											continue;

										// legends keeps only the first label seen at each
										// position, so comparisons are always against the first
										// series that had that many points.
										if (j >= legends.Count)
										{
											legends.Add(dataPoints[j].Label);

											AddItemLabel(layerApp, series, seriesIndex, dataPoint, j, this.legendItemsData, 
												ref maxLabelSize, emptyApp, core);

											numOfItems++;
										}
										else if (dataPoints[j].Label != legends[j])
										{
											AddItemLabel(layerApp, series, seriesIndex, dataPoint, j, this.legendItemsData, 
												ref maxLabelSize, emptyApp, core);

											numOfItems++;
										}
									}
								}

								continue;
							}
						}
						else
							numberOfSeries = 1;
					}
				}

				// Counts series skipped by ShouldPlotSeries so that the SeriesIndex of later items
				// is compacted. For example if series 0 is skipped, series 1 gets SeriesIndex 0.
				int actualDataPointsCountInBox = 0;

				for (int seriesIndex = 0; seriesIndex < numberOfSeries; seriesIndex++)
				{
					if (type == LegendItemType.Series)
					{
						ISeries series = seriesForIndex[seriesIndex];

						// Skipped series produce no legend item.
						if (!this.ShouldPlotSeries(series, layerApp))
						{
							actualDataPointsCountInBox++;
							continue;
						}

						SizeF size = this.GetLabelSize(series.Label);

						LegendItemData itemData = new LegendItemData();
						itemData.Label = series.Label;
						itemData.CurrentLayer = layerApp;
						itemData.Series = series;
						// The compacted index is used by GetPaintElement for colour-model lookups.
						itemData.SeriesIndex = seriesIndex - actualDataPointsCountInBox;
						itemData.LegendItemType = LegendItemType.Series;

						this.legendItemsData.Add(itemData);

						maxLabelSize.Width = Math.Max(maxLabelSize.Width, size.Width);
						maxLabelSize.Height = Math.Max(maxLabelSize.Height, size.Height);

						this.numOfItems++;
					}
					else
					{
						// Box charts list the points of the first BoxSetSeries. Empty points are
						// kept only when empty values are shown.
						if (layerApp.ChartType == ChartType.BoxChart && boxSeries != null)
						{
							IProvideDataPoints dataPointsInBox = boxSeries.GetPoints();

							for (int j = 0; j < dataPointsInBox.Count; j++)
							{
								IDataPoint dataPoint = dataPointsInBox[j];

								if (dataPoint.Empty && !boolEmptyValue)
									continue;

								this.AddItemLabel(layerApp, boxSeries,
									seriesIndex, dataPoint, j, this.legendItemsData, ref maxLabelSize, emptyApp, core);

								this.numOfItems++;
							}
						}
						else
							if (layerApp.ChartType == ChartType.ParetoChart)
							{
								ISeries series = seriesForIndex[seriesIndex];
								IProvideDataPoints dataPoints = series.GetPoints();
								ParetoLayer paretoLayer = layerApp.ChartLayer as ParetoLayer;

								if (paretoLayer != null)
								{
									// Pareto items follow the layer's built columns, so their
									// order matches the drawn bars. Each column's point index is
									// looked up in the series.
									foreach (Box box in paretoLayer.Columns)
									{
										IDataPoint dataPoint = box.DataPoint;
										int index = dataPoints.IndexOf(dataPoint);

										if (dataPoint.Empty == false || boolEmptyValue == true)
										{
											this.AddItemLabel(layerApp, series, seriesIndex, dataPoint, index, this.legendItemsData, 
												ref maxLabelSize, emptyApp, core);
											this.numOfItems++;
										}
									}
								}

								// An extra line entry is added at index dataPoints.Count when the
								// Pareto appearance shows its line.
								if (this.pareto && this.paretoApp.ShowLineInLegend)
								{
									NumericDataPoint lineAppearance = new NumericDataPoint();
									lineAppearance.Label = this.paretoApp.LineLabel;

									// Addd the line based on the number of points
									this.AddItemLabel(layerApp, series, seriesIndex, lineAppearance, dataPoints.Count, this.legendItemsData, 
										ref maxLabelSize, emptyApp, core);
									this.numOfItems++;
								}
							}
							else
							{
								ISeries series = seriesForIndex[seriesIndex];
								IProvideDataPoints dataPoints = series.GetPoints();

								bool boolDataPointsInOthers = false;

								// Generic point listing: one item per non-empty point. Points that
								// went into the Others slice are skipped and replaced by one
								// Others item.
								for (int j = 0; j < dataPoints.Count; j++)
								{
									IDataPoint dataPoint = dataPoints[j];

									if (dataPoint.Empty && !boolEmptyValue)
										continue;

									// If the DataPoint represents a value in Others, then ignore it.  These
									// will be included in the Others legend item.
									IPointsInOthers pii = layerApp.ChartLayer as IPointsInOthers;
									// Points grouped into Others are left out here; they are
									// represented by the single Others entry added after the loop.
									if (pii != null)
									{
										if (pii.PointsInOthers.Contains(dataPoint))
										{
											boolDataPointsInOthers = true;
											continue;
										}
									}

									int dataPointIndex;

									// Gantt items use the running item count as their point index,
									// so each gets a distinct colour index.
									if (layerApp.ChartType == ChartType.GanttChart)
										// Gantt series don't set the true  series index. 
										// Always use numOfItems if the type is Gantt
										dataPointIndex = this.numOfItems;
									else
										dataPointIndex = j;  // fix for scatter chart that has excluded points.

									this.AddItemLabel(layerApp, series,
										seriesIndex, dataPoint, dataPointIndex, this.legendItemsData, ref maxLabelSize, emptyApp, core);

									this.numOfItems++;
								}

								// The Others entry uses the layer's OthersCategoryText, or "" when
								// the appearance has no Others category. It takes the index one
								// past the last point.
								if (boolDataPointsInOthers == true)
								{
									NumericDataPoint dataPointOthers = new NumericDataPoint();
									dataPointOthers.Label = label;

									this.AddItemLabel(layerApp, series, seriesIndex
										, dataPointOthers, series.GetPoints().Count, this.legendItemsData, ref maxLabelSize, emptyApp, core);

									this.numOfItems++;
								}

								if (this.pareto && this.paretoApp.ShowLineInLegend)
								{
									NumericDataPoint lineAppearance = new NumericDataPoint();
									lineAppearance.Label = this.paretoApp.LineLabel;

									// Addd the line based on the number of points
									this.AddItemLabel(layerApp, series, seriesIndex
										, lineAppearance, dataPoints.Count, this.legendItemsData, ref maxLabelSize, emptyApp, core);
									this.numOfItems++;
								}
							}
					}
				}

				// Empty style support at the chart area level
				if (multiEmptyStyles != null && multiEmptyStyles.EmptyStylesUsed != null && multiEmptyStyles.EmptyStylesUsed.Count > 0)
				{
					// Each empty style used by the layer that is shown in the legend gets one
					// entry with no layer or series and index -1. DrawSymbol then draws it as an
					// empty indicator.
					foreach (EmptyAppearance multiEmptyApp in multiEmptyStyles.EmptyStylesUsed)
					{
						if (multiEmptyApp.ShowInLegend == false)
							continue;

						NumericDataPoint multiEmptyDataPoint = new NumericDataPoint();
						multiEmptyDataPoint.Label = multiEmptyApp.Text;

						this.AddItemLabel
						(
							null,
							null,
							-1,
							multiEmptyDataPoint,
							-1,
							this.legendItemsData,
							ref maxLabelSize,
							multiEmptyApp,
							core
						);

						this.numOfItems++;
					}
				}
			}

			// A single global empty entry is added when empty values occurred and the empty
			// style's legend display matches an enabled feature (PE or Point).
			bool showLegendEmptyApp = boolEmptyValue && (emptyApp != null && emptyApp.ShowInLegend &&
				((emptyApp.EnablePE && emptyApp.LegendDisplayType == LegendEmptyDisplayType.PE) ||
				(emptyApp.EnablePoint && emptyApp.LegendDisplayType == LegendEmptyDisplayType.Point)));

			if (showLegendEmptyApp)
			{
				NumericDataPoint emptyDataPoint = new NumericDataPoint();
				emptyDataPoint.Label = emptyApp.Text;

				this.AddItemLabel(null, null, -1, emptyDataPoint, -1, this.legendItemsData, ref maxLabelSize, emptyApp, core);

				this.numOfItems++;
			}

			// itemHeight comes from the tallest padded label, rounded up. It stays 0 when there
			// are no items.
			this.itemHeight = System.Convert.ToInt32(Math.Ceiling(maxLabelSize.Height));

			// With a positive row height, the rows per column are the legend height divided by the
			// row height. When not even one row fits, all items go into one row.
			if (this.itemHeight > 0)
			{
				// To prevent DivideByZeroException
				if ((legendRect.Height / this.itemHeight) == 0)
				{
					numOfCol = numOfItems;
					numOfRow = 1;
				}
				else
				{
					// For example a height of 100 with itemHeight 20 gives 5 rows; 12 items give
					// 12 / 5 + 1 = 3 columns. An exact multiple such as 10 items also gives 3, the
					// last one empty.
					numOfCol = System.Convert.ToInt32(this.numOfItems / (legendRect.Height / this.itemHeight)) + 1;
					numOfRow = (int)(legendRect.Height / this.itemHeight);
				}
			}
			else
			{
				numOfCol = 1;
				numOfRow = numOfItems;
			}

			// Each column's width is its widest raw label plus one itemHeight for the symbol,
			// rounded up. A column with no items gets width 0.
			for (int i = 0; i < numOfCol; i++)
			{
				int maxWidth = 0;

				for (int j = 0; j < numOfItems; j++)
				{
					if (GetColumn(j) == i)
					{
						System.Drawing.SizeF labelSize = Platform.GetLabelSizePixels(((LegendItemData)(legendItemsData[j])).Label, this.LabelStyle);
						maxWidth = System.Convert.ToInt32(Math.Max(maxWidth, Math.Ceiling(labelSize.Width + this.itemHeight)));
					}
				}

				this.columnSize.Add(maxWidth);
			}
		}

		#region AddItemLabel
		/// <summary>
		/// Formats one legend label by loading item values into core.Environment and replacing
		/// keywords in FormatString. It then records a point-type LegendItemData and widens
		/// maxLabelSize to fit.
		/// </summary>
		private void AddItemLabel(ChartLayerAppearance layer, ISeries series, int seriesIndex, IDataPoint point,
			int pointIndex, IList legendItemsData, ref SizeF maxLabelSize, EmptyAppearance emptyApp,
			ChartCore core)
		{
			// Environment values persist between calls, so when point is null ITEM_LABEL keeps the
			// previous item's label.
			if (point != null)
				core.Environment["ITEM_LABEL"] = point.Label;

			// ITEM_NUMBER and DATA_COLUMN both receive the point index, and DATA_ROW the series
			// index. Empty-style entries pass -1 for both.
			core.Environment["ITEM_NUMBER"] = core.Environment["DATA_COLUMN"] = pointIndex;
			core.Environment["DATA_ROW"] = seriesIndex;

			if (series != null)
			{
				core.Environment["SERIES_LABEL"] = series.Label;

				#region PercentValue DataItem
				// PERCENT_VALUE is computed only when the format uses it: the point's value as a
				// share of the series total. For example values 10 and 30 give 25 for the first
				// point.
				if (this.FormatString != null && this.FormatString.Contains("PERCENT_VALUE"))
				{
					NumericSeries ns = series as NumericSeries;
					NumericDataPoint ndp = point as NumericDataPoint;

					if (ns != null && ndp != null)
					{
						double totalNumber = 0;

						foreach (NumericDataPoint n in ns.Points)
						{
							totalNumber += n.Value;
						}

						// Convert to a percentage
						core.Environment["PERCENT_VALUE"] = (ndp.Value / totalNumber) * 100;
					}
				}
				#endregion
			}

			// With the default format "<ITEM_LABEL>" the label is just the point label set above.
			string labelText = LabelFormatter.replaceKeywords(core.Environment, this.FormatString);

			SizeF size = GetLabelSize(labelText);

			LegendItemData itemData = new LegendItemData();
			itemData.Label = labelText;
			itemData.CurrentLayer = layer;
			itemData.Series = series;
			itemData.SeriesIndex = seriesIndex;
			itemData.PointIndex = pointIndex;
			itemData.Point = point;
			// Every item added here is a point item, even the Others, Pareto-line and empty
			// entries. GetPaintElement therefore takes its point branch for them.
			itemData.LegendItemType = LegendItemType.Point;
			itemData.EmptyApp = emptyApp;

			legendItemsData.Add(itemData);

			maxLabelSize.Width = Math.Max(maxLabelSize.Width, size.Width);
			maxLabelSize.Height = Math.Max(maxLabelSize.Height, size.Height);
		}
		#endregion AddItemLabel

		/// <summary>
		/// Width is padded by 10% plus one text height for the symbol. For example a 50x12 label
		/// becomes 67 wide.
		/// </summary>
		private SizeF GetLabelSize(string label)
		{
			SizeF size = Platform.GetLabelSizePixels(label, this.LabelStyle);
			size.Width = size.Width * 1.1f + size.Height;

			return size;
		}

		//This is used to get current colomn number for a point.
		private int GetColumn(int index)
		{
			// Items fill columns top to bottom. For example with 4 rows, index 9 is in column 2. A
			// zero row count puts everything in column 0.
			if (numOfRow == 0) return 0;
			return index / numOfRow;
		}

		//This is used to get current row number
		private int GetRow(int index)
		{
			// Row within the column. For example index 9 with 4 rows gives 9 - 2 * 4 = 1.
			int col = GetColumn(index);
			return index - col * numOfRow;
		}

		//This is used to get position of a point inside the drawing area
		//Firest calculate the column number then row number
		//Return the specific point
		private Point GetPosition(int index)
		{
			// Offsets are relative to the legend's inner rectangle. For example index 9 with 4
			// rows is at x = columnSize[0] + columnSize[1] and y = itemHeight.
			int col = GetColumn(index);
			int xPos = 0;

			for (int i = 0; i < col; i++)
				xPos += (int)columnSize[i];

			int row = GetRow(index);
			int yPos = row * itemHeight;

			return new Point(xPos, yPos);
		}

		#region GetLegendItemType
		/// <summary>
		/// The layer's explicit LegendItem setting wins; otherwise it depends on the chart type and
		/// colour skin.
		/// </summary>
		private LegendItemType GetLegendItemType(ChartType chartType, ChartLayerAppearance currentLayer)
		{
			if (currentLayer.LegendItem == LegendItemType.Point)
				return LegendItemType.Point;

			if (currentLayer.LegendItem == LegendItemType.Series)
				return LegendItemType.Series;

			// These series-oriented chart types list one item per series.
			switch (chartType)
			{
				#region Series

				case ChartType.AreaChart:
				case ChartType.LineChart:
				case ChartType.BubbleChart:
				case ChartType.ScatterChart:
				case ChartType.StackBarChart:
				case ChartType.StackColumnChart:
				case ChartType.Stack3DColumnChart:
				case ChartType.Stack3DBarChart:
				case ChartType.HeatMapChart3D:
				case ChartType.AreaChart3D:
				case ChartType.LineChart3D:
				case ChartType.StackAreaChart:
				case ChartType.TimeLineChart:
				case ChartType.TimeLineColorChart:
				case ChartType.ProbabilityChart:
				case ChartType.HistogramChart:
				case ChartType.StackLineChart:
				case ChartType.StepLineChart:
				case ChartType.StepAreaChart:
				case ChartType.SplineChart:
				case ChartType.SplineAreaChart:
				case ChartType.PolarChart:
				case ChartType.PointChart3D:
				case ChartType.StackSplineChart:

				#endregion
					return LegendItemType.Series;
			}

			// A custom skin applied row-wise colours by series, so the legend lists series as
			// well.
			if (this.ChartComponent != null)
			{
				ColorAppearance colorAppearance = this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Color) as ColorAppearance;
				if (colorAppearance != null)
				{
					// If the custom skin contains the instructions to color the chart in the ApplyRowWise
					if (colorAppearance.ModelStyle == ColorModels.CustomSkin)
					{
						if (colorAppearance.Skin.ApplyRowWise == true)
						{
							return LegendItemType.Series;
						}
					}
				}
			}

			return LegendItemType.Point;
		}
		#endregion GetLegendItemType

		/// <summary>
		/// Draws a vertical gradient bar from the first to the last colour of the colour model. It
		/// is labelled with the minimum, middle and maximum numeric values across the legend's
		/// layers.
		/// </summary>
		protected void FillSceneGraphLinearGradient(Rectangle drawRect, SceneGraph scene, bool isHeatMap, ChartCore core)
		{
			// Don't draw image if drawing area with no positive width or height
			if (drawRect.Width <= 0 || drawRect.Height <= 0)
				return;

			Box box = null;
			Text lowLabel = null;
			Text middleLabel = null;
			Text highLabel = null;

			// Only NumericDataPoint values count; if none are found, nothing is drawn.
			double minZValue = double.MaxValue;
			double maxZValue = double.MinValue;

			int maxRowCount = 0;
			int maxColCount = 0;

			foreach (ChartLayerAppearance layerApp in this.ChartLayers)
			{
				SeriesCollection seriesForIndex = layerApp.Series.GetVisibleSeries();

				if (layerApp.SwapRowsAndColumns)
					seriesForIndex = SeriesSwap.Swap(seriesForIndex);

				if (seriesForIndex.Count == 0)
					continue;

				// The largest series count and point count become the colour-model row and column
				// used for the gradient's end colour.
				maxRowCount = System.Math.Max(maxRowCount, seriesForIndex.Count);

				for (int i = 0; i < seriesForIndex.Count; i++)
				{
					ISeries series = seriesForIndex[i];
					IProvideDataPoints dataPts = series.GetPoints();

					maxColCount = System.Math.Max(maxColCount, dataPts.Count);

					for (int j = 0; j < dataPts.Count; ++j)
					{
						IDataPoint dp = dataPts[j];
						NumericDataPoint sp = dp as NumericDataPoint;

						if (sp != null)
						{
							minZValue = Math.Min(minZValue, sp.Value);
							maxZValue = Math.Max(maxZValue, sp.Value);
						}
					}
				}
			}

			if ((minZValue == double.MaxValue) || (maxZValue == double.MinValue))
				return;

			// Midpoint of the range. For example a minimum of 2 and a maximum of 10 give a label
			// of 6.00.
			double middleValue = (maxZValue + minZValue) / 2;

			Color color1;
			Color color2;

			// For heat maps the top colour is the model's first colour and the bottom colour its
			// last. The other case reverses them, with the first colour taken at the minimum
			// value.
			if (isHeatMap)
			{
				color1 = core.ChartColorModel.getFillColor(0, 0, 0);
				color2 = core.ChartColorModel.getFillColor(maxRowCount - 1, maxColCount - 1, maxZValue);
			}
			else
			{
				color2 = core.ChartColorModel.getFillColor(0, 0, minZValue);
				color1 = core.ChartColorModel.getFillColor(maxRowCount - 1, maxColCount - 1, maxZValue);
			}

			LabelStyle style = new LabelStyle();
			style.HorizontalAlign = StringAlignment.Center;
			style.VerticalAlign = StringAlignment.Center;
			style.Font = this.LabelStyle.Font;
			style.FontColor = this.LabelStyle.FontColor;

			// Measure the string size
			SizeF size = Platform.GetStringSizePixels(minZValue.ToString(), style.Font);

			// The gradient box is inset 5 pixels on every side of the drawing rectangle.
			int borderWidth = 5;	// Horizontal and vertical spacing for the first box
			System.Drawing.Rectangle boxRect = new Rectangle
			(
				drawRect.X + borderWidth,
				drawRect.Y + borderWidth,
				drawRect.Width - borderWidth * 2,
				drawRect.Height - borderWidth * 2
			);

			box = new Box(boxRect);
			box.PE.ElementType = PaintElementType.Gradient;
			box.PE.FillGradientStyle = GradientStyle.Vertical;

			box.PE.Fill = color1;
			box.PE.FillStopColor = color2;

			// The middle label rectangle starts at Top + Height / 2 - 5 and is one text line tall.
			System.Drawing.Rectangle middle = new Rectangle
			(
				drawRect.Left,
				drawRect.Top - (borderWidth - drawRect.Height / 2),
				drawRect.Width,
				(int)size.Height
			);

			Rectangle highRect = new Rectangle
			(
				drawRect.Left,
				drawRect.Top + borderWidth,
				drawRect.Width,
				(int)size.Height
			);

			Rectangle lowRect = new Rectangle
			(
				drawRect.Left,
				drawRect.Bottom - borderWidth - (int)size.Height,
				drawRect.Width,
				(int)size.Height
			);

			// For heat maps the minimum label goes at the top, matching the gradient's start
			// colour; otherwise the maximum is at the top.
			if (isHeatMap)
			{
				lowLabel = new Text(highRect, minZValue.ToString("#.00"), style);
				highLabel = new Text(lowRect, maxZValue.ToString("#.00"), style);
			}
			else
			{
				lowLabel = new Text(lowRect, minZValue.ToString("#.00"), style);
				highLabel = new Text(highRect, maxZValue.ToString("#.00"), style);
			}

			middleLabel = new Text(middle, middleValue.ToString("#.00"), style);

			scene.Add(box);
			scene.Add(lowLabel);
			scene.Add(middleLabel);
			scene.Add(highLabel);
		}

		/// <summary>
		/// Number of series the legend should walk for a layer. Single-series chart types, and
		/// non-concentric 3D pies and doughnuts, give at most 1.
		/// </summary>
		private int GetNumberOfSeries(ChartLayerAppearance layer)
		{
			SeriesCollection seriesForIndex = layer.Series.GetVisibleSeries();

			if (layer.SwapRowsAndColumns)
				seriesForIndex = SeriesSwap.Swap(seriesForIndex);

			// A 3D pie or doughnut uses all series only when it is concentric; without a pie
			// appearance it also uses all series.
			bool firstSeriesOnly;

			switch (layer.ChartType)
			{
				case ChartType.PieChart3D:
				case ChartType.DoughnutChart3D:
					{
						PieChartAppearance appearance = layer.ChartTypeAppearance as PieChartAppearance;
						firstSeriesOnly = appearance != null ? !appearance.Concentric : false;
					}
					break;
				case ChartType.ParetoChart:
				case ChartType.FunnelChart:
				case ChartType.FunnelChart3D:
				case ChartType.PyramidChart:
				case ChartType.PyramidChart3D:
				case ChartType.ConeChart3D:
				case ChartType.TreeMapChart:
					firstSeriesOnly = true;
					break;
				default:
					firstSeriesOnly = false;
					break;
			}

			// Min keeps 0 for a layer with no visible series.
			if (firstSeriesOnly)
				return System.Math.Min(1, seriesForIndex.Count);

			return seriesForIndex.Count;
		}

		/// <summary>
		/// Maps candle legend entries 0 to 3 to resource strings; any other index returns an empty
		/// string.
		/// </summary>
		private string GetLabel(int i)
		{
			string label = "";

			switch (i)
			{
				case 0:
					label = SR.GetString("SR_1021");
					break;
				case 1:
					label = SR.GetString("SR_1022");
					break;
				case 2:
					label = SR.GetString("SR_1023");
					break;
				case 3:
					label = SR.GetString("SR_1020");
					break;
			}

			return label;
		}

		/// <summary>
		/// Returns the icon for candle legend entry legendNo at the given column offset and row.
		/// Entries 0 and 1 are half-width boxes, entry 2 the wick line, entry 3 a full box and
		/// entry 4 a zero-width box; other values return null.
		/// </summary>
		private PrimitiveShape DrawLegendIcons
		(
			int drawRectX,
			int rowOffsetX,
			int drawRectY,
			int textHeight,
			int rowNumber,
			int innerWidth,
			int innerHeight,
			int legendNo,
			CandleChartAppearance candleApp
		)
		{
			PrimitiveShape shape = null;

			// Range swatches are half the symbol width and take their fill from GetFillColor with
			// a black outline.
			if (legendNo == 0 || legendNo == 1)
			{
				Box box = new Box
				(
					new Point(drawRectX + rowOffsetX, drawRectY + textHeight * rowNumber),
					innerWidth / 2,
					innerHeight
				);

				Color outLineColor = GetOutlineColor();
				// The positive range and negative range numbers are opposite from their enum values
				Color fillColor = GetFillColor(legendNo, candleApp);

				box.PE.Stroke = outLineColor;
				box.PE.StrokeOpacity = outLineColor.A;

				box.PE.Fill = fillColor;
				box.PE.FillOpacity = fillColor.A;

				shape = box;
			}
			else if (legendNo == 2)
			{
				// The wick is a horizontal line through the row's vertical middle, using the
				// candle wick colour and thickness.
				Line line = new Line
				(
					new Point(drawRectX + rowOffsetX, drawRectY + textHeight * rowNumber + textHeight / 2),
					new Point(drawRectX + rowOffsetX + innerWidth, drawRectY + textHeight * rowNumber + textHeight / 2)
				);

				Color color = candleApp.WickColor;

				line.PE.StrokeOpacity = color.A;
				line.PE.Stroke = color;
				line.PE.StrokeWidth = candleApp.WickThickness;

				shape = line;
			}
			else if (legendNo == 3)
			{
				Box box = new Box
				(
					new Point(drawRectX + rowOffsetX, drawRectY + textHeight * rowNumber),
					innerWidth,
					innerHeight
				);

				Color outLineColor = GetOutlineColor();
				Color fillColor = GetFillColor(legendNo, candleApp);

				box.PE.Stroke = outLineColor;
				box.PE.StrokeOpacity = outLineColor.A;

				box.PE.Fill = fillColor;
				box.PE.FillOpacity = fillColor.A;

				shape = box;
			}
			else if (legendNo == 4)
			{
				// This box starts at drawRectX without the column offset, and its width is 0.
				Box box = new Box
				(
					new Point(drawRectX, drawRectY + textHeight * rowNumber),
					0,
					innerHeight
				);

				Color outLineColor = GetOutlineColor();
				Color fillColor = GetFillColor(legendNo, candleApp);

				box.PE.Stroke = outLineColor;
				box.PE.StrokeOpacity = outLineColor.A;

				box.PE.Fill = fillColor;
				box.PE.FillOpacity = fillColor.A;

				shape = box;
			}

			return shape;
		}
		#endregion 	//  Candle Extraordinary Legend Display

		#region Overriden Methods
		/// <summary>
		/// Used internally to point to the same chart component as another class and to propagate the component to any collections that may exist on an object. For example, to set this for a particular annotation layer, you would call annotationLayer.SetComponent(annotationLayer.chartComponent).
		/// </summary>
		/// <param name="component">The IChartComponent of the Chart object</param>
		public override void SetComponent(IChartComponent component)
		{
			// Propagates the component to every owned child, so they raise updates against the
			// same chart.
			base.SetComponent(component);

			this.ChartLayers.SetComponent(component);
			this.Border.SetComponent(component);
			this.LabelStyle.SetComponent(component);
		}
		#endregion Overriden Methods

		#region Supporting Structures and Methods

		/// <summary>
		/// Fill colours for candle entries 0 to 4, where entries 3 and 4 share the volume colour.
		/// Any other index gives Color.Empty.
		/// </summary>
		private Color GetFillColor(int i, CandleChartAppearance candleApp)
		{
			switch (i)
			{
				// positive
				case 0:
					return candleApp.NegativeRangeColor;

				// negative
				case 1:
					return candleApp.PositiveRangeColor;

				// wick
				case 2:
					return candleApp.WickColor;

				// typical price
				case 3:
					return candleApp.VolumeColor;

				// volume
				case 4:
					return candleApp.VolumeColor;

				default:
					return Color.Empty;
			}
		}

		/// <summary>
		/// All candle swatches are outlined in black.
		/// </summary>
		private Color GetOutlineColor()
		{
			return Color.Black;
		}

		/// <summary>
		/// One legend entry: its formatted label, the source layer, series and point, and their
		/// indexes. ItemType tells GetPaintElement whether to colour by series or by point.
		/// EmptyApp is set for empty-style entries and is null otherwise unless passed in.
		/// </summary>
		internal class LegendItemData
		{
			/// <summary>
			/// Label is the text shown; an empty label makes the drawing loop skip the item.
			/// </summary>
			internal String Label;
			internal ChartLayerAppearance CurrentLayer;
			internal ISeries Series;
			internal IDataPoint Point;
			internal int SeriesIndex;
			internal int PointIndex;
			internal LegendItemType LegendItemType;

			private EmptyAppearance _EmptyApp = null;
			internal EmptyAppearance EmptyApp
			{
				get
				{
					return _EmptyApp;
				}
				set
				{
					_EmptyApp = value;
				}
			}
		}

		/// <summary>
		/// Reports whether an earlier item (index below numItems) has the same label, a matching
		/// point PE and the same point index. Such items are drawn once.
		/// </summary>
		private bool ExistsInLegend(LegendItemData legendItem, int numItems)
		{
			for (int i = 0; i < numItems; i++)
			{
				LegendItemData preLegendItem = (LegendItemData)legendItemsData[i];

				// Items without a data point, such as series items, never count as duplicates.
				if (preLegendItem == null || preLegendItem.Point == null || legendItem.Point == null)
					continue;

				// All three must match; the same label with a different colour or index is still
				// drawn.
				if (legendItem.Label == preLegendItem.Label
					&& legendItem.Point.PE.Match(preLegendItem.Point.PE)
					&& legendItem.PointIndex == preLegendItem.PointIndex)
				{
					return true;
				}
			}

			return false;
		}

		#endregion Supporting Structures and Methods

		#region Visible
		/// <summary>
		/// The flag is only stored here; changing it does not trigger an update.
		/// </summary>
		private bool _Visible = true;
		/// <summary>
		/// Gets/sets whether or not the CompositeLegend is visible.
		/// </summary>
		[DefaultValue(true)]
		public virtual bool Visible
		{
			get
			{
				return this._Visible;
			}
			set
			{
				this._Visible = value;
			}
		}
		#endregion Visible

		#region FormatString
		/// <summary>
		/// Keyword template applied to each point item by AddItemLabel. Series items use the series
		/// label directly and ignore it.
		/// </summary>
		private string _FormatString = "<ITEM_LABEL>";
		/// <summary>
		/// Gets/sets a string format for the text at a legend item based on the font data item.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_94")]
		[DefaultValue("<ITEM_LABEL>")]
		public string FormatString
		{
			get
			{
				return this._FormatString;
			}
			set
			{
				this._FormatString = value;
				// Only a partial update is requested, since a new format changes label text rather
				// than the chart layout.
				this.UpdateAll(false, true);
			}
		}
		#endregion FormatString
	}
}
