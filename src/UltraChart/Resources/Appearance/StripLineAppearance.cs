using System;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// This Appearance Object is used to customize the display of the StripLine in ChartArea.
	/// </summary>
	[ ComVisible(true) ]
	public class StripLineAppearance : AppearanceHelper, ICloneable
	{
		/// <summary>
		/// Creates a StripLineAppearance instance.
		/// </summary>
		public StripLineAppearance()
		{
			// Both constructors create a PaintElement, so PE is non-null unless null is assigned
			// to it later.
			this.initPaintElement();
		}

		internal StripLineAppearance(ChartAppearance parent, string property) : base(parent, property)
		{
			this.initPaintElement();
		}

		private	bool visible = false;
		private PaintElement pe = null;
		private int interval = 2;

		private void	initPaintElement()
		{
			this.pe = new PaintElement(this, "PE");
		}

		/// <summary>
		/// Shared by all instances as a static field.
		/// </summary>
		private static DefaultPaintElement defaultPE = new DefaultPaintElement(255, 255, 125, 2, DefaultConstants.D_StripLineStroke, false, 
			DefaultConstants.D_StripLineStartColor, DefaultConstants.D_StripLineEndColor, WrapMode.Tile, FillHatchStyle.None, GradientStyle.None, PaintElementType.SolidFill);

		#region StripLine Appearance Properties

		#region Visible

		/// <summary>
		/// Gets or sets a value that determines whether StripLines are visible or not.
		/// </summary>
		/// <value>The default is false.</value>
		/// <remarks>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// <para class="code">
		/// How to specify the settings.<br />
		/// chart.ChartArea14.StripLines(0).Visible = true
		/// </para>
		/// </remarks>
		[ NotifyParentProperty(true) ]
		[ DefaultValue (false) ]
		[ LocalizedDescription("SR_218") ]
		public bool Visible
		{
			get	{ return visible; }
			set	
			{ 
				visible = value;
				
				UpdateParentProperty();
			}
		}

		/// <summary>
		/// Since the default is false, the value is written only when it is true.
		/// </summary>
		protected bool ShouldSerializeVisible()
		{
			return visible;
		}

		public void ResetVisible()
		{
			// Writes the field directly, so the parent is not notified.
			visible = false;
		}

		#endregion // Visible

		#region Interval

		/// <summary>
		/// Gets or sets a value that specifies the interval at which the StripLines appear.
		/// </summary>
		/// <value>The default is 2.</value>
		/// <remarks>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// <para class="code">
		/// How to specify the settings.<br />
		/// chart.ChartArea14.StripLines(0).Interval = 2
		/// </para>
		/// </remarks>
		[ LocalizedDescription("SR_219") ]
		[ DefaultValue (2) ]
		[ NotifyParentProperty(true) ]
		public int Interval
		{
			get	{ return this.interval; }
			set	
			{ 
				// Interval must be at least 1; zero or negative values throw before anything is
				// stored.
				this.ValidatePropertyInt("Interval", value, 1, Int32.MaxValue);

				this.interval = value;
				
				UpdateParentProperty();
			}
		}

		protected bool ShouldSerializeInterval()
		{
			return this.interval != 2;
		}

		public void ResetInterval()
		{
			// Writes the field directly, so the parent is not notified.
			this.interval = 2;
		}
		#endregion // Interval

		#region PE

		/// <summary>
		/// Gets or sets the <see cref="PaintElement"/> object to specifies the appearance of StripLine.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Setting this property to other value will overwrite an appearance of an assigned parent.
		/// </para>
		/// <para class="code">
		/// How to specify the settings.<br />
		/// chart.ChartArea14.StripLines(0).PE
		/// </para>
		/// </remarks>
		[ LocalizedDescription("SR_220") ]
		[ NotifyParentProperty(true) ]
		[ Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ TypeConverter (typeof(PaintElementConverter)) ]
		public PaintElement PE
		{
			get	{ return pe; }
			set	
			{ 
				// There is no null check here; ShouldSerializePE and ResetPE dereference PE.
				pe = value;

				UpdateParentProperty();
			}
		}

		protected bool ShouldSerializePE()
		{
			// Persistence is delegated to the PaintElement's own default comparison.
			return this.PE.ShouldSerialize();
		}

		public void ResetPE()
		{
			this.PE.ResetAll();
		}

		#endregion PE

		#endregion StripLine Appearance Properties

		#region ShouldSerialize & Reset

		/// <summary>
		/// Determines if the Appearance object has been changed (that is, if it needs to be serialized).
		/// </summary>
		/// <returns>true if the object has changed from the default settings; otherwise, false.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public bool ShouldSerialize()
		{
			// PE is checked first; the line is written if any of the three settings differs from
			// its default.
			return this.ShouldSerializePE()
				|| this.ShouldSerializeVisible()
				|| this.ShouldSerializeInterval();
		}

		/// <summary>
		/// Creates a textual description of the StripLineAppearance.
		/// </summary>
		/// <returns>The textual description.</returns>
		public override string ToString()
		{
			// Gives "(StripLines Visible)" or "(StripLines Not Visible)".
			return "(StripLines " + (!this.visible ? "Not " : "" ) + "Visible)" ;
		}
		#endregion ShouldSerialize & Reset

		#region ICloneable Members
		object ICloneable.Clone()
		{
			return Clone();
		}
		
		/// <summary>
		/// Creates a copy of this Appearance object.
		/// </summary>
		/// <returns>A new object that is a copy of this Appearance object</returns>
		public StripLineAppearance Clone() 
		{
			// The clone keeps the same parent and property, so its setters notify that parent.
			StripLineAppearance stripLineAppearance = new StripLineAppearance(this.parentAppearance, this.appearanceProperty);

			stripLineAppearance.component = this.component;
			stripLineAppearance.Interval = this.Interval;
			// The PaintElement is cloned, not shared, unlike the element copying in
			// SkinAppearance.Clone.
			stripLineAppearance.PE = this.PE.Clone();
			stripLineAppearance.Visible = this.Visible;

			return stripLineAppearance;
		}
		#endregion ICloneable Members
	}
}
