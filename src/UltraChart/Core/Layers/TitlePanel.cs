/*
 * Draws one chart title on one side of the chart, chosen by the location fixed at construction,
 * which picks the title appearance that drives visibility, extent, margins and rendering. Inner
 * bounds are the outer bounds shrunk by the appearance margins. FillSceneGraph then adds one Text
 * primitive inside those bounds, after replacing keywords in the title text from the core
 * environment.
 */
using System;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Util;

namespace Infragistics.UltraChart.Core.Layers
{
	[ System.Runtime.InteropServices.ComVisible(true) ]
	public class TitlePanel : Layer
	{
        #region Member Variables

        /// <summary>
        /// Set once in the constructor; every appearance lookup switches on it, so a panel always
        /// reads the same side's appearance.
        /// </summary>
        private TitleLocation location;

        #endregion Member Variables

        #region Contructor

        #region TitlePanel

        public TitlePanel(IChartComponent component, ChartCore core, TitleLocation location)
            : base(component, core)
        {
            this.location = location;
        }

        #endregion TitlePanel

        #endregion Constructor

        #region Overrides

        #region GetAppearance

        public override ChartAppearance GetAppearance()
        {
            // A location other than the four handled values falls through and yields null.
            switch (location)
            {
                case TitleLocation.Top:
                    return component.GetChartAppearance(ChartAppearanceTypes.TitleTop);
                case TitleLocation.Left:
                    return component.GetChartAppearance(ChartAppearanceTypes.TitleLeft);
                case TitleLocation.Right:
                    return component.GetChartAppearance(ChartAppearanceTypes.TitleRight);
                case TitleLocation.Bottom:
                    return component.GetChartAppearance(ChartAppearanceTypes.TitleBottom);
            }

            return null;
        }

        #endregion GetAppearance

        #region GetExtent

        public int GetExtent()
        {
            // Extent is read straight from the appearance; the text size does not change it.
            TitleAppearance appearance = (TitleAppearance)GetAppearance();

            return appearance.Extent;
        }

        #endregion GetExtent

        #region IsVisible

        public override bool IsVisible()
        {
            TitleAppearance appearance = (TitleAppearance)GetAppearance();
            // Visible only when the flag is set and the text is non-null with at least one
            // character, so an empty title hides the panel.
            if (appearance.Visible && appearance.Text != null)
                return appearance.Text.Length > 0;

            return false;
        }

        #endregion IsVisible

        #region CalculateInnerBounds()
        protected override void CalculateInnerBounds()
        {
            TitleAppearance ap = (TitleAppearance)GetAppearance();
            // Example: outer bounds (10,20,200,40) with margins left 5, right 5, top 3, bottom 3
            // give inner bounds (15,23,190,34).
            this.innerBounds = new Rectangle(this.outerBounds.X, this.outerBounds.Y, this.outerBounds.Width, this.outerBounds.Height);
            innerBounds.X += ap.Margins.Left;
            innerBounds.Y += ap.Margins.Top;
            innerBounds.Width -= (ap.Margins.Left + ap.Margins.Right);
            innerBounds.Height -= (ap.Margins.Top + ap.Margins.Bottom);
        }
        #endregion
        #region FillSceneGraph

        public override void FillSceneGraph(SceneGraph scene)
        {
            base.FillSceneGraph(scene);

            TitleAppearance appearance = (TitleAppearance)GetAppearance();
            if (appearance.Visible)
            {
                // Set before keyword replacement so the formatter sees that this label is rendered
                // in the title layer.
                ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.TitleLayer;
                string str = Util.LabelFormatter.replaceKeywords(Core.Environment, appearance.Text);

                LabelStyle ls = new LabelStyle();
                ls.Font = appearance.Font;
                ls.FontSizeBestFit = appearance.FontSizeBestFit;
                ls.FontColor = appearance.FontColor;
                ls.HorizontalAlign = appearance.HorizontalAlign;
                ls.VerticalAlign = appearance.VerticalAlign;
                ls.WrapText = appearance.WrapText;
                ls.Flip = appearance.Flip;
                ls.ReverseText = appearance.ReverseText;
                ls.ClipText = appearance.ClipText;
                ls.Orientation = appearance.Orientation;
                ls.RotationAngle = appearance.OrientationAngle;
                
                Text text;
                // A custom angle that is not a multiple of 90, with clipping off, anchors the text
                // at the center of the inner bounds (15,23,190,34 gives point 110,40). Every other
                // case lays the text out inside the rectangle.
                if (ls.Orientation == TextOrientation.Custom && !(ls.ClipText) && (ls.RotationAngle % 90 != 0))
                {

                    text = new Text(
                    new Point(innerBounds.Left + innerBounds.Width / 2, innerBounds.Top + innerBounds.Height / 2),
                    str, ls);
                }
                else
                {
                    text = new Text(
                    innerBounds,
                    str, ls);
                }
                text.Path = Path;
                // Margins wider than the outer bounds leave a zero or negative size; the text is
                // then built but never added.
                if (innerBounds.Width > 0 && innerBounds.Height > 0)
                    scene.Add(text);
            }
        }

        #endregion FillSceneGraph

        #endregion Overrides
    }
}
