/*
 * Holds a string, a LabelStyle and a bounds rectangle, and measures text through
 * Platform.GetLabelSizePixels. Bounds with zero width and height act as an anchor point. In that
 * case GetActualBounds builds the rectangle from the measured size and alignment. Non-empty bounds
 * act as a layout box, which GetStringBounds narrows to the text's own extent. HitTest uses that
 * narrowed rectangle. Clone deep-copies the style and paint element, while CopyStyleAndBoundsTo
 * shares the style instance.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;

using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// Text primitive.
	/// </summary>
    [ComVisible(true)]
    public class Text : Primitive
	{
		#region Initialize

		internal const int TEXT_BUFFER_HORIZONTAL = 2;
		internal const int TEXT_BUFFER_VERTICAL = 0;

		[Obsolete( "Envelope is no longer used.  Please use a Box primitive instead." )]
		public Box Envelope { get { return _Envelope; } set { _Envelope = value; } }
		/// <summary>
		/// Public field. Zero width and height make it an anchor point for GetActualBounds and
		/// GetStringBounds.
		/// </summary>
		public Rectangle bounds;
		private Box _Envelope;
		private string _textString;
		private LabelStyle _labelStyle;
		protected string textString { get { return _textString; } set { _textString = value; } }
        public LabelStyle labelStyle { get { return _labelStyle; } set { _labelStyle = value; } }

		Point rotationOrigin;
		/// <summary>
		/// Defaults to true. It is only stored and returned here.
		/// </summary>
		bool fitsInBox = true;

		/// <summary>
		/// Initializes a new instance of text primitive.
		/// </summary>
		public Text( ) : this(Rectangle.Empty,"",new LabelStyle()) {}
		/// <summary>
		/// Initializes a new instance of text primitive at the specified point, with the specified text and style.
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="text"></param>
		/// <param name="style"></param>
		public Text( Point pos, string text, LabelStyle style) : this(new Rectangle(pos, Size.Empty), text, style) { }

		/// <summary>
		/// Initializes a new instance of text primitive.
		/// </summary>
		/// <param name="bounds"></param>
		/// <param name="text"></param>
		/// <param name="style"></param>
		public Text( Rectangle bounds, string text, LabelStyle style)
		{
			this.bounds = bounds;

			// Null text becomes an empty string here. SetTextString does not do the same, so the
			// text can still become null later.
			if ( text == null )
				text = "";

			textString = text;
			labelStyle = style;
			
		}

		/// <summary>
		/// Initializes a new instance of text primitive.
		/// </summary>
		/// <param name="pos"></param>
		/// <param name="text"></param>
		public Text( Point pos, string text) : this(new Rectangle(pos,System.Drawing.Size.Empty),text,new LabelStyle()) {}

		#endregion

		#region Properties
		/// <summary>
		/// Sets the text string of text primitive.
		/// </summary>
		/// <param name="text">The text to display.</param>
		public void SetTextString( string text ) { textString = text; }
		/// <summary>
		/// Gets the text string of text primitive.
		/// </summary>
		/// <returns>The displayed text.</returns>
		public string GetTextString( ) { return textString; }

		/// <summary>
		/// Sets the label style of text primitive.
		/// </summary>
		/// <param name="style"></param>
		public void SetLabelStyle( LabelStyle style ) { labelStyle = style; }
		/// <summary>
		/// Gets the label style of text primitive.
		/// </summary>
		/// <returns>Returns <see cref="LabelStyle"/></returns>
		public LabelStyle GetLabelStyle( ) 
		{
			// Creates the style on first request. Other methods read the field directly and do not
			// get this default.
			if (labelStyle == null)
			{
				labelStyle = new LabelStyle();
			}
			return labelStyle;	
		}

		public bool FitsInBox { get { return fitsInBox; } set { fitsInBox = value; } }

		public Point RotationOrigin { get { return rotationOrigin; } set { rotationOrigin = value; } }

		#endregion

		#region Methods

		/// <summary>
		/// Worked example: anchor (100,50), measured size 40×12, horizontal text, VerticalAlign
		/// Center and HorizontalAlign Far. This gives y = 44, x = 60 and the result (60,44,40,12).
		/// </summary>
		internal Rectangle GetActualBounds( )
		{
			// Without a style nothing is measured and bounds come back unchanged.
			if (labelStyle == null) return bounds;
			SizeF size = Infragistics.UltraChart.Core.Util.Platform.GetLabelSizePixels(GetTextString(), labelStyle);
            if (bounds.Height == 0 && bounds.Width == 0)
            {
                int x, y;
                TextOrientation to = this.labelStyle.Orientation;
                switch (to)
                {
                    case TextOrientation.VerticalLeftFacing:
                    case TextOrientation.VerticalRightFacing:
                        // Vertical text is always centred on the anchor in X. HorizontalAlign then
                        // positions it along Y, the direction the text runs.
                        x = this.bounds.X - (int)(size.Width / 2);
                        switch (this.labelStyle.HorizontalAlign)
                        {
                            case System.Drawing.StringAlignment.Near:
                                y = this.bounds.Y;
                                break;
                            case System.Drawing.StringAlignment.Center:
                                y = this.bounds.Y - (int)(size.Height / 2);
                                break;
                            case System.Drawing.StringAlignment.Far:
                            default:
                                // Far subtracts the height here as horizontal Far does, so
                                // Far vertical text ends at the anchor.
                                y = this.bounds.Y - (int)(size.Height);
                                break;
                        }
                        break;
                    default:
                        switch (this.labelStyle.VerticalAlign)
                        {
                            case System.Drawing.StringAlignment.Near:
                                y = this.bounds.Y;
                                break;
                            case System.Drawing.StringAlignment.Center:
                                y = this.bounds.Y - (int)(size.Height / 2);
                                break;
                            case System.Drawing.StringAlignment.Far:
                            default:
                                y = this.bounds.Y - (int)(size.Height);
                                break;
                        }


                        switch (this.labelStyle.HorizontalAlign)
                        {
                            case System.Drawing.StringAlignment.Near:
                                x = this.bounds.X;
                                break;
                            case System.Drawing.StringAlignment.Center:
                                x = this.bounds.X - (int)(size.Width / 2);
                                break;
                            case System.Drawing.StringAlignment.Far:
                            default:
                                x = this.bounds.X - (int)size.Width;
                                break;
                        }
                        break;
                }
                // Ceiling keeps fractional measurements from being cut off, so a width of 40.2
                // becomes 41.
                return new Rectangle(x, y,
                    (int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
            }
            else
                return bounds;
		}

		/// <summary>
		/// Gets the bounds of the string text.
		/// </summary>
		/// <remarks>
		/// If the text is vertically oriented, then the top and bottom is altered to represent the 
		/// th bounds of the text.
		/// </remarks>
		internal Rectangle GetStringBounds( )
		{
			
			// Empty bounds defer to the anchor-based rectangle. Otherwise hdiff and wdiff are the
			// slack between the box and the measured text. They are negative when the text is
			// larger, which grows the result.
			if (bounds.Height == 0 && bounds.Width == 0) return GetActualBounds();
			Size size = Size.Ceiling(Platform.GetLabelSizePixels(GetTextString(), labelStyle));
			int hdiff = bounds.Height - size.Height;
			int wdiff = bounds.Width - size.Width;

			switch ( labelStyle.Orientation )
			{
				case TextOrientation.VerticalLeftFacing: 
				{
					switch ( labelStyle.HorizontalAlign )
					{
						case System.Drawing.StringAlignment.Near:
							// Example: bounds height 100 and text height 30 give hdiff 70. Near
							// places a 30 px rect at the bottom (top + 70) and Far places it at
							// the top.
							return new Rectangle(this.bounds.Left,this.bounds.Top + hdiff, this.bounds.Width, this.bounds.Height - hdiff);
						case System.Drawing.StringAlignment.Far:
							return new Rectangle(this.bounds.Left, this.bounds.Top, this.bounds.Width, this.bounds.Height - hdiff);
						case System.Drawing.StringAlignment.Center:
						default:
							return new Rectangle(this.bounds.Left,this.bounds.Top + (hdiff/2), this.bounds.Width, this.bounds.Height - hdiff);
					}
				}
				case TextOrientation.VerticalRightFacing:
				{
					switch ( labelStyle.HorizontalAlign )
					{
						case System.Drawing.StringAlignment.Near:
							return new Rectangle(this.bounds.Left,this.bounds.Top, this.bounds.Width, this.bounds.Height-hdiff);
						case System.Drawing.StringAlignment.Far:
							// Right-facing text mirrors left-facing: Near is at the top of the box
							// and Far is at the bottom.
							return new Rectangle(this.bounds.Left, this.bounds.Top + hdiff, this.bounds.Width, this.bounds.Height - hdiff);
						case System.Drawing.StringAlignment.Center:
						default:
							return new Rectangle(this.bounds.Left,this.bounds.Top + (hdiff/2), this.bounds.Width, this.bounds.Height - hdiff);
					}
				}
				case TextOrientation.Horizontal:
				{
					switch ( labelStyle.HorizontalAlign )
					{
						case System.Drawing.StringAlignment.Near:
							// Example: bounds 200×20 with text 80×12 give (Left, Top, 80, 12),
							// keeping the text's own size.
							return new Rectangle(this.bounds.Left,this.bounds.Top, this.bounds.Width-wdiff, size.Height);
						case System.Drawing.StringAlignment.Far:
						{
							switch ( labelStyle.VerticalAlign )
							{
								case System.Drawing.StringAlignment.Center:
									// Far with vertical Center moves the top down by half the
									// vertical slack. Other vertical alignments keep the full
									// bounds height.
									return new Rectangle(this.bounds.Left + wdiff, this.bounds.Top + (hdiff/2), this.bounds.Width-wdiff, size.Height);									
								default:
									return new Rectangle(this.bounds.Left + wdiff, this.bounds.Top, this.bounds.Width-wdiff, bounds.Height);
							}
						}
						case System.Drawing.StringAlignment.Center:
						default:
							// Center shifts left by half the horizontal slack. For example, wdiff
							// 120 moves the rectangle 60 px right.
							return new Rectangle(this.bounds.Left+(wdiff/2),this.bounds.Top, this.bounds.Width-wdiff, size.Height);
					}
				}
				default:
				{
					// Rotated text grows vertically by |sin(angle)| × width / 2 on each side. For
					// example, 30° and width 100 add 25 px above and 25 px below.
					int nVerticalAmount = (int)( System.Math.Sin( Geometry.DegreeToRadian(labelStyle.RotationAngle) )* bounds.Width / 2 );
					nVerticalAmount = Math.Abs( nVerticalAmount );
					Rectangle rect = this.bounds;
					rect.Inflate( 0 , nVerticalAmount );
					return rect;
				}
			}
		}

        internal bool TextFitsInsideBounds()
        {
            // Boxes with no positive area always report a fit.
            if (this.bounds.Height <= 0 || this.bounds.Width <= 0)
                return true;

            // Measures with the style's font against the bounds. Both measured dimensions must
            // fit.
            SizeF s = Platform.GetLabelSizePixels(GetTextString(), labelStyle, labelStyle.Font, this.bounds);
            if (s.Height <= this.bounds.Height && s.Width <= this.bounds.Width)
                return true;

            return false;
        }

		internal void CopyStyleAndBoundsTo( Text copy )
		{
			// The style is shared, not copied, so later changes to it show in both primitives.
			copy.labelStyle = this.labelStyle;
			copy.bounds = this.bounds;
		}

		/// <summary>
		/// Deep-copies labelStyle and PE, so both must be non-null. All other members are assigned
		/// directly.
		/// </summary>
		internal Text Clone( )
		{
			Text txt = new Text();
			txt.AccumulatedElementsValue = this.AccumulatedElementsValue;
			txt.bounds = this.bounds;
			txt.Caps = this.Caps;
			txt.Chart = this.Chart;
			txt.Column = this.Column;
            txt.DataPoint = this.DataPoint;
			txt.Empty = this.Empty;
			txt.labelStyle = this.labelStyle.Clone();
			txt.Layer = this.Layer;
			txt.Path = this.Path;
			txt.PE = this.PE.Clone();
			txt.Row = this.Row;
			txt.SE = this.SE;
			txt.Series = this.Series;
			txt.Tags = this.Tags;
			txt.Value = this.Value;
			txt.Visible = this.Visible;
			// The text is set last, replacing the empty string from the default constructor.
			txt.SetTextString( this.GetTextString() );
			return txt;
		}
		
		public override bool HitTest( Point point )
		{
			// Only the narrowed string rectangle counts, so clicks in unused space of a larger box
			// miss.
			return Geometry.PointInsideRectangle( point, GetStringBounds() );
		}



		#endregion
    
	}
}
