#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Web.UI;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;

using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
#endregion // Using directives

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	///	Represents the layer to layout and render a Gantt chart.
	/// </summary>
	/// <remarks>
	/// This layer handles layout and drawing of the gantt chart data.
	/// </remarks>
	[ComVisible(true)]
	public class GanttLayer : ChartLayer
	{

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="component">Is the object that owns this layer.</param>
		/// <param name="core">Core chart component.</param>
		public GanttLayer (IChartComponent component, ChartCore core)
			: base( component, core )
		{
		}

		/// <summary>
		/// Derived layers can override this method to return a new error message proper for the chart.
		/// </summary>
		/// <returns>A new message explaining why the data is invalid.</returns>
		public override string GetDataInvalidMessage( )
		{
			ChartDataFilter filter = this.ChartData as ChartDataFilter;
			// The message differs when rows and columns are swapped.
			if ( null != filter && filter.GetSwapRowsAndColumns( ) )
				return SR.GetString( "SR_1038" );

			return SR.GetString( "SR_1037" );
		}

		/// <summary>
		/// Returns the contextual appearance information for this layer
		/// of the chart user interface.
		/// </summary>
		/// <returns>Returns the appearance object from the object that owns this layer.</returns>
		public override ChartAppearance GetAppearance() 
		{
			ChartAppearance crt = base.GetAppearance();

			if ( null != crt )
				return crt;

			return component.GetChartAppearance( ChartAppearanceTypes.Gantt );
		}

		private GanttChartAppearance GanttAppearance
		{
			get
			{
				return this.GetAppearance( ) as GanttChartAppearance;
			}
		}

		/// <summary>
		/// Extracts the gantt data from the chart data and checks that it holds time entries.
		/// </summary>
		protected override void ValidateDataForChart()
		{
			// The data is cleared first so a chart that is not Gantt data ends up invalid rather
			// than keeping earlier data.
			this.GanttData = null;
			GanttDataAdapter gdAdapter = ChartData as GanttDataAdapter;

			if ( null == gdAdapter )
			{
				ChartDataFilter filteredData = ChartData as ChartDataFilter;
				// Filtered data wraps the adapter, so the raw data beneath it is checked as well.
				if ( null != filteredData )
					gdAdapter = filteredData.GetRawData( ) as GanttDataAdapter;
			}

			if ( null != gdAdapter )
				this.GanttData = gdAdapter.GanttData;

			this.dataIsValid = null != this.GanttData && this.GanttData.Series.HasTimeEntries;
		}

		private void InitializeGanttDataForCompositeChart( )
		{
			// In a composite chart the data is a plain series collection. Only its GanttSeries
			// members are gathered here, and any other series kinds are skipped.
			SeriesCollection seriesColl = this.data as SeriesCollection;
			if ( null == seriesColl )
				return;
			GanttDataSource ganttData = new GanttDataSource( );
			foreach( object item in seriesColl )
			{
				ISeries series = item as ISeries;
				if ( series is GanttSeries )
					ganttData.Series.Add( (GanttSeries)series );
			}

			this.GanttData = ganttData;
		}

		/// <summary>
		/// Fills the chart layer data into the specified scene graph.
		/// </summary>
		/// <param name="scene">Destination to add primitives to.</param>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);
			

			#region Initialize data if composite chart

			// We should initialize the ganttData member in the FillSceneGraph
			// if the chart type is composite.
			//
			if ( ChartType.Composite == this.ChartCore.ChartType )
				this.InitializeGanttDataForCompositeChart( );

			#endregion // Initialize data if composite chart

			ArrayList boxAL = new ArrayList();
			ArrayList timeEntryAL = new ArrayList();
						
			GanttChartAppearance ap = this.GanttAppearance;
			
			IAdvanceAxis x = (IAdvanceAxis)Grid["X"];
			IAdvanceAxis y = (IAdvanceAxis)Grid["Y"];

			if (x == null || y == null)
			{
				return;
			}
			
			// One axis unit of screen height per row: the Y map range divided by the visible
			// window range, truncated to whole pixels. For example, a 300 pixel map range over a
			// window of 12 gives bars 25 pixels thick.
			int gantt_bar_thickness = (int)(Math.Abs(y.MapRange) / (double)y.WindowRange);
			// Row positions start half a unit in so each bar is centred on its slot rather than on
			// the slot's edge.
			double sy = 0+.5;
			
			int column_entry = 0;

			GanttDataSource ganttData = this.GanttData;

			if ( null == ganttData || 0 == ganttData.Series.Count )
				return;
			
			for(int i=0;i<ganttData.Series.Count;i++)
			{
				sy += ap.ItemSpacing/2;
				for (int j=0;j<ganttData.Series[i].Items.Count;j++)
				{
					int y1 = (int)(y.Map(sy) - gantt_bar_thickness/2);
					
					for(int time_entry = 0; time_entry < ganttData.Series[i].Items[j].Times.Count; time_entry++)
					{
						GanttTimeEntry te = ganttData.Series[i].Items[j].Times[time_entry];

						// Start and end are clamped to the X map range, so entries that fall
						// partly outside the window are cut at the edge. An entry lying wholly
						// outside gets zero width.
						int x1 = (int)Math.Min(x.MapMaximum, Math.Max(x.MapMinimum, x.Map(te.Start)));
						int x2 = (int)Math.Min(x.MapMaximum, Math.Max(x.MapMinimum, x.Map(te.End)));
					
						int w = x2 - x1;
						
						Rectangle bar = new Rectangle(x1,y1,w, gantt_bar_thickness);

						Box box = new Box(bar);

						box.Row = i;
						box.Column = column_entry;
						box.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;

						box.Layer = this;
						box.Chart = ChartType.GanttChart;

						// make the box's color refer to the series
						//
						box.DataPoint = ganttData.Series[i].Items[j];
						box.Series = ganttData.Series[i];
						
						// We need to somehow be able to identify that time entry box in the Skinner events.
						// So save away the time entry index in the tags.
						//
						if ( null == box.Tags )
							box.Tags = new Hashtable( );
						// Hashtable.Add throws on a duplicate key. This is safe here only because
						// each box is new and its tags are filled once.
						box.Tags.Add( "TIME_ENTRY_INDEX", time_entry );
						// Also save away the percent complete value so we can use it in PrepareElementContext since in the skinner
						// events that value will be needed. Just like we save away the time entry index.
						//
						box.Tags.Add( "PERCENT_VALUE", te.PercentComplete );

						// Must run after the TIME_ENTRY_INDEX tag is set, because GetPE reads that
						// tag to pick the entry's own paint element.
						box.PE = GetPE( box, box.DataPoint, box.Series, false);
						
						box.Value = new DateTime[] { te.Start, te.End };

						// boxAL and timeEntryAL are filled in step, so index i in one always
						// matches index i in the other. The link and owner passes below depend on
						// that pairing.
						boxAL.Add( box );
						timeEntryAL.Add( te );
						scene.Add(box);

						// A PercentComplete of -1 or below means no percentage, so no completion
						// bars are drawn.
						if ( ap.ShowCompletePercentages && te.PercentComplete > -1 )
						{
							Rectangle emptyBox = new Rectangle( bar.X,
								bar.Y + (bar.Height / 4), bar.Width, bar.Height / 2 );
							// The filled part is the percentage of the inner bar's width. For
							// example, a width of 200 at 35 percent gives 70 pixels filled and 130
							// left empty.
							Rectangle completeBox = new Rectangle( emptyBox.X, emptyBox.Y,
								(int)(emptyBox.Width * (te.PercentComplete * .01)), emptyBox.Height );
							Rectangle completeBox1 = new Rectangle( completeBox.Right + 0,
								emptyBox.Y, emptyBox.Width - completeBox.Width, emptyBox.Height );

							// Box for % complete entry
							Box percentBox = new Box(completeBox);
							percentBox.PE = ap.CompletePercentagesPE;

							// Box for % to complete entry
							Box emptyBox1 = new Box( completeBox1 );
							emptyBox1.PE = ap.EmptyPercentagesPE;

							scene.Add( percentBox );
							scene.Add( emptyBox1 );
						}
					}// time entry loop

					column_entry++;
					sy++;
					// Item spacing goes only between items, never after the last one. The half
					// spacing added before and after the series pads its two ends instead.
					if (j < ganttData.Series[i].Items.Count-1)
						sy += ap.ItemSpacing;
				}// row loop
				
				sy += ap.ItemSpacing/2;
				// Add space between series
				sy += ap.SeriesSpacing; 
			}// bar series loop

			// Show Links
			if (ap.ShowLinks)
			{
				for(int i=0; i < timeEntryAL.Count; i++)
				{
					GanttTimeEntry te = (GanttTimeEntry)timeEntryAL[i] as GanttTimeEntry;
					// A negative LinkToID means the entry links to nothing.
					if (te != null && te.LinkToID >= 0)
					{
						Box b1 = (Box)boxAL[i];

						ArrayList toLinkPointAL = new ArrayList();
						// Every entry whose ID matches gets its own line, so duplicate IDs produce
						// several links from one bar.
						for(int j=0; j < timeEntryAL.Count; j++)
						{
							GanttTimeEntry toLinkTE = (GanttTimeEntry)timeEntryAL[j] as GanttTimeEntry;
							if (toLinkTE != null && toLinkTE.ID == te.LinkToID)
							{
								Box b = (Box)boxAL[j];

								if (b != null)
								{

									toLinkPointAL.Add(new Point(b.rect.X, b.rect.Y + b.rect.Height/2));

								}
							}
						}
						foreach(Point linkToPt in toLinkPointAL)
						{
							DataPoint p1 = new DataPoint(new Point(b1.rect.Right, b1.rect.Y + b1.rect.Height/2 ));
							
							int xDelta = linkToPt.X - p1.point.X;
							int yDelta = linkToPt.Y - p1.point.Y;

							// The link runs as an elbow. It leaves the source bar's right middle,
							// turns vertically halfway across, then enters the target bar's left
							// middle.
							DataPoint p2 = new DataPoint(p1.point.X + xDelta/2, p1.point.Y);
							DataPoint p3 = new DataPoint(p2.point.X, p2.point.Y + yDelta);
							DataPoint p4 = new DataPoint(linkToPt);

							DataPoint[] points = new DataPoint[] {p1,p2,p3,p4};

							Polyline pl = new Polyline(points, ap.LinkLineStyle);
							pl.PE.Fill = ap.LinkLineColor;
							pl.PE.StrokeWidth = ap.LinkLineWidth;

							scene.Add(pl);
						}
					}
				}
			}

			#region ShowOwner

			if (ap.ShowOwners)
			{
				// Text clipping is switched on only for the owner labels and switched off again
				// after them. The two context primitives must wrap the labels in this order.
				Infragistics.UltraChart.Core.Primitives.GraphicsContext textClipGC = new Infragistics.UltraChart.Core.Primitives.GraphicsContext();
				textClipGC.ClipText = true;
				scene.Add(textClipGC);

				for(int i=0; i < timeEntryAL.Count; i++)
				{
					GanttTimeEntry te = timeEntryAL[i] as GanttTimeEntry;
				
					// This reads te without a null check, whereas the link pass above does check
					// it.
					if (te.Owner != null && te.Owner.Length > 0 )
					{
						Rectangle bounds = ((Box)boxAL[i]).rect;

						// Need to non-zero width when for a box so they don't overlap the previous box.
						//
						if ( bounds.Width > 0 )
						{
							Point center = new Point(bounds.X + bounds.Width/2, bounds.Y + bounds.Height/2);

							Text text;
							// When clipping, wrapping or best-fit sizing is set, the label is laid
							// out in the whole bar rectangle. Otherwise it is anchored at a point
							// chosen by the alignment.
							if (ap.OwnersLabelStyle.ClipText || ap.OwnersLabelStyle.WrapText || ap.OwnersLabelStyle.FontSizeBestFit)
							{
								text = new Text(bounds, te.Owner, ap.OwnersLabelStyle);
							}
							else if (ap.OwnersLabelStyle.Orientation == TextOrientation.Horizontal)
							{
								switch (ap.OwnersLabelStyle.HorizontalAlign)
								{
									case StringAlignment.Near:
										text = new Text(new Point(bounds.Left, center.Y), te.Owner, ap.OwnersLabelStyle);
										break;
									case StringAlignment.Center:
										text = new Text(center, te.Owner, ap.OwnersLabelStyle);
										break;
									case StringAlignment.Far:
										text = new Text(new Point(bounds.Right, center.Y), te.Owner, ap.OwnersLabelStyle);
										break;
									default:
										text = new Text(center, te.Owner, ap.OwnersLabelStyle);
										break;
								}
							}
							else
							{
								text = new Text(center, te.Owner, ap.OwnersLabelStyle);

							}

							scene.Add(text);
						}
					}
				}
				Infragistics.UltraChart.Core.Primitives.GraphicsContext nonTextClipGC = new Infragistics.UltraChart.Core.Primitives.GraphicsContext();
				nonTextClipGC.ClipText = false;
				scene.Add(nonTextClipGC);
			}
			#endregion // ShowOwner
		}

		/// <summary>
		/// Gets the gantt data to plot.
		/// </summary>
		public GanttDataSource GanttData
		{
			get
			{
				return this._ganttData;
			}
			set
			{
				this._ganttData = value;
			}
		}

		// We need this for being able to specify paint elements
		// for individual data points from the data source.
		//
		/// <summary>
		/// Returns the paint element to use for the specified primitive.
		/// </summary>
		/// <param name="prim"><see cref="Primitive"/> that we need paint element for.</param>
		/// <param name="point"><see cref="DataPoint"/> for the primitive.</param>
		/// <param name="series"><see cref="Series"/> for the primitive.</param>
		/// <param name="swapRowsAndColumns">True if the axis were swapped.</param>
		/// <returns>Returns the PaintElement to use for the specified primitive.</returns>
		public override PaintElement GetPE( Primitive prim, IDataPoint point, ISeries series, bool swapRowsAndColumns )
		{
			// We need to somehow be able to identify that time entry box in the Skinner events.
			// So save away the time entry index in the tags when building the scene. We have them
			// over in the FillSceneGraph method.
			//
			// When we are passed a primitive for caps check, check to see if the primitive contains
			// a time entry index in the tag. If it does, then use that time entry's PE otherwise use
			// the series's one.
			//
			if ( null != prim && null != prim.Tags && prim.Tags.ContainsKey( "TIME_ENTRY_INDEX" ) 
				&& prim.Tags[ "TIME_ENTRY_INDEX" ] is int && prim.DataPoint is GanttItem )
			{
				GanttItem gi = (GanttItem)prim.DataPoint;
				int entryIndex = (int)prim.Tags[ "TIME_ENTRY_INDEX" ];

				// The stored index is checked against the current Times count before it is used.
				// If it is out of range, or the entry has no paint element set, the series paint
				// element is used instead.
				if ( null != gi.Times && gi.Times.Count > entryIndex 
					&& null != gi.Times[entryIndex].PE
					&& PaintElementType.None != gi.Times[entryIndex].PE.ElementType )
				{
					return gi.Times[entryIndex].PE;
				}
			}
			
			return base.GetPE( prim, point, series, swapRowsAndColumns );
		}

		/// <summary>
		/// Setups up the data filter.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called after the DataSource property is set.</p>
		/// </remarks>
		public override void SetupDataFilter()
		{
			base.SetupDataFilter();
		}

		/// <summary>
		/// Gets or sets the GanttDataSource object that contains filtered gantt chart data.
		/// </summary>
		private GanttDataSource _ganttData = null;
	}
	
}
