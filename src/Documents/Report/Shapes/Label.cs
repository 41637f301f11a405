/*
 * Describes a text label with a font, brush, position and angle, and places one LabelArea for it
 * when measured. Measure takes the fixed path Start, Create, Layout, End whatever the mode. It
 * sizes the area to the parent composition's whole scene and returns Ok, and later calls add
 * nothing.
 */
using System;
using Infragistics.Documents.Graphics;
using D = Infragistics.Documents.Report;

namespace Infragistics.Documents.Report.Shapes
{
	internal class Label : Element, D.Shapes.ILabel
	{
		private Font _font;
		private Brush _brush;
        private float _x;
        private float _y;
        private string _text;
        private float _angle;
		
		public Label( Report report ) : base( report )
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
		
		public Font Font
		{
			get
			{
				return _font;
			}
		
			set
			{
				_font = value;
			}
		}
		
		public string Text
		{
			get
			{
				return _text;
			}
			
			// Text is stored as given; no null or empty check is made.
			set
			{
				_text = value;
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
		
		public override MeasureResult Measure( Projection.Composition composition, Graphics.IGraphics graphics, MeasureMode mode )
		{
			Projection.Shapes.LabelArea area = null;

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
						// X, Y and Angle are not applied to the area; it is given the parent's
						// full scene.
						area = new Projection.Shapes.LabelArea( this );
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
				return ElementType.ShapesLabel;
			}
		}
	}
}
