/*
 * A vertical slider whose thumb is a picture box dragged over a painted track, with Maximum at the
 * top and Minimum at the bottom. Setting Value, Minimum or Maximum places the thumb through
 * MoveSlider(), which maps the value to a Top offset. Dragging works the other way:
 * MoveSlider(int) moves the thumb by pixel deltas, then CalculateSliderValue derives the value
 * from its position. ValueChanging fires on each drag step and ValueChanged on mouse release,
 * while an optional ToolTipWin shows the value beside the cursor during the drag. OnPaint draws
 * the background, border, track, ticks and min/max labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using Microsoft.VisualBasic;

namespace NorvaVio
{
	/// <summary>
	/// Exposed to COM; the thumb and the hidden track image are child picture boxes created in
	/// InitializeComponent, and everything else is painted by the control itself.
	/// </summary>
	[ComVisible(true)]
	public class VerticalSliderCtl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// A current value below the new minimum is pulled up through the Value setter, which also
		/// moves the thumb; otherwise the thumb is re-placed because the same value now maps to a
		/// different height, and the labels are repainted.
		/// </summary>
		[Description("The minimum value of the slider"),
		Category("Behavior"),
		Bindable(true),
		DefaultValue(0)]
		public int Minimum {
			get { return _minValue;  }
			set { _minValue = value;
                if (_value < _minValue)
                {
                    Value = _minValue;
                }
                else {
                    MoveSlider();
                    Invalidate();
                } }
		}
		
		/// <summary>
		/// Mirror of Minimum: a value above the new maximum is clamped through Value, otherwise the
		/// thumb is re-placed for the changed range and the control repainted.
		/// </summary>
		[Description("The maximum value of the slider"),
		Category("Behavior"),
		Bindable(true),
		DefaultValue(100)]
		public int Maximum {
			get { return _maxValue;}
			set { _maxValue = value;
                if (_value > _maxValue)
                {
                    Value = _maxValue;
                }
                else {
                    MoveSlider();
                    Invalidate();
                }
                
            } }

		
		[Description("The background gradient angle"),
		Category("Appearance"),
		Bindable(true),
		DefaultValue(135)]
		public int GradientAngle {
			get { return _angle; }
			set { _angle = value; Invalidate(); }
		}
		
		/// <summary>
		/// The difference is added to each channel of GradientColor to get the lighter end of the
		/// background gradient, so it is cut back until no channel passes 255; each check sees the
		/// already reduced value. For example, a color of (200, 120, 90) with 64 leaves 55.
		/// Negative values pass through unchanged.
		/// </summary>
		[Description("The background gradient color difference"),
		Category("Appearance"),
		Bindable(true),
		DefaultValue(64)]
		public int GradColorDiff {
			get { return _gradColorDiff; }
			set { _gradColorDiff = value;
                if ((GradientColor.R + _gradColorDiff) > 255)
                {
                    _gradColorDiff = 255 - GradientColor.R;
                }
                if ((GradientColor.G + _gradColorDiff) > 255)
                {
                    _gradColorDiff = 255 - GradientColor.G;
                }
                if ((GradientColor.B + _gradColorDiff) > 255)
                {
                    _gradColorDiff = 255 - GradientColor.B;
                }
                Invalidate(); }
		}
		
		/// <summary>
		/// Null keeps the current thumb image and reapplies the transparent color to it; any other
		/// bitmap has the transparent color applied in place before it becomes the thumb image.
		/// </summary>
		[Description("The slider image"),
		Category("Appearance"),
		Bindable(true)]
		public Bitmap SliderImage {
			get { return _sliderImage; }
			set { _sliderImage = value;
                if (_sliderImage == null)
                {
                    _sliderImage = this.picSlider.Image as Bitmap;
                    if (_sliderImage != null)
                    {
                        _sliderImage.MakeTransparent(_sliderTransparentColor);
                        this.picSlider.Image = _sliderImage;
                        Invalidate();
                    }
                }
                else {
                    _sliderImage.MakeTransparent(_sliderTransparentColor);
                    this.picSlider.Image = _sliderImage;
                }
                Invalidate(); }
		}
		
		/// <summary>
		/// The new color is applied directly to the bitmap the thumb shows now, so pixels made
		/// transparent by the old color stay transparent too; later SliderImage assignments also
		/// use it.
		/// </summary>
		[Description("The slider image's transparent color"),
		Category("Appearance"),
		Bindable(true),
		DefaultValue(typeof(System.Drawing.Color), "System.Drawing.Color.White")]
		public System.Drawing.Color SliderImageTransparentColor {
			get { return _sliderTransparentColor;  }
			set { _sliderTransparentColor = value;
                Bitmap bmp = this.picSlider.Image as Bitmap;
                if (bmp != null)
                {
                    bmp.MakeTransparent(_sliderTransparentColor);
                    _sliderImage = bmp;
                    picSlider.Image = _sliderImage;
                    Invalidate();
                } }
		}
		
		/// <summary>
		/// When true, OnPaint sets BackColor to Transparent and skips the gradient fill; the
		/// border, track, ticks and labels are still drawn.
		/// </summary>
		[Description("Control's background transparency"),
		Category("Appearance"),
		Bindable(true),
		DefaultValue(false)]
		public bool IsTransparent {
			get { return fTransparent;  }
			set { fTransparent = value; Invalidate(); }
		}
		
		
		/// <summary>
		/// Runs the same clamp as GradColorDiff against the new color, so choosing a lighter color
		/// can shrink the stored difference, and switching back to a darker color does not restore
		/// it.
		/// </summary>
		[Description("The background gradient color"),
		Category("Appearance"),
		Bindable(true),
		DefaultValue(0x969696)]
		public Color GradientColor {
			get { return _gradientColor; }
			set { _gradientColor = value;
                if ((_gradientColor.R + _gradColorDiff) > 255)
                {
                    _gradColorDiff = 255 - _gradientColor.R;
                }
                if ((_gradientColor.G + _gradColorDiff) > 255)
                {
                    _gradColorDiff = 255 - _gradientColor.G;
                }
                if ((_gradientColor.B + _gradColorDiff) > 255)
                {
                    _gradColorDiff = 255 - _gradientColor.B;
                }
                Invalidate(); }
		}
		
		
		[Description("The border's edge rounded radius"),
		Category("Appearance"),
		Bindable(true),
		DefaultValue(6)]
		public int RoundRadius {
			get { return _roundRadius; }
			set { _roundRadius = value; Invalidate(); }
		}

		[Description("Slider's border width"),
		Category("Appearance"),
		Bindable(true),
		DefaultValue(1)]
		public int BorderWidth {
			get { return _borderWidth;  }
			set { _borderWidth = value; Invalidate(); }
		}
		
		[Description("Slider's border color"),
		Category("Appearance"),
		Bindable(true),
		DefaultValue(0x808080)]
		public Color BorderColor {
			get { return _borderColor; }
			set { _borderColor = value; Invalidate(); }
		}
		
		
		[Description("The number of positions the slider moves in response to keyboard input"),
		Category("Appearance"),
		Bindable(true),
		DefaultValue(1)]
		public int SmallChange {
			get { return _smallChange; }
			set { _smallChange = value; Invalidate(); }
		}
		

		[Description("The of the tick marks"),
		Category("Appearance"),
		Bindable(true),
		DefaultValue(typeof(System.Drawing.Color), "System.Drawing.Color.Black")]
		public System.Drawing.Color TickColor {
			get { return _tickColor; }
			set { _tickColor = value; Invalidate(); }
		}
		
		/// <summary>
		/// Read only at MouseDown; when false no tooltip window is created for that drag.
		/// </summary>
		[Description("Is the tooltip visible"),
		Category("ToolTip"),
		Bindable(true),
		DefaultValue(true)]
		public bool TooltipVisible {
			get { return _Tvisible;  }
			set { _Tvisible = value; }
		}
		
		/// <summary>
		/// The ToolTip settings do not invalidate the control: they are copied into a new
		/// ToolTipWin each time a drag starts, so changes show from the next drag on.
		/// </summary>
		[Description("The background gradient angle"),
		Category("ToolTip"),
		Bindable(true),
		DefaultValue(135)]
		public int ToolTipGradientAngle {
			get { return _Tangle; }
			set { _Tangle = value; }
		}
		
		/// <summary>
		/// Clamped like GradColorDiff, but against ToolTipGradientColor. With LightYellow (255,
		/// 255, 224) the red channel is already 255, so any positive difference set here becomes 0.
		/// </summary>
		[Description("The background gradient color difference"),
		Category("ToolTip"),
		Bindable(true),
		DefaultValue(32)]
		public int ToolTipGradColorDiff {
			get { return _TgradColorDiff;  }
			set { _TgradColorDiff = value;
                if ((_TgradientColor.R + _TgradColorDiff) > 255)
                {
                    _TgradColorDiff = 255 - _TgradientColor.R;
                }
                if ((_TgradientColor.G + _TgradColorDiff) > 255)
                {
                    _TgradColorDiff = 255 - _TgradientColor.G;
                }
                if ((_TgradientColor.B + _TgradColorDiff) > 255)
                {
                    _TgradColorDiff = 255 - _TgradientColor.B;
                } }
		}
		
		/// <summary>
		/// Re-clamps the tooltip difference for the new color, as GradientColor does for the
		/// background.
		/// </summary>
		[Description("The background gradient color"),
		Category("ToolTip"),
		Bindable(true),
		DefaultValue(typeof(System.Drawing.Color), "System.Drawing.Color.LightYellow")]
		public System.Drawing.Color ToolTipGradientColor {
			get { return _TgradientColor;  }
			set { _TgradientColor = value;
                if ((_TgradientColor.R + _TgradColorDiff) > 255)
                {
                    _TgradColorDiff = 255 - _TgradientColor.R;
                }
                if ((_TgradientColor.G + _TgradColorDiff) > 255)
                {
                    _TgradColorDiff = 255 - _TgradientColor.G;
                }
                if ((_TgradientColor.B + _TgradColorDiff) > 255)
                {
                    _TgradColorDiff = 255 - _TgradientColor.B;
                } }
		}
		
		[Description("The border's edge rounded radius"),
		Category("ToolTip"),
		Bindable(true),
		DefaultValue(6)]
		public int ToolTipRoundRadius {
			get { return _TroundRadius;  }
			set { _TroundRadius = value; }
		}
		
		[Description("Border width"),
		Category("ToolTip"),
		Bindable(true),
		DefaultValue(1)]
		public int ToolTipBorderWidth {
			get { return _TborderWidth;  }
			set { _TborderWidth = value; }
		}
		
		[Description("Border color"),
		Category("ToolTip"),
		Bindable(true),
		DefaultValue(typeof(System.Drawing.Color), "System.Drawing.Color.DarkGray")]
		public System.Drawing.Color ToolTipBorderColor {
			get { return _TborderColor;  }
			set { _TborderColor = value; }
		}
		
		[Description("Text color color"),
		Category("ToolTip"),
		Bindable(true),
		DefaultValue(typeof(System.Drawing.Color), "System.Drawing.Color.DarkGray")]
		public System.Drawing.Color ToolTipTextColor {
			get { return _TtextColor;  }
			set { _TtextColor = value; }
		}
		
		[Description("Tooltip Width"),
		Category("ToolTip"),
		Bindable(true),
		DefaultValue(55)]
		public int ToolTipWidth {
			get { return _TWidth;  }
			set { _TWidth = value; }
		}
		
		[Description("Tooltip Height"),
		Category("ToolTip"),
		Bindable(true),
		DefaultValue(16)]
		public int ToolTipHeight {
			get { return _THeight;  }
			set { _THeight = value; }
		}
		
		/// <summary>
		/// Added to the control's left screen edge to place the tooltip horizontally;
		/// ToolTipOffsetY shifts it from the position centered on the cursor.
		/// </summary>
		[Description("Tooltip Offset X"),
		Category("ToolTip"),
		Bindable(true),
		DefaultValue(30)]
		public int ToolTipOffsetX {
			get { return _TOffsetX;  }
			set { _TOffsetX = value; }
		}
		
		[Description("Tooltip Offset Y"),
		Category("ToolTip"),
		Bindable(true),
		DefaultValue(0)]
		public int ToolTipOffsetY {
			get { return _TOffsetY;  }
			set { _TOffsetY = value; }
		}
		
		[Description("Tooltip window opacity [0 .. 1.0]"),
		Category("ToolTip"),
		Bindable(true),
		DefaultValue(0.75f)]
		public float ToolTipOpacity {
			get { return _TOpacity; }
			set { _TOpacity = value; }
		}
		
		/// <summary>
		/// Raised from CalculateSliderValue on every nonzero drag step, even when the thumb is
		/// already pinned at an end; setting Value in code does not raise it.
		/// </summary>
		[Description("Occurs when the slider is moved"),
		Category("Action")]
		public event EventHandler ValueChanging {
			add { this._valueChangingHandler = (EventHandler)System.Delegate.Combine(this._valueChangingHandler, value); }
			remove { this._valueChangingHandler = (EventHandler)System.Delegate.Remove(this._valueChangingHandler, value); }
		}
		private EventHandler _valueChangingHandler;
		
		/// <summary>
		/// Raised on each mouse release over the thumb, whether or not the value changed.
		/// </summary>
		[Description("Occurs when the user stops sliding"),
		Category("Action")]
		public event EventHandler ValueChanged {
			add { this._valueChangedHandler = (EventHandler)System.Delegate.Combine(this._valueChangedHandler, value); }
			remove { this._valueChangedHandler = (EventHandler)System.Delegate.Remove(this._valueChangedHandler, value); }
		}
		private EventHandler _valueChangedHandler;
		
		/// <summary>
		/// The Value setter keeps _value within _minValue and _maxValue, and dragging derives it
		/// from the thumb's Top; the two MoveSlider overloads keep the value and the thumb position
		/// in step.
		/// </summary>
		int _minValue;
		int _maxValue = 100;
		int _angle = 135;
		int _gradColorDiff = 64;
		int _borderWidth = 1;
		int _roundRadius = 6;
		System.Drawing.Color _borderColor = System.Drawing.Color.DarkGray;
		System.Drawing.Color _gradientColor =System.Drawing.Color.DarkGray;
		bool fTransparent;
		int _value;
		int _smallChange = 1;
		/// <summary>
		/// _dragModeEnabled is true from MouseDown to MouseUp on the thumb; _startDragPoint is the
		/// grab point in thumb coordinates.
		/// </summary>
		bool _dragModeEnabled;
		Point _startDragPoint;
		Bitmap _sliderImage;
		System.Drawing.Color _sliderTransparentColor = System.Drawing.Color.White;
		System.Drawing.Font _textFont = new System.Drawing.Font("Arial Narrow", 7);
		/// <summary>
		/// Set only while a drag with the tooltip enabled is in progress; null otherwise.
		/// </summary>
		ToolTipWin tipWin;
		
		int _THeight = 16;
		int _TWidth = 55;
		int _TOffsetX = 50;
		int _TOffsetY = 0;
		int _TgradColorDiff = 32;
		int _Tangle = 135;
		int _TroundRadius = 7;
		int _TborderWidth = 1;
		System.Drawing.Color _TborderColor = System.Drawing.Color.DarkGray;
		System.Drawing.Color _TgradientColor = System.Drawing.Color.LightYellow;
		System.Drawing.Color _TtextColor = System.Drawing.Color.DarkGray; 
		bool _Tvisible = true;
		float _TOpacity = 0.75f;
		System.Drawing.Color _tickColor = System.Drawing.Color.Black;
		System.Drawing.Color _toolTipColor = System.Drawing.Color.LightYellow;
		int _tickFrequency = 10;
		PictureBox picSlider;
		/// <summary>
		/// lineImage is never shown itself; OnPaint draws its image as the track.
		/// </summary>
		PictureBox lineImage;

		private System.ComponentModel.IContainer components;
		
		public VerticalSliderCtl()
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Needed before OnPaint assigns Color.Transparent to BackColor, which WinForms rejects
			// without this style.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			picSlider.Left = this.Width/2 - picSlider.Width/2;
			// Both images are cast to Bitmap, so the designer resources must be bitmaps; pure
			// white pixels become transparent so the thumb and track blend with the background.
			Bitmap bmp = (Bitmap)(this.picSlider.Image);
			bmp.MakeTransparent(System.Drawing.Color.FromArgb(255,255,255));
			picSlider.Image = bmp;
			Bitmap bmp2 = (Bitmap)(this.lineImage.Image);
			bmp2.MakeTransparent(System.Drawing.Color.FromArgb(255,255,255));
			lineImage.Image = bmp2;
			// With _value 0, the 224-pixel height and the 16-pixel thumb, this puts the thumb at
			// Top 208, the bottom of its travel.
			MoveSlider();
		}
		
		#region " Windows Form Designer generated code "
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// picSlider gets every mouse handler that drives dragging; lineImage is added hidden and
		/// only supplies the track bitmap for OnPaint.
		/// </summary>
		private void InitializeComponent() {
		    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VerticalSliderCtl));
		    this.picSlider = new System.Windows.Forms.PictureBox();
		    this.lineImage = new System.Windows.Forms.PictureBox();
		    this.SuspendLayout();
		    // 
		    // picSlider
		    // 
		    this.picSlider.Anchor = System.Windows.Forms.AnchorStyles.Left;
		    this.picSlider.BackColor = System.Drawing.Color.Transparent;
		    this.picSlider.Image = ((System.Drawing.Image)(resources.GetObject("picSlider.Image")));
		    this.picSlider.Location = new System.Drawing.Point(10, 124);
		    this.picSlider.Name = "picSlider";
		    this.picSlider.Size = new System.Drawing.Size(18, 16);
		    this.picSlider.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		    this.picSlider.TabIndex = 0;
		    this.picSlider.TabStop = false;
		    this.picSlider.MouseEnter += new System.EventHandler(this.picSlider_MouseEnter);
		    this.picSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSlider_MouseUp);
		    this.picSlider.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picSlider_MouseMove);
		    this.picSlider.MouseLeave += new System.EventHandler(this.picSlider_MouseLeave);
		    this.picSlider.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSlider_MouseDown);
		    // 
		    // lineImage
		    // 
		    this.lineImage.Anchor = System.Windows.Forms.AnchorStyles.Left;
		    this.lineImage.BackColor = System.Drawing.Color.Transparent;
		    this.lineImage.Image = ((System.Drawing.Image)(resources.GetObject("lineImage.Image")));
		    this.lineImage.Location = new System.Drawing.Point(16, 16);
		    this.lineImage.Name = "lineImage";
		    this.lineImage.Size = new System.Drawing.Size(8, 192);
		    this.lineImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		    this.lineImage.TabIndex = 1;
		    this.lineImage.TabStop = false;
		    this.lineImage.Visible = false;
		    // 
		    // VerticalSliderCtl
		    // 
		    this.Controls.Add(this.picSlider);
		    this.Controls.Add(this.lineImage);
		    this.Name = "VerticalSliderCtl";
		    this.Size = new System.Drawing.Size(40, 224);
		    this.ResumeLayout(false);
		
		}
		#endregion
		
		[Description("The slider's font"),
		Category("Appearance"),
		Bindable(true),
		DefaultValue(typeof(Font), "Arial Narrow, 7pt")]
		public Font SliderFont {
			get { return _textFont; }
			set { _textFont = value; Invalidate(); }
		}
		
		/// <summary>
		/// Out-of-range assignments show a message box and are dropped, not clamped; an unchanged
		/// value returns early. A new value only moves the thumb: no event is raised and no repaint
		/// is requested, since nothing painted depends on the value.
		/// </summary>
		[Description("The value of the slider"),
		Category("Behavior"),
		Bindable(true),
		DefaultValue(0)]
		public int Value {
			get {  return _value;}
			set {
				if(value < _minValue || value > _maxValue){
					System.Windows.Forms.MessageBox.Show("Value out of bounds");
					return;
				}
				if(value == _value){
					return;
				}
				_value = value;
				MoveSlider();
			}
		}
		

		
		/// <summary>
		/// Value units per tick interval; OnPaint treats zero or less as 1.
		/// </summary>
		[Description("The number of positions between tick marks"),
		Category("Appearance"),
		Bindable(true),
		DefaultValue(5)]
		public int TickFrequency {
			get { return _tickFrequency; }
			set { _tickFrequency = value; Invalidate(); }
		}
		
		protected override void OnResize(System.EventArgs e){
			base.OnResize(e);
			// Recenters the thumb horizontally and repaints so the ticks and labels follow the new
			// size.
			picSlider.Left = this.Width/2 - picSlider.Width/2;
			this.Invalidate();
		}
			
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			if(fTransparent == true){
				this.BackColor = System.Drawing.Color.Transparent;
			}
			base.OnPaint(e);
			ExtendedGraphics g = new ExtendedGraphics(e.Graphics);
			
			// The gradient runs from GradientColor lightened by GradColorDiff on every channel to
			// GradientColor itself; the setters' clamp keeps the lighter channels at or below 255,
			// as Color.FromArgb requires.
			if(fTransparent == false){
				System.Drawing.Rectangle area = this.ClientRectangle;
				float whlfHt = Convert.ToSingle(area.Width);
				System.Drawing.RectangleF rect = new System.Drawing.RectangleF(new System.Drawing.PointF(0, 0), new System.Drawing.SizeF(this.ClientRectangle.Width, this.ClientRectangle.Height));
				System.Drawing.RectangleF upperButtonRectangle = rect;
				System.Drawing.Brush HL_gradientBrush = new LinearGradientBrush(upperButtonRectangle, Color.FromArgb(GradientColor.R + GradColorDiff, GradientColor.G + GradColorDiff, GradientColor.B + GradColorDiff), GradientColor, Convert.ToSingle(_angle), false);
				g.FillRoundRectangle(HL_gradientBrush ,0,0,this.ClientRectangle.Width - 1,this.ClientRectangle.Height - 1, RoundRadius);
				upperButtonRectangle.Offset(whlfHt, 0);
				HL_gradientBrush.Dispose();
			}
			if (_borderWidth > 0)
			{
				System.Drawing.Pen borderColor = new Pen(BorderColor, BorderWidth);
				g.DrawRoundRectangle(borderColor, 0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1, RoundRadius);
				borderColor.Dispose();
			}
			Pen blackPen = new System.Drawing.Pen(TickColor, 1);
			Pen blackPen2 = new System.Drawing.Pen(TickColor, 2);
			Pen bgPen1 = new System.Drawing.Pen(System.Drawing.Color.LightGray, 1);
			Pen bgPen2 = new System.Drawing.Pen(System.Drawing.Color.LightGray, 2);
			// The track is stretched to 7 pixels wide and spans the thumb's travel, from half a
			// thumb height below the top to half a thumb height above the bottom, so the thumb's
			// center follows it.
			e.Graphics.DrawImage(lineImage.Image, this.Width/2 - 6, picSlider.Height/2, 7, this.Height - picSlider.Height);
			// With the defaults (range 100, frequency 10, height 224, thumb 16) this gives 10
			// intervals of 20 pixels; a range smaller than the frequency gives 0 intervals, and
			// the guard then makes one interval spanning the whole track.
			int tickCount = (_maxValue - _minValue) / Math.Max(1, _tickFrequency);
			int segmentHeight = Math.Max(1, (this.Height - picSlider.Height) / Math.Max(1, tickCount));
			int startPoint = picSlider.Height/2;
			int endPoint  = this.Height - startPoint;
			int tickCounter = 0;
			int mdlPoint = 0;
			int startTickPoint = this.Width/2+12;
			// Counts tick positions from startPoint to endPoint inclusive: for the defaults, 8, 28
			// up to 208 gives 11 ticks, so endTickPoint is 10 and mdlPoint 5. Integer division in
			// segmentHeight can leave the last tick short of endPoint.
			int t = startPoint;
			while(t <= endPoint ){
				tickCounter++;
				t += segmentHeight;
			}
			int endTickPoint = tickCounter - 1;
			mdlPoint = tickCounter/2;
			tickCounter = 0;
			int i = startPoint;
			while(i <= endPoint){
				// The first, middle and last ticks are 2 pixels thick and 6 long, the rest 1 pixel
				// and 4 long; each gets a light gray copy one pixel lower and to the left as a
				// shadow.
				if(tickCounter == 0 || tickCounter == endTickPoint || tickCounter == mdlPoint){
					e.Graphics.DrawLine(bgPen2, startTickPoint-1, i + 1, startTickPoint + 6, i + 1);
					e.Graphics.DrawLine(blackPen2, startTickPoint, i, startTickPoint + 6, i);
				}else{
					e.Graphics.DrawLine(bgPen1, startTickPoint-1, i + 1, startTickPoint + 6, i + 1);
					e.Graphics.DrawLine(blackPen, startTickPoint, i, startTickPoint + 4, i);
				}
				tickCounter++;
				i += segmentHeight;
			}
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			System.Drawing.SolidBrush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
			System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.LightGray);
			// Each label is drawn in light gray, then in black one pixel up and to the right,
			// giving a shadow; Maximum sits at the top of the track and Minimum at the bottom.
			e.Graphics.DrawString(Maximum.ToString(), _textFont, brush, 4, startPoint - 4);
			e.Graphics.DrawString(Minimum.ToString(), _textFont, brush, 4, endPoint - 14);
			e.Graphics.DrawString(Maximum.ToString(), _textFont,blackBrush, 5, startPoint - 5);
			e.Graphics.DrawString(Minimum.ToString(), _textFont,blackBrush, 5, endPoint - 15);
			blackPen.Dispose();
			blackPen2.Dispose();
			bgPen1.Dispose();
			bgPen2.Dispose();
		}
		
		/// <summary>
		/// Starts a drag: when enabled, the tooltip is built fresh from the ToolTip properties, and
		/// the grab point is stored for MouseMove.
		/// </summary>
		private void picSlider_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			_dragModeEnabled = true;
			Cursor = System.Windows.Forms.Cursors.Hand;
			
			if ((TooltipVisible == true)) {
				tipWin = new ToolTipWin(ToolTipWidth, ToolTipHeight);
				tipWin.GradientColor = ToolTipGradientColor;
				tipWin.BorderColor = ToolTipBorderColor;
				tipWin.TextColor = ToolTipTextColor;
				tipWin.BorderWidth = ToolTipBorderWidth;
				tipWin.RoundRadius = ToolTipRoundRadius;
				tipWin.Angle = ToolTipGradientAngle;
				tipWin.GradColorDiff = ToolTipGradColorDiff;
				tipWin.WinOpacity = ToolTipOpacity;
				tipWin.SetText(_value.ToString());
				tipWin.Show();
				// Location is set after Show. X follows the control's screen position, and Y
				// follows the screen cursor, centered on the tip.
				tipWin.Location = new System.Drawing.Point(this.PointToScreen(System.Drawing.Point.Empty).X + ToolTipOffsetX, System.Windows.Forms.Cursor.Position.Y- ToolTipHeight/2 + ToolTipOffsetY);
			}
			// e is relative to picSlider, so this is the cursor's offset within the thumb.
			_startDragPoint = new System.Drawing.Point(e.X, e.Y);
		}
		
		private void picSlider_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			if (!_dragModeEnabled)
			{
				return;
			}
			
			// e.Y is also relative to the thumb, which moves with the drag, so delta is how far
			// the cursor has drifted from the grab point; moving the thumb by it brings the grab
			// point back under the cursor. Grabbing at Y 8 and moving to Y 11 shifts the thumb
			// down 3 pixels.
			int delta = e.Y - _startDragPoint.Y;
			
			if (delta == 0)
			{
				return;
			}
			
			MoveSlider(delta);
			// The tooltip follows the cursor vertically and shows the value just derived by
			// MoveSlider.
			if (TooltipVisible && tipWin != null) {
				tipWin.Location = new System.Drawing.Point(this.PointToScreen(System.Drawing.Point.Empty).X + ToolTipOffsetX, System.Windows.Forms.Cursor.Position.Y- ToolTipHeight/2 + ToolTipOffsetY);
				tipWin.SetText(_value.ToString());
			}
		}

		/// <summary>
		/// Ends the drag, closes and releases the tooltip, then raises ValueChanged.
		/// </summary>
		private void picSlider_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			_dragModeEnabled = false;
			Cursor = System.Windows.Forms.Cursors.Default;
			if (TooltipVisible && tipWin != null) {
				tipWin.Close();
				tipWin = null;
			}
			if ((_valueChangedHandler != null)) { _valueChangedHandler(this, new EventArgs());
			}
		}
		
		/// <summary>
		/// Clamps Top to 0 through Height minus the thumb height: with height 224 and a 16-pixel
		/// thumb at Top 200, a delta of +20 would reach 236, so the thumb stops at 208. The value
		/// is then re-derived from the position.
		/// </summary>
		private void MoveSlider(int delta)
		{
			if(delta < 0 && picSlider.Top + delta <= 0){
				picSlider.Top = 0;
			}else if(delta > 0 && (picSlider.Top + picSlider.Height + delta) >= this.Height){
				picSlider.Top = this.Height - picSlider.Height;
			}else{
				picSlider.Top += delta;
			}
			CalculateSliderValue();
		}
		
		/// <summary>
		/// Inverse of CalculateSliderValue, measuring the value's share of the range up from the
		/// bottom. For 50 in 0..100 with 208 pixels of travel, Top is 208 - 104 = 104. A zero range
		/// is treated as 1 to avoid dividing by zero.
		/// </summary>
		private void MoveSlider(){
			
			float sliderValue = _value - _minValue;
			int totalRange = Math.Max(1, _maxValue - _minValue);
			float sv = (sliderValue/ totalRange);
			picSlider.Top = (this.Height - picSlider.Height) - Convert.ToInt32(sv*(this.Height - picSlider.Height));
		}
		
		/// <summary>
		/// Top 0 gives Maximum and Top equal to the travel gives Minimum; Top 104 of 208 in 0..100
		/// gives newVal 50 and value 50. Convert.ToInt32 rounds halves to even. ValueChanging fires
		/// even when the value did not change.
		/// </summary>
		private void CalculateSliderValue()
		{
			
			int ch = this.Height - picSlider.Height;
			float posCrrnt = (float)picSlider.Top / ch;
			int newVal = Convert.ToInt32(posCrrnt * (_maxValue - _minValue));
			_value = _maxValue - newVal;
			if ((_valueChangingHandler != null)) {
				_valueChangingHandler(this, new EventArgs());
			}
		}
		
		/// <summary>
		/// Shows the hand cursor over the thumb; during a drag the cursor is left as MouseDown set
		/// it.
		/// </summary>
		private void picSlider_MouseEnter(System.Object sender, System.EventArgs e)
		{
			if (!_dragModeEnabled) {
				Cursor = System.Windows.Forms.Cursors.Hand;
			}
		}

		/// <summary>
		/// Restores the default cursor on leaving the thumb, except mid-drag, where the hand stays
		/// until MouseUp.
		/// </summary>
		private void picSlider_MouseLeave(System.Object sender, System.EventArgs e) {
			if (!_dragModeEnabled)
			{
				Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
	}
}
