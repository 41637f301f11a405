/*
 * Describes a pie slice: an ellipse box from X, Y, Width and Height, a sweep from StartAngle to
 * EndAngle, a rotation Angle, and a Pen and Brush. Only Width and Height are checked, and only for
 * being non-negative; the angles are stored as given. On the first call, Measure adds one PieArea
 * covering the whole composition scene and returns Ok. It neither checks the available height nor
 * advances ActiveHeight.
 */
using System;

using Infragistics.Documents.Report.Projection.Shapes;

namespace Infragistics.Documents.Report.Shapes
{
	#region Pie Class
	internal class Pie : Element, IPie
	{
		#region Member Vars
		private Graphics.Pen _pen;
		private Graphics.Brush _brush;
		private float _x;
		private float _y;
		private float _width;
		private float _height;
		private float _startAngle;
		private float _endAngle;
		private float _angle;

		#endregion Member Vars

		#region Constructors

		public Pie( Report report )
			: base( report )
		{}

		#endregion Constructors

		#region Properties

		#region IPie Members

		public float Angle
		{
			get
			{
				return _angle;
			}
			set
			{
				_angle = value;
			}
		}

		public Graphics.Brush Brush
		{
			get
			{
				return _brush;
			}
			set
			{
				_brush = value;
			}
		}

		public float EndAngle
		{
			get
			{
				return _endAngle;
			}
			set
			{
				_endAngle = value;
			}
		}

		public float Height
		{
			get
			{
				return _height;
			}
			set
			{
				// A negative value throws before the field changes, so the previous height is
				// kept.
				if ( value < 0.0F )
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}

				_height = value;
			}
		}

		public Graphics.Pen Pen
		{
			get
			{
				return _pen;
			}
			set
			{
				_pen = value;
			}
		}

		public float StartAngle
		{
			get
			{
				return _startAngle;
			}
			set
			{
				_startAngle = value;
			}
		}

		public float Width
		{
			get
			{
				return _width;
			}
			set
			{
				if ( value < 0.0F )
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}

				_width = value;
			}
		}

		public float X
		{
			get
			{
				return _x;
			}
			set
			{
				_x = value;
			}
		}

		public float Y
		{
			get
			{
				return _y;
			}
			set
			{
				_y = value;
			}
		}
		#endregion IPie Members

		#endregion Properties

		#region Methods
		/// <summary>
		/// Centre of the box the slice is cut from, not of the slice itself. Example: X 0, Width
		/// 100, Y 20, Height 50 gives (50, 45).
		/// </summary>
		public Graphics.Point GetCenter()
		{
			float xCenter = _x + ( _width / 2.0F );
			float yCenter = _y + ( _height / 2.0F );

			return new Graphics.Point( xCenter, yCenter );
		}
		#endregion Methods
		#region Overrides
		public override MeasureResult Measure( Projection.Composition composition, Graphics.IGraphics graphics, MeasureMode mode )
		{
			PieArea area = null;

			while ( true )
			{
				switch ( _state )
				{
					// Start jumps straight to Create; the mode plays no part.
					case MeasureState.Start:
						_state = MeasureState.Create;
						continue;

					case MeasureState.FreshBreak:
						continue;

					case MeasureState.CheckOffset:
						continue;

					// Create continues to Layout within the same call, so one call both builds and
					// adds the area.
					case MeasureState.Create:
						{
							area = new PieArea( this );
							area.Parent = composition;
							area.Left = composition.Scene.Left;
							area.Top = composition.Scene.Top;
							area.Width = composition.Scene.Width;
							area.Height = composition.Scene.Height;
							area.ResetScene();
							_state = MeasureState.Layout;
						}
						continue;

					case MeasureState.Layout:
						{
							composition.Content.Add( area );
							_state = MeasureState.End;
						}
						break;

					case MeasureState.Flush:
						continue;

					case MeasureState.End:
						// End stays in _state, so repeated calls add nothing more.
						return MeasureResult.Ok;
				}
			}
		}

		/// <summary>
		/// Process and Exit are called together, with nothing visited in between.
		/// </summary>
		public override void Process( Visitor visitor )
		{
			visitor.Process( this );
			visitor.Exit( this );
		}

		public override ElementType Type
		{
			get
			{
				return ElementType.ShapesPie;
			}
		}
		#endregion Overrides
	}
	#endregion Pie Class
}
