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
    #region XYDataPoint Class

	/// <summary>
	/// XYDataPoint class represents a dependent XY value. The point also includes a PE member
	/// that depictes the "Paint" element and/or text element that relates to the point.
	/// With this point you may assign distinct valule to two different axis of the chart surface.
	/// </summary>
	[ComVisible(true)]
	public class XYDataPoint : DataPointBase
	{
		#region Private Members

		private double _ValueX;
		private double _ValueY;

		#endregion Private Members

		#region Protected Overridden Functions

		/// <summary> 
		/// This void OnCloned function is overridden. 
		/// by all the derived classes.
		/// </summary>
		/// <returns>A clone of this point.</returns>
		protected override DataPointBase OnClone()
		{
			// Routes the base class clone through the typed Clone so the X and Y values and paint
			// element are copied.
			return this.Clone();
		}

		#endregion Protected Overridden Functions
		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		public XYDataPoint()
			:this(0, 0, "", false)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="valueX"></param>
		/// <param name="valueY"></param>
		/// <param name="label"></param>
		/// <param name="empty"></param>
		public XYDataPoint(double valueX, double valueY, string label, bool empty)
			:base(label,empty)
		{
			this.ValueX = valueX;
			this.ValueY = valueY;
		}
		
		#endregion

		#region Properties
		
		/// <summary>
		/// This is a X value the point represents.  The data point will plot the [XValue, YValue] 
		/// pair on the chart.
		/// </summary>
		[LocalizedDescription("SR_20053_57")]
		[DefaultValue(0.0)]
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
		/// This is a Y value the point represents.  The data point will plot the [XValue, YValue] 
		/// pair on the chart.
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
				return;
			}
		}
		#endregion

		#region Clone

		/// <summary>
		/// This void Clone function clones all the data members of this point.
		/// </summary>
		/// <returns> A clone of this point.</returns>
		public new XYDataPoint Clone()
		{
			// The parameterless constructor starts from zeros, an empty label and not empty; every
			// field that matters is overwritten below.
			XYDataPoint point = new XYDataPoint();
			point.DataBound = this.DataBound;
			point.ValueX = this.ValueX;
			point.ValueY = this.ValueY;
			point.Empty = this.Empty;
			point.Label = this.Label;
			// The paint element is cloned so that restyling the copy leaves this point unchanged.
			point.PE = this.PE.Clone();

			return point;
		}
		#endregion

	}
	#endregion
}

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// XYDataPointCollection is a collection of XYDataPoint objects.
	/// </summary>
	[ComVisible(true)]
	public class XYDataPointCollection : DataPointCollection 
	{
		#region Constructors
		/// <summary>
		/// This is the default constructor of the XYDataPointCollection class.
		/// </summary>
		public XYDataPointCollection() : this( null )
		{
		}
		
		/// <summary>
		/// This is the constructor of the XYDataPointCollection class.
		/// </summary>
		public XYDataPointCollection(Infragistics.UltraChart.Resources.IChartComponent component) : base (component)
		{
		}
		#endregion Constructors

		#region Properties
		#region General
		#region This[int index]
		#region Getter
		/// <summary>
		/// It is commonly used to retrieve the XYDataPoint at a specific index.
		/// </summary>
		public XYDataPoint this [ int index ]
		{
			get 
			{
				return List[index] as XYDataPoint;
			}
			set
			{
				List[index] = value;
			}
		}
		#endregion
		#endregion
		#endregion
		#endregion

		#region Methods
		
		#region Add (XYDataPoint point)
		/// <summary>
		/// This method accepts an XYDataPoint object, sets its ChartComponent object
		/// appropriately and then adds the point to this collection.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public int Add (XYDataPoint point)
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
		/// This method clones an XYDataPointCollection object.
		/// </summary>
		/// <returns></returns>
		public new XYDataPointCollection Clone()
		{
			// The cloned collection is built without a chart component.
			XYDataPointCollection array = new XYDataPointCollection();

			for (int i = 0; i < this.Count; i++)
				array.Add(this[i].Clone());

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
			// Add returns the index of the new point, which is used to hand that same point back.
			return this[this.Add( new XYDataPoint() )];
		}
		#endregion
		#endregion
	}
}
