using Infragistics.UltraChart.Core;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Summary description for IEffect.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IEffect
	{
        /// <summary>
        /// Effects can work on the scene before drawing or on the finished bitmap.
        /// </summary>
        void Apply( SceneGraph scene );
		void Apply(System.Drawing.Bitmap chartImage);
	}
}
