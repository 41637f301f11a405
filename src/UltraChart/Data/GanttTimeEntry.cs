namespace Infragistics.UltraChart.Data
{
	using System;
	using System.ComponentModel;

	
	using System.Runtime.InteropServices;
    using Infragistics.Shared.Serialization;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;

	/// <summary>
	/// Represents a single gantt chart data point, or entry.
	/// </summary>
	[ComVisible(true)]
	public class GanttTimeEntry : DataPointBase
	{
		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns></returns>
		public GanttTimeEntry Clone()
		{
			// Start and End are DateTime values, so the copy shares no state with the source
			// entry.
			GanttTimeEntry result = new GanttTimeEntry( this.Start, this.End );
			result.ID = this.ID;
			result.LinkToID = this.LinkToID;
			result.Owner = this.Owner;
			result.PercentComplete = this.PercentComplete;
			// The label is read from the base point.
			result.Label = base.Label;
			
			return result;
		}

		/// <summary>
		/// Called by Clone.
		/// </summary>
		/// <returns></returns>
		protected override DataPointBase OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns an instance <see cref="GanttTimeEntry"/>.
		/// </summary>
		/// <remarks><para>When this constructor is used the <see cref="Start"/> and <see cref="End"/> properties are set to <see cref="System.DateTime.Now"/>.</para></remarks>
		public GanttTimeEntry() : this( System.DateTime.Now, System.DateTime.Now )
		{
		}

		/// <summary>
		/// Returns an instance <see cref="GanttTimeEntry"/> for the specified date/times.
		/// </summary>
		/// <param name="startTime">The start time of the entry.</param>
		/// <param name="endTime">The end time of the entry.</param>
		public GanttTimeEntry( System.DateTime startTime, System.DateTime endTime ) : this
			( startTime, endTime,
				-1, -1, "", 0d )
		{
		}

		private DateTime _start;
		private DateTime _end;
		/// <summary>
		/// -1 is the unset value for ID and LinkToID, matching their DefaultValue attributes.
		/// </summary>
		private int _id = -1;
		private int _linkToID = -1;
		private string _owner = "";
		private double _percentComplete;

		/// <summary>
		/// Returns an instance of GanttTimeEntry.
		/// </summary>
		/// <param name="startTime">The start time of the entry.</param>
		/// <param name="endTime">The end time of the entry.</param>
		/// <param name="id">The unique id assigned to the entry.</param>
		/// <param name="linkToID">Represents the relationship with entries.  If the entry is linked to another entry.</param>
		/// <param name="owner">The name of the individual that the entry is assigned to, optional.</param>
		/// <param name="percentComplete">A number between 0 and 1 representing the amount of progress made toward the completion of the entry.</param>
		public GanttTimeEntry( System.DateTime startTime, System.DateTime endTime, 
			int id, int linkToID, string owner, double percentComplete )
		{
			this.Start = startTime;
			this.End = endTime;
			this.ID = id;
			this.LinkToID = linkToID;
			this.Owner = owner;
			this.PercentComplete = percentComplete;
		}

		/// <summary>
		/// Specifies when the entry starts. This dictates where the left edge of the Gantt bar will be.
		/// </summary>
		[LocalizedDescription("SR_20053_39")]
		public DateTime Start
		{
			get
			{ return this._start; }
			set
			{ 
				this._start = value; 
			}
		}

		/// <summary>
		/// Specifies when the entry ends. This dictates where the right edge of the Gantt bar will be.
		/// </summary>
		[LocalizedDescription("SR_20053_40")]
		public DateTime End
		{
			get
			{ return this._end; }
			set
			{ 
				this._end = value; 
			}
		}

		/// <summary>
		/// Returns the difference between <see cref="End"/> and <see cref="Start"/>. The resulting Timespan dictates the width of the Gantt bar representing this <see cref="GanttTimeEntry"/>.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.TimeSpan Length
		{
			// Negative when End precedes Start; nothing here keeps End after Start. For 9:00 to
			// 11:30 this is 2h30m.
			get
			{ return this.End.Subtract( this.Start ); }
		}

		/// <summary>
		/// An integral value representing the unique id assigned to the entry.
		/// </summary>
		[
		LocalizedDescription("SR_20053_41"),
		System.ComponentModel.DefaultValue(-1)
		]
		public int ID
		{
			get
			{ return this._id; }
			set
			{
				this._id = value;
			}
		}

		/// <summary>
		/// An integral value that represents the relationship with entries.  If the entry is linked to another entry.
		/// </summary>
		[
		LocalizedDescription("SR_20053_42"),
		System.ComponentModel.DefaultValue(-1)
		]
		public int LinkToID
		{
			get
			{ return this._linkToID; }
			set
			{
				this._linkToID = value;
			}
		}

		/// <summary>
		///  A number between 0 and 1 representing the amount of progress made toward the completion of the entry.
		/// </summary>
		[
		System.ComponentModel.DefaultValue(0d),
		LocalizedDescription("SR_20053_43")
		]
		public double PercentComplete
		{
			get
			{ return this._percentComplete; }
			// No range check; values outside 0 to 1 are stored as given.
			set
			{ this._percentComplete = value; }
		}

		/// <summary>
		/// The name of the individual that the entry is assigned to, optional.
		/// </summary>
		[
		LocalizedDescription("SR_20053_44"),
		Localizable(true),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute ),
		System.ComponentModel.DefaultValue("")
		]
		public string Owner
		{
			get
			{ return this._owner; }
			set
			{ this._owner = value; }
		}
	}
}
