using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// <p>Class ClipTextAxisLabelLayoutBehavior.</p>
	/// <p class="body">This layout behavior does not use pixels, rotation or position, and simply
	/// determines how the text of the axis labels should be handled when they are clipped. The following properties
	/// describe and control the clipping behavior.
	/// </p>
	/// </summary>
	[ComVisible(true)]
	public class ClipTextAxisLabelLayoutBehavior : AxisLabelLayoutBehavior
	{
		#region Member Variables

		/// <summary>
		/// Defaults here must stay in step with the DefaultValue attributes, the ShouldSerialize
		/// methods and the Reset methods below; if they drift apart, the designer serializes values
		/// that were never changed.
		/// </summary>
		private StringTrimming				_Trimming			= StringTrimming.EllipsisCharacter;
		private bool						_ClipText			= true;
		private bool						_HideText			= true;

		#endregion	//Member Variables


		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="chartComponent">Reference to a ChartComponent owner.</param>
		public ClipTextAxisLabelLayoutBehavior( IChartComponent chartComponent ) : base( chartComponent )
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ClipTextAxisLabelLayoutBehavior( ) : this( null )
		{
		}

		#endregion	//Constructor


		#region Properties

		#region Public
		/// <summary>
		/// Gets or sets the way that text is cut off.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is EllipsisCharacter.</p>
		/// <p class="body">See <see cref="System.Drawing.StringTrimming"/> for more information on the
		/// different setting possibilities.</p>
		/// </remarks>
		/// <seealso cref="System.Drawing.StringTrimming"/>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[DefaultValue(StringTrimming.EllipsisCharacter)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("SR_20062_10")]
		public virtual StringTrimming Trimming
		{
			get
			{
				return this._Trimming; 
			}
			// Unlike ClipText and HideText, this setter does not call Invalidate, so a new
			// trimming mode takes effect only at the next layout pass that something else
			// triggers.
			set
			{
				this._Trimming = value; 
			}
		}

		/// <summary>
		/// Determines if this property should be serialized by the designer.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeTrimming( )
		{
			// Serialized only when it differs from EllipsisCharacter, which must match both the
			// field initializer and the DefaultValue attribute.
			return (this.Trimming != StringTrimming.EllipsisCharacter);
		}
		
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetTrimming( )
		{
			this.Trimming = StringTrimming.EllipsisCharacter;
		}

		/// <summary>
		/// If true, text will be clipped rather than allowed to overflow the axis boundaries.
		/// </summary>
		/// <remarks>
		/// If True, text that exceeds the allocated axis label space will be clipped and the Trimming 
		/// property will be used to determine the appearance of the clipped text. In some cases 
		/// there may not be enough space to render any text in which case the label is not rendered.
		/// If HideText is 
		/// true, the text will not be clipped but the labels which would otherwise be clipped/overflow
		/// are removed.
		/// <p class="body">Default value is True</p>
		/// <p class="code">[Visual Basic]</p>
		/// <code>
		/// Dim clip As New Infragistics.UltraChart.Resources.Appearance.ClipTextAxisLabelLayoutBehavior()
		///
		/// clip.ClipText = False
		/// UltraChart1.Axis.Y.LabelLayout = clip
		/// </code>
		/// <p class="code">[C#]</p>
		/// <code>
		/// Infragistics.UltraChart.Resources.Appearance.ClipTextAxisLabelLayoutBehavior clip;
		/// clip = new Infragistics.UltraChart.Resources.Appearance.ClipTextAxisLabelLayoutBehavior();
		/// clip.ClipText = false;
		/// UltraChart1.Axis.Y.LabelLayout = clip;
		/// </code>
		/// </remarks>
		/// <seealso cref="HideText"/>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("SR_20062_23")]
		public virtual bool ClipText
		{
			get
			{
				return this._ClipText; 
			}
			set
			{
				this._ClipText = value; 
				this.Invalidate();
			}
		}

		/// <summary>
		/// Determines if this property should be serialized by the designer.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeClipText( )
		{
			// The default is true, so only a false value needs to be written out by the designer.
			return !this._ClipText;
		}
		
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetClipText( )
		{
			this.ClipText = true;
		}

		/// <summary>
		/// If true, labels which would otherwise be clipped will be hidden.
		/// </summary>
		/// <remarks>
		/// If True, allows labels that do not fit in their allocated space to be removed from
		/// the axis. This differs from the <seealso cref="ClipText"/> in that it does not clip/trim
		/// the text at all.
		/// <p class="body">Default value is True</p>
		/// <p class="code">[Visual Basic]</p>
		/// <code>
		/// Dim clip As New Infragistics.UltraChart.Resources.Appearance.ClipTextAxisLabelLayoutBehavior()
		///
		/// clip.HideText = True
		/// UltraChart1.Axis.Y.LabelLayout = clip
		/// </code>
		/// <p class="code">[C#]</p>
		/// <code>
		/// Infragistics.UltraChart.Resources.Appearance.ClipTextAxisLabelLayoutBehavior clip;
		/// clip = new Infragistics.UltraChart.Resources.Appearance.ClipTextAxisLabelLayoutBehavior();
		/// clip.HideText = true;
		/// UltraChart1.Axis.Y.LabelLayout = clip;
		/// </code>
		/// </remarks>
		/// <seealso cref="ClipText" />
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("SR_20062_24")]
		public virtual bool HideText
		{
			get
			{
				return this._HideText; 
			}
			set
			{
				this._HideText = value; 
				this.Invalidate();
			}
		}

		/// <summary>
		/// Determines if this property should be serialized by the designer.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeHideText( )
		{
			// The default is true, so only a false value needs to be written out by the designer.
			return !this._HideText;
		}
		
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetHideText( )
		{
			this.HideText = true;
		}

		#endregion	//Public

		#endregion	//Properties


		#region Overrides

		#region Apply

		/// <summary>
		/// Applies the axis label layout.
		/// </summary>
		/// <param name="bounds">The bounds in which the axis layout occurs.</param>
		/// <param name="axis">The IAdvanceAxis axis.</param>
		/// <param name="axisApp">The AxisAppearance.</param>
		/// <param name="labels">The labels collection.</param>
		/// <param name="boundsUsed">The bounds of the area that were altered.</param>
		/// <returns>True if this layout behavior modified any text positions.</returns>
		public override bool Apply( Rectangle bounds, IAdvanceAxis axis, AxisAppearance axisApp, AxisLabelInfoCollection labels, out Rectangle boundsUsed )
		{
			// Each label's style is cloned before it is changed, because the style object may be
			// shared with other labels or with the axis appearance; writing to it in place would
			// leak these settings into them.
			foreach ( AxisLabelInfo labelInfo in labels )
			{
				if ( labelInfo.TextPrimitive != null )
				{
					labelInfo.TextPrimitive.labelStyle          = labelInfo.TextPrimitive.labelStyle.Clone( );
					labelInfo.TextPrimitive.labelStyle.ClipText = this.ClipText;
					labelInfo.TextPrimitive.labelStyle.Trimming = this.Trimming;

					// A label whose text is taller than its box, measured across the text line, is
					// blanked rather than trimmed. Rotated labels with other orientations are
					// never hidden here.
					if ( this.HideText )
					{
						SizeF  labelSize   = Platform.GetStringSizePixels( labelInfo.TextPrimitive.GetTextString( ), labelInfo.TextPrimitive.labelStyle.Font );
						switch ( labelInfo.TextPrimitive.labelStyle.Orientation )
						{
							// For vertical text the line height runs along the box width, so
							// height is compared with width. For example, a 13.7 px font height
							// floors to 13 and hides the label in a 12 px wide box.
							case TextOrientation.VerticalLeftFacing:
							case TextOrientation.VerticalRightFacing :
								if ( (int)Math.Floor((double)labelSize.Height) > labelInfo.TextPrimitive.bounds.Width )
									labelInfo.TextPrimitive.SetTextString( "" );
							break;
							case TextOrientation.Horizontal :
								// Equal or smaller height fits, and the label is kept as it is.
								if ( (int)Math.Floor((double)labelSize.Height) <= labelInfo.TextPrimitive.bounds.Height )
									continue;
								else
									labelInfo.TextPrimitive.SetTextString( "" );
							break;
							default:
							break;
						}
					}
				}
			}
			// This behavior changes only text and style, never positions, so the whole incoming
			// area is reported as used.
			boundsUsed = bounds;
			return true;
		}
		#endregion //Apply

		#region ToString
		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>A string representation of this instance.</returns>
		public override string ToString( )
		{
			return "ClipText Behavior";
		}
		#endregion ToString

		#region OnClone
		/// <summary>
		/// Creates and returns an exact copy of this AxisLabelLayoutBehavior object.
		/// </summary>
		/// <returns>An exact copy of this AxisLabelLayoutBehavior object.</returns>
		protected override AxisLabelLayoutBehavior OnClone( )
		{
			// Clone copies the base flags and all three clipping settings, so a cloned behavior
			// keeps the user's configuration.
			return this.Clone( );
		}
		#endregion	// OnClone

		#endregion	//Overrides


		/// <summary>
		/// Creates and returns an exact copy of this ClipTextAxisLabelLayoutBehavior object.
		/// </summary>
		/// <returns>An exact copy of this ClipTextAxisLabelLayoutBehavior object.</returns>
		public virtual ClipTextAxisLabelLayoutBehavior Clone( )
		{
			ClipTextAxisLabelLayoutBehavior newClipTextAxisLabelLayoutBehavior = new ClipTextAxisLabelLayoutBehavior( this.ChartComponent );	

			newClipTextAxisLabelLayoutBehavior.Enabled							= this.Enabled;
			newClipTextAxisLabelLayoutBehavior.EnableRollback					= this.EnableRollback;
			newClipTextAxisLabelLayoutBehavior.UseOnlyToPreventCollisions		= this.UseOnlyToPreventCollisions;

			newClipTextAxisLabelLayoutBehavior.Trimming							= this.Trimming;
			newClipTextAxisLabelLayoutBehavior.ClipText							= this.ClipText;
			newClipTextAxisLabelLayoutBehavior.HideText							= this.HideText;

			return newClipTextAxisLabelLayoutBehavior;
		}
		

	}
}
