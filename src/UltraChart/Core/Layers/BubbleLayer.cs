using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;  
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	#region BubbleLayer

	[ComVisible(true)]
	public class BubbleLayer : XYChartLayer
	{
		#region RadiusKey Nested Class

		#region RadiusKey Nested Class
		internal class RadiusKey : IComparable
		{
			private delegate int CompareDeleg( object other );
			private CompareDeleg doComparison;

			private double	myRadius;
			private int			myBubbleID;
			// need to be able to associate adornments with a single bubble
			private Queue myAdornments;

			private int ResultToCompare( double rawDifference )
			{
				if ( rawDifference > 0 )
					return 1;

				if ( rawDifference < 0 )
					return -1;

				return 0;
			}

			#region CompareAscending

			private int CompareAscending( object other )
			{
				// A non-RadiusKey compares as equal.
				double differenceInRadius = 0.0;

				RadiusKey otherKey = other as RadiusKey;
                
				if( otherKey != null )
					differenceInRadius = myRadius - otherKey.Radius;

				return ResultToCompare( differenceInRadius );
			}
			#endregion //CompareAscending

			#region CompareDescending

			private int CompareDescending( object other )
			{
				double differenceInRadius = 0.0;

				// Normally the difference is value - other.value,
				// but for a descending sort we need to invert the operation
				RadiusKey otherKey = other as RadiusKey;

				if( otherKey != null )
					differenceInRadius = otherKey.Radius - myRadius;

				return ResultToCompare( differenceInRadius );
			}
			#endregion //CompareDescending

			#region IComparable Members

			public int CompareTo(object other)
			{
				return doComparison( other );
			}
			#endregion

			internal int BubbleID { get { return myBubbleID; } }

			internal double Radius { get { return myRadius; } }

			// need to be able to associate adornments with a single bubble
			internal Queue Adornments { get { return myAdornments; } }

			internal RadiusKey( double zValue, int indexOfBubble, ChartSortType sortDirection )
			{
				myRadius = zValue;
				myBubbleID = indexOfBubble;
				// need to be able to support multiple adornments
				// for the same item
				myAdornments = new Queue( );

				// Any sort type other than Ascending sorts descending, largest first.
				switch (sortDirection)
				{
					case ChartSortType.Ascending :
						doComparison = new CompareDeleg( CompareAscending );
						break;
					case ChartSortType.Descending :
						doComparison = new CompareDeleg( CompareDescending );
						break;
					default:
						doComparison = new CompareDeleg( CompareDescending );
						break;
				}
			}
		}
		#endregion RadiusKey Nested Class

		#endregion RadiusKey Nested Class

		private ChartTextAppearance unmatchableChartTextAppearance;
		
		private ArrayList sortedKeys;
		private ArrayList sortedBubbles;
		
		private Queue labelQueue;

		public virtual PaintElement GetPE(Primitive prim, IDataPoint point, ISeries series, bool swapRowsAndColumns, int seriesNumber)
		{
			PaintElement pe = base.GetPE(prim, point, series, swapRowsAndColumns, false);
			
			// Use ChartColorModel logic by default.
			if (pe == null && prim != null)
			{
				double zValue = 0;
				if (prim.Value != null)
				{
					// A value that does not parse leaves zValue at 0 for the colour model.
					double.TryParse(prim.Value.ToString(), NumberStyles.Any, null, out zValue);
				}
				
				Color fillClr = ChartColorModel.getFillColor(seriesNumber, seriesNumber, zValue);
				Color outlineClr = ChartColorModel.getOutlineColor(seriesNumber, seriesNumber, zValue);

				PaintElement oPE = new PaintElement();
			
				oPE.ElementType = PaintElementType.SolidFill;
				oPE.Fill = fillClr;
				oPE.FillOpacity = fillClr.A;
				oPE.Stroke = outlineClr;
				oPE.StrokeOpacity = outlineClr.A;
				return oPE;
			}

         	// Never returns null, so callers can set properties on the result straight away.
         	if (pe == null)
				pe = new PaintElement();

			return pe;
		}

		public BubbleLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
			// Row int.MinValue never matches a bubble row, so this object marks "no more text"
			// without needing null checks.
			unmatchableChartTextAppearance = new ChartTextAppearance( component, int.MinValue, 0, false, DefaultConstants.D_ChartTextFont, System.Drawing.Color.Black, string.Empty, StringAlignment.Center, StringAlignment.Center, 0 );
			
			labelQueue = new Queue( );
		}

		public override ChartAppearance GetAppearance()
		{
			ChartAppearance appearance = base.GetAppearance();
			if ( null != appearance )
				return appearance;

			return component.GetChartAppearance(ChartAppearanceTypes.Bubble);
		}
		
		public override void SetupDataFilter()
		{
			base.SetupDataFilter();
		}

		// Label: Bubble Data Validation
		protected override void ValidateDataForChart()
		{
			base.ValidateDataForChart();

			SeriesCollection data = this.data as SeriesCollection;
			if ( null != data )
			{
				// check to see that at least one series has valid z data (which excludes
				// series with no Z values)
				bool isSeriesValid = false;

				// Only XYZSeries with at least one point count; other series types alone make the
				// data invalid.
				foreach( ISeries series in data )
				{
					if ( series is XYZSeries )
					{
						if ( series.GetPoints().Count > 0 )
						{
							isSeriesValid = true;
							break;
						}
					}
				}

				if ( isSeriesValid == false )
					this.dataIsValid = false;

				// With series data the colour cue column is not checked, since the cue only
				// applies to table data.
				return;
			}

			if ( false == this.ColorCueColumnIsValid() )
				this.dataIsValid = false;
		}

		// Label: Get Data Invalid Message
		/// <summary>
		/// Returns the message to display if the GetDataIsValid() method returns false to indicate an invalid data configuration.
		/// </summary>
		/// <returns>The message to be displayed to the user if the data is invalid.</returns>
		public override string GetDataInvalidMessage()
		{
			string message = SR.GetString("SR_1009");

			if ( false == this.ColorCueColumnIsValid() )
			{
				message = SR.GetString("SR_1035");
			}

			return message;
		}

		private Infragistics.UltraChart.Resources.Appearance.BubbleChartAppearance GetBubbleAppearance()
		{
			return this.GetAppearance() as Infragistics.UltraChart.Resources.Appearance.BubbleChartAppearance;
		}

		private int GetRealColorCueColumn()
		{
			return ((IChartDataFilter)this.data).GetFilteredColumnNumber( this.GetBubbleAppearance().ColorCueColumn );
		}

		private bool ColorCueColumnIsValid()
		{
			// Check our ColorCueColumn if we are using it
			if ( this.GetBubbleAppearance().ColorCueColumn > -1 )
			{
				int colorColumn = this.GetRealColorCueColumn();

				// if its out of range then the color column is invalid
				if ( colorColumn < 0 )
					return false;
			}

			// otherwise things check out ok
			return true;
		}

		/// <summary>
		/// Creates the ArrayList structures that are used for the purposes of sorting 
		/// the bubbles into draw order if one of the 'sort' ChartSortType operators
		/// is set in this.data
		/// </summary>
		/// <param name="rowCount">The number of bubbles to be lined up for eventually drawing.</param>
		private void InitSortedBubbles( int rowCount, ChartSortType direction )
		{
			// Delete and restore the structures used for sorting the bubbles by size 
			if ( null != sortedBubbles )
			{
				// sortedKeys is assumed to exist whenever sortedBubbles does, since both are
				// always set together.
				sortedBubbles.Clear();
				sortedKeys.Clear();
			}
			
			//  if sort enabled then grow the structures 
			if ( direction != ChartSortType.None ) // set copy into local field, or clear structures
			{
				sortedBubbles = new ArrayList( rowCount );		// capacity allotted assuming one value per slot
				sortedKeys    = new ArrayList( rowCount );		// capacity equal to sortedBubbles
			}
			else
			{
				sortedBubbles = null;
				sortedKeys    = null;
			}
		}

		private void AddSortedBubble(PrimitiveShape bubble, double radius, ref ChartTextAppearance nextChartText, System.Drawing.Point textDrawPoint, ChartSortType direction, BubbleChartAppearance bubbleApp)
		{
			// Store the PrimitiveShape in the ArrayList
			sortedBubbles.Add( bubble );
			// Create the key for the PrimitiveShape and set it's ID to the current index.
			RadiusKey key = new RadiusKey( radius, sortedBubbles.Count - 1, direction );

			// need to be able to support multiple adornments
			// for the same item
			while ( nextChartText.Row == bubble.Row )
			{
				key.Adornments.Enqueue( nextChartText );
				key.Adornments.Enqueue( textDrawPoint );

				nextChartText = GetNextChartText( labelQueue );
			}
			// Support the Row = -2 option which means we'll 
			// display the text for every point, even if we're 
			// sorting
			foreach ( ChartTextAppearance appearance in bubbleApp.ChartText )
			{
				// every point is shown this text
				if ( appearance.Row == -2 )
				{
					key.Adornments.Enqueue( appearance );
					key.Adornments.Enqueue( textDrawPoint );
				}
			}

			// Add this key and it's associated ID (index of bubble) to another ArrayList
			sortedKeys.Add( key );
		}
		/// <summary>
		/// Determines if the bubble should be drawn immediately or deferred for drawing until after the sorted bubble/chart text pairs 
		/// are processed.  Then does the appropriate thing, either adding the bubble (and associated text) to the sortedBubbles structure, 
		/// or just adds the bubble and its text to the scene graph arrays immediately.
		/// </summary>
		/// <param name="bubbles">Prepared structure into which primitive objects representing bubbles are immediately added.</param>
		/// <param name="chartTextPrimitives">Prepared structure into which primitive objects representing text are immediately added.</param>
		/// <param name="bubble">The bubble to render.</param>
		/// <param name="radius">The radius of the bubble to determine size for the z axis based upon that radius</param>
		/// <param name="textDrawPoint">The point at which the chart text should be drawn if there is any for this bubble</param>
		/// <param name="nextChartText">The next chart text to potentially associate with the sorted bubble. Note in the case of sorted bubbles 
		/// the chart text should be associated inside the AddSortedBubble method.</param>
		private void AddToSceneGraph(PrimitiveCollection bubbles, PrimitiveCollection chartTextPrimitives, PrimitiveShape bubble, double radius, System.Drawing.Point textDrawPoint, ref ChartTextAppearance nextChartText, ChartSortType direction, BubbleChartAppearance bubbleApp)
		{
			// if there is no sorting of bubbles we just place them directly into the output data structures,
			// otherwise place them into the temporary structures created for the purpose of sorting the bubbles
			if ( direction == ChartSortType.None )
			{
				bubbles.Add( bubble );
					
				// readd the chart text updating our index
				for ( int i = 0; i < bubbleApp.ChartText.Count; i++ )
				{
					if ( bubbleApp.ChartText[i].Match(bubble.Row, bubble.Column)  &&
						bubbleApp.ChartText[i].Visible )
					{
						putText( bubble, chartTextPrimitives, bubbleApp.ChartText[i], textDrawPoint );
					}
				}

				// No sorting at this point, so return.
				return;
			}
				
			// Sorting enabled, add this shape to the temporary markup arrays
			AddSortedBubble( bubble, radius, ref nextChartText, textDrawPoint, direction, bubbleApp );

			// Sorting enabled..  Do not add the shape to the scene graph list,
			// rather add them to a temp list and only add that list to the scene graph after they have been sorted
		}
		/// <summary>
		/// If the sorted bubbles exist iterate over their sorted keys putting their bubbles and any associated chart text into the prepared scene graph primitive collection.
		/// </summary>
		/// <param name="bubbles">Prepared structure into which primitive objects representing bubbles are immediately added.</param>
		/// <param name="chartTextPrimitives">Prepared structure into which primitive objects representing text are immediately added.</param>
		private void ProcessDeferredPrimitives(PrimitiveCollection bubbles, PrimitiveCollection chartTextPrimitives)
		{
			// need to be able to support multiple adornments
			// for the same item
			ChartTextAppearance appearance = this.unmatchableChartTextAppearance;
			System.Drawing.Point pt = new System.Drawing.Point( );

			// Sorting enabled
			if ( null != sortedBubbles && sortedBubbles.Count > 0 )
			{
				// Sort the keys according to their size
				sortedKeys.Sort();

				// Iterate over the sorted key list
				foreach ( object key in sortedKeys )
				{
					try
					{
						// Get the ID of this key, and find the bubble stored at this index
						int bubbleID = ( key as RadiusKey ).BubbleID;
						PrimitiveShape fromBubble = (PrimitiveShape)sortedBubbles[bubbleID];
						// Add the bubble to the scene graph structure as appropriate
						bubbles.Add( fromBubble );

                        // Note that only some bubbles may have text adornments (that is just the nature of the per bubble
						// text adornment system), so continue to process Chart Text only for those bubbles that do have
						// adornments.
						while ( (key as RadiusKey).Adornments.Count >= 2 )
						{
							try 
							{
								appearance = (ChartTextAppearance)(key as RadiusKey).Adornments.Dequeue();
								pt = (System.Drawing.Point)(key as RadiusKey).Adornments.Dequeue();
								
								// Add the bubble's text to the scene graph structure as appropriate
								this.putText( fromBubble, chartTextPrimitives, appearance, pt);		
							}
							catch (InvalidCastException)
							{
								// if we got a bad cast, something is wrong w/ the Key or its Adornments queue
								// Clear the Adornments queue so we don't end up with a bunch of garbage
								(key as RadiusKey).Adornments.Clear();
							}
						}
					}
					catch (InvalidCastException)
					{
						// skip this bubble
					}
				}
			}
		}

		private Queue GetSortedChartTextQueue(ChartTextCollection collection)
		{
			int chartTextCount = collection.Count;
			Queue sortedChartTextQ;
			if ( chartTextCount > 0 )
			{
				ArrayList sortedChartText = new ArrayList( collection );
				// This is requried for the label to correctly match the bubble as bubbles are sorted
				// the same way (smallest first).  Add text to queue to make it easier to process
				// the process.  Chart Text collection type doesn't allow Sorting natively.
				sortedChartText.Sort(  );
				// ChartTextAppearance's own ordering sets the queue order; GetNextChartText treats
				// the first invisible entry as the end of the queue.
				sortedChartTextQ = new Queue( sortedChartText );
			}
			else
				sortedChartTextQ = new Queue( );
			return sortedChartTextQ;
		}

		private ChartTextAppearance GetNextChartText(Queue sortedChartTextQ)
		{
			// Get the next sorted ChartText off the queue if one is available
			ChartTextAppearance nextChartText = unmatchableChartTextAppearance;
			if (sortedChartTextQ.Count > 0)
			{
				try 
				{
					nextChartText = sortedChartTextQ.Dequeue () as ChartTextAppearance;
				}
				catch (InvalidCastException)
				{
					// skip this text
				}

				// Anytime we encounter an invisible label we should stop
				// processing since we are putting the text in visiible
				// order into the queue
				if ( false == nextChartText.Visible )
				{
					nextChartText = unmatchableChartTextAppearance;
					sortedChartTextQ.Clear();
				}

			}
			return nextChartText;
		}
		/// <summary>
		/// Initiates the process of filling the Layer's portion of the scene graph.
		/// </summary>
		/// <param name="scene">The current scene graph.</param>
		public override void FillSceneGraph( SceneGraph scene )
		{
			base.FillSceneGraph( scene );

			Infragistics.UltraChart.Resources.Appearance.BubbleChartAppearance bubbleappearance = (Infragistics.UltraChart.Resources.Appearance.BubbleChartAppearance)GetAppearance( );
			Infragistics.UltraChart.Resources.Appearance.DataAppearance dataappearance = (Infragistics.UltraChart.Resources.Appearance.DataAppearance)component.GetChartAppearance( Infragistics.UltraChart.Resources.Appearance.ChartAppearanceTypes.Data );

			SeriesCollection seriesData = this.data as SeriesCollection;

			IAdvanceAxis xAxis = (IAdvanceAxis)this.Grid["X"];
			IAdvanceAxis yAxis = (IAdvanceAxis)this.Grid["Y"];
			IAdvanceAxis zAxis = (IAdvanceAxis)this.Grid["Y2"];
			if (zAxis==null)
			{
				NumericAxis newZAxis = new NumericAxis( this.ChartComponent, this.ChartCore, AxisNumber.Y2_Axis, LinearAxisType.NumericData );
				zAxis = newZAxis;
				this.Grid["Y2"] = newZAxis;
			}

			if (xAxis == null || yAxis == null)
				return;

			// pick up the user's preferences for drawing bubbles.
			// begin min/max stuff for the z axis
			double	zmin = dataappearance.MinValue;  // user-defined or calculated min/max z
			double	zmax = dataappearance.MaxValue;
			bool	userZ = dataappearance.UseMinMax;  // user limits, or default?
			
			this.NullHandling = bubbleappearance.NullHandling;

			// support a data point that uses x,y, and z as their own columns.
			int xColumn	= bubbleappearance.ColumnX; // the columns from which to gather the bubbles
			int yColumn	= bubbleappearance.ColumnY;
			int zColumn	= bubbleappearance.ColumnZ;

			IChartDataFilter filter = this.data as IChartDataFilter;
			int rowCount = this.data.GetRowCount();
			int columnCount = this.data.GetColumnCount();

			// NOTE: This method Creates and Initializes data structures
			// the data structures are only created if the data is sorted, 
			// so this method handles whether to create these structures for us
			this.InitSortedBubbles( rowCount, bubbleappearance.SortByRadius );

			if (this.GetData() is ChartDemoData) // in this case we only want to show the first 3 columns
			{
				xColumn = 0;
				yColumn = 1;
				zColumn = 2;
			}
			else if ( this.data is IChartDataFilter )
			{
				// We should have gotten the filtered columns. So look at filtered values not
				// the unfiltered ones.
				//
				xColumn	= filter.GetFilteredColumnNumber( bubbleappearance.ColumnX ); 
				yColumn	= filter.GetFilteredColumnNumber( bubbleappearance.ColumnY );
				zColumn	= filter.GetFilteredColumnNumber( bubbleappearance.ColumnZ );

				// If any filtered column index falls outside the data, fall back to columns 0, 1
				// and 2 together rather than mixing configured and default columns.
				if ( xColumn < 0 || xColumn >= columnCount ||
					yColumn < 0 || yColumn >= columnCount ||
					zColumn < 0 || zColumn >= columnCount )
				{
					xColumn = 0;
					yColumn = 1;
					zColumn	= 2;
				}
			}


			double dataMax;
			double dataMin;

			if (seriesData == null)
			{
				dataMax= this.data.GetDataMaxColumn(zColumn);
				dataMin= this.data.GetDataMinColumn(zColumn);
			}
			else
			{
				dataMax = (double)seriesData.GetMaximum( DataDimension.ZValues );
				dataMin = (double)seriesData.GetMinimum( DataDimension.ZValues );
						
			}

			// Double.MaxValue is the minimum or maximum given back when there is no z data;
			// nothing is drawn in that case.
			if (dataMin == Double.MaxValue || dataMax == Double.MaxValue)
				return;
			
			// Pad the z range by 5% of each end, for example 10..200 becomes 9.5..210. For
			// negative values the range is widened outward in the same way.
			dataMax = dataMax + (Math.Abs(dataMax) * (5.0/100) );
			dataMin = dataMin - (Math.Abs(dataMin) * (5.0/100) );

			zAxis.Maximum = dataMax;
			zAxis.Minimum = dataMin;

			int minimumSize = 3;
			labelQueue = this.GetSortedChartTextQueue( bubbleappearance.ChartText );

			PrimitiveShape bubble = new PrimitiveShape();

			// This will prevent bubbles from pushing out our bounds.
			//
			Rectangle b = this.GetOuterBounds();
			int width = b.Width;
			b = this.GetOuterBounds();
			int height = b.Height;

			double maxSize;

			// The largest bubble is capped at 20% of the smaller side of the layer bounds, for
			// example 400x300 gives 60, and the smallest is 3, so big z values do not push bubbles
			// past the edges.
			if ( width < height )
				maxSize = (0.2 * width);
			else
				maxSize = (0.2 * height);
			zAxis.MapMinimum = minimumSize;
			zAxis.MapMaximum = maxSize;

			const double DFLT_DATA_MAX = 1;
			const double DFLT_DATA_MIN = 0;

			double colorValueMaxForInterp = DFLT_DATA_MAX;
			double colorValueMinForInterp = DFLT_DATA_MIN;
			// Also, datacolor used for intepolation should always be the regular (non-filtered) datacolor, whether we are using 
			// filtered columns or not.
			//
			Color colorInterpBegin = Color.Empty;
			Color colorInterpEnd   = Color.Empty;
			// The colour cue is used only for plain table data; with a SeriesCollection the
			// per-series colour model is used instead.
			int cueColumn = -1;
			if ( null == seriesData )
			{				
				if ( bubbleappearance.ColorCueColumn > -1 )
				{
					cueColumn = this.GetRealColorCueColumn( );
					colorValueMaxForInterp = data.GetDataMaxColumn( cueColumn );
					colorValueMinForInterp = data.GetDataMinColumn( cueColumn );
					colorInterpBegin = ((ColorAppearance)this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Color)).ColorBegin;
					colorInterpEnd   = ((ColorAppearance)this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Color)).ColorEnd;
				}
			}
			// Initialize these up here
			//
			Point textDrawPoint = new Point();
			// need to be able to support multiple adornments
			// for the same item
			ChartTextAppearance nextChartText = GetNextChartText( this.labelQueue );
			// Use this check to insure that extra Text isn't written to the layer's Text queue.
			bool resumeNext = false;

			// These will be the destination structures for the scene graph.
			PrimitiveCollection bubbles = new PrimitiveCollection( );
			PrimitiveCollection chartTextPrimitives = new PrimitiveCollection(  );
			
			int sets;
			if ( null != seriesData )
				sets = seriesData.Count;
			else
				sets = 1;

			for ( int setIndex = 0; setIndex < sets; setIndex++ )
			{				
				ISeries currSeries = null;
				IProvideDataPoints points = null;
				// if there is no series collection then handle it 
				// as a single series(ie. use the whole data as the series)
				// but looping once
				if ( null != seriesData )
				{
					currSeries = seriesData[setIndex];
					points = currSeries.GetPoints();
					// For series data, rowCount is reset to each series' own point count; with
					// table data it keeps the table row count for the single pass.
					rowCount = points.Count;
				}

				for (int row=0; row < rowCount; row++)
				{
					XYZDataPoint dataPoint = null;  // the current point
					Object x = null;			// the xyz that will be made from the current row of bubble data  
					Object y = null;
					Object z = null;

					if ( null != points )
					{
						dataPoint = points[row] as XYZDataPoint;
						if( null == dataPoint)
							continue; // if the point is not an expected type go on to the next point
					}

					// if this is a chart level data point
					if ( dataPoint == null )
					{
						dataPoint = new XYZDataPoint();
						x = this.data.GetObjectValue(row, xColumn);
						y = this.data.GetObjectValue(row, yColumn);
						z = this.data.GetObjectValue(row, zColumn);

						bool abort = false;
						
						// The same abort flag is passed to all three lookups, so any null under
						// DontPlot skips the whole row. resumeNext is set here when nulls are to
						// be interpolated.
						dataPoint.ValueX = this.GetDataValue( x, ref resumeNext, row, xColumn, ref abort );
						dataPoint.ValueY = this.GetDataValue( y, ref resumeNext, row, yColumn, ref abort );
						dataPoint.ValueZ = this.GetDataValue( z, ref resumeNext, row, zColumn, ref abort );

						if ( abort == true )
							continue;

						// Emptiness comes from the raw objects, so a null with Zero handling still
						// draws a bubble, marked empty, at the 0 values it was given.
						dataPoint.Empty = x == null || y == null || z == null;
					}
					else
					{
						if ( dataPoint.Empty == true )
						{
							z = null;
							y = null;
							x = null;

							switch ( this.NullHandling )
							{
								case NullHandling.DontPlot:
								{
									// skip this data point.
									continue;
								}

								case NullHandling.InterpolateSimple:
								case NullHandling.InterpolateCustom:
									this.EmptyValues	= true;
									// Interpolated empty points still go through the loop; the
									// interpolation pass after the loop repositions them.
									resumeNext	= true;
									break;

								case NullHandling.Zero:
								default:
								{
									// we'll treat the point as being empty but handle
									// it as if it has mapped to 0 in all axes
									//
									this.EmptyValues = true;
									break;
								}
							}

						}
						else
						{
							x = dataPoint.ValueX;
							y = dataPoint.ValueY;
							z = dataPoint.ValueZ;
						}
					}

					// skip the point if the x or y values are not visible
					//
					if ( !xAxis.ItemVisible( dataPoint.ValueX ) || !yAxis.ItemVisible( dataPoint.ValueY ) )
						continue;

					Point bubbleCenter = new Point( );

					bubbleCenter.X = (int)xAxis.Map( dataPoint.ValueX );
					bubbleCenter.Y = (int)yAxis.Map(dataPoint.ValueY );

					// get the value on the z axis BEFORE it gets mapped 
					// so we can use its magnitude in filtering
					double filter_z = (double)dataPoint.ValueZ;

					// Empty points skip the z visibility test so they still get a bubble, and
					// later an empty-point marker.
					if (dataPoint.Empty || zAxis.ItemVisible( dataPoint.ValueZ ) )
					{
						int mappedValue;
						// With Zero handling an empty point is sized by the axis zero; in other
						// cases its stored ValueZ is mapped.
						if ( dataPoint.Empty && this.NullHandling == NullHandling.Zero )
							mappedValue = (int)zAxis.Map(zAxis.Zero);
						else
							mappedValue = (int)zAxis.Map(dataPoint.ValueZ);

						textDrawPoint = bubbleCenter;

						bubble = BubbleLayer.GetShape( bubbleappearance.BubbleShape, mappedValue, bubbleCenter );

						bubble.DataPoint	= dataPoint;
						bubble.Series		= currSeries;
						bubble.Row			= row;
						bubble.Column		= zColumn;
						bubble.Value = new object [3] { x, y, z };
						bubble.Empty		= dataPoint.Empty;	// mark the bubble as empty or therwise as explained above.

						// set up the fill color
						// We need to determine the max/min based upon
						// the selected cue column not the 2nd dimension
						if ( bubbleappearance.ColorCueColumn > -1 && null == seriesData )
						{
							bubble.PE.Fill = Axis.Data2ColorLinear( colorInterpBegin, colorInterpEnd, colorValueMaxForInterp, colorValueMinForInterp, data.GetValue(row, cueColumn));
						}
						else
						{
							// Call virtual method GetPE that passes in the row, column and series numbers
							if (sets>1)
								bubble.PE = this.GetPE(bubble, bubble.DataPoint, bubble.Series, false, setIndex);
							else
								bubble.PE = this.GetPE((Primitive) bubble, bubble.DataPoint, bubble.Series, false);
						}

						// Only the color will differ per bubble so we can set the stroke
						// property now at the shape level like everything else
						Color outlineColor = ChartColorModel.getOutlineColor(row,0,0);
						bubble.PE.Stroke = outlineColor;
						bubble.PE.StrokeOpacity = outlineColor.A;

						bubble.Chart		= Infragistics.UltraChart.Shared.Styles.ChartType.BubbleChart;
						bubble.Layer		= this;
						// Empty bubbles are drawn but get no hit testing or tooltip.
						bubble.Caps			= dataPoint.Empty ? PCaps.Skin : PCaps.HitTest | PCaps.Skin |  PCaps.Tooltip;
						bubble.Path			= this.Path;

						// The user min/max filter compares the raw z value, before mapping, and
						// includes both ends.
						if( userZ ) // user filtering on z-axis?
						{
							if (  (zmin <= filter_z ) && ( zmax >= filter_z ) ) 
							{
								this.AddToSceneGraph( bubbles, chartTextPrimitives, bubble, (double)dataPoint.ValueZ, textDrawPoint, ref nextChartText, bubbleappearance.SortByRadius, bubbleappearance );
							}
						}
						else
						{
							this.AddToSceneGraph( bubbles, chartTextPrimitives, bubble, (double)dataPoint.ValueZ, textDrawPoint, ref nextChartText, bubbleappearance.SortByRadius, bubbleappearance );
						}
					}// filtered?
				}
			}

			// need to do our layersort so the bubbles overlap themselves
			ProcessDeferredPrimitives( bubbles, chartTextPrimitives );

			if ( resumeNext )
			{
				// Interpolation fills in empty points and returns a new collection, so the sorted
				// order and text made before this step refer to the old primitives; the shapes are
				// then rebuilt from the radius and centre they now carry.
				bubbles = this.InterpolatePrimitives( bubbles, typeof(double[]), 3 );

				// TO cache off the y-values of the Z shapes and the centers
				System.Collections.Hashtable backYValsUnmapped = new System.Collections.Hashtable( 3 );
				System.Collections.Hashtable backYValsCenter = new System.Collections.Hashtable( 3 );

				// We need to fix the shapes on the non-cartesian charts
				if (zAxis.Minimum is double && zAxis.Maximum is double)
				{
					double minBackVal = (double) zAxis.Minimum;
					double maxBackVal = (double) zAxis.Maximum;

					foreach ( Primitive p in bubbles )
					{
						if(p.Value is object[]) // Value needs to be filled
						{
							if (zAxis.Minimum.GetType() == typeof(double) && zAxis.Maximum.GetType() == typeof(double))
							{							
								backYValsUnmapped[p] = zAxis.MapInverse(GetRadius(p as PrimitiveShape, bubbleappearance.BubbleShape));
								backYValsCenter[p] = GetCenter(p as PrimitiveShape, bubbleappearance.BubbleShape);
								object[] values = p.Value as object[];
								if ( values.Length == 3 )
								{
									if( backYValsUnmapped[ p ] is double )
									{
										minBackVal = Math.Min((double)(backYValsUnmapped[p]), minBackVal);
										maxBackVal = Math.Max((double)(backYValsUnmapped[p]), maxBackVal);
									}
								}
							}
						}
					}
					// A zero-width range would make mapping undefined; widen it by 5% of the value
					// each way, for example 40..40 becomes 38..42. When the value is 0 the range
					// stays 0..0.
					if ( minBackVal == maxBackVal )
					{
						double addtosub = minBackVal * 0.05;
						minBackVal -= addtosub;
						maxBackVal += addtosub;
					}

					zAxis.Minimum = minBackVal;
					zAxis.Maximum = maxBackVal;
				}

				// Since this modifies the scene, it's easier to make a 
				// seperate pass to fix the Z dimension
				foreach ( Primitive p in bubbles )
					BubbleLayer.FixShape( p as PrimitiveShape, bubbleappearance.BubbleShape, (int)zAxis.Map(backYValsUnmapped[p]), (System.Drawing.Point)backYValsCenter[p] );
			}

			// Add emptypoint markers
			EmptyAppearance emptyappearance = this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) as EmptyAppearance;

			// Add empty point shapes before adding the bubbles.
			if (emptyappearance != null)
			{
				PrimitiveCollection emptyMarkers = new PrimitiveCollection();
				
				foreach (Primitive p in bubbles)
				{
					if (p.Empty)
					{
						if (emptyappearance.EnablePE)
							p.PE = emptyappearance.PE;

						if (p is PrimitiveShape && emptyappearance.EnableLineStyle)
							((PrimitiveShape)p).lineStyle = emptyappearance.LineStyle;
												
						Point center = new Point();
						if (p is Ellipse)
							center = ((Ellipse)p).GetCenterPoint();
						else if (p is Box)
						{
							System.Drawing.Rectangle rect = ((Box)p).rect;
							center = new Point(rect.Left + rect.Width/2, rect.Top + rect.Height/2);
						}
						else if (p is Polygon)
							center = ((Polygon)p).Points[0];

						DataPoint dataPoint = new DataPoint(center);
						emptyMarkers.Add(dataPoint);
					}
				}			
							
				
				if (emptyappearance.PointStyle != null && emptyappearance.EnablePoint)
				{
					// can determine if its a character or a point icon by using the iconType
					PointSet point;
					if (emptyappearance.PointStyle.Icon == SymbolIcon.Character)
						point = new PointSet((DataPoint[])emptyMarkers.ToArray(typeof(DataPoint)), emptyappearance.PointStyle.CharacterFont, emptyappearance.PointStyle.Character);
					else
						point = new PointSet((DataPoint[])emptyMarkers.ToArray(typeof(DataPoint)), emptyappearance.PointStyle.Icon, emptyappearance.PointStyle.IconSize);

					point.PE		= emptyappearance.PointPE;

					scene.Add(point);
				}

			}

			// Bubbles are added after the empty-point markers and before the text, so text draws
			// on top of the bubbles.
			scene.AddRange( bubbles.ToArray() );

			scene.AddRange(chartTextPrimitives.ToArray());
		}
		
		private void putText( PrimitiveShape b1, PrimitiveCollection chartTextPrimitives, ChartTextAppearance chartTextAppearance, Point textDrawPoint )
		{
			// first replace all of our key words with their actual values
			this.Core.Environment["DATA_COLUMN"] = b1.Column;
			this.Core.Environment["DATA_ROW"] = b1.Row;
			string toolTip = chartTextAppearance.ItemFormatString;
			// Sets the X, Y and radius keywords from the bubble's stored {x, y, z} values before
			// the format string is expanded; the string itself is returned unchanged.
			toolTip			  = this.DrawBubbleSpecificToolTips( toolTip , (object[])b1.Value);
			string toolText = LabelFormatter.replaceKeywords( this.Core.Environment, toolTip);

			// Create a text instance and initialize it's graphics properties
			LabelStyle labelStyle = new LabelStyle();
			labelStyle.ClipText = false; // flow the text so it doesn't clip
			labelStyle.Font = chartTextAppearance.ChartTextFont;
			labelStyle.FontColor = chartTextAppearance.FontColor;
			labelStyle.VerticalAlign = chartTextAppearance.VerticalAlign;
			labelStyle.HorizontalAlign = chartTextAppearance.HorizontalAlign;
			
			// Create the text primitive and add it to the supplied collection
			Infragistics.UltraChart.Core.Primitives.Text text = new Infragistics.UltraChart.Core.Primitives.Text(textDrawPoint, toolText, labelStyle );
			chartTextPrimitives.Add( text );
		}

		private string DrawBubbleSpecificToolTips( string toolTipFormatString, object[] x)
		{
			ChartCore.Environment["DATA_VALUE_X"]	 = x[0];
			ChartCore.Environment["DATA_VALUE_Y"]	 = x[1];
			ChartCore.Environment["DATA_VALUE_RADIUS"] = x[2];
			ChartCore.Environment["DATA_VALUE"]		 = x[2];
			return toolTipFormatString;
		}
	
		internal static PrimitiveShape GetShape( BubbleShape shape, int radius, Point center )
		{
			PrimitiveShape ret;
			switch ( shape )
			{
				case BubbleShape.Triangle :
				case BubbleShape.InvertedTriangle :
					ret = new Polygon( new Point[ 0 ] );
					break;

				case BubbleShape.Square :
					ret = new Box( Rectangle.Empty );
					break;
				
				default :
				case BubbleShape.Circle :
					ret = new Ellipse();
					break;
			}
			BubbleLayer.FixShape( ret, shape, radius, center );
			return ret;
		}

		internal static Point GetCenter( PrimitiveShape existingPrimitive, BubbleShape shape )
		{
			switch ( shape )
			{
				case BubbleShape.Triangle :
				{
					Polygon p = existingPrimitive as Polygon;
					if (  p != null && p.Points.Length == 3 )
						return new Point( p.Points[ 0 ].X, p.Points[ 0 ].Y + BubbleLayer.GetRadius( existingPrimitive, shape ) );
					break;
				}
				case BubbleShape.Square :
				{
					Box box = existingPrimitive as Box;
					if ( box != null )
						return new Point( box.rect.Left + box.rect.Width / 2, box.rect.Top + box.rect.Height / 2 );
					break;
				}
				case BubbleShape.InvertedTriangle :
				{
					Polygon p = existingPrimitive as Polygon;
					if (  p != null && p.Points.Length == 3 )
						return new Point( p.Points[ 0 ].X, p.Points[ 0 ].Y - BubbleLayer.GetRadius( existingPrimitive, shape ) );
					break;
				}
				default :
				case BubbleShape.Circle :
				{
					Ellipse e = existingPrimitive as Ellipse;
					if ( e != null )
						return e.GetCenterPoint();
					break;
				}
			}
			// Point.Empty is returned on a shape or type mismatch, so a mismatched primitive would
			// be redrawn at the origin.
			return Point.Empty;
		}

		internal static int GetRadius( PrimitiveShape existingPrimitive, BubbleShape shape )
		{
			switch ( shape )
			{
				case BubbleShape.Triangle :
				case BubbleShape.InvertedTriangle :
				{
					Polygon p = existingPrimitive as Polygon;
					if ( p != null && p.Points.Length == 3 )
						return ( Math.Abs( p.Points[ 0 ].Y - p.Points[ 1 ].Y ) ) / 2;
					break;
				}
				case BubbleShape.Square :
				{
					Box b = existingPrimitive as Box;
					if ( b != null )
						return b.rect.Width / 2;
					break;
				}
				default :
				case BubbleShape.Circle :
				{
					Ellipse e = existingPrimitive as Ellipse;
					if ( e != null )
						return e.p2.X / 2;
					break;
				}				
			}
			// Returned when the primitive's type does not match the requested shape; callers that
			// map this value get a negative size.
			return -1;
		}

		internal static void FixShape( PrimitiveShape existingPrimitive, BubbleShape shape, int radius, Point center )
		{
			if ( existingPrimitive == null )
				return;

			Point [] points = new Point[ 3 ];
			double correction;
			switch ( shape )
			{
				case BubbleShape.Triangle:
					// The triangle apex sits two radii above the centre and the base corners lie
					// on the circle of the given radius; the correction shifts all three points by
					// the same amount, scaled by 1/sqrt(2), so the drawn shape sits nearer the
					// point's centre than the raw apex would put it.
					correction = ( center.Y - ( 2 * radius ) - (int)( center.Y + ( radius * Math.Sin( 3.6651914291880923D ) ) ) );
					correction = correction / Math.Sqrt( 2 );
					
					points[ 0 ] = new Point( center.X, center.Y - ( 2 * radius ) - (int)correction );
					points[ 1 ] = new Point( (int)( center.X + ( radius * Math.Cos( -0.52359877559829882D ) ) ), (int)( center.Y + ( radius * Math.Sin( -0.52359877559829882D ) ) ) - (int)correction );
					points[ 2 ] = new Point( (int)( center.X + ( radius * Math.Cos( 3.6651914291880923D ) ) ), (int)( center.Y + ( radius * Math.Sin( 3.6651914291880923D ) ) ) - (int)correction );
					if ( existingPrimitive is Polygon )
						(existingPrimitive as Polygon).Points = points;
					break;

				case BubbleShape.Square:
					if ( existingPrimitive is Box )
						(existingPrimitive as Box).rect = new Rectangle( new Point( center.X - radius, center.Y - radius ), new Size( radius * 2, radius * 2 ) );
					break;
				
				case BubbleShape.InvertedTriangle:
					// Mirror of the upright triangle: the apex sits two radii below the centre,
					// and the same correction moves all three points together.
					correction = ( center.Y + ( 2 * radius ) - (int)( center.Y + ( radius * Math.Sin( 2.6179938779914944D ) ) ) );
					correction = correction / Math.Sqrt( 2 );
					
					points[ 0 ] = new Point( center.X, center.Y + ( 2 * radius ) - (int)correction );
					points[ 1 ] = new Point( (int)( center.X + ( radius * Math.Cos( 0.52359877559829882D ) ) ), (int)( center.Y + ( radius * Math.Sin( 0.52359877559829882D ) ) ) - (int)correction );
					points[ 2 ] = new Point( (int)( center.X + ( radius * Math.Cos( 2.6179938779914944D ) ) ), (int)( center.Y + ( radius * Math.Sin( 2.6179938779914944D ) ) ) - (int)correction );
					if ( existingPrimitive is Polygon )
						(existingPrimitive as Polygon).Points = points;
					break;

				default:
				case BubbleShape.Circle:
				{
					Ellipse e = existingPrimitive as Ellipse;
					if ( e != null )
					{
						e.p1 = new Point( center.X - radius, center.Y - radius );
						// Ellipse.p2 is stored as a size (width, height), not a second corner;
						// GetRadius reads p2.X / 2, so both must change together.
						e.p2 = new Point( radius * 2, radius * 2 );
					}
					break;
				}
			}
		}

		/// <summary>
		/// Returns the data value at the row,column from the objectValue that's passed in.
		/// Data values are looked up by a call to data.GetValue(row column). If the object is null the Styles.NullHandling is used to determine the return.
		/// </summary>
		private double GetDataValue( object objectValue, ref bool unresolvedNulls, int row, int column, ref bool resumeNext ) 
		{
			if ( objectValue != null )
			{
				return data.GetValue( row, column );
			}
			
			switch ( this.NullHandling ) 
			{	
				// The resumeNext argument is the caller's abort flag, so a null here drops the
				// whole row.
				case NullHandling.DontPlot:
					// simply skip this entry
					resumeNext = true;
					return double.NegativeInfinity;
					
				case NullHandling.InterpolateSimple:
				case NullHandling.InterpolateCustom:
					// unresolvedNulls is the caller's resumeNext, which later triggers
					// interpolation.
					unresolvedNulls = true;
					this.EmptyValues = true;
						
					// just set the vals to something
					return 0d;

				case NullHandling.Zero:
				default:
					// if a null value is discovered we treat that
					// bubble as being 0 in each dimension.  We will
					// not filter on their respective axes.
					this.EmptyValues = true;

					return 0d;
			}
		}
	}
	#endregion
}
