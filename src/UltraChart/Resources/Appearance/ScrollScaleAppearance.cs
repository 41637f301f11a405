using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// This Appearance Object is used to customize the behavior of the horizontal scrollbar.
	/// </summary>
	[ ComVisible(true) ]
	public class ScrollScaleAppearance : AppearanceHelper, ICloneable
	{
		/// <summary>
		/// These constants feed both the DefaultValue attributes and the ShouldSerialize/Reset
		/// methods, so changing one changes both.
		/// </summary>
		private const int WIDTH_DEFAULT		= 15;
		private const int HEIGHT_DEFAULT	= 10;
		private const bool VISIBLE_DEFAULT	= false;

		private bool sbVisible = false;
		private int sbWidth = WIDTH_DEFAULT;
		private int sbHeight = HEIGHT_DEFAULT;
		private double _Scroll = 0;
		/// <summary>
		/// Scale defaults to 1.0 (full range shown) and Scroll to 0.0 (left end); the
		/// ShouldSerialize checks below depend on these exact values.
		/// </summary>
		private double _Scale = 1.0f;

		/// <summary>
		/// Creates a ScrollScaleAppearance instance.
		/// </summary>
		public ScrollScaleAppearance()
		{
		}

		/// <summary>
		/// Creates a ScrollScaleAppearance instance of an Appearance Object that belongs to the Appearance of ChartArea.
		/// </summary>
		/// <param name="parent">An Appearance Object is an Appearance Object of ChartArea.</param>
		/// <param name="property">Must be ScrollScale.</param>
		public ScrollScaleAppearance(ChartAppearance parent, string property)
			: base(parent, property)
		{
		}

		#region ScrollScaleAppearance Appearance Properties
	
		#region Width
		/// <summary>
		/// Gets or sets a width of a scroll indicator.
		/// </summary>
		/// <value>The default is 15.</value>
		/// <remarks>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// <para class="code">
		/// ChartArea14 scrollScale follows its current Appearance.
		/// </para>
		/// </remarks>
		[ NotifyParentProperty(true) ]
		[ DefaultValue (WIDTH_DEFAULT) ]
		[ LocalizedDescription("SR_241") ]
		public int Width
		{
			get { return sbWidth; }
			set
			{
				// Width has no range check, so zero and negative values are stored as given.
				sbWidth = value;
			
				// Changes go to the parent appearance rather than through UpdateAll, since this
				// object belongs to a ChartArea property.
				UpdateParentProperty();
			}
		}

		/// <summary>
		/// Indicates whether the Width has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the value of Width is not the same as the default value (15).</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected virtual bool ShouldSerializeWidth()
		{
			return (Width != WIDTH_DEFAULT);
		}

		/// <summary>
		/// Resets the Width.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Calling ResetWidth will set the Width property to its default value (15).
		/// </para>
		/// </remarks>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public virtual void ResetWidth()
		{
			Width = WIDTH_DEFAULT;
		}

		#endregion Width

		#region Height
		/// <summary>
		/// Gets or sets a height of a scroll indicator.
		/// </summary>
		/// <value>The default is 10.</value>
		/// <remarks>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// <para class="code">
		/// ChartArea14 scrollScale follows its current Appearance.
		/// </para>
		/// </remarks>
		[ NotifyParentProperty(true) ]
		[ DefaultValue (HEIGHT_DEFAULT) ]
		[ LocalizedDescription("SR_242") ]
		public int Height
		{
			get { return sbHeight; }
			set	
			{
				// Height, like Width, is not range checked.
				sbHeight = value;

				UpdateParentProperty();
			}
		}

		/// <summary>
		/// Indicates whether the Height has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the value of Height is not the same as the default value (10).</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected virtual bool ShouldSerializeHeight()
		{
			return (Height != HEIGHT_DEFAULT);
		}

		/// <summary>
		/// Resets the Height.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Calling ResetHeight will set the Height property to its default value (10).
		/// </para>
		/// </remarks>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public virtual void ResetHeight()
		{
			this.Height = HEIGHT_DEFAULT;
		}
		#endregion Height

		#region Visible
		/// <summary>
		/// Gets or sets a value whether the horizontal scroll indicator is visible or invisible.
		/// </summary>
		/// <value>The default is false.</value>
		/// <remarks>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// <para class="code">
		/// ChartArea14 scrollScale follows its current Appearance.
		/// </para>
		/// </remarks>
		[ NotifyParentProperty(true) ]
		[ DefaultValue (VISIBLE_DEFAULT) ]
		[ LocalizedDescription("SR_243") ]
		public bool Visible
		{
			get { return sbVisible; }
			set	
			{
				sbVisible = value;
			
				UpdateParentProperty();
			}
		}

		/// <summary>
		/// Indicates whether the Visible has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the value of Visible is not the same as the default value (false).</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected virtual bool ShouldSerializeVisible()
		{
			// Since the default is false, "differs from default" is the same as "is true".
			return this.Visible;
		}

		/// <summary>
		/// Resets the Visible.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Calling ResetVisible will set the Visible property to its default value (false).
		/// </para>
		/// </remarks>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public virtual void ResetVisible()
		{
			this.Visible = VISIBLE_DEFAULT;
		}

		#endregion Visible

		#region Scroll
		/// <summary>
		/// Gets or sets a position of a scroll indicator.
		/// </summary>
		/// <value>The default is 0.0</value>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// <para class="body">
		/// Input value must be in the range of 0.0 and 1.0.
		/// </para>
		/// </exception>
		/// <remarks>
		/// <para class="body">
		/// Value 0.0 indicates the left end of a scroll indicator.
		/// Value 1.0 indicates the right end of a scroll indicator.
		/// </para>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// <para class="code">
		/// ChartArea14 scrollScale follows its current Appearance.
		/// </para>
		/// </remarks>
		[ LocalizedDescription("SR_262") ]
		public virtual double Scroll
		{
			get	{ return _Scroll; }
			set	
			{
				// Outside 0.0 to 1.0 the setter throws before anything is stored, so the old value
				// and the parent stay unchanged.
				ValidatePropertyDouble("Scroll", value, 0.0, 1.0);

				_Scroll = value;

				UpdateParentProperty();
			}
		}

		/// <summary>
		/// Indicates whether the Scroll has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the value of Scroll is not the same as the default value (0.0).</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeScroll()
		{
			// Valid values are never below 0, so "greater than 0" is the same as "not the default
			// 0.0".
			return _Scroll > 0.0f;
		}

		/// <summary>
		/// Resets the Scroll.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected void ResetScroll()
		{
			// Goes through the setter so the parent is notified as well.
			Scroll = 0.0;
		}
		#endregion Scroll

		#region Scale
		/// <summary>
		/// Gets or sets the size of a scroll indicator.
		/// </summary>
		/// <value>The default is 1.0.</value>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// <para class="body">
		/// Input value must be in the range of 0.0 and 1.0.
		/// </para>
		/// </exception>
		/// <remarks>
		/// <para class="body">
		/// When a value of this property is 1.0, a scroll indicator is showed as a whole.
		/// If its size is smaller than 1.0, the size of scroll indicator will be smaller accordingly.
		/// Please notice that ChartArea::SpaceBefore takes an effect only when this property value is 1.0.
		/// </para>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// <para class="code">
		/// ChartArea14 scrollScale follows its current Appearance.
		/// </para>
		/// </remarks>
		[ LocalizedDescription("SR_263") ]
		public virtual double Scale
		{
			get	{ return _Scale; }
			set	
			{
				// Scale must be within 0.0 to 1.0. For example, 0.25 shows a quarter of the range
				// and 1.0 shows all of it.
				ValidatePropertyDouble("Scale", value, 0.0, 1.0);

				_Scale = value;

				UpdateParentProperty();
			}
		}

		/// <summary>
		/// Indicates whether the Scale has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the value of Scale is not the same as the default value (1.0).</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeScale()
		{
			// Valid values are never above 1, so "less than 1" is the same as "not the default
			// 1.0".
			return _Scale < 1.0f;
		}

		/// <summary>
		/// Resets the Scale.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected void ResetScale()
		{
			Scale = 1.0;
		}
		#endregion Scale

		#endregion ScrollScaleAppearance Appearance Properties

		#region ICloneable Members

		object ICloneable.Clone() 
		{
			return Clone();
		}

		/// <summary>
		/// Creates a copy of this Appearance object.
		/// </summary>
		/// <returns>A new object that is a copy of this Appearance object </returns>
		public ScrollScaleAppearance Clone() 
		{
			// The copy is attached to the same parent and property name, so its changes also reach
			// the parent appearance.
			ScrollScaleAppearance scaleAppearance = new ScrollScaleAppearance(this.parentAppearance, this.appearanceProperty);

			// The component is copied before the setters run, so each setter below already sees
			// it.
			scaleAppearance.component = this.component;
			scaleAppearance.Height = this.Height;
			// The value is copied through the range-checked setter; it was accepted once, so it
			// cannot throw here.
			scaleAppearance.Scale = this.Scale;
			scaleAppearance.Scroll = this.Scroll;
			scaleAppearance.Visible = this.Visible;
			scaleAppearance.Width = this.Width;

			return scaleAppearance;
		}

		#endregion

		#region ShouldSerialize & Reset

		/// <summary>
		/// Determines if the Appearance object has been changed (that is, if it needs to be serialized).
		/// </summary>
		/// <returns>true if the object has changed from the default settings; otherwise, false.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public virtual bool ShouldSerialize()
		{
			// The object is persisted if any one of its five properties is not at its default.
			return ( this.ShouldSerializeScale()
				|| this.ShouldSerializeScroll()
				|| this.ShouldSerializeWidth()
				|| this.ShouldSerializeHeight()
				|| this.ShouldSerializeVisible());
		}

		/// <summary>
		/// Resets the Appearance.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public virtual void Reset()
		{
			// Each reset goes through its property setter, so the parent is notified once per
			// property.
			this.ResetScale();
			this.ResetScroll();
			this.ResetWidth();
			this.ResetHeight();
			this.ResetVisible();
		}
		#endregion ShouldSerialize & Reset
	}
}
