namespace Infragistics.UltraChart.Resources.Appearance
{

	using Graphics = System.Drawing.Graphics;
	using Color = System.Drawing.Color;
	using Point = System.Drawing.Point;
	using GraphicsPath = System.Drawing.Drawing2D.GraphicsPath;
	using Polyline = Infragistics.UltraChart.Core.Primitives.Polyline;
	using Polygon = Infragistics.UltraChart.Core.Primitives.Polygon;
	using Infragistics.UltraChart.Core.Primitives;
	using SceneGraph = Infragistics.UltraChart.Core.SceneGraph;
	using Primitive = Infragistics.UltraChart.Core.Primitives.Primitive;

	/// <summary>
	/// 3 Dimensional fake effect
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class ThreeDEffect : Effect {

		

		/// <summary>
		/// 3D effect, set the component the effect is applied too.
		/// </summary>
		/// <param name="component">The iChartComponent the effect is applied to</param>
		public ThreeDEffect( IChartComponent component ) : base(component) {
		}

		public ThreeDEffect() { 
		}

		/// <summary>
		/// Clone this effect
		/// </summary>
		/// <returns>a new copy of this effect</returns>
		public override Effect Clone(){
			// Only the component and the Enabled flag are copied into the new effect.
			ThreeDEffect newFlatLook = new ThreeDEffect(this.Component);
			newFlatLook.Enabled = Enabled;
			return newFlatLook;
		}

		/// <summary>
		/// Apply this 3D effect to a scene graph
		/// </summary>
		/// <param name="scene">the scene graph to apply the effect to</param>
		public override void Apply( SceneGraph scene ){
			// The loop bound is re-read on each pass because InsertBefore grows the scene while it
			// is being walked.
			for( int i = 0; i < scene.Count; ++i ) {
				Primitive p = scene[i];
				if( ( p.Caps & PCaps.Container ) > 0 ) {
					// Primitives whose path mentions a legend or scroll bar are skipped so only
					// plot boxes get the side face.
					if ( p.Path == null || ( p.Path.IndexOf("Legend") < 0 && p.Path.IndexOf( "ScrollBar" ) < 0 ) ) {
						if( p is Box ) {
							Box t = (Box)p;
							// The six points trace a side-and-top face offset 5 pixels right and 5
							// up; for a box at (10,20) sized 30x40 the corners run from (10,20) to
							// (15,15), (45,15), (45,55), (40,60) and (40,20).
							Point[] points = new Point[6];

							points[0] = new Point(t.rect.X,t.rect.Y);
							points[1] = new Point(t.rect.X + 5,t.rect.Y - 5);
							points[2] = new Point(t.rect.X + 5 + t.rect.Width,t.rect.Y - 5);
							points[3] = new Point(t.rect.X + 5 + t.rect.Width,t.rect.Y - 5 + t.rect.Height);
							points[4] = new Point(t.rect.X + t.rect.Width,t.rect.Y + t.rect.Height);
							points[5] = new Point(t.rect.X + t.rect.Width, t.rect.Y);

							Polygon pg = new Polygon(points);
							pg.PE.Fill = t.GetBaseColor();
							pg.PE.FillOpacity = t.PE.FillOpacity;
							pg.PE.Stroke = System.Drawing.Color.Transparent;
							pg.PE.StrokeOpacity = 0;
							pg.Row = t.Row;
							pg.Column = t.Column;
							// The face is marked as a skin rather than a container, so a later
							// pass of this loop never treats it as a box.
							pg.Caps = PCaps.Skin;
							pg.Chart = t.Chart;
							// Inserting before the box makes the face draw first, so the box
							// covers its own edge.
							scene.InsertBefore(pg,t);
							// The insert shifted the box one slot later; skipping it here keeps
							// the same box from being visited twice.
							i++;
							}
						}
				}
			}
		}

	}
}
