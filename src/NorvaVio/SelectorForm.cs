using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NorvaVio
{
	[ComVisible(true)]

	public class SelectorForm : LayeredForm
	{
		#region Fields

		private const int ResizeBorderWidth = 15;
		private const int TransparentMargin = 0;
		private const int TabHeight = 15;
		private const int TabTopWidth = 45;
		private const int TabBottomWidth = 60;
		private const int MinimumDialogWidth = 230;
		private const int MinimumDialogHeight = 180;
		private const int DefaultSizingInterval = 1;
		private const int AlternateSizingInterval = 10;
		private const int MinimumSizeForCrosshairDraw = 30;
		private const int CrosshairLengthFromCenter = 10;
		private const int FormatDescriptionOffset = 5;
		private const int MinimumPadForFormatDescriptionDraw = 5;
		private const int DefaultVisibleHeightWidth = 180;
		private const int DefaultPositionLeft = 100;
		private const int DefaultPositionTop = 100;
		private const double DefaultLayerOpacity = 0.4;
		public event SelectorFinishedEventHandler SelectorFinished;
		private bool isDisposed = false;
		private int colorIndex;
		private LayeredFormTypeEnum formType;
		private Point middle = new Point();
		private Point offset;
		private Point mouseDownPoint;
		private readonly Point[] points = new Point[] { new Point(0, -TabHeight), new Point(TabTopWidth, -TabHeight), new Point(TabBottomWidth, 0), new Point(0, 0) };
		private Rectangle mouseDownRect;
		private Rectangle dialogCloseRectangle;
		private Rectangle visibleFormArea;
		private readonly Font feedbackFont = new Font("Verdana", 8);
		private readonly SolidBrush tabTextBrush = new SolidBrush(Color.Black);
		private readonly SolidBrush tabTextBrush2 = new SolidBrush(Color.Black);
		private readonly SolidBrush areaBrush = new SolidBrush(Color.White);
		private readonly SolidBrush areaSelectBrush = new SolidBrush(Color.LightYellow);
		private readonly Pen outlinePen = new Pen(Color.Black);
		private readonly Pen arrowPen1 = new Pen(Color.Lime);
		private readonly Pen arrowPen2 = new Pen(Color.DarkGray);

		private readonly SolidBrush formTextBrush = new SolidBrush(Color.Black);
		private readonly ArrayList colorTables = new ArrayList();
		private BaseSelectorColorTable currentColorTable;

		private ResizeRegion resizeRegion = ResizeRegion.None;
		private System.Windows.Forms.Control parentCtl;
		private Point mouseOrigin;
		private Point currentMousePosition;

		private double scalingFacor;
		private string unitString = "";
		private string numberFormat = "";
		private double zoomFactor;
		private int numberOfDecimalPlaces = 4;
		private double currentValue = 0;
		private double SV_CurrentOpacity = 0.8;
		private bool fMouseIsDown;
		private Point ptDown;
		private Point movePt;
		private int selectedLength;   // Temp variable for width of selection
		private int aEdge = 10;
		private int bEdge = 4;
		private int numLines = 14;
		private Rectangle selectionArea;
		private bool highlight;

		#endregion // fields
		#region Enumerations

		/// <summary>
		/// Determines how the customization form behaves and
		/// the content displayed on the form.
		/// </summary>
		public enum LayeredFormTypeEnum
		{
			AREA,
			LENGTH
		}
		#endregion


		#region Properties

		/// <summary>
		/// Determines the bounds of the visible portion of the form.
		/// </summary>
		public Rectangle VisibleClientRectangle
		{
			get
			{
				if (isDisposed)
				{
					throw new ObjectDisposedException(this.ToString());
				}

				Rectangle visibleRect = new Rectangle(VisibleLeft, VisibleTop, VisibleWidth, VisibleHeight);
				return visibleRect;
			}
		}

		/// <summary>
		/// Gets or sets the width of the visible portion of the form.
		/// </summary>
		private int VisibleWidth
		{
			get
			{
				return this.Width;
			}
			set
			{
				this.Width = value;
			}
		}


		/// <summary>
		/// Gets or sets the height of the visible portion of the form.
		/// </summary>
		private int VisibleHeight
		{
			get
			{
				return this.Height;
			}
			set
			{
				this.Height = value;
			}
		}


		/// <summary>
		/// Gets or sets the left edge of the visible portion of the form.
		/// </summary>
		private int VisibleLeft
		{
			get
			{
				return this.Left;
			}
			set
			{
				this.Left = value;
			}
		}


		/// <summary>
		/// Gets or sets the top edge of the visible portion of the form.
		/// </summary>
		private int VisibleTop
		{
			get
			{
				return this.Top;
			}
			set
			{
				this.Top = value;
			}
		}


		/// <summary>
		/// Gets or sets the visible width and height of the form.
		/// </summary>
		private Size VisibleClientSize
		{
			get
			{
				return new Size(VisibleWidth, VisibleHeight);
			}
			set
			{
				VisibleWidth = value.Width;
				VisibleHeight = value.Height;
			}
		}


		#endregion // properties

		#region Events

		/// <summary>
		/// The delegate for the SelectorFinished event.
		/// </summary>
		public delegate void SelectorFinishedEventHandler(object sender, SelectorEventArgs e);

		#endregion // events


		#region Constructor

		/// <summary>
		/// The constructor for the layered form.
		/// </summary>
		/// <param name="formType">Determines the behavior of the form and the content displayed on the form.</param>
		/// <param name="parent">The parent that will reference this class.</param>
        public SelectorForm(LayeredFormTypeEnum formType, Control parent, Point mousePosition, double opacity, double _scalingFactor, string _unitString, string _numberFormat, double _zoomFactor, int _numberOfDecimalPlaces)
		{
			// A length selector always paints fully opaque and ignores the opacity argument.
			if (formType == LayeredFormTypeEnum.LENGTH)
			{
				SV_CurrentOpacity = 1.0;
			}
			else
			{
				SV_CurrentOpacity = opacity;
			}

            scalingFacor = _scalingFactor;
            unitString = _unitString;
            numberFormat = _numberFormat;
            zoomFactor = _zoomFactor;
            numberOfDecimalPlaces = _numberOfDecimalPlaces;

			this.formType = formType;
			parentCtl = parent;
			mouseOrigin = mousePosition;
			currentMousePosition = mousePosition;

			this.colorTables.Add(new SelectorColorTable());

			currentColorTable = (BaseSelectorColorTable)this.colorTables[0];

			SetColors();
			// SetColors runs first and already repaints. SetUpForm then sizes the form to the
			// parent and shows it before the constructor returns.
			SetUpForm();
			// This sets the working-set limit of the whole process to 5,000,000 bytes, not just
			// this form, and it is repeated for every selector created.
			// Only Windows can set it; Mono on other systems throws.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				Process.GetCurrentProcess().MaxWorkingSet = (IntPtr)5000000;
			fMouseIsDown = false;

            ptDown = mousePosition;
		}
        /// <summary>
        /// Passing a scaling factor of 0 keeps PaintWidthString in pixel mode, so the zoom of 0 and
        /// the 0 decimal places are never used.
        /// </summary>
        public SelectorForm(LayeredFormTypeEnum formType, Control parent, Point mousePosition, double opacity)
            : this(formType, parent, mousePosition, opacity, 0, "", "", 0, 0)
		{
		}
		#endregion // constructors

		#region Methods

		/// <summary>
		/// Raises the SelectorFinished event.
		/// </summary>
		/// <param name="e">The event arguments for the applicable event.</param>
		protected virtual void OnSelectorChanged(SelectorEventArgs e)
		{
			if (SelectorFinished != null)
			{
				SelectorFinished(this, e);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.fMouseIsDown = true;

			// A press reported exactly at client (0, 0) leaves ptDown unchanged, so it keeps the
			// previous press point or the mouse position given to the constructor.
			if ( ( e.X != e.Y ) || ( e.Y != 0 ))
			{
				this.ptDown = e.Location;
			}
			
			base.OnMouseDown(e);
		}

		/// <summary>
		/// This overrides the inherited OnMouseUp.  This method set fMouseDown = false and checks for dialog closing and does work for mouse up.
		/// </summary>
		/// <param name="e">The event arguments for the applicable event.</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			this.fMouseIsDown = false;

			if (formType == LayeredFormTypeEnum.AREA || formType == LayeredFormTypeEnum.LENGTH)
			{
				// Both selector types report here on release. movePt is the last position seen
				// while dragging, clamped during painting, and currentValue is only set by
				// PaintWidthString. An AREA selection therefore always reports the initial 0, and
				// a pixel-mode length reports 0 as well.
				OnSelectorChanged(new SelectorEventArgs(this.ptDown, this.movePt, this.currentValue));
			}
			else
			{
				CheckForDialogClosing();
				HandleMouseUp();
			}
			
			base.OnMouseUp(e);
		}

		/// <summary>
		/// This methods performs updates to after the mouse has been used to scroll.
		/// </summary>
		/// <param name="e">The event arguments for the applicable event.</param>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);

			// Wheeling forward shrinks the form by 20 pixels per notch, and wheeling back grows
			// it.
			if (e.Delta > 0)
			{
				CenterSize(10);
			}
			else
			{
				CenterSize(-10);
			}
		}



		/// <summary>
		/// This method tracks the mouse while a selection is being made.
		/// </summary>
		/// <param name="e">The event arguments for the applicable event.</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			HandleMouseMove(e);
		}


		/// <summary>
		/// This method allows the user to use the keyboard to resize and move the form.
		/// </summary>
		/// <param name="e">The event arguments for the applicable event.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			HandleKeyDown(e);

			base.OnKeyDown(e);
		}


		/// <summary>
		/// The form is getting ready to close.
		/// </summary>
		/// <param name="e">The event arguments for the applicable event.</param>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (isDisposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			base.OnClosing(e);
		}


		/// <summary>
		/// The form is being resized so let's adjust the middle of the form
		/// and the visible area.
		/// </summary>
		/// <param name="e">The event arguments for the applicable event.</param>
		protected override void OnResize(EventArgs e)
		{
			// The middle is computed before the size is clamped below, with integer division: a
			// width of 181 gives 90.
			middle.X = (int)(VisibleWidth / 2);
			middle.Y = (int)(VisibleHeight / 2);

			// The size is kept at least 1 pixel so the visible area below is never negative.
			if (VisibleWidth <= 1)
			{
				VisibleWidth = 1;
			}
			if (VisibleHeight <= 1)
			{
				VisibleHeight = 1;
			}
			// One pixel smaller than the form so an outline drawn with DrawRectangle keeps its
			// right and bottom edges inside the bitmap. For example, width 180 gives 179.
			visibleFormArea = new Rectangle(0, 0, VisibleWidth - 1, VisibleHeight - 1);
			base.OnResize(e);			
		}


		/// <summary>
		/// This method handles the drawing of the layered dialog content
		/// to the layered form examplar.  This method draws to the 32-bit
		/// bitmap that is assigned to the form DrawingSurface.  The bitmap
		/// is combined with the layered form via the inherited PaintLayer
		/// event of LayeredForm.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaintLayer(PaintLayerEventArgs e)
		{
			PaintUI(e.Graphics);
			base.OnPaintLayer(e);
		}

        protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

        protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
		}
        #endregion // methods
        #region Implementation

		/// <summary>
		/// Sets the resizing region.
		/// </summary>
		private void HandleMouseUp()
        {
            resizeRegion = ResizeRegion.None;
            this.Cursor = Cursors.Default;
        }


		/// <summary>
		/// Sets the offset and resizing region.
		/// </summary>
		/// <param name="e">The event arguments for the applicable event.</param>
		private void HandleMouseDown(MouseEventArgs e)
        {
            offset = new Point(e.X, e.Y);
            if (this.IsInResizeArea())
            {
                resizeRegion = this.GetResizeRegion();
            }
            mouseDownRect = this.ClientRectangle;
            mouseDownPoint = Cursor.Position;
        }


		/// <summary>
		/// This method records the current mouse position while the button is
		/// held down and repaints the selection.
		/// </summary>
		/// <param name="e">The event arguments for the applicable event.</param>
		private void HandleMouseMove(MouseEventArgs e)
		{
			// Moves with no button held are ignored, so movePt keeps the last dragged position.
			if (fMouseIsDown == true)
			{
				movePt = e.Location;

				PaintLayeredWindow();
			}

		}


		/// <summary>
		/// Gets the resizing region from the mouse pointer position.
		/// </summary>
		/// <returns></returns>
		private ResizeRegion GetResizeRegion()
        {
            Point mouseLocation = this.PointToClient(Cursor.Position);
            // The corner is tested first because it also satisfies the E and S tests.
            if (mouseLocation.X >= this.Width - ResizeBorderWidth
                & mouseLocation.Y >= this.Height - ResizeBorderWidth)
            {
                return ResizeRegion.SE;
            }
            else if (mouseLocation.X >= this.Width - ResizeBorderWidth)
            {
                return ResizeRegion.E;
            }
            else if (mouseLocation.Y >= this.Height - ResizeBorderWidth)
            {
                return ResizeRegion.S;
            }
            else
            {
                return ResizeRegion.None;
            }
        }


		/// <summary>
		/// Resizes the form;
		/// </summary>
		private void HandleResize()
        {
            int xDelta = Cursor.Position.X - mouseDownPoint.X;
            int yDelta = Cursor.Position.Y - mouseDownPoint.Y;

            this.FreezePainting = true;

            switch (resizeRegion)
            {
                case ResizeRegion.E:
                    // Sizes come from the rectangle and cursor captured at mouse down, so repeated
                    // moves set an absolute size instead of adding up deltas.
                    this.Width = mouseDownRect.Width + xDelta;
                    break;

                case ResizeRegion.SE:
                    this.Width = mouseDownRect.Width + xDelta;
                    this.Height = mouseDownRect.Height + yDelta;
                    break;

                case ResizeRegion.S:
                    this.Height = mouseDownRect.Height + yDelta;
                    break;
            }


            this.FreezePainting = false;
        }


		/// <summary>
		/// Moves the form based on the size of the interval.
		/// </summary>
		/// <param name="interval">The amount to move with the direction arrow keys.</param>
		/// <param name="keys">The direction arrow keys.</param>
		private void AdjustPosition(int interval, Keys keys)
        {
            switch (keys)
            {
                case Keys.Left:
                    this.Left -= interval;
                    break;

                case Keys.Up:
                    this.Top -= interval;
                    break;

                case Keys.Right:
                    this.Left += interval;
                    break;

                case Keys.Down:
                    this.Top += interval;
                    break;
            }
        }


		/// <summary>
		/// Resizes the form in increments of the interval.
		/// </summary>
		/// <param name="interval">The size of the interval to use for resizing the form.</param>
		/// <param name="keys">The direction arrow keys.</param>
		private void AdjustSize(int interval, Keys keys)
        {
            switch (keys)
            {
                case Keys.Left:
                    this.Width -= interval;
                    break;

                case Keys.Up:
                    this.Height -= interval;
                    break;

                case Keys.Right:
                    this.Width += interval;
                    break;

                case Keys.Down:
                    this.Height += interval;
                    break;
            }
        }


		/// <summary>
		/// Resizes the form keeping the center thumb in the same location.
		/// </summary>
		/// <param name="interval">The size of the interval to use for
		/// resizing the form.</param>
		private void CenterSize(int interval)
        {
            // Only steps of up to 10 pixels either way are accepted.
            if (interval < -10 || interval > 10)
            {
                throw new ArgumentOutOfRangeException("interval", interval, "CenterSizeOutOfRange");
            }

            // The form shrinks by twice the interval while moving by the interval, which keeps the
            // center fixed. For example, width 180 at left 100 with interval 10 becomes width 160
            // at left 110. A negative interval grows the form and always passes this check.
            if (VisibleWidth > interval & VisibleHeight > interval)
            {
                int adjustedInterval = interval * 2;
                this.Width -= adjustedInterval;
                this.Left += interval;
                this.Height -= adjustedInterval;
                this.Top += interval;
            }
        }


		/// <summary>
		/// Cycles to the next predefined color scheme.
		/// </summary>
		private void CycleColors()
        {
            // Wraps back to the first table. With the single table added in the constructor, the
            // index always stays 0.
            if (colorIndex >= colorTables.Count - 1)
            {
                colorIndex = 0;
            }
            else
            {
                colorIndex += 1;
            }

            SetColors();
        }

		/// <summary>
		/// Sets the new colors on the dialog.
		/// </summary>
		private void SetColors()
        {
            currentColorTable = (BaseSelectorColorTable)colorTables[colorIndex];
            this.LayerOpacity = SV_CurrentOpacity;            

            // This writes to the shared color table object itself, not a copy kept by this form.
            currentColorTable.MainAlphaChannel = 255;

            areaBrush.Color = currentColorTable.FormColor;
            areaSelectBrush.Color = Color.LightYellow;
            formTextBrush.Color = currentColorTable.FormTextColor;

			// The text brushes take their colors from the two arrow pens so the label matches the
			// line and its shadow.
			tabTextBrush.Color = arrowPen1.Color;
			tabTextBrush2.Color = arrowPen2.Color;
			outlinePen.Color = currentColorTable.LineColor;

            PaintLayeredWindow();
        }
		#region Utility Methods

		/// <summary>
		/// Determines if the mouse is in a resize area.
		/// </summary>
		/// <returns>Returns true if the mouse is in a resize area; otherwise; false.</returns>
		private bool IsInResizeArea()
        {
            Point formLocation = this.PointToClient(Cursor.Position);  // translate to form coords

            Rectangle formRectangle = this.ClientRectangle; // this form's client rect
            // With a margin of 0 this inflate has no effect. The resize band is the 15 px strip
            // just inside the client edges.
            formRectangle.Inflate(TransparentMargin, TransparentMargin); // inflate to form boundary

            Rectangle innerRectangle = formRectangle; // make a copy of the formRectangle
            innerRectangle.Inflate(-ResizeBorderWidth, -ResizeBorderWidth); // deflate big rect for inner rectangle

            return (formRectangle.Contains(formLocation) && !innerRectangle.Contains(formLocation));
        }


		/// <summary>
		/// Sets the appropriate resize cursor based on the resize region.
		/// </summary>
		/// <param name="region">The region to check for the resize cursor.</param>
		private void SetResizeCursor(ResizeRegion region)
        {
            switch (region)
            {
                case ResizeRegion.E:
                    this.Cursor = Cursors.SizeWE;
                    break;

                case ResizeRegion.SE:
                    this.Cursor = Cursors.SizeNWSE;
                    break;

                case ResizeRegion.S:
                    this.Cursor = Cursors.SizeNS;
                    break;

                default:
                    this.Cursor = Cursors.Default;
                    break;
            }
        }

		/// <summary>
		/// Determines if the mouse is in the specified rectangle.
		/// </summary>
		/// <param name="rectangle">The rectangle to check.</param>
		/// <returns>Returns true if the mouse is in the rectangle specified by the rectangle parameter; otherwise; false.</returns>
		private bool IsMouseInRectangle(Rectangle rectangle)
        {
            Point formLocation = this.PointToClient(Cursor.Position);  // translate to form coords
            return rectangle.Contains(formLocation);
        }


		/// <summary>
		/// Calculates the new location of the form while it is being dragged.
		/// </summary>
		/// <returns>Returns the new location of the form.</returns>
		private Point CalculateNewFormLocation()
        {
            // offset is the grab point inside the form recorded at mouse down, so the form moves
            // without jumping under the cursor.
            return new Point(Cursor.Position.X - offset.X, Cursor.Position.Y - offset.Y);
        }


		/// <summary>
		/// If the mouse pointer is over the Dialog's closing region, then shrink
		/// the closing region and repaint.
		/// </summary>
		private void CheckForDialogClosing()
        {
            // Resize the dialog closing rectangle, then repaint.
			if (IsMouseInRectangle(dialogCloseRectangle))
			{
			    // Shrinking by the full size leaves a negative width and height, so the rectangle
			    // can no longer contain the cursor. For example, width 20 becomes -20.
			    dialogCloseRectangle.Inflate(-dialogCloseRectangle.Size.Width, -dialogCloseRectangle.Size.Height);
			    PaintLayeredWindow();
			}
        }

		/// <summary>
		/// Sets up the form and resource manager.
		/// </summary>
		private void SetUpForm()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectorForm));
  
			this.Text = "MBI_SELECTOR";

			this.Location = parentCtl.PointToScreen(Point.Empty);
			this.Size = parentCtl.Size;
			this.Show();
        }

		/// <summary>
		/// Paints the dialog.
		/// </summary>
		/// <param name="graphics">The graphics to be drawn on.</param>
		private void PaintUI(Graphics graphics)
		{
			graphics.SmoothingMode = SmoothingMode.AntiAlias;

			// Paint the crop form content
			if (currentColorTable != null)
			{
				if (formType == LayeredFormTypeEnum.AREA)
				{
					// The selection is only drawn while the button is held, so painting after
					// release leaves the overlay empty.
					if (this.fMouseIsDown == true)
					{
						paintSelectionArea(graphics);
					}
				}

				if (formType == LayeredFormTypeEnum.LENGTH)
				{
					if (this.fMouseIsDown == true)
					{
						paintLengthArrow(graphics);
					}
				}
			}
		}



		/// <summary>
		/// Paints the length arrow between the mouse down point and the current
		/// mouse position, together with the measured length.
		/// </summary>
		/// <param name="graphics">The graphics to paint to.</param>
		private void paintLengthArrow(Graphics graphics)
		{
			// Clamping changes the field itself, so the end point later reported on mouse up stays
			// inside the visible area. The limits are one less than the form size.
			if (movePt.X < 0)
			{
				movePt.X = 0;
			}
			if (movePt.Y < 0)
			{
				movePt.Y = 0;
			}
			if (movePt.X > visibleFormArea.Width)
			{
				movePt.X = visibleFormArea.Width;
			}
			if (movePt.Y > visibleFormArea.Height)
			{
				movePt.Y = visibleFormArea.Height;
			}

			// The second pass is offset by one pixel in a darker pen, giving the line a shadow.
			// The text below uses the same trick.
			this.drawArrowLine(graphics, this.arrowPen1, 0, 0);
			this.drawArrowLine(graphics, this.arrowPen2, 1, 1);

			// Euclidean length truncated to whole pixels. For example, from (10, 10) to (40, 50)
			// the deltas are 30 and 40, giving 50.
			this.selectedLength = (int)Math.Sqrt(Math.Abs(this.ptDown.X - this.movePt.X) * Math.Abs(this.ptDown.X - this.movePt.X) + Math.Abs(this.ptDown.Y - this.movePt.Y) * Math.Abs(this.ptDown.Y - this.movePt.Y));

			// Paint the width string
			this.PaintWidthString(graphics, this.selectedLength);
		}

		private void drawArrowLine(Graphics graphics, Pen pen, int xOffset, int yOffset)
		{
			// Any exception while computing or drawing the arrow is swallowed, so the measurement
			// text is still drawn afterwards.
			try
			{
				Point startAdjustedPoint = new Point(this.movePt.X + xOffset, this.movePt.Y + yOffset);
				Point arrowEnd = new Point(this.ptDown.X + xOffset, this.ptDown.Y + yOffset);


				double deltaX = startAdjustedPoint.X - arrowEnd.X;
				double deltaY = startAdjustedPoint.Y - arrowEnd.Y;

				// Atan only returns angles between -pi/2 and pi/2, so the quadrant is lost and the
				// tick loop restores it by negating the step. deltaX is a double, so a vertical
				// line divides by zero to give plus or minus infinity and an angle of plus or
				// minus pi/2 rather than throwing. When both deltas are zero the result is NaN.
				double alpha = Math.Atan(deltaY / deltaX);
				// (a1, -a2) is perpendicular to the line direction (cos alpha, sin alpha), so each
				// end gets a cross bar reaching aEdge pixels to either side instead of a pointed
				// head. The b1/b2 pair does the same for the ticks with bEdge.
				double a1 = aEdge * Math.Sin(alpha);
				double a2 = aEdge * Math.Cos(alpha);

				double b1 = bEdge * Math.Sin(alpha);
				double b2 = bEdge * Math.Cos(alpha);

				Point p1 = new Point((int)(ptDown.X + a1), (int)(arrowEnd.Y - a2));
				Point p2 = new Point((int)(ptDown.X - a1), (int)(arrowEnd.Y + a2));

				graphics.DrawLine(pen, p1, arrowEnd);
				graphics.DrawLine(pen, p2, arrowEnd);

				Point p3 = new Point((int)(startAdjustedPoint.X + a1), (int)(startAdjustedPoint.Y - a2));
				Point p4 = new Point((int)(startAdjustedPoint.X - a1), (int)(startAdjustedPoint.Y + a2));

				graphics.DrawLine(pen, p3, startAdjustedPoint);
				graphics.DrawLine(pen, p4, startAdjustedPoint);



				int xLength = Math.Abs(startAdjustedPoint.X - arrowEnd.X);
				int yLength = Math.Abs(startAdjustedPoint.Y - arrowEnd.Y);
				double length = Math.Sqrt(xLength * xLength + yLength * yLength);

				// Spacing for numLines equal segments; the loop draws only the numLines - 1
				// interior ticks. For example, a 140 px line with numLines 14 gets 13 ticks, 10 px
				// apart.
				double numberLines = (double)length / (double)numLines;
				for (int i = 1; i < numLines; i++)
				{
					double l = ((double)i) * numberLines;
					// Because alpha never points left (cos alpha is never negative), a line
					// running leftwards needs its step negated to walk from arrowEnd toward
					// startAdjustedPoint.
					if (startAdjustedPoint.X < arrowEnd.X)
					{
						l = -l;
					}

					int xPos = (int)((double)arrowEnd.X + (double)l * Math.Cos(alpha));
					int yPos = (int)((double)arrowEnd.Y + (double)l * Math.Sin(alpha));

					Point L1 = new Point(xPos, yPos);
					Point L2 = new Point((int)(xPos + b1), (int)(yPos - b2));
					Point L3 = new Point((int)(xPos - b1), (int)(yPos + b2));

					graphics.DrawLine(pen, L2, L1);
					graphics.DrawLine(pen, L3, L1);
				}

				graphics.DrawLine(pen, arrowEnd, startAdjustedPoint);
			}
			catch
			{

			}


		}

		private void paintSelectionArea(Graphics graphics)
		{
			// Check bounds
			if (movePt.X < 0)
			{
				movePt.X = 0;
			}
			if (movePt.Y < 0)
			{
				movePt.Y = 0;
			}
			if (movePt.X > visibleFormArea.Width)
			{
				movePt.X = visibleFormArea.Width;
			}
			if (movePt.Y > visibleFormArea.Height)
			{
				movePt.Y = visibleFormArea.Height;
			}

			int x = this.ptDown.X;
			int y = this.ptDown.Y;

			int width = Math.Abs(movePt.X - this.ptDown.X);
			int height = Math.Abs(movePt.Y - this.ptDown.Y);

			// The rectangle starts at whichever corner is top-left, so dragging up or left still
			// gives a non-negative size. For example, a press at (50, 50) dragged to (20, 30)
			// gives (20, 30, 30, 20).
			if (this.ptDown.X > movePt.X)
			{
				x = movePt.X;
			}
			if (this.ptDown.Y > movePt.Y)
			{
				y = movePt.Y;
			}
			// Define output region
			this.selectionArea = new Rectangle(x, y, width, height);

			graphics.FillRectangle(areaSelectBrush, this.selectionArea);
			graphics.DrawRectangle(this.outlinePen, this.selectionArea);
		}
		/// <summary>
		/// Paints the main form area.
		/// </summary>
		/// <param name="graphics">The graphics to be drawn on.</param>
		/// <param name="cropArea">The form's client rectangle.</param>
		private void PaintMainFormArea(Graphics graphics, Rectangle cropArea)
		{
			// The crop guide line on the viewing region, highlight if needed
			if (this.highlight)
			{
				this.outlinePen.Color = currentColorTable.LineHighlightColor;
			}
			else
			{
				this.outlinePen.Color = currentColorTable.LineColor;
			}

			if (formType == LayeredFormTypeEnum.AREA)
			{
				graphics.FillRectangle(areaBrush, cropArea);
				graphics.DrawRectangle(outlinePen, cropArea);
			}

			if (formType == LayeredFormTypeEnum.LENGTH)
			{
				graphics.DrawLine(outlinePen, new Point(this.mouseOrigin.X, this.mouseOrigin.Y), new Point(this.currentMousePosition.X, this.currentMousePosition.Y));
			}
		}

		/// <summary>
		/// Paints the width string and displays it above the crop region.
		/// </summary>
		/// <param name="graphics">The graphics to be drawn on.</param>
		/// <param name="paintWidth">The measured length in pixels.</param>
		private void PaintWidthString(Graphics graphics, int paintWidth)
		{
			string displayString = "";
			int pixels = paintWidth;
			if( ( scalingFacor > 0 ) && ( !string.IsNullOrEmpty( unitString ) ) )
			{ 
				// Converts pixels to units and removes the view zoom. For example, 50 px with
				// scaling 0.02 and zoom 2 gives 0.5. A zoom of 0 yields infinity, or NaN at 0 px.
				// Math.Round accepts only 0 to 15 decimal places.
				double valX = pixels * scalingFacor / zoomFactor;
				this.currentValue = Math.Round(valX, this.numberOfDecimalPlaces);
				displayString = this.currentValue + this.unitString;
			}
			else
			{
				// Draw the crop width along the title above the crop area.
				displayString = pixels + " px";
				// In pixel mode the reported value is 0, not the pixel count.
				this.currentValue = 0;
			}

			// Draw the crop width along the title above the crop area.
			graphics.DrawString(displayString, feedbackFont, tabTextBrush, 2, 5);
			graphics.DrawString(displayString, feedbackFont, tabTextBrush2, 3, 6);
		}


		/// <summary>
		/// This method allows the user to use the keyboard to resize and move the form.
		/// </summary>
		/// <param name="e">The event arguments for the applicable event.</param>
		private void HandleKeyDown(KeyEventArgs e)
		{
			int interval;
			// Ctrl switches to 10 pixel steps. Alt resizes instead of moving.
			if (e.Control)
			{
				interval = AlternateSizingInterval;
			}
			else
			{
				interval = DefaultSizingInterval;
			}

			if (e.Alt)
			{
				AdjustSize(interval, e.KeyCode);
			}
			else
			{
				AdjustPosition(interval, e.KeyCode);
			}
		}


		/// <summary>
		/// Handles the mouse up event of the notify icon; it does nothing.
		/// </summary>
		/// <param name="sender">The sender applicable to this event.</param>
		/// <param name="e">The event arguments for the applicable event.</param>
		private void HandleNotifyIconMouseUp(object sender, MouseEventArgs e)
		{
		}

		#endregion // utility methods

		#endregion // implementation

		#region IDisposable Members

		/// <summary>
		/// This disposes the object up to the proper level in the class hierarchy.
		/// </summary>
		/// <param name="disposing">A flag determining if Dispose has already been
		/// called.</param>
		protected override void Dispose(bool disposing)
		{
			// This is set before any cleanup, so VisibleClientRectangle and OnClosing throw from
			// this point on.
			this.isDisposed = true;
			if (disposing)
			{
				// Clean up object resources
				if (this.feedbackFont != null)
				{
					feedbackFont.Dispose();
				}
				if (areaBrush != null)
				{
					areaBrush.Dispose();
				}
                if (areaSelectBrush != null)
                {
                    areaSelectBrush.Dispose();
                }
                if (formTextBrush != null)
				{
					formTextBrush.Dispose();
				}
                if (arrowPen1 != null)
                {
                    arrowPen1.Dispose();
                }
                if (arrowPen2 != null)
                {
                    arrowPen2.Dispose();
                }
                if (outlinePen != null)
                {
                    outlinePen.Dispose();
                }
			}

			base.Dispose(disposing);
		}

		#endregion
	}
    #region SelectorEventArgs Class

    /// <summary>
    /// EventArgs class for when a selection is finished.
    /// </summary>
    [ComVisible(true)]

    public class SelectorEventArgs : EventArgs
    {
        /// <summary>
        /// The arguments are fixed at construction and only exposed through getters.
        /// </summary>
        private readonly Point startPoint;
        private readonly Point endPoint;
        private readonly double currentValue;

        /// <summary>
        /// Creates new instance of the SelectorArgs class.
        /// </summary>
        /// <param name="startPoint">The start point of the selected area.</param>
        /// <param name="endPoint">The end point of the selected area.</param>
        /// <param name="currentValue">The measured value of the selection.</param>
        public SelectorEventArgs(Point startPoint, Point endPoint, double currentValue)
        {
            this.startPoint = startPoint;
            this.endPoint = endPoint;
            this.currentValue = currentValue;
        }


        /// <summary>
        /// The start point for the selection.
        /// </summary>
        public Point StartPoint
        {
            get
            {
                return this.startPoint;
            }
        }

        /// <summary>
        /// The end point for the selection.
        /// </summary>
        public Point EndPoint
        {
            get
            {
                return this.endPoint;
            }
        }
        /// <summary>
        /// The measured value of the selection.
        /// </summary>
        public double CurrentValue
        {
            get
            {
                return this.currentValue;
            }
        }
    }
    #endregion // SelectorEventArgs
}
