/*
 * Describes a rectangle at X, Y with Width and Height, a corner Radius, a rotation Angle, and a
 * Pen and Brush. Width, Height and Radius reject negative values with ArgumentOutOfRangeException,
 * while position and Angle accept any value. On the first call, Measure adds one RectangleArea
 * covering the whole composition scene and returns Ok. It does not consult the mode, check for
 * room or move ActiveHeight.
 */
using System;

using Infragistics.Documents.Report.Projection.Shapes;

namespace Infragistics.Documents.Report.Shapes
{
	#region Rectangle Class
	internal class Rectangle : Element, IRectangle
	{
		#region Member Vars
		private Graphics.Pen _pen;
		private Graphics.Brush _brush;
		private float _x;
		private float _y;
		private float _width;
		private float _height;
		private float _radius;
		private float _angle;
		#endregion Member Vars

		#region Constructors
		public Rectangle( Report report )
			: base( report )
		{}

		#endregion Constructors

		#region Properties

		#region IRectangle Members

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

		public float Height
		{
			get
			{
				return _height;
			}
			set
			{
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

		public float Radius
		{
			get
			{
				return _radius;
			}
			set
			{
				// Zero is allowed, and the radius is not compared with Width or Height here.
				if ( value < 0.0F )
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}

				_radius = value;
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
		#endregion IRectangle Members

		#endregion Properties

		#region Methods
		/// <summary>
		/// Centre of the unrotated box. Example: X 20, Width 60, Y 0, Height 30 gives (50, 15).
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
			RectangleArea area = null;

			while ( true )
			{
				switch ( _state )
				{
					// There is no break handling: Start leads straight to Create.
					case MeasureState.Start:
						_state = MeasureState.Create;
						continue;

					case MeasureState.FreshBreak:
						continue;

					case MeasureState.CheckOffset:
						continue;

					// continue keeps the loop running, so Layout follows in the same call.
					case MeasureState.Create:
						{
							area = new RectangleArea( this );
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
							// The area is added once; _state then stays End, so later calls only
							// return Ok.
							composition.Content.Add( area );
							_state = MeasureState.End;
						}
						break;

					case MeasureState.Flush:
						continue;

					case MeasureState.End:
						return MeasureResult.Ok;
				}
			}
		}

		/// <summary>
		/// Process, then Exit, as for the other leaf elements.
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
				return ElementType.ShapesRectangle;
			}
		}
		#endregion Overrides
	}
	#endregion Rectangle Class
}
