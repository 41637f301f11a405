using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.UltraChart.Core;	
using Infragistics.UltraChart.Core.Layers;	
using Infragistics.UltraChart.Core.Primitives;	
using Infragistics.UltraChart.Data.Series;	
using Infragistics.UltraChart.Shared.Events;	
using Infragistics.UltraChart.Shared.Styles;	
using Infragistics.UltraChart.Data;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Provides the ability to give an override appearance to the a specific element of a given data point.
	/// </summary>
	[TypeConverter(typeof(Infragistics.UltraChart.Resources.Editor.ChartCollectionObjectConverter))]
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class DataPointBase : IDataPoint, ICloneable
	{
		private IChartComponent _ChartComponent;

		/// <summary>
		/// Initializes a new instance of the <see cref="DataPointBase"/> class.
		/// </summary>
		protected DataPointBase() : this("", false)
		{
		}

		/// <summary>
		/// Called when a clone is requested.
		/// </summary>
		protected abstract DataPointBase OnClone();

		/// <summary>
		/// Represents a text string that is displayed above an item in the a specific element (legend, axis label, data point label, etc ...).
		/// </summary>
		string _Label = "";

		/// <summary>
		/// Initializes a new instance of the <see cref="DataPointBase"/> class.
		/// </summary>
		protected DataPointBase(string label, bool empty)
		{
			// The PaintElement is created before anything else, so PE is never null after
			// construction and ShouldSerializePE can call into it without a check.
			this.PE = new PaintElement();
			// PaintElementType.None leaves the point without its own fill until one is set, so the
			// series appearance applies.
			this.PE.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;

			// Label is set through the virtual property, so a subclass override runs here, before
			// the subclass constructor body.
			this.Label = label;
			
			this.Empty = empty;
		}

		/// <summary>
		/// Set by DataPointCollection.AddPoint when the point joins a collection, and null until
		/// then.
		/// </summary>
		internal IChartComponent ChartComponent
		{
			get
			{
				return _ChartComponent;
			}

			set
			{
				_ChartComponent = value;
			}
		}

		bool _Empty;

		/// <summary>
		/// Returns/Sets whether or not the data series is rendered as empty.  Empty is treated like invalid numbers or null, no data bars are rendered.
		/// </summary>
		[LocalizedDescription("SR_20051_51")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		[Win.UltraWinChart.PersistenceMode(Win.UltraWinChart.PersistenceMode.Attribute)]
		public virtual bool Empty
		{
			get
			{
				return _Empty;
			}

			set
			{
				_Empty = value;
			}
		}

		/// <summary>
		/// Returns whether or not the <see cref="Empty"/> property should be serialize.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeEmpty()
		{
			// Serialized only when true, which matches DefaultValue(false).
			return Empty;
		}

		/// <summary>
		/// Returns/Sets a text string that is displayed above an item in the a specific element (legend, axis label, data point label, etc ...)
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Win.UltraWinChart.PersistenceMode(Win.UltraWinChart.PersistenceMode.Attribute)]
		[Localizable(true)]
		[LocalizedDescription("SR_20053_52")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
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

		/// <summary>
		/// Returns whether or not the <see cref="Label"/> property should be serialize.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLabel()
		{
			// A null label is treated the same as an empty one, so neither is written out.
			if (this.Label == null)
				return false;

			return this.Label.Length > 0;
		}
		PaintElement _PE;

		/// <summary>
		/// Returns/Sets the <see cref="PaintElement"/> that determines the appearance of the for a specific element (legend, axis label, data point label, etc ...) for a specific data item.
		/// </summary>
		[Win.UltraWinChart.PersistenceMode(Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("SR_20053_53")]
		[NotifyParentProperty(true)]
		public virtual PaintElement PE
		{
			get
			{
				return _PE;
			}

			set
			{
				_PE = value;
			}
		}

		/// <summary>
		/// Returns whether or not the <see cref="PE"/> property should be serialize.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializePE()
		{
			// Defers to the PaintElement's own check, so an unchanged appearance is left out of
			// serialization.
			return this.PE.ShouldSerialize();
		}

		/// <summary>
		/// Returns a string representation of the instance.
		/// </summary>
		public override string ToString()
		{
			return this.GetType().Name;
		}

		#region ICloneable Members

		/// <summary>
		/// The explicit ICloneable routes through OnClone, so each subclass decides how deep the
		/// copy goes.
		/// </summary>
		object ICloneable.Clone()
		{
			return this.OnClone();
		}

		#endregion // ICloneable Members

		/// <summary>
		/// SeriesBase.InitializeData removes points that have this flag set before rebinding, so
		/// manually added points must leave it false to survive a DataBind.
		/// </summary>
		bool _DataBound;

		/// <summary>
		/// Gets or sets if the data point is added via databinding.
		/// </summary>
		[NotifyParentProperty(true)]
		[Win.UltraWinChart.PersistenceMode(Win.UltraWinChart.PersistenceMode.Attribute)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public virtual bool DataBound
		{
			get
			{
				return _DataBound;
			}

			set
			{
				_DataBound = value;
			}
		}

		#region ShouldSerialize

		/// <summary>
		/// Returns whether or not the <see cref="DataBound"/> property should be serialize.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDataBound()
		{
			// Serialized only when true, which matches the false default.
			return this.DataBound;
		}

		#endregion // ShouldSerialize
	}
}
