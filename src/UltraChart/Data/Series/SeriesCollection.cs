/*
 * Holds an ordered list of chart series and exposes it to the chart in three ways: as a list, as
 * row-and-column chart data, and as a source of grouped labels. Series enter mainly through Add.
 * Add gives a series the collection's chart component if it has none, gives an unnamed series a
 * unique key, and then calls UpdateAll; Remove and RemoveAt also call UpdateAll. In the data views
 * each series is a row and each of its points a column. The range queries scan every point and
 * read values only from the point types they recognise. A chart component or no-update flag set on
 * the collection is pushed down to each contained SeriesBase.
 */
using System;
namespace Infragistics.UltraChart.Data.Series
{
	using System.Collections;
	using System.Windows.Forms;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Styles;

	/// <summary>
	/// A collection of Series. Provides default implementations of IChartData for ease of implementing IChartData
	/// </summary>
    /// <UIElement>Series Collection</UIElement>
    [System.Runtime.InteropServices.ComVisible(true)]
	public class SeriesCollection : ChartAppearance, IChartCollection, IList, IChartData, IProvideGroupedLabels, ICloneable
	{
        /// <summary>
        /// Removes any event handlers related to the SeriesCollection or contained Series.
        /// </summary>
        internal void RemoveDataViewEventHandlers()
        {
            // Only SeriesBase items carry list-changed handlers here; series of other types are
            // skipped.
            foreach (ISeries iSeries in this)
            {
                SeriesBase seriesBase = iSeries as SeriesBase;
                if (seriesBase != null)
                {
                    seriesBase.ClearListChangedEventHandlers();
                }
            }
        }
		#region Constructors and Initialization

		/// <summary>
		/// Backing store for every list operation; the protected List property reads and replaces
		/// it.
		/// </summary>
		private ArrayList _List = new ArrayList();

		public SeriesCollection() : this( null )
		{
		}

		public SeriesCollection( IChartComponent chartComponent ) : base( chartComponent )
		{
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Creates a deep copy of this SeriesCollection
		/// </summary>
		/// <returns></returns>
		public SeriesCollection Clone()
		{
			// Built with no component; the source's component is copied in before the adds so that
			// Add hands it to cloned series that lack one.
			SeriesCollection _newCollection = new SeriesCollection();

			// The child series only exist after the loop, so the closing SetNoUpdate(false)
			// reaches every cloned series, while this opening call reaches none of them.
			_newCollection.SetNoUpdate( true );

			_newCollection.component = this.component;

			for ( int i = 0; i < Count; i ++ )
			{
				// Each series is cloned, so the copy holds new series objects; the chart component
				// reference is shared rather than copied.
				_newCollection.Add( this[i].Clone() as ISeries );
			}

			_newCollection.SetNoUpdate( false );

			return _newCollection;
		}

		public override string ToString()
		{
			// Three series give "{Count = 3}".
			return "{Count = " + Count.ToString() + "}";
		}

		public override void SetComponent( IChartComponent component )
		{
			base.SetComponent( component );

			// Unlike Add, which only fills in a missing component, this overwrites the component
			// on every SeriesBase already held.
			foreach ( ISeries series in this )
			{
				SeriesBase serBase = series as SeriesBase;

				if ( serBase != null )
					serBase.ChartComponent = component;
			}

		}

		#endregion Constructors and Initialization

		#region List specific

		public int Add( ISeries series )
		{
			if ( series == null )
				throw new ArgumentNullException("series");

			// The direct cast requires every added series to also implement
			// IProvideChartComponent.
			IProvideChartComponent provider = (IProvideChartComponent)series;

			if ( provider != null && provider.ChartComponent == null )
				provider.ChartComponent = this.component;

			// An empty or null key is replaced with "series" plus a counter that starts at the
			// current count plus one and rises until FromKey finds no clash. Example: with two
			// series keyed "series3" and "a", the counter tries "series3", finds it taken, and
			// assigns "series4".
			if (  series.Key == null || series.Key.Length == 0 )
			{
				int cnt = this.Count;

				string newName;
				do
				{
					cnt ++;

					newName = "series" + cnt.ToString();
				}
				while ( this.FromKey( newName ) != null );

				series.Key = newName;
			}

			// The item is appended first so the following UpdateAll sees it.
			int index = List.Add(series);
			this.UpdateAll(false, true);
			return index;
		}

		public void AddRange(ISeries[] items)
		{
			for(int x = 0; x < items.Length; x++)
			{
				// Each item goes through Add, so every item gets key assignment and its own
				// UpdateAll call.
				this.Add(items[x]);
			}
		}

		public ISeries[] ToArray()
		{
			return (ISeries[])this.List.ToArray(typeof(ISeries));
		}

		public int IndexOf(object obj)
		{
			return this.List.IndexOf(obj);
		}

		public ISeries this[ int index ]
		{
			get
			{
				// An index at or past Count yields null instead of throwing. A negative index
				// passes this check and reaches ArrayList, which throws
				// ArgumentOutOfRangeException.
				if ( Count > index )
				{
					return this.List[index] as ISeries;
				}
				return null;
			}
			set
			{
				// The setter writes straight to the list, so no component or key is assigned and
				// UpdateAll is not called.
				this.List[index] = value;
			}
		}

		public ISeries FromKey(string key)
		{
			foreach(ISeries s in this)
			{
				// The comparison is ordinal and case-sensitive. With duplicate keys the earliest
				// series wins, and null is returned when nothing matches.
				if ( s.Key == key )
					return s;
			}
			return null;
		}

		public void DataBind()
		{
			for ( int i = 0; i < Count; i ++ )
			{
				// Only DataBound series need to have DataBind called
				SeriesBase ser = this[i] as SeriesBase;

				// Series that are not SeriesBase are left untouched.
				if ( ser != null )
					ser.DataBind();
			}
		}

		protected ArrayList List
		{
			get
			{
				return _List;
			}
			set
			{
				_List = value;
			}
		}

		public void CopyTo( System.Array array, System.Int32 index )
		{
			List.CopyTo ( array, index );
		}

		public int Count
		{
			get
			{
				return List.Count;
			}
		}

		bool ICollection.IsSynchronized
		{
			get
			{
				return List.IsSynchronized;
			}
		}

		object ICollection.SyncRoot
		{
			get
			{
				return List.SyncRoot;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return List.GetEnumerator();
		}

		int IList.Add(object obj)
		{
			// A non-ISeries object becomes null here, so Add throws ArgumentNullException for it.
			return this.Add(obj as ISeries);
		}

		public void Clear()
		{
			List.Clear();
		}

		void IList.Insert(int index, object obj)
		{
			// The insert skips Add, so the inserted item gets no component or key and UpdateAll is
			// not called.
			List.Insert( index, obj );
		}

		bool IList.IsFixedSize
		{
			get
			{
				return List.IsFixedSize;
			}
		}

		bool IList.IsReadOnly
		{
			get
			{
				return List.IsReadOnly;
			}
		}

		public bool Contains( object obj )
		{
			return List.Contains( obj );
		}

		public void Remove( object obj )
		{
			List.Remove( obj );
			// UpdateAll runs even when the object was not in the list and ArrayList.Remove did
			// nothing.
			UpdateAll( false, true );
		}

		public void RemoveAt( System.Int32 index )
		{
			List.RemoveAt( index );
			UpdateAll( false, true );
		}

		object IList.this[ int index ]
		{
			get
			{
				return List[ index ];
			}
			set
			{
				List[index] = value;
			}
		}

		#endregion

		#region IChartData Members

		int IChartData.GetRowCount( )
		{
			return Count;
		}

		int IChartData.GetColumnCount( )
		{
			// The column count is the shortest series' point count, so every (row, column) pair
			// below it exists in every series. Example: series with 5, 3 and 4 points give 3
			// columns.
			if ( Count == 0 )
				return 0;

			int min = this[ 0 ].GetPoints( ).Count;

			for ( int i = 1; i < Count; i ++ )
			{
				min = System.Math.Min( min, this[ i ].GetPoints( ).Count );
			}

			return min;
		}

		double IChartData.GetDataMax( )
		{
			// The numeric branch of GetDataMaximum always returns a boxed double, so this unboxing
			// cast holds.
			return (double)GetDataMaximum( AxisDataType.Numeric );
		}

		double IChartData.GetDataMin( )
		{
			return (double)GetDataMinimum( AxisDataType.Numeric );
		}

		double IChartData.GetValue( int row, int column )
		{
			IDataPoint point = this[row].GetPoints()[column];

			// Only the two numeric point types yield a value; any other point type reads as 0.
			if ( point is NumericDataPoint )
				return ( (NumericDataPoint)point ).Value;

			if ( point is NumericTimeDataPoint )
				return ( (NumericTimeDataPoint)point ).NumericValue;

			return 0;
		}

		string IChartData.GetStringValue( int row, int column )
		{
			if ( Count > row )
			{
				// Out-of-range rows or columns return null here, whereas GetRowLabel and
				// GetColumnLabel return an empty string.
				IProvideDataPoints points = this[row].GetPoints();

				if ( points != null && points.Count > column )
				{
					return this[row].GetPoints()[column].Label;
				}
			}

			return null;
		}

		object IChartData.GetObjectValue( int row, int column )
		{
			if ( Count > row )
			{
				IProvideDataPoints points = this[row].GetPoints();

				if ( points != null && points.Count > column )
				{
					return this[row].GetPoints()[column];
				}
			}

			return null;
		}

		object IChartData.GetRowLabel( int row )
		{
			if ( Count > row )
				return this[row].Label;

			return "";
		}

		object IChartData.GetColumnLabel( int column )
		{
			if ( Count > 0 )
			{
				// Column labels come from the first series' points only.
				IProvideDataPoints points = this[0].GetPoints();

				if ( points != null && points.Count > column )
				{
					return this[0].GetPoints()[column].Label;
				}
			}

			return "";
		}

		void IChartData.SetRowLabelsColumn( int column )
		{
			// Row-label columns have no meaning for series data, so this setting and the three
			// members that follow all throw NotSupportedException.
			throw new NotSupportedException( "Attempted to SetRowLabelsColumn on a SeriesCollection.");
		}

		int IChartData.GetRowLabelsColumn( )
		{
			throw new NotSupportedException( "Attempted to GetRowLabelsColumn on a SeriesCollection.");
		}

		void IChartData.SetUseRowLabels( bool use )
		{
			throw new NotSupportedException( "Attempted to SetUseRowLabels on a SeriesCollection.");
		}

		bool IChartData.GetUseRowLabels( )
		{
			throw new NotSupportedException( "Attempted to GetUseRowLabels on a SeriesCollection.");
		}

		double IChartData.GetDataMaxColumn( int column )
		{
			// Only NumericDataPoint values and the largest of an XYZDataPoint's three values
			// count. If no series has a counted point in this column, double.MinValue is returned
			// as is, without the 0 fallback that GetDataMaximum uses.
			double _rv = double.MinValue;

			for ( int i = 0; i < Count; i ++ )
			{
				IProvideDataPoints points = this[i].GetPoints();

                if ( points[column] is NumericDataPoint )
					_rv = System.Math.Max( _rv, ( (NumericDataPoint)points[column] ).Value );

                else if (points[column] is XYZDataPoint)
                {
                    XYZDataPoint point = (XYZDataPoint)points[column];
                    _rv = System.Math.Max(System.Math.Max(System.Math.Max(point.ValueX, point.ValueY), point.ValueZ), _rv);
                }
			}

			return _rv;
		}

		double IChartData.GetDataMinColumn( int column )
		{
			// Mirrors GetDataMaxColumn. If nothing in the column is counted, double.MaxValue is
			// returned.
			double _rv = double.MaxValue;

			for ( int i = 0; i < Count; i ++ )
			{
				IProvideDataPoints points = this[i].GetPoints();

				if ( points[column] is NumericDataPoint )
					_rv = System.Math.Min( _rv, ( (NumericDataPoint)points[column] ).Value );

                else if (points[column] is XYZDataPoint)
                {
                    XYZDataPoint point = (XYZDataPoint)points[column];
                    _rv = System.Math.Min(System.Math.Min(System.Math.Min(point.ValueX, point.ValueY), point.ValueZ), _rv);
                }

			}

			return _rv;
		}

		double IChartData.GetDataMaxRow( int row )
		{
			double _rv = double.MinValue;

			// Only NumericDataPoint values in the row count; a row without them yields
			// double.MinValue.
			IProvideDataPoints points = this[row].GetPoints();

			for ( int i = 0; i < points.Count; i ++ )
			{
				if ( points[i] is NumericDataPoint )
					_rv = System.Math.Max( _rv, ( (NumericDataPoint)points[i] ).Value );
			}

			return _rv;
		}

		double IChartData.GetDataMinRow( int row )
		{
			double _rv = double.MaxValue;

			// Only NumericDataPoint values count; a row without them yields double.MaxValue.
			IProvideDataPoints points = this[row].GetPoints();

			for ( int i = 0; i < points.Count; i ++ )
			{
				if ( points[i] is NumericDataPoint )
					_rv = System.Math.Min( _rv, ( (NumericDataPoint)points[i] ).Value );
			}

			return _rv;
		}

		bool IChartData.IsColumnNumeric( int column )
		{
			// Each of these column-type queries returns true for any index, so every column
			// reports as numeric, date-time and string at once.
			return true;
		}

		bool IChartData.IsColumnDateTime( int column )
		{
			return true;
		}

		bool IChartData.IsColumnString( int column )
		{
			return true;
		}

		bool IChartData.IsColumnNumeric( int row, int column )
		{
			return true;
		}

		#endregion

		public override void SetNoUpdate(bool noUpdate)
		{
			// The flag is set on the collection first and then copied to each SeriesBase it
			// currently holds; series added later are not affected by this call.
			base.SetNoUpdate (noUpdate);

			for ( int i = 0; i < this.Count; i ++ )
			{
				SeriesBase seriesBase = this[i] as SeriesBase;

				if ( seriesBase != null )
					seriesBase.SetNoUpdate( noUpdate );
			}
		}

		#region IProvideGroupedLabels Members

		int IProvideGroupedLabels.ItemCountTotal
		{
			get 
			{ 
				int total = 0;
				// Sums the point counts of all series. Example: series with 4, 2 and 5 points give
				// 11.
				foreach ( ISeries ser in this )
					total += ser.GetPoints().Count;

				return total;
			}
		}

		int IProvideGroupedLabels.SeriesCountTotal
		{
			get 
			{ 
				return this.Count; 
			}
		}

		int IProvideGroupedLabels.GetItemCountSeries(int index)
		{
			return this[index].GetPoints().Count;
		}

		string IProvideGroupedLabels.GetItemLabel(int series, int item)
		{
			return this[series].GetPoints()[item].Label;
		}

		string IProvideGroupedLabels.GetSeriesLabel(int index)
		{
			return this[index].Label;
		}

		#endregion

		/// <summary>
		/// Returns the Maximum value for the specified axis type
		/// </summary>
		/// <param name="dataType">The type of data axis</param>
		/// <returns>If DateTime, returns a DateTime, otherwise a double</returns>
		public object GetDataMaximum( AxisDataType dataType )
		{
			switch( dataType )
			{
				case AxisDataType.DateTime:
				{
					// Starts at DateTime.MinValue, which is also what is returned when no Gantt or
					// time point exists. Gantt items contribute the End of each of their time
					// entries, and time points contribute their TimeValue.
					DateTime _rv = System.DateTime.MinValue;

					foreach ( ISeries ser in this )
					{
						IProvideDataPoints points = ser.GetPoints();

						for ( int i = 0; i < points.Count; i ++)
						{
							if ( points[i] is GanttItem )
							{
								GanttItem gantt = (GanttItem)points[i];

								foreach ( GanttTimeEntry entry in gantt.Times )
								{
									if ( _rv.CompareTo( entry.End ) <= 0 )
										_rv = entry.End;
								}
							}
							else if ( points[i] is NumericTimeDataPoint )
							{
								System.DateTime dt = ((NumericTimeDataPoint)points[i]).TimeValue;

								if ( _rv.CompareTo( dt ) <= 0 )
									_rv = dt;
							}
						}
					}
					
					return _rv;
				}
				case AxisDataType.Numeric:
				default:
				{
					// Each point is handled by the first branch whose type test matches, and other
					// point types are ignored. XY points offer both coordinates and XYZ points all
					// three. A BoxSet contributes the largest of Max, Min, Q1, Q2 and Q3.
					double _rv = double.MinValue;

					foreach ( ISeries ser in this )
					{
						IProvideDataPoints points = ser.GetPoints();

						for ( int i = 0; i < points.Count; i ++)
						{
							if ( points[i] is NumericDataPoint )
								_rv = System.Math.Max( ((NumericDataPoint)points[i]).Value, _rv );
							else if ( points[i] is XYDataPoint )
							{
								XYDataPoint dp = (XYDataPoint)points[i];

								_rv = System.Math.Max( System.Math.Max( dp.ValueX, dp.ValueY ), _rv );
							}
							else if ( points[i] is XYZDataPoint )
							{
								XYZDataPoint dp = (XYZDataPoint)points[i];

								_rv = System.Math.Max( System.Math.Max( System.Math.Max( dp.ValueX, dp.ValueY ), dp.ValueZ ), _rv );
							}
							else if ( points[i] is NumericTimeDataPoint )
							{
								NumericTimeDataPoint ndp = (NumericTimeDataPoint)points[i];

								_rv = System.Math.Max( ndp.NumericValue, _rv );
							}
                            else if ( points[i] is BoxSet ) // ChartType.BoxPlot
                            {
                                BoxSet ndp = (BoxSet)points[i];

                                _rv = System.Math.Max(_rv, System.Math.Max(ndp.Max, System.Math.Max(ndp.Min, System.Math.Max(ndp.Q1, System.Math.Max(ndp.Q2, ndp.Q3)))));
                            }
						}
					}
					
					// If no recognised point was seen the seed is still double.MinValue, and the
					// method returns 0 instead.
					if ( _rv == double.MinValue )
						return 0d;
					return _rv;
				}
			}
		}

		/// <summary>
		/// Returns the Minimum value for the specified axis type
		/// </summary>
		/// <param name="dataType">The type of data axis</param>
		/// <returns>If DateTime, returns a DateTime, otherwise a double</returns>
		public object GetDataMinimum( AxisDataType dataType )
		{
			switch( dataType )
			{
				case AxisDataType.DateTime:
				{
					// Gantt items contribute every entry Start. Time points count only when their
					// TimeValue is later than DateTime.MinValue, so unset times are ignored. When
					// nothing qualifies, DateTime.MaxValue is returned.
					DateTime _rv = System.DateTime.MaxValue;

					foreach ( ISeries ser in this )
					{
						IProvideDataPoints points = ser.GetPoints();

						for ( int i = 0; i < points.Count; i ++)
						{
							if ( points[i] is GanttItem )
							{
								GanttItem gantt = (GanttItem)points[i];

								foreach ( GanttTimeEntry entry in gantt.Times )
								{
									if ( _rv.CompareTo( entry.Start ) >= 0 )
										_rv = entry.Start;
								}
							}
							else if ( points[i] is NumericTimeDataPoint )
							{
								System.DateTime dt = ((NumericTimeDataPoint)points[i]).TimeValue;

								if ( _rv.CompareTo( dt ) > 0 && dt.CompareTo( DateTime.MinValue ) > 0 )
									_rv = dt;
							}
						}
					}
					
					return _rv;
				}
				case AxisDataType.Numeric:
				default:
				{
					// The seed is 0 when the chart is zero-aligned, so the result never exceeds 0,
					// and double.MaxValue otherwise. Example: values 5 and 8 give 0 when
					// zero-aligned and 5 when not.
					double _rv = GetMinimumAccortingToZeroAligned();

					foreach ( ISeries ser in this )
					{
						IProvideDataPoints points = ser.GetPoints();

						for ( int i = 0; i < points.Count; i ++)
						{
							if ( points[i] is NumericDataPoint )
								_rv = System.Math.Min( ((NumericDataPoint)points[i]).Value, _rv );
							else if ( points[i] is XYDataPoint )
							{
								XYDataPoint dp = (XYDataPoint)points[i];

								_rv = System.Math.Min( System.Math.Min( dp.ValueX, dp.ValueY ), _rv );
							}
							else if ( points[i] is XYZDataPoint )
							{
								XYZDataPoint dp = (XYZDataPoint)points[i];

								_rv = System.Math.Min( System.Math.Min( System.Math.Min( dp.ValueX, dp.ValueY ), dp.ValueZ ), _rv );
							}
							else if ( points[i] is NumericTimeDataPoint )
							{
								NumericTimeDataPoint ndp = (NumericTimeDataPoint)points[i];

								_rv = System.Math.Min( ndp.NumericValue, _rv );
							}
                            else if ( points[i] is BoxSet ) // ChartType.BoxPlot
                            {
                                BoxSet ndp = (BoxSet)points[i];

                                _rv = System.Math.Min( _rv, System.Math.Min(ndp.Max, System.Math.Min(ndp.Min, System.Math.Min(ndp.Q1, System.Math.Min(ndp.Q2, ndp.Q3)))));
                            }
						}
					}
					
					// An untouched double.MaxValue seed means no recognised points and no zero
					// alignment, and 0 is returned instead.
					if ( _rv == double.MaxValue )
						return 0d;
					return _rv;
				}
			}
		}

		private double GetMinimumAccortingToZeroAligned()
		{
			double _rv = 0.00d;

			// An empty collection seeds the minimum with 0.
			if ( this.List.Count == 0 )
				return _rv;

			// The ZeroAligned flag is read through the first series' component, not the
			// collection's own component.
			IProvideChartComponent provider = (IProvideChartComponent)this.List[0];

			bool zeroAligned = false;

			if ( provider.ChartComponent != null )
			{
				DataAppearance da = provider.ChartComponent.GetChartAppearance( Infragistics.UltraChart.Resources.Appearance.ChartAppearanceTypes.Data ) as DataAppearance;
				if ( da != null )
					zeroAligned = da.ZeroAligned;
			}

			// Without zero alignment the seed is double.MaxValue, so the data alone decides the
			// minimum.
			if ( !zeroAligned )
				_rv = double.MaxValue;

			return _rv;
		}

		/// <summary>
		/// Returns the minimum value of the XY and XYZ series in the specified dimension
		/// </summary>
		/// <param name="dimension"></param>
		/// <returns></returns>
		public object GetMinimum( Infragistics.UltraChart.Data.Series.DataDimension dimension )
		{
			switch (dimension)
			{
				case DataDimension.XValues:
					
					// The switch body is one scope, so _rv is declared here and then reassigned by
					// the Y and Z cases. XY and XYZ series supply X and Y values; other series are
					// ignored.
					double _rv = double.MaxValue;

					foreach(ISeries ser in this)
					{
                        if (ser is XYSeries)
						{
							XYSeries xys = (XYSeries)ser;

							foreach(XYDataPoint xyp in xys.Points)
							{
								_rv = System.Math.Min(_rv, xyp.ValueX);
							}
						}
						else if (ser is XYZSeries)
						{
							XYZSeries xyzs = (XYZSeries)ser;
	
							foreach(XYZDataPoint xyzp in xyzs.Points)
							{
								_rv = System.Math.Min(_rv, xyzp.ValueX);
							}
						}
					}
					// Returns a boxed double.MaxValue when no XY or XYZ series exists.
					return _rv;
				
				case DataDimension.YValues:

					 _rv = double.MaxValue;
					
					foreach(ISeries ser in this)
					{
                        if (ser is XYSeries)
						{
							XYSeries xys = (XYSeries)ser;

							foreach(XYDataPoint xyp in xys.Points)
							{
								_rv = System.Math.Min(_rv, xyp.ValueY);
							}
						}
						else if (ser is XYZSeries)
						{
							XYZSeries xyzs = (XYZSeries)ser;

							foreach(XYZDataPoint xyzp in xyzs.Points)
							{
								_rv = System.Math.Min(_rv, xyzp.ValueY);
							}
						}
					}
					return _rv;
							
				// Only XYZ series have Z values.
				case DataDimension.ZValues:
					_rv = double.MaxValue;

					foreach(ISeries ser in this)
					{
						if (ser is XYZSeries)
						{
							XYZSeries xyzs = (XYZSeries)ser;
	
							foreach(XYZDataPoint xyzp in xyzs.Points)
							{
								_rv = System.Math.Min(_rv, xyzp.ValueZ);
							}
						}
					}
					return _rv;

			}

			// Reached only for a dimension that matches none of the three cases.
			return null;
		}

		/// <summary>
		/// Returns the maximum value of the XY and XYZ series in the specified dimension
		/// </summary>
		/// <param name="dimension"></param>
		/// <returns></returns>
		public object GetMaximum( DataDimension dimension )
		{
			switch (dimension)
			{
				case DataDimension.XValues:
					
					// The XYZSeries type is tested before XYSeries here, the reverse of
					// GetMinimum. Without matching series a boxed double.MinValue is returned.
					double _rv = double.MinValue;

					foreach(ISeries ser in this)
					{
						if (ser is XYZSeries)
						{
							XYZSeries xyzs = (XYZSeries)ser;

							foreach(XYZDataPoint xyzp in xyzs.Points)
							{
								_rv = System.Math.Max(_rv, xyzp.ValueX);
							}
						}
                        else if (ser is XYSeries)
						{
							XYSeries xys = (XYSeries)ser;
	
							foreach(XYDataPoint xyp in xys.Points)
							{
								_rv = System.Math.Max(_rv, xyp.ValueX);
							}
						}
					}
					return _rv;
				
				case DataDimension.YValues:

					 _rv = double.MinValue;
					
					foreach(ISeries ser in this)
					{
						if (ser is XYZSeries)
						{
							XYZSeries xyzs = (XYZSeries)ser;

							foreach(XYZDataPoint xyzp in xyzs.Points)
							{
								_rv = System.Math.Max(_rv, xyzp.ValueY);
							}
						}
                        else if (ser is XYSeries)
						{
							XYSeries xys = (XYSeries)ser;

							foreach(XYDataPoint xyp in xys.Points)
							{
								_rv = System.Math.Max(_rv, xyp.ValueY);
							}
						}
					}
					return _rv;
							
				case DataDimension.ZValues:
					
					 _rv = double.MinValue;

					foreach(ISeries ser in this)
					{
						if (ser is XYZSeries)
						{
							XYZSeries xyzs = (XYZSeries)ser;
	
							foreach(XYZDataPoint xyzp in xyzs.Points)
							{
								_rv = System.Math.Max(_rv, xyzp.ValueZ);
							}
						}
					}
					return _rv;

			}

			return null;
		}

        /// <summary>
        /// Returns the Series that are not hidden in the SeriesCollection in the order from back to front.
        /// </summary>
        public virtual SeriesCollection GetVisibleSeries()
        {
            // The result has no chart component and holds the same series instances, in their
            // original order.
            SeriesCollection visibleSeries = new SeriesCollection();
            foreach (ISeries series in this)
            {
                SeriesBase seriesBase = series as SeriesBase;
                // Series that are not SeriesBase have no Visible flag and are always kept.
                if (null == seriesBase || seriesBase.Visible)
                    visibleSeries.Add(series);
            }

            return visibleSeries;
        }

	}
}
