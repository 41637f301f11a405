using System;
using System.ComponentModel;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Data;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.UltraChart.Core;	
using Infragistics.UltraChart.Core.Layers;	
using Infragistics.UltraChart.Core.Primitives;	
using Infragistics.UltraChart.Data;	
using Infragistics.UltraChart.Shared.Events;	
using Infragistics.UltraChart.Shared.Styles;	
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;	
using Infragistics.UltraChart.Resources.Editor;
namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Serves as the base class for all concrete series classes.
	/// </summary>
	[Editor("Infragistics.UltraChart.Resources.Editor.DataPointCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	[TypeConverter(typeof(Infragistics.UltraChart.Resources.Editor.ChartCollectionObjectConverter))]
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class SeriesBase : ISeries, ICloneable, IProvideChartComponent
	{
		private IChartComponent _ChartComponent;

		/// <summary>
		/// The key the data from this series should be mapped to in a data source.
		/// </summary>
		string _Key = "";

		/// <summary>
		/// A text key used for databinding this particular series.
		/// </summary>
		[LocalizedDescription("SR_20053_31")]
		[NotifyParentProperty(true)]
		[Win.UltraWinChart.PersistenceMode(Win.UltraWinChart.PersistenceMode.Attribute)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual string Key
		{
			get
			{
				return _Key;
			}

			set
			{
				_Key = value;
			}
		}

		/// <summary>
		/// Returns a clone of this instance and all child objects.
		/// </summary>
		protected abstract ISeries OnClone();


		/// <summary>
		/// Called when the DataBind() method is invoked.
		/// </summary>
		public abstract IProvideDataPoints ProvidePoints();

		/// <summary>
		/// Called by UltraWinChart when the Initialize method is invoked.
		/// </summary>
		protected abstract SeriesDataAppearance GetDataAppearance();


		#region ctor

		/// <summary>
		/// Initializes a new instances of the <see cref="SeriesBase"/> class.
		/// </summary>
		protected SeriesBase() : this(null)
		{
		}


		/// <summary>
		/// Initializes a new instances of the <see cref="SeriesBase"/> class.
		/// </summary>
		protected SeriesBase(IChartComponent chartComponent)
		{
			_ChartComponent = chartComponent;
			// Each series gets its own palette tied to the same component. SetPEs can replace it
			// later.
			_Palette = new PaintElementCollection(chartComponent);
		}


		/// <summary>
		/// Called by derived classes to update the pes with a different collection.
		/// </summary>
		protected void SetPEs(PaintElementCollection pes)
		{
			_Palette = pes;
			_Palette.Component = ChartComponent;
		}

		#endregion // ctor

		#region ChartComponent

		/// <summary>
		/// Gets/sets the <see cref="IChartComponent"/> that this object is associated with.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IChartComponent ChartComponent
		{
			get
			{
				return _ChartComponent;
			}

			set
			{
				_ChartComponent = value;
				// A palette that already has a component keeps it. Only an unset one picks up this
				// component.
				if (this.PEs.Component == null)
					this.PEs.Component = value;

                // The component is pushed down to the points collection, so it has to be created
                // by the time this setter runs.
                IProvideChartComponent pcc = this.ProvidePoints() as IProvideChartComponent;
                if (pcc != null)
				pcc.ChartComponent = this.ChartComponent;
			}
		}

		#endregion // ChartComponent
		#region Appearance Properties

		PaintElementCollection _Palette;

		/// <summary>
		/// A collection of <see cref="PaintElement"/> instances that are used to determine the appearance of data bars.
		/// </summary>
		[Win.UltraWinChart.PersistenceMode(Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_20053_32")]
		[Editor("Infragistics.UltraChart.Resources.Editor.PaintElementCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual PaintElementCollection PEs
		{
			get
			{
				return _Palette;
			}
		}

		#endregion // Appearance Properties

		/// <summary>
		/// Returns a simple string representation of the instance.
		/// </summary>
		public override string ToString()
		{
			// Key defaults to "", so a series with no key shows as an empty string.
			return this.Key;
		}

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return this.OnClone();
		}

		#endregion // ICloneable Members

		/// <summary>
		/// Text string that is displayed above the series when it is displayed (in the legend, axis labels, data point labels, etc ...)
		/// </summary>
		string _Label = "";

		/// <summary>
		/// Text string that is displayed above the series when it is displayed (in the legend, axis labels, data point labels, etc ...)
		/// </summary>
		[Win.UltraWinChart.PersistenceMode(Win.UltraWinChart.PersistenceMode.Attribute)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_20053_33")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Localizable(true)]
		public virtual string Label
		{
			get
			{
				return _Label;
			}

			set
			{
				_Label = value;
			}
		}



		#region ISeries Members
		/// <summary>
		/// The points of the series.
		/// </summary>
		public IProvideDataPoints GetPoints()
		{
			return this.ProvidePoints();
		}

		IProvideDataPoints ISeries.GetPoints()
		{
			return this.ProvidePoints();
		}

		protected virtual void InitializeData()
		{
			IProvideDataPoints points = ProvidePoints();

			DataPointCollection coll = points as DataPointCollection;
			if (coll != null)
			{
				// The bound count is reread on each pass, and i is stepped back after a removal so
				// the item that shifts into slot i is not skipped.
				for (int i = 0; i < points.Count; i++)
				{
					DataPointBase p = points[i] as DataPointBase;

					if (p != null && p.DataBound)
					{
						coll.Remove(p);

						i--;
					}
				}
			}
		}

		/// <summary>
		/// Removes the old bound points, then detaches all earlier view handlers before attaching
		/// one, so repeated DataBind calls leave a single handler on the view.
		/// </summary>
		public virtual void DataBind()
		{
			this.InitializeData();

			this.ClearListChangedEventHandlers();

			this.ListChanged += new ListChangedEventHandler(this.BindingListChanged);

		}

		/// <summary>
		/// Only a DataTable source gives change notification, through its DefaultView. Other
		/// sources give null, and no handlers attach.
		/// </summary>
		DataView GetSourceDataView()
		{
			object ds = this.GetDataAppearance().DataSource;
			if (ds is DataTable)
			{
				DataTable table = (DataTable)ds;
				return table.DefaultView;
			}
			return null;
		}

		ArrayList ListChangedDelegates = new ArrayList();
		/// <summary>
		/// Handlers are recorded so they can be detached later. If the source changes between
		/// subscribing and clearing, the old view keeps its handlers.
		/// </summary>
		event ListChangedEventHandler ListChanged
		{
			add
			{
				DataView view = this.GetSourceDataView();
				if (view != null)
				{
					view.ListChanged += value;
					this.ListChangedDelegates.Add(value);
				}
			}
			remove
			{
				DataView view = this.GetSourceDataView();
				if (view != null)
				{
					view.ListChanged -= value;
					this.ListChangedDelegates.Remove(value);
				}
			}
		}

		internal void ClearListChangedEventHandlers()
		{
			DataView view = this.GetSourceDataView();
			if (view != null)
			{
				// Handlers are taken off the current DefaultView, which is the same instance that
				// DataTable.DefaultView returns each time.
				foreach (ListChangedEventHandler eh in ListChangedDelegates)
				{
					view.ListChanged -= eh;
				}
			}
			this.ListChangedDelegates.Clear();
		}

		void BindingListChanged(object sender, ListChangedEventArgs e)
		{
			// Any row change in the bound table redraws the layer cache. Without a component, the
			// change is ignored.
			if (this.ChartComponent != null)
				this.ChartComponent.Invalidate(CacheLevel.LayerLevelCache);
		}


		#endregion // ISeries Members

		/// <summary>
		/// Allows the lazy loading of data.
		/// </summary>
		public virtual void SetNoUpdate(bool noUpdate)
		{
			DataPointCollection collection = this.ProvidePoints() as DataPointCollection;
            if (collection != null)
				collection.SetNoUpdate(noUpdate);
		}

		#region Visible
		bool _Visible = true;

		/// <summary>
		/// Returns/sets the visibility of the series
		/// </summary>
		[LocalizedDescription("SR_20063_01")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Win.UltraWinChart.PersistenceMode(Win.UltraWinChart.PersistenceMode.Attribute)]
		public virtual bool Visible
		{
			get
			{
				return _Visible;
			}

			set
			{
				_Visible = value;

				
				// Changing visibility redraws straight away, even when the value is unchanged.
				this.Invalidate();
			}
		}

		protected virtual void Invalidate()
		{
			if (this.ChartComponent != null)
				this.ChartComponent.Invalidate(CacheLevel.LayerLevelCache);
		}
		#endregion // Visible

		
	}
}
