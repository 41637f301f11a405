using System.ComponentModel;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;
namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Each point in a <see cref="GanttSeries"/> is represented as a GanttItem in UltraWinChart.  Each GanttItem will have a 
	/// <see cref="GanttTimeEntryCollection"/> of one or more <see cref="GanttTimeEntry"/> time slices to make up the GanttItem.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class GanttItem : DataPointBase
	{
		#region Member Variables

		/// <summary>
		/// Created once and never replaced, since Times has no setter, so code holding a reference
		/// always sees the current entries.
		/// </summary>
		private GanttTimeEntryCollection _times = new GanttTimeEntryCollection();
		private string _key;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the GanttItem class.
		/// </summary>
		public GanttItem() : this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the GanttItem class with a specified key.  This keyword is used when a single key value is required, such as the member property Key.
		/// </summary>
		public GanttItem(string key) : base(key, false)
		{
			// The same string serves as both Label (set in the base constructor) and Key. Changing
			// Key later does not update Label.
			Key = key;
		}

		#endregion // Constructors

		#region Protected

		/// <summary>
		/// Called when a clone is requested.
		/// </summary>
		protected override DataPointBase OnClone()
		{
			// Returns the typed deep copy, so ICloneable.Clone on a DataPointBase also copies the
			// time entries.
			return this.Clone();
		}

		#endregion // Protected

		#region Public Methods

		/// <summary>
		/// Returns a clone of this GanttItem and all child objects.
		/// </summary>
		public GanttItem Clone()
		{
			// The copy carries Key, Label (taken from the key), Empty, and a clone of each time
			// entry. PE and DataBound are not copied and keep the values the constructor gives
			// them.
			GanttItem clone = new GanttItem(this.Key);
			clone.Empty = this.Empty;
			for (int i = 0; i < this.Times.Count; i++)
			{
				// Each entry is cloned, so editing the copy's times leaves the source untouched.
				clone.Times.Add(this.Times[i].Clone());
			}
			return clone;
		}
		#endregion // Public Methods

		#region Public Properties

		/// <summary>
		/// Gets the group of one or more time entry slices that make up this GanttItem.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Win.UltraWinChart.PersistenceMode(Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_20053_37")]
		public GanttTimeEntryCollection Times
		{
			get { return _times; }
		}

		/// <summary>
		/// Gets or sets an string that can be used to identify a GanttItem.
		/// </summary>
		[LocalizedDescription("SR_20053_38")]
		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		#endregion // Public Properties
	}
}
