/*
 * Holds an ordered list of ChartLayerAppearance layers in a private ArrayList and exposes it
 * through typed members and the non-generic IList, ICollection and IEnumerable interfaces. The
 * typed Add, Insert, Remove, RemoveAt, Clear and indexer setter call UpdateAll(false, true) after
 * changing the list. Add also gives a layer without a component this collection's component, and
 * gives a layer without a key a generated key not yet in use. GetDataMaximum and GetDataMinimum
 * scan every layer to find the numeric extent for an axis, summing values for stacked chart types.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
    /// <summary>
    /// This class represents a collection of <see cref="Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance">ChartLayerAppearance</see> objects.
    /// </summary>
	[ComVisible(true)]
	public class ChartLayerCollection : ChartAppearance, IChartCollection, IProvideChartComponent, IList, ICollection, IEnumerable, ICloneable
	{
		#region Constructors

		/// <summary>
		/// Backing store for every member; the typed and interface members below all read or change
		/// this list.
		/// </summary>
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

        /// <summary>
        /// This constructor takes no parameters, and calls the next constructor with null.
        /// </summary>
		public ChartLayerCollection() : this((IChartComponent)null)
		{
		}


		private ArrayList _List = new ArrayList();


        /// <summary>
        /// Initializes a new instance of the <b>ChartLayerCollection</b> class.
        /// </summary>
        /// <param name="chartComponent">The owning ChartComponent object.</param>
		public ChartLayerCollection(IChartComponent chartComponent) : base(chartComponent)
        {

		}
		#endregion // Constructors


		#region ChartComponent
		/// <summary>
		/// Updates the component of this collection first, then passes the same component down to
		/// each layer so that all layers share it.
		/// </summary>
		public override void SetComponent( IChartComponent chartComponent)
		{
			base.SetComponent( chartComponent );

			foreach (ChartLayerAppearance p in	this )
			{
				p.SetComponent( chartComponent );
			}
		}

		#endregion // ChartComponent


		#region Indexing
        public ChartLayerAppearance this[ int index ]
		{
			get
			{
				return List[index] as ChartLayerAppearance;
			}
			set
			{
				List[index] = value;
				UpdateAll(false,true);
			}
		}
		#endregion // Indexing


		#region Add
        /// <summary>
        /// Layers that already have a component keep it. Returns the index from ArrayList.Add,
        /// which is the position at the end of the list.
        /// </summary>
        public int Add(ChartLayerAppearance layer)
		{
			// If the layer doesn't have a chart component specified
			// then use the one that owns this collection instance
			if ( layer.component == null )
				layer.SetComponent(this.component);

			// A null or empty key is replaced by "chartLayer" plus a number, starting one above
			// Count and moving up until FromKey finds no match; with two layers and "chartLayer3"
			// taken, the loop tries "chartLayer3" and then settles on "chartLayer4".
			if (layer.Key == null || layer.Key.Length == 0)
			{
				int count = this.Count;
				string key;
				do
				{
					count++;
					key = "chartLayer" + count.ToString();
				}
				while (this.FromKey(key) != null);
				layer.Key = key;
			}

			int addedAt = List.Add(layer);

			UpdateAll(false,true);

			return addedAt;
		}
		#endregion // Add

		#region FromKey
		/// <summary>
		/// Searches in list order and returns the first layer whose key is equal by ordinal string
		/// comparison, or null when no layer matches.
		/// </summary>
		public ChartLayerAppearance FromKey(string key)
		{
			foreach (ChartLayerAppearance layer in this)
				if (layer.Key == key)
					return layer;

			return null;
		}
		#endregion //FromKey

		#region Clone
		/// <summary>
		/// Builds a collection with no component and adds each layer's own Clone in the same order.
		/// Because this goes through Add, a cloned layer whose key is set keeps that key.
		/// </summary>
		public ChartLayerCollection Clone()
		{
			ChartLayerCollection collection = new ChartLayerCollection();
			for (int i = 0; i < Count; i++)
				collection.Add(this[i].Clone());

			return collection;
		}
		object ICloneable.Clone()
		{
			return Clone();
		}
		#endregion // Clone

		#region CopyTo
		public void CopyTo(Array array, int index)
		{
			List.CopyTo(array, index);
		}
		#endregion // CopyTo

		#region Count
		public int Count
		{
			get
			{
				return List.Count;
			}
		}
		#endregion // Count

		#region ICollection Members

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

		#endregion // ICollection Members

		#region Enumerator
		IEnumerator IEnumerable.GetEnumerator()
		{
			return List.GetEnumerator();
		}
		#endregion // Enumerator

		#region IList Members

		/// <summary>
		/// An item of another type becomes null through the as cast, and Add then fails when it
		/// reads that layer's component.
		/// </summary>
		int IList.Add(object item)
		{
			return Add(item as ChartLayerAppearance);
		}

		public void Clear()
		{
			List.Clear();
			UpdateAll(false, true);
		}

		public bool Contains(ChartLayerAppearance layer)
		{
			return List.Contains(layer);
		}

		bool IList.Contains(object item)
		{
			return Contains(item as ChartLayerAppearance);
		}

		public int IndexOf(ChartLayerAppearance layer)
		{
			return List.IndexOf(layer);
		}

		int IList.IndexOf(object item)
		{
			return IndexOf(item as ChartLayerAppearance);
		}

		public void Insert(int index, ChartLayerAppearance layer)
		{
			List.Insert(index, layer);
			UpdateAll(false, true);
		}

		void IList.Insert(int index, object value)
		{
			Insert(index, value as ChartLayerAppearance);
		}

		public void Remove(ChartLayerAppearance layer)
		{
			List.Remove(layer);
			UpdateAll(false, true);
		}

		void IList.Remove(object item)
		{
			Remove(item as ChartLayerAppearance);
		}

		public void RemoveAt(int index)
		{
			List.RemoveAt(index);
			UpdateAll(false, true);
		}

		/// <summary>
		/// Unlike the typed indexer, this setter writes the list directly, so it does not call
		/// UpdateAll.
		/// </summary>
		object IList.this[int index]
		{
			get
			{
				return List[index];
			}
			set
			{
				List[index] = value;
			}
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

		#endregion // IList Members

		#region ToArray

		/// <summary>
		/// Returns a new typed array copy, so changing the array does not change the collection.
		/// </summary>
		public ChartLayerAppearance[] ToArray()
		{
			return (ChartLayerAppearance[])List.ToArray(typeof(ChartLayerAppearance));
		}

		#endregion //ToArray

		#region AddRange

		public void AddRange(ChartLayerAppearance[] layers)
		{
			foreach (ChartLayerAppearance layer in layers)
				Add(layer);
		}

		#endregion //AddRange

		#region GetDataMaximum
		/// <summary>
		/// For Numeric returns a boxed double, and for any other data type returns null. With no
		/// layers the result stays at double.MinValue.
		/// </summary>
		internal object GetDataMaximum(AxisDataType dataType)
		{
			switch (dataType)
			{
				case AxisDataType.Numeric:
				{
					double max = double.MinValue;
					foreach (ChartLayerAppearance layer in this)
					{
						SeriesCollection series;
						// When rows and columns are swapped, the extent is taken from the series
						// that SeriesSwap.Swap returns rather than from the layer's own series.
						if (layer.SwapRowsAndColumns == true)
							series = SeriesSwap.Swap(layer.Series);
						else
							series = layer.Series;

						if (Array.IndexOf(StackedChartTypesByPoint, layer.ChartType) != -1)	// These will be stacked chart types
						{
							// Holds the stacked total for each point index across all series.
							// Series A [1, 2] and series B [3] give totals [4, 2], so this layer
							// contributes 4. Negative values are added in as well.
							ArrayList values = new ArrayList();
							for (int j = 0; j < series.Count; j++)
							{
								if (series[j] is NumericSeries)
								{
									NumericSeries numericSeries = (NumericSeries)series[j];
									for (int i = 0; i < numericSeries.Points.Count; i++)
									{
										// The first series that reaches index i creates its slot
										// at 0.0, so a longer series adds new slots instead of
										// going past the end of the list.
										if (values.Count == i)
											values.Add(0.0);
										values[i] = ((double)values[i]) + numericSeries.Points[i].Value;
									}									
								}
								else if (series[j] is NumericTimeSeries)
								{
									NumericTimeSeries numericSeries = (NumericTimeSeries)series[j];
									for (int i = 0; i < numericSeries.Points.Count; i++)
									{
										if (values.Count == i)
											values.Add(0.0);
										values[i] = ((double)values[i]) + numericSeries.Points[i].NumericValue;
									}									
								}
							}
							foreach(double total in values)
								max = Math.Max(max, total);
						}
						else if (Array.IndexOf(StackedChartTypesBySeries, layer.ChartType) != -1)	// This will be a stacked chart along the x axis
						{
							// Go through each series, and collect the postive values.  Add all those up, and compare it to the previous maximum
							// The difference between between this and above, is that here we go through each series to get a total
							for (int j = 0; j < series.Count; j++)
							{
								// Each series is taken as one stack and only its positive values
								// are summed: [2, -1, 3] gives 5. Only NumericSeries add points
								// here, and because each total starts at 0, any layer with at
								// least one series brings the maximum up to at least 0.
								double total = 0;
									ISeries ii = series[j];
									if (ii is NumericSeries)
									{
										NumericSeries numericSeries = (NumericSeries)ii;

										foreach( NumericDataPoint i in numericSeries.Points )
										{
											if (i.Value > 0)
												total += i.Value;
										}
									}
									max = Math.Max(max, total);
							}
						}
						else // Normal chart types
						{
							// Other chart types use the series collection's own maximum, and that
							// value is used only if it comes back as a double.
							object obj = series.GetDataMaximum(AxisDataType.Numeric);
							if (obj is double)
								max = Math.Max(max, (double)obj);
						}
					}

					return max;
				}
                
				default:
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Chart types whose values are stacked point by point across series. GetDataMaximum and
		/// GetDataMinimum both look a layer's type up in this table and in the one below it.
		/// </summary>
		private static readonly ChartType[] StackedChartTypesByPoint = new ChartType[]
				{
					ChartType.StackAreaChart,
					ChartType.StackLineChart,
					ChartType.StackSplineAreaChart,
					ChartType.StackSplineChart
				};

		/// <summary>
		/// Chart types where each series forms one stack. Positive values are summed for the
		/// maximum and negative values for the minimum.
		/// </summary>
		private static readonly ChartType[] StackedChartTypesBySeries = new ChartType[]
				{
					ChartType.Stack3DBarChart,
					ChartType.Stack3DColumnChart,
					ChartType.StackBarChart,
					ChartType.StackColumnChart
				};
		#endregion //GetDataMaximum

		#region GetDataMinimum
		/// <summary>
		/// Works like GetDataMaximum but starts from double.MaxValue, which is also returned when
		/// there are no layers, and keeps the smallest candidate.
		/// </summary>
		internal object GetDataMinimum(AxisDataType dataType)
		{
			switch (dataType)
			{
				case AxisDataType.Numeric:
				{
					double min = double.MaxValue;
					foreach (ChartLayerAppearance layer in this)
					{
						SeriesCollection series;
						if (layer.SwapRowsAndColumns == true)
							series = SeriesSwap.Swap(layer.Series);
						else
							series = layer.Series;

						if (Array.IndexOf(StackedChartTypesByPoint, layer.ChartType) != -1)	// These will be stacked chart types
						{
							// Per-index totals here include positive values too, so series A [-1,
							// 2] and series B [-3] give totals [-4, 2], and this layer contributes
							// -4.
							ArrayList values = new ArrayList();
							for (int j = 0; j < series.Count; j++)
							{
                                if (series[j] is NumericSeries)
								{
									NumericSeries numericSeries = (NumericSeries)series[j];
									for (int i = 0; i < numericSeries.Points.Count; i++)
									{
										if (values.Count == i)
											values.Add(0.0);
										values[i] = ((double)values[i]) + numericSeries.Points[i].Value;
									}									
								}
								else if (series[j] is NumericTimeSeries)
								{
									NumericTimeSeries numericSeries = (NumericTimeSeries)series[j];
									for (int i = 0; i < numericSeries.Points.Count; i++)
									{
										if (values.Count == i)
											values.Add(0.0);
										values[i] = ((double)values[i]) + numericSeries.Points[i].NumericValue;
									}									
								}
							}
							foreach(double total in values)
								min = Math.Min(min, total);
						}
						else if (Array.IndexOf(StackedChartTypesBySeries, layer.ChartType) != -1)	// This will be a stacked chart along the x axis
						{
							// Go through each series, and collect the negative values.  Add all those up, and compare it to the previous minimum
							// The difference between between this and above, is that here we go through each series to get a total
							for (int j = 0; j < series.Count; j++)
							{
								// Only negative values of each NumericSeries are summed, so [2,
								// -1, -3] gives -4. A total that starts at 0 keeps the minimum at
								// or below 0.
								double total = 0;
									ISeries ii = series[j];
									if (ii is NumericSeries)
									{
										NumericSeries numericSeries = (NumericSeries)ii;

										foreach( NumericDataPoint i in numericSeries.Points )
										{
											if (i.Value < 0)
												total += i.Value;
										}
									}
									min = Math.Min(min, total);
							}
						}
						else // Normal chart types
						{
							// As in the maximum, a non-double result from the series collection is
							// ignored.
							object obj = series.GetDataMinimum(AxisDataType.Numeric);
							if (obj is double)
								min = Math.Min(min, (double)obj);
						}
					}

					return min;
				}
                
				default:
				{
					return null;
				}
			}
		}

		#endregion //GetDataMinimum

	}

}
