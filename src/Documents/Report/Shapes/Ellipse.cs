/*
 * Describes an ellipse drawn with a pen and brush inside the box given by X, Y, Width and Height,
 * rotated by Angle. Measure does no sizing of its own. On the first call it wraps the element in
 * an EllipseArea covering the composition's whole scene, adds it to the content and returns Ok. It
 * does not check for room, move ActiveHeight or consult the mode.
 */
using System;

using Infragistics.Documents.Report.Projection.Shapes;

namespace Infragistics.Documents.Report.Shapes
{
	#region Ellipse Class
	internal class Ellipse : Element, IEllipse
	{
		#region Member Vars
		private Graphics.Pen _pen;
		private Graphics.Brush _brush;
		private float _x;
		private float _y;
		private float _width;
		private float _height;
		private float _angle;

		#endregion Member Vars

		#region Constructors

		public Ellipse( Report report )
			: base( report )
		{}

		#endregion Constructors

		#region Properties

		#region IEllipse Members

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
				// A negative value throws before the field changes, so the old height stays.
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
		#endregion IEllipse Members

		#endregion Properties

		#region Methods
		/// <summary>
		/// Centre of the unrotated box; for example, X 10 with Width 40 gives 30.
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
			EllipseArea area = null;

			while ( true )
			{
				switch ( _state )
				{
					// Start goes straight to Create; this element never requests a page break.
					case MeasureState.Start:
						_state = MeasureState.Create;
						continue;

					case MeasureState.FreshBreak:
						continue;

					case MeasureState.CheckOffset:
						continue;

					// continue re-enters the loop, so Create and Layout run in the same call.
					case MeasureState.Create:
						{
							area = new EllipseArea( this );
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
						return MeasureResult.Ok;
				}
			}
		}

		/// <summary>
		/// Visited as a leaf: Process, then Exit, with nothing in between.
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
				return ElementType.ShapesEllipse;
			}
		}
		#endregion Overrides
	}
	#endregion Ellipse Class
}
