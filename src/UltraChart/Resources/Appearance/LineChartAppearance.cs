/*
 * Collects the line-chart drawing settings, together with the collections of chart text, line
 * appearances and empty-point styles that belong to one chart component. Each property setter
 * stores its value and then calls UpdateAll(false, true), so an edit is passed on as soon as it is
 * made. Every setting has a ShouldSerialize/Reset pair tied to a fixed default. The overall
 * ShouldSerialize combines these checks, so the object is persisted only when something departs
 * from those defaults. The component may be null at construction and supplied later through
 * SetComponent, which forwards it to the base and to both collections.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// DEPRECATED
	/// </summary>
	[ComVisible(true)]
	public class LineChartAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// DEPRECATED
		/// </summary>
		public LineChartAppearance() : this(null)
		{
		}


		/// <summary>
		/// These initial values must match what the ShouldSerialize and Reset methods below compare
		/// against and restore: 3 for thickness, DiamondAnchor for both caps and true for midpoint
		/// anchors.
		/// </summary>
		private int lineThickness = 3;
		private LineCapStyle startStyle = LineCapStyle.DiamondAnchor;
		private LineCapStyle endStyle = LineCapStyle.DiamondAnchor;
		/// <summary>
		/// No initializer; ShouldSerializeDrawStyle and ResetDrawStyle treat LineDrawStyle.Solid as
		/// the default.
		/// </summary>
		private LineDrawStyle drawStyle;
		private bool midPointAnchors = true;
		/// <summary>
		/// No initializer; the serialization check and the reset treat NullHandling.Zero as the
		/// default.
		/// </summary>
		private NullHandling nullHandling;
		/// <summary>
		/// The default is false, which is also what ResetHighLightLines restores.
		/// </summary>
		private bool highLightLines;
		/// <summary>
		/// Created with the object and exposed read-only through ChartText. Only ResetChartText
		/// replaces it, so a reference obtained before a reset no longer points at the live
		/// collection afterwards.
		/// </summary>
		private ChartTextCollection chartTextAppearance = new ChartTextCollection();

		/// <summary>
		/// DEPRECATED. Initializes a new instance of the <see cref="LineChartAppearance"/> class.
		/// </summary>
		public LineChartAppearance( IChartComponent component ) : base(component)
		{
			// Gives the text collection its cApp back-reference to this appearance. ResetChartText
			// must repeat this for each replacement collection.
			this.chartTextAppearance.cApp = this;
			// Create a new appearance collection.
			this._LineAppearances	= new LineAppearanceCollection(component );
			this._EmptyStyles		= new EmptyAppearanceCollection(component );
		}

		/// <summary>
		/// Gets or sets the lineThickness 
		/// </summary>
		[LocalizedDescription("SR_0")]
		[NotifyParentProperty(true)]
		public int Thickness
		{
			get
			{
				return lineThickness;
			}
			set
			{
				// The value is checked against the range 0 to 100 by ValidatePropertyInt, and the
				// field is written only after that call returns.
				ValidatePropertyInt( "Thickness", value, 0, 100 );
				lineThickness = value;
				this.UpdateAll( false, true );
			}
		}
		// Should serialize the Thickness.
		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeThickness()
		{
			// Thickness is written out only when it is not 3; for example, 5 is persisted and 3 is
			// not.
			return !(this.lineThickness == 3);
		}

		
		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetThickness()
		{
			// Set the property back to the default
			this.Thickness = 3;
		}

		/// <summary>
		/// Gets or sets the line StartStyle.
		/// </summary>
		[ NotifyParentProperty(true) ]
		[LocalizedDescription("SR_1")]
		public LineCapStyle StartStyle
		{
			get
			{
				return this.startStyle;
			}
			set
			{
				this.startStyle = value;
				UpdateAll(false, true);
			}
		}

		// Should serialize the StartStyle.

		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeStartStyle()
		{
			// Both cap styles follow the same rule: only a style other than DiamondAnchor is
			// persisted.
			return !(this.startStyle == LineCapStyle.DiamondAnchor);
		}

		
		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetStartStyle()
		{
			// Set the property back to the default
			
			this.StartStyle = LineCapStyle.DiamondAnchor;
		}
		/// <summary>
		/// Gets or sets the lineEndStyle.
		/// </summary>
		[ NotifyParentProperty(true) ]
		[LocalizedDescription("SR_2")]
		public LineCapStyle EndStyle
		{
			get
			{
				return this.endStyle;
			}
			set
			{
				this.endStyle = value;
				UpdateAll(false, true);
			}
		}

		// Should serialize the EndStyle.

		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeEndStyle()
		{
			return !(this.endStyle == LineCapStyle.DiamondAnchor);
		}

		
		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetEndStyle()
		{
			// Set the property back to the default
			this.EndStyle = LineCapStyle.DiamondAnchor;
		}
		/// <summary>
		/// Gets or sets the lineDrawStyle.
		/// </summary>
		[ NotifyParentProperty(true) ]
		[LocalizedDescription("SR_3")]
		public LineDrawStyle DrawStyle
		{
			get
			{
				return this.drawStyle;
			}
			set
			{
				this.drawStyle = value;
				UpdateAll(false, true);
			}
		}

		// Should serialize the DrawStyle.

		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeDrawStyle()
		{
			return !(this.drawStyle == LineDrawStyle.Solid);
		}

		
		/// <summary>
		/// DEPRECATED
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetDrawStyle()
		{
			// Set the property back to the default
			this.DrawStyle = LineDrawStyle.Solid;
		}

		/// <summary>
		/// Gets or sets the midPointAnchors.
		/// </summary>
		[ NotifyParentProperty(true) ]
		[LocalizedDescription("SR_4")]
		public bool MidPointAnchors
		{
			get
			{
				return this.midPointAnchors;
			}
			set
			{			
				this.midPointAnchors =  value;		
				UpdateAll(false, true);
			}
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeMidPointAnchors()
		{
			// True is the default, so only false needs to be persisted; ResetMidPointAnchors
			// restores true.
			return midPointAnchors == false;
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetMidPointAnchors()
		{
			this.MidPointAnchors = true;
		}

		/// <summary>
		/// Gets or sets the highLightLines.
		/// </summary>
		[ NotifyParentProperty(true) ]
		[LocalizedDescription("SR_4")]
		public bool HighLightLines
		{
			get
			{
				return this.highLightLines;
			}
			set
			{
				this.highLightLines =  value;
				UpdateAll(false, true);
			}
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeHighLightLines()
		{
			// False is the default, so the flag itself tells whether a value must be written.
			return highLightLines;
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetHighLightLines()
		{
			this.HighLightLines = false;
		}

		/// <summary>
		/// Gets or sets the nullHandling.
		/// </summary>
		[ NotifyParentProperty(true) ]
		[LocalizedDescription("SR_212")]
		public NullHandling NullHandling
		{
			get
			{
				return this.nullHandling;
			}
			set
			{			
				this.nullHandling =  value;		
				UpdateAll(false, true);
			}
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeNullHandling()
		{
			return this.nullHandling != NullHandling.Zero;
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetNullHandling()
		{
			// Writes the field directly rather than through the NullHandling setter, so no
			// UpdateAll call follows this reset, unlike the other Reset methods.
			this.nullHandling  = NullHandling.Zero;
		}		
		/// <summary>
		/// Gets or sets the ChartText.
		/// </summary>
		[
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		LocalizedDescription("SR_283"),
		Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)
		]
		public ChartTextCollection ChartText
		{
			get
			{
				return this.chartTextAppearance;
			}
		}

		// Should serialize the ChartText.
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeChartText()
		{
			// Chart text is persisted only when the collection holds at least one item; an empty
			// collection counts as the default.
			if (this.chartTextAppearance.Count == 0)
				return false;
			return true;
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetChartText()
		{
			// Replaces the collection rather than emptying it. The new instance therefore needs
			// its cApp back-reference set again, and UpdateAll is called here because no setter
			// runs.
			this.chartTextAppearance = new ChartTextCollection();
			this.chartTextAppearance.cApp = this;
			this.UpdateAll(false, true);
		}
		
		/// <summary>
		/// Returns true as soon as any check is true. The || operator stops at the first true, so
		/// later checks run only while all earlier ones are false. The checks cover both
		/// collections, the date-time flag and every line setting.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override bool ShouldSerialize()
		{
			return (
				ShouldSerializeLineAppearances() ||
				ShouldSerializeEmptyStyles() ||
				ShouldSerializeTreatDateTimeAsString() ||
				this.ShouldSerializeDrawStyle() ||
				this.ShouldSerializeEndStyle() ||
				this.ShouldSerializeMidPointAnchors() ||
				this.ShouldSerializeStartStyle() ||
				this.ShouldSerializeThickness() ||
				this.ShouldSerializeNullHandling() ||
				this.ShouldSerializeHighLightLines() ||
				this.ShouldSerializeChartText());
		}
    

    
		/// <summary>
		/// Defaults to true, matching the DefaultValue(true) attribute on the property and the
		/// value ResetTreatDateTimeAsString restores.
		/// </summary>
		private bool _TreatDateTimeAsString = true;

		
		/// <summary>
		/// Gets or sets the TreatDateTimeAsString.
		/// </summary>
		[
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true),
		DefaultValue(true),
		Infragistics.UltraChart.Resources.Editor.CompositeChartBrowsable(false),
		Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)
		]
		public virtual bool TreatDateTimeAsString
		{
			get
			{
				return this._TreatDateTimeAsString;
			}
			set
			{
				this._TreatDateTimeAsString = value;
				// In design mode the component is asked to reset its demo data before UpdateAll
				// runs. The null check lets this setter work while no component is attached.
				if (this.component != null && this.component.IsDesignMode())
					this.component.ResetDemoData();
				this.UpdateAll(false, true); 
			}
		}


		
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetTreatDateTimeAsString()
		{
			this.TreatDateTimeAsString = true;
		}

		// Should serialize the TreatDateTimeAsString.

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeTreatDateTimeAsString()
		{
			// Only false is written out, since true is the default.
			return (this.TreatDateTimeAsString == false);
		}

		/// <exclude/>
		public override void SetComponent( IChartComponent component )
		{
			// The base takes the component first, then the same component is handed to both
			// collections so they stay bound to the one this appearance uses.
			base.SetComponent( component );
			this.LineAppearances.SetComponent( component );
			this.EmptyStyles.SetComponent( component );
			// Demo data is reset only in design mode, and only when the given component is not the
			// same reference as ChartComponent. That comparison is made after base.SetComponent
			// has run.
			if ( component != null && component.IsDesignMode() && ( (IChartComponent) component != this.ChartComponent ) )
				component.ResetDemoData();
		}

		/// <summary>
		/// Contains a collection of LineAppearance objects.
		/// </summary>
		[
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		LocalizedDescription("SR_20063_15"),
		Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)
		]
		public virtual LineAppearanceCollection LineAppearances
		{
			get
			{
				return this._LineAppearances;
			}
		}

		/// <exclude/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected virtual bool ShouldSerializeLineAppearances()
		{
			// Line appearances are persisted only when at least one is present.
			return (this.LineAppearances.Count > 0);
		}

		/// <exclude/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ResetLineAppearances( )
		{
			// Empties the existing collection in place instead of replacing it, so the same
			// instance stays in use.
			this.LineAppearances.Clear();
		}

		/// <summary>
		/// Assigned once in the constructor and never reassigned; the LineAppearances getter
		/// returns it directly.
		/// </summary>
		private LineAppearanceCollection	_LineAppearances;
		/// <exclude/>
		[
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		LocalizedDescription("SR_20063_16"),
		Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)
		]
		public virtual EmptyAppearanceCollection EmptyStyles
		{
			get
			{
				return this._EmptyStyles;
			}
		}

		/// <exclude/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected virtual bool ShouldSerializeEmptyStyles()
		{
			// As with line appearances, an empty collection counts as the default.
			return (this.EmptyStyles.Count > 0);
		}

		/// <exclude/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ResetEmptyStyles()
		{
			this.EmptyStyles.Clear();
		}
		/// <summary>
		/// Like _LineAppearances, it is created in the constructor and afterwards only cleared,
		/// never reassigned.
		/// </summary>
		private EmptyAppearanceCollection	_EmptyStyles;
    

	}
}
