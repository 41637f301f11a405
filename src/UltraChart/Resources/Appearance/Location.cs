using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Editor;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Custom class that allows a location in terms of both pixels and y-axis scale unit
	/// </summary>
	[ComVisible(true)]
	public class Location : ChartAppearance
	{
		/// <summary>
		/// RowColumn is the default type; ShouldSerialize compares every field against a freshly
		/// created Location, so these initial values define the defaults.
		/// </summary>
		Infragistics.UltraChart.Shared.Styles.LocationType _type = Infragistics.UltraChart.Shared.Styles.LocationType.RowColumn;
		double _valueX;
		double _valueY;
		int _row;
		int _column;
		double _locationX;
		double _locationY;
		#region Properties

		/// <summary>
		/// Get or sets the type of location to use
		/// </summary>
		[LocalizedDescription("SR_333")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		public Infragistics.UltraChart.Shared.Styles.LocationType Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Get or sets the x value of the cell you wish to locate on.
		/// </summary>
		[BrowsableForLocationType(Infragistics.UltraChart.Shared.Styles.LocationType.DataValues)]
		[LocalizedCategory("SR_330")]
		[LocalizedDescription("SR_334")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		public double ValueX
		{
			get
			{
				return _valueX;
			}
			set
			{
				this._valueX = value;
				UpdateAll(false, true);
			}
		}
		/// <summary>
		/// Get or sets the y value of the cell you wish to locate on.
		/// </summary>
		[BrowsableForLocationType(Infragistics.UltraChart.Shared.Styles.LocationType.DataValues)]
		[LocalizedCategory("SR_330")]
		[LocalizedDescription("SR_335")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		public double ValueY
		{
			get
			{
				return _valueY;
			}
			set
			{
				_valueY = value;
				UpdateAll(false, true);
			}
		}
		/// <summary>
		/// Get or sets the row of the cell you wish to locate on.
		/// </summary>
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[BrowsableForLocationType(Infragistics.UltraChart.Shared.Styles.LocationType.RowColumn)]
		[LocalizedDescription("SR_336")]
		[NotifyParentProperty(true)]
		[Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[LocalizedCategory("SR_331")]
		public int Row
		{
			get
			{
				return _row;
			}
			set
			{
				
					// Row is stored without a range check, so negative or out-of-range rows are
					// accepted here.
					_row = value;
				
				UpdateAll(false, true);
			}
		}
		/// <summary>
		/// Get or sets the column of the cell you wish to locate on.
		/// </summary>
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[BrowsableForLocationType(Infragistics.UltraChart.Shared.Styles.LocationType.RowColumn)]
		[LocalizedCategory("SR_331")]
		[LocalizedDescription("SR_337")]
		[NotifyParentProperty(true)]
		[Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		public int Column
		{
			get
			{
				return _column;
			}
			set
			{
					// Column is stored without a range check, just like Row.
					_column = value;
				
				UpdateAll(false, true);
			}
		}
		/// <summary>
		/// Get or sets the x coordinate in either pixels or percentage.
		/// </summary>
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[BrowsableForLocationType(Infragistics.UltraChart.Shared.Styles.LocationType.Pixels | Infragistics.UltraChart.Shared.Styles.LocationType.Percentage)]
		[LocalizedDescription("SR_338")]
		[NotifyParentProperty(true)]
		[Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[LocalizedCategory("SR_332")]
		public double LocationX
		{
			get
			{
				return _locationX;
			}
			set
			{
				_locationX = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Get or sets the y coordinate in either pixels or percentage.
		/// </summary>
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		[BrowsableForLocationType(Infragistics.UltraChart.Shared.Styles.LocationType.Pixels | Infragistics.UltraChart.Shared.Styles.LocationType.Percentage)]
		[LocalizedCategory("SR_332")]
		[LocalizedDescription("SR_339")]
		[NotifyParentProperty(true)]
		[Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		public double LocationY
		{
			get
			{
				return _locationY;
			}
			set
			{
				_locationY = value;
				UpdateAll(false, true);
			}
		}
		#endregion
		/// <summary>
		/// Initializes a new instance of the <see cref="Location"/> class.
		/// </summary>
		public Location()
		{

		}
		/// <summary>
		/// Returns a new Location object that has the same values as the current instance.
		/// </summary>
		public Location Clone()
		{
			// Each assignment goes through a property setter, so every copied field also calls
			// UpdateAll on the new, still unattached object.
			Location loc = new Location();
			loc.Column = Column;
			loc.LocationX = LocationX;
			loc.LocationY = LocationY;
			loc.Row = Row;
			loc.Type = Type;
			loc.ValueX = ValueX;
			loc.ValueY = ValueY;
			return loc;
		}
		/// <summary>
		/// Returns whether or not the Location has the same values as the given Location.
		/// </summary>
		public bool Match(Location locationB)
		{
			// A null argument never matches. Doubles are compared with exact equality, so values
			// that differ by rounding count as different.
			if (locationB != null)
				return
				this.Column == locationB.Column &&
					this.LocationX == locationB.LocationX &&
					this.LocationY == locationB.LocationY &&
					this.Row == locationB.Row &&
					this.Type == locationB.Type &&
					this.ValueX == locationB.ValueX &&
					this.ValueY == locationB.ValueY;
			else
				return false;
		}
		/// <summary>
		/// Indicates whether or not the UltraChart should persist this object to the default visual layout file.
		/// </summary>
		/// <returns><b>False</b> if all of the Location values are equal to their defaults.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// The object is saved when any field differs from a new Location's values, for example
			// a Row of 1 with everything else at its default.
			return !Match(new Location());
		}
	}
}
