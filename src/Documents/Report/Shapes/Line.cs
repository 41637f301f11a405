/*
 * Describes a straight segment from (X1, Y1) to (X2, Y2) drawn with Pen; none of the coordinates
 * is range-checked. On the first call, Measure adds one LineArea spanning the composition's whole
 * scene, leaves ActiveHeight unchanged and returns Ok. It does not consult the mode.
 */
using System;

using Infragistics.Documents.Report.Projection.Shapes;

namespace Infragistics.Documents.Report.Shapes
{
	#region Line Class
	internal class Line : Element, ILine
	{
		#region Member Vars
		private Graphics.Pen _pen;
		private float _x1;
		private float _y1;
		private float _x2;
		private float _y2;

		#endregion Member Vars

		#region Constructors

		public Line( Report report )
			: base( report )
		{}

		#endregion Constructors

		#region Properties

		#region ILine Members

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

		public float X1
		{
			get
			{
				return _x1;
			}
			set
			{
				_x1 = value;
			}
		}

		public float X2
		{
			get
			{
				return _x2;
			}
			set
			{
				_x2 = value;
			}
		}

		public float Y1
		{
			get
			{
				return _y1;
			}
			set
			{
				_y1 = value;
			}
		}

		public float Y2
		{
			get
			{
				return _y2;
			}
			set
			{
				_y2 = value;
			}
		}
		#endregion ILine Members

		#endregion Properties

		#region Overrides
		public override MeasureResult Measure( Projection.Composition composition, Graphics.IGraphics graphics, MeasureMode mode )
		{
			LineArea area = null;

			while ( true )
			{
				switch ( _state )
				{
					// There is no room check, so a line never requests a page break.
					case MeasureState.Start:
						_state = MeasureState.Create;
						continue;

					case MeasureState.FreshBreak:
						continue;

					case MeasureState.CheckOffset:
						continue;

					// The area is sized to the scene rather than to the segment's endpoints.
					case MeasureState.Create:
						{
							area = new LineArea( this );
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

					// Later calls find End and return Ok without adding another area.
					case MeasureState.End:
						return MeasureResult.Ok;
				}
			}
		}

		/// <summary>
		/// Visited as a leaf: Process, then Exit.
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
				return ElementType.ShapesLine;
			}
		}
		#endregion Overrides
	}
	#endregion Line Class
}
