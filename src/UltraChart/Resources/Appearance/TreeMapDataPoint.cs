using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
namespace Infragistics.UltraChart.Resources.Appearance
{
    #region TreeMapDataPoint Class
	/// <summary>
	/// The TreeMapDataPoint class is used to pass in user data into the TreeMapChart. A TreeMapDataPoint object
	/// contains data that is to be represent all or at least part of the overall tree. A TreeMapDataPoint is key
	/// to identifying an element in the TreeMap that can be associated with one or more DataPointStyles. Typically,
	/// the size and color values stored in a TreeMapDataPoint determine its size and color as mapped against the
	/// maximum value of its siblings. This means that most TreeMapDataPoint objects will have a smaller size
	/// value than their parent object.
	/// 
	/// A TreeMapDataPoint that contains other TreeMapDataPoints is considered an overall node, while one that
	/// contains no other points is considered a leaf.
	/// </summary>
	[ComVisible(true)]
	public class TreeMapDataPoint : DataPointBase, IComparable
	{
		#region Private Variables
		private double _SizeValue;
		private double _ColorValue;
		private TreeMapDataPointCollection _Points;
		#endregion
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public TreeMapDataPoint()
			:this(0, 0, "", false)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="label"></param>
		/// <param name="empty"></param>
		public TreeMapDataPoint(string label, bool empty)
			:base(label,empty)
		{
			// The setters only store the local value; the getters ignore it while this point has
			// children.
			this.SizeValue = 0;
			this.ColorValue = 0;
			this.Label = label;
			// The child collection is created here so Points is never null and HasChildren can
			// read its Count without a check.
			this._Points = new TreeMapDataPointCollection(ChartComponent);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sizeValue"></param>
		/// <param name="colorValue"></param>
		/// <param name="label"></param>
		/// <param name="empty"></param>
		public TreeMapDataPoint(double sizeValue, double colorValue, string label, bool empty)
			:base(label,empty)
		{
			this.SizeValue = sizeValue;
			this.ColorValue = colorValue;
			this.Label = label;
			this._Points = new TreeMapDataPointCollection(ChartComponent);
		}
		#endregion

		#region interface IComparable
		/// <summary>
		/// IComparable interface implementation
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			// Only TreeMapDataPoint instances compare; anything else, null included, throws rather
			// than sorting as unequal.
			if (obj is TreeMapDataPoint)
			{
				TreeMapDataPoint dp = (TreeMapDataPoint) obj;

				// Ordering uses the derived SizeValue, so a node compares by the sum of its
				// children, not by its stored value.
				return this.SizeValue.CompareTo(dp.SizeValue);
			}
			else
				throw new ArgumentException("object is not a TreeMapDataPoint");
		}

		#endregion

		/// <summary>
		/// Indicates the maximum depth of points nested within this object.
		/// </summary>
		[Browsable(false)]
		public int GetMaxDepth
		{
			get
			{
				// A leaf reports depth 0; each level of nesting adds one, so a node whose children
				// are all leaves reports 1.
				int max_depth = 0;

				foreach (TreeMapDataPoint dp in this.Points)
				{
					// Recursion follows the child tree, so a point that contains itself, directly
					// or through a descendant, never returns.
					int depth = 1 + dp.GetMaxDepth;
					if (depth > max_depth)
						max_depth = depth;
				}

				return max_depth;
			}
		}

		/// <summary>
		/// Indicates the size of a TreeMapDataPoint object. If this TreeMapDataPoint contains Points then
		/// this property will return the sum of all children SizeValue properties, otherwise it will return
		/// its local value.
		/// </summary>
		[LocalizedDescription("SR_TreeMapDataPoint_SizeValue")]
		[DefaultValue(0.0)]
		public double SizeValue
		{
			get
			{
				// For a node the stored value is ignored and the size is rebuilt from the children
				// on every read.
				if (this.HasChildren)
				{
					double size = 0;
					// Empty children are skipped and negative sizes count by magnitude; children
					// of sizes 3, -2 and 5 (empty) give 5.
					foreach (TreeMapDataPoint dp in this.Points)
						if (!dp.Empty)
							size += Math.Abs(dp.SizeValue);
					return size;
				}
				else
					return _SizeValue;
			}

			set
			{
				_SizeValue = value;
			}

		}

		/// <summary>
		/// Indicates the color value of a TreeMapDataPoint object. If the TreeMapDataPoint contains Points then
		/// this property will return the sum of all children ColorValue properties, otherwise it will return
		/// its local value.
		/// </summary>
		[DefaultValue(0.0)]
		[LocalizedDescription("SR_TreeMapDataPoint_ColorValue")]
		public double ColorValue
		{
			get
			{
				// Unlike SizeValue, this sum keeps signs and includes empty children; children of
				// 3, -2 and 5 (empty) give 6.
				if (this.HasChildren)
				{
					double value = 0;
					foreach (TreeMapDataPoint dp in this.Points)
						value += dp.ColorValue;
					return value;
				}
				else
					return  _ColorValue;
			}
			set
			{
				_ColorValue = value;
			}
		}

		/// <summary>
		/// Indicates the collection of child TreeMapDataPoints contained by this object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TreeMapDataPointCollection Points
		{
			get
			{
				return _Points;
			}
		}

		/// <summary>
		/// Returns true if this TreeMapDataPoint is not a leaf but a node.
		/// </summary>
		[Browsable(false)]
		public bool HasChildren
		{
			get
			{
				// Any child at all, empty or not, turns this point into a node whose values come
				// from its children.
				return _Points.Count > 0;
			}
		}
		
		/// <summary>
		/// Routes the base class clone through the typed Clone below so the children and paint
		/// element are copied too.
		/// </summary>
		protected override DataPointBase OnClone()
		{
			return this.Clone();
		}
		/// <summary>
		/// This method clones a TreeMapDataPoint object.
		/// </summary>
		/// <returns></returns>
		public new TreeMapDataPoint Clone()
		{
			TreeMapDataPoint dp = new TreeMapDataPoint();
			// The children are cloned first, so the ColorValue and SizeValue read from this point
			// and written below land in a clone that already has the same children and keep
			// returning the child sums.
			dp._Points = this.Points.Clone();
			dp.ColorValue = this.ColorValue;
			dp.DataBound = this.DataBound;
			dp.SizeValue = this.SizeValue;
			dp.Empty = this.Empty;
			dp.Label = this.Label;
			// The paint element is cloned so that styling the copy leaves the original untouched.
			dp.PE = this.PE.Clone();
			return dp;
		}

		/// <summary>
		/// This method determines if two TreeMapDataPoint objects are identical. There is no compare
		/// operator defined on this object, so this method helps provide an easy way to sought through
		/// a collection of TreeMapDataPoint instances to find an appropriate match. For instance, DataPointStyles
		/// are used to determine if a TreeMapDataPoint should be styled with a different color or font. The DataPointStyles
		/// uses this method to determine if a TreeMapDataPoint should be styled. This compare considers if both
		/// instances have the same empty state, paint element, size and label values
		/// </summary>
		/// <param name="pointB"></param>
		/// <returns></returns>
		public virtual bool Match(TreeMapDataPoint pointB)
		{
			// ColorValue and the children take no part in the match; two points with equal size,
			// label, empty state and paint element match even if their colours differ.
			if (this.Empty == pointB.Empty &&
				this.Label == pointB.Label &&
				this.PE.Match(pointB.PE)
				&& this.SizeValue == pointB.SizeValue)
				return true;
			return false;
		}
	}
	#endregion 
}

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// TreeMapDataPointCollection is used to contain the various points in a TreeMapChart.
	/// </summary>
	[ComVisible(true)]
	public class TreeMapDataPointCollection : DataPointCollection 
	{
		//ToArray
		/// <summary>
		/// This method returns an array of the points contained in this collection
		/// </summary>
		/// <returns></returns>
		public virtual TreeMapDataPoint[] ToArray()
		{
			// The array is sized to the current Count; changing the collection between these two
			// calls breaks the copy.
			TreeMapDataPoint[] array = new TreeMapDataPoint[this.Count];
			this.CopyTo(array,0);
			return array;
		}

		/// <summary>
		/// This method adds an array of TreeMapDataPoint objects to this collection.
		/// </summary>
		/// <param name="points"></param>
		public virtual void AddRange(TreeMapDataPoint[] points)
		{
			// Points are added one at a time through Add in array order; a null array throws
			// before any point is added.
			foreach (TreeMapDataPoint dp in points)
				this.Add(dp);
		}

		#region Contains
		//Contains
		/// <summary>
		/// This method determines if a specific point is in this collection.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public virtual bool Contains(TreeMapDataPoint point)
		{
			return this.List.Contains(point);
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public TreeMapDataPointCollection():this(null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="chartComponent"></param>
		public TreeMapDataPointCollection(Infragistics.UltraChart.Resources.IChartComponent chartComponent) : base (chartComponent)
		{
		}
		#endregion

		#region this [ int index ]
		/// <summary>
		/// Indicates a TreeMapDataPoint at a specific index in this collection.
		/// </summary>
		public TreeMapDataPoint this [ int index ]
		{
			get 
			{
				// An element that is not a TreeMapDataPoint reads back as null rather than
				// throwing.
				return this.List[index] as TreeMapDataPoint;
			}
			set
			{
				this.List[index] = value;
			}
		}
		#endregion

		#region Add
		/// <summary>
		/// This method adds a TreeMapDataPoint to this collection.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public int Add (TreeMapDataPoint point)
		{
			return this.AddPoint (point);
		}
		#endregion

		#region OnClone
		/// <summary>
		/// This method executes and returns the clone of this collection. This method
		/// is specific to handle class specific nuances when cloning a point.		/// </summary>
		/// <returns></returns>
		protected override DataPointCollection OnClone()
		{
			return this.Clone();
		}
		#endregion

		#region Clone
		/// <summary>
		/// This method clones a TreeMapDataPointCollection object.
		/// </summary>
		/// <returns></returns>
		public new TreeMapDataPointCollection Clone()
		{
			// The clone is built without a chart component, unlike the one passed to the
			// constructor.
			TreeMapDataPointCollection array = new TreeMapDataPointCollection();
			for (int i = 0; i < this.Count; i++)
			{
				// Each point is deep-cloned with its own children, so the copy shares no points
				// with this collection.
				array.Add(this[i].Clone());
			}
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
			// Add returns the new index, which is used at once to hand back the point just added.
			return this[this.Add( new TreeMapDataPoint())];
		}
		#endregion

		#region Sorting
		/// <summary>
		/// This method performs a simple comparison between each point's SizeValue to sort
		/// this collection of TreeMapDataPoint instances into an ascending order.
		/// </summary>
		public virtual void Sort()
		{
			// The sort is ascending by SizeValue; for nodes that is the sum of their children.
			this.List.Sort(new ValueComparer());
		}

		/// <summary>
		/// This method reverses the current order of items in this collection. You would 
		/// use this method if you sorted this collection ascendingly and want to sort it
		/// descendingly.
		/// </summary>
		public virtual void Reverse()
		{
			this.List.Reverse();
		}

		#region ValueComparer
		internal class ValueComparer : IComparer
		{
			#region Implementation of IComparer

			/// <summary>
			/// Null or non-TreeMapDataPoint items compare equal to everything, so they do not raise
			/// an error during Sort but their final place is not defined.
			/// </summary>
			int System.Collections.IComparer.Compare(object a, object b)
			{
				TreeMapDataPoint dp1 = a as TreeMapDataPoint;
				TreeMapDataPoint dp2 = b as TreeMapDataPoint;

				// Reference equality first, so the same instance, or two nulls, report 0 without
				// reading SizeValue.
				if (dp1 == dp2)
					return 0;
				else if( dp1 != null && dp2 != null )
					return dp1.SizeValue.CompareTo( dp2.SizeValue );
				else
					return 0;
			}
			#endregion
		}
		#endregion
		#endregion

	}
}
