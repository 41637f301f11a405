using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How a piece of text is drawn: font, color, alignment, orientation, offset and the rules for
	/// text that does not fit.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ComVisible(true)]
	public class LabelStyle : ChartAppearance, ICloneable, IDisposable
	{
		private static readonly Font DefaultFont = new Font("Microsoft Sans Serif", 7.8f);

		private Font font = DefaultFont;
		private Color fontColor = Color.Black;
		private bool clipText = true;
		private bool wrapText = false;
		private bool fontSizeBestFit = false;
		private StringAlignment horizontalAlign = StringAlignment.Near;
		private StringAlignment verticalAlign = StringAlignment.Near;
		private TextOrientation orientation = TextOrientation.Horizontal;
		private int rotationAngle = 0;
		private bool flip = false;
		private bool reverseText = false;
		private StringTrimming trimming = StringTrimming.None;
		private int dx = 0;
		private int dy = 0;

		/// <summary>
		/// Black horizontal text in the default font, aligned to the top left.
		/// </summary>
		public LabelStyle()
		{
		}

		/// <summary>
		/// Text with the given font, color, fitting rules, alignment and orientation.
		/// </summary>
		public LabelStyle(Font font, Color fontColor, bool clipText, bool wrapText, bool fontSizeBestFit,
			StringAlignment horizontalAlign, StringAlignment verticalAlign, TextOrientation orientation)
		{
			this.font = font;
			this.fontColor = fontColor;
			this.clipText = clipText;
			this.wrapText = wrapText;
			this.fontSizeBestFit = fontSizeBestFit;
			this.horizontalAlign = horizontalAlign;
			this.verticalAlign = verticalAlign;
			this.orientation = orientation;
		}

		/// <summary>The font of the text.</summary>
		public Font Font { get { return this.font; } set { this.font = value; } }
		/// <summary>The color of the text.</summary>
		public Color FontColor { get { return this.fontColor; } set { this.fontColor = value; } }
		/// <summary>Whether text is clipped to its bounds.</summary>
		public bool ClipText { get { return this.clipText; } set { this.clipText = value; } }
		/// <summary>Whether text wraps inside its bounds.</summary>
		public bool WrapText { get { return this.wrapText; } set { this.wrapText = value; } }
		/// <summary>Whether the font size is reduced until the text fits its bounds.</summary>
		public bool FontSizeBestFit { get { return this.fontSizeBestFit; } set { this.fontSizeBestFit = value; } }
		/// <summary>Horizontal alignment of the text in its bounds.</summary>
		public StringAlignment HorizontalAlign { get { return this.horizontalAlign; } set { this.horizontalAlign = value; } }
		/// <summary>Vertical alignment of the text in its bounds.</summary>
		public StringAlignment VerticalAlign { get { return this.verticalAlign; } set { this.verticalAlign = value; } }
		/// <summary>Orientation of the text.</summary>
		public TextOrientation Orientation { get { return this.orientation; } set { this.orientation = value; } }
		/// <summary>Angle in degrees the text is turned by when the orientation is Custom.</summary>
		public int RotationAngle { get { return this.rotationAngle; } set { this.rotationAngle = value; } }
		/// <summary>Whether the text is turned upside down.</summary>
		public bool Flip { get { return this.flip; } set { this.flip = value; } }
		/// <summary>Whether the text is drawn right to left.</summary>
		public bool ReverseText { get { return this.reverseText; } set { this.reverseText = value; } }
		/// <summary>How text that does not fit is trimmed.</summary>
		public StringTrimming Trimming { get { return this.trimming; } set { this.trimming = value; } }
		/// <summary>Horizontal offset of the text in pixels.</summary>
		public int Dx { get { return this.dx; } set { this.dx = value; } }
		/// <summary>Vertical offset of the text in pixels.</summary>
		public int Dy { get { return this.dy; } set { this.dy = value; } }

		/// <summary>
		/// Copies every setting of this style into another.
		/// </summary>
		public void CopyTo(LabelStyle target)
		{
			target.font = this.font;
			target.fontColor = this.fontColor;
			target.clipText = this.clipText;
			target.wrapText = this.wrapText;
			target.fontSizeBestFit = this.fontSizeBestFit;
			target.horizontalAlign = this.horizontalAlign;
			target.verticalAlign = this.verticalAlign;
			target.orientation = this.orientation;
			target.rotationAngle = this.rotationAngle;
			target.flip = this.flip;
			target.reverseText = this.reverseText;
			target.trimming = this.trimming;
			target.dx = this.dx;
			target.dy = this.dy;
		}

		/// <summary>
		/// A copy of this style for the same chart.
		/// </summary>
		public LabelStyle Copy()
		{
			LabelStyle copy = new LabelStyle();
			this.CopyTo(copy);
			copy.component = this.component;
			return copy;
		}

		/// <summary>
		/// A copy of this style for the same chart.
		/// </summary>
		public LabelStyle Clone()
		{
			return this.Copy();
		}

		object ICloneable.Clone()
		{
			return this.Copy();
		}

		/// <summary>
		/// Whether any setting differs from the default.
		/// </summary>
		public bool ShouldSerialize()
		{
			LabelStyle d = new LabelStyle();
			return !(font == d.font && fontColor == d.fontColor && clipText == d.clipText && wrapText == d.wrapText
				&& fontSizeBestFit == d.fontSizeBestFit && horizontalAlign == d.horizontalAlign
				&& verticalAlign == d.verticalAlign && orientation == d.orientation && rotationAngle == d.rotationAngle
				&& flip == d.flip && reverseText == d.reverseText && trimming == d.trimming && dx == d.dx && dy == d.dy);
		}

		/// <summary>
		/// Restores every default setting.
		/// </summary>
		public void Reset()
		{
			new LabelStyle().CopyTo(this);
		}

		/// <summary>
		/// Releases nothing: the font is shared and owned by whoever set it.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
