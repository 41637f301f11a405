using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources.Editor;

using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Encapsulates all the settings needed to draw a line.  This object is used to define individual lines
	/// in a series (of type Category Series, XY, Scatter or Financial)
	/// </summary>
	[TypeConverter( typeof( ChartCollectionObjectConverter ) )]
	[ComVisible(true)]
	public class LineAppearance : ChartAppearance, ICloneable
	{
		#region Private Variables

		/// <summary>
		/// Created in the constructor, so it is non-null unless a caller assigns null.
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.LineStyle _LineStyle;
		private int _Thickness = 1;
		private float _SplineTension = 0.0f;
		private string _Key;
		private IconAppearance _IconAppearance;

		#endregion

		#region Constructor

		/// <summary>
		/// Initalizes a new instance of the <see cref="LineAppearance"/>
		/// </summary>
		public LineAppearance()
			: this((IChartComponent)null)
		{
		}

		/// <summary>
		/// Initalizes a new instance of the <see cref="LineAppearance"/>
		/// </summary>
		/// <param name="chartComponent">Chart the apperance is associated with.</param>
		public LineAppearance(IChartComponent chartComponent)
		{
			// The line style gets this appearance as parent under "LineStyle". The parameterless
			// constructor passes a null chart component.
			this._LineStyle = new Infragistics.UltraChart.Shared.Styles.LineStyle(this, "LineStyle", chartComponent);
			// The icon starts with the same chart component as the line, which may be null.
			this._IconAppearance = new IconAppearance(chartComponent);
		}

		#endregion // Constructor

		#region LineStyle

		/// <summary>
		/// This property sets the line style of a given line in a series.
		/// </summary>
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("SR_20063_04")]
		public virtual Infragistics.UltraChart.Shared.Styles.LineStyle LineStyle
		{
			get	{ return this._LineStyle; }
			set
			{
				this._LineStyle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		///  This property determines if the designer needs to serialize this property and LineStyle properties.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeLineStyle()
		{
			// A null LineStyle is reported as needing serialization rather than as the default.
			if (this.LineStyle != null)
				return this.LineStyle.ShouldSerialize();
			else
				return true;
		}

		/// <summary>
		/// Resets the LineStyle property to its default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetLineStyle()
		{
			// A null LineStyle is rebuilt with this as parent. An existing one is reset in place,
			// so other references to it see the reset.
			if (this.LineStyle == null)
				this.LineStyle = new LineStyle(this, "LineStyle", this.ChartComponent);
			else
				this.LineStyle.Reset();
		}		
		#endregion // LineStyle

		#region Thickness

		/// <summary>
		/// This property sets the thickness of the line.
		/// 
		/// </summary>
		[LocalizedDescription("SR_20063_06")]
		[DefaultValue(1)]
		public virtual int Thickness
		{
			get { return this._Thickness; }
			set
			{
				this._Thickness = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		///  This property determines if the designer needs to serialize this property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeThickness()
		{
			// Only a thickness other than 1 is persisted. Thickness has no range check in its
			// setter.
			return this.Thickness != 1;
		}

		/// <summary>
		/// Resets the Thickness property to its default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetThickness()
		{
			this.Thickness = 1;
		}		
		#endregion // Thickness

		#region SplineTension

		/// <summary>
		/// This property sets the tension that is applied to the line.
		/// </summary>
		[LocalizedDescription("SR_20063_07")]
		[DefaultValue(0.0f)]
		public virtual float SplineTension
		{
			get { return this._SplineTension; }
			set
			{
				// Tension must lie between 0 and 1, inclusive. An out-of-range value is rejected
				// before the field changes.
				this.ValidatePropertyDouble("SplineTension", value, 0.0d, 1.0d);
				this._SplineTension = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		///  This property determines if the designer needs to serialize this property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeSplineTension()
		{
			return this.SplineTension != 0.0f;
		}

		/// <summary>
		/// Resets the SplineTension property to its default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetSplineTension()
		{
			this.SplineTension = 0.0f;
		}
		
		#endregion // SplineTension

		#region Key

		/// <summary>
		/// This property returns or sets the key of this <see cref="LineAppearance"/>
		/// </summary>
		[DefaultValue(null)]
		[LocalizedDescription("SR_20063_08")]
		public virtual string Key
		{
			get { return this._Key; }
			set
			{
				this._Key = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		///  This property determines if the designer needs to serialize this property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeKey()
		{
			// Null and empty keys both count as unset.
			return this.Key != null && this.Key.Length > 0;
		}

		/// <summary>
		/// Resets the Key property to its default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetKey()
		{
			this.Key = null;
		}
		
		#endregion // Key

		#region IconAppearance
		
		/// <summary>
		/// This property returns or sets the IconAppearance for this <see cref="LineAppearance"/>
		/// </summary>
		[LocalizedDescription("SR_20063_09")]
		[NotifyParentProperty(true)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual IconAppearance IconAppearance
		{
			// Read-only. The icon object is replaced only inside Clone, on the new instance.
			get { return this._IconAppearance; }
		}

		/// <summary>
		///  This property determines if the designer needs to serialize this property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeIconAppearance()
		{
			return this.IconAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the IconAppearance property to its default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetIconAppearance()
		{
			this.IconAppearance.Reset();
		}
		
		#endregion IconAppearance

		#region ToString

		/// <summary>
		/// Used by the IDE designer to display the current value of this object.
		/// </summary>
		/// <returns>Returns a string representing the current value of this object.</returns>
		public override string ToString()
		{
			// Without a key, a fixed, non-localized type name is shown.
			if (this.Key != null && this.Key.Length > 0)
				return this.Key;
			return "LineAppearance"; // don't localize
		}
		#endregion // ToString

		#region ICloneable Members

		/// <summary>
		/// Creates a new instance of the <see cref="LineAppearance"/>
		/// </summary>
		/// <returns>Returns a new instance of teh <see cref="LineAppearance"/></returns>
		public virtual LineAppearance Clone()
		{
			// The copy shares this ChartComponent. LineStyle and IconAppearance are copied through
			// their own Clone methods, so the two lines do not share those child objects.
			LineAppearance l = new LineAppearance(this.ChartComponent);
			l.Key = this.Key;
			l.LineStyle = this.LineStyle.Clone();
			l.SplineTension = this.SplineTension;
			l.Thickness = this.Thickness;
			// Assigned to the field because IconAppearance has no setter.
			l._IconAppearance = this.IconAppearance.Clone();
			return l;
		}

		/// <summary>
		/// Returns a clone of this instance
		/// </summary>
		/// <returns>New instance of the LineAppearance</returns>
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		#endregion

		#region SetComponent

		/// <summary>
		/// Overriden. Called by the parent of this apperance so that the component reference
		/// can be passed down the object tree.
		/// </summary>
		/// <param name="component"></param>
		public override void SetComponent( IChartComponent component )
		{
			// The base component is set first, then passed down to the child appearances. The
			// children are updated only when LineStyle is non-null.
			base.SetComponent( component );

			// Reset child components of this compound appearance
			if ( this.LineStyle != null )
			{
				this.LineStyle.SetComponent( component );
				this.IconAppearance.SetComponent( component );
			}
		}
		#endregion SetComponent

		#region ShouldSerialize
		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove.
		/// </summary>
		/// <returns>True if value has been changed or set by property grove.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerialize()
		{
			// Any changed child or own property makes the whole line persisted.
			return (ShouldSerializeIconAppearance() ||
				ShouldSerializeKey() || 
					ShouldSerializeLineStyle() ||
					ShouldSerializeSplineTension() ||
					ShouldSerializeThickness());
		}
		#endregion // ShouldSerialize
		#region Reset
		/// <summary>
		/// Resets all of the properties to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Reset()
		{
			// Calls each Reset method once. Each one goes through its own reset path.
			ResetIconAppearance();
			ResetKey();
			ResetLineStyle();
			ResetSplineTension();
			ResetThickness();
		}
		#endregion // Reset
	}
}
