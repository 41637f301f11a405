/*
 * Describes a vector path shape with a pen and brush. Its geometry is built by forwarding MoveTo,
 * LineTo, CurveTo and ClosePath to a Graphics.Path created with the element. When measured, it
 * places one PathArea covering the parent composition's whole scene and returns Ok, whatever the
 * mode.
 */
using System;
using Infragistics.Documents.Graphics;
using D = Infragistics.Documents.Report;

namespace Infragistics.Documents.Report.Shapes
{
	internal class Path : Element, D.Shapes.IPath
	{
		private Pen _pen;
		private Brush _brush;
		/// <summary>
		/// Created in the constructor and never reassigned in this class, so Data is not null after
		/// construction.
		/// </summary>
		private Infragistics.Documents.Graphics.Path _data;
		
		public Path( Report report ) : base( report )
		{
			_data = new Graphics.Path();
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
		
	    public Infragistics.Documents.Graphics.Path Data 
	    {
	        get
	        {
	            return _data;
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
		
		/// <summary>
		/// Each drawing call is passed straight through; no validation or bounds tracking happens
		/// here.
		/// </summary>
		public void ClosePath()
		{
		    _data.ClosePath();
		}
		
		public void CurveTo( float x1, float y1, float x2, float y2, float x3, float y3 )
		{
		    _data.CurveTo( x1, y1, x2, y2, x3, y3 );
		}
		
		public void LineTo( float x, float y )
		{
		    _data.LineTo( x, y );
		}
		
		public void MoveTo( float x, float y )
		{
		    _data.MoveTo( x, y );
		}
		
		public override MeasureResult Measure( Projection.Composition composition, Graphics.IGraphics graphics, MeasureMode mode )
		{
			Projection.Shapes.PathArea area = null;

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
						// The path's own coordinates are not used to size the area.
						area = new Projection.Shapes.PathArea( this );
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
				return ElementType.ShapesPath;
			}
		}
	}
}
