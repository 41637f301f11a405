namespace Infragistics.UltraChart.Core.Layers
{   
    using System;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Runtime.InteropServices;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Data.Series;

	/// <summary>
	/// A chart layer that draws candle charts. Candle charts have 5 data points per category, 
	/// in the form of: open, high, low, close, and volume. The volume is a separate element and is
	/// displayed as part of the chart (IF enabled) behind each open/close candle. This layer renders
	/// the open/close and volume as independent elements (i.e. you can disable/enable them separately),
	/// and each high/low is rendered along a vertical line.
	/// </summary>
	[ComVisible(true)]
	public class CandleLayer : ChartLayer
	{
		/// <summary>
		/// Creates a new candle layer object instance.
		/// </summary>
		/// <param name="component">A component wrapper object instance. Each component isa light-weight proxy to access appearance.</param>
		/// <param name="core">The chart core object.</param>
		public CandleLayer( IChartComponent component, ChartCore core ) : base(component, core) { }

        /// <summary>
        /// Retrives the appearance of the component or a default, supplied by the layer.
        /// </summary>
        public override ChartAppearance GetAppearance()
        {
            // A layer-level appearance takes priority. The candle default is used only when none
            // is set.
            ChartAppearance app = base.GetAppearance();
            if (app != null) return app;
            // Retreive the default style appearance.
            return component.GetChartAppearance(Infragistics.UltraChart.Resources.Appearance.ChartAppearanceTypes.Candle);
        }

		/// <summary>
		/// Operation that fills the scene graph with the correct area primitives for this piece of data.
		/// </summary>
		public override void FillSceneGraph( SceneGraph scene )
		{
			base.FillSceneGraph(scene);

			IAdvanceAxis xAxis = (IAdvanceAxis)this.Grid["X"];
			IAdvanceAxis yAxis = (IAdvanceAxis)this.Grid["Y"];
			if (xAxis == null || yAxis == null)
				return;
            
			// Retreive the default style appearance.
			ChartAppearance ap = GetAppearance();

            CandleChartAppearance appearance = (CandleChartAppearance)(ap);

			SeriesCollection seriesColl = this.data as SeriesCollection;
			if (seriesColl == null)
			{
				// Retreive the maximum/minimum values of the columnar data for Y axis scaling.
				double min = Math.Min(Math.Min(this.data.GetDataMinColumn(1), this.data.GetDataMinColumn(2)), Math.Min(this.data.GetDataMinColumn(3), this.data.GetDataMinColumn(4)));
				double max = Math.Max(Math.Max(this.data.GetDataMaxColumn(1), this.data.GetDataMaxColumn(2)), Math.Max(this.data.GetDataMaxColumn(3), this.data.GetDataMaxColumn(4)));
			}

			IAdvanceAxis volumeAxis = (IAdvanceAxis)this.Grid["Y2"];
			if (appearance.VolumeVisible)
			{
				// Volume is absolute in the Y2 axis
				if (seriesColl == null)
				{
					double volumeMin = this.data.GetDataMinColumn(5);
					double volumeMax = this.data.GetDataMaxColumn(5);
				}


				// A custom range overrides the data range: Maximum and Minimum are copied from
				// RangeMax and RangeMin before any candle is mapped, so every volume bar is scaled
				// to the user's window.
				if ( AxisRangeType.Custom == volumeAxis.RangeType )
				{
					volumeAxis.Maximum = volumeAxis.RangeMax;
					volumeAxis.Minimum = volumeAxis.RangeMin;
				}
			}
			
			if ( AxisRangeType.Custom == yAxis.RangeType )
			{
				yAxis.Maximum = yAxis.RangeMax;
				yAxis.Minimum = yAxis.RangeMin;
			}

			switch ( xAxis.RangeType )
			{
				case AxisRangeType.Automatic:
					// For table data the automatic X range is one slot per row. Series data sets
					// its range further down, once the candle series is found.
					if (seriesColl == null)
					{
						xAxis.Minimum = xAxis.Zero;
							xAxis.Maximum = this.data.GetRowCount();
					}
					break;
				case AxisRangeType.Custom:
					xAxis.Maximum = xAxis.RangeMax;
					xAxis.Minimum = xAxis.RangeMin;
					break;
			}

			// Find the first candle series, if the data is a series collection.
			CandleSeries candleSeries = null;
			// Only the first CandleSeries found is used. If the collection holds none, nothing
			// further is drawn.
			if (seriesColl != null && seriesColl.Count > 0)
			{
				foreach( ISeries series in seriesColl )
				{
					if (series is CandleSeries)
					{	
						candleSeries = (CandleSeries)series;
				
						// Set the data minumum/maxumum for the x axis...
							switch ( xAxis.RangeType )
							{
								case AxisRangeType.Automatic:
									// The automatic X range spans one slot per point, from Zero to
									// Count, so candle j occupies Map(j) to Map(j+1).
									xAxis.Minimum = xAxis.Zero;				// The minimum x value is always zero.
									xAxis.Maximum = candleSeries.Points.Count;
									break;
							}
						break;

					}
				}

				if (candleSeries == null)
					return;


			}

			// Utility variables for the subsequent loop and calculations...
			int count;
			// For series data the candle count comes from the first CandleSeries only. Other
			// series in the collection are ignored.
			if (candleSeries != null)
				count = candleSeries.Points.Count;
			else
				count = this.data.GetRowCount();

			PrimitiveCollection highLowLines = new PrimitiveCollection();
			PrimitiveCollection foregroundWicks = new PrimitiveCollection();
			
			for (int j = 0; j < count; j++)
			{
				// A candle is built when either end of its own slot is visible, so a candle at the
				// edge of the visible window is still drawn where it is partly in view.
				if (xAxis.ItemVisible(j) || xAxis.ItemVisible(j + 1))
				{
					CandleDataPoint dataPoint = null;
					if (candleSeries != null)
					{
						dataPoint = candleSeries.Points[j];
					}

					// Table data has no series point, so each row is rebuilt as a CandleDataPoint
					// from columns 1 to 5. Rows are skipped when fewer than six columns exist,
					// since column 0 holds the date label.
					if (dataPoint == null)
					{
						// Validate that there are the right number of columns...
						if (this.data.GetColumnCount() < 6)
							continue;

						// Create a datapoint object for this particular row because we have no series....
						dataPoint = new CandleDataPoint();
						dataPoint.Open =	this.data.GetValue(j, 1);
						dataPoint.High =	this.data.GetValue(j, 2);
						dataPoint.Low =		this.data.GetValue(j, 3);
						dataPoint.Close =	this.data.GetValue(j, 4);
						dataPoint.Volume =	this.data.GetValue(j, 5);
					}

					int pnYOpen  = (int)yAxis.Map(dataPoint.Open);
					int pnYClose = (int)yAxis.Map(dataPoint.Close);

					int pnX1 = (int)xAxis.Map(j);
					int pnX2 = (int)xAxis.Map(j + 1);

					// This is the body height in pixels, despite the name. Open 10 and close 12
					// mapped to pixels 200 and 180 give 20. A flat candle (open equals close)
					// gives 0 and is raised to 1 so the body stays visible as a line.
					int width = Math.Abs(pnYOpen - pnYClose);
					
					if (width == 0)
						width = 1;

					// ***********************************************************************
					// A. Render volume.....
					// ***********************************************************************
					if (appearance.VolumeVisible)
					{
						int pnYVol = (int)volumeAxis.Map(dataPoint.Volume);
						// The volume bar runs from the mapped volume down to the axis window
						// minimum, so bars sit on the visible floor of the Y2 axis rather than on
						// zero.
						int pnYStart = (int)volumeAxis.Map(volumeAxis.WindowMinimum);
						
						Box volume = new Box(new Rectangle(pnX1, pnYVol, Math.Abs(pnX2 - pnX1), Math.Abs(pnYVol - pnYStart)));

						volume.Chart  = this.ChartCore.ChartType;
						volume.Layer  = this;
						volume.DataPoint = dataPoint;
						volume.Series = candleSeries;
                        byte alpha = this.ChartColorModel.GetAlpha();
                        Color outlineColor = this.ChartColorModel.getOutlineColor(0, 0, 0);
                        Color fillColor = Color.FromArgb(alpha, appearance.VolumeColor);
                        volume.PE.Stroke		 = outlineColor; 
						volume.PE.StrokeOpacity  = outlineColor.A;
						volume.PE.Fill			 = fillColor;
						volume.PE.FillOpacity	 = fillColor.A;
                        volume.PE.FillOpacity = alpha;

						volume.Caps		= PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
						volume.Row		= j;
						volume.Column	= 5;
						volume.Value	=  dataPoint.Volume;

						scene.Add(volume);
					}

					// ***********************************************************************
					// B. Render top open-close color: if it's negative (falling) or rising...
					// ***********************************************************************
					if (appearance.OpenCloseVisible)
					{
                        byte alpha = this.ChartColorModel.GetAlpha();
						Box openClose;

						// Value: Falling	-> Close < Open.
						// Value: Rising	-> Open < Close.
						if (dataPoint.Close > dataPoint.Open)
						{
							openClose = new Box(new Point(pnX1, pnYClose), pnX2 - pnX1, width);
							openClose.PE.Fill = appearance.PositiveRangeColor;
                            openClose.PE.FillOpacity = alpha;
						}
						else
						{
							openClose = new Box(new Point(pnX1, pnYOpen), pnX2 - pnX1, width);
							openClose.PE.Fill = appearance.NegativeRangeColor;
                            openClose.PE.FillOpacity = alpha;
						}

						openClose.DataPoint = dataPoint;
						openClose.Series = candleSeries;

                        openClose.PE.FillOpacity = alpha;
                        Color outlineColor = this.ChartColorModel.getOutlineColor(0, 0, 0);
                        openClose.PE.Stroke			= outlineColor;
						openClose.PE.StrokeOpacity	= outlineColor.A;

						openClose.Caps		= PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
						openClose.Chart		= this.ChartCore.ChartType;
						openClose.Layer		= this;
						openClose.Row		= j;
						openClose.Column	= 4;
						openClose.Value		= dataPoint.Close;

						foregroundWicks.Add(openClose);
					}

					// ***********************************************************************
					// C. Render the high/low Y Axis lines...
					// ***********************************************************************
					if (appearance.HighLowVisible)
					{
						// The wick is drawn at the horizontal centre of the slot between j and
						// j+1. With pnX1 at 100 and pnX2 at 120, it is drawn at x 110.
						Point beginPoint = new Point((pnX1 + pnX2) / 2, (int)yAxis.Map(dataPoint.High));
						Point endPoint	 = new Point((pnX1 + pnX2) / 2, (int)yAxis.Map(dataPoint.Low));

						Line highLow = new Line(beginPoint, endPoint);
						highLow.DataPoint = dataPoint;
                        highLow.PE.StrokeOpacity = this.ChartColorModel.GetAlpha();
                        highLow.PE.Stroke		 = appearance.WickColor; 
						highLow.PE.StrokeWidth	 = appearance.WickThickness;
						highLow.Caps			 = PCaps.None;
						highLow.Chart			 = this.ChartCore.ChartType;
						highLow.Layer			 = this;
						highLow.Row				 = j;
						highLow.Column			 = 2;
						// This text doubles as the tooltip value. The "###0.00" format gives two
						// decimals with no thousands separator, so 1234.5 is shown as "1234.50".
						highLow .Value			 = "high: " + dataPoint.High.ToString("###0.00") + "low: " + dataPoint.Low.ToString("###0.00");
                        highLow.Path             = Path;

                        highLowLines.Add(highLow);
					}
				}
			}

			// Bodies and wicks are collected separately so their draw order can follow
			// WicksInForeground. Whatever is added last to the scene paints on top. Volume bars
			// were already added inside the loop, so they always sit behind both.
			if (appearance.WicksInForeground)
			{
				scene.AddRange(foregroundWicks.ToArray());
				scene.AddRange(highLowLines.ToArray());
			}
			else
			{
				scene.AddRange(highLowLines.ToArray());
				scene.AddRange(foregroundWicks.ToArray());
			}
		}

		/// <summary>
		/// Operation that fills the scene graph with the correct area primitives for this piece of data.
		/// </summary>
		public void	FillSceneGraph1(SceneGraph scene)
		{
			base.FillSceneGraph(scene);
			
			// Retreive the default style appearance.
			CandleChartAppearance appearance = (CandleChartAppearance)this.GetAppearance();
			
			// Retreive the maximum/minimum values of the columnar data for Y axis scaling.
			double min = Math.Min(Math.Min(this.data.GetDataMinColumn(1), this.data.GetDataMinColumn(2)), Math.Min(this.data.GetDataMinColumn(3), this.data.GetDataMinColumn(4)));
			double max = Math.Max(Math.Max(this.data.GetDataMaxColumn(1), this.data.GetDataMaxColumn(2)), Math.Max(this.data.GetDataMaxColumn(3), this.data.GetDataMaxColumn(4)));
			// xwidth is the slot width per row. The body takes half of it and is offset by a
			// quarter, which centres it in the slot.
			int xwidth = (int)Axis.setDataItemWidth(this.data.GetRowCount(), 1, 0, 0, this.outerBounds.Width - 2);
			
			// Specific variables for volume...
			double minVol = this.data.GetDataMinColumn(5);
			double maxVol = this.data.GetDataMaxColumn(5);
			double height = 0.0;

			// Render the candle...
			for (int i = 0; i < this.data.GetRowCount(); i++)
			{
				double open  = this.data.GetValue(i,1);
				double close = this.data.GetValue(i,4);

				// Define the rectangle...
				int x1 = Axis.setDataItemLinear(this.data.GetRowCount(),1,0,0,this.outerBounds.Width,i) + xwidth/4;
				Point p1 = new Point(this.outerBounds.X + x1,this.outerBounds.Y + this.outerBounds.Height);
				Point p2 = new Point(this.outerBounds.X + x1,this.outerBounds.Y);
		
				// Translate points...
				Point pnyo = Axis.dataToPointLinearVertical(min,max,p1,p2,open);
				Point pnyc = Axis.dataToPointLinearVertical(min,max,p1,p2,close);
				
				byte alpha = this.ChartColorModel.GetAlpha();
				Box box;
				// You have a 'rising' price interval....
				if (close > open)
				{
					height = Math.Abs((double)pnyc.Y-(double)pnyo.Y);
					if (height == 0.0)
						height = 1.0;
					box = new Box(pnyc,xwidth/2,(int)height);
					box.PE.Fill			 = appearance.PositiveRangeColor;
					box.PE.FillOpacity	 = alpha;
				}
				else
				{
					height = Math.Abs((double)pnyc.Y-(double)pnyo.Y);
					if (height == 0.0)
						height = 1.0;
					box = new Box(pnyo,xwidth/2,(int)height);
					box.PE.Fill			 = appearance.NegativeRangeColor;
					box.PE.FillOpacity	 = alpha;
				}

				box.PE.FillOpacity		= alpha;
				Color outlineColor = this.ChartColorModel.getOutlineColor(0, 0, 0);
				box.PE.Stroke			= outlineColor;
				box.PE.StrokeOpacity	= outlineColor.A;

				// Implement the basic caps...
				box.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
				box.Chart = this.ChartCore.ChartType;
				box.Layer = this;
				box.Row = i;
				box.Column = 1;

				// Add volume bucket...
				// create an offset point for volume...
					if (appearance.VolumeVisible)
					{
						double volume = this.data.GetValue(i,5);
						Point volumep = Axis.dataToPointLinearVertical(minVol, maxVol, p1, p2,volume);
						volumep.X = volumep.X - (xwidth/4);
						// The volume box extends from the mapped volume down to one pixel above
						// the bottom of outerBounds.
						Box volumeBox = new Box(volumep, xwidth/2, this.outerBounds.Y + this.outerBounds.Height - volumep.Y - 1);
						Color fillColor = Color.FromArgb(alpha, appearance.VolumeColor);
						volumeBox.PE.Stroke			= outlineColor;
						volumeBox.PE.StrokeOpacity	= outlineColor.A;
						volumeBox.PE.Fill			= fillColor;
						volumeBox.PE.FillOpacity	= fillColor.A;
						volumeBox.PE.FillOpacity	= alpha;

						// Implement the basic caps...
						volumeBox.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
						volumeBox.Chart = this.ChartCore.ChartType;
						volumeBox.Layer = this;
						volumeBox.Row = volumeBox.Column = i;
						// Column ends up as 1. The preceding assignment to Column is overwritten.
						volumeBox.Column = 1;

						scene.Add(volumeBox);
					}
				
				
					if (appearance.HighLowVisible)
					{
						// Create the high-low line....
						p1 = new Point(this.outerBounds.X + x1 + (xwidth/4), this.outerBounds.Y + this.outerBounds.Height);
						p2 = new Point(this.outerBounds.X + x1 + (xwidth/4), this.outerBounds.Y);
				
						double high   = this.data.GetValue(i,2);
						double low    = this.data.GetValue(i,3);
					
						Point pnyh = Axis.dataToPointLinearVertical(min,max,p1,p2,high);
						Point pnyl = Axis.dataToPointLinearVertical(min,max,p1,p2,low);
					
						Line hl = new Line(pnyh,pnyl);
						hl.PE.StrokeOpacity	= this.ChartColorModel.GetAlpha();
						hl.PE.Stroke		= appearance.WickColor; 
						hl.PE.StrokeWidth	= appearance.WickThickness;
						hl.Caps				= PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
        
						// Implement the HCI capabilities
						hl.Chart	= this.ChartCore.ChartType;
						hl.Layer	= this;
						hl.Row		= i;
						hl.Column   = 1;
						hl.Value	= "high: " + high.ToString("###0.00") + "low: " + low.ToString("###0.00");
						hl.Path		= Path;

						scene.Add(hl);
					}
				
					// Skip the body when open equals close...
				if (appearance.OpenCloseVisible && open != close)
				{
					// Implement the HCI capabilities
					box.Value = "open: " + open.ToString("###0.00") + "close: " + close.ToString("###0.00");
					box.Path  = Path;
    
					// Return this primitive in the scene graph.
					scene.Add(box); 
				}

			}
        }

		/// <summary>
		/// Checks to see if it has valid data and that the chart appearance are correctly set...
		/// </summary>
		protected override void ValidateDataForChart()
		{
			// Series data counts as valid once any CandleSeries has at least one point. Column
			// checks apply only to table data.
			if ( this.data is SeriesCollection )
			{
				bool hasPoints = false;
				foreach ( ISeries series in (SeriesCollection)this.data )
				{
					if ( series is CandleSeries && series.GetPoints().Count > 0 )
					{
						hasPoints = true;
						break;
					}
				}

				this.dataIsValid = hasPoints;
				return;
			}
			
			// Table data needs a date in column 0, followed by numeric open, high, low, close and
			// volume in columns 1 to 5. Swapped rows and columns are rejected because the layer
			// reads each candle as a row.
			this.dataIsValid = 
				   this.data != null 
				&& this.data.GetColumnCount() > 5 
				&& this.data.GetRowCount() > 0
				&& this.data.IsColumnDateTime(0) 
				&& this.data.IsColumnNumeric(1) 
				&& this.data.IsColumnNumeric(2) 
				&& this.data.IsColumnNumeric(3) 
				&& this.data.IsColumnNumeric(4)
				&& this.data.IsColumnNumeric(5) 
				&& !((Infragistics.UltraChart.Resources.Appearance.DataAppearance)this.component.GetChartAppearance(Infragistics.UltraChart.Resources.Appearance.ChartAppearanceTypes.Data)).SwapRowsAndColumns;
		}

		/// <summary>
		/// Returns an error message for why valid data recognition failed...
		/// </summary>
		public override string GetDataInvalidMessage()
		{
			return Infragistics.UltraChart.Resources.SR.GetString("SR_1010");
		}


		public override void SetupDataFilter()
		{
			base.SetupDataFilter();

			IChartDataFilter filter = (IChartDataFilter)this.data;
			if (filter == null)
				return;

			// Include the column which has the dates (labels).
			filter.IncludeColumn( 0, true );
		}


	}
}
