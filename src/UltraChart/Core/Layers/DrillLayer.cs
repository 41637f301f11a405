/*
 * Adds a small drill-down box to a chart's scene graph. The constructors set the box color, which
 * is green by default, and its alignment. FillSceneGraph lets the base layer fill the scene first,
 * then reads the drill appearance. Only when its depth is above zero and the button is both shown
 * and enabled does it append a 10 by 10 box at the top-left of the outer bounds, tagged with the
 * path "Drill.Prev".
 */
using System;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Core.Layers
{
    [ComVisible(true)]
    public class DrillLayer : ChartLayer
    {
        public DrillLayer(IChartComponent component, ChartCore core)
            : base(component, core)
        {
            drillBoxColor = Color.Green;
            drillBoxAlign = ContentAlignment.TopLeft;
        }
        public DrillLayer(IChartComponent component, ChartCore core, Color itsColor)
            : base(component, core)
        {
            drillBoxColor = itsColor;
            drillBoxAlign = ContentAlignment.TopLeft;
        }
        public DrillLayer(IChartComponent component, ChartCore core, Color itsColor, ContentAlignment itsAlign)
            : base(component, core)
        {
            drillBoxColor = itsColor;
            drillBoxAlign = itsAlign;
            // TopLeft is the only alignment FillSceneGraph places, so any other value is rejected
            // here.
            if (itsAlign != ContentAlignment.TopLeft)
                throw new NotSupportedException("Only ContentAlignment.TopLeft is supported by DrillLayer() constructor.");
        }

        public override ChartAppearance GetAppearance() { return component.GetChartAppearance(ChartAppearanceTypes.Drill); }

        public override void FillSceneGraph(SceneGraph scene)
        {
            base.FillSceneGraph(scene);
            DrillDownAppearance dda = this.GetAppearance() as DrillDownAppearance;
            if (dda != null && dda.Depth > 0 && dda.ShowButton && dda.Enabled)
            {
                Point p = Point.Empty;
                // Without a matching case the box would stay at Point.Empty, the origin.
                switch (drillBoxAlign)
                {
                    case ContentAlignment.TopLeft:
                        p = outerBounds.Location;
                        break;
                }
                Box b = new Box(p, drillBoxWidth, drillBoxHeight);
                b.Path = "Drill.Prev";
                b.PE.Fill = drillBoxColor;
                // Opacity follows the color's alpha, so an alpha of 128 gives a half-transparent
                // box.
                b.PE.FillOpacity = drillBoxColor.A;
                b.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
                scene.Add(b);
            }
        }

        private readonly int drillBoxWidth = 10;
        private readonly int drillBoxHeight = 10;
        private Color drillBoxColor;
        private ContentAlignment drillBoxAlign;
    }
}
