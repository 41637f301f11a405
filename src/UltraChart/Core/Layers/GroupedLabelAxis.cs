using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// This class supports the axis that appears below or along side the Gantt Chart
	/// where each bar is represented.
	/// </summary>
	[ComVisible(true)]
	public class GroupedLabelAxis : LabelAxisBase
	{
		#region Private Members

		private IProvideGroupedLabels _groupedLabelProvider;

		#endregion Private Members

		#region Protected Properties

		protected bool IsVertical
		{
			get
			{ 
				return this.axisNumber == AxisNumber.Y_Axis || this.axisNumber == AxisNumber.Y2_Axis;
			}
		}

		protected bool IsSecondaryAxis
		{
			get
			{
				return this.axisNumber == AxisNumber.Y2_Axis || this.axisNumber == AxisNumber.X2_Axis;
			}
		}

        internal IProvideGroupedLabels GroupedLabelProvider
		{
			get { return this._groupedLabelProvider; }
			set { this._groupedLabelProvider = value; }
		}

		#endregion Protected Properties



		#region Constructor

		public GroupedLabelAxis(Resources.IChartComponent component,
			ChartCore core
			, AxisNumber axisNumber
			)
			: base(component, core, axisNumber)
		{
		}

		#endregion Constructor

		#region Private Methods

		private void InitializeMinimumAndMaximum(out int itemSpacing, out int seriesSpacing)
		{
			itemSpacing = 0;
			seriesSpacing =  0;

			Resources.Appearance.ChartTypeAppearance ca;
			if (this.ChartCore.ChartType == Shared.Styles.ChartType.Composite)
				ca = this.ChartLayerAppearance;
			else
				ca = (ChartTypeAppearance)this.ChartCore.GetChartLayer().GetAppearance();

			if ( ca is GanttChartAppearance)
			{
				GanttChartAppearance gantt = (GanttChartAppearance) ca;
				itemSpacing = gantt.ItemSpacing;
				seriesSpacing = gantt.SeriesSpacing;
			}
			else if (ca is ColumnChartAppearance)
			{
				ColumnChartAppearance columns = (ColumnChartAppearance)ca;
				itemSpacing = columns.ColumnSpacing;
				seriesSpacing = columns.SeriesSpacing;
			}
			else if (ca is BarChartAppearance)
			{
				BarChartAppearance bars = (BarChartAppearance)ca;
				itemSpacing = bars.BarSpacing;
				seriesSpacing = bars.SeriesSpacing;
			}

			// If the data provider does not implement IProvideGroupedLabels, then we can check to see if this 
			// object is actually a SeriesCollection. If it is, then we can switch the labelProvider to that object.
			// After all they are one in the same.
			SeriesCollection sc = this.data as SeriesCollection;
			// The SeriesCollection replaces any provider set earlier; if data is not one and none
			// was set, the range code below dereferences null.
			if (sc != null)
				this.GroupedLabelProvider = sc;

			

			if (this.RangeType == AxisRangeType.Auto)
			{
				// With zero series this term is negative (-seriesSpacing), so Maximum can fall
				// below zero.
				int sizeSeriesSpacing = (this.GroupedLabelProvider.SeriesCountTotal - 1) * seriesSpacing;
				int sizeItemSpacing = this.GroupedLabelProvider.ItemCountTotal * itemSpacing;
				this.Minimum = 0;
				// Auto range counts one unit per item, itemSpacing after every item, and
				// seriesSpacing between series only. Example: 2 series of 3 items, itemSpacing 1,
				// seriesSpacing 2 gives 6 + 6 + 2 = 14.
				this.Maximum = (this.GroupedLabelProvider.ItemCountTotal + sizeItemSpacing + sizeSeriesSpacing);
			}
			else
			{
				this.Minimum = this.RangeMin;
				this.Maximum = this.RangeMax;
			}
		}

		#endregion Private Methods

		#region Overrides

		#region FillSceneGraph
		
		public override void FillSceneGraph(SceneGraph scene)
		{
			AxisAppearance axis = (AxisAppearance)this.GetAppearance();
            if (axis == null)
            {
                return;
            }
	
			int itemSpacing, seriesSpacing;
			if (!axis.Visible)
			{
				// The range is still set when the axis is hidden so the chart layers can map
				// values against it.
				InitializeMinimumAndMaximum(out itemSpacing, out seriesSpacing);
				return;
			}

            //Make a copy of the label style so that we can change it at run-time.
            this.MajorLabelStyle = axis.Labels.LabelStyle.Clone();

			//Adjust start and end point for offset, if there is one:
			SetStartAndEndPoints();
            

			base.FillSceneGraph(scene);

			// The range must be set before the label loops, because BarHeight and ItemVisible read
			// the window range.
			InitializeMinimumAndMaximum(out itemSpacing, out seriesSpacing);
			int barHeight = this.BarHeight;

			#region Calculate axis width based on labels
			// Both widths start at int.MinValue; with no series or items they stay there and the
			// name positions below overflow.
			int groupWidth = int.MinValue;
			int itemWidth = int.MinValue;
			for (int pos = 0; pos < this.GroupedLabelProvider.SeriesCountTotal; pos++)
			{
				// Update the environment for series string.
				this.ChartCore.Environment["SERIES_LABEL"] = this.GroupedLabelProvider.GetSeriesLabel(pos);

				string labelFormat = LabelFormatter.replaceKeywords(this.ChartCore.Environment, axis.Labels.SeriesLabels.FormatString);
				SizeF groupLabelSize = Platform.GetLabelSizePixels(labelFormat, this.GroupLabelStyle);
				groupWidth = (int) Math.Max(groupLabelSize.Width, groupWidth);

				int itemCount = this.GroupedLabelProvider.GetItemCountSeries(pos);
				for (int item = 0; item < itemCount; item++)
				{
					// Update the environment for this pass the specific item label.
					this.ChartCore.Environment["ITEM_LABEL"] = this.GroupedLabelProvider.GetItemLabel(pos, item);
					
					string tempLabelFormat = LabelFormatter.replaceKeywords(this.ChartCore.Environment, axis.Labels.ItemFormatString);
					SizeF itemLabelSize = Platform.GetLabelSizePixels(tempLabelFormat, this.MajorLabelStyle);
					// The 10% pad gives item labels a margin beyond their measured width.
					itemWidth = (int) Math.Max( itemLabelSize.Width * 1.1, itemWidth);
				}
			}

			// Calculate the actual x-position of the two name groups.  

			int axisNameX = 0;
			int seriesNameX = 0;
			int categoryNameX = 0;
			if (this.IsVertical && this.IsSecondaryAxis)
			{
				axisNameX = this.axisLineEnd.X + this.LabelDx;
			}
			else if (this.IsVertical && !this.IsSecondaryAxis)
			{
				seriesNameX = this.axisLineStart.X + this.LabelDx;
			}
			else if (this.IsSecondaryAxis)
			{
				axisNameX = this.axisLineEnd.Y + this.LabelDy;
			}
			else
			{
				seriesNameX = this.axisLineStart.Y + this.LabelDy;
			}

			// The secondary axis stacks columns outward from the line (item, then group); the
			// primary axis stacks them in the other direction from the line.
			if (IsSecondaryAxis)
			{
				seriesNameX = axisNameX + itemWidth;
				categoryNameX = seriesNameX + groupWidth;
			}
			else
			{
				axisNameX = seriesNameX - itemWidth;
				categoryNameX = axisNameX - groupWidth;		
			}
			#endregion

			// Setup the starting region.
			double currValue  = 0.5;

			// Build the axis label collections.
			AxisLabelInfoCollection axisLabelInfo = new AxisLabelInfoCollection();
			AxisLabelInfoCollection categoryLabelInfo = new AxisLabelInfoCollection();
			categoryLabelInfo.SetForSeries(true);

			for (int pos=0;  pos < this.GroupedLabelProvider.SeriesCountTotal; pos++)
			{

				int itemCount = this.GroupedLabelProvider.GetItemCountSeries(pos);
				int seriesSpan = itemCount*itemSpacing;

				// It's possible the last item in the series overlaps this axis, but we KNOW the last
				// item won't be drawn... so we need to get a max value from each series to see if it's 
				// even close to displaying. if it does, we need to draw the strip line.
				if ( this.ItemVisible(currValue)  ||
					 this.ItemVisible(currValue + itemCount + seriesSpan - 1))
				{
					// Only every Interval-th series gets a band; an Interval of zero makes this
					// modulo throw.
					if ( pos % axis.StripLines.Interval == 0)
						this.AddStripLine(scene, axis.StripLines, currValue, currValue+ (itemCount + seriesSpan - 1));
				}

				if (this.ItemVisible(currValue))
				{
					this.MajorLineAt(scene, currValue, "", "");

					// Calculate the rectangle of the group.
					int startSpan = (int)this.Map(currValue);
					// currValue + itemCount + seriesSpan - 1 is the last item centre plus its
					// trailing spacing, used as the group end.
					int endSpan = (int)this.Map((currValue+(itemCount + seriesSpan-1)));
					// Abs keeps the height positive whichever way Map runs for this orientation.
					int groupHeight = Math.Abs(startSpan - endSpan);

					// Create the rect for the series label
					Rectangle groupRect;
					if (this.IsVertical && this.IsSecondaryAxis)
					{
						groupRect = new Rectangle( seriesNameX, endSpan, categoryNameX-seriesNameX, groupHeight);
					}
					else if (this.IsVertical && !this.IsSecondaryAxis)
					{
						groupRect = new Rectangle( categoryNameX, endSpan, axisNameX-categoryNameX, groupHeight);
					}
					else if (!this.IsVertical && this.IsSecondaryAxis)
					{
						groupRect = new Rectangle( endSpan, seriesNameX, groupHeight, categoryNameX - seriesNameX);
					}
					else  // !this.IsVertical && !this.IsSecondaryAxis
					{
						groupRect = new Rectangle( endSpan, axisNameX, groupHeight, categoryNameX - axisNameX);
					}


					this.ChartCore.Environment["SERIES_LABEL"] = this.GroupedLabelProvider.GetSeriesLabel(pos);
					this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;

					if(axis.Labels.SeriesLabels.Visible)
					{
						string labelFormat = LabelFormatter.replaceKeywords(this.Core.Environment, this.seriesLabelFormat);
						Point point = new Point( groupRect.Left + groupRect.Width / 2, groupRect.Top + groupRect.Height / 2);
						Text groupLabel = new Text(point, labelFormat, this.GroupLabelStyle);
						scene.Add(groupLabel);

						AxisLabelInfo li = new AxisLabelInfo();
						// The group label is anchored at the midpoint of the group span, e.g. 3
						// items with itemSpacing 1 from 0.5 gives 0.5 + 5 / 2 = 3.0.
						li.ValueToMap = currValue + (itemCount + seriesSpan - 1) / 2.0;
						li.TextPrimitive = groupLabel;
						categoryLabelInfo.Add(li);
					}
				}

				int itemsInSeries = (int)this.GroupedLabelProvider.GetItemCountSeries(pos);
				// Half a spacing before the first item and half after the last (line 329) keep
				// each series span centred.
				currValue += itemSpacing / 2.0;

				for (int item =0; item < itemsInSeries; item++)
				{
					if (this.ItemVisible(currValue))
					{
						this.MinorLineAt(scene, currValue, "", "");

						Rectangle itemRect;
						if (this.IsVertical)
						{
							itemRect = new Rectangle( axisNameX, (int)(this.Map(currValue) - barHeight / 2), itemWidth, barHeight);
						}
						else
						{
							itemRect = new Rectangle((int)(this.Map(currValue) - barHeight / 2), axisNameX, barHeight, itemWidth);
						}
						
						this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
						this.ChartCore.Environment["ITEM_LABEL"] = this.GroupedLabelProvider.GetItemLabel(pos, item);

						if(axis.Labels.Visible)
						{
							string labelFormat = LabelFormatter.replaceKeywords(this.Core.Environment, this.itemLabelFormat);
							Text itemLabel = new Text(itemRect, labelFormat, MajorLabelStyle);
							scene.Add(itemLabel);

							AxisLabelInfo li = new AxisLabelInfo();
							li.ValueToMap = currValue;
							li.TextPrimitive = itemLabel;

							// The label is already inside a visibility check on the same value, so
							// this test always passes here.
							if (this.ItemVisible(li.ValueToMap))
								axisLabelInfo.Add(li);
						}
					}

					currValue += 1;
					// Spacing goes only between items, never after the last one, matching the
					// itemCount * itemSpacing total used for Maximum.
					if (item < itemsInSeries  - 1)
						currValue += itemSpacing;
				}
			
				currValue += itemSpacing / 2.0;		
				// seriesSpacing is added after every series, including the last, while the auto
				// Maximum counts it only SeriesCountTotal - 1 times.
				currValue += seriesSpacing;
			}
			
			int scrollbarSpan;
			// Space is kept for the scroll bar when it is shown or when this pass draws the scroll
			// scene itself.
			if (axis.ScrollScale.Visible || scene == this.ChartCore.ScrollScene)
				scrollbarSpan = this.GetScrollbarSpan(axis);
			else
				scrollbarSpan = 0;
			
			
		
			this.ApplyLayoutBehaviors(this.GetLabelBounds(scrollbarSpan), axis, axisLabelInfo, categoryLabelInfo);
		}

		protected int BarHeight
		{
			// Pixels per value unit across the visible window; labels are given one unit's worth
			// of height.
			get { return (int)(Math.Abs(this.MapRange) / (double)this.WindowRange); }
		}

		void AddStripLine(SceneGraph scene, StripLineAppearance stripLineApp, double mapStart, double mapEnd)
		{
			if (!stripLineApp.Visible)
				return;

            int y, h, x, w;
			if ( this.IsVertical)
			{
                // The band is clipped to the axis line ends, and the half unit on each side covers
                // the whole slot of the first and last items.
                y = Math.Max((int)Map(mapEnd + 0.5), this.axisLineEnd.Y);
                h = Math.Min((int)(Map(mapStart - 0.5) - y), this.axisLineStart.Y - y);
                x = this.axisLineStart.X;
                w = Math.Abs(span_2 - span_1);
			}
			else
			{
                y = this.axisLineStart.Y;
                h = Math.Abs(span_2 - span_1);
                x = (int)Map(mapStart - 0.5);
                // Width runs from the mapped start to the mapped end.
                w = (int)Map(mapEnd + 0.5) - x;
			}

            Rectangle rect = new Rectangle(x, y, w, h);
			Box box = new Box( rect );
			box.PE = stripLineApp.PE;
			scene.Add(box);
		}
		
		#endregion FillSceneGraph

		#region ValidateDataForChart
		protected override void ValidateDataForChart()
		{
			// There is no need to validate the data for this chart because they already
			// Know that it can only handle two dimensional data.  Having the flexibility
			// to use multiple y-values was already defeated because it is just not feasible in the gui.
			// That is why the appearance and axes are not editable for this chart type.
			// Similarly, labels.style.format here is not customizable.
			this.dataIsValid = true;
		}
		#endregion ValidateDataForChart

		#endregion Overrides


	}
}
