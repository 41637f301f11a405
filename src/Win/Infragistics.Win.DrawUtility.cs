namespace Infragistics.Win
{
    /// <summary>
    /// Utility methods for drawing.
    /// </summary>
    /// <remarks>
    /// <p class="body"><see cref="Infragistics.Win.DrawUtility"/> provides methods to aid in drawing and color blending.</p>
    /// <p class="body">This includes methods like <see cref="DrawUtility.DrawBackColor(Graphics, ref AppearanceData, Rectangle, Rectangle, bool)"/> which draws the Gradient and/or BackColor of an Appearance, taking into account the <i>BackColor</i> 
    /// <i>BackColor2</i>, <i>BackGradientStyle</i>, <i>BackHatchStyle</i>, and <i>BackImage</i> based on the <i>BorderStyle</i>.</p>
    /// <p class="body"><see cref="DrawUtility.BlendColors(Color, Color, float)"/> returns a color that represents the linear blend of two colors based on a percentage.</p>
    /// <p class="body"><see cref="DrawUtility.DrawImage(Graphics, Image, Rectangle, Rectangle, ref Rectangle, ImageHAlign, ImageVAlign, ImageScaleStyle)"/> draws an image respecting the passed in alignment and scalar.</p>
    /// <p class="body"><see cref="DrawUtility.CalculateBorderWidths(UIElementBorderStyle)"/> calculate how thick a border will draw based on the <see cref="Infragistics.Win.UIElementBorderStyle"/>.</p>
    /// <p class="body"><see cref="DrawUtility.AdjustBorderStyle(UIElementBorderStyle,bool)"/> adjusts the border style based on the flat setting.</p>
    /// <p class="body"><see cref="DrawUtility.ScrollControl"/> scrolls the control by the given delta.</p>
    /// <p class="body"><see cref="DrawUtility.DrawText(Graphics, String, Font, Brush, float, float)"/> overloads draw text with less arguments.</p>
    /// <p class="body">instead of the <see cref="Graphics.DrawString(String, Font, Brush, float, float)"/> because the latter adds some extra space on front of the string.</p>
    /// <p class="body"><see cref="DrawUtility.CloneFontAndAdjustSize(Graphics, Font, float, float, ref string, bool)"/> clones the passed in font and adjusts its size to the
    /// fit the passed into rectangle.</p>
    /// </remarks>
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class DrawUtility
    {
        private const double squareRootOfTwo = 1.4142136;
        /// <summary>
        /// This is a limit for layout dimensions, expressed in the same units as the float sizes it
        /// bounds.
        /// </summary>
        private const float MaxLayoutDimension = 1.0E+05f;
        private static DrawUtility.ReferenceFormInfo lastReferenceFormInfo;
        private static System.Collections.Generic.Dictionary<System.Threading.Thread, System.Windows.Forms.Form> threadReferenceForms;
        [System.ThreadStatic()]
        private static System.Drawing.Graphics ts_cachedGraphics;
        [System.ThreadStatic()]
        private static int ts_cachedGraphicsRefCount;
        private static object ImageDisabledMonitorLock;
        private static bool useGDIPlusTextRendering;
        private static System.Drawing.SizeF screenDpi;
        private static System.Drawing.Drawing2D.ColorBlend windowsVistaButtonBlendNormal;
        private static System.Drawing.Drawing2D.ColorBlend windowsVistaButtonBlendHighlight;
        private static System.Drawing.Drawing2D.ColorBlend windowsVistaButtonBlendPressed;
        private static bool disableInvalidRectRenderingOptimizations = false;
        static DrawUtility()
        {
            DrawUtility.threadReferenceForms = new System.Collections.Generic.Dictionary<System.Threading.Thread, System.Windows.Forms.Form>();
            // ThreadStatic fields are set here only for the thread that runs the type initializer.
            // Every other thread starts with the default values (null and 0), which these
            // assignments match.
            DrawUtility.ts_cachedGraphics = null;
            DrawUtility.ts_cachedGraphicsRefCount = 0;
            DrawUtility.ImageDisabledMonitorLock = new object();
            DrawUtility.useGDIPlusTextRendering = true;
            DrawUtility.screenDpi = System.Drawing.SizeF.Empty;
            // A failure to hook user preference changes is swallowed so that the type initializer
            // cannot throw. A thrown initializer would make every DrawUtility member unusable for
            // the life of the process.
            try
            {
                DrawUtility.InitUserPreferenceChanged();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Starts the caching of a temporary reference Graphics object for use w/ the DrawUtility
        /// when it needs a Graphics object to support methods like StringFormat.MeasureString and
        /// the parameter has been sent in.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method accepts no parameters because only one reference Graphics object is cached per thread.
        /// Once a reference Graphics object is cached, DrawUtility will continue to use the cached graphics object
        /// even if different controls are passed into methods since that control is more than likely being drawn on
        /// the same thread as any thread of execution that cached the graphics in the 1st place.  In most cases the
        /// DPI of all monitor displays will be the same.  Since Infragistics controls cannot move windows to one
        /// display versus another using the same thread, the potential issues with different DPIs of DisplayMonitors
        /// can only occur when the DisplayMonitors are on separate threads.
        /// </para>
        /// <para class="body">
        /// Caching is ref counted.
        /// </para>
        /// <para class="body">
        /// Call this method then call <see cref="DrawUtility.EndGraphicsCaching"/> to release the
        /// reference graphics when caching is no longer needed.
        /// </para>
        /// </remarks>
        /// <seealso cref="DrawUtility.EndGraphicsCaching"/>
        /// <seealso cref="DrawUtility.CreateReferenceGraphics"/>
        /// <seealso cref="DrawUtility.GetCachedGraphics"/>
        public static void BeginGraphicsCaching()
        {
            // This count is per thread. Every call must be matched by an EndGraphicsCaching on the
            // same thread, or the cached Graphics stays alive on that thread.
            DrawUtility.ts_cachedGraphicsRefCount++;
        }

        /// <summary>
        /// Ends the caching of a temporary reference Graphics object for use w/ the DrawUtility
        /// when it needs a Graphics object to support methods like StringFormat.MeasureString and
        /// the parameter has been sent in.
        /// </summary>
        /// <seealso cref="DrawUtility.BeginGraphicsCaching"/>
        public static void EndGraphicsCaching()
        {
            // The count is clamped at zero, so an extra End call does nothing to the count. It
            // will still dispose any leftover cached Graphics.
            if (DrawUtility.ts_cachedGraphicsRefCount > 0)
                DrawUtility.ts_cachedGraphicsRefCount--;

            // The shared Graphics is disposed only when the outermost caching scope ends. Any
            // failure while disposing is ignored so that the field is still cleared.
            if (DrawUtility.ts_cachedGraphicsRefCount < 1 && null != DrawUtility.ts_cachedGraphics)
            {
                try
                {
                    DrawUtility.ts_cachedGraphics.Dispose();
                }
                catch (System.Exception)
                {
                }

                DrawUtility.ts_cachedGraphics = null;
            }
        }

        /// <summary>
        /// Returns a Graphics object if caching is active.  When you have
        /// finished using this Graphics object you MUST return it to
        /// DrawUtility via <see cref="DrawUtility.ReleaseCachedGraphics"/>.
        /// </summary>
        /// <param name="control">The control that will be used to initialize the Graphics object if needed.</param>
        /// <returns>A Graphics object that can be used as a 'scratch' pad by various sub-systems of the control.</returns>
        /// <seealso cref="DrawUtility.ReleaseCachedGraphics"/>
        public static System.Drawing.Graphics GetCachedGraphics(System.Windows.Forms.Control control)
        {
            if (null != DrawUtility.ts_cachedGraphics)
                return DrawUtility.ts_cachedGraphics;

            System.Drawing.Graphics g = DrawUtility.CreateReferenceGraphicsNoWarn(control);

            // The Graphics is kept only while caching is active. If Begin has not been called,
            // each caller gets a new instance, which ReleaseCachedGraphics then disposes.
            if (DrawUtility.ts_cachedGraphicsRefCount > 0)
                DrawUtility.ts_cachedGraphics = g;

            return g;
        }
        /// <summary>
        /// Releases a Graphics object retrieved via DrawUtility.GetCachedGraphics()
        /// </summary>
        /// <param name="g">The Graphics object to release.</param>
        /// <seealso cref="DrawUtility.GetCachedGraphics"/>
        /// <seealso cref="DrawUtility.BeginGraphicsCaching"/>
        /// <seealso cref="DrawUtility.EndGraphicsCaching"/>
        public static void ReleaseCachedGraphics(System.Drawing.Graphics g)
        {
            // The cached instance is owned by the caching scope and is disposed by
            // EndGraphicsCaching, not here. Any other Graphics is disposed immediately, so it must
            // not be used after release.
            if (DrawUtility.ts_cachedGraphicsRefCount > 0 && DrawUtility.ts_cachedGraphics == g)
                return;

            g.Dispose();
        }

        /// <summary>
        /// Returns the ISynchronizingObject from which all Infragistics components should use for synchronizing
        /// cross-thread operations.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.ComponentModel.ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                // One reference form exists per thread. A caller therefore gets the form belonging
                // to the thread it calls from.
                System.ComponentModel.ISynchronizeInvoke synchronizingObject = DrawUtility.s_ReferenceForm;

                if (null != synchronizingObject)
                {
                    // access the handle to force its creation
                    //
                    if (synchronizingObject is System.Windows.Forms.Control)
                    {
                        // Reading Handle forces the reference form's window to be created. Invoke
                        // and BeginInvoke need that window to marshal calls onto the form's
                        // thread.
                        System.IntPtr handle = ((System.Windows.Forms.Control)synchronizingObject).Handle;
                    }
                }

                return synchronizingObject;
            }
        }

        private static System.Windows.Forms.Form s_ReferenceForm
        {
            get
            {
                System.Threading.Thread thread = System.Threading.Thread.CurrentThread;

                // return the cached form if it belongs to the requesting thread
                // 
                DrawUtility.ReferenceFormInfo info = DrawUtility.lastReferenceFormInfo;

                // This is a lock-free fast path for repeated calls from the thread that asked
                // last. Other threads fall through to the locked dictionary lookup.
                if (info.thread == thread)
                    return info.form;

                info = new ReferenceFormInfo();
                // Taking this lock on the type serializes creation and the dictionary updates
                // across threads. Monitor is reentrant, so code run by CreateControl on this same
                // thread can come back into this getter without deadlocking.
                System.Threading.Monitor.Enter(typeof(DrawUtility));

                try
                {
                    info.thread = thread;

                    if (DrawUtility.threadReferenceForms.ContainsKey(thread))
                    {
                        info.form = DrawUtility.threadReferenceForms[thread];
                    }
                    else
                    {
                        // remove the entries of threads that no longer exist before
                        // creating the form for this thread
                        // 

                        if (DrawUtility.threadReferenceForms.Count > 0)
                        {
                            // The keys are copied to an array first because removing entries while
                            // enumerating the live Keys collection would throw an
                            // InvalidOperationException.
                            System.Collections.Generic.ICollection<System.Threading.Thread> keys = DrawUtility.threadReferenceForms.Keys;
                            System.Threading.Thread[] threads = new System.Threading.Thread[keys.Count];
                            keys.CopyTo(threads, 0);

                            for (int i = 0; i < threads.Length; i++)
                            {
                                System.Threading.Thread t = threads[i];

                                // Only threads that have ended are purged. Their forms are dropped
                                // from the map but are not disposed here.
                                if (null == t || t.IsAlive)
                                    continue;

                                DrawUtility.threadReferenceForms.Remove(t);
                            }
                        }

                        try
                        {
                            // create a new form for the thread and make sure its handle is created
                            info.form = new System.Windows.Forms.Form();
                            info.form.CreateControl();

                            // CreateControl can run code on this thread that reaches this getter
                            // again and registers its own form first. The newer form is then
                            // disposed so each thread keeps exactly one entry.
                            if (DrawUtility.threadReferenceForms.ContainsKey(info.thread))
                            {
                                // Creating the form may already have added a form for this thread.
                                // 
                                info.form.Dispose();
                                info.form = DrawUtility.threadReferenceForms[info.thread];
                            }
                            else
                            {
                                DrawUtility.threadReferenceForms.Add(info.thread, info.form);
                            }
                        }
                        catch
                        {
                        }
                    }

                    // The result is stored even when creating the form threw, so later calls on
                    // this thread take the fast path and return the same result without retrying.
                    DrawUtility.lastReferenceFormInfo = info;
                }
                finally
                {
                    System.Threading.Monitor.Exit(typeof(DrawUtility));
                }

                return info.form;
            }
        }

		/// <summary>
		/// Scrolls the non transparent child controls by the specified amount
        /// and allows clipping and invalidating and smooth scrolling.
		/// User32.ScrollWindowEx is used to do the actual scrolling.
        /// </summary>
        /// <param name="control">The control to be scrolled.</param>
		/// <param name="xAmount">How far to scroll the control horizontally.</param>
        /// <param name="yAmount">How far to scroll the control vertically.</param>
		/// <param name="scrollRect">A rectangle value containing the coordinates of the client rectangle within the control to scroll. Pass an empty rectangle to scroll the whole client rectangle.</param>
		/// <param name="clipRect">A rectangle value containing the coordinates of the clipping rectangle to scroll. Pass an empty rectangle to to leave the clipping rectangle as specified in the scroll rectangle.</param>
        /// <param name="updateRect">A rectangle value that will receive the coordinates of a rectangle with the largest area that was the result of scrolling and cannot be repainted by the bitblt operation.</param>
        /// <param name="eraseBackground">A flag indicating whether to [re]paint the newly exposed area.</param>
        /// <param name="invalidate">A flag indicating whether to invalidate the update region of the control after it has been scrolled.</param>
        /// <param name="scrollChildren">A flag indicating whether to scroll child controls that intersect the scroll rectangle by the number of pixels specified.</param>
        /// <param name="smoothScrollAmount">The amount to smooth scroll or 0 to disable smooth scrolling.</param>
        /// <returns>If the function succeeds, the return value is SIMPLEREGION (The resulting update region is a simple rectangle), COMPLEXREGION (The resulting update region is a complex region), or NULLREGION (No repainting was required). If the function fails, the return value is ERROR.</returns>
		public static int ScrollControl(System.Windows.Forms.Control control, int xAmount, int yAmount, System.Drawing.Rectangle scrollRect,
            System.Drawing.Rectangle clipRect, ref System.Drawing.Rectangle updateRect, bool eraseBackground, bool invalidate, 
            bool scrollChildren, short smoothScrollAmount)
		{
            // While the control is suspended for updates, no scrolling happens and 0 is returned.
            // In this case updateRect is left unchanged.
            if ( UltraControlBase.IsUpdatingHelper(control) )
                return 0;

            try
            {
                // Demand the unmanaged code permission.
                System.Security.Permissions.SecurityPermission sp = 
                    new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);

                // Demand checks the whole call stack for unmanaged code permission. Assert then
                // lets the native call proceed without each further call re-checking callers.
                sp.Demand();

                // Assert the unmanaged code permission.
                sp.Assert();

                // prepare the scrolling rects
                NativeWindowMethods.RECT rcScroll = NativeWindowMethods.RECT.FromRectangle(scrollRect);
                NativeWindowMethods.RECT rcClip = NativeWindowMethods.RECT.FromRectangle(clipRect);
                NativeWindowMethods.RECT rcInvalidRect = new NativeWindowMethods.RECT(0,0,0,0);

                // set the scroll flags
                int flags = 0;

                if ( eraseBackground )
                    flags |= (int)NativeWindowMethods.ScrollWindowExEnum.SW_ERASE;

                if ( invalidate )
                    flags |= (int)NativeWindowMethods.ScrollWindowExEnum.SW_INVALIDATE;
			
                if( scrollChildren )
                    flags |= (int)NativeWindowMethods.ScrollWindowExEnum.SW_SCROLLCHILDREN;

                // if specified, enable smooth scrolling
                if (smoothScrollAmount > 0)
                {
                    // the high word of SW_SMOOTHSCROLL specifies the time for the scroll in ms
                    int scrollWithSmoothing = smoothScrollAmount;
                
                    // The smoothing time goes into the high word of the flags. For example, 100
                    // becomes 0x00640000 before SW_SMOOTHSCROLL is ORed in. Zero or negative
                    // values skip smoothing entirely.
                    scrollWithSmoothing = scrollWithSmoothing << 16;

                    flags |= (int)NativeWindowMethods.ScrollWindowExEnum.SW_SMOOTHSCROLL | scrollWithSmoothing;
                }

                // scroll the window
                int retVal = NativeWindowMethods.ScrollWindowExApi( control.Handle, xAmount, yAmount, ref rcScroll, ref rcClip, 
                    System.IntPtr.Zero, ref rcInvalidRect, flags );

                // The native RECT stores edges, while Rectangle stores a size. For example, left
                // 10, top 20, right 50, bottom 30 becomes Rectangle(10, 20, 40, 10).
                updateRect = new System.Drawing.Rectangle( rcInvalidRect.left, rcInvalidRect.top,
                    rcInvalidRect.right - rcInvalidRect.left, rcInvalidRect.bottom - rcInvalidRect.top );
                
                // return the result
                return retVal;
            }
            catch
            {
                // If scrolling fails, the scroll area is repainted instead. It is grown by the
                // scroll distance on every side so that both the old and new positions are
                // covered. For example, xAmount -5 widens the rect by 10.
                scrollRect.Inflate(System.Math.Abs(xAmount), System.Math.Abs(yAmount));
                // The value 2 returned below is the SIMPLEREGION code, matching the region type
                // this fallback invalidates.
                control.Invalidate(scrollRect, eraseBackground);

                // return the simple region (SIMPLEREGION)
                return 2;
            }
		}

        [System.Obsolete("Optimization - use the new GetCachedGraphics and ReleaseCachedGraphics methods instead.")]
        public static System.Drawing.Graphics CreateReferenceGraphics(System.Windows.Forms.Control control)
        {
            return DrawUtility.CreateReferenceGraphicsNoWarn(control);
        }

        /// <summary>
        /// Returns a Graphics object that can be used on a non-paint thread.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Use this method to obtain a reference graphics for conditions like
        /// String.MeasureString calculations which take place outside of a paint event.
        /// This is useful for times like when the height of a cell changes as a result of
        /// a column width change.
        /// </para>
        /// <para class="note">
        /// <b>Note:</b> You must dispose of the Graphics object returned from this method
        /// when done with it to avoid memory leaks.
        /// </para>
        /// </remarks>
        /// <param name="control">A control that can be used to create the reference Graphics object.</param>
        /// <returns>A disposable Graphics object or null if could not be created.</returns>
        internal static System.Drawing.Graphics CreateReferenceGraphicsNoWarn(System.Windows.Forms.Control control)
        {
            // use the control itself if its handle has been created
            //
            if (null != control && control.Created && control.IsHandleCreated)
                return control.CreateGraphics();

            // Fallbacks are tried in order: the thread's reference form, then the screen, then the
            // control's form, and finally the control itself. The result is null only when control
            // is null and every earlier step failed.
            System.Drawing.Graphics g = null;

            try
            {
                // use the reference form of the current thread
                // 
                System.Windows.Forms.Form control2 = DrawUtility.s_ReferenceForm;

                if (control2 != null)
                    g = control2.CreateGraphics();
                else
                    // fall back to a graphics object for the screen
                    //
                    g = System.Drawing.Graphics.FromHwnd(System.IntPtr.Zero);
                
            }
            catch (System.Exception)
            {
            }

            // if the reference form failed, try using the form of the control.
            if (null == g)
            {
                try
                {
                    // When control is null, the resulting exception is caught here and the method
                    // moves on to the next fallback.
                    g = control.FindForm().CreateGraphics();
                }
                catch (System.Exception)
                {
                }
            }

            // if that also failed, use the control's createGraphics method.
            // since the control is not yet displayable the size of the graphics may not be correct.
            if (null == g && null != control)
                g = control.CreateGraphics();

            return g;
        }

        /// <summary>
        /// Returns the number of pixels used to draw a border based on the <see cref="Infragistics.Win.UIElementBorderStyle"/>.
        /// <seealso cref="Infragistics.Win.UIElementBorderStyle"/>
        /// <seealso cref="AppearanceBase.BorderStyle"/>
        /// </summary>
        /// <param name="style">The <see cref="Infragistics.Win.UIElementBorderStyle"/> to retrieve the border widths from.</param>
        /// <returns></returns>
        public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style)
        {
            return CalculateBorderWidths(style, System.Windows.Forms.Border3DSide.All, (UIElement)null);
        }

        /// <summary>
        /// Returns the number of pixels used to draw a border based on the <see cref="Infragistics.Win.UIElementBorderStyle"/>.
        /// <seealso cref="Infragistics.Win.UIElementBorderStyle"/>
        /// <seealso cref="AppearanceBase.BorderStyle"/>
        /// </summary>
        /// <param name="style">The <see cref="Infragistics.Win.UIElementBorderStyle"/> to retrieve the border widths from.</param>
        /// <param name="isFlatMode">Indicates if the control is in flat mode.</param>
        /// <returns></returns>
        public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, bool isFlatMode)
        {
            return CalculateBorderWidths(style, System.Windows.Forms.Border3DSide.All, isFlatMode);
        }

        /// <summary>
        /// Returns the number of pixels used to draw a border based on the <see cref="Infragistics.Win.UIElementBorderStyle"/>.
        /// <seealso cref="Infragistics.Win.UIElementBorderStyle"/>
        /// <seealso cref="AppearanceBase.BorderStyle"/>
        /// </summary>
        /// <param name="style">The <see cref="Infragistics.Win.UIElementBorderStyle"/> to retrieve the border widths from.</param>
        /// <param name="sides">The <see cref="System.Windows.Forms.Border3DSide"/> that the border will be drawn on.</param>
        /// <returns></returns>
        public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides)
        {
            return CalculateBorderWidths(style, sides, (UIElement)null);
        }

        /// <summary>
        /// Returns the number of pixels used to draw a border based on the <see cref="Infragistics.Win.UIElementBorderStyle"/>.
        /// <seealso cref="Infragistics.Win.UIElementBorderStyle"/>
        /// <seealso cref="AppearanceBase.BorderStyle"/>
        /// </summary>
        /// <param name="style">The <see cref="Infragistics.Win.UIElementBorderStyle"/> to retrieve the border widths from.</param>
        /// <param name="sides">The <see cref="System.Windows.Forms.Border3DSide"/> that the border will be drawn on.</param>
        /// <param name="element">Element that is drawn unless <see cref="BorderStyle"/> is set to solid.  If so, then
        /// query this element's control's flat mode by calling
        /// See <see cref="Infragistics.Win.UIElement.IsFlatMode"/> to determine if border should be converted.
        /// </param>
        /// <returns></returns>
        public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides, UIElement element)
        {
            style = AdjustBorderStyle(style, element);
            return CalculateBorderWidthsHelper(style, sides);
        }

        /// <summary>
        /// Returns the number of pixels used to draw a border based on the <see cref="Infragistics.Win.UIElementBorderStyle"/>.
        /// <seealso cref="Infragistics.Win.UIElementBorderStyle"/>
        /// <seealso cref="AppearanceBase.BorderStyle"/>
        /// </summary>
        /// <param name="style">The <see cref="Infragistics.Win.UIElementBorderStyle"/> to retrieve the border widths from.</param>
        /// <param name="sides">The <see cref="System.Windows.Forms.Border3DSide"/> that the border will be drawn on.</param>
        /// <param name="isFlatMode">Indicates if the control is in flat mode.</param>
        /// <returns></returns>
        public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides, bool isFlatMode)
        {
            style = AdjustBorderStyle(style, isFlatMode);
            return CalculateBorderWidthsHelper(style, sides);
        }

        private static UIElementBorderWidths CalculateBorderWidthsHelper(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides)
        {
            // Styles not listed below, such as None, leave both widths at 0.
            UIElementBorderWidths borderWidths = new UIElementBorderWidths();

            int   nBorderWidthsLeft = 0,
                nBorderWidthsRight = 0;

            switch (style) {

                case UIElementBorderStyle.Dotted:
                case UIElementBorderStyle.Dashed:
                case UIElementBorderStyle.Solid:
                case UIElementBorderStyle.WindowsVista:

                    nBorderWidthsLeft	= 1;
                    nBorderWidthsRight	= 1;
                    break;

                case UIElementBorderStyle.Inset:			
                case UIElementBorderStyle.Raised:		
                case UIElementBorderStyle.Etched:	
                case UIElementBorderStyle.TwoColor:
				
                    nBorderWidthsLeft = 2;
                    nBorderWidthsRight = 2;
				
                    break;

                case UIElementBorderStyle.InsetSoft:	

                    nBorderWidthsLeft = 1;
                    nBorderWidthsRight = 1;
                    break;

                case UIElementBorderStyle.RaisedSoft:	
			
                    nBorderWidthsLeft = 1;
                    nBorderWidthsRight = 1;
                    break;

                case UIElementBorderStyle.Rounded1:
                case UIElementBorderStyle.Rounded1Etched:
                case UIElementBorderStyle.Rounded3:
				
                    nBorderWidthsLeft = 2;
                    nBorderWidthsRight = 2;
                    break;

                case UIElementBorderStyle.Rounded4:
                case UIElementBorderStyle.Rounded4Thick:

                    nBorderWidthsLeft = 3;
                    nBorderWidthsRight = 3;
                    break;
            }


            // The top edge reuses the left width and the bottom edge reuses the right width. For
            // example, Inset with sides Left|Top gives 2, 2, 0, 0 for left, top, right, bottom.
            if( 0 != ( sides & System.Windows.Forms.Border3DSide.Left ) )
                borderWidths.Left = nBorderWidthsLeft;
            else
                borderWidths.Left = 0;

            if( 0 != ( sides & System.Windows.Forms.Border3DSide.Top ) )
                borderWidths.Top = nBorderWidthsLeft;
            else
                borderWidths.Top = 0;

            if( 0 != ( sides & System.Windows.Forms.Border3DSide.Right ) )
                borderWidths.Right = nBorderWidthsRight;
            else
                borderWidths.Right = 0;

            if( 0 != ( sides & System.Windows.Forms.Border3DSide.Bottom ) )
                borderWidths.Bottom = nBorderWidthsRight;
            else
                borderWidths.Bottom = 0;

            return borderWidths;
        }

        /// <summary>
        /// Returns the number of pixels used to draw a border based on 
        /// the <see cref="Infragistics.Win.UIElementButtonStyle"/> and the <see cref="Infragistics.Win.UIElementButtonState"/>.
        /// </summary>
        /// <param name="buttonStyle">The <see cref="Infragistics.Win.UIElementButtonStyle"/> to use obtain the border widths from.</param>
        /// <param name="buttonState">State of the button based on the <see cref="Infragistics.Win.UIElementButtonState"/>.</param>
        /// <returns></returns>
        public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle buttonStyle, UIElementButtonState buttonState)
        {
            return CalculateButtonBorderWidths(buttonStyle, buttonState, System.Windows.Forms.Border3DSide.All, (UIElement)null, false);
        }

        /// <summary>
        /// Returns the number of pixels used to draw a border based on 
        /// the <see cref="Infragistics.Win.UIElementButtonStyle"/> and the <see cref="Infragistics.Win.UIElementButtonState"/>.
        /// </summary>
        /// <param name="buttonStyle">The <see cref="Infragistics.Win.UIElementButtonStyle"/> to use obtain the border widths from.</param>
        /// <param name="buttonState">State of the button based on the <see cref="Infragistics.Win.UIElementButtonState"/>.</param>
        /// <param name="sides"><see cref="System.Windows.Forms.Border3DSide"/> (Left,Top,Right,Bottom) that will get any border applied.</param>
        /// <param name="element">The <see cref="Infragistics.Win.UIElement"/> that will be drawn on.  This is used to determine if the border
        /// style should be converted if the control is in flat mode only if the style is set to 'Solid'.</param>
        /// <param name="smallestInsideRect">Method looks for a border that only paints the inside rect portion.</param>
        /// <returns></returns>
        public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle buttonStyle, UIElementButtonState buttonState,
            System.Windows.Forms.Border3DSide sides, UIElement element, bool smallestInsideRect)
        {
            buttonStyle = DrawUtility.AdjustedButtonStyle(buttonStyle, element);

            UIElementBorderWidths	borderWidths = new UIElementBorderWidths() ;

            int		nBorderWidthsLeft	= 0,
                nBorderWidthsRight	= 0;

            bool		isButtonDisabled;
            bool		isMouseDown;
            bool		isMouseOver;
			
            // This is true whenever the Inactive bit is set, whatever other flags are present.
            isButtonDisabled = buttonState == ( buttonState | UIElementButtonState.Inactive );

            // Clearing the state removes the mouse flags. A disabled button then keeps a border
            // only for styles whose width does not depend on the mouse, or when smallestInsideRect
            // is set.
            if ( isButtonDisabled )  
                buttonState = default(UIElementButtonState);  // Disabled buttons don't have borders.
            

            isMouseDown		=  ( buttonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown;
            isMouseOver		=  ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver;
            
            switch ( buttonStyle )
            {
                case UIElementButtonStyle.Button:
                case UIElementButtonStyle.Button3D:
                {
                    // When determining the smallest inside rect the mouseover
                    // and mousedown states are ignored and a border width of 2
                    // is returned in all cases
                    if ( smallestInsideRect )
                        nBorderWidthsLeft = nBorderWidthsRight = 2;
                    else
                        if ( isMouseDown && isMouseOver )
                            nBorderWidthsLeft = nBorderWidthsRight = 1;
                    else 
                        nBorderWidthsLeft = nBorderWidthsRight = 2;
                }
                    break;

                case UIElementButtonStyle.ButtonSoft:
                case UIElementButtonStyle.Flat:
                case UIElementButtonStyle.Popup:
                {
                    nBorderWidthsLeft = nBorderWidthsRight = 1;
                }
                    break;

                case UIElementButtonStyle.FlatBorderless:
                case UIElementButtonStyle.PopupSoft:
                {
                    if( smallestInsideRect || isMouseDown || isMouseOver )
                        nBorderWidthsLeft = nBorderWidthsRight = 1;
                }
                    break;

                // While pressed with the mouse still over the button, the border is thinner than
                // while merely hovered or pressed.
                case UIElementButtonStyle.PopupBorderless:
                {
                    if ( smallestInsideRect )
                        nBorderWidthsLeft = nBorderWidthsRight = 2;
                    else if( isMouseDown && isMouseOver )
                        nBorderWidthsLeft = nBorderWidthsRight = 1;
                    else if( isMouseDown || isMouseOver )
                        nBorderWidthsLeft = nBorderWidthsRight = 2;
                    else
                        nBorderWidthsLeft = nBorderWidthsRight = 1;
                }
                    break;

                // With no mouse state and smallestInsideRect not set, both widths stay 0.
                case UIElementButtonStyle.PopupSoftBorderless:
                {
                    if ( smallestInsideRect )
                        nBorderWidthsLeft = nBorderWidthsRight = 2;
                    else if( isMouseDown && isMouseOver )
                        nBorderWidthsLeft = nBorderWidthsRight = 1;
                    else if( isMouseDown || isMouseOver )
                        nBorderWidthsLeft = nBorderWidthsRight = 2;
                }
                    break;

                case UIElementButtonStyle.Button3DOldStyle:
                    {
                        if ( smallestInsideRect || isMouseDown || isMouseOver )
                            nBorderWidthsLeft = nBorderWidthsRight = 2;
                        else
                            nBorderWidthsLeft = 1;
                    }
                    break;

                case UIElementButtonStyle.ButtonSoftExtended:
                case UIElementButtonStyle.Office2003ToolbarButton:
                case UIElementButtonStyle.VisualStudio2005Button:
                case UIElementButtonStyle.Office2007RibbonButton:
                case UIElementButtonStyle.WindowsVistaToolbarButton:
                case UIElementButtonStyle.WindowsVistaButton:
                    {
                        if ( smallestInsideRect || isMouseDown || isMouseOver )
                            nBorderWidthsLeft = nBorderWidthsRight = 2;
                    }
                    break;

                case UIElementButtonStyle.OfficeXPToolbarButton:
                    {
                        nBorderWidthsLeft = nBorderWidthsRight = 2;
                    }
                    break;

                case UIElementButtonStyle.WindowsXPCommandButton:
                    {
                        if ( smallestInsideRect || isMouseDown || isMouseOver )  // If the mouse is down then add a border
                            nBorderWidthsLeft = nBorderWidthsRight = 3;
                    }
                    break;
            }

            // As in CalculateBorderWidthsHelper, the top edge takes the left width and the bottom
            // edge takes the right width.
            if( 0 != ( sides & System.Windows.Forms.Border3DSide.Left ) )
                borderWidths.Left = nBorderWidthsLeft;
            else
                borderWidths.Left = 0;

            if( 0 != ( sides & System.Windows.Forms.Border3DSide.Top ) )
                borderWidths.Top = nBorderWidthsLeft;
            else
                borderWidths.Top = 0;

            if( 0 != ( sides & System.Windows.Forms.Border3DSide.Right ) )
                borderWidths.Right = nBorderWidthsRight;
            else
                borderWidths.Right = 0;

            if( 0 != ( sides & System.Windows.Forms.Border3DSide.Bottom ) )
                borderWidths.Bottom = nBorderWidthsRight;
            else
                borderWidths.Bottom = 0;

            return borderWidths;
        }

        /// <summary>
        /// Determines the smallest client rect that is drawn within a specified rect
        /// </summary>
        /// <param name="buttonStyle">Style of button to draw.</param>
        /// <param name="rect">Rect in which to draw the button.</param>
        /// <param name="element">UIElement for the button.</param>
        /// <returns></returns>
        public static System.Drawing.Rectangle CalculateSmallestButtonClientRect(UIElementButtonStyle buttonStyle, System.Drawing.Rectangle rect, UIElement element)
        {
            // Without an element, no border sides and no flat mode can be determined, so the rect
            // comes back unchanged.
            if (element == null)
                return rect;

            // The default state combined with smallestInsideRect true gives the widths that apply
            // in every state.
            UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths(buttonStyle, default(UIElementButtonState), element.BorderSides, element, true);

            if (borderWidths.Left == borderWidths.Right && borderWidths.Top == borderWidths.Bottom)
            {
                // Equal widths on opposite sides allow a single Inflate. For example, 2 on each
                // side turns (0, 0, 100, 20) into (2, 2, 96, 16).
                rect.Inflate( -borderWidths.Left, -borderWidths.Top);
            }
            else
            {
                if (borderWidths.Left > 0)
                {
                    rect.Width -= borderWidths.Left;
                    rect.X += borderWidths.Left;
                }
                
                if (borderWidths.Top > 0) 
                {
                    rect.Height -= borderWidths.Top;
                    rect.Y += borderWidths.Top;
                }
                
                if (borderWidths.Right > 0)
                    rect.Width -= borderWidths.Right;
                
                if (borderWidths.Bottom > 0)
                    rect.Height -= borderWidths.Bottom;
            }

            return rect;
        }

        /// <summary>
        /// Converts the UIElementBorderStyle based on the UIElement.IsFlatMode setting.
        /// </summary>
        /// <param name="borderStyle">Border Style to adjust.</param>
        /// <param name="element">Element.</param>
        /// <returns>Adjusted border style.</returns>
        public static UIElementBorderStyle AdjustBorderStyle(UIElementBorderStyle borderStyle, UIElement element)
        {
            // Solid is returned as-is without looking up the control. Flat mode would leave Solid
            // unchanged anyway.
            if (UIElementBorderStyle.Solid != borderStyle && element != null)
            {
                ControlUIElementBase controlElement = element.ControlElement;
                if (null != controlElement)
                {
                    // Printing is treated as flat mode.
                    return AdjustBorderStyle(borderStyle, controlElement.IsPrint || controlElement.UltraControl.IsFlatMode);
                }
            }

            return borderStyle;
        }

        /// <summary>
        /// Converts the UIElementBorderStyle to solid or rounded1 if flat
        /// is set to true.
        /// </summary>
        /// <param name="borderStyle">Border Style to adjust.</param>
        /// <param name="flat">Flag indicating if control is flat mode.</param>
        /// <returns>BorderStyle adjusted for flat mode</returns>
        public static UIElementBorderStyle AdjustBorderStyle(UIElementBorderStyle borderStyle, bool flat)
        {
            if (flat)
            {
                // Styles not listed here keep their width. Rounded4 becomes Rounded1, which drops
                // the border from 3 pixels to 2.
                switch ((UIElementBorderStyle)borderStyle)
                {
                    case UIElementBorderStyle.Inset:
                    case UIElementBorderStyle.Raised:
                    case UIElementBorderStyle.InsetSoft:
                    case UIElementBorderStyle.RaisedSoft:
                    case UIElementBorderStyle.Etched:
                        return UIElementBorderStyle.Solid;

                    case UIElementBorderStyle.Rounded4:
                        return UIElementBorderStyle.Rounded1;
                }
            }

            return borderStyle;
        }

        /// <summary>
        /// Returns a style adjusted based on the 'Flat' setting of the button style.
        /// </summary>
        /// <param name="buttonStyle"><see cref="Infragistics.Win.UIElementButtonStyle"/> to adjust based on the 'Flat'
        /// setting of the button style.</param>
        /// <param name="element">The element for which we are adjusting the button style.</param>
        /// <returns></returns>
        public static UIElementButtonStyle AdjustedButtonStyle(UIElementButtonStyle buttonStyle, UIElement element)
        {
            if( null != element )
            {
                ControlUIElementBase controlElement = element.ControlElement;
                if( null != controlElement )
                {
                    // Printing is treated as flat mode, the same as for border styles.
                    return DrawUtility.AdjustedButtonStyle(buttonStyle, controlElement.IsPrint || controlElement.UltraControl.IsFlatMode);
                }
            }

            return buttonStyle;
        }

        /// <summary>
        /// Returns a style adjusted based on a flag indicated if the control is in 'Flat Mode'.
        /// </summary>
        /// <param name="buttonStyle">The <see cref="Infragistics.Win.UIElementButtonStyle"/> to adjust.</param>
        /// <param name="flat">Flag indicating if the control is in 'Flat Mode'</param>
        /// <returns></returns>
        public static UIElementButtonStyle AdjustedButtonStyle(UIElementButtonStyle buttonStyle, bool flat)
        {
            if( !flat )
                return buttonStyle;

            UIElementButtonStyle ret = buttonStyle;

            // This mapping is not idempotent. Button becomes Flat, and applying it again gives
            // FlatBorderless, so the adjustment must be applied only once.
            switch( buttonStyle )
            {
                case UIElementButtonStyle.Default:
                case UIElementButtonStyle.Button:
                case UIElementButtonStyle.ButtonSoft:
                case UIElementButtonStyle.Popup:
                case UIElementButtonStyle.Button3D:
                case UIElementButtonStyle.Button3DOldStyle:
                    ret = UIElementButtonStyle.Flat;
                    break;

                case UIElementButtonStyle.Flat:
                case UIElementButtonStyle.PopupSoft:
                case UIElementButtonStyle.PopupBorderless:
                    ret = UIElementButtonStyle.FlatBorderless;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Adjusts the position of the rect based on the <see cref="Infragistics.Win.HAlign"/>
        /// setting relative to the outer rect.
        /// </summary>
        /// <param name="hAlign">The <see cref="HAlign"/> to adjust the rect by.</param>
        /// <param name="innerRect">Rect to adjust based on the alignment relative to the outer rect.</param>
        /// <param name="outerRect">Rect that determines the relative alignment of the inner rect.</param>
        public static void AdjustHAlign(Infragistics.Win.HAlign hAlign, ref System.Drawing.Rectangle innerRect, System.Drawing.Rectangle outerRect)
        {
            switch (hAlign)
            {
                case HAlign.Default:
                case HAlign.Left:
                    innerRect.X = outerRect.X;
                    break;

                case HAlign.Center:
                    // Integer division puts any odd pixel on the right. For example, an outer
                    // width of 11 and an inner width of 4 gives an offset of 3. An inner rect
                    // wider than the outer one gets a negative offset.
                    innerRect.X = outerRect.Left + (outerRect.Width - innerRect.Width) / 2;
                    break;

                case HAlign.Right:
                    innerRect.X = outerRect.Right - innerRect.Width;
                    break;
            }/* end switch */


        }

        /// <summary>
        /// Adjusts the position of the rect based on the <see cref="Infragistics.Win.VAlign"/>
        /// setting relative to the outer rect.
        /// </summary>
        /// <param name="vAlign">The <see cref="VAlign"/> to adjust the rect by.</param>
        /// <param name="innerRect">Rect to adjust based on the alignment relative to the outer rect.</param>
        /// <param name="outerRect">Rect that determines the relative alignment of the inner rect.</param>
        public static void AdjustVAlign(Infragistics.Win.VAlign vAlign, ref System.Drawing.Rectangle innerRect, System.Drawing.Rectangle outerRect)
        {
            switch (vAlign)
            {
                case VAlign.Default:
                case VAlign.Top:
                    innerRect.Y = outerRect.Y;
                    break;

                case VAlign.Middle:
                    // Integer division puts any odd pixel at the bottom. An inner rect taller than
                    // the outer one starts above the outer top.
                    innerRect.Y = outerRect.Y + (outerRect.Height - innerRect.Height) / 2;
                    break;

                case VAlign.Bottom:
                    innerRect.Y = outerRect.Bottom - innerRect.Height;
                    break;
            }/* end switch */

        }   

        /// <summary>
        /// Fills the background portion of the specified rect using the appearance colors.
        /// </summary>
        /// <param name="graphics">The graphics context in which to draw.</param>
        /// <param name="appearanceData">The appearance to used to draw the background portion of the rect.</param>
        /// <param name="rect">The rect bounds of the item.</param>
        /// <param name="invalidRect">The rect which needs painting.</param>
        /// <param name="enabled">Flag indicating whether the item is disabled.</param>
        [System.Obsolete("Use overload that takes a Control as its 1st parameter. This is required to support the new GradientAlignment property on Appearance.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void DrawBackColor(System.Drawing.Graphics graphics, ref AppearanceData appearanceData, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, bool enabled)
        {
            // No draw cache is passed from here, so the inner overload must cope with a null
            // cache.
            DrawBackColor(null, graphics, ref appearanceData, rect, invalidRect, enabled, null, AlphaBlendMode.Disabled, null);
        }

        /// <summary>
        /// Fills the background portion of the specified rect using the appearance colors.
        /// </summary>
        /// <param name="control">The control to be drawn (used for GradientAlignment) - if not passed the backcolor will be aligned based on the rect of the item being drawn (if gradient mode is End).</param>
        /// <param name="graphics">The graphics context in which to draw.</param>
        /// <param name="appearanceData">The appearance to used to draw the background portion of the rect.</param>
        /// <param name="rect">The rect bounds of the item.</param>
        /// <param name="invalidRect">The rect which needs painting.</param>
        /// <param name="enabled">Flag indicating whether the item is disabled.</param>
        public static void DrawBackColor(System.Windows.Forms.Control control, System.Drawing.Graphics graphics, ref AppearanceData appearanceData, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, bool enabled)
        {
            DrawBackColor(control, graphics, ref appearanceData, rect, invalidRect, enabled, null, AlphaBlendMode.Disabled, null);
        }

        /// <summary>
        /// Fills the background portion of the specified rect using the appearance colors.
        /// </summary>
        /// <param name="graphics">The graphics context in which to draw.</param>
        /// <param name="appearanceData">The appearance to used to draw the background portion of the rect.</param>
        /// <param name="rect">The rect bounds of the item.</param>
        /// <param name="invalidRect">The rect which needs painting.</param>
        /// <param name="enabled">Flag indicating whether the item is disabled.</param>
        /// <param name="alphaBlendMode">Optional mode that specifies how the element is being blended in and at what level to blend it in if fading is being used.</param>
        [System.Obsolete("Use overload that takes a Control as its 1st parameter. This is required to support the new GradientAlignment property on Appearance.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void DrawBackColor(System.Drawing.Graphics graphics, ref AppearanceData appearanceData, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, bool enabled, AlphaBlendMode alphaBlendMode)
        {
            DrawBackColor(null, graphics, ref appearanceData, rect, invalidRect, enabled, null, alphaBlendMode, null);
        }

        /// <summary>
        /// Fills the background portion of the specified rect using the appearance colors.
        /// </summary>
        /// <param name="control">The control to be drawn (used for GradientAlignment) - if not passed the backcolor will be aligned based on the rect of the item being drawn (if gradient mode is End).</param>
        /// <param name="graphics">The graphics context in which to draw.</param>
        /// <param name="appearanceData">The appearance to used to draw the background portion of the rect.</param>
        /// <param name="rect">The rect bounds of the item.</param>
        /// <param name="invalidRect">The rect which needs painting.</param>
        /// <param name="enabled">Flag indicating whether the item is disabled.</param>
        /// <param name="alphaBlendMode">Optional mode that specifies how the element is being blended in and at what level to blend it in if fading is being used.</param>
        public static void DrawBackColor(System.Windows.Forms.Control control, System.Drawing.Graphics graphics, ref AppearanceData appearanceData, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, bool enabled, AlphaBlendMode alphaBlendMode)
        {
            DrawBackColor(control, graphics, ref appearanceData, rect, invalidRect, enabled, null, alphaBlendMode, null);
        }

        /// <summary>
        /// Fills the background portion of the specified rect using the appearance colors.
        /// </summary>
        /// <param name="control">The control to be drawn (used for GradientAlignment) - if not passed the backcolor will be aligned based on the rect of the item being drawn (if gradient mode is End).</param>
        /// <param name="graphics">The graphics context in which to draw.</param>
        /// <param name="appearanceData">The appearance to used to draw the background portion of the rect.</param>
        /// <param name="rect">The rect bounds of the item.</param>
        /// <param name="invalidRect">The rect which needs painting.</param>
        /// <param name="enabled">Flag indicating whether the item is disabled.</param>
        /// <param name="alphaBlendMode">Optional mode that specifies how the element is being blended in and at what level to blend it in if fading is being used.</param>
        /// <param name="colorRenderMode">Mode indicating how to treat color depths less than 32 bit - used to choose how the back color should be rendered.</param>
        public static void DrawBackColor(System.Windows.Forms.Control control, System.Drawing.Graphics graphics, ref AppearanceData appearanceData, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, bool enabled, AlphaBlendMode alphaBlendMode, ColorRenderMode colorRenderMode)
        {
            // The draw cache is created here so it must be disposed here.
            //
            using (TempDrawCache drawCache = new TempDrawCache(graphics, colorRenderMode))
            {
                // The cache lives only for this single call and is disposed by the using block
                // when the call returns.
                DrawBackColor(control, graphics, ref appearanceData, rect, invalidRect, enabled, drawCache, alphaBlendMode, null);
            }
        }

        /// <summary>
        /// Fills the background portion of the specified rect using the appearance colors.
        /// </summary>
        /// <param name="control">The control to be drawn (used for GradientAlignment) - if not passed the backcolor will be aligned based on the rect of the item being drawn (if gradient mode is End).</param>
        /// <param name="graphics">The graphics context in which to draw.</param>
        /// <param name="appearanceData">The appearance to used to draw the background portion of the rect.</param>
        /// <param name="rect">The rect bounds of the item.</param>
        /// <param name="invalidRect">The rect which needs painting.</param>
        /// <param name="enabled">Flag indicating whether the item is disabled.</param>
        /// <param name="alphaBlendMode">Optional mode that specifies how the element is being blended in and at what level to blend it in if fading is being used.</param>
        /// <param name="colorRenderMode">Mode indicating how to treat color depths less than 32 bit - used to choose how the back color should be rendered.</param>
        /// <param name="blend">Optional blend settings used to drive custom blends.</param>
        public static void DrawBackColor(System.Windows.Forms.Control control, System.Drawing.Graphics graphics, ref AppearanceData appearanceData, System.Drawing.Rectangle rect, System.Drawing.Rectangle invalidRect, bool enabled, AlphaBlendMode alphaBlendMode, ColorRenderMode colorRenderMode, System.Drawing.Drawing2D.Blend blend)
        {
            // The draw cache is created here so it must be disposed here.
            //
            using (TempDrawCache drawCache = new TempDrawCache(graphics, colorRenderMode))
            {
                DrawBackColor(control, graphics, ref appearanceData, rect, invalidRect, enabled, drawCache, alphaBlendMode, blend);
            }
        }

    }
}
