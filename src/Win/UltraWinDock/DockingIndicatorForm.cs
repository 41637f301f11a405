#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Infragistics.Shared;
using Infragistics.Win.Misc;

#endregion

namespace Infragistics.Win.UltraWinDock
{
  /// <summary>
  /// Window based on IOwnedForm respresenting an individual indicator.
  /// </summary>
  internal class DockingIndicatorFormUntrusted : Form, IOwnedForm
  {
	#region Private Members

	private System.ComponentModel.Container components;

    private DockingIndicatorDefinition  indicatorDefinition;
    private DockTarget                  prevDockTarget;
    private DockingIndicatorPosition    position;
    private DockingIndicatorManager     manager;

	private void InitializeComponent()
	{
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(292, 266);
		this.Name = "DockingIndicatorForm";
	}

	#endregion	// Private Members
		
	#region Constructor

    /// <summary>
    /// Builds one indicator window for the given position. The center indicator form is accepted
    /// but not used by this constructor.
    /// </summary>
    internal DockingIndicatorFormUntrusted( DockingIndicatorManager		manager,
                                    DockingIndicatorPosition position,
                              DockingIndicatorFormUntrusted centerIndicatorForm )
	{
        #region Determine which indicator to use for this indicator form.

        // The resolved drag style picks a shared definition instance that sizes, shapes, draws and
        // hit-tests this indicator. Any unlisted style falls back to the VS2005 definition.
        DragIndicatorStyle dragIndicatorStyle = manager.DockManager.DragIndicatorStyleResolved;

        switch ( dragIndicatorStyle )
        {
            case DragIndicatorStyle.VisualStudio2005:
            {
                this.indicatorDefinition = DockingIndicatorVS2005Definition.Instance;
                break;
            }
            case DragIndicatorStyle.VisualStudio2008Vista:
            {
                this.indicatorDefinition = DockingIndicatorVS2008VistaDefinition.Instance;
                break;
            }
            case DragIndicatorStyle.VisualStudio2008XP:
            {
                this.indicatorDefinition = DockingIndicatorVS2008XPDefinition.Instance;
                break;
            }
            default:
            {
                this.indicatorDefinition = DockingIndicatorVS2005Definition.Instance;
                break;
            }
        }

        #endregion // Determine which indicator to use for this indicator form.

		// InitializeComponent sets a 292x266 client size, which is replaced below by the size the
		// definition reports.
		this.InitializeComponent();

		// All painting goes through WM_PAINT, so the background is not erased separately before
		// the definition draws the indicator.
		this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		// Scaling is turned off so the window keeps the pixel size the definition reports and
		// stays aligned with its images and region.
		this.AutoScaleMode = AutoScaleMode.None;

        // The manager must be set before the size is asked for, because the definition receives
        // this form and may read its manager or position.
        this.Manager                      = manager;
        this.position                     = position;
        this.StartPosition                = FormStartPosition.Manual;
        this.FormBorderStyle              = FormBorderStyle.None;
        this.ShowInTaskbar                = false;
        this.TopLevel                     = true;
        this.Size                         = this.indicatorDefinition.GetIndicatorSize(this);

        this.MinimizeBox                  = false;
        this.MaximizeBox                  = false;
        this.ControlBox                   = false;

        // Only the partially trusted base class pins the minimum size to the indicator size. The
        // fully trusted subclass lowers the minimum track size to 16x16 in WndProc instead.
        if ( !this.IsFullyTrusted )
        {
            // don't try to set the min/max sizes, handled in WndProc below
            //
            this.MinimumSize              = this.Size;
        }
	}

	#endregion // Constructor

	#region Dispose

	/// <summary>
	/// Only the components container is released here. Cached indicator images belong to the image
	/// cache and are not disposed with the form.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
        // clean up any resources being used
        //
		if (disposing && (components != null) )
			components.Dispose();

		base.Dispose (disposing);
	}

	#endregion // Dispose

	#region Properties

        #region DockTarget

    /// <summary>
    /// Returns the DockTarget where the current mouse position exists.
    /// </summary>
    internal DockTarget DockTarget
    {
        // Asked again on every call, because the answer depends on where the pointer is now
        // relative to this indicator.
        get { return this.indicatorDefinition.GetDockTarget(this); }
    }

        #endregion // DockTarget

        #region CurrentMousePosition

    /// <summary>
    /// Returns the current mouse position for the indicator form..
    /// </summary>
    public Point CurrentMousePosition
    {
        get
        {
            // Without a manager the form falls back to the screen position of the system cursor.
            if ( this.manager == null )
                return System.Windows.Forms.Control.MousePosition;

            return this.manager.CurrentMousePosition;
        }
    }

        #endregion // CurrentMousePosition

        #region IsCenterIndicator

    /// <summary>
    /// Used to determine if this indicator is the center indicator.
	/// </summary>
    internal bool IsCenterIndicator
    {
        get
        {
            return this.Position == DockingIndicatorPosition.Center;
        }
    }

		#endregion // IsCenterIndicator

        #region IsFullyTrusted

    /// <summary>
    /// Determines if we are fully trusted (not in a Medium or LocalIntranet Zone).
    /// </summary>
    internal virtual bool IsFullyTrusted
    {
        // The base class reports partial trust. DockingIndicatorForm overrides this to return
        // true, so the type that is created decides which trust path runs.
        get { return false; }
    }

        #endregion // IsFullyTrusted

        #region Manager

    /// <summary>
    /// Used to get/set the DockingIndicatorManager that is managing this indicator
    /// </summary> 
    internal DockingIndicatorManager Manager
    {
        get { return this.manager; }
        set { this.manager = value; }
    }

        #endregion // Manager

        #region Position

    /// <summary>
    /// Used to retrieve the position of this indicator
    /// </summary>
    internal DockingIndicatorPosition Position
    {
        get { return this.position; }
    }

        #endregion // Position

        #region IndicatorDefinition

    protected DockingIndicatorDefinition IndicatorDefinition
    {
        get { return this.indicatorDefinition; }
    }

		#endregion // IndicatorDefinition

	#endregion // Properties

	#region Methods

        #region ProcessMouseMove

    /// <summary>
    /// Checks to see if this indicator should hot track.
    /// </summary>
    internal void ProcessMouseMove()
    {
        // The indicator repaints only when the dock target under the pointer changes. Moving
        // inside the same target does nothing.
        DockTarget dockTarget = this.DockTarget;

        // return if this indicator form does not represent the current dock target
        if ( this.prevDockTarget != dockTarget )
        {
            this.prevDockTarget = dockTarget;

            // BeforeIndicatorFormPaint and AfterIndicatorFormPaint bracket the repaint. Keep the
            // calls paired, and keep the whole invalidate, transparency and update sequence
            // between them.
            this.manager.BeforeIndicatorFormPaint();
            this.Invalidate();

            // A layered window does not show what WM_PAINT draws, so the transparent image has to
            // be pushed again once the hot state changes.
            if ( this.indicatorDefinition.SupportsTransparency )
                this.UpdateTransparency();

            // If we are using LayeredWindows, we must not cause the window to repaint, or the transparency will be lost.
            // Also, if we did not update the transparency, we don't need to repaint since Invalidate will ensure a WM_PAINT.
            if ( manager.DockManager.DragManager.UseLayeredWindows == false )
                this.Update();

            // Unlike the start of this method, the Update check above reads the field directly, so
            // a null manager fails here as well.
            this.manager.AfterIndicatorFormPaint();
        }
    }

		#endregion // ProcessMouseMove

        #region UpdateTransparency

    /// <summary>
    /// No-op in the partially trusted form. Only DockingIndicatorForm pushes a layered image.
    /// </summary>
    protected virtual void UpdateTransparency() { }

        #endregion // UpdateTransparency

        #region OnPaint

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
        this.indicatorDefinition.DrawIndicator(this, e.Graphics);
    }

		#endregion // OnPaint

        #region CreateHandle

    protected override void CreateHandle()
    {
        base.CreateHandle();

        // The region clips the window to the indicator's shape. A null region leaves the full
        // rectangle.
        System.Drawing.Region indicatorRegion = this.indicatorDefinition.CreateIndicatorRegion(this);
            
        if ( indicatorRegion == null )
            return;

        try
        {
            this.Region = indicatorRegion;
        }

        // In partial trust, this operation can give a SecurityException.
        catch ( System.Security.SecurityException )
        {
        }
    }

		#endregion // CreateHandle

        #region IsHottrackingAllowed
 
    /// <summary>
    /// Without a manager, hot tracking is always allowed.
    /// </summary>
    internal bool IsHottrackingAllowed
    {
        get
        {
            if ( this.Manager != null )
                return this.Manager.CanIndicatorParticipate( this );

            return true;
        }
    }
 
        #endregion // IsHottrackingAllowed

	#endregion // Methods

	#region IOwnedForm

	Control IOwnedForm.Owner	
	{
		// The owner is the dock manager's host control. With no manager there is no owner.
		get { return this.Manager == null ? null : this.Manager.DockManager.HostControl; }
	}

	#endregion

  }


    /// <summary>
    /// Represents a window used for dock indication.
    /// </summary>
    internal class DockingIndicatorForm : DockingIndicatorFormUntrusted
    {
        #region Constants

        /// <summary>
        /// Win32 hit-test message and the result that sends the hit to the window underneath.
        /// </summary>
        private const int WM_NCHITTEST = 0x0084;
        private const int HTTRANSPARENT = -1;

        #endregion // Constants

        #region Constructor

        internal DockingIndicatorForm(DockingIndicatorManager manager, DockingIndicatorPosition position, DockingIndicatorFormUntrusted centerIndicatorForm)
            : base(manager, position, centerIndicatorForm) { }

        #endregion // Constructor

        #region Methods

        #region CreateHandle

        /// <summary>
        /// Method intercepts the winapi creation of this form's handle.
        /// </summary>
        protected override void CreateHandle()
        {
            // The handle has to exist first, because UpdateTransparency reads this.Handle and
            // draws the form into a bitmap.
            base.CreateHandle();

            if (this.IndicatorDefinition.SupportsTransparency)
                this.UpdateTransparency();
        }

        #endregion // CreateHandle

        #region UpdateTransparency

        /// <summary>
        /// Updates the transparency of this form.
        /// </summary>
        protected override void UpdateTransparency()
        {
            // On systems without layered windows, WS_EX_LAYERED is never set either, so the form
            // just paints normally.
            if (!LayeredWindowsSupported)
                return;

            Bitmap image = null;

            IntPtr dc = IntPtr.Zero;
            IntPtr memDC = IntPtr.Zero;
            IntPtr ptrImage = IntPtr.Zero;
            IntPtr oldPtrImage = IntPtr.Zero;

            // Location and Size are captured once so the image size and the screen position passed
            // to UpdateLayeredWindow match.
            Point routeStart = this.Location;
            Size size = this.Size;

            try
            {
                #region Get image and alpha map for this form.

                // Drawing uses 24bpp with no alpha, and the separate 32bpp map supplies only the
                // alpha. CombineImageWithAlphaMap depends on exactly these two formats.
                using (Bitmap bmpImage = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb))
                {
                    using (Bitmap bmpAlphaMap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
                    {
                        // Copy image of the form.
                        this.DrawToBitmap(bmpImage, new Rectangle(System.Drawing.Point.Empty, bmpImage.Size));

                        // Create alpha map.
                        using (Graphics alphaMapGraphics = Graphics.FromImage(bmpAlphaMap))
                        {
                            this.IndicatorDefinition.DrawAlphaMap(this, alphaMapGraphics);
                        }

                        // Only the combined bitmap outlives these using blocks. It is disposed in
                        // the finally block.
                        image = DockingIndicatorForm.CombineImageWithAlphaMap(bmpImage, bmpAlphaMap);
                    }
                }

                #endregion // Get image and alpha map for this form.

                #region Setup variables

                // Create the blend function.
                NativeWindowMethods.BLENDFUNCTION blend = new NativeWindowMethods.BLENDFUNCTION();

                blend.BlendOp = NativeWindowMethods.AC_SRC_OVER;
                blend.BlendFlags = 0;
                // A constant alpha of 255 leaves opacity entirely to the per-pixel alpha channel
                // set by AC_SRC_ALPHA.
                blend.SourceConstantAlpha = 255; // Per pixel alpha.
                blend.AlphaFormat = NativeWindowMethods.AC_SRC_ALPHA;

                // Get the size of the image to draw.
                NativeWindowMethods.SIZE windowSize = NativeWindowMethods.SIZE.FromSize(size);

                // Get the starting point of the image to draw.
                NativeWindowMethods.POINT windowPoint = NativeWindowMethods.POINT.FromPoint(routeStart);

                // Get the source point of the image to draw from.
                NativeWindowMethods.POINT srcPoint = new NativeWindowMethods.POINT(0, 0);

                // Get the window form.
                IntPtr handle = this.Handle;

                #endregion // Setup variables

                #region Update the source.

                // Get the device context.
                dc = NativeWindowMethods.GetDC(IntPtr.Zero);
                // A fully transparent background colour is passed to GetHbitmap so the per-pixel
                // alpha is kept. The HBITMAP is a separate GDI object that must be freed with DeleteObject.
                ptrImage = image.GetHbitmap(Color.FromArgb(0));
                memDC = NativeWindowMethods.CreateCompatibleDC(dc);
                // The old bitmap is kept so it can be selected back into the DC before the DC is
                // deleted.
                oldPtrImage = NativeWindowMethods.SelectObject(memDC, ptrImage);

                NativeWindowMethods.UpdateLayeredWindow(handle, dc, ref windowPoint, ref windowSize, memDC, ref srcPoint, 0, ref blend, NativeWindowMethods.ULW_ALPHA);

                #endregion // Update the source.
            }
            finally
            {
                // Free resources.
                if (memDC != IntPtr.Zero)
                {
                    // The bitmap is selected out before the DC is deleted, so that ptrImage can
                    // then be deleted below.
                    NativeWindowMethods.SelectObject(memDC, oldPtrImage);
                    NativeWindowMethods.DeleteDC(memDC);
                }

                if (ptrImage != IntPtr.Zero)
                    NativeWindowMethods.DeleteObject(ptrImage);

                if (dc != IntPtr.Zero)
                    NativeWindowMethods.ReleaseDC(IntPtr.Zero, dc);

                if (image != null)
                    image.Dispose();
            }
        }

        #endregion // UpdateTransparency

        #region CombineImageWithAlphaMap

        /// <summary>
        /// Merges the RGB pixels of image into the alpha map and returns a new 32bpp ARGB bitmap.
        /// Both bitmaps must have the same size.
        /// </summary>
        private static Bitmap CombineImageWithAlphaMap(Bitmap image, Bitmap alphaMap)
        {
            Bitmap combined = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);

            try
            {
                // Neither locked bitmap is unlocked here. Both are disposed by the caller right
                // after this returns.
                BitmapData bmpData = image.LockBits(new Rectangle(System.Drawing.Point.Empty, image.Size), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                BitmapData bmpData2 = alphaMap.LockBits(new Rectangle(System.Drawing.Point.Empty, alphaMap.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                byte[] data = new byte[bmpData.Height * bmpData.Stride];
                byte[] data2 = new byte[bmpData2.Height * bmpData2.Stride];

                System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, data, 0, data.Length);
                System.Runtime.InteropServices.Marshal.Copy(bmpData2.Scan0, data2, 0, data2.Length);

                for (int offset = 0; offset < bmpData.Height; offset++)
                {
                    int baseOffset = offset * bmpData.Stride;
                    int baseOffset2 = offset * bmpData2.Stride;
                    int iOffset = 0, jOffset = 0;

                    // Each 3-byte RGB pixel goes into the low 3 bytes of a 4-byte ARGB pixel,
                    // keeping that pixel's alpha byte. For example, source bytes 0-2 go to 0-2,
                    // and source bytes 3-5 go to 4-6. The loop walks the destination stride, so
                    // row padding in a 32bpp row is always a multiple of 4 and ends the loop
                    // cleanly.
                    while (iOffset < bmpData2.Stride)
                    {
                        Buffer.BlockCopy(data, baseOffset + jOffset, data2, baseOffset2 + iOffset, 3);
                        iOffset += 4;
                        jOffset += 3;
                    }
                }

                BitmapData bmpData3 = combined.LockBits(new Rectangle(System.Drawing.Point.Empty, alphaMap.Size), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                System.Runtime.InteropServices.Marshal.Copy(data2, 0, bmpData3.Scan0, data2.Length);
                combined.UnlockBits(bmpData3);
            }

            // If we are in medium trust, this will get thrown when trying to access LockBits. Manually blend the images.
            catch (SecurityException) // CAS
            {
                // GetPixel/SetPixel path, slower but without locked memory. It takes only the
                // alpha from the map and the colour from the image.
                for (int i = 0; i < image.Width; i++)
                {
                    for (int j = 0; j < image.Height; j++)
                    {
                        Color alphaColor = alphaMap.GetPixel(i, j);
                        Color color = image.GetPixel(i, j);
                        combined.SetPixel(i, j, Color.FromArgb(alphaColor.A, color));
                    }
                }
            }

            return combined;
        }

        #endregion // CombineImageWithAlphaMap

        #endregion // Methods

        #region Properties

        #region LayeredWindowsSupported

        internal static bool LayeredWindowsSupported
        {
            get { return System.Windows.Forms.OSFeature.Feature.IsPresent(System.Windows.Forms.OSFeature.LayeredWindows); }
        }

        #endregion // LayeredWindowsSupported

        #region CreateParams

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams cp = base.CreateParams;

                // IndicatorDefinition may be null here, because CreateParams can be read before
                // the base constructor has chosen the definition.
                if (this.IndicatorDefinition != null && this.IndicatorDefinition.SupportsTransparency && LayeredWindowsSupported)
                    cp.ExStyle |= NativeWindowMethods.WS_EX_LAYERED;

                return cp;
            }
        }

        #endregion // CreateParams

        #region IsFullyTrusted

        /// <summary>
        /// Determines if we are fully trusted (not in a Medium or LocalIntranet Zone).
        /// </summary>
        internal override bool IsFullyTrusted
        {
            get { return true; }
        }

        #endregion // IsFullyTrusted

        #endregion // Properties

        #region WndProc

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Lets the default processing fill in MINMAXINFO, then lowers only the minimum
                // track size to 16x16, so that sizing the form to the indicator's real size is not
                // clamped by the system minimum.
                case NativeWindowMethods.WM_GETMINMAXINFO:
                {
                    base.WndProc(ref m);

                    NativeWindowMethods.MINMAXINFO mmi = (NativeWindowMethods.MINMAXINFO)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(NativeWindowMethods.MINMAXINFO));

                    // Allow the form to be sized down to a small indicator size.
                    //
                    Size minSize = new Size(16, 16);

                    mmi.ptMinTrackSize = new NativeWindowMethods.POINT(minSize.Width, minSize.Height);

                    // The changed struct is written back into the caller's buffer. Returning zero
                    // reports the message as handled.
                    System.Runtime.InteropServices.Marshal.StructureToPtr(mmi, m.LParam, true);

                    m.Result = IntPtr.Zero;
                    return;
                }
                case WM_NCHITTEST:
                {
                    // Let mouse messages pass through the indicator.
                    m.Result = (IntPtr)HTTRANSPARENT;
                    return;
                }
                default:
                {
                    base.WndProc(ref m);
                    break;
                }
            }
        }

        #endregion // WndProc
    }
}
