/*
 * Builds a scrollbar as a set of Box primitives added to a SceneGraph, laid out along the line
 * between P1 and P2. Orientation true stacks the parts vertically: the bar is Thickness wide and
 * spans the Y distance. FillSceneGraph lays out two scale buttons, two scroll buttons, a thumb
 * sized by Scale and placed by Scroll, and track boxes on either side of the thumb. Each box takes
 * an image from the skin's Elements by index and the shared ScrollPE paint element. Each box also
 * gets a Path string that names it for interaction. FillSb and GetArrow build an alternative
 * layout of two arrow buttons with polygon triangles.
 */
using System;
using Infragistics.UltraChart.Resources.Appearance;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Layers;

namespace Infragistics.UltraChart.Core.Primitives
{
	[ComVisible(true)]
	public class ScrollBar : PrimitiveShape
	{
		/// <summary>
		/// Skin whose Elements are picked by index in FillSceneGraph. It is created on demand by
		/// InitSkin whenever it is null.
		/// </summary>
		ASkin sbskin;
		private bool dimension;
		/// <summary>
		/// Triangle vertex fractions: four directions, each with three points of (x, y) pairs, so
		/// 24 values. GetArrow reads six of them starting at direction times 6.
		/// </summary>
		private float[] arrowMult = new float[]{0.1f, 0.1f, 0.9f, 0.5f, 0.1f, 0.9f, 0.1f, 0.1f, 0.9f, 0.1f, 0.5f, 0.9f, 0.1f, 0.5f, 0.9f, 0.1f, 0.9f, 0.9f, 0.5f, 0.1f, 0.1f, 0.9f, 0.9f, 0.9f};
		private float[] plus = new float[]{0.35f, 0.1f, 0.3f, 0.8f, 0.1f, 0.35f, 0.8f, 0.3f};
		private PaintElement _ArrowPE;
		private PaintElement _PlusPE;
		private PaintElement _ScrollPE;
		private int _Cursor;
		private bool _Enabled;
		private float _LargeChange;
		private float _SmallChange;
		private float _Maximum;
		private float _Minimum;
		private bool _Visible;
		/// <summary>
		/// True lays the bar out vertically: width becomes Thickness and height spans P1 to P2 in
		/// Y. False lays it out horizontally.
		/// </summary>
		private bool _Orientation;
		private int _Thickness;
		/// <summary>
		/// Fraction of the free track length that the thumb fills. The constructor leaves it at
		/// 0.4.
		/// </summary>
		private float _Scale;
		/// <summary>
		/// Position of the thumb within its travel, from 0 to 1. The constructor starts it at 0.5,
		/// which centres the thumb.
		/// </summary>
		private float _Scroll;
		private PointF _p1;
		private PointF _p2;

		/// <summary>
		/// Defaults: range 0 to 10, small step 1, large step 2, 15 px thickness, and a 0.4-length
		/// thumb centred with Scroll 0.5. InitSkin runs last so a skin exists before any drawing.
		/// </summary>
		public ScrollBar(bool ThreeD)
		{
			this.dimension = ThreeD;
			// set stuff to sane defaults
			this._Visible = true;
			this._Enabled = true;
			this._Scale = 1;
			this._Minimum = 0;
			this._Maximum = 10;
			this._SmallChange = 1;
			this._LargeChange = 2;
			this._Thickness = 15;
			this._Scale = .4f;
			this._Scroll = .5f;
			this.InitSkin();
		}

		/// <summary>
		/// Builds the default skin only when none is set. It is called from both the constructor
		/// and FillSceneGraph, so a missing skin is rebuilt before drawing.
		/// </summary>
		private void InitSkin()
		{
			if(this.sbskin == null)
			{
				this.sbskin = new ScrollBarSkin(Resources.SR.GetBitmap("GR_BW"));
			}
		}

		#region Properties

		public ASkin ScrollbarSkin
		{
			get
			{
				return this.sbskin;
			}
			set
			{
				this.sbskin = value;
				this.sbskin.MakeTransparent(Color.White);
			}
		}

		public PaintElement ArrowPE
		{
			get
			{
				return this._ArrowPE;
			}
			set
			{
				this._ArrowPE = value;
			}
		}

		public PaintElement PlusPE
		{
			get
			{
				return this._PlusPE;
			}
			set
			{
				this._PlusPE = value;
			}
		}

		public PaintElement ScrollPE
		{
			get
			{
				return this._ScrollPE;
			}
			set
			{
				this._ScrollPE = value;
			}
		}

		public int Cursor
		{
			get
			{
				return _Cursor;
			}
			set
			{
				_Cursor = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return _Enabled;
			}
			set
			{
				_Enabled = value;
			}
		}

		public float LargeChange
		{
			get
			{
				return _LargeChange;
			}
			set
			{
				_LargeChange = value;
			}
		}

		public float SmallChange
		{
			get
			{
				return _SmallChange;
			}
			set
			{
				_SmallChange = value;
			}
		}

		public float Maximum
		{
			get
			{
				return _Maximum;
			}
			set
			{
				_Maximum = value;
			}
		}

		public float Minimum
		{
			get
			{
				return _Minimum;
			}
			set
			{
				_Minimum = value;
			}
		}

		public bool Visible
		{
			get
			{
				return _Visible;
			}
			set
			{
				_Visible = value;
			}
		}

		public bool Orientation
		{
			get
			{
				return _Orientation;
			}
			set
			{
				_Orientation = value;
			}
		}

		public int Thickness
		{
			get
			{
				return _Thickness;
			}
			set
			{
				_Thickness = value;
			}
		}

		public float Scale
		{
			get
			{
				return _Scale;
			}
			set
			{
				_Scale = value;
			}
		}

		public float Scroll
		{
			get
			{
				return _Scroll;
			}
			set
			{
				_Scroll = value;
			}
		}

		#endregion

		#region Scene Graph

		/// <summary>
		/// Worked horizontal example with P1 (0,0), P2 (200,0) and Thickness 15. The rect is
		/// (0,0,200,15). The buttons sit at X 0, 15 and 30, plus one at 185. The thumb is 0.4 ×
		/// (200 − 60) = 56 wide at X 87, which leaves 42 px of track on each side.
		/// </summary>
		public void FillSceneGraph(SceneGraph scene)
		{
			this.InitSkin();
			// An invisible bar adds nothing to the scene. InitSkin above still runs first.
			if(!this._Visible) return;
			Rectangle rect = Rectangle.Empty;
			// Min and Abs make the layout independent of whether P1 or P2 comes first.
			rect.X = (int)Math.Min(this.P1.X, this.P2.X);
			rect.Y = (int)Math.Min(this.P1.Y, this.P2.Y);
			if(this.Orientation)
			{
				rect.Width = this._Thickness;
				rect.Height = (int)Math.Abs(this._p1.Y - this._p2.Y);
			}
			else
			{
				rect.Width = (int)Math.Abs(this._p1.X - this._p2.X);
				rect.Height = this._Thickness;
			}

			//
			// dimensions of the 3 sub elements of a scrollbar
			//
			int width = this._Thickness;
			int height = this._Thickness;
			if(this._Orientation)
			{
				// Buttons shrink to half the bar length when two of them would not fit. For
				// example, a 20 px bar with Thickness 15 gets 10 px buttons.
				if(height * 2 > rect.Height)
					height = rect.Height / 2;
			}
			else
			{
				if(width * 2 > rect.Width)
					width = rect.Width / 2;
			}

			//
			// The decrease button.
			//
			Box minusBox = new Box(new Point(rect.X, rect.Y), width, this._Thickness);
			//
			//  The plus button, two parts (to accommodate the slider button)
			//
			Box plusBox = new Box(new Point(rect.X + (!this._Orientation ? width : 0), rect.Y + (!this._Orientation ? 0 : height)), width, height);
			//
			//  The increase button
			//
			Box increaseBox = new Box(new Point(rect.X + (!this._Orientation ? 2*width : 0), rect.Y + (!this._Orientation ? 0 : 2*height)), width, height);
			//
			//  The decrease button
			//
			Box decreaseBox = new Box(new Point(!this._Orientation ? rect.Right - width : rect.X, !this._Orientation ? rect.Y : rect.Bottom - height), width, height);

			// Paths identify each box for hit testing and interaction. BoxTopLeft always lands on
			// the button at the end where Scroll 0 puts the thumb: the left end horizontally, the
			// bottom end vertically.
			minusBox.Path = this.Path + ".Scale.Plus";
			plusBox.Path = this.Path + ".Scale.Minus";
			if(this._Orientation)
			{
				decreaseBox.Path = this.Path + ".Scroll.BoxTopLeft";
				increaseBox.Path = this.Path + ".Scroll.BoxBottomRight";
			}
			else
			{
				increaseBox.Path = this.Path + ".Scroll.BoxTopLeft";
				decreaseBox.Path = this.Path + ".Scroll.BoxBottomRight";
			}

			// All four buttons are hit-testable, skinned interaction primitives. The track boxes
			// added later get no Caps here.
			minusBox.Caps = increaseBox.Caps = plusBox.Caps = decreaseBox.Caps = PCaps.HitTest | PCaps.Skin | PCaps.InteractionPrimitive;

			minusBox.Layer = plusBox.Layer = increaseBox.Layer = decreaseBox.Layer = this.Layer;

			// One PaintElement instance is shared by every button and the thumb. Changing ScrollPE
			// after layout affects all of them.
			if(this.ScrollPE == null)
				this.ScrollPE = new PaintElement();

			// use the scrollbar's entire paint element as the default colors for these boxes
			// this implies that no matter what the user sets, the normal skin of the primitive will be overridden
			minusBox.PE = plusBox.PE = increaseBox.PE = decreaseBox.PE = this._ScrollPE;

			// Skin indices: 8 and 9 for the scale buttons, 0–3 for the scroll buttons by
			// orientation, 4/5 for the thumb and 6/7 for the track.
			minusBox.SE = this.sbskin.Elements[8];
			plusBox.SE = this.sbskin.Elements[9];
			increaseBox.SE = this.sbskin.Elements[this._Orientation ? 0 : 2];
			decreaseBox.SE = this.sbskin.Elements[this._Orientation ? 1 : 3];

			scene.Add(minusBox);
			scene.Add(plusBox);
			scene.Add(increaseBox);
			scene.Add(decreaseBox);

			Rectangle thumbRect = rect;
			Point thumbPoint = new Point(rect.X, rect.Y);
			// The thumb's travel excludes the three buttons at the start and the one at the end.
			// That is 2 × (Thickness + thumbThickness) when the two values match.
			int thumbThickness = this._Thickness;
			if(this._Orientation)
			{
				if(thumbThickness * 2 > thumbRect.Height)
					thumbThickness = thumbRect.Height / 2;

				thumbRect.Height = (int)(this._Scale * (rect.Height - (2 * (this._Thickness + thumbThickness))));
				// In vertical mode Scroll 0 puts the thumb at the bottom. With a 200 px bar it
				// spans Y 129 to 185 at Scroll 0, and Y 45 to 101 at Scroll 1.
				thumbPoint.Y = (int)(rect.Y + rect.Height - thumbRect.Height - (this._Thickness + thumbThickness) - (this._Thickness + (1 - this._Scale) * this._Scroll * (rect.Height - (2 * (this._Thickness + thumbThickness)))));
				// The thumb starts two button heights past thumbPoint, so it clears the plus and
				// increase buttons.
				thumbRect.Y = thumbPoint.Y + thumbThickness * 2;
			}
			else
			{
				if(thumbThickness * 2 > thumbRect.Width)
					thumbThickness = thumbRect.Width / 2;
				thumbRect.Width = (int)(this._Scale * (rect.Width - (2 * (this._Thickness + thumbThickness))));
				// Horizontally Scroll 0 puts the thumb against the increase button and Scroll 1
				// puts it against the decrease button. For a 200 px bar that is X 45 and X 129.
				thumbPoint.X = (int)(rect.X + this._Thickness + (1 - this._Scale) * this._Scroll * (rect.Width - (2*(this._Thickness + thumbThickness))));
				thumbRect.X = thumbPoint.X + thumbThickness * 2;
			}


			// A thumb 2 px or less in either dimension is not added, for example when Scale is 0.
			// Its rectangle is still used for the track boxes below.
			if(thumbRect.Width > 2 && thumbRect.Height > 2)
			{
				Box scrollBox = new Box(thumbRect);
				scrollBox.SE = this.sbskin.Elements[this._Orientation ? 4 : 5];
				scrollBox.Caps = PCaps.HitTest | PCaps.Skin | PCaps.InteractionPrimitive;
				scrollBox.Path = this.Path + ".Scroll.Scroller";
				scrollBox.Layer = this.Layer;
				scrollBox.PE = this._ScrollPE;
				scene.Add(scrollBox);
			}

			// Track segment between the increase button and the thumb. It is skipped below when it
			// is 2 px or thinner, as at Scroll 0.
			Rectangle backRect = new Rectangle(!this._Orientation ? increaseBox.rect.Right : increaseBox.rect.Left,
				!this._Orientation ? increaseBox.rect.Top : increaseBox.rect.Bottom,
				!this._Orientation ? thumbRect.Left - increaseBox.rect.Right : increaseBox.rect.Width,
				!this._Orientation ? increaseBox.rect.Height : thumbRect.Top - increaseBox.rect.Bottom);

			if(backRect.Width > 2 && backRect.Height > 2)
			{
				Box topBackBox = new Box(backRect);
				topBackBox.SE = this.sbskin.Elements[this._Orientation ? 6 : 7];
				topBackBox.Layer = this.Layer;
				topBackBox.Path = this.Path + ".Scroll.Background";
				scene.Add(topBackBox);
			}

			// Track segment between the thumb and the decrease button. It uses the same skin index
			// and Path as the first segment.
			backRect = new Rectangle(!this._Orientation ? thumbRect.Right : thumbRect.Left,
				!this._Orientation ? thumbRect.Top : thumbRect.Bottom,
				!this._Orientation ? decreaseBox.rect.Left - thumbRect.Right : thumbRect.Width,
				!this._Orientation ? thumbRect.Height : decreaseBox.rect.Top - thumbRect.Bottom);

			if(backRect.Width > 2 && backRect.Height > 2)
			{
				Box bottomBackBox = new Box(backRect);
				bottomBackBox.SE = this.sbskin.Elements[this._Orientation ? 6 : 7];
				bottomBackBox.Layer = this.Layer;
				bottomBackBox.Path = this.Path + ".Scroll.Background";
				scene.Add(bottomBackBox);
			}
		}

		/// <summary>
		/// Endpoints of the bar, set by the caller before FillSceneGraph. The layout reads them on
		/// each call.
		/// </summary>
		internal PointF P1
		{
			get { return this._p1; }
			set { this._p1 = value; }
		}
		internal PointF P2
		{
			get { return this._p2; }
			set { this._p2 = value; }
		}
		/// <summary>
		/// Adds a background box filled with PE, then two end buttons with triangle arrows filled
		/// with ArrowPE. The prefix is placed into each Path. Button sizing follows the same
		/// half-length rule as FillSceneGraph.
		/// </summary>
		private void FillSb(Rectangle rect, SceneGraph scene, string prefix, Color color)
		{
			// background box
			Box backBox = new Box(rect);
			backBox.Path = this.Path + "." + prefix + ".Background";
			backBox.PE = this.PE;
			scene.Add(backBox);

			int width = this._Thickness;
			int height = this._Thickness;
			if(this._Orientation)
			{
				if(height * 2 > rect.Height)
					height = rect.Height / 2;
			}else
			{
				if(width * 2 > rect.Width)
					width = rect.Width / 2;
			}

			Box box1 = new Box(new Point(rect.X, rect.Y), width, this._Thickness);
			Box box2 = new Box(new Point(!this._Orientation ? rect.Right - width : rect.X, !this._Orientation ? rect.Y : rect.Bottom - height), width, height);

			box1.Path = this.Path + "." + prefix + ".BoxTopLeft";
			box2.Path = this.Path + "." + prefix + ".BoxBottomRight";

			box2.PE = box1.PE = this._ArrowPE;

			box2.Caps = box1.Caps = PCaps.HitTest | PCaps.Skin | PCaps.InteractionPrimitive;

			box2.Layer = box1.Layer = this.Layer;

			scene.Add(box1);
			scene.Add(box2);

			// Arrow directions are 3 and 1 when vertical and 2 and 0 when horizontal, for the
			// top/left and bottom/right buttons.
			Primitive triangle1 = this.GetArrow(box1.rect, this._Orientation ? 3 : 2);
			triangle1.Path = box1.Path + ".ArrowTriangle1";
			triangle1.PE = this._ArrowPE;
			triangle1.Layer = this.Layer;
			scene.Add(triangle1);

			Primitive triangle2 = this.GetArrow(box2.rect, this._Orientation ? 1 : 0);
			triangle2.Path = box2.Path + ".ArrowTriangle2";
			triangle2.PE = this._ArrowPE;
			triangle2.Layer = this.Layer;
			scene.Add(triangle2);
		}

		/// <summary>
		/// Each of the three points is rect origin plus a fraction of width and height from
		/// arrowMult. For example, direction 0 in a 20×20 rect at the origin gives (2,2), (18,10)
		/// and (2,18).
		/// </summary>
		Primitive GetArrow(Rectangle rect, int dir)
		{
			Primitive arrow = null;

			Point[] pts = new Point[3];
			

			for(int i = 0; i < 3; i++)
			{
				// dir % 4 wraps directions above 3 back into the table.
				pts[i].X = (int)(rect.X + this.arrowMult[(dir % 4) * 6 + (2 * i)] * rect.Width);
				pts[i].Y = (int)(rect.Y + this.arrowMult[(dir % 4) * 6 + ((2 * i) + 1)] * rect.Height);
			}

			arrow = new Polygon(pts);

			return arrow;
		}


		#endregion
	}
}
