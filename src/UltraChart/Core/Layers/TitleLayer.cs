using System.Drawing;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Resources;
namespace Infragistics.UltraChart.Core.Layers
{	
	/// <summary>
	/// TitleLayer is a Layer that contains TitlePanels and gives it size for top, bottom, left, and right.
	/// </summary>
	[ComVisible(true)]
	public class TitleLayer : Layer
	{		
		/// <summary>
		/// Margin in pixels used on any side whose title panel is hidden.
		/// </summary>
		int borderSize = 5;
		/// <summary>
		/// An array of TitlePanels that correspond to Layer top, left, right, and bottom.
		/// </summary>
		public TitlePanel[] titlePanels = new TitlePanel[4];

		/// <summary>
		/// This constructor creates a TitleLayer.
		/// </summary>
		/// <param name="component">The IChartComponent.</param>
        /// <param name="core">The chartCore</param>
		public TitleLayer( IChartComponent component, ChartCore core ) : base( component, core)
		{
			CreateTitlePanels();
		}

		private void CreateTitlePanels()
		{
			// The index order is top, left, right, bottom. Path, SetBounds and the other methods
			// rely on these indexes.
			titlePanels[0] = new TitlePanel( component, this.Core, TitleLocation.Top );
			titlePanels[1] = new TitlePanel( component, this.Core, TitleLocation.Left );
			titlePanels[2] = new TitlePanel( component, this.Core, TitleLocation.Right );
			titlePanels[3] = new TitlePanel( component, this.Core, TitleLocation.Bottom );
		}

		/// <summary>
		/// Gets or sets the path of this layer. Setting it also sets the paths of the
		/// top, left, right and bottom title panels.
		/// </summary>
		public override string Path 
		{
			get 
			{
				return base.Path;
			}
			set 
			{
				base.Path = value;
				titlePanels[0].Path = value + ".Top" ;
				titlePanels[1].Path = value + ".Left";
				titlePanels[2].Path = value + ".Right";
				titlePanels[3].Path = value + ".Bottom";
			
			}
		}
		
		/// <summary>
		/// SetBounds for the outside region(border) in which this layer will be drawn.
		/// </summary>
		/// <param name="bounds">bounds for this layer</param>
		public override void SetBounds( Rectangle bounds )
		{
			// This runs first so that the base layer's bounds are set before the panels below
			// are placed.
			base.SetBounds( bounds );

			// A hidden top panel falls back to borderSize here, as in CalculateInnerBounds.
			int t = titlePanels[0].IsVisible() ? titlePanels[0].GetExtent() : borderSize;
			int l = titlePanels[1].IsVisible() ? titlePanels[1].GetExtent() : borderSize;
			int r = titlePanels[2].IsVisible() ? titlePanels[2].GetExtent() : borderSize;
			int b = titlePanels[3].IsVisible() ? titlePanels[3].GetExtent() : borderSize;

			if (titlePanels[0].IsVisible())
				titlePanels[0].SetBounds( outerBounds.X, outerBounds.Y, outerBounds.Width, t );
			if (titlePanels[1].IsVisible())
				titlePanels[1].SetBounds( outerBounds.X, t, l, outerBounds.Height - (t + b) );
			if (titlePanels[2].IsVisible())
				titlePanels[2].SetBounds( outerBounds.Width - r, t, r, outerBounds.Height - (t + b) );
			if (titlePanels[3].IsVisible())
				titlePanels[3].SetBounds( outerBounds.X, outerBounds.Height - b, outerBounds.Width, b );
		}

		/// <summary>
		/// Everything inside this layer has been set with 'SetBounds'. So all we need to do is
		/// add each visible title panel's primitives to the scene.
		/// </summary>
		/// <param name="scene">The SceneGraph of primitives that compose the axis.</param>
		public override void FillSceneGraph( SceneGraph scene )
		{
			base.FillSceneGraph( scene );
			if (titlePanels[0].IsVisible())
				titlePanels[0].FillSceneGraph( scene );
			if (titlePanels[1].IsVisible())
				titlePanels[1].FillSceneGraph( scene );
			if (titlePanels[2].IsVisible())
				titlePanels[2].FillSceneGraph( scene );
			if (titlePanels[3].IsVisible())
				titlePanels[3].FillSceneGraph( scene );
		}
		
		/// <summary>
		/// Bounds given as space available for the series.
		/// </summary>
		protected override void CalculateInnerBounds()
		{
			int t = titlePanels[0].IsVisible() ? titlePanels[0].GetExtent() : borderSize;
			int l = titlePanels[1].IsVisible() ? titlePanels[1].GetExtent() : borderSize;
			int r = titlePanels[2].IsVisible() ? titlePanels[2].GetExtent() : borderSize;
			int b = titlePanels[3].IsVisible() ? titlePanels[3].GetExtent() : borderSize;
			// With every panel hidden, a 500x400 area becomes a 490x390 area inset by 5 pixels on
			// each side.
			innerBounds = new Rectangle(outerBounds.X + l, outerBounds.Y + t, outerBounds.Width  - (l + r), outerBounds.Height - (t + b));
		}
		
	}
}
