using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Util;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Summary description for AxisMarginAppearance.
	/// </summary>
	[ComVisible(true)]
    public class AxisMarginAppearance : AppearanceHelper, ICloneable
	{
        #region Member Variables

		AxisMargin _Near;
		AxisMargin _Far;

        #endregion //Member Variables

		#region Constructor
		///<summary>
		/// AxisMarginAppearance Constructor
		///</summary>
		public AxisMarginAppearance()
			: this(null, null, null)
		{
		}

        internal AxisMarginAppearance(ChartAppearance parent, string property)
            : this(parent, property, null)
        {
        }

		internal AxisMarginAppearance(ChartAppearance parent, string property, IChartComponent component)
			: base(parent, property, component)
		{
			// The names are the property paths these margins report under their parent appearance.
			this._Near = new AxisMargin(this, "Near", component);
			this._Far = new AxisMargin(this, "Far", component);
		}

        /// <summary>
        /// Sets a reference to the <see cref="IChartComponent"/> that the object or one of its properties is associated with.
        /// </summary>
        public override void SetComponent(IChartComponent component)
        {
            base.SetComponent(component);
            this.Near.SetComponent(component);
            this.Far.SetComponent(component);
        }

		#endregion

		#region Near

		/// <summary>
		/// Near Axis Margin
		/// </summary>
		[LocalizedDescription("SR_2006")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public AxisMargin Near
		{
			get { return this._Near; }
			set 
			{ 
				this._Near = value; 
				this.UpdateAll(false, true);
			}
		} 
		/// <summary>
		/// Returns whether the Near property should be serialized.
		/// </summary>
		/// <returns>Whether the Near property should be serialized</returns>
		public bool ShouldSerializeNear()
		{
			return this._Near.ShouldSerialize();
		}

		/// <summary>
		/// Sets the Near Appearance to its default value.
		/// </summary>
		public void ResetNear()
		{
			this._Near.Reset();
		}
		#endregion

		#region Far

		/// <summary>
		/// Far Axis Margin Appearance
		/// </summary>
		[LocalizedDescription("SR_2007")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public AxisMargin Far
		{
			get { return this._Far; }
			set 
			{ 
				this._Far = value; 
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Returns whether the Far property should be serialized.
		/// </summary>
		/// <returns>Whether the Far property should be serialized</returns>
		public bool ShouldSerializeFar()
		{
			return this._Far.ShouldSerialize();
		}
		/// <summary>
		/// Sets the Far appearance to its default value.
		/// </summary>
		public void ResetFar()
		{
			this._Far.Reset();
		}
		#endregion

		#region ShouldSerialize / Reset

		/// <summary>
		/// Returns whether this appearance object should be serialized.
		/// </summary>
		/// <returns>Whether this appearance object should be serialized</returns>
		public bool ShouldSerialize()
		{
			// This object is serialized if either margin differs from its default.
			if (this._Far.ShouldSerialize()) return true;
			if (this._Near.ShouldSerialize()) return true;
			return false;
		}

		/// <summary>
		/// Resets the Near and Far margins to their default values.
		/// </summary>
		public void Reset()
		{
			this._Far.Reset();
			this._Near.Reset();
		}

		#endregion

		#region ToString
		/// <summary>
		/// Returns a string representation of this object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Lists only the margins that differ from their defaults. When both are default it
			// returns an empty string.
			string NearString = this._Near.ShouldSerialize() ? "Near " : "";
			string FarString = this._Far.ShouldSerialize() ? "Far " : "";

			return NearString + FarString;
		}
		#endregion

		#region Margin

		/// <summary>
		/// Fixes the axis, adding in the margins
		/// This assumes all other processing is
		/// done.
		/// </summary>
		/// <param name="axis">Axis to update</param>
		internal void FixMargin(Core.IAdvanceAxis axis)
		{
            //This assumes we're just called after DefineDataRange, so all properties
            //are valid

			double nearMargin = this.Near.MapOffset(axis);
			// Both offsets are applied to the already-defined mapped range, so DefineDataRange has
			// to run before this method.
			double farMargin = this.Far.MapOffset(axis);

			//remove near and far extra margins from the mapped values
            if (axis.MapMinimum < axis.MapMaximum)
            {
                axis.MapMinimum = axis.MapMinimum + nearMargin;
                axis.MapMaximum = axis.MapMaximum - farMargin;
            }
			else
			{
                axis.MapMinimum = axis.MapMinimum - nearMargin;
                axis.MapMaximum = axis.MapMaximum + farMargin;
			}
		}
		#endregion

		#region Clone

		#region ICloneable Members

		object System.ICloneable.Clone()
		{
			return this.Clone();
		}

		#endregion

		/// <summary>
		/// Creates a shallow copy of this set of Margins
		/// </summary>
		/// <returns>A Clone of this set of AxisMarginAppearance</returns>
		public AxisMarginAppearance Clone()
		{
			// The margins are assigned through their setters, so UpdateAll runs for each of them.
			AxisMarginAppearance newAppearance = new AxisMarginAppearance(this.parentAppearance, this.appearanceProperty, this.component);
			newAppearance.Far = this.Far.Clone();

			newAppearance.Near = this.Near.Clone();

			return newAppearance;
		}
		#endregion //Clone
	}

	/// <summary>
	/// Summary description for AxisMargin.
	/// </summary>
	[ComVisible(true)]
    public class AxisMargin : AppearanceHelper, ICloneable
	{
		#region DataMembers
		/// <summary>
		/// The defaults of Percentage with a value of 0 give an offset of 0, so an unset margin
		/// leaves the range alone.
		/// </summary>
		LocationType _MarginType = LocationType.Percentage;
		double _Value;
		#endregion

		#region Constructor
		///<summary>
		/// AxisMargin Constructor
		///</summary>
		public AxisMargin()
			: this(null, null, null)
		{
		}

        internal AxisMargin(ChartAppearance parent, string property)
            : this(parent, property, null)
        {
        }

		internal AxisMargin(ChartAppearance parent, string property, IChartComponent component)
			: base(parent, property, component)
		{
		}
		
		#endregion

		#region MarginType
		/// <summary>
		/// Margin type
		/// </summary>
		[LocalizedDescription("SR_2008")]
		[DefaultValue(LocationType.Percentage)]
		[PersistenceMode(PersistenceMode.Attribute)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
		public LocationType MarginType 
		{
			get { return this._MarginType; }
			set 
			{ 
				this._MarginType = value;
				this.UpdateAll(true, true);
			}
		}
		/// <summary>
		/// Returns whether the MarginType property should be serialized.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeMarginType()
		{
			return this._MarginType != LocationType.Percentage;
		}
		/// <summary>
		/// Resets the MarginType property to its default value.
		/// </summary>
		public void ResetMarginType()
		{
			this.MarginType = LocationType.Percentage;
		}
		#endregion

		#region Value
		
		/// <summary>
		/// Margin value, based on the MarginType the amount is added
		/// </summary>
		[LocalizedDescription("SR_2009")]
		[DefaultValue(0d)]
		[PersistenceMode(PersistenceMode.Attribute)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
		public double Value 
		{
			get { return this._Value; }
			set
			{ 
				this._Value = value;
				this.UpdateAll(true, true);
			}
		}
		/// <summary>
		/// Returns whether the Value property should be serialized.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeValue()
		{
			return this._Value != 0;
		}
		/// <summary>
		/// Resets the Value property to its default value.
		/// </summary>
		public void ResetValue()
		{
			this.Value = 0;
		}
		#endregion

		#region ShouldSerialize / Reset

		/// <summary>
		/// Returns whether this appearance object should be serialized.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeMarginType() || this.ShouldSerializeValue();
		}

		/// <summary>
		/// Resets the appearance object to its default property values.
		/// </summary>
		public void Reset()
		{
			this.ResetMarginType();
			this.ResetValue();
		}
		#endregion

		#region ToString
		/// <summary>
		/// Returns a string representation of this object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// The "##.###" format rounds to three decimals and prints nothing for 0. For example,
			// 12.34567 gives "Percentage(12.346)" and 0 gives "Percentage()".
			return this._MarginType + "(" + this._Value.ToString("##.###") + ")";
		}
		#endregion

		#region MapOffset
		internal double MapOffset(Core.IAdvanceAxis axis)
		{
			double value = 0;
			switch (this.MarginType)
			{
					//Offset by a percentage of the MapRange
				case LocationType.Percentage :
					// The range is taken as an absolute value so reversed axes get a positive
					// offset. For example, a Value of 5 on a MapRange of -400 gives 20.
					value = (this.Value * Math.Abs((double)axis.MapRange)) / 100;
					break;
					//Interpret the value as an actual amount that needs to be used starting
					//at the zero point, and offset
				case LocationType.Absolute :
					// Value is read in data units and turned into the pixel distance between it
					// and the axis zero.
					value = Math.Abs(Convert.ToDouble(axis.Map(this.Value)) - Convert.ToDouble(axis.Map(axis.Zero)));
					break;
					//Interpret the value as a navigation value (time, datetime, etc)
				case LocationType.NavigationValue :
                    // When the axis zero is a DateTime, Value is read as a date's ticks, as a
                    // time axis reads a number. The default 0 is DateTime.MinValue.
                    if (axis.Zero is DateTime)
						value = Math.Abs(Convert.ToDouble(axis.Map(new DateTime((long)this.Value))) - Convert.ToDouble(axis.Map(axis.Zero)));
					else
						value = Math.Abs(Convert.ToDouble(axis.Map(this.Value)) - Convert.ToDouble(axis.Map(axis.Zero)));

					break;
					//Use the value itself as the mapped offset
				case LocationType.Pixels :
					value = this.Value;
					break;
				// Auto and any unlisted type add no margin.
				case LocationType.Auto :
				default :
					break;
			}
			return value;
		}
		#endregion

		#region Clone

		#region ICloneable Members

		object System.ICloneable.Clone()
		{
			return this.Clone();
		}

		#endregion

		/// <summary>
		/// Creates a shallow copy of this Margin
		/// </summary>
		/// <returns>A Clone of this AxisMargin</returns>
		public AxisMargin Clone()
		{
			// The clone keeps the same parent, property name and component as this margin.
			AxisMargin newMargin = new AxisMargin(this.parentAppearance,this.appearanceProperty, this.component);
			newMargin.MarginType = this.MarginType;
			newMargin.Value = this.Value;

			return newMargin;
		}
		#endregion //Clone
	}
}
