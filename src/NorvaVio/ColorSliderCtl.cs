/*
 * Draws a horizontal gradient bar and lets the user drag three image markers (A, B and C) along
 * it. Each marker maps linearly to an integer in one shared Minimum..Maximum range. Property
 * setters go from value to position through the parameterless MoveSlider methods. Drags go the
 * other way: the mouse handlers shift a marker by a pixel delta, then the Calculate methods turn
 * its Left into a value and raise ValueChanging. The gradWidth field links both directions and is
 * recomputed on each paint, and that paint also snaps the markers back to their values while no
 * drag is active. A tooltip window is created on mouse down, follows the cursor while dragging,
 * and is closed on mouse up, when ValueChanged is raised.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace NorvaVio
{
	[ComVisible(true)]
	public class ColorSliderCtl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Marker A's picture box. Its Width also sets the bar's left inset and the travel span
		/// that all three markers use.
		/// </summary>
		private System.Windows.Forms.PictureBox picSlider;		
		/// <summary>
		/// When true, OnPaint sets BackColor to Transparent on every paint. The constructor enables
		/// SupportsTransparentBackColor so that this assignment is accepted.
		/// </summary>
		private bool fTransparent;

		#region User Fields
		/// <summary>
		/// True from a marker's MouseDown until MouseUp. It gates the MouseMove handlers and stops
		/// OnPaint from snapping markers back mid-drag.
		/// </summary>
		private bool _dragModeEnabled;
		private int _minValue;
		private int _maxValue;
		/// <summary>
		/// Value setters keep this within Minimum..Maximum, but a drag overwrites it directly from
		/// the marker's pixel position.
		/// </summary>
		private int _value;
		private int _valueB;
		private int _valueC;	
		/// <summary>
		/// Height in pixels of the gradient bar, which OnPaint draws at y = 1.
		/// </summary>
		private int yGradBarHeight;
		/// <summary>
		/// Press point in the pressed marker's own coordinates. MouseMove compares e.X against its
		/// X to get the drag delta.
		/// </summary>
		private System.Drawing.Point _startDragPoint;
		private Bitmap _sliderImage;
		private Bitmap _sliderImageB;
		private Bitmap _sliderImageC;
		private PictureBox picSliderB;
		private PictureBox picSliderC;
		private System.Drawing.Font _textFont;
		private Color _sliderTransparentColor;
		private Pen linePenGraph;		
		private Color graphPen;
		//<gradient(s) declaration
		private Color gradientColor;
		private Color gradientColorTo;
		private bool sliderAVisible;
		private bool sliderBVisible;
		private bool sliderCVisible;
		/// <summary>
		/// Top coordinate applied to all three markers by the constructor, the setter, OnPaint,
		/// Resize and HandleCreated.
		/// </summary>
		private int sliderOffsetFromTop;
		//!!!tooltip windows variables declaration
		private int _TgradColorDiff;
		private int _Tangle;
		private int _TroundRadius;
		private int _TborderWidth;
		private Color _TborderColor;
		private Color _TgradientColor;
		private Color _TtextColor;
		private bool _Tvisible;
		private int _THeight;
		private int _TWidth;
		private int _TOffsetX;
		private int _TOffsetY;
		private float _TOpacity;
		private string _ttipSufix;
		private Color _toolTipColor;

		/// <summary>
		/// These constants feed only the DefaultValue attributes of the three value properties.
		/// </summary>
		private const int DEFAULT_VALUEA = 0;
		private const int DEFAULT_VALUEB = 0;
		private const int DEFAULT_VALUEC = 0;
		#endregion

		private System.ComponentModel.Container components = null;

		public ColorSliderCtl()
		{
			// This call is required by the Windows.Forms Designer.
			fTransparent = true;
			// _minValue is left at 0, so the default range is 0..255.
			_maxValue = 255;
			yGradBarHeight = 10;
			_textFont = new System.Drawing.Font("Arial Narrow",7);
			_sliderTransparentColor = Color.White;
			linePenGraph = new Pen(Color.DimGray, 0.5f);
			graphPen = Color.DimGray;
			//<gradient(s)
			gradientColor = Color.Red;
			gradientColorTo = Color.Black; 
			sliderAVisible = true;
			sliderBVisible = true;
			sliderCVisible = true;
			sliderOffsetFromTop = 6;
			//!!!tooltip windows variables definition
			_TgradColorDiff=32;
			_Tangle=135;			
			_TroundRadius=7;
			_TborderWidth=1;
			_TborderColor=Color.DarkGray;
			_TgradientColor=Color.LightYellow;
			_TtextColor=Color.DarkGray;
			_Tvisible=true;
			_THeight=14;
			_TWidth=55;
			_TOffsetX=20;
			_TOpacity=.75f;
			_ttipSufix="";
			_toolTipColor=Color.LightYellow;
			// The picture boxes exist only after this call, so every line below that touches them
			// must come after it.
			InitializeComponent();
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			// The embedded marker images are cast with as, so each must be a Bitmap or bm is null
			// here. Pure white pixels become transparent so only the marker shape shows.
			Bitmap bm = this.picSlider.Image as Bitmap;
			bm.MakeTransparent(System.Drawing.Color.FromArgb(255,255,255));
			picSlider.Image = bm;
			bm = this.picSliderB.Image as Bitmap;
			bm.MakeTransparent(System.Drawing.Color.FromArgb(255,255,255));
			picSliderB.Image = bm;
			bm = this.picSliderC.Image as Bitmap;
			bm.MakeTransparent(System.Drawing.Color.FromArgb(255,255,255));
			picSliderC.Image = bm;
			// With the designer size of 254 and a marker width of 10, this gives 242. OnPaint
			// later replaces it with 254 - 10 = 244.
			gradWidth = this.Width - picSlider.Width - 2;
			picSlider.Top = sliderOffsetFromTop;
			picSliderB.Top = sliderOffsetFromTop;
			picSliderC.Top = sliderOffsetFromTop;
			MoveSlider();
			MoveSliderB();
			MoveSliderC();
			// These are attached after the first positioning, so they only react to later size
			// changes and handle creation.
			Resize += new EventHandler(ColorSliderCtl_Resize);
			HandleCreated += new EventHandler(ColorSliderCtl_HandleCreated);
		}		
		
		// Public event declaration

		[Category("Action")]
		[Description("Occurs when the slider is moved")]
		public event System.EventHandler ValueChanging;				


		/// <summary>
		/// ValueChanged is raised from the shared MouseUp handler. It fires on every release of any
		/// marker, even when the marker did not move.
		/// </summary>
		[Category("Action")]
		[Description("Occurs when the user stops sliding")]
		public event System.EventHandler ValueChanged;	


		// Public properties

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue(DEFAULT_VALUEA)]
		[Description("The value of the slider A")]
		public int Value
		{
			get
			{	
				return _value;
			}
			set
			{
				// Values outside Minimum..Maximum are dropped without changing anything. A message
				// box appears unless the value is 0, so an out-of-range 0 is ignored silently.
				if ( value < _minValue || value > _maxValue )
				{
					if (value != 0)
						MessageBox.Show("Value out of bounds (A-" + value.ToString() + ")");
					return;
				}

				// Programmatic sets only reposition the marker. The parameterless MoveSlider does
				// not recompute the value, so ValueChanging is not raised here.
				if ( _value == value )
					return; 

				_value = value;	
				MoveSlider();
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue(DEFAULT_VALUEB)]
		[Description("The value of the slider B")]
		public int ValueB
		{
			get
			{	
				return _valueB;
			}
			set
			{
				// Same range rule and message-box exception for 0 as Value, applied to marker B.
				if ( value < _minValue || value > _maxValue )
				{
					if (value != 0)
						MessageBox.Show("Value out of bounds (B-" + value.ToString() + ")");
					return;
				}

				if ( _valueB == value )
					return; 

				_valueB = value;	
				MoveSliderB();
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue(DEFAULT_VALUEC)]
		[Description("The value of the slider C")]
		public int ValueC
		{
			get
			{	
				return _valueC;
			}
			set
			{
				// Same range rule as Value, applied to marker C.
				if ( value < _minValue || value > _maxValue )
				{
					if (value != 0)
						MessageBox.Show("Value out of bounds (C-" + value.ToString() + ")");
					return;
				}

				if ( _valueC == value )
					return; 

				_valueC = value;	
				MoveSliderC();
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue(0)]
		[Description("The minimum value of the slider")]
		public int Minimum
		{
			get
			{	
				return _minValue;
			}
			set
			{               
				// Minimum is not checked against Maximum. Example: setting Minimum to 50 while A
				// is 20 and B is 10 moves A to 50 through the Value setter. In that branch B and C
				// keep 10 and are not repositioned until the next paint.
				_minValue = value;

				if (_value < _minValue)            
					Value = _minValue;
				else
				{
					//Force repainting.                
					MoveSlider();
					MoveSliderB();
					MoveSliderC();
					Invalidate();
				}
			}
		}

		[Bindable(true)]
		[Category("Behavior")]
		[DefaultValue(255)]
		[Description("The maximum value of the slider")]
		public int Maximum
		{
			get
			{
				return _maxValue;
			}
			set
			{
				_maxValue = value;

				// Mirrors Minimum: only marker A is clamped into range. The else branch
				// repositions all three markers and repaints.
				if (_value > _maxValue) 
					Value = _maxValue; 
				else
				{
					//Force repainting.                     
					MoveSlider();
					MoveSliderB();
					MoveSliderC();
					Invalidate();
				}
			}
		}


		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Control's background transparency")]
		public bool IsTransparent
		{
			set
			{
				// Takes effect on the next paint, where OnPaint applies the transparent BackColor.
				fTransparent = value;
				Invalidate();
			}
			get
			{
				return fTransparent;
			}
		}

		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Is slider A visible")]
		public bool SliderAVisible
		{
			set
			{
				sliderAVisible = value;
				// Hiding a marker only hides its picture box. Its value stays and still follows
				// range changes.
				picSlider.Visible = sliderAVisible;
				Invalidate();
			}
			get
			{
				return sliderAVisible;
			}
		}
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Is slider B visible")]		
		public bool SliderBVisible
		{
			set
			{
				sliderBVisible = value;
				picSliderB.Visible = sliderBVisible;
				Invalidate();
			}
			get
			{
				return sliderBVisible;
			}
		}
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Is slider C visible")]		
		public bool SliderCVisible
		{
			set
			{
				sliderCVisible = value;
				picSliderC.Visible = sliderCVisible;
				Invalidate();
			}
			get
			{
				return sliderCVisible;
			}
		}


		[Bindable(true)]
		[Category("Appearance")]
		[Description("The slider image A")]
		public Bitmap SliderImageA
		{
			set
			{
				// A null value falls back to the image already in picSlider, with the transparent
				// colour applied again.
				_sliderImage = value;				
				if (_sliderImage == null)
				{
					_sliderImage = picSlider.Image as Bitmap;
					if (_sliderImage != null)
					{
						_sliderImage.MakeTransparent (_sliderTransparentColor);
						picSlider.Image = _sliderImage;
						Invalidate();
					}
				}
				else
				{
					_sliderImage.MakeTransparent (_sliderTransparentColor);
					picSlider.Image = _sliderImage;					
				}
				Invalidate();
			}
			get
			{
				return _sliderImage;
			}
		}
		[Bindable(true)]
		[Category("Appearance")]
		[Description("The slider image B")]
		public Bitmap SliderImageB
		{
			set
			{
				_sliderImageB = value;				
				if (_sliderImageB == null)
				{
					_sliderImageB = picSlider.Image as Bitmap;
					if (_sliderImageB != null)
					{
						_sliderImageB.MakeTransparent (_sliderTransparentColor);
						picSliderB.Image = _sliderImageB;
						Invalidate();
					}
				}
				else
				{
					_sliderImageB.MakeTransparent (_sliderTransparentColor);
					picSliderB.Image = _sliderImageB;					
				}
				Invalidate();
			}
			get
			{
				return _sliderImageB;
			}
		}
		[Bindable(true)]
		[Category("Appearance")]
		[Description("The slider image C")]
		public Bitmap SliderImageC
		{
			set
			{
				_sliderImageC = value;				
				if (_sliderImageC == null)
				{
					_sliderImageC = picSlider.Image as Bitmap;
					if (_sliderImageC != null)
					{
						_sliderImageC.MakeTransparent (_sliderTransparentColor);
						picSliderC.Image = _sliderImageC;
						Invalidate();
					}
				}
				else
				{
					_sliderImageC.MakeTransparent (_sliderTransparentColor);
					picSliderC.Image = _sliderImageC;					
				}
				Invalidate();
			}
			get
			{
				return _sliderImageC;
			}
		}

		[Bindable(true)]
		[Category("Appearance")]
		[Description("The slider image's transparent color")]
		[DefaultValue(typeof(Color), "System.Drawing.Color.White")]		
		public Color SliderImageTransparentColor
		{
			set
			{
				_sliderTransparentColor = value;
				// This only rebuilds marker A's image, and _sliderImage ends up pointing at it.
				// The images of markers B and C are not changed.
				Bitmap image = picSlider.Image as Bitmap;

				if (image != null)
				{
					image.MakeTransparent (_sliderTransparentColor);
					_sliderImage = image;
					picSlider.Image = _sliderImage;
					Invalidate();
				}
			}
			get
			{
				return _sliderTransparentColor;
			}
		}

		[Bindable(true)]
		[Category("Appearance")]
		[Description("The slider gradient color")]
		[DefaultValue(typeof(Color), "System.Drawing.Color.White")]		
		public Color GradientColor
		{
			set
			{
				gradientColor = value;
				Invalidate();
			}
			get
			{
				return gradientColor;
			}
		}

		[Bindable(true)]		
		[Category("Appearance")]
		[Description("The slider destination gradient color")]
		[DefaultValue(typeof(Color), "System.Drawing.Color.Black")]
		public Color GradientColorTo
		{
			set
			{
				gradientColorTo = value;
				Invalidate();
			}
			get
			{
				return gradientColorTo;
			}
		}

		[Bindable(true)]		
		[Category("Appearance")]
		[Description("Gradient bar height")]
		[DefaultValue(10)]		
		public int GradientBarHeight
		{
			set
			{
				yGradBarHeight = value;
				Invalidate();
			}
			get
			{
				return yGradBarHeight;
			}
		}

		[Bindable(true)]		
		[Category("Appearance")]
		[Description("Graph pen")]
		[DefaultValue(typeof(Color), "System.Drawing.Color.DimGray")]		
		public Color GraphPen
		{
			set
			{
				graphPen = value;	
				// A new 0.5-width pen is built from the colour. OnPaint uses it to outline the
				// gradient bar.
				linePenGraph = new Pen(graphPen, 0.5f);			
				Invalidate();
			}
			get
			{
				return graphPen;
			}
		}

		[Bindable(true)]		
		[Category("Appearance")]
		[Description("Slider's offset from top")]
		[DefaultValue(6)]
		public int SliderOffsetFromTop
		{
			set
			{
				// Repositions the markers right away, because the new Top is otherwise applied
				// only on the next resize or paint.
				sliderOffsetFromTop = value;				
				picSlider.Top = sliderOffsetFromTop;
				picSliderB.Top = sliderOffsetFromTop;
				picSliderC.Top = sliderOffsetFromTop;
				MoveSlider();
				MoveSliderB();
				MoveSliderC();
			}
			get
			{
				return sliderOffsetFromTop;
			}
		}

		[Bindable(true)]
		[Category("ToolTip")]
		[Description("Is the tooltip visible")]
		[DefaultValue(true)]
		public bool TooltipVisible
		{
			set
			{
				// Checked on mouse down, move and up. Changing it during a drag affects only the
				// handler calls that follow.
				_Tvisible=value;
			}
			get
			{
				return _Tvisible;
			}
		}

		[Bindable(true)]
		[Category("ToolTip")]
		[Description("The tooltip suffix string")]
		[DefaultValue(true)]
		public string TooltipSuffix
		{
			set
			{
				_ttipSufix=value;
			}
			get
			{
				return _ttipSufix;
			}
		}



		[Bindable(true)]
		[Category("ToolTip")]
		[Description("The background gradient angle")]
		[DefaultValue(135)]
		public int ToolTipGradientAngle
		{
			set
			{
				_Tangle=value;
			}
			get
			{
				return _Tangle;
			}
		}

		[Bindable(true)]
		[Category("ToolTip")]
		[Description("The background gradient color difference")]
		[DefaultValue(32)]
		public int ToolTipGradColorDiff
		{
			set
			{
				// The checks run in order, and each uses the already-lowered difference, so the
				// result is 255 minus the largest channel that overflows. Example: LightYellow
				// (255,255,224) with 32 gives 0. The constructor assigns the field directly, so
				// the default 32 stays until one of these setters runs.
				_TgradColorDiff=value;
				if(_TgradientColor.R + _TgradColorDiff>255)
					_TgradColorDiff=255-_TgradientColor.R;
				if(_TgradientColor.G + _TgradColorDiff>255)
					_TgradColorDiff=255-_TgradientColor.G;
				if(_TgradientColor.B + _TgradColorDiff>255)
					_TgradColorDiff=255-_TgradientColor.B;
			}
			get
			{
				return _TgradColorDiff;
			}
		}

		[Bindable(true)]
		[Category("ToolTip")]
		[Description("The background gradient color")]
		[DefaultValue(typeof(System.Drawing.Color),"System.Drawing.Color.LightYellow")]
		public System.Drawing.Color ToolTipGradientColor
		{
			set
			{
				// Re-clamps the existing difference against the new colour with the same
				// order-dependent checks as ToolTipGradColorDiff.
				_TgradientColor=value;
				if(_TgradientColor.R + _TgradColorDiff>255)
					_TgradColorDiff=255-_TgradientColor.R;
				if(_TgradientColor.G + _TgradColorDiff>255)
					_TgradColorDiff=255-_TgradientColor.G;
				if(_TgradientColor.B + _TgradColorDiff>255)
					_TgradColorDiff=255-_TgradientColor.B;
			}
			get
			{
				return _TgradientColor;
			}
		}

		[Bindable(true)]
		[Category("ToolTip")]
		[Description("The border's edge rounded radius")]
		[DefaultValue(6)]
		public int ToolTipRoundRadius
		{
			set
			{
				_TroundRadius=value;
			}
			get
			{
				return _TroundRadius;
			}
		}


		[Bindable(true)]
		[Category("ToolTip")]
		[Description("Border width")]
		[DefaultValue(1)]
		public int ToolTipBorderWidth
		{
			set
			{
				_TborderWidth=value;
			}
			get
			{
				return _TborderWidth;
			}
		}

		[Category("ToolTip")]
		[Description("Border color")]
		[Bindable(true)]
		[DefaultValue(typeof(System.Drawing.Color),"System.Drawing.Color.DarkGray")]
		public System.Drawing.Color ToolTipBorderColor
		{
			set
			{
				_TborderColor=value;
			}
			get
			{
				return _TborderColor;
			}
		}

		[Bindable(true)]
		[Category("ToolTip")]
		[Description("Text color color")]
		[DefaultValue(typeof(System.Drawing.Color),"System.Drawing.Color.DarkGray")]
		public System.Drawing.Color ToolTipTextColor
		{
			set
			{
				_TtextColor=value;
			}
			get
			{
				return _TtextColor;
			}
		}


		[Bindable(true)]
		[Category("ToolTip")]
		[Description("Tooltip Width")]
		[DefaultValue(55)]
		public int ToolTipWidth
		{
			set
			{
				_TWidth=value;
			}
			get
			{
				return _TWidth;
			}
		}


		[Bindable(true)]
		[Category("ToolTip")]
		[Description("Tooltip Height")]
		[DefaultValue(16)]
		public int ToolTipHeight
		{
			set
			{
				_THeight=value;
			}
			get
			{
				return _THeight;
			}
		}


		[Bindable(true)]
		[Category("ToolTip")]
		[Description("Tooltip Offset X")]
		[DefaultValue(30)]
		public int ToolTipOffsetX
		{
			set
			{
				_TOffsetX=value;
			}
			get
			{
				return _TOffsetX;
			}
		}

		[Bindable(true)]
		[Category("ToolTip")]
		[Description("Tooltip Offset Y")]
		[DefaultValue(0)]
		public int ToolTipOffsetY
		{
			set
			{
				_TOffsetY=value;
			}
			get
			{
				return _TOffsetY;
			}
		}

		[Bindable(true)]
		[Category("ToolTip")]
		[Description("Tooltip window opacity [0 .. 1.0]")]
		[DefaultValue(.75f)]
		public float ToolTipOpacity
		{
			set
			{
				_TOpacity=value;
			}
			get
			{
				return _TOpacity;
			}
		}


		/// <summary>
		/// Pixel span of marker travel: Left 0 maps to Minimum and Left gradWidth maps to Maximum.
		/// Both mapping directions read it, and OnPaint and the constructor write it.
		/// </summary>
		private int gradWidth;
		// Overrides

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			if (fTransparent)
				BackColor = Color.Transparent;
			// Wraps the paint Graphics to draw the bar's rounded-rectangle calls.
			ExtendedGraphics egp = new ExtendedGraphics(e.Graphics);

			// Runs before the bar is drawn, so the bar is painted on top of whatever the base
			// paint produced.
			base.OnPaint (e);

			Rectangle rc = ClientRectangle;
			float width = Convert.ToSingle (rc.Width);
			// The bar starts half a marker width in (5 pixels with 10-wide markers). Its left edge
			// lines up with a marker's centre at Left 0.
			int x = picSlider.Width/2;
			int y = 1;
			int width1 = this.Width - picSlider.Width;
			// Example: a 254-wide control with 10-wide markers gives 244. That is also the largest
			// Left the drag clamp allows, so a marker dragged to the right end maps to Maximum.
			gradWidth = width1;
			int height = yGradBarHeight;
			RectangleF grad = new RectangleF(new PointF(x,y), new SizeF(width1,height));
			// The 180-degree angle runs the blend right to left, so GradientColor lies at the
			// right end and GradientColorTo at the left end.
			Brush brBar = new System.Drawing.Drawing2D.LinearGradientBrush(grad,gradientColor, gradientColorTo, 180.0f, false);
			egp.FillRoundRectangle(brBar, x,y, width1, height, 0f);
			grad.Offset(width, 0);
			egp.DrawRoundRectangle(linePenGraph, x,y, width1, height, 0);
			// The brush is created on each paint, so it is disposed here. The pen is kept in a
			// field and reused.
			brBar.Dispose();
			// Outside a drag, each paint puts every marker back at the position its stored value
			// implies. During a drag this is skipped so the dragged marker is not pulled to a
			// rounded position.
			if( _dragModeEnabled  == false )
			{
				picSlider.Top = sliderOffsetFromTop; 
				picSliderB.Top = sliderOffsetFromTop; 
				picSliderC.Top = sliderOffsetFromTop; 
				MoveSlider();
				MoveSliderB();
				MoveSliderC();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Clamps the marker so that 0 &lt;= Left &lt;= Width - marker width. Example: Width 254,
		/// Left 240 and delta +10 gives 260 &gt;= 254, so Left becomes 244.
		/// </summary>
		private void MoveSlider( int delta )
		{
			if ( delta < 0 && picSlider.Left + delta <= 0 )
				picSlider.Left = 0;
			else if ( delta > 0 && picSlider.Left + picSlider.Width + delta >= this.Width )
				picSlider.Left = this.Width - picSlider.Width;
			else
				picSlider.Left += delta;

			// Repaints the marker at once, then derives the value from the new Left, which also
			// raises ValueChanging.
			picSlider.Update();
			CalculateSliderValue();
		}
		private void MoveSliderB( int delta )
		{
			if ( delta < 0 && picSliderB.Left + delta <= 0 )
				picSliderB.Left = 0;
			else if ( delta > 0 && picSliderB.Left + picSliderB.Width + delta >= this.Width )
				picSliderB.Left = this.Width - picSliderB.Width;
			else
				picSliderB.Left += delta;

			picSliderB.Update();
			CalculateSliderBValue();
		}
		private void MoveSliderC( int delta )
		{
			if ( delta < 0 && picSliderC.Left + delta <= 0 )
				picSliderC.Left = 0;
			else if ( delta > 0 && picSliderC.Left + picSliderC.Width + delta >= this.Width )
				picSliderC.Left = this.Width - picSliderC.Width;
			else
				picSliderC.Left += delta;

			picSliderC.Update();
			CalculateSliderCValue();
		}
		private void MoveSlider()
		{
			// Maps a value to a marker position as (value - min) / (max - min) * gradWidth.
			// With the defaults 0..255 and gradWidth 244, a value of
			// 128 gives 128/255*244, about 122 pixels. If Minimum equals Maximum
			// the divisor is zero, and the float division then yields infinity or NaN.
			int i=_maxValue - _minValue;
			float x1 = (float)(_value - _minValue)/i;						
			picSlider.Left = Convert.ToInt32((x1)*gradWidth);			
		}
		private void MoveSliderB()
		{
			int i=_maxValue - _minValue;
			float x1 = (float)(_valueB - _minValue)/i;						
			picSliderB.Left = Convert.ToInt32((x1)*gradWidth);						
		}
		private void MoveSliderC()
		{
			int i=_maxValue - _minValue;
			float x1 = (float)(_valueC - _minValue)/i;						
			picSliderC.Left = Convert.ToInt32((x1)*gradWidth);						
		}

		private void CalculateSliderValue()
		{
			// This is the inverse of MoveSlider: Minimum is added back here after being
			// subtracted there. If gradWidth is zero the ratio becomes infinity or NaN
			// before the Convert.ToInt32 call.
			int x = gradWidth;			
			float f = (float)picSlider.Left/x;							
			// Convert.ToInt32 rounds halves to even. Example: Left 122 over a gradWidth of 244 is
			// 0.5, and 0.5 * 255 = 127.5 rounds to 128.
			int val = Convert.ToInt32(f * (_maxValue - _minValue));
			_value = _minValue + val;
			// This runs for each drag step that moves a marker, so listeners get ValueChanging
			// repeatedly during one drag.
			if ( ValueChanging != null )
				ValueChanging(this, new System.EventArgs());
		}
		private void CalculateSliderBValue()
		{
			int x = gradWidth;			
			float f = (float)picSliderB.Left/x;							
			int val = Convert.ToInt32(f * (_maxValue - _minValue));
			_valueB = _minValue + val;
			if ( ValueChanging != null )
				ValueChanging(this, new System.EventArgs());
		}
		private void CalculateSliderCValue()
		{
			int x = gradWidth;			
			float f = (float)picSliderC.Left/x;							
			int val = Convert.ToInt32(f * (_maxValue - _minValue));
			_valueC = _minValue + val;
			if ( ValueChanging != null )
				ValueChanging(this, new System.EventArgs());
		}

		private int touchDownYPosition;
		/// <summary>
		/// Shared MouseDown handler for all three markers. It starts drag mode, and sender decides
		/// which value the tooltip shows first.
		/// </summary>
		private void picSlider_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_dragModeEnabled = true;
			Cursor = Cursors.Hand;
			if (TooltipVisible)
			{
				// A new tooltip window is built and styled from the ToolTip properties on each
				// press. MouseUp closes it and clears the field.
				tipWin = new ToolTipWin(ToolTipWidth, ToolTipHeight);
				tipWin.GradientColor = ToolTipGradientColor;
				tipWin.BorderColor = ToolTipBorderColor;
				tipWin.TextColor = ToolTipTextColor;
				tipWin.BorderWidth = ToolTipBorderWidth ;
				tipWin.RoundRadius = ToolTipRoundRadius;
				tipWin.Angle = ToolTipGradientAngle;
				tipWin.GradColorDiff = ToolTipGradColorDiff;
				tipWin.WinOpacity = ToolTipOpacity;
				if (sender== this.picSlider)
					tipWin.SetText (_value.ToString() + _ttipSufix);				
				else if (sender== this.picSliderB)
					tipWin.SetText (_valueB.ToString() + _ttipSufix);				
				else if (sender== this.picSliderC)
					tipWin.SetText (_valueC.ToString() + _ttipSufix);
				tipWin.Show();
				touchDownYPosition = System.Windows.Forms.Cursor.Position.Y;
				// X sits at the cursor minus half the tooltip height plus ToolTipOffsetX. With the
				// defaults, 14 / 2 = 7 and 7 subtracted from 20 puts it 13 pixels right of the
				// cursor. Y is the press's screen Y plus ToolTipOffsetY.
				tipWin.Location = new System.Drawing.Point(System.Windows.Forms.Cursor.Position.X - ToolTipHeight/2 + ToolTipOffsetX, touchDownYPosition + ToolTipOffsetY) ;
			}
			// Stored in marker coordinates. After the marker moves under the cursor, e.X returns
			// near this X, which keeps the grab point steady.
			_startDragPoint = new Point(e.X, e.Y);
		}


		private ToolTipWin tipWin;

		private void picSlider_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( _dragModeEnabled == false)
				return;

			// Because e.X is relative to the moving marker, delta is the cursor's drift from the
			// grab point since the last step, not the total drag distance.
			int delta = e.X - _startDragPoint.X;
			if (delta == 0)
				return;
			MoveSlider(delta);

			if (TooltipVisible && tipWin!=null)
			{			
				tipWin.Location = new System.Drawing.Point(System.Windows.Forms.Cursor.Position.X - ToolTipHeight/2 + ToolTipOffsetX, touchDownYPosition + ToolTipOffsetY) ;
				// Shows the value that MoveSlider(delta) just recomputed, so the text tracks the
				// clamped and rounded position.
				tipWin.SetText(_value.ToString() + _ttipSufix) ;				
			}
		}

		/// <summary>
		/// Marker B's drag handler. It follows the same steps as marker A but updates _valueB.
		/// </summary>
		private void picSliderB_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( _dragModeEnabled == false)
				return;

			int delta = e.X - _startDragPoint.X;
			if (delta == 0)
				return;
			MoveSliderB(delta);

			if (TooltipVisible && tipWin!=null)
			{					
				// Unlike marker A, markers B and C place the tooltip's Y from this control's screen
				// position, not from the Y where the press happened.
				tipWin.Location = new System.Drawing.Point(System.Windows.Forms.Cursor.Position.X - ToolTipHeight/2 + ToolTipOffsetX, this.PointToScreen(System.Drawing.Point.Empty).Y + ToolTipOffsetY) ;
				tipWin.SetText(_valueB.ToString() + _ttipSufix);				
			}
		}

		/// <summary>
		/// Marker C's drag handler. It follows the same steps as marker A but updates _valueC.
		/// </summary>
		private void picSliderC_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( _dragModeEnabled == false)
				return;

			int delta = e.X - _startDragPoint.X;
			if (delta == 0)
				return;
			MoveSliderC(delta);

			if (TooltipVisible && tipWin!=null)
			{
				tipWin.Location = new System.Drawing.Point(System.Windows.Forms.Cursor.Position.X - ToolTipHeight/2 + ToolTipOffsetX, this.PointToScreen(System.Drawing.Point.Empty).Y + ToolTipOffsetY) ;
				tipWin.SetText(_valueC.ToString() + _ttipSufix) ;				
			}
		}
		/// <summary>
		/// Shared MouseUp handler for all three markers. It ends drag mode, so the next paint snaps
		/// markers back to their stored values again.
		/// </summary>
		private void picSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_dragModeEnabled = false;
			Cursor = Cursors.Default;
			if (TooltipVisible && tipWin!=null)
			{
				tipWin.Close();
				tipWin = null;
			}
			
			// Raised even when the tooltip is hidden or the marker never moved.
			if ( ValueChanged != null )
				ValueChanged(this, new System.EventArgs());
		}

		/// <summary>
		/// Attached to all three markers, and the matching MouseLeave resets the cursor. MouseDown
		/// also sets the hand cursor.
		/// </summary>
		private void picSliderB_MouseEnter(object sender, System.EventArgs e)
		{
			Cursor = Cursors.Hand;
		}

		private void picSliderB_MouseLeave(object sender, System.EventArgs e)
		{
			Cursor = Cursors.Default;
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ColorSliderCtl));
			this.picSlider = new System.Windows.Forms.PictureBox();
			this.picSliderB = new System.Windows.Forms.PictureBox();
			this.picSliderC = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// picSlider
			// 
			this.picSlider.BackColor = System.Drawing.Color.Transparent;
			this.picSlider.Image = ((System.Drawing.Image)(resources.GetObject("picSlider.Image")));
			this.picSlider.Location = new System.Drawing.Point(7, 6);
			this.picSlider.Name = "picSlider";
			this.picSlider.Size = new System.Drawing.Size(10, 16);
			this.picSlider.TabIndex = 1;
			this.picSlider.TabStop = false;
			this.picSlider.MouseEnter += new System.EventHandler(this.picSliderB_MouseEnter);
			this.picSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSlider_MouseUp);
			this.picSlider.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picSlider_MouseMove);
			this.picSlider.MouseLeave += new System.EventHandler(this.picSliderB_MouseLeave);
			this.picSlider.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSlider_MouseDown);
			// 
			// picSliderB
			// 
			this.picSliderB.BackColor = System.Drawing.Color.Transparent;
			this.picSliderB.Image = ((System.Drawing.Image)(resources.GetObject("picSliderB.Image")));
			this.picSliderB.Location = new System.Drawing.Point(68, 6);
			this.picSliderB.Name = "picSliderB";
			this.picSliderB.Size = new System.Drawing.Size(10, 16);
			this.picSliderB.TabIndex = 2;
			this.picSliderB.TabStop = false;
			this.picSliderB.MouseEnter += new System.EventHandler(this.picSliderB_MouseEnter);
			this.picSliderB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSlider_MouseUp);
			this.picSliderB.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picSliderB_MouseMove);
			this.picSliderB.MouseLeave += new System.EventHandler(this.picSliderB_MouseLeave);
			this.picSliderB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSlider_MouseDown);
			// 
			// picSliderC
			// 
			this.picSliderC.BackColor = System.Drawing.Color.Transparent;
			this.picSliderC.Image = ((System.Drawing.Image)(resources.GetObject("picSliderC.Image")));
			this.picSliderC.Location = new System.Drawing.Point(125, 6);
			this.picSliderC.Name = "picSliderC";
			this.picSliderC.Size = new System.Drawing.Size(10, 16);
			this.picSliderC.TabIndex = 3;
			this.picSliderC.TabStop = false;
			this.picSliderC.MouseEnter += new System.EventHandler(this.picSliderB_MouseEnter);
			this.picSliderC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSlider_MouseUp);
			this.picSliderC.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picSliderC_MouseMove);
			this.picSliderC.MouseLeave += new System.EventHandler(this.picSliderB_MouseLeave);
			this.picSliderC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSlider_MouseDown);
			// 
			// ColorSliderCtl
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.picSliderC);
			this.Controls.Add(this.picSliderB);
			this.Controls.Add(this.picSlider);
			this.Name = "ColorSliderCtl";
			this.Size = new System.Drawing.Size(254, 39);
			this.ResumeLayout(false);

		}
#endregion

		/// <summary>
		/// Uses the gradWidth from the last paint. The next OnPaint recomputes it from the new
		/// Width and snaps the markers again.
		/// </summary>
		private void ColorSliderCtl_Resize(object sender, System.EventArgs e)
		{
			picSlider.Top = sliderOffsetFromTop; 
			picSliderB.Top = sliderOffsetFromTop; 
			picSliderC.Top = sliderOffsetFromTop; 
			MoveSlider();
			MoveSliderB();
			MoveSliderC();
		}

		/// <summary>
		/// Repeats the positioning once a window handle exists, so markers reflect values set
		/// before the control was shown.
		/// </summary>
		private void ColorSliderCtl_HandleCreated(object sender, System.EventArgs e)
		{
			picSlider.Top = sliderOffsetFromTop; 
			picSliderB.Top = sliderOffsetFromTop; 
			picSliderC.Top = sliderOffsetFromTop; 
			MoveSlider();
			MoveSliderB();
			MoveSliderC();
		}
	}
}
