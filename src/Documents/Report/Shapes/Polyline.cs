/*
 * Describes an open path through Points, drawn with Pen. Points is null until set, and once set it
 * must hold at least two points. The array reference is stored as given, so changing its elements
 * later changes the path. On the first call, Measure adds one PolylineArea covering the whole
 * composition scene and returns Ok.
 */
using System;

using Infragistics.Documents.Report.Projection.Shapes;

namespace Infragistics.Documents.Report.Shapes
{
	#region Polyline Class
	internal class Polyline : Element, IPolyline
	{
		#region Member Vars
		private Graphics.Pen _pen;
		private Graphics.Point[] _points;

		#endregion Member Vars

		#region Constructors
		public Polyline( Report report )
			: base( report )
		{}
		#endregion Constructors

		#region Properties

		#region IPolyline Members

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

		public Graphics.Point[] Points
		{
			get
			{
				return _points;
			}
			set
			{
				// A null array throws ArgumentNullException, and fewer than two points throws out
				// of range. In both cases the previous array is kept.
				if ( value == null )
				{
					throw new ArgumentNullException();
				}
				if ( value.Length < 2 )
				{
					throw new ArgumentOutOfRangeException( null, "[2, ...]" );
				}

				_points = value;
			}
		}
		#endregion IPolyline Members

		#endregion Properties

		#region Overrides
		public override MeasureResult Measure( Projection.Composition composition, Graphics.IGraphics graphics, MeasureMode mode )
		{
			PolylineArea area = null;

			while ( true )
			{
				switch ( _state )
				{
					case MeasureState.Start:
						_state = MeasureState.Create;
						continue;

					case MeasureState.FreshBreak:
						continue;

					case MeasureState.CheckOffset:
						continue;

					// The area spans the whole scene rather than the extent of the points, and
					// ActiveHeight is not changed.
					case MeasureState.Create:
						{
							area = new PolylineArea( this );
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
				return ElementType.ShapesPolyline;
			}
		}
		#endregion Overrides
	}
	#endregion Polyline Class
}
