/*
 * Caches docking indicator bitmaps per portion, in separate maps for the active and inactive
 * states, and builds each one on first request through the caller's callback. The first GetImage
 * call hooks Application.ApplicationExit. On exit the handler disposes the cached bitmaps and
 * nulls both maps, after which GetImage returns null. One lock serializes access to the maps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Class used for caching docking indicator images.
    /// </summary>
    internal class DockingIndicatorImageCache
    {
        #region Member Variables

        /// <summary>
        /// Set under the lock so the exit handler is attached only once per cache instance.
        /// </summary>
        private bool applicationExitHooked = false;

        private object imagesSyncLock = new object();

        // Active/inactive images for each portion.
        private Dictionary<DockingIndicatorPortion, Bitmap> activeImages = new Dictionary<DockingIndicatorPortion, Bitmap>();
        private Dictionary<DockingIndicatorPortion, Bitmap> inactiveImages = new Dictionary<DockingIndicatorPortion, Bitmap>();

        #endregion // Member Variables

        #region Methods

        #region Public Method

        #region GetImage

        /// <summary>
        /// A returned bitmap stays owned by the cache and is disposed at application exit, so
        /// callers should not dispose it.
        /// </summary>
        public Bitmap GetImage(DockingIndicatorPortion portion, bool isActive, CreateImageCallback createImageCallback)
        {
            // If we released our cached images, exit.
            if (this.activeImages == null)
                return null;

            lock ( this.imagesSyncLock )
            {
                // Cleanup up resources when the application exits.
                if ( this.applicationExitHooked == false )
                {
                    this.applicationExitHooked = true;
                    Application.ApplicationExit += OnApplicationExit;
                }

                Dictionary<DockingIndicatorPortion, Bitmap> images = isActive ? this.activeImages : this.inactiveImages;

                Bitmap image;

                if ( images.TryGetValue(portion, out image) == false )
                {
                    // A null result from the callback is stored too, so the callback is not called
                    // again for that portion and state. The exit handler skips null entries.
                    image = createImageCallback(portion, isActive);
                    images[portion] = image;
                }

                return image;
            }
        }

        #endregion GetImage

        #endregion Public Method

        #region Private Methods

        #region OnApplicationExit

        void OnApplicationExit(object sender, EventArgs e)
        {
            // Already disposed.
            if (this.activeImages == null)
                return;

            lock (this.imagesSyncLock)
            {
                foreach (Bitmap image in this.activeImages.Values)
                {
                    if (image != null)
                        image.Dispose();
                }

                foreach (Bitmap image in this.inactiveImages.Values)
                {
                    if (image != null)
                        image.Dispose();
                }

                // A null activeImages is the flag that both methods check before locking, to tell
                // that the cache was released.
                this.activeImages = null;
                this.inactiveImages = null;
            }
        }

        #endregion // OnApplicationExit

        #endregion Private Methods

        #endregion Methods
    }
}
