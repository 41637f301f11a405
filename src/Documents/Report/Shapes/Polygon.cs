/*
 * Describes a polygon given as an array of points, with a pen and brush. Points must hold at least
 * three entries when set. Measure places one PolygonArea covering the parent composition's whole
 * scene, then returns Ok on this call and on any later one.
 */
using System;
using Infragistics.Documents.Graphics;
using D = Infragistics.Documents.Report;

namespace Infragistics.Documents.Report.Shapes
{
	internal class Polygon : Element, D.Shapes.IPolygon
	{
		private Pen _pen;
		private Brush _brush;
        /// <summary>
        /// Null until Points is first set; the setter cannot put it back to null.
        /// </summary>
        private Point[] _points;
		
		public Polygon( Report report ) : base( report )
		{
		}
		
		public Brush Brush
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
		
        public Point[] Points
        {
            get
            {
                return _points;
            }

            set
            {
                if ( value == null )
                    throw new ArgumentNullException();
                
                // Three is the fewest points that enclose an area. A two-point array throws
                // ArgumentOutOfRangeException with the range text as its message.
                if ( value.Length < 3 )
                    throw new ArgumentOutOfRangeException( null, "[3, ...]" );
                
                // The caller's array is stored, not copied, so later edits to its elements change
                // this polygon.
                _points = value;
            }
        }
        
        public override MeasureResult Measure( Projection.Composition composition, Graphics.IGraphics graphics, MeasureMode mode )
        {
            Projection.Shapes.PolygonArea area = null;

            while ( true )
            {
                switch ( _state )
                {
                    case MeasureState.Start :
                        _state = MeasureState.Create;
                        continue;

                    // These states are never assigned in this method and only continue.
                    case MeasureState.FreshBreak :
                        continue;

                    case MeasureState.CheckOffset :
                        continue;

                    case MeasureState.Create :
                        // The area is given the parent's full scene rather than bounds computed
                        // from the points.
                        area = new Projection.Shapes.PolygonArea( this );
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
				return ElementType.ShapesPolygon;
			}
		}
	}
}
