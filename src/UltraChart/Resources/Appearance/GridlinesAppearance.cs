/*
 * Holds the visibility, color, alpha, draw style and thickness settings for one set of chart
 * gridlines, with defaults chosen by whether the set is major or minor. The internal constructor
 * stores the grid type before loading defaults from DefaultConstants. Each public setter stores
 * its value and then calls UpdateParentProperty, so the owning ChartAppearance is told of the
 * change. The Reset methods put the type-specific defaults back through those setters, and Clone
 * builds a new instance attached to the same parent and property name.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Infragistics.UltraChart.Resources.Appearance
{
	[ComVisible(true)]
	public class GridlinesAppearance : AppearanceHelper, ICloneable
	{
		#region GridlinesType enum
		/// <summary>
		/// Selects which DefaultConstants values InitializeDefaults and the Reset methods apply.
		/// </summary>
		internal enum GridlinesType
		{
			Major, Minor
		}
		#endregion
		/// <summary>
		/// Changed only through SetGridType. The parameterless constructor leaves it at Major, the
		/// enum's first value.
		/// </summary>
		private GridlinesAppearance.GridlinesType gridType;
		private bool visible = false;
		private Color color = new Color();
		/// <summary>
		/// Kept apart from color because the Color setter does not touch it, so assigning a new
		/// color leaves the stored alpha level as it was.
		/// </summary>
		private byte alpha = new Color().A;
		private LineDrawStyle lineStyle = LineDrawStyle.Solid;
		private int thickness = 1;


		#region Constructor
		/// <summary>
		/// Skips InitializeDefaults, so the fields keep their initializers: not visible, an empty
		/// Color, and that empty color's alpha.
		/// </summary>
		public GridlinesAppearance()
		{
		}
		internal GridlinesAppearance( ChartAppearance parent, string property, GridlinesAppearance.GridlinesType gridType )
			: base( parent, property )
		{
			// The grid type must be stored first, because InitializeDefaults branches on it.
			this.SetGridType( gridType );
			this.InitializeDefaults( );
		}
		#endregion		
		#region Properties (Visible)

		#region Visible
		/// <summary>
		/// Determines whether or not the gridlines are displayed within the chart.
		/// </summary>
		/// <valid>(true, false)</valid>
		/// <default>(Gridlines.Major=true, Gridlines.Minor=false)</default>
		[NotifyParentProperty(true)]
		[LocalizedDescription( "SR_77" ) ]
		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				visible = value;					
				this.UpdateParentProperty( );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeVisible( )
		{
			// Returns true unconditionally, so Visible is written out even when it equals its
			// default. The other four ShouldSerialize methods here behave the same way.
			return true;
		}
		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetVisible( )
		{
			// Minor gridlines reset to hidden and major gridlines to shown, the same values
			// InitializeDefaults sets.
			if ( this.gridType == GridlinesType.Major )
				this.Visible = true;
			else 
				this.Visible = false;
		}
		#endregion
		#endregion

	
		#region Properties (DrawStyle)

		#region DrawStyle
		/// <summary>
		/// Determines the draw style of gridlines (solid, dotted, dashed, etc.).
		/// </summary>
		[LocalizedDescription( "SR_78" ) ]
		[Editor("Infragistics.UltraChart.Resources.Editor.LineStyleEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public LineDrawStyle DrawStyle
		{
			get
			{
				return lineStyle;
			}
			set
			{
				lineStyle = value ;					
				this.UpdateParentProperty( );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeDrawStyle( )
		{
			return true;
		}
		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetDrawStyle( )
		{
			if ( this.gridType == GridlinesType.Major )
				this.DrawStyle = DefaultConstants.D_AxisMajorGridLineStyle.DrawStyle;
			else 
				this.DrawStyle = DefaultConstants.D_AxisMinorGridLineStyle.DrawStyle;
		}
		#endregion
		#endregion

		#region Properties (Color)

		#region Color
		/// <summary>
		/// Determines the Color of the gridlines
		/// </summary>
		/// <valid>All color values are valid.</valid>
		/// <remarks>The AlphaLevel of the gridlines is defaulted to their respective color alpha values.</remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription( "SR_79" ) ]
		public Color Color
		{
			get
			{
				return color ;
			}
			set
			{
				color = value ;					
				this.UpdateParentProperty( );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeColor( )
		{
			return true;
		}
		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetColor( )
		{
			if ( this.gridType == GridlinesType.Major )
				this.Color = DefaultConstants.D_AxisMajorGridLineColor;
			else
				this.Color = DefaultConstants.D_AxisMinorGridLineColor;
		}
		#endregion
		#endregion

		#region Properties (Thickness)

		#region Thickness
		/// <summary>
		/// Determines the Thickness of the Gridlines
		/// </summary>
		/// <valid>[0,100]</valid>
		/// <default>1</default>
		[Editor("Infragistics.UltraChart.Resources.Editor.LineThicknessEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[LocalizedDescription( "SR_80" ) ]
		[DefaultValue( 1 )]
		public int Thickness
		{
			get
			{
				return thickness ;
			}
			set
			{
				// The range check against 0 to 100 runs before the field is written.
				this.ValidatePropertyInt( "Thickness", value, 0, 100 );
				this.thickness = value ;
				this.UpdateParentProperty( );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeThickness( )
		{
			return true;
		}
		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetThickness( )
		{
			// Both grid types share a thickness default of 1, so this method does not branch on
			// gridType.
			this.Thickness = 1;
		}
		#endregion
		#endregion

		#region Properties (AlphaLevel)

		#region AlphaLevel
		/// <summary>
		/// Determines the alpha/opacity level of the Gridlines
		/// </summary>
		/// <valid>[0,255]</valid>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.UltraChart.Resources.Editor.OpacityEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription( "SR_81" ) ]
		public byte AlphaLevel
		{
			get
			{
				return alpha ;
			}
			set
			{
				alpha = value ;					
				this.UpdateParentProperty( );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeAlphaLevel( )
		{
			return true;
		}
		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetAlphaLevel( )
		{
			// Takes the alpha of the type's default color, not of the current Color. After Color
			// has been changed, a reset alpha still follows DefaultConstants.
			if ( this.gridType == GridlinesType.Major )
				this.AlphaLevel = DefaultConstants.D_AxisMajorGridLineColor.A;
			else
				this.AlphaLevel = DefaultConstants.D_AxisMinorGridLineColor.A;
		}
		#endregion
		#endregion
		#region ShouldSerialize
		[ EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerialize()
		{
			// Every ShouldSerialize method it tests returns true, so the first test already
			// decides the result and this method always returns true.
			if ( this.ShouldSerializeAlphaLevel() ||
				this.ShouldSerializeColor() ||
				this.ShouldSerializeDrawStyle() ||
				this.ShouldSerializeThickness() ||
				this.ShouldSerializeVisible() )
				return true;
			
			return false;
				
		}

		public override string ToString()
		{
			// Produces "(Gridlines Visible)" or "(Gridlines Not Visible)" from the visible field.
			return "(Gridlines " + (this.visible ? "" : "Not ") + "Visible)";
		}

		object ICloneable.Clone( )
		{
			return this.Clone( );
		}
		public GridlinesAppearance Clone( )
		{
			// The clone shares the parent and property name, so its setters notify the same
			// parent. Each of the five assignments below makes its own UpdateParentProperty call.
			GridlinesAppearance clone = new GridlinesAppearance( this.parentAppearance, this.appearanceProperty, this.gridType );
			clone.AlphaLevel = this.AlphaLevel;
			clone.Color = this.Color;
			clone.DrawStyle = this.DrawStyle;
			clone.Thickness = this.Thickness;
			clone.Visible = this.Visible;
			return clone;
		}
		#endregion ShouldSerialize

		#region Internal Methods
		private void InitializeDefaults( )
		{
			if ( this.gridType == GridlinesType.Major )
			{
				this.visible = true;
				this.color = DefaultConstants.D_AxisMajorGridLineColor;
				this.lineStyle = DefaultConstants.D_AxisMajorGridLineStyle.DrawStyle;
			}
			else
			{
				this.visible = false;
				this.color = DefaultConstants.D_AxisMinorGridLineColor;
				this.lineStyle = DefaultConstants.D_AxisMinorGridLineStyle.DrawStyle;
			}
			// Alpha is derived from the chosen default color. Thickness is not set here and keeps
			// its initializer of 1.
			this.alpha = this.color.A;
		}
		internal void SetGridType( GridlinesAppearance.GridlinesType gridType )
		{
			this.gridType = gridType;
		}
		#endregion
	}
}
