using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
namespace Infragistics.UltraChart.Resources.Appearance
{
    #region XYZDataPoint Class
    /// <summary>
    /// XYZDataPoint class represents a dependent XYZ value. 
    /// The point also includes a PE member that depictes the "Paint" 
    /// element and/or te element that relates to the point.  With this 
    /// point you may assign distinct value to three different axes 
    /// of the chart surface.
    /// </summary>
    [ComVisible(true)]
	public class XYZDataPoint : DataPointBase
	{
		#region Private Variables

		private double _ValueX;
		private double _ValueY;
		private double _ValueZ;

		#endregion Private Variables

		#region Constructor
		/// <summary>
		/// Default Consutructor
		/// </summary>
		public XYZDataPoint()
			:this(0,0,0,"",false)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="valueX"></param>
		/// <param name="valueY"></param>
		/// <param name="valueZ"></param>
		/// <param name="label"></param>
		/// <param name="empty"></param>
		public XYZDataPoint(double valueX, double valueY, double valueZ, string label, bool empty)
			:base(label,empty)
		{
			this.ValueX = valueX;
			this.ValueY = valueY;
			this.ValueZ = valueZ;
		}
		#endregion Constructor

		#region Protected Overridden Functions

		/// <summary>
		/// OnCloned function.
		/// </summary>
		/// <returns>The new XYZDataPoint</returns>
		protected override DataPointBase OnClone()
		{
			// Routes the base class clone through the typed Clone so all three values and the
			// paint element are copied.
			return this.Clone();
		}

		#endregion Protected Overridden Functions
		#region Properties
		/// <summary>
		/// This is a X value the point represents.
		/// </summary>
		[DefaultValue(0.0)]
		[LocalizedDescription("SR_20053_57")]
		public double ValueX
		{
			get
			{
				return _ValueX;
			}
			set
			{
				_ValueX = value;
			}
		}

		/// <summary>
		/// This is a Y value the point represents.
		/// </summary>
		[LocalizedDescription("SR_20053_58")]
		[DefaultValue(0.0)]
		public double ValueY
		{
			get
			{
				return _ValueY;
			}
			set
			{
				_ValueY = value;
			}
		}

		/// <summary>
		/// This is a Z value the point represents.
		/// </summary>
		[DefaultValue(0.0)]
		[LocalizedDescription("SR_20053_59")]
		public double ValueZ
		{
			get
			{
				return _ValueZ;
			}
			set
			{
				_ValueZ = value;
			}
		}
		#endregion

		#region Clone

		/// <summary>
		/// Clone function.
		/// </summary>
		/// <returns></returns>
		public new XYZDataPoint Clone()
		{
			// The default constructor zeroes the values; each one is overwritten below from this
			// point.
			XYZDataPoint point = new XYZDataPoint();
			point.DataBound = this.DataBound;
			point.ValueX = this.ValueX;
			point.ValueY = this.ValueY;
			point.ValueZ = this.ValueZ;
			point.Empty = this.Empty;
			point.Label = this.Label;
			// The paint element is cloned so that each copy can be styled on its own.
			point.PE = this.PE.Clone();

			return point;
		}

		#endregion Clone
	}
    #endregion
}

namespace Infragistics.UltraChart.Data.Series
{
    #region XYZDataPointCollection Class
    /// <summary>
    /// XYZDataPointCollection is a collection of XYZDataPoint objects.
    /// </summary>
	[ComVisible(true)]
	public class XYZDataPointCollection : DataPointCollection 
	{
		#region Constructors
		/// <summary>
		/// This is the default constructor of the XYZDataPointCollection class.
		/// </summary>
		public XYZDataPointCollection() : this (null)
		{
		}

		/// <summary>
		/// This is the constructor of the XYZDataPointCollection class.
		/// </summary>
		public XYZDataPointCollection(Infragistics.UltraChart.Resources.IChartComponent component) : base (component)
		{
		}
		#endregion Constructors

		#region Properties
		#region General
		#region This[int index]
		#region Getter
		/// <summary>
		/// It is commonly used to retrieve the XYZDataPoint at a specific index.
		/// </summary>
		public XYZDataPoint this [ int index ]
		{
			get 
			{
				return this.List[index] as XYZDataPoint;
			}
			set
			{
				this.List[index] = value;
			}
		}
		#endregion
		#endregion
		#endregion
		#endregion

		#region Methods
		#region Add (XYZDataPoint point)

		/// <summary>
		/// This method accepts an XYZDataPoint object, sets its ChartComponent object
		/// appropriately and then adds the point to this collection.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public int Add (XYZDataPoint point)
		{			
			return AddPoint(point);
		}
		#endregion

		#region OnClone
		/// <summary>
		/// This method executes and returns a clone of this collection. 
		/// This method needs to be overridden in derived classes so the 
		/// proper actions are taken place when this collection gets cloned.
		/// </summary>
		/// <returns></returns>
		protected override DataPointCollection OnClone()
		{
			return this.Clone();
		}
		#endregion

		#region Clone
		/// <summary>
		/// This method clones an XYZDataPointCollection object.
		/// </summary>
		/// <returns></returns>
		public new XYZDataPointCollection Clone()
		{
			// The cloned collection is built without a chart component.
			XYZDataPointCollection array = new XYZDataPointCollection();

			for (int i = 0; i < this.Count; i++)
				array.Add(((ICloneable)this[i]).Clone() as XYZDataPoint);

			return array;
		}
		#endregion

		#region OnAddNew
		/// <summary>
		/// This method executes and returns the point that was added via 'AddNew'. This
		/// method is specific to the nuances of the class object.
		/// </summary>
		/// <returns></returns>
		protected override object OnAddNew()
		{
			// Add returns the new index, which is used to return the point just added.
			return this[this.Add( new XYZDataPoint() )];
		}
		#endregion
		#endregion

	}
    #endregion
}
