using System;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Summary description for ChartTransform3DEventArgs.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class ChartTransform3DEventArgs : EventArgs {

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="view3DAppearance">provide callback with the appearance that's about to be transformed.</param>
		public ChartTransform3DEventArgs( View3DAppearance view3DAppearance ) {
			// The rotation values are read live from this appearance, so they reflect later
			// changes to it.
			this.transform3DAppearance = view3DAppearance;
		}

		/// <summary>
		/// Get the current X rotation
		/// </summary>
		/// <returns></returns>
		public float XRotation {
			get {
				// Throws if the appearance passed in was null.
				return transform3DAppearance.XRotation;
			}
		}

		/// <summary>
		/// Get current Y rotation
		/// </summary>
		/// <returns></returns>
		public float YRotation {
			get {
				return transform3DAppearance.YRotation;
			}
		}

		/// <summary>
		/// Get current Z rotation
		/// </summary>
		/// <returns></returns>
		public float ZRotation {
			get {
				return transform3DAppearance.ZRotation;
			}
		}

		/// <summary>
		/// Get the current display scale provided
		/// </summary>
		/// <returns></returns>
		public float Scale {
			get {
				return transform3DAppearance.Scale;
			}
		}

		//private fields
		private View3DAppearance transform3DAppearance;
	}
}
