using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;

using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.ColorModel;
using Infragistics.UltraChart.Shared.Styles;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Core.Layers
{
	#region  Pie3DLayer Class

	/// <summary>
	/// Represents a Chart layer used for drawing Pie Charts in 3 Dimensions.
	/// </summary>
	[ComVisible(true)]
	public class Pie3DLayer : ChartLayer3D, IPointsInOthers
	{
		private Infragistics.UltraChart.Resources.Appearance.NumericDataPoint _OthersPoint;

		/// <summary>
		/// Internal variable used to store whether the pie is a pie or a doughnut.
		/// </summary>
		internal bool Doughnut = false; // false = pie, true = doughnut
		/// <summary>
		/// Used to indicate orientation.
		/// </summary>
		public int Orientation = 2;
		/// <summary>
		/// Stores the number of slices.
		/// </summary>
		private int sliceCount;

		/// <summary>
		/// Public property that is used to get or set the pie thickness.
		/// </summary>
		public float PieThickness = 20;
		/// <summary>
		/// Public property that is used to indicate the color of the inside of the pie.
		/// </summary>
		public Color InnerColor = Color.AliceBlue;
		/// <summary>
		/// Stores the others cumulative total.
		/// </summary>
		protected double othersCumulativeTotal = 0.0;
		
		System.Collections.ArrayList othersArrayList = new ArrayList();

		/// <summary>
		/// Public property used to get or set the Others Point
		/// </summary>
		Infragistics.UltraChart.Data.Series.IDataPoint IPointsInOthers.OthersPoint
		{
			get{ return this.OthersPoint;}
			set{ this.OthersPoint = value as Infragistics.UltraChart.Resources.Appearance.NumericDataPoint;}
		}
		/// <summary>
		/// Public property used to get or set the Others Point
		/// </summary>
		private Infragistics.UltraChart.Resources.Appearance.NumericDataPoint OthersPoint
		{
			get{ return this._OthersPoint;}
			set{ this._OthersPoint = value;}
		}

		private Infragistics.UltraChart.Data.Series.NumericDataPointCollection _PointsInOthers = new Infragistics.UltraChart.Data.Series.NumericDataPointCollection();

		/// <summary>
		/// Public property used to get or set the Points in others.
		/// </summary>
		private Infragistics.UltraChart.Data.Series.NumericDataPointCollection PointsInOthers
		{
			get{return _PointsInOthers;}
		}
		System.Collections.IList IPointsInOthers.PointsInOthers
		{
			get{ return this.PointsInOthers;}
		}

		/// <summary>
		/// A constructor.
		/// </summary>
		/// <param name="component">Holds a reference to the parent Chart component (UltraChart).</param>
		/// <param name="core">Holds a reference to the core Chart services object.</param>
		public Pie3DLayer(Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core) : base(component, core){}

		/// <summary>
		/// Returns the appearance object used for a Chart representation.
		/// </summary>
		/// <returns>An Appearance object.</returns>
		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.Pie);
		}

		/// <summary>
		/// Resets the slice count.
		/// </summary>
		/// <param name="data">The object to hold the data.</param>
		public override void SetData(Infragistics.UltraChart.Data.IChartData data)
		{
			base.SetData(data);
			// A slice count of -1 marks that the count has not been worked out for the new data.
			sliceCount = -1;
		}

		/// <summary>
		/// Fills the scene graphs - the Chart pieces.
		/// </summary>
		/// <param name="scene">A SceneGraph object.</param>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);
			FillSceneGraphPie(scene, this);
		}

		internal static void FillSceneGraphPie(SceneGraph scene, ChartLayer3D layer)
		{
			View3DAppearance view 				= (View3DAppearance)layer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.View3D);
			DataAppearance data 				= (DataAppearance)layer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Data);
			PieChartAppearance piesApp			= (PieChartAppearance)layer.GetAppearance();
			ColorAppearance colorAppearance 	= (ColorAppearance)layer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Color);

			bool IncreaseByPercentage			= false;

			IPointsInOthers ipoints				= layer as IPointsInOthers;

			if (ipoints == null)
				return;

			// A fresh "others" point is made and the list is cleared on every fill, so merged
			// points from an earlier draw do not carry over.
			ipoints.OthersPoint					= new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
			ipoints.OthersPoint.Label			= piesApp.OthersCategoryText;
			ipoints.PointsInOthers.Clear();
			
			PieType pieType;
			if (piesApp.Concentric)
			{
				if (layer is Doughnut3DLayer)
				{
					pieType = PieType.ConcentricDoughnut;
				}
				else
				{
					pieType = PieType.ConcentricPie;
				}
			}
			else if (layer is Doughnut3DLayer)
			{
				pieType = PieType.Doughnut;
			}
			else
			{
				pieType							= PieType.Pie;
			}

			if (layer is Doughnut3DLayer)
			{
				((Doughnut3DLayer)layer).PieThickness = piesApp.PieThickness;
			}
			else if (layer is Pie3DLayer)
			{
				((Pie3DLayer)layer).PieThickness = piesApp.PieThickness;
			}

			int columnIndex		=	PieLayer.GetPieColumnIndex(layer.ChartData, piesApp.ColumnIndex);
			
			// Get the explicitly broken slices
			IList bslices = piesApp.GetOnlyExplicitlyBrokenSlices();
			
			// Get the number of series and the number of rows per series if the data
			// allows us this (the ChartData must be a SeriesCollection in this case)
			SeriesCollection	series	=	layer.ChartData as SeriesCollection;
			int		tss					=	layer.ChartData.GetRowCount();
			int		numItems			=	layer.ChartData.GetColumnCount();

			// Set the 'ItemCount' property that indicates how many "value" colors
			// will be used by this chart. For non-multi-series charts this is equal
			// to the number of columns, for multi series it is equal to the biggest
			// of all series number of columns
			LinearColorModel linearModel;
			
			// With a series collection, rows and columns swap roles: each row is a series and each
			// column is a slice. The colour model is sized to the slice count.
			if(series != null && series.Count > 0)
			{
				
				numItems			=	layer.ChartData.GetRowCount();
				tss					=	layer.ChartData.GetColumnCount();
				
				// The ChartColorModel
				linearModel = layer.ChartColorModel as LinearColorModel;
				if (linearModel != null)
					linearModel.ItemCount	=	tss;
			}
			
			float scaleFactor	=	piesApp.RadiusFactor / 100f;
			scaleFactor			=	Math.Max(0f, Math.Min(1f, scaleFactor));
			
			float totalPieScale	=	view.Scale / 100.0f * scaleFactor;
			
			if (layer.ShouldDecreaseScale())
				totalPieScale	/=  2f;
			
			// scale the rect
			RectangleF r		= new RectangleF (layer.OuterBound.X + layer.OuterBound.Width * (1f - totalPieScale) / 2,
				layer.OuterBound.Y + layer.OuterBound.Height * (1f - totalPieScale) / 2, layer.OuterBound.Width * totalPieScale, layer.OuterBound.Height * totalPieScale);

			// The pie keeps only the middle 80% of the scaled width. This leaves 10% on each side
			// for labels.
			r.X					+= r.Width * 0.1f;
			r.Width				*= 0.8f;

			// IF both PieType is Pie or Doughnut
			int SeriesRange = 1;
			
			switch(pieType)
			{
				case PieType.Pie:
				case PieType.Doughnut:
					SeriesRange = 1;
					break;

					// IF it's another type of Pie like concentric pies or doughnuts
				default:
					// Concentric charts draw at most three rings, one per series. Plain pies and
					// doughnuts draw one.
					SeriesRange = Math.Min(numItems, 3);
					break;	
			}

			float startingAng = view.YRotation + piesApp.StartAngle;
			
			// Rotations go from degrees to radians. The start angle is shifted by 90 degrees
			// before the conversion.
			PieChart3D pieChart = new PieChart3D(pieType, r, (float) (view.XRotation / 180 * Math.PI), (float)((startingAng + 90) / 180 * Math.PI), (float) (view.ZRotation / 180 * Math.PI), (int) view.Perspective, SeriesRange, piesApp.PieThickness, view.EdgeSize, (int) piesApp.BreakDistancePercentage, IncreaseByPercentage, view.Outline);
			
			// Run through series
			for (int ts = 0; ts < SeriesRange; ++ts)
			{
				
				NumericSeries numericSeries	=	null;
				NumericSeries seriesForBreakedSlices = null;
				
				// If this chart is based on a multi-series data source
				if(series != null && series.Count > ts)
				{
					//Get the number of data items for this series
					tss					=	series[ts].GetPoints().Count;

					seriesForBreakedSlices			= series[ts] as NumericSeries;

					if (seriesForBreakedSlices == null)
						continue;
				}
				else
				{
					seriesForBreakedSlices = null;
					// else create a new one so no more null checks
					// are needed in the rest of the function code
					numericSeries 	= new NumericSeries();
					
				}

				// Prepare multi-series - indicate that we are creating multi series chart
				switch(pieType)
				{
					case PieType.ConcentricPie:
					case PieType.ConcentricDoughnut:
						columnIndex = ts;
						break;
				}
				
				// if a row or a column is not specfied, we should take the first one
				// (the ColumnIndex property of the appearance is for both)
				int piesColumnIndex = columnIndex != -1 ? columnIndex : 0;
				
				double cumulativeTotal = 0;
				// First calculate the cumulative total of all the slice values
				for (int rs = 0; rs < tss; ++rs)
				{
					double sv;
					
					// Get the Y value
					if(seriesForBreakedSlices != null && seriesForBreakedSlices.Points.Count > rs )
					{
						sv = Math.Abs(seriesForBreakedSlices.Points[rs].Value);
					}
					else
					{
						sv = Math.Abs(layer.ChartData.GetValue(rs, columnIndex));
					}

					cumulativeTotal += sv;
				}
				
				// Now see if any slices have a value of 5% (or whatever the user set)
      			// of the cumulative total.  If so, these are added to the others sum.
				double othersTotal	= cumulativeTotal * piesApp.OthersCategoryPercent / 100.0;
				double othersSum	= 0;
				
				int lastRangeRowIndex = 0;

				for (int rs = 0; rs < tss; ++rs)
				{
					double sv;
					
					if(seriesForBreakedSlices != null && seriesForBreakedSlices.Points.Count > rs )
					{
						sv = Math.Abs(seriesForBreakedSlices.Points[rs].Value);

						// This adds series points to PointsInOthers here; the slice loop below adds
						// only the points built from the chart data.
						if (sv <= othersTotal)
						{
							ipoints.PointsInOthers.Add(seriesForBreakedSlices.Points[rs]);
						}

					}
					else
					{
						sv = Math.Abs(layer.ChartData.GetValue(rs, columnIndex));
					}

					if (sv != 0.0)
					{
						// If yes add the value to the others sum
						if (sv <= othersTotal)
						{
							othersSum += sv;

							//Keep track of the last row index of the others category
							lastRangeRowIndex = rs;
						}
					}
				}

				// Break rules are checked in this order: break all, then every even row when
				// alternating, then the explicit list. An explicit list is ignored while either of
				// the first two rules is on.
				for (int rs = 0; rs < tss; ++rs)
				{
					bool rangeBreakedSlice;
					
					if (piesApp.BreakAllSlices)
						rangeBreakedSlice = true;
					else if (piesApp.BreakAlternatingSlices && rs % 2 == 0)
						rangeBreakedSlice = true;
					else if (bslices != null && bslices.Count > 0)
						rangeBreakedSlice = bslices.Contains(rs);
					else
						rangeBreakedSlice = false;
					
					bool seriesUsed			= (seriesForBreakedSlices != null && seriesForBreakedSlices.Points.Count > rs);
					
					NumericDataPoint point;
					
					if(seriesUsed)
					{
						point				= (NumericDataPoint)seriesForBreakedSlices.Points[rs];
					}
					else
					{
						point				= new NumericDataPoint();
						point.Value			= layer.ChartData.GetValue(rs, columnIndex);

						if(numericSeries != null)
							numericSeries.Points.Add(point);
					}

					double slicevalue = Math.Abs(point.Value);
					
					if (slicevalue != 0.0)
					{
						if (slicevalue <= othersTotal)
						{
							if (!seriesUsed)
								ipoints.PointsInOthers.Add(point);
						}
						else
						{
							Color nearColor, farColor;
							
							layer.GetColors(out nearColor, out farColor, layer.ChartColorModel, rs, piesColumnIndex, slicevalue, colorAppearance, point, layer.ChartData, true, true);
							
							if(seriesUsed)
							{
								pieChart.AddSlice(slicevalue, 
									nearColor, 
									farColor, rangeBreakedSlice, 
									piesColumnIndex, ts, 
									rs, 
									point.Label, 
									point, 
									seriesForBreakedSlices, false, "");
							}
							else
							{
								object label;
								label	=	layer.ChartData.GetRowLabel(rs);
								if(label != null)
								{
									point.Label = label.ToString();
								}
								
								// Without a series, the column and row arguments are passed in a
								// different order than in the series branch above.
								pieChart.AddSlice(slicevalue, nearColor, farColor, rangeBreakedSlice, ts, rs, columnIndex, point.Label, point, numericSeries, false, "");
							}
							
						}
					}
				}

				// The "others" slice is added after all normal slices, so it comes last in slice
				// order. Its colour index is the point or colour count, one past the last normal
				// index.
				if(othersSum > 0)
				{
					((NumericDataPoint)ipoints.OthersPoint).Value	= othersSum;
					
					Color nearColor, farColor;
					
					if(seriesForBreakedSlices != null && seriesForBreakedSlices.Points.Count > lastRangeRowIndex)
					{
						layer.GetColors(out nearColor, out farColor, layer.ChartColorModel, seriesForBreakedSlices.Points.Count, columnIndex, 
							othersSum, colorAppearance, null, layer.ChartData, true, true);

						string label = layer.ChartData.GetRowLabel(lastRangeRowIndex) as string;

						pieChart.AddSlice(othersSum, nearColor, farColor, 
							piesApp.BreakOthersSlice, columnIndex, 
							lastRangeRowIndex, 
							columnIndex,
							label, 
							ipoints.OthersPoint, 
							seriesForBreakedSlices,
							true,
							piesApp.OthersCategoryText
							);
					}
					else
					{
						int colorCount;

						if(layer.ChartColorModel is SimpleColorModel && ((SimpleColorModel)layer.ChartColorModel).GetColorByRow())
							colorCount = layer.ChartData.GetRowCount();
						else
							colorCount = layer.ChartData.GetColumnCount();

						layer.GetColors(out nearColor, out farColor, layer.ChartColorModel, colorCount, piesColumnIndex, 
							othersSum, colorAppearance, null, layer.ChartData, true, true);

						string label = layer.ChartData.GetRowLabel(lastRangeRowIndex) as string;

						pieChart.AddSlice(othersSum, nearColor, farColor, 
							piesApp.BreakOthersSlice, columnIndex, 
							lastRangeRowIndex, 
							piesColumnIndex,
							label, 
							ipoints.OthersPoint, 
							numericSeries,
							true,
							piesApp.OthersCategoryText
							);
					}
				}
				
			}
			
			pieChart.Initialize();
			ArrayList fillPrimitives	=	pieChart.GetFillPrimitives();
			ArrayList outlinePrimitives =	pieChart.GetOutlinePrimitives();

			ChartType chartType;
			
			if(layer is Doughnut3DLayer)
				chartType = ChartType.DoughnutChart3D;
			else 
				chartType = ChartType.PieChart3D;
			
			layer.PreparePathPrimitives(outlinePrimitives, fillPrimitives, colorAppearance, scene, view, chartType);

			// this is needed to determine the boundary of a pie
			GraphicsPath path 			= new GraphicsPath();
			// The union of all fill paths gives the pie's bounding box, which labels are kept off.
			foreach(Path3D fp in fillPrimitives)
			{
				if(fp.Path != null)
					path.AddPath(fp.Path, false);
			}

			// Draw the labels

			if (piesApp.Labels.Visible)
			{
				Font font = new Font(piesApp.Labels.Font, piesApp.Labels.Font.Style);
				
				// The labels are only spread into slots when all of them fall in one group, top or
				// bottom. When both groups are present, the configured font is used and positions
				// stay unchanged.
				if (pieChart.labelsTop.Count == 0)
				{
					font = ResolveOverlaps(pieChart.labelsBottom, font, layer.OuterBound);
				}
				else if (pieChart.labelsBottom.Count == 0)
				{
					font = ResolveOverlaps(pieChart.labelsTop, font, layer.OuterBound);
				}
				else
				{
					font = piesApp.Labels.Font;
				}

				Rectangle pieBoundaries	= Rectangle.Ceiling(path.GetBounds());

				foreach (Label3DPosition lp in pieChart.labelsTop)
				{
					CreateLabelElements(lp, piesApp.Labels.FormatString, font, 
						piesApp.Labels.BorderColor, 
						piesApp.Labels.FillColor,
						piesApp.Labels.BorderThickness,
						scene, 
						layer.ChartCore, piesApp.Labels.LeaderLineThickness, piesApp.Labels.LeaderLinesVisible,
						piesApp.Labels.LeaderEndStyle, piesApp.Labels.LeaderDrawStyle, piesApp.Labels.BorderDrawStyle,
						piesApp.Labels.FontColor,
						piesApp.Labels.LeaderLineColor,
						layer.OuterBound, 
						false, StringAlignment.Center, StringAlignment.Center,
						pieBoundaries, piesApp.Concentric);
				}

				foreach (Label3DPosition lp in pieChart.labelsBottom)
				{
					CreateLabelElements(lp, piesApp.Labels.FormatString,  font, 
						piesApp.Labels.BorderColor, 
						piesApp.Labels.FillColor,
						piesApp.Labels.BorderThickness,
						scene, 
						layer.ChartCore, piesApp.Labels.LeaderLineThickness, piesApp.Labels.LeaderLinesVisible,
						piesApp.Labels.LeaderEndStyle, piesApp.Labels.LeaderDrawStyle, piesApp.Labels.BorderDrawStyle,
						piesApp.Labels.FontColor,
						piesApp.Labels.LeaderLineColor,
						layer.OuterBound, 
						false, StringAlignment.Center, StringAlignment.Center,
						pieBoundaries, piesApp.Concentric);
				}
			}   
			
		}

        internal static Font ResolveOverlaps(ArrayList labels, Font fontDef, Rectangle outerBound)
        {
            Point centerPoint = new Point(outerBound.X + outerBound.Width / 2, outerBound.Y + outerBound.Height / 2);

            ArrayList leftLabels = new ArrayList();
            ArrayList rightLabels = new ArrayList();

            foreach (Label3DPosition label in labels)
            {
                if (label.LabelPosition.X < centerPoint.X)
                    leftLabels.Add(label);
                else
                    rightLabels.Add(label);
            }

            SizeF strSize;

            int numSlots;
            bool canDisperse;
            // Shrink the font one point at a time until each side has at least as many row slots
            // as labels. For example, a 200 pixel bound with 20 pixel rows gives 11 slots. The
            // loop also stops once the font reaches 1 point or less, so numSlots may still be
            // smaller than a side's label count.
            do
            {
                strSize = Platform.GetStringSizePixels("Test String", fontDef);
                // Each row is the rounded-up text height plus two pixels of spacing. Every slot
                // and every rounding step below uses this height.
                strSize.Height = (float)Math.Ceiling(strSize.Height) + 2;

                numSlots = (int)Math.Ceiling(outerBound.Height / strSize.Height) + 1;

                canDisperse = numSlots >= leftLabels.Count && numSlots >= rightLabels.Count;
                if (!canDisperse)
                    fontDef = new Font(fontDef.Name, Math.Max(fontDef.Size - 1, .1f), fontDef.Style);
            }
            while (fontDef.Size > 1 && !canDisperse);

            TextSlot[] leftTextSlots = new TextSlot[numSlots];
            TextSlot[] rightTextSlots = new TextSlot[numSlots];

            for (int i = 0; i < numSlots; i++)
            {
                // Slot Y positions start at zero and step by one row height; they are not offset
                // by outerBound.Y.
                Point leftPosition = new Point(outerBound.Left + 10, (int)(i * strSize.Height));
                Point rightPosition = new Point(outerBound.Right - 10, (int)(i * strSize.Height));

                leftTextSlots[i] = new TextSlot(leftPosition);
                rightTextSlots[i] = new TextSlot(rightPosition);
            }

            // distribute left labels to appropriate slots
            if (leftTextSlots.Length > 0)
            {
                foreach (Label3DPosition label in leftLabels)
                {
                    int slotNum = (int)(label.AxisPosition.Y / strSize.Height);
                    int remainder = (int)(label.AxisPosition.Y % strSize.Height);
                    // Round a label to the nearer slot: with a slot height of 20, a Y of 47 gives
                    // slot 2 with remainder 7 and stays there, while a Y of 52 gives slot 2 with
                    // remainder 12 and moves to slot 3. It is never pushed past the last slot.
                    if (remainder >= (double)strSize.Height / 2 &&
                        slotNum + 1 < leftTextSlots.Length)
                    {
                        slotNum++;
                    }

                    if (slotNum < 0)
                        slotNum = 0;

                    if (slotNum >= leftTextSlots.Length)
                        slotNum = leftTextSlots.Length - 1;

                    leftTextSlots[slotNum].Labels.Add(label);
                }
            }

            // distribute right labels
            if (rightTextSlots.Length > 0)
            {
                foreach (Label3DPosition label in rightLabels)
                {
                    int slotNum = (int)(label.AxisPosition.Y / strSize.Height);
                    int remainder = (int)(label.AxisPosition.Y % strSize.Height);
                    // This is the same rounding as for the left column, so with equal slot counts
                    // a label at a given height lands in the same slot index on either side.
                    if (remainder >= (double)strSize.Height / 2)
                    {
                        if (slotNum + 1 < rightTextSlots.Length)
                            slotNum++;
                    }

                    if (slotNum < 0)
                        slotNum = 0;

                    // The right column is clamped by the left array's length. Both arrays are
                    // built from the same numSlots, so the bound is the same.
                    if (slotNum >= leftTextSlots.Length)
                        slotNum = leftTextSlots.Length - 1;

                    rightTextSlots[slotNum].Labels.Add(label);
                }
            }

            Spread(leftTextSlots);
            Spread(rightTextSlots);

            // Each label's text end snaps to the Y of its final slot. Only AxisPosition is
            // changed; the anchor on the pie (LabelPosition) stays where it was.
            foreach (TextSlot ts in leftTextSlots)
            {
                foreach (Label3DPosition label in ts.Labels)
                    label.AxisPosition.Y = ts.Position.Y;
            }

            foreach (TextSlot ts in rightTextSlots)
            {
                foreach (Label3DPosition label in ts.Labels)
                    label.AxisPosition.Y = ts.Position.Y;
            }

            return fontDef;
        }

        /// <summary>
        /// Each pass sweeps downward and moves a surplus label from any crowded slot into the next
        /// slot, then sweeps upward and moves one into the previous slot. It stops when no slot
        /// holds more than one label, or after 100 passes. If there are more labels than slots,
        /// some slots stay shared.
        /// </summary>
        internal static void Spread(TextSlot[] slots)
        {
            bool noOverlaps = false;
            int numRuns = 0;
            while (!noOverlaps && numRuns++ < 100)
            {
                noOverlaps = true;
                for (int i = 0; i < slots.Length; i++)
                {
                    if (slots[i].Labels.Count > 1)
                    {
                        noOverlaps = false;
                        // The last slot has no slot after it, so its surplus can only leave during
                        // the upward sweep. In the same way, slot 0 can only shed labels during
                        // the downward sweep.
                        if (i + 1 < slots.Length)
                            PushOneLabelUpFrom(slots, i);
                    }

                }
                for (int i = slots.Length - 1; i >= 0; i--)
                {
                    if (slots[i].Labels.Count > 1)
                    {
                        noOverlaps = false;
                        if (i - 1 >= 0)
                            PushOneLabelDownFrom(slots, i);
                    }
                }
            }

        }

        /// <summary>
        /// Of the labels sharing slot i, the one whose pie anchor is lowest on screen (largest Y)
        /// is moved to the next slot. This keeps the order of the leader lines matching the order
        /// of the slices.
        /// </summary>
        internal static void PushOneLabelUpFrom(TextSlot[] slots, int i)
        {
            // The caller only calls this when the slot holds more than one label, so Labels[0]
            // exists.
            Label3DPosition label = (Label3DPosition)slots[i].Labels[0];
            foreach (Label3DPosition lp in slots[i].Labels)
            {
                if (lp.LabelPosition.Y > label.LabelPosition.Y)
                    label = lp;
            }

            slots[i].Labels.Remove(label);
            slots[i + 1].Labels.Add(label);
        }

        /// <summary>
        /// Of the labels sharing slot i, the one whose anchor is highest on screen (smallest Y) is
        /// moved to the previous slot.
        /// </summary>
        internal static void PushOneLabelDownFrom(TextSlot[] slots, int i)
        {
            Label3DPosition label = (Label3DPosition)slots[i].Labels[0];
            foreach (Label3DPosition lp in slots[i].Labels)
            {
                if (lp.LabelPosition.Y < label.LabelPosition.Y)
                    label = lp;
            }

            slots[i].Labels.Remove(label);
            slots[i - 1].Labels.Add(label);
        }

        internal static void CreateLabelElements(Label3DPosition label, 
			string formatString, 
			Font font,
			Color borderColor, 
			Color fillColor,
			int borderThickness,
			SceneGraph scene, 
			ChartCore core, 
			int leaderLineThickness, 
			bool leaderLinesVisible,
            Infragistics.UltraChart.Shared.Styles.LineCapStyle leaderEndStyle, 
			Infragistics.UltraChart.Shared.Styles.LineDrawStyle leaderDrawStyle, 
			Infragistics.UltraChart.Shared.Styles.LineDrawStyle borderDrawStyle,
			Color fontColor,
			Color leaderLineColor,
			Rectangle outerBounds, 
			bool pushLabelsOut, 
			StringAlignment hAlign, 
			StringAlignment vAlign,
            Rectangle doNotOverlap, 
			bool concentric)
        {
            Line leader = new Line(new Point((int)label.LabelPosition.X, (int)label.LabelPosition.Y),
                new Point((int)label.AxisPosition.X, (int)label.AxisPosition.Y),
                new LineStyle(LineCapStyle.NoAnchor, leaderEndStyle, leaderDrawStyle));

			if (leaderLineColor == Color.Empty)
				leader.PE.Stroke = label.color;
			else
				leader.PE.Stroke = leaderLineColor;

			leader.PE.StrokeWidth = leaderLineThickness;
			
			Text text = CreatePieLabel(label, formatString , core, font, fontColor);
            SizeF strMeasure = Platform.GetStringSizePixels(text.GetTextString(), font, outerBounds.Width, new StringFormat(StringFormatFlags.MeasureTrailingSpaces));
            Size strBoundaries = new Size((int)(strMeasure.Width * 1.1f), (int)(strMeasure.Height*1.2f));

			Rectangle textBounds;

            if (text.labelStyle.HorizontalAlign == StringAlignment.Near)
                textBounds = new Rectangle(new Point((int)label.AxisPosition.X, (int)label.AxisPosition.Y - strBoundaries.Height/2), strBoundaries);
            else
                textBounds = new Rectangle(new Point((int)label.AxisPosition.X - strBoundaries.Width, (int)label.AxisPosition.Y - strBoundaries.Height/2), strBoundaries);

            // When the text box overlaps the pie's bounding box, it is shifted along whichever of
            // the four sides needs the smallest move, and the leader end moves with it. After the
            // sort, result[0] is that smallest distance. Ties go in the order right, left, bottom,
            // top. Concentric charts skip this step.
            if (!concentric && doNotOverlap.IntersectsWith(textBounds))
            {
                int dRight = textBounds.Right - doNotOverlap.Left;
                int dLeft = doNotOverlap.Right - textBounds.Left;
                int dBottom = textBounds.Bottom - doNotOverlap.Top;
                int dTop = doNotOverlap.Bottom - textBounds.Top;
                int[] result = { dRight, dLeft, dBottom, dTop };
                Array.Sort(result);

                if (result[0] == dRight)
                {
                    textBounds.Offset(-dRight, 0);
                    leader.p2.Offset(-dRight, 0);
                }
                else if (result[0] == dLeft)
                {
                    textBounds.Offset(dLeft, 0);
                    leader.p2.Offset(dLeft, 0);
                }
                else if (result[0] == dBottom)
                {
                    textBounds.Offset(0, -dBottom);
                    leader.p2.Offset(0, -dBottom);
                }
                else if (result[0] == dTop)
                {
                    textBounds.Offset(0, dTop);
                    leader.p2.Offset(0, dTop);
                }
            }

            // Keep the box inside the outer bounds horizontally. For example, if the box starts 12
            // pixels left of the bound, dl is 12 and everything shifts 12 pixels right. If the box
            // sticks out on both sides, the two overhangs partly cancel.
            int dl = Math.Max(0, outerBounds.Left - textBounds.Left);
            int dr = Math.Max(0, textBounds.Right - outerBounds.Right);
            int delta = dl - dr;
            leader.p2.Offset(delta, 0);
            text.bounds.Offset(delta, 0);
            textBounds.Offset(delta, 0);

            // When this is set, the box moves flush against whichever horizontal edge of the
            // bounds is nearer.
            if (pushLabelsOut)
            {
                int dLeft = textBounds.Left - outerBounds.Left;
                int dRight = outerBounds.Right - textBounds.Right;
                if (dLeft < dRight)
                {
                    leader.p2.Offset(-dLeft, 0);
                    text.bounds.Offset(-dLeft, 0);
                    textBounds.Offset(-dLeft, 0);
                }
                else
                {
                    leader.p2.Offset(dRight, 0);
                    text.bounds.Offset(dRight, 0);
                    textBounds.Offset(dRight, 0);
                }
            }

            // This replaces the text bounds with the measured box, so the shifts applied to
            // text.bounds just above are overwritten by the same offsets already applied to
            // textBounds.
            text.bounds = textBounds;
            text.labelStyle.HorizontalAlign = hAlign;
            text.labelStyle.VerticalAlign = vAlign;

            Box textBox = new Box(textBounds, new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, borderDrawStyle));
            textBox.PE.StrokeOpacity = borderColor.A;
            textBox.PE.Stroke = borderColor;
			textBox.PE.StrokeWidth = borderThickness;
			
			if (fillColor == Color.Empty)
			{
				textBox.PE.Fill	= label.color;
				textBox.PE.FillOpacity = label.color.A;
			}
			else
			{
				textBox.PE.Fill = fillColor;
				textBox.PE.FillOpacity = fillColor.A;
			}

			// With no border thickness, the stroke takes the fill colour, so no border in a
			// different colour shows.
			if (borderThickness == 0)
			{
				textBox.PE.Stroke = textBox.PE.Fill;
				textBox.PE.StrokeOpacity = textBox.PE.FillOpacity;
			}

            scene.Add(textBox);
            scene.Add(text);

			// The leader line is left out when either of its ends lies inside the text box,
			// because it would be drawn under or through the label.
			if (leaderLinesVisible && 
				! Geometry.PointInsideRectangle(leader.p1, textBounds) &&
				! Geometry.PointInsideRectangle(leader.p2, textBounds))
            scene.Add(leader);
        }

        internal static Text CreatePieLabel(Label3DPosition label, Infragistics.UltraChart.Resources.Appearance.PieChartAppearance pieApp, ChartCore core)
        {
			return CreatePieLabel(label, pieApp.Labels.FormatString, core, pieApp.Labels.Font, pieApp.Labels.FontColor);
        }

        internal static Text CreatePieLabel(Label3DPosition label, string formatString, ChartCore core, Font font, Color fontColor)
        {
            string formatStr = formatString;

            // The format string is filled from these environment keys, so they have to be set
            // before replaceKeywords runs.
            core.Environment["DATA_VALUE"] = label.Value;
            core.Environment["ITEM_LABEL"] = label.Label;
            core.Environment["PERCENT_VALUE"] = label.PercentValue;

            string text = LabelFormatter.replaceKeywords(core.Environment, formatStr);

            Infragistics.UltraChart.Shared.Styles.LabelStyle app = new Infragistics.UltraChart.Shared.Styles.LabelStyle();
            app.Font = font;
            app.FontColor = fontColor;

			int xMargin = 0;
            // If the anchor on the pie lies right of the text end, the text is far-aligned with a
            // 3 pixel gap to the left; otherwise it is near-aligned with a 3 pixel gap to the
            // right.
            if (label.LabelPosition.X > label.AxisPosition.X)
            {
                xMargin -= 3;
                app.HorizontalAlign = StringAlignment.Far;
            }
            else
            {
                xMargin += 3;
                app.HorizontalAlign = StringAlignment.Near;
            }
                
            Text textPrimitive = new Text(new Point((int)label.AxisPosition.X + xMargin, (int)label.AxisPosition.Y), text, app);
            return textPrimitive;
        }

        
		/// <summary>
		/// Obsolete, use Geometry.RadianToDegree instead.
		/// </summary>
		/// <param name="theta">A value, in radians, to convert.</param>
		/// <returns>The specified value, converted into degree.</returns>
		[Obsolete("Please use Infragistics.UltraChart.Core.Util.Geometry.RadianToDegree instead.")]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public double RadianToDegree(double theta)
        {
			return Geometry.RadianToDegree(theta);
        }

        /// <summary>
        /// Obsolete, use Geometry.DegreeToRadian instead.
        /// </summary>
        /// <param name="degree">A value, in degree, to convert.</param>
		[Obsolete("Please use Infragistics.UltraChart.Core.Util.Geometry.DegreeToRadian instead.")]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public double DegreeToRadian(double degree)
		{
			return Geometry.DegreeToRadian(degree);
		}

        /// <summary>
        /// Returns the number of pie slices that are in the pie chart.
        /// </summary>
        /// <returns>An int value that contains the number of pie slices.</returns>
        public int GetSliceCount()
        {
            return sliceCount;
        }

        /// <summary>
        /// Returns the cumulative total of the slices that are in the others category.
        /// </summary>
        /// <returns>A double value that is the cumulative total of the slices that are in the others category.</returns>
        public double GetOthersValue()
        {
            return othersCumulativeTotal;
        }

        /// <summary>
        /// Returns the error message which is displayed when user specified data is invalid for this type of chart.
        /// </summary>
        /// <returns>A string containing the error message.</returns>
        public override string GetDataInvalidMessage()
        {
            return SR.GetString("SR_1006");
        }

		public System.Collections.ArrayList GetOthersListValue ()
		{
			return othersArrayList;
		}

		internal class TextSlot
		{
			internal Point Position;
			internal ArrayList Labels;
			public TextSlot(Point pos)
			{
				Position = new Point(pos.X, pos.Y);
				Labels = new ArrayList();
			}
		}
    }

	#endregion // Pie3DLayer Class
}
