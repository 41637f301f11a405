/*
 * Describes an arc shape as a bounding box with a pen and angles, and places one projection area
 * for it when measured. Measure ignores mode and graphics: from Start, it creates an ArcArea
 * covering the parent composition's whole scene, adds it and returns Ok. A later call, made in
 * End, adds nothing more.
 */
using System;
using Infragistics.Documents.Graphics;
using D = Infragistics.Documents.Report;

namespace Infragistics.Documents.Report.Shapes
{
	internal class Arc : Element, D.Shapes.IArc
	{
		private Pen _pen;
		private float _x;
		private float _y;
		private float _width;
		private float _height;
		private float _startAngle;
		private float _endAngle;
		private float _angle;
		
		public Arc( Report report ) : base( report )
		{
		}
		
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
				// Width and Height reject negative values and allow zero; X, Y and the three
				// angles accept any value.
				if ( value < 0.0f )
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );

				_height = value;
			}
		}
		
		public Pen Pen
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
				if ( value < 0.0f )
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );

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
		
		public Point GetCenter()
		{
			// Center of the bounding box. Example: X 10, Width 20, Y 4 and Height 6 give (20, 7).
			float x = _x + ( _width / 2.0f );
			float y = _y + ( _height / 2.0f );
			
			return new Point( x, y );
		}
		
		public override MeasureResult Measure( Projection.Composition composition, Graphics.IGraphics graphics, MeasureMode mode )
		{
			Projection.Shapes.ArcArea area = null;

			while ( true )
			{
				switch ( _state )
				{
					case MeasureState.Start :
						_state = MeasureState.Create;
						continue;

					// Nothing in this method moves _state to FreshBreak, CheckOffset or Flush;
					// these cases only continue.
					case MeasureState.FreshBreak :
						continue;

					case MeasureState.CheckOffset :
						continue;

					case MeasureState.Create :
						// The area is given the parent's full scene; the arc's own X, Y, Width and
						// Height are not applied to it here.
						area = new Projection.Shapes.ArcArea( this );
						area.Parent = composition;
						area.Left = composition.Scene.Left;
						area.Top = composition.Scene.Top;
						area.Width = composition.Scene.Width;
						area.Height = composition.Scene.Height;
						area.ResetScene();
						_state = MeasureState.Layout;
						continue;

					case MeasureState.Layout :
						composition.Content.Add( area );
						_state = MeasureState.End;
						continue;

					case MeasureState.Flush :
						continue;

					case MeasureState.End :
						return MeasureResult.Ok;
				}
			}
		}
		
		public override void Process( Visitor visitor )
		{
			visitor.Process( this );
			visitor.Exit( this );
		}
		
		public override ElementType Type
		{
			get
			{
				return ElementType.ShapesArc;
			}
		}
	}
}
