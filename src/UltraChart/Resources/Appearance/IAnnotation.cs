namespace Infragistics.UltraChart.Resources.Appearance
{
	using System.Drawing;
	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Core.Primitives;
	
	/// <summary>
	/// IAnnotation
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface IAnnotation
	{
		/// <summary>
		/// Gets or sets the <see cref="Location"/> 
		/// </summary>
		Location Location{get;set;}

        /// <summary>
        /// Draws the annotation either attached to a primitive or at a fixed point.
        /// </summary>
        void RenderAnnotation( SceneGraph scene, Primitive parent );
        void RenderAnnotation(SceneGraph scene, Point renderPoint);
	}
}
