/*
 * Provides a borderless, fading-in dialog that edits how up to three series look on an
 * Infragistics UltraChart: custom or automatic y-range, linear or log scale, and each line's
 * width, colour, point icon and point size, plus a time-range button row. Setting LineChart reads
 * the chart's current state into the controls (getSettingsFromChart), and setting Settings copies
 * a ChartSettings object into them (updateCtl). Once ReadyForChanges is true, each control's
 * change handler calls the instance ApplySettings, which writes the controls onto the chart,
 * copies them into the shared settings object via getSettings, and raises ChartSettingsChanged.
 * The range buttons only set settings.Range and raise ChartSettingsChanged and RangeChanged. The
 * static ApplySettings replays a stored ChartSettings onto any chart without needing a form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NorvaVio;

namespace NWApp
{
	internal class ChartSettingsForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Single settings object shared with listeners: getSettings overwrites its fields in
        /// place, events pass this same reference, and the Settings setter replaces it outright
        /// instead of copying into it.
        /// </summary>
        private ChartSettings settings = new ChartSettings();
		/// <summary>
		/// Chart being edited, set only through LineChart; while it is null the instance
		/// ApplySettings returns at once, so control changes affect nothing but the controls.
		/// </summary>
		private Infragistics.Win.UltraWinChart.UltraChart L = null;
		/// <summary>
		/// Gate checked by every control-change handler; it stays false by default so that filling
		/// controls programmatically in updateCtl or getSettingsFromChart does not push half-loaded
		/// values back onto the chart.
		/// </summary>
		private bool readyForChanges;
		/// <summary>
		/// Tab captions received through Titles; maxLines is its length and decides how many of the
		/// three line tabs stay visible.
		/// </summary>
		private string[] titles;
		private int maxLines;
		/// <summary>
		/// Passed to ApplySettings only by the linear/log radio handler; every other handler passes
		/// true, so only that toggle can reconfigure the logarithmic axis range.
		/// </summary>
		private bool restrictLogScale;
		/// <summary>
		/// Bounds used for the y-axis when the log scale is applied without restriction; callers
		/// can replace them through MaxChartValue and MinChartValue.
		/// </summary>
		private double maxChartValue = 10000;
		private double minChartValue = 1;
		private bool disableScaleChange;

		public event RangeChangedEventHandler RangeChanged;
		public event ChartSettingsChangedEventHandler ChartSettingsChanged;

		/// <summary>
		/// Order must match the pointTypeCtl item lists ("None", "Circle", ... "Upside down
		/// triangle") because a combo's SelectedIndex is used directly as an index into this array
		/// and back; reordering one without the other shows or applies the wrong icon.
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.SymbolIcon[] symbolIconItems = {
			Infragistics.UltraChart.Shared.Styles.SymbolIcon.None,
			Infragistics.UltraChart.Shared.Styles.SymbolIcon.Circle,
			Infragistics.UltraChart.Shared.Styles.SymbolIcon.Diamond,
			Infragistics.UltraChart.Shared.Styles.SymbolIcon.Plus,
			Infragistics.UltraChart.Shared.Styles.SymbolIcon.X,
			Infragistics.UltraChart.Shared.Styles.SymbolIcon.Square,
			Infragistics.UltraChart.Shared.Styles.SymbolIcon.Triangle,
			Infragistics.UltraChart.Shared.Styles.SymbolIcon.UpsideDownTriangle
		};
		
		/// <summary>
		/// Same index contract as symbolIconItems, but against the four pointSizeCtl entries
		/// "Auto", "Large", "Medium", "Small".
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.SymbolIconSize[] symbolIconSizeItems = {
			Infragistics.UltraChart.Shared.Styles.SymbolIconSize.Auto,
			Infragistics.UltraChart.Shared.Styles.SymbolIconSize.Large,
			Infragistics.UltraChart.Shared.Styles.SymbolIconSize.Medium,
			Infragistics.UltraChart.Shared.Styles.SymbolIconSize.Small
		};

		/// <summary>
		/// Drag state shared by the lblDrag mouse handlers: formDragging is true only between
		/// MouseDown and MouseUp, and pointClicked is where the press landed in label coordinates.
		/// </summary>
		private bool formDragging;
		private System.Drawing.Point pointClicked;
		/// <summary>
		/// Corner radius for the window region built on Load and in sizeUpdate.
		/// </summary>
		private float radius = 7f;
		private System.Drawing.Color borderColor = Color.Black;
		private System.Drawing.Color gradientColor = Color.DarkGray;
		private System.Drawing.Color gradientColorBack = Color.FromArgb(16, 16, 16);
		private int _gradColorDiff = 64;
		private int _borderWidth = 1;
		private float _angle = 135f;
		private float roundRadius = 7f;
		/// <summary>
		/// Inset in pixels applied to the region rectangle; with a 292x257 form the region
		/// rectangle is (2, 2, 289, 254).
		/// </summary>
		private int extent = 2;
		/// <summary>
		/// Text painted by OnPaint; the constructor taking a title fills it, otherwise it stays
		/// empty until FormTitle is set.
		/// </summary>
		private string formTitle="";

		/// <summary>
		/// Static reference updated on every Load, so it points at the most recently loaded
		/// instance.
		/// </summary>
		private static ChartSettingsForm thisInstance;

		/// <summary>
		/// Set on the first Activated event so the fade-in timer starts only once, not on every
		/// refocus.
		/// </summary>
		private bool acivationDone = false;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Label lblDrag;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.BindingSource tagsBindingSource;
		private NWApp.DataDef.AccountDefs2 accountDefs2;
		private Infragistics.Win.Misc.UltraButton closeBtn;
		public Infragistics.Win.Misc.UltraButton chrt_5yBtn;
		public Infragistics.Win.Misc.UltraButton chrt_maxBtn;
		public Infragistics.Win.Misc.UltraButton chrt_YTDBtn;
		public Infragistics.Win.Misc.UltraButton chrt_1yBtn;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker colorPicker1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel12;
		private System.Windows.Forms.ComboBox pointTypeCtl;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private System.Windows.Forms.NumericUpDown lineWidthCtl;
		private System.Windows.Forms.ComboBox pointSizeCtl;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker colorPicker2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel13;
		private System.Windows.Forms.ComboBox pointTypeCtl2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private System.Windows.Forms.NumericUpDown lineWidthCtl2;
		private System.Windows.Forms.ComboBox pointSizeCtl2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker colorPicker3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel14;
		private System.Windows.Forms.ComboBox pointTypeCtl3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private System.Windows.Forms.NumericUpDown lineWidthCtl3;
		private System.Windows.Forms.ComboBox pointSizeCtl3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		public Infragistics.Win.Misc.UltraButton chrt_6mBtn;
		private System.Windows.Forms.RadioButton logarithmicBtn;
		private System.Windows.Forms.RadioButton linearBtn;
		private Infragistics.Win.Misc.UltraLabel vertScaleLbl;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private System.Windows.Forms.Timer timer;
		private Infragistics.Win.Misc.UltraButton zeroBasedYCtl;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor fromCtl;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor toCtl;
		private Infragistics.Win.Misc.UltraLabel toLabel;

		/// <summary>
		/// Starts at 10% opacity before the controls are built so the form appears faint and is
		/// brought to full opacity by the timer once activated. The five range buttons get the same
		/// normal, pressed and hover backgrounds.
		/// </summary>
		public ChartSettingsForm()
		{
			roundRadius = radius;

			this.Opacity = 0.1d;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			L = null;

			chrt_6mBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			chrt_6mBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			chrt_6mBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.segmentHover;

			chrt_YTDBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			chrt_YTDBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			chrt_YTDBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.segmentHover;

			chrt_1yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			chrt_1yBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			chrt_1yBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.segmentHover;

			chrt_5yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			chrt_5yBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			chrt_5yBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.segmentHover;

			chrt_maxBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			chrt_maxBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			chrt_maxBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.segmentHover;

			this.closeBtn.PressedAppearance.Image = NWApp.Properties.Resources.ClosePressed;
			this.closeBtn.HotTrackAppearance.Image = NWApp.Properties.Resources.CloseHot;
			this.closeBtn.Appearance.Image = NWApp.Properties.Resources.Close;

			// Overrides the normal background just set, so the max button looks selected until
			// ChartRange or a range click changes the highlight.
			this.chrt_maxBtn.Appearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
		}
		/// <summary>
		/// Same set-up as the parameterless constructor except that the title is stored first; any
		/// change to one constructor's button images needs repeating in the other.
		/// </summary>
		public ChartSettingsForm(string formTitle)
		{
			this.formTitle = formTitle;
			roundRadius = radius;

			this.Opacity = 0.1d;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			L = null;

			chrt_6mBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			chrt_6mBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			chrt_6mBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.segmentHover;

			chrt_YTDBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			chrt_YTDBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			chrt_YTDBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.segmentHover;

			chrt_1yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			chrt_1yBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			chrt_1yBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.segmentHover;

			chrt_5yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			chrt_5yBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			chrt_5yBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.segmentHover;

			chrt_maxBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			chrt_maxBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			chrt_maxBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.segmentHover;

			this.closeBtn.PressedAppearance.Image = NWApp.Properties.Resources.ClosePressed;
			this.closeBtn.HotTrackAppearance.Image = NWApp.Properties.Resources.CloseHot;
			this.closeBtn.Appearance.Image = NWApp.Properties.Resources.Close;

			this.chrt_maxBtn.Appearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
		}

		/// <summary>
		/// Draws the title twice with lblDrag's font at x = 216: first in black one pixel right and
		/// down, then in WhiteSmoke on top, which gives the text a drop shadow. Anti-aliasing is
		/// set before the base paint so both passes use it.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			base.OnPaint(e);

			NorvaVio.ExtendedGraphics g = new NorvaVio.ExtendedGraphics(e.Graphics);

			System.Drawing.RectangleF S = RectangleF.Empty;

			int offset = 216;
			
			SolidBrush b = new SolidBrush(Color.Black);
			SolidBrush w = new SolidBrush(Color.WhiteSmoke);
			// Drop shadows...
			e.Graphics.DrawString(this.formTitle, this.lblDrag.Font, b, offset + 1, 3);
			e.Graphics.DrawString(this.formTitle, this.lblDrag.Font, w, offset, 2);
		}
		/// <summary>
		/// Setting the title does not repaint; the new text shows at the next paint.
		/// </summary>
		public string FormTitle
		{
			get
			{
				return formTitle;
			}
			set
			{
				formTitle = value;
			}
		}
		/// <summary>
		/// Clips the window to a rounded rectangle computed from the size at load time. Example: a
		/// 292x257 form gives the rectangle (2, 2, 289, 254) with radius 7, which is below half the
		/// shorter side (127), so corners are rounded rather than capsule-shaped. A later resize
		/// keeps this shape unless sizeUpdate is called.
		/// </summary>
		private void IrregularlyShapedForms_Load(object sender, System.EventArgs e)
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			System.Drawing.RectangleF myrect = new RectangleF(extent, extent, this.Width - (extent+1), this.Height - (extent+1));
			GraphicsPath path = GetRoundedRect(myrect, this.radius);
			this.Region = new Region(path);

			thisInstance = this;
		}

		/// <summary>
		/// lblDrag is hidden by the designer and shown on activation; the timer is started only on
		/// the first activation because acivationDone stays true afterwards.
		/// </summary>
		private void ChartSettingsForm_Activated(object sender, System.EventArgs e)
		{
			if ( lblDrag.Visible == false )
				lblDrag.Visible = true;

			if ( acivationDone != true )
			{
				acivationDone = true;
				this.timer.Start();
			}

		}

		/// <summary>
		/// Builds a closed path of four quarter-circle corners of the given radius. A radius of
		/// zero or less gives the plain rectangle, and a radius of at least half the shorter side
		/// gives a capsule instead, because arcs of that size would overlap.
		/// </summary>
		private GraphicsPath GetRoundedRect(RectangleF baseRect, float radius)
		{

			GraphicsPath path;
			// if corner radius is less than or equal to zero, 
			// return the original rectangle 
			if (radius <= 0.0F)
			{
				path = new GraphicsPath();
				path.AddRectangle(baseRect);
				path.CloseFigure();
				return path;
			}

			// if the corner radius is greater than or equal to 
			// half the width, or height (whichever is shorter) 
			// then return a capsule instead of a lozenge 
			if (radius >= (Math.Min(baseRect.Width, baseRect.Height)) / 2.0)
				return GetCapsule(baseRect);

			// create the arc for the rectangle sides and declare 
			// a graphics path object for the drawing 
			float diameter = radius * 2.0F;
			// The arc box is a diameter-by-diameter square that starts at the top-left corner and
			// is moved to each corner in turn; angles run clockwise from the positive x axis, so
			// 180 with a 90 sweep is the top-left quarter.
			SizeF sizeF = new SizeF(diameter, diameter);
			RectangleF arc = new RectangleF(baseRect.Location, sizeF);
			path = new GraphicsPath();

			// top left arc 
			path.AddArc(arc, 180, 90);

			// top right arc 
			arc.X = baseRect.Right - diameter;
			path.AddArc(arc, 270, 90);

			// bottom right arc 
			arc.Y = baseRect.Bottom - diameter;
			path.AddArc(arc, 0, 90);

			// bottom left arc
			arc.X = baseRect.Left;
			path.AddArc(arc, 90, 90);

			// The path joins consecutive arcs with straight lines, which form the top, right and
			// bottom edges; closing the figure adds the left edge from the last arc back to the
			// first.
			path.CloseFigure();
			return path;
		}

		/// <summary>
		/// Returns a shape with half-circle ends whose diameter is the shorter side: a wide
		/// rectangle gets arcs on its left and right, a tall one on its top and bottom, and a
		/// square becomes a circle. Example: 100x40 gives 40x40 arc boxes at x = 0 and x = 60.
		/// </summary>
		private GraphicsPath GetCapsule(RectangleF baseRect)
		{
			float dim;
			GraphicsPath path = new GraphicsPath();
			RectangleF arc;

			try
			{
				if (baseRect.Width > baseRect.Height)
				{
					// return horizontal capsule 
					dim = baseRect.Height;
					SizeF sizeF = new SizeF(dim, dim);
					arc = new RectangleF(baseRect.Location, sizeF);
					// Left half-circle from 90 to 270 degrees, then the right one from 270 round
					// to 90, so the two arcs plus their joining lines trace the outline in one
					// direction.
					path.AddArc(arc, 90, 180);
					arc.X = baseRect.Right - dim;
					path.AddArc(arc, 270, 180);
				}
				else if (baseRect.Width < baseRect.Height)
				{
					// return vertical capsule 
					dim = baseRect.Width;
					SizeF sizeF = new SizeF(dim, dim);
					arc = new RectangleF(baseRect.Location, sizeF);
					path.AddArc(arc, 180, 180);
					arc.Y = baseRect.Bottom - dim;
					path.AddArc(arc, 0, 180);
				}
				else
				{
					// return circle 
					path.AddEllipse(baseRect);
				}
			}
			catch (Exception ex)
			{
				//this keeps it from crashing.  It is likely the result of
				//trying to draw an ellipse too small.
				ex = ex;
				// On any exception the path falls back to an ellipse filling the rectangle; the
				// finally block closes the figure on every route, so the caller always gets a
				// closed shape.
				path.AddEllipse(baseRect);
			}
			finally
			{
				path.CloseFigure();
			}
			return path;
		}

		/// <summary>
		/// The press point is recorded in lblDrag coordinates; the label sits at the form's origin
		/// (0, -1), so these are used as form coordinates when moving.
		/// </summary>
		private void lblDrag_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			formDragging = true;
			pointClicked = new Point(e.X, e.Y);
		}

		private void lblDrag_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (formDragging)
			{
				Point pointMoveTo;
				// Converts the cursor to screen coordinates and subtracts the press offset so the
				// grabbed point stays under the cursor. Example: form at (600, 300), press at (50,
				// 10), cursor moved to (60, 12) gives screen (660, 312) minus (50, 10), moving the
				// form to (610, 302).
				pointMoveTo = this.PointToScreen(new Point(e.X, e.Y));
				pointMoveTo.Offset(-pointClicked.X, -pointClicked.Y);
				this.Location = pointMoveTo;
			}
		}

		private void lblDrag_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			formDragging = false;
		}

		/// <summary>
		/// Rebuilds the rounded region from the current size in the same way as Load, then forces
		/// the bounds and a repaint, for use after the form has been resized.
		/// </summary>
		private void sizeUpdate()
		{
			System.Drawing.RectangleF myrect = new RectangleF(extent, extent, this.Width - (extent+1), this.Height - (extent+1));
			GraphicsPath path = GetRoundedRect(myrect, this.radius);
			this.Region = new Region(path);
			this.UpdateBounds();
			this.Update();
		}

		private void AccountEntryForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void AccountEntryForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// closeBtn is also the form's CancelButton with DialogResult.Cancel, so Escape closes the
		/// form as well.
		/// </summary>
		private void ultraButton1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Applies a stored ChartSettings to any chart without a form instance. The first three
		/// paint elements get the stored width and colour, and the first three line appearances get
		/// the stored icon and size; then the axis is set to linear or log. A null chart does
		/// nothing, and any exception is swallowed, leaving the chart changed only up to the
		/// failing step.
		/// </summary>
		public static void ApplySettings(Infragistics.Win.UltraWinChart.UltraChart L, ChartSettings settings, bool restrictLogScale, double maxChartValue, double minChartValue)
		{
			try
			{
				if ( L != null )
				{
					if ( settings.AutoRange == false )
					{
						L.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
					}
					else
					{
						L.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
					}
					// The range bounds are written even in automatic mode, so they are already on
					// the axis if it is switched to custom later.
					L.Axis.Y.RangeMin = settings.RangeFrom;
					L.Axis.Y.RangeMax = settings.RangeTo;
					int pe_index = 0;
					// Index 0 to 2 map to the three settings slots; the break after the third
					// leaves any further paint elements untouched. Stroke and fill get the same
					// colour so lines and their markers match.
					foreach ( Infragistics.UltraChart.Resources.Appearance.PaintElement pe in L.ColorModel.Skin.PEs )
					{
						if ( pe_index == 0 )
						{
							pe.StrokeWidth = settings.LineWidth[0];
							pe.Stroke = settings.LineColor[0];
							pe.Fill = settings.LineColor[0];
						}
						else
							if ( pe_index == 1 )
						{
							pe.StrokeWidth = settings.LineWidth[1];
							pe.Stroke = settings.LineColor[1];
							pe.Fill = settings.LineColor[1];
						}
						else
							if ( pe_index == 2 )
						{
							pe.StrokeWidth = settings.LineWidth[2];
							pe.Stroke = settings.LineColor[2];
							pe.Fill = settings.LineColor[2];
							break;
						}
						pe_index++;
					}
					int la_index = 0;
					// Same three-slot mapping for line appearances; the settings arrays need at
					// least as many entries as the chart has line appearances, up to three.
					foreach ( Infragistics.UltraChart.Resources.Appearance.LineAppearance la in L.SplineChart.LineAppearances )
					{
						if ( la_index == 0 )
						{
							Infragistics.UltraChart.Shared.Styles.SymbolIconSize ic_size = settings.SymbolSize[0];
							Infragistics.UltraChart.Shared.Styles.SymbolIcon ic = settings.SymbolIcon[0];
							la.IconAppearance.Icon = ic;
							la.IconAppearance.IconSize = ic_size;
						}
						else
							if ( la_index == 1 )
						{
							Infragistics.UltraChart.Shared.Styles.SymbolIconSize ic_size = settings.SymbolSize[1];
							Infragistics.UltraChart.Shared.Styles.SymbolIcon ic = settings.SymbolIcon[1];
							la.IconAppearance.Icon = ic;
							la.IconAppearance.IconSize = ic_size;
						}
						else
							if ( la_index == 2 )
						{
							Infragistics.UltraChart.Shared.Styles.SymbolIconSize ic_size = settings.SymbolSize[2];
							Infragistics.UltraChart.Shared.Styles.SymbolIcon ic = settings.SymbolIcon[2];
							la.IconAppearance.Icon = ic;
							la.IconAppearance.IconSize = ic_size;
							break;
						}
						la_index++;
					}
					// Linear: major grid lines only, smart tick marks, and the range type chosen
					// above is kept.
					if ( settings.IsLinear == true )
					{
						L.Axis.Y.LogBase = 10;
						L.Axis.Y.MinorGridLines.Visible = false;
						L.Axis.Y.MajorGridLines.Visible = true;
						L.Axis.Y.NumericAxisType = Infragistics.UltraChart.Shared.Styles.NumericAxisType.Linear;
						L.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
					}
					else
					{
						// Log: base 10 and LogZero 1 are always set, but only when
						// restrictLogScale is false does the axis become logarithmic, with one
						// tick per decade and a forced custom range. The range ends as
						// minChartValue to maxChartValue because the later RangeMin assignment
						// replaces the 1 written first.
						L.Axis.Y.LogBase = 10;
						L.Axis.Y.LogZero = 1;
						if(!restrictLogScale)
						{
							L.Axis.Y.MajorGridLines.Visible = false;
							L.Axis.Y.MinorGridLines.Visible = true;
							L.Axis.Y.MinorGridLines.Color = L.Axis.Y.MajorGridLines.Color;
							L.Axis.Y.NumericAxisType = Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic;
							L.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.DataInterval;
							L.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
							L.Axis.Y.TickmarkInterval = 1d;
							L.Axis.Y.RangeMin = 1;
							L.Axis.Y.RangeMax = maxChartValue;

							L.Axis.Y.RangeMin = minChartValue;
						}
					}
					// Redraws the chart with all the property changes made above.
					L.Update();
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Same chart update as the static overload, but the values come straight from the controls
		/// rather than from a ChartSettings; afterwards the controls are copied into settings and
		/// ChartSettingsChanged is raised. It returns before doing any of this while no chart is
		/// attached.
		/// </summary>
		public void ApplySettings(bool restrictLogScale)
		{
			if ( L == null )
				return;
			try
			{
				if ( L != null )
				{
					// The "to" label is visible exactly when the custom range editors are shown,
					// so its visibility serves as the custom-range flag here and in getSettings.
					if ( this.toLabel.Visible )
					{
						L.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
					}
					else
					{
						L.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
					}
					// Editor values are truncated to whole numbers, so 12.7 becomes 12.
					L.Axis.Y.RangeMin = (int)this.fromCtl.Value;
					L.Axis.Y.RangeMax = (int)this.toCtl.Value;
					int pe_index = 0;
					foreach ( Infragistics.UltraChart.Resources.Appearance.PaintElement pe in L.ColorModel.Skin.PEs )
					{
						if ( pe_index == 0 )
						{
							pe.StrokeWidth = (int)lineWidthCtl.Value;
							pe.Stroke = colorPicker1.Color;
							pe.Fill = colorPicker1.Color;
						}
						else
							if ( pe_index == 1 )
						{
							pe.StrokeWidth = (int)lineWidthCtl2.Value;
							pe.Stroke = colorPicker2.Color;
							pe.Fill = colorPicker2.Color;
						}
						else
							if ( pe_index == 2 )
						{
							pe.StrokeWidth = (int)lineWidthCtl3.Value;
							pe.Stroke = colorPicker3.Color;
							pe.Fill = colorPicker3.Color;
							break;
						}
						pe_index++;
					}
					int la_index = 0;
					foreach ( Infragistics.UltraChart.Resources.Appearance.LineAppearance la in L.SplineChart.LineAppearances )
					{
						if ( la_index == 0 )
						{
							// A combo with no selection has SelectedIndex -1, which makes this
							// lookup throw; the empty catch swallows it and the rest of this pass
							// is skipped, while getSettings afterwards resets such combos to their
							// first entry.
							Infragistics.UltraChart.Shared.Styles.SymbolIconSize ic_size = symbolIconSizeItems[this.pointSizeCtl.SelectedIndex];
							Infragistics.UltraChart.Shared.Styles.SymbolIcon ic = symbolIconItems[this.pointTypeCtl.SelectedIndex];
							la.IconAppearance.Icon = ic;
							la.IconAppearance.IconSize = ic_size;
						}
						else
							if ( la_index == 1 )
						{
							Infragistics.UltraChart.Shared.Styles.SymbolIconSize ic_size = symbolIconSizeItems[this.pointSizeCtl2.SelectedIndex];
							Infragistics.UltraChart.Shared.Styles.SymbolIcon ic = symbolIconItems[this.pointTypeCtl2.SelectedIndex];
							la.IconAppearance.Icon = ic;
							la.IconAppearance.IconSize = ic_size;
						}
						else
							if ( la_index == 2 )
						{
							Infragistics.UltraChart.Shared.Styles.SymbolIconSize ic_size = symbolIconSizeItems[this.pointSizeCtl3.SelectedIndex];
							Infragistics.UltraChart.Shared.Styles.SymbolIcon ic = symbolIconItems[this.pointTypeCtl3.SelectedIndex];
							la.IconAppearance.Icon = ic;
							la.IconAppearance.IconSize = ic_size;
							break;
						}
						la_index++;
					}
					if ( this.linearBtn.Checked )
					{
						L.Axis.Y.LogBase = 10;
						L.Axis.Y.MinorGridLines.Visible = false;
						L.Axis.Y.MajorGridLines.Visible = true;
						L.Axis.Y.NumericAxisType = Infragistics.UltraChart.Shared.Styles.NumericAxisType.Linear;
						L.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
					}
					else
					{
						L.Axis.Y.LogBase = 10;
						L.Axis.Y.LogZero = 1;
						// The log axis range is reconfigured only when the caller passes false;
						// the handlers for width, colour, icon, size and range always pass true.
						if(!restrictLogScale)
						{
							L.Axis.Y.MajorGridLines.Visible = false;
							L.Axis.Y.MinorGridLines.Visible = true;
							L.Axis.Y.MinorGridLines.Color = L.Axis.Y.MajorGridLines.Color;
							L.Axis.Y.NumericAxisType = Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic;
							L.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.DataInterval;
							L.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
							L.Axis.Y.TickmarkInterval = 1d;
							L.Axis.Y.RangeMin = minChartValue;
							L.Axis.Y.RangeMax = maxChartValue;
						}
					}
					L.Update();
				}
			}
			catch
			{
			}
			// Runs whether or not the chart update succeeded, so listeners always receive the
			// current control values in the shared settings object.
			getSettings();
			if ( this.ChartSettingsChanged != null )
			{
				ChartSettingsChanged.Invoke(this, settings);
			}
		}
		/// <summary>
		/// Write-only: assigning a chart immediately reads its axis and series state into the
		/// controls. Set it before ReadyForChanges is made true, or each control value filled in
		/// getSettingsFromChart triggers ApplySettings and writes partial state back onto the
		/// chart.
		/// </summary>
		public Infragistics.Win.UltraWinChart.UltraChart LineChart
		{
			set
			{
				L = value;
				if ( L != null )
				{
					getSettingsFromChart();
				}
			}
		}
		/// <summary>
		/// Upper bound for the log axis; it takes effect only on the next unrestricted
		/// ApplySettings.
		/// </summary>
		public double MaxChartValue
		{
			set
			{
				maxChartValue = value;
			}
		}
		/// <summary>
		/// Lower bound for the log axis, applied after the upper bound in the same way.
		/// </summary>
		public double MinChartValue
		{
			set
			{
				minChartValue = value;
			}

		}
		/// <summary>
		/// Write-only switch that enables the control-change handlers; leave it false while loading
		/// values programmatically.
		/// </summary>
		public bool ReadyForChanges
		{
			set
			{
				readyForChanges = value;
			}
		}
		/// <summary>
		/// Read only by the linear/log radio handler, deciding whether that toggle also
		/// reconfigures the log axis range.
		/// </summary>
		public bool RestrictLogScale
		{
			set
			{
				restrictLogScale = value;
			}
		}
		/// <summary>
		/// Enables or disables both scale radio buttons; the scale label is turned gray on every
		/// assignment, true or false.
		/// </summary>
		public bool DisableScaleChange
		{
			set
			{
				disableScaleChange = value;
				linearBtn.Enabled = !disableScaleChange;
				logarithmicBtn.Enabled = !disableScaleChange;
				vertScaleLbl.Appearance.ForeColor = Color.Gray;
			}
		}
		public string[] Titles
		{
			set
			{
				titles = value;
				maxLines = titles.Length;
				if ( maxLines > 0 )
					ultraTabControl.Tabs[0].Text = titles[0];
				if ( maxLines > 1 )
					ultraTabControl.Tabs[1].Text = titles[1];
				else
				{
					ultraTabControl.Tabs[1].Visible = false;
					ultraTabControl.Tabs[2].Visible = false;
				}
				if ( maxLines > 2 )
					ultraTabControl.Tabs[2].Text = titles[2];
				else
					ultraTabControl.Tabs[2].Visible = false;
			}
		}
		/// <summary>
		/// Records the range and gives the matching button the active background; it changes only
		/// that button's image and raises no event.
		/// </summary>
		public ChartRangeEnum ChartRange
		{
			set
			{
				settings.Range = value;

				if ( settings.Range == ChartRangeEnum.SIX_MONTHS )
				{
					this.chrt_6mBtn.Appearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
				}
				else if ( settings.Range == ChartRangeEnum.ONE_YEAR )
				{
					this.chrt_1yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
				}
				else if ( settings.Range == ChartRangeEnum.YTD )
				{
					this.chrt_YTDBtn.Appearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
				}
				else if ( settings.Range == ChartRangeEnum.FIVE_YEARS )
				{
					this.chrt_5yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
				}
				else if ( settings.Range == ChartRangeEnum.MAX )
				{
					this.chrt_maxBtn.Appearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
				}
			}
		}
		/// <summary>
		/// The getter first refreshes the shared object from the controls; the setter stores the
		/// caller's object itself and reloads the controls from it.
		/// </summary>
		public ChartSettings Settings
		{
			get
			{
				getSettings();
				return settings;
			}
			set
			{
				settings = value;
				updateCtl();
			}
		}

		/// <summary>
		/// Copies settings into the controls: the switch image and the visibility of the three
		/// range editors follow AutoRange, then the scale radios, then each line's width, colour,
		/// icon and size. An icon or size not found in the lookup arrays leaves that combo's
		/// selection as it was.
		/// </summary>
		private void updateCtl()
		{
			if ( settings.AutoRange )
			{
				zeroBasedYCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
				zeroBasedYCtl.Appearance.ImageBackground = NWApp.Properties.Resources.OnSwitch;
				zeroBasedYCtl.PressedAppearance.ImageBackground = NWApp.Properties.Resources.OnSwitchH;
				zeroBasedYCtl.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.OnSwitch;
				this.toLabel.Visible = false;
				this.toCtl.Visible = false;
				this.fromCtl.Visible = false;
			}
			else
			{
				zeroBasedYCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
				zeroBasedYCtl.Appearance.ImageBackground = NWApp.Properties.Resources.OffSwitch;
				zeroBasedYCtl.PressedAppearance.ImageBackground = NWApp.Properties.Resources.OffSwitchH;
				zeroBasedYCtl.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.OffSwitch;
				this.toLabel.Visible = true;
				this.toCtl.Visible = true;
				this.fromCtl.Visible = true;
			}
			fromCtl.Value = settings.RangeFrom;
			toCtl.Value = settings.RangeTo;
			if ( settings.IsLinear )
			{
				linearBtn.Checked = true;
				logarithmicBtn.Checked = false;
			}
			else
			{
				linearBtn.Checked = false;
				logarithmicBtn.Checked = true;
			}
			// Fixed at three lines, so the LineWidth, LineColor, SymbolIcon and SymbolSize arrays
			// in settings must each have at least three entries.
			for ( int i = 0; i < 3; i++ )
			{
				if ( i == 0 )
				{
					lineWidthCtl.Value = settings.LineWidth[i];
					colorPicker1.Color = settings.LineColor[i];
					int pos_0 = 0;
					// Linear search for the icon's position in symbolIconItems, which is also its
					// index in the combo because the two lists share the same order.
					foreach ( Infragistics.UltraChart.Shared.Styles.SymbolIcon ic in symbolIconItems )
					{
						if ( settings.SymbolIcon[i] == ic )
						{
							pointTypeCtl.SelectedIndex = pos_0;
							break;
						}
						pos_0++;
					}
					pos_0 = 0;
					foreach ( Infragistics.UltraChart.Shared.Styles.SymbolIconSize ic in symbolIconSizeItems )
					{
						if ( settings.SymbolSize[i] == ic )
						{
							pointSizeCtl.SelectedIndex = pos_0;
							break;
						}
						pos_0++;
					}
				}
				else if ( i == 1 )
				{
					lineWidthCtl2.Value = settings.LineWidth[i];
					colorPicker2.Color = settings.LineColor[i];
					int pos_0 = 0;
					foreach ( Infragistics.UltraChart.Shared.Styles.SymbolIcon ic in symbolIconItems )
					{
						if ( settings.SymbolIcon[i] == ic )
						{
							pointTypeCtl2.SelectedIndex = pos_0;
							break;
						}
						pos_0++;
					}
					pos_0 = 0;
					foreach ( Infragistics.UltraChart.Shared.Styles.SymbolIconSize ic in symbolIconSizeItems )
					{
						if ( settings.SymbolSize[i] == ic )
						{
							pointSizeCtl2.SelectedIndex = pos_0;
							break;
						}
						pos_0++;
					}
				}
				else if ( i == 2 )
				{
					lineWidthCtl3.Value = settings.LineWidth[i];
					colorPicker3.Color = settings.LineColor[i];
					int pos_0 = 0;
					foreach ( Infragistics.UltraChart.Shared.Styles.SymbolIcon ic in symbolIconItems )
					{
						if ( settings.SymbolIcon[i] == ic )
						{
							pointTypeCtl3.SelectedIndex = pos_0;
							break;
						}
						pos_0++;
					}
					pos_0 = 0;
					foreach ( Infragistics.UltraChart.Shared.Styles.SymbolIconSize ic in symbolIconSizeItems )
					{
						if ( settings.SymbolSize[i] == ic )
						{
							pointSizeCtl3.SelectedIndex = pos_0;
							break;
						}
						pos_0++;
					}
				}
			}
		}
		/// <summary>
		/// Copies the controls into the shared settings object. Combos with no selection are first
		/// set to index 0 (None icon, Auto size) so the array lookups cannot receive -1. Any
		/// exception is swallowed, leaving settings partly updated.
		/// </summary>
		private void getSettings()
		{
			try
			{
				// Automatic range is recorded when the custom-range editors are hidden.
				settings.AutoRange = !toLabel.Visible;
				settings.RangeFrom = (int)fromCtl.Value;
				settings.RangeTo = (int)toCtl.Value;
				settings.LineWidth[0] = (int)lineWidthCtl.Value;
				settings.LineWidth[1] = (int)lineWidthCtl2.Value;
				settings.LineWidth[2] = (int)lineWidthCtl3.Value;
				settings.IsLinear = linearBtn.Checked;

				if ( pointTypeCtl.SelectedIndex < 0 )
					pointTypeCtl.SelectedIndex = 0;
				if ( pointTypeCtl2.SelectedIndex < 0 )
					pointTypeCtl2.SelectedIndex = 0;
				if ( pointTypeCtl3.SelectedIndex < 0 )
					pointTypeCtl3.SelectedIndex = 0;
				if ( pointSizeCtl.SelectedIndex < 0 )
					pointSizeCtl.SelectedIndex = 0;
				if ( pointSizeCtl2.SelectedIndex < 0 )
					pointSizeCtl2.SelectedIndex = 0;
				if ( pointSizeCtl3.SelectedIndex < 0 )
					pointSizeCtl3.SelectedIndex = 0;

				settings.SymbolIcon[0] = symbolIconItems[pointTypeCtl.SelectedIndex];
				settings.SymbolIcon[1] = symbolIconItems[pointTypeCtl2.SelectedIndex];
				settings.SymbolIcon[2] = symbolIconItems[pointTypeCtl3.SelectedIndex];
				settings.SymbolSize[0] = symbolIconSizeItems[pointSizeCtl.SelectedIndex];
				settings.SymbolSize[1] = symbolIconSizeItems[pointSizeCtl2.SelectedIndex];
				settings.SymbolSize[2] = symbolIconSizeItems[pointSizeCtl3.SelectedIndex];
				settings.LineColor[0] = colorPicker1.Color;
				settings.LineColor[1] = colorPicker2.Color;
				settings.LineColor[2] = colorPicker3.Color;
			}
			catch (Exception ex)
			{
				ex = ex;
			}
		}
		/// <summary>
		/// Reads the chart into the controls: the range mode sets the switch image and editor
		/// visibility, the axis type picks the radio button, and the first three paint elements and
		/// line appearances fill each tab. Any exception, for example a stroke width outside the 1
		/// to 12 allowed by the width editors, stops the rest silently.
		/// </summary>
		private void getSettingsFromChart()
		{
			try
			{
				if ( L.Axis.Y.RangeType == Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic )
				{
					zeroBasedYCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
					zeroBasedYCtl.Appearance.ImageBackground = NWApp.Properties.Resources.OnSwitch;
					zeroBasedYCtl.PressedAppearance.ImageBackground = NWApp.Properties.Resources.OnSwitchH;
					zeroBasedYCtl.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.OnSwitch;
					this.toLabel.Visible = false;
					this.toCtl.Visible = false;
					this.fromCtl.Visible = false;
				}
				else
				{
					zeroBasedYCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
					zeroBasedYCtl.Appearance.ImageBackground = NWApp.Properties.Resources.OffSwitch;
					zeroBasedYCtl.PressedAppearance.ImageBackground = NWApp.Properties.Resources.OffSwitchH;
					zeroBasedYCtl.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.OffSwitch;
					this.toLabel.Visible = true;
					this.toCtl.Visible = true;
					this.fromCtl.Visible = true;
				}

				fromCtl.Value = L.Axis.Y.RangeMin;
				toCtl.Value = L.Axis.Y.RangeMax;

				if ( L.Axis.Y.NumericAxisType == Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic )
				{
					linearBtn.Checked = false;
					logarithmicBtn.Checked = true;
				}
				else
				{
					linearBtn.Checked = true;
					logarithmicBtn.Checked = false;
				}
				int pe_index = 0;
				foreach ( Infragistics.UltraChart.Resources.Appearance.PaintElement pe in L.ColorModel.Skin.PEs )
				{
					if ( pe_index == 0 )
					{
						// Only the stroke colour is read back; the fill is not, and ApplySettings
						// later writes the same colour to both.
						lineWidthCtl.Value = pe.StrokeWidth;
						colorPicker1.Color = pe.Stroke;
					}
					if ( pe_index == 1 )
					{
						lineWidthCtl2.Value = pe.StrokeWidth;
						colorPicker2.Color = pe.Stroke;
					}
					if ( pe_index == 2 )
					{
						lineWidthCtl3.Value = pe.StrokeWidth;
						colorPicker3.Color = pe.Stroke;
					}
					pe_index++;
				}
				int la_index = 0;
				foreach ( Infragistics.UltraChart.Resources.Appearance.LineAppearance la in L.SplineChart.LineAppearances )
				{
					int pos_0;
					pos_0 = 0;
					// Before searching, each combo defaults to index 1 (Circle) for the icon, so
					// an icon missing from symbolIconItems shows as Circle; line appearances
					// beyond the third match no branch and change nothing.
					if ( la_index == 0 )
						pointTypeCtl.SelectedIndex = 1;
					else if ( la_index == 1 )
						pointTypeCtl2.SelectedIndex = 1;
					else if ( la_index == 2 )
						pointTypeCtl3.SelectedIndex = 1;
					foreach ( Infragistics.UltraChart.Shared.Styles.SymbolIcon ic in symbolIconItems )
					{
						if ( la.IconAppearance.Icon == ic )
						{
							if ( la_index == 0 )
							{
								pointTypeCtl.SelectedIndex = pos_0;
								break;
							}
							else if ( la_index == 1 )
							{
								pointTypeCtl2.SelectedIndex = pos_0;
								break;
							}
							else if ( la_index == 2 )
							{
								pointTypeCtl3.SelectedIndex = pos_0;
								break;
							}
						}
						pos_0++;
					}
					pos_0 = 0;
					// Size combos default to index 0 (Auto) when the chart's icon size is not
					// among the four listed sizes.
					if ( la_index == 0 )
						pointSizeCtl.SelectedIndex = 0;
					else if ( la_index == 1 )
						pointSizeCtl2.SelectedIndex = 0;
					else if ( la_index == 2 )
						pointSizeCtl3.SelectedIndex = 0;
					foreach ( Infragistics.UltraChart.Shared.Styles.SymbolIconSize ic in symbolIconSizeItems )
					{
						if ( la.IconAppearance.IconSize == ic )
						{
							if ( la_index == 0 )
							{
								pointSizeCtl.SelectedIndex = pos_0;
								break;
							}
							else if ( la_index == 1 )
							{
								pointSizeCtl2.SelectedIndex = pos_0;
								break;
							}
							else if ( la_index == 2 )
							{
								pointSizeCtl3.SelectedIndex = pos_0;
								break;
							}
						}
						pos_0++;
					}
					la_index++;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Range buttons highlight themselves and reset the other four, store the range, and raise
		/// ChartSettingsChanged and then RangeChanged. They ignore readyForChanges and do not
		/// refresh settings from the controls first.
		/// </summary>
		private void chrt_6mBtn_Click(object sender, System.EventArgs e)
		{
			this.chrt_6mBtn.Appearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			this.chrt_YTDBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_1yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_5yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_maxBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;

			settings.Range = ChartRangeEnum.SIX_MONTHS;

			if ( this.ChartSettingsChanged != null )
			{
				ChartSettingsChanged(this, settings);
			}

			if ( RangeChanged != null )
			{
				RangeChanged(this, settings.Range);
			}
		}

		private void chrt_YTDBtn_Click(object sender, System.EventArgs e)
		{
			this.chrt_6mBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_YTDBtn.Appearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			this.chrt_1yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_5yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_maxBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;

			settings.Range = ChartRangeEnum.YTD;

			if ( this.ChartSettingsChanged != null )
			{
				ChartSettingsChanged(this, settings);
			}

			if ( RangeChanged != null )
			{
				RangeChanged(this, settings.Range);
			}
		}

		private void chrt_1yBtn_Click(object sender, System.EventArgs e)
		{
			this.chrt_6mBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_YTDBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_1yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			this.chrt_5yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_maxBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;

			settings.Range = ChartRangeEnum.ONE_YEAR;

			if ( this.ChartSettingsChanged != null )
			{
				ChartSettingsChanged(this, settings);
			}

			if ( RangeChanged != null )
			{
				RangeChanged(this, settings.Range);
			}
		}

		private void chrt_5yBtn_Click(object sender, System.EventArgs e)
		{
			this.chrt_6mBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_YTDBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_1yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_5yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;
			this.chrt_maxBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;

			settings.Range = ChartRangeEnum.FIVE_YEARS;

			if ( this.ChartSettingsChanged != null )
			{
				ChartSettingsChanged(this, settings);
			}

			if ( RangeChanged != null )
			{
				RangeChanged(this, settings.Range);
			}
		}

		private void chrt_maxBtn_Click(object sender, System.EventArgs e)
		{
			this.chrt_6mBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_YTDBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_1yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_5yBtn.Appearance.ImageBackground = NWApp.Properties.Resources.segmentNormal;
			this.chrt_maxBtn.Appearance.ImageBackground = NWApp.Properties.Resources.sgmentActive;

			settings.Range = ChartRangeEnum.MAX;

			if ( this.ChartSettingsChanged != null )
			{
				ChartSettingsChanged(this, settings);
			}

			if ( RangeChanged != null )
			{
				RangeChanged(this, settings.Range);
			}
		}

		/// <summary>
		/// Only the linear radio is wired; checking the logarithmic radio unchecks this one in the
		/// same container, so both directions arrive here. It passes restrictLogScale through,
		/// unlike every other handler.
		/// </summary>
		private void linearBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(restrictLogScale);
		}

		/// <summary>
		/// Every line control handler below follows the same pattern: reapply all controls to the
		/// chart only when changes are enabled, always with the log axis left as configured.
		/// </summary>
		private void lineWidthCtl_ValueChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}

		private void pointSizeCtl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}

		private void pointTypeCtl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}

		private void colorPicker1_ColorChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}

		private void lineWidthCtl2_ValueChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}

		private void pointSizeCtl2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}

		private void pointTypeCtl2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}

		private void colorPicker2_ColorChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}

		private void lineWidthCtl3_ValueChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}

		private void pointSizeCtl3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}

		private void pointTypeCtl3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}

		private void colorPicker3_ColorChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}

		/// <summary>
		/// Runs every 50 ms once started on first activation, raising opacity by 0.1 each tick
		/// until it reaches 1; from the initial 0.1 that takes about nine ticks, roughly half a
		/// second.
		/// </summary>
		private void timer_Tick(object sender, System.EventArgs e)
		{
			if ( this.Opacity >= 1d )
			{
				this.timer.Stop();
			}
			else
			{
				this.Opacity = this.Opacity + 0.1d;
			}
		}

		/// <summary>
		/// Toggles between custom and automatic range: if the editors are showing, it hides them
		/// and shows the "on" switch (automatic), otherwise it shows them with the "off" switch
		/// (custom). ApplySettings then reads that visibility to choose the axis range type.
		/// </summary>
		private void zeroBasedYCtl_Click(object sender, System.EventArgs e)
		{
			if ( this.toLabel.Visible )
			{
				zeroBasedYCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
				zeroBasedYCtl.Appearance.ImageBackground = NWApp.Properties.Resources.OnSwitch;
				zeroBasedYCtl.PressedAppearance.ImageBackground = NWApp.Properties.Resources.OnSwitchH;
				zeroBasedYCtl.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.OnSwitch;
				this.toLabel.Visible = false;
				this.toCtl.Visible = false;
				this.fromCtl.Visible = false;
			}
			else
			{
				zeroBasedYCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
				zeroBasedYCtl.Appearance.ImageBackground = NWApp.Properties.Resources.OffSwitch;
				zeroBasedYCtl.PressedAppearance.ImageBackground = NWApp.Properties.Resources.OffSwitchH;
				zeroBasedYCtl.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.OffSwitch;
				this.toLabel.Visible = true;
				this.toCtl.Visible = true;
				this.fromCtl.Visible = true;
			}
			if ( readyForChanges )
				ApplySettings(true);
		}

		/// <summary>
		/// A change to either bound reapplies the whole chart state, so the bounds reach the axis
		/// immediately while in custom range.
		/// </summary>
		private void fromCtl_ValueChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}

		private void toCtl_ValueChanged(object sender, System.EventArgs e)
		{
			if ( readyForChanges )
				ApplySettings(true);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container owns the timer, tooltip manager and binding source created with it, so
			// disposing it disposes them too.
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Close the window", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.colorPicker1 = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
			this.pointTypeCtl = new System.Windows.Forms.ComboBox();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.lineWidthCtl = new System.Windows.Forms.NumericUpDown();
			this.pointSizeCtl = new System.Windows.Forms.ComboBox();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.colorPicker2 = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
			this.pointTypeCtl2 = new System.Windows.Forms.ComboBox();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.lineWidthCtl2 = new System.Windows.Forms.NumericUpDown();
			this.pointSizeCtl2 = new System.Windows.Forms.ComboBox();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.colorPicker3 = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
			this.pointTypeCtl3 = new System.Windows.Forms.ComboBox();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.lineWidthCtl3 = new System.Windows.Forms.NumericUpDown();
			this.pointSizeCtl3 = new System.Windows.Forms.ComboBox();
			this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
			this.lblDrag = new System.Windows.Forms.Label();
			this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.closeBtn = new Infragistics.Win.Misc.UltraButton();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.tagsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.accountDefs2 = new NWApp.DataDef.AccountDefs2();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.chrt_5yBtn = new Infragistics.Win.Misc.UltraButton();
			this.chrt_maxBtn = new Infragistics.Win.Misc.UltraButton();
			this.chrt_YTDBtn = new Infragistics.Win.Misc.UltraButton();
			this.chrt_1yBtn = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.chrt_6mBtn = new Infragistics.Win.Misc.UltraButton();
			this.logarithmicBtn = new System.Windows.Forms.RadioButton();
			this.linearBtn = new System.Windows.Forms.RadioButton();
			this.vertScaleLbl = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.zeroBasedYCtl = new Infragistics.Win.Misc.UltraButton();
			this.fromCtl = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.toCtl = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.toLabel = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorPicker1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lineWidthCtl)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorPicker2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lineWidthCtl2)).BeginInit();
			this.ultraTabPageControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorPicker3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lineWidthCtl3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tagsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).BeginInit();
			this.ultraTabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fromCtl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toCtl)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.colorPicker1);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel12);
			this.ultraTabPageControl1.Controls.Add(this.pointTypeCtl);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel3);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel5);
			this.ultraTabPageControl1.Controls.Add(this.lineWidthCtl);
			this.ultraTabPageControl1.Controls.Add(this.pointSizeCtl);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel4);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 24);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(264, 107);
			// 
			// colorPicker1
			// 
			appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			appearance2.ForeColor = System.Drawing.Color.LightGray;
			this.colorPicker1.Appearance = appearance2;
			this.colorPicker1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.colorPicker1.Location = new System.Drawing.Point(109, 80);
			this.colorPicker1.Name = "colorPicker1";
			this.colorPicker1.Size = new System.Drawing.Size(144, 22);
			this.colorPicker1.TabIndex = 41;
			this.colorPicker1.Text = "Control";
			this.colorPicker1.ColorChanged += new System.EventHandler(this.colorPicker1_ColorChanged);
			// 
			// ultraLabel12
			// 
			appearance4.BackColor = System.Drawing.Color.Transparent;
			appearance4.FontData.BoldAsString = "False";
			appearance4.FontData.Name = "Verdana";
			appearance4.FontData.SizeInPoints = 8F;
			appearance4.ForeColor = System.Drawing.Color.LightGray;
			appearance4.TextHAlignAsString = "Left";
			appearance4.TextVAlignAsString = "Middle";
			this.ultraLabel12.Appearance = appearance4;
			this.ultraLabel12.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel12.Location = new System.Drawing.Point(6, 81);
			this.ultraLabel12.Name = "ultraLabel12";
			this.ultraLabel12.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel12.TabIndex = 40;
			this.ultraLabel12.Text = "Line color:";
			this.ultraLabel12.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// pointTypeCtl
			// 
			this.pointTypeCtl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.pointTypeCtl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pointTypeCtl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pointTypeCtl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pointTypeCtl.ForeColor = System.Drawing.Color.LightGray;
			this.pointTypeCtl.FormattingEnabled = true;
			this.pointTypeCtl.Items.AddRange(new object[] {
            "None",
            "Circle",
            "Diamond",
            "Plus",
            "X",
            "Square",
            "Triangle",
            "Upside down triangle"});
			this.pointTypeCtl.Location = new System.Drawing.Point(109, 57);
			this.pointTypeCtl.MaxDropDownItems = 9;
			this.pointTypeCtl.Name = "pointTypeCtl";
			this.pointTypeCtl.Size = new System.Drawing.Size(120, 20);
			this.pointTypeCtl.TabIndex = 39;
			this.pointTypeCtl.SelectedIndexChanged += new System.EventHandler(this.pointTypeCtl_SelectedIndexChanged);
			// 
			// ultraLabel3
			// 
			appearance5.BackColor = System.Drawing.Color.Transparent;
			appearance5.FontData.BoldAsString = "False";
			appearance5.FontData.Name = "Verdana";
			appearance5.FontData.SizeInPoints = 8F;
			appearance5.ForeColor = System.Drawing.Color.LightGray;
			appearance5.TextHAlignAsString = "Left";
			appearance5.TextVAlignAsString = "Middle";
			this.ultraLabel3.Appearance = appearance5;
			this.ultraLabel3.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel3.Location = new System.Drawing.Point(6, 12);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel3.TabIndex = 34;
			this.ultraLabel3.Text = "Line width:";
			this.ultraLabel3.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// ultraLabel5
			// 
			appearance6.BackColor = System.Drawing.Color.Transparent;
			appearance6.FontData.BoldAsString = "False";
			appearance6.FontData.Name = "Verdana";
			appearance6.FontData.SizeInPoints = 8F;
			appearance6.ForeColor = System.Drawing.Color.LightGray;
			appearance6.TextHAlignAsString = "Left";
			appearance6.TextVAlignAsString = "Middle";
			this.ultraLabel5.Appearance = appearance6;
			this.ultraLabel5.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel5.Location = new System.Drawing.Point(6, 58);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel5.TabIndex = 38;
			this.ultraLabel5.Text = "Point icon:";
			this.ultraLabel5.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// lineWidthCtl
			// 
			this.lineWidthCtl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.lineWidthCtl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lineWidthCtl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lineWidthCtl.ForeColor = System.Drawing.Color.LightGray;
			this.lineWidthCtl.Location = new System.Drawing.Point(109, 12);
			this.lineWidthCtl.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.lineWidthCtl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.lineWidthCtl.Name = "lineWidthCtl";
			this.lineWidthCtl.Size = new System.Drawing.Size(39, 19);
			this.lineWidthCtl.TabIndex = 35;
			this.lineWidthCtl.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.lineWidthCtl.ValueChanged += new System.EventHandler(this.lineWidthCtl_ValueChanged);
			// 
			// pointSizeCtl
			// 
			this.pointSizeCtl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.pointSizeCtl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pointSizeCtl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pointSizeCtl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pointSizeCtl.ForeColor = System.Drawing.Color.LightGray;
			this.pointSizeCtl.FormattingEnabled = true;
			this.pointSizeCtl.Items.AddRange(new object[] {
            "Auto",
            "Large",
            "Medium",
            "Small"});
			this.pointSizeCtl.Location = new System.Drawing.Point(109, 34);
			this.pointSizeCtl.MaxDropDownItems = 4;
			this.pointSizeCtl.Name = "pointSizeCtl";
			this.pointSizeCtl.Size = new System.Drawing.Size(96, 20);
			this.pointSizeCtl.TabIndex = 37;
			this.pointSizeCtl.SelectedIndexChanged += new System.EventHandler(this.pointSizeCtl_SelectedIndexChanged);
			// 
			// ultraLabel4
			// 
			appearance7.BackColor = System.Drawing.Color.Transparent;
			appearance7.FontData.BoldAsString = "False";
			appearance7.FontData.Name = "Verdana";
			appearance7.FontData.SizeInPoints = 8F;
			appearance7.ForeColor = System.Drawing.Color.LightGray;
			appearance7.TextHAlignAsString = "Left";
			appearance7.TextVAlignAsString = "Middle";
			this.ultraLabel4.Appearance = appearance7;
			this.ultraLabel4.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel4.Location = new System.Drawing.Point(6, 35);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel4.TabIndex = 36;
			this.ultraLabel4.Text = "Point size:";
			this.ultraLabel4.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.colorPicker2);
			this.ultraTabPageControl2.Controls.Add(this.ultraLabel13);
			this.ultraTabPageControl2.Controls.Add(this.pointTypeCtl2);
			this.ultraTabPageControl2.Controls.Add(this.ultraLabel6);
			this.ultraTabPageControl2.Controls.Add(this.ultraLabel7);
			this.ultraTabPageControl2.Controls.Add(this.lineWidthCtl2);
			this.ultraTabPageControl2.Controls.Add(this.pointSizeCtl2);
			this.ultraTabPageControl2.Controls.Add(this.ultraLabel8);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(264, 107);
			// 
			// colorPicker2
			// 
			appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			appearance8.ForeColor = System.Drawing.Color.LightGray;
			this.colorPicker2.Appearance = appearance8;
			this.colorPicker2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.colorPicker2.Location = new System.Drawing.Point(109, 80);
			this.colorPicker2.Name = "colorPicker2";
			this.colorPicker2.Size = new System.Drawing.Size(144, 22);
			this.colorPicker2.TabIndex = 47;
			this.colorPicker2.Text = "Control";
			this.colorPicker2.ColorChanged += new System.EventHandler(this.colorPicker2_ColorChanged);
			// 
			// ultraLabel13
			// 
			appearance9.BackColor = System.Drawing.Color.Transparent;
			appearance9.FontData.BoldAsString = "False";
			appearance9.FontData.Name = "Verdana";
			appearance9.FontData.SizeInPoints = 8F;
			appearance9.ForeColor = System.Drawing.Color.LightGray;
			appearance9.TextHAlignAsString = "Left";
			appearance9.TextVAlignAsString = "Middle";
			this.ultraLabel13.Appearance = appearance9;
			this.ultraLabel13.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel13.Location = new System.Drawing.Point(6, 81);
			this.ultraLabel13.Name = "ultraLabel13";
			this.ultraLabel13.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel13.TabIndex = 46;
			this.ultraLabel13.Text = "Line color:";
			this.ultraLabel13.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// pointTypeCtl2
			// 
			this.pointTypeCtl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.pointTypeCtl2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pointTypeCtl2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pointTypeCtl2.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pointTypeCtl2.ForeColor = System.Drawing.Color.LightGray;
			this.pointTypeCtl2.FormattingEnabled = true;
			this.pointTypeCtl2.Items.AddRange(new object[] {
            "None",
            "Circle",
            "Diamond",
            "Plus",
            "X",
            "Square",
            "Triangle",
            "Upside down triangle"});
			this.pointTypeCtl2.Location = new System.Drawing.Point(109, 57);
			this.pointTypeCtl2.MaxDropDownItems = 9;
			this.pointTypeCtl2.Name = "pointTypeCtl2";
			this.pointTypeCtl2.Size = new System.Drawing.Size(139, 20);
			this.pointTypeCtl2.TabIndex = 45;
			this.pointTypeCtl2.SelectedIndexChanged += new System.EventHandler(this.pointTypeCtl2_SelectedIndexChanged);
			// 
			// ultraLabel6
			// 
			appearance10.BackColor = System.Drawing.Color.Transparent;
			appearance10.FontData.BoldAsString = "False";
			appearance10.FontData.Name = "Verdana";
			appearance10.FontData.SizeInPoints = 8F;
			appearance10.ForeColor = System.Drawing.Color.LightGray;
			appearance10.TextHAlignAsString = "Left";
			appearance10.TextVAlignAsString = "Middle";
			this.ultraLabel6.Appearance = appearance10;
			this.ultraLabel6.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel6.Location = new System.Drawing.Point(6, 12);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel6.TabIndex = 40;
			this.ultraLabel6.Text = "Line width:";
			this.ultraLabel6.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// ultraLabel7
			// 
			appearance11.BackColor = System.Drawing.Color.Transparent;
			appearance11.FontData.BoldAsString = "False";
			appearance11.FontData.Name = "Verdana";
			appearance11.FontData.SizeInPoints = 8F;
			appearance11.ForeColor = System.Drawing.Color.LightGray;
			appearance11.TextHAlignAsString = "Left";
			appearance11.TextVAlignAsString = "Middle";
			this.ultraLabel7.Appearance = appearance11;
			this.ultraLabel7.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel7.Location = new System.Drawing.Point(6, 58);
			this.ultraLabel7.Name = "ultraLabel7";
			this.ultraLabel7.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel7.TabIndex = 44;
			this.ultraLabel7.Text = "Point icon:";
			this.ultraLabel7.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// lineWidthCtl2
			// 
			this.lineWidthCtl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.lineWidthCtl2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lineWidthCtl2.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lineWidthCtl2.ForeColor = System.Drawing.Color.LightGray;
			this.lineWidthCtl2.Location = new System.Drawing.Point(109, 12);
			this.lineWidthCtl2.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.lineWidthCtl2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.lineWidthCtl2.Name = "lineWidthCtl2";
			this.lineWidthCtl2.Size = new System.Drawing.Size(39, 19);
			this.lineWidthCtl2.TabIndex = 41;
			this.lineWidthCtl2.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.lineWidthCtl2.ValueChanged += new System.EventHandler(this.lineWidthCtl2_ValueChanged);
			// 
			// pointSizeCtl2
			// 
			this.pointSizeCtl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.pointSizeCtl2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pointSizeCtl2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pointSizeCtl2.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pointSizeCtl2.ForeColor = System.Drawing.Color.LightGray;
			this.pointSizeCtl2.FormattingEnabled = true;
			this.pointSizeCtl2.Items.AddRange(new object[] {
            "Auto",
            "Large",
            "Medium",
            "Small"});
			this.pointSizeCtl2.Location = new System.Drawing.Point(109, 34);
			this.pointSizeCtl2.MaxDropDownItems = 4;
			this.pointSizeCtl2.Name = "pointSizeCtl2";
			this.pointSizeCtl2.Size = new System.Drawing.Size(96, 20);
			this.pointSizeCtl2.TabIndex = 43;
			this.pointSizeCtl2.SelectedIndexChanged += new System.EventHandler(this.pointSizeCtl2_SelectedIndexChanged);
			// 
			// ultraLabel8
			// 
			appearance12.BackColor = System.Drawing.Color.Transparent;
			appearance12.FontData.BoldAsString = "False";
			appearance12.FontData.Name = "Verdana";
			appearance12.FontData.SizeInPoints = 8F;
			appearance12.ForeColor = System.Drawing.Color.LightGray;
			appearance12.TextHAlignAsString = "Left";
			appearance12.TextVAlignAsString = "Middle";
			this.ultraLabel8.Appearance = appearance12;
			this.ultraLabel8.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel8.Location = new System.Drawing.Point(6, 35);
			this.ultraLabel8.Name = "ultraLabel8";
			this.ultraLabel8.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel8.TabIndex = 42;
			this.ultraLabel8.Text = "Point size:";
			this.ultraLabel8.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.colorPicker3);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel14);
			this.ultraTabPageControl3.Controls.Add(this.pointTypeCtl3);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel9);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel10);
			this.ultraTabPageControl3.Controls.Add(this.lineWidthCtl3);
			this.ultraTabPageControl3.Controls.Add(this.pointSizeCtl3);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel11);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(264, 107);
			// 
			// colorPicker3
			// 
			appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			appearance13.ForeColor = System.Drawing.Color.LightGray;
			this.colorPicker3.Appearance = appearance13;
			this.colorPicker3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.colorPicker3.Location = new System.Drawing.Point(109, 80);
			this.colorPicker3.Name = "colorPicker3";
			this.colorPicker3.Size = new System.Drawing.Size(120, 22);
			this.colorPicker3.TabIndex = 47;
			this.colorPicker3.Text = "Control";
			this.colorPicker3.ColorChanged += new System.EventHandler(this.colorPicker3_ColorChanged);
			// 
			// ultraLabel14
			// 
			appearance14.BackColor = System.Drawing.Color.Transparent;
			appearance14.FontData.BoldAsString = "False";
			appearance14.FontData.Name = "Verdana";
			appearance14.FontData.SizeInPoints = 8F;
			appearance14.ForeColor = System.Drawing.Color.LightGray;
			appearance14.TextHAlignAsString = "Left";
			appearance14.TextVAlignAsString = "Middle";
			this.ultraLabel14.Appearance = appearance14;
			this.ultraLabel14.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel14.Location = new System.Drawing.Point(6, 81);
			this.ultraLabel14.Name = "ultraLabel14";
			this.ultraLabel14.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel14.TabIndex = 46;
			this.ultraLabel14.Text = "Line color:";
			this.ultraLabel14.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// pointTypeCtl3
			// 
			this.pointTypeCtl3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.pointTypeCtl3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pointTypeCtl3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pointTypeCtl3.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pointTypeCtl3.ForeColor = System.Drawing.Color.LightGray;
			this.pointTypeCtl3.FormattingEnabled = true;
			this.pointTypeCtl3.Items.AddRange(new object[] {
            "None",
            "Circle",
            "Diamond",
            "Plus",
            "X",
            "Square",
            "Triangle",
            "Upside down triangle"});
			this.pointTypeCtl3.Location = new System.Drawing.Point(109, 57);
			this.pointTypeCtl3.MaxDropDownItems = 9;
			this.pointTypeCtl3.Name = "pointTypeCtl3";
			this.pointTypeCtl3.Size = new System.Drawing.Size(139, 20);
			this.pointTypeCtl3.TabIndex = 45;
			this.pointTypeCtl3.SelectedIndexChanged += new System.EventHandler(this.pointTypeCtl3_SelectedIndexChanged);
			// 
			// ultraLabel9
			// 
			appearance15.BackColor = System.Drawing.Color.Transparent;
			appearance15.FontData.BoldAsString = "False";
			appearance15.FontData.Name = "Verdana";
			appearance15.FontData.SizeInPoints = 8F;
			appearance15.ForeColor = System.Drawing.Color.LightGray;
			appearance15.TextHAlignAsString = "Left";
			appearance15.TextVAlignAsString = "Middle";
			this.ultraLabel9.Appearance = appearance15;
			this.ultraLabel9.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel9.Location = new System.Drawing.Point(6, 12);
			this.ultraLabel9.Name = "ultraLabel9";
			this.ultraLabel9.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel9.TabIndex = 40;
			this.ultraLabel9.Text = "Line width:";
			this.ultraLabel9.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// ultraLabel10
			// 
			appearance16.BackColor = System.Drawing.Color.Transparent;
			appearance16.FontData.BoldAsString = "False";
			appearance16.FontData.Name = "Verdana";
			appearance16.FontData.SizeInPoints = 8F;
			appearance16.ForeColor = System.Drawing.Color.LightGray;
			appearance16.TextHAlignAsString = "Left";
			appearance16.TextVAlignAsString = "Middle";
			this.ultraLabel10.Appearance = appearance16;
			this.ultraLabel10.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel10.Location = new System.Drawing.Point(6, 58);
			this.ultraLabel10.Name = "ultraLabel10";
			this.ultraLabel10.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel10.TabIndex = 44;
			this.ultraLabel10.Text = "Point icon:";
			this.ultraLabel10.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// lineWidthCtl3
			// 
			this.lineWidthCtl3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.lineWidthCtl3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lineWidthCtl3.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lineWidthCtl3.ForeColor = System.Drawing.Color.LightGray;
			this.lineWidthCtl3.Location = new System.Drawing.Point(109, 12);
			this.lineWidthCtl3.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.lineWidthCtl3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.lineWidthCtl3.Name = "lineWidthCtl3";
			this.lineWidthCtl3.Size = new System.Drawing.Size(39, 19);
			this.lineWidthCtl3.TabIndex = 41;
			this.lineWidthCtl3.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.lineWidthCtl3.ValueChanged += new System.EventHandler(this.lineWidthCtl3_ValueChanged);
			// 
			// pointSizeCtl3
			// 
			this.pointSizeCtl3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.pointSizeCtl3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pointSizeCtl3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pointSizeCtl3.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pointSizeCtl3.ForeColor = System.Drawing.Color.LightGray;
			this.pointSizeCtl3.FormattingEnabled = true;
			this.pointSizeCtl3.Items.AddRange(new object[] {
            "Auto",
            "Large",
            "Medium",
            "Small"});
			this.pointSizeCtl3.Location = new System.Drawing.Point(109, 34);
			this.pointSizeCtl3.MaxDropDownItems = 4;
			this.pointSizeCtl3.Name = "pointSizeCtl3";
			this.pointSizeCtl3.Size = new System.Drawing.Size(96, 20);
			this.pointSizeCtl3.TabIndex = 43;
			this.pointSizeCtl3.SelectedIndexChanged += new System.EventHandler(this.pointSizeCtl3_SelectedIndexChanged);
			// 
			// ultraLabel11
			// 
			appearance17.BackColor = System.Drawing.Color.Transparent;
			appearance17.FontData.BoldAsString = "False";
			appearance17.FontData.Name = "Verdana";
			appearance17.FontData.SizeInPoints = 8F;
			appearance17.ForeColor = System.Drawing.Color.LightGray;
			appearance17.TextHAlignAsString = "Left";
			appearance17.TextVAlignAsString = "Middle";
			this.ultraLabel11.Appearance = appearance17;
			this.ultraLabel11.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel11.Location = new System.Drawing.Point(6, 35);
			this.ultraLabel11.Name = "ultraLabel11";
			this.ultraLabel11.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel11.TabIndex = 42;
			this.ultraLabel11.Text = "Point size:";
			this.ultraLabel11.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// lblDrag
			// 
			this.lblDrag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblDrag.BackColor = System.Drawing.Color.Transparent;
			this.lblDrag.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblDrag.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDrag.ForeColor = System.Drawing.Color.LightGray;
			this.lblDrag.Location = new System.Drawing.Point(0, -1);
			this.lblDrag.Name = "lblDrag";
			this.lblDrag.Size = new System.Drawing.Size(291, 39);
			this.lblDrag.TabIndex = 9;
			this.lblDrag.Text = "Chart Settings";
			this.lblDrag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblDrag.Visible = false;
			this.lblDrag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseDown);
			this.lblDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseMove);
			this.lblDrag.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseUp);
			// 
			// toolTipManager
			// 
			appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
			appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			appearance19.ForeColor = System.Drawing.Color.White;
			this.toolTipManager.Appearance = appearance19;
			this.toolTipManager.AutoPopDelay = 3000;
			this.toolTipManager.ContainingControl = this;
			this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
			this.toolTipManager.InitialDelay = 600;
			this.toolTipManager.ToolTipImage = Infragistics.Win.ToolTipImage.None;
			// 
			// closeBtn
			// 
			appearance20.BackColor = System.Drawing.Color.Transparent;
			this.closeBtn.Appearance = appearance20;
			this.closeBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.closeBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			appearance26.BackColor = System.Drawing.Color.Transparent;
			appearance26.BorderColor = System.Drawing.Color.Transparent;
			this.closeBtn.HotTrackAppearance = appearance26;
			this.closeBtn.Location = new System.Drawing.Point(263, 6);
			this.closeBtn.Name = "closeBtn";
			appearance27.BackColor = System.Drawing.Color.Transparent;
			this.closeBtn.PressedAppearance = appearance27;
			this.closeBtn.ShowFocusRect = false;
			this.closeBtn.ShowOutline = false;
			this.closeBtn.Size = new System.Drawing.Size(23, 23);
			this.closeBtn.TabIndex = 116;
			ultraToolTipInfo3.ToolTipText = "Close the window";
			this.toolTipManager.SetUltraToolTip(this.closeBtn, ultraToolTipInfo3);
			this.closeBtn.UseAppStyling = false;
			this.closeBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.closeBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.closeBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.closeBtn.Click += new System.EventHandler(this.ultraButton1_Click);
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "Help\\MBLabHelp.chm";
			// 
			// tagsBindingSource
			// 
			this.tagsBindingSource.DataMember = "TAGS";
			this.tagsBindingSource.DataSource = this.accountDefs2;
			// 
			// accountDefs2
			// 
			this.accountDefs2.DataSetName = "AccountDefs2";
			this.accountDefs2.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(264, 107);
			// 
			// chrt_5yBtn
			// 
			appearance35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			appearance35.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance35.ForeColor = System.Drawing.Color.DimGray;
			appearance35.TextHAlignAsString = "Center";
			appearance35.TextVAlignAsString = "Middle";
			this.chrt_5yBtn.Appearance = appearance35;
			this.chrt_5yBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.chrt_5yBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chrt_5yBtn.Location = new System.Drawing.Point(174, 52);
			this.chrt_5yBtn.Name = "chrt_5yBtn";
			this.chrt_5yBtn.ShowFocusRect = false;
			this.chrt_5yBtn.ShowOutline = false;
			this.chrt_5yBtn.Size = new System.Drawing.Size(28, 19);
			this.chrt_5yBtn.TabIndex = 129;
			this.chrt_5yBtn.Text = "5y";
			this.chrt_5yBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.chrt_5yBtn.Click += new System.EventHandler(this.chrt_5yBtn_Click);
			// 
			// chrt_maxBtn
			// 
			appearance36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			appearance36.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance36.ForeColor = System.Drawing.Color.DimGray;
			appearance36.TextHAlignAsString = "Center";
			appearance36.TextVAlignAsString = "Middle";
			this.chrt_maxBtn.Appearance = appearance36;
			this.chrt_maxBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.chrt_maxBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chrt_maxBtn.Location = new System.Drawing.Point(202, 52);
			this.chrt_maxBtn.Name = "chrt_maxBtn";
			this.chrt_maxBtn.ShowFocusRect = false;
			this.chrt_maxBtn.ShowOutline = false;
			this.chrt_maxBtn.Size = new System.Drawing.Size(28, 19);
			this.chrt_maxBtn.TabIndex = 130;
			this.chrt_maxBtn.Text = "max";
			this.chrt_maxBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.chrt_maxBtn.Click += new System.EventHandler(this.chrt_maxBtn_Click);
			// 
			// chrt_YTDBtn
			// 
			appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			appearance18.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance18.ForeColor = System.Drawing.Color.DimGray;
			appearance18.TextHAlignAsString = "Center";
			appearance18.TextVAlignAsString = "Middle";
			this.chrt_YTDBtn.Appearance = appearance18;
			this.chrt_YTDBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.chrt_YTDBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chrt_YTDBtn.Location = new System.Drawing.Point(118, 52);
			this.chrt_YTDBtn.Name = "chrt_YTDBtn";
			this.chrt_YTDBtn.ShowFocusRect = false;
			this.chrt_YTDBtn.ShowOutline = false;
			this.chrt_YTDBtn.Size = new System.Drawing.Size(28, 19);
			this.chrt_YTDBtn.TabIndex = 131;
			this.chrt_YTDBtn.Text = "ytd";
			this.chrt_YTDBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.chrt_YTDBtn.Click += new System.EventHandler(this.chrt_YTDBtn_Click);
			// 
			// chrt_1yBtn
			// 
			appearance37.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			appearance37.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance37.ForeColor = System.Drawing.Color.DimGray;
			appearance37.TextHAlignAsString = "Center";
			appearance37.TextVAlignAsString = "Middle";
			this.chrt_1yBtn.Appearance = appearance37;
			this.chrt_1yBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.chrt_1yBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chrt_1yBtn.Location = new System.Drawing.Point(146, 52);
			this.chrt_1yBtn.Name = "chrt_1yBtn";
			this.chrt_1yBtn.ShowFocusRect = false;
			this.chrt_1yBtn.ShowOutline = false;
			this.chrt_1yBtn.Size = new System.Drawing.Size(28, 19);
			this.chrt_1yBtn.TabIndex = 128;
			this.chrt_1yBtn.Text = "1y";
			this.chrt_1yBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.chrt_1yBtn.Click += new System.EventHandler(this.chrt_1yBtn_Click);
			// 
			// ultraTabControl
			// 
			appearance31.AlphaLevel = ((short)(72));
			appearance31.BackColor = System.Drawing.Color.Transparent;
			appearance31.BackColor2 = System.Drawing.Color.Transparent;
			appearance31.BorderColor3DBase = System.Drawing.Color.DimGray;
			appearance31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.ultraTabControl.Appearance = appearance31;
			this.ultraTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControl.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabControl.Controls.Add(this.ultraTabPageControl3);
			this.ultraTabControl.Location = new System.Drawing.Point(12, 115);
			this.ultraTabControl.Name = "ultraTabControl";
			this.ultraTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControl.Size = new System.Drawing.Size(268, 133);
			this.ultraTabControl.TabIndex = 136;
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "Line 1";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Text = "Line 2";
			ultraTab3.TabPage = this.ultraTabPageControl3;
			ultraTab3.Text = "Line 3";
			this.ultraTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
			this.ultraTabControl.UseAppStyling = false;
			this.ultraTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.ultraTabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Standard;
			// 
			// chrt_6mBtn
			// 
			appearance32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			appearance32.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance32.ForeColor = System.Drawing.Color.DimGray;
			appearance32.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance32.ImageVAlign = Infragistics.Win.VAlign.Middle;
			appearance32.TextHAlignAsString = "Center";
			appearance32.TextVAlignAsString = "Middle";
			this.chrt_6mBtn.Appearance = appearance32;
			this.chrt_6mBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.chrt_6mBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chrt_6mBtn.Location = new System.Drawing.Point(90, 52);
			this.chrt_6mBtn.Name = "chrt_6mBtn";
			this.chrt_6mBtn.ShowFocusRect = false;
			this.chrt_6mBtn.ShowOutline = false;
			this.chrt_6mBtn.Size = new System.Drawing.Size(28, 19);
			this.chrt_6mBtn.TabIndex = 127;
			this.chrt_6mBtn.Text = "6m";
			this.chrt_6mBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.chrt_6mBtn.Click += new System.EventHandler(this.chrt_6mBtn_Click);
			// 
			// logarithmicBtn
			// 
			this.logarithmicBtn.AutoSize = true;
			this.logarithmicBtn.BackColor = System.Drawing.Color.Transparent;
			this.logarithmicBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.logarithmicBtn.ForeColor = System.Drawing.Color.LightGray;
			this.logarithmicBtn.Location = new System.Drawing.Point(191, 103);
			this.logarithmicBtn.Name = "logarithmicBtn";
			this.logarithmicBtn.Size = new System.Drawing.Size(87, 16);
			this.logarithmicBtn.TabIndex = 135;
			this.logarithmicBtn.Text = "Logarithmic";
			this.logarithmicBtn.UseVisualStyleBackColor = false;
			this.logarithmicBtn.Visible = false;
			// 
			// linearBtn
			// 
			this.linearBtn.AutoSize = true;
			this.linearBtn.BackColor = System.Drawing.Color.Transparent;
			this.linearBtn.Checked = true;
			this.linearBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linearBtn.ForeColor = System.Drawing.Color.LightGray;
			this.linearBtn.Location = new System.Drawing.Point(210, 103);
			this.linearBtn.Name = "linearBtn";
			this.linearBtn.Size = new System.Drawing.Size(57, 16);
			this.linearBtn.TabIndex = 134;
			this.linearBtn.TabStop = true;
			this.linearBtn.Text = "Linear";
			this.linearBtn.UseVisualStyleBackColor = false;
			this.linearBtn.Visible = false;
			this.linearBtn.CheckedChanged += new System.EventHandler(this.linearBtn_CheckedChanged);
			// 
			// vertScaleLbl
			// 
			appearance30.BackColor = System.Drawing.Color.Transparent;
			appearance30.FontData.BoldAsString = "False";
			appearance30.FontData.Name = "Verdana";
			appearance30.FontData.SizeInPoints = 8F;
			appearance30.ForeColor = System.Drawing.Color.LightGray;
			appearance30.TextHAlignAsString = "Left";
			appearance30.TextVAlignAsString = "Middle";
			this.vertScaleLbl.Appearance = appearance30;
			this.vertScaleLbl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.vertScaleLbl.Location = new System.Drawing.Point(12, 84);
			this.vertScaleLbl.Name = "vertScaleLbl";
			this.vertScaleLbl.Size = new System.Drawing.Size(89, 16);
			this.vertScaleLbl.TabIndex = 133;
			this.vertScaleLbl.Text = "Auto range:";
			this.vertScaleLbl.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// ultraLabel1
			// 
			appearance40.BackColor = System.Drawing.Color.Transparent;
			appearance40.FontData.BoldAsString = "False";
			appearance40.FontData.Name = "Verdana";
			appearance40.FontData.SizeInPoints = 8F;
			appearance40.ForeColor = System.Drawing.Color.LightGray;
			appearance40.TextHAlignAsString = "Left";
			appearance40.TextVAlignAsString = "Middle";
			this.ultraLabel1.Appearance = appearance40;
			this.ultraLabel1.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel1.Location = new System.Drawing.Point(12, 53);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel1.TabIndex = 132;
			this.ultraLabel1.Text = "Time scale:";
			this.ultraLabel1.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// timer
			// 
			this.timer.Interval = 50;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// zeroBasedYCtl
			// 
			appearance29.BackColor = System.Drawing.Color.Transparent;
			appearance29.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance29.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			appearance29.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance29.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.zeroBasedYCtl.Appearance = appearance29;
			this.zeroBasedYCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
			appearance38.BorderColor = System.Drawing.Color.Transparent;
			this.zeroBasedYCtl.HotTrackAppearance = appearance38;
			this.zeroBasedYCtl.Location = new System.Drawing.Point(88, 81);
			this.zeroBasedYCtl.Name = "zeroBasedYCtl";
			appearance39.BorderColor = System.Drawing.Color.Transparent;
			this.zeroBasedYCtl.PressedAppearance = appearance39;
			this.zeroBasedYCtl.ShowFocusRect = false;
			this.zeroBasedYCtl.ShowOutline = false;
			this.zeroBasedYCtl.Size = new System.Drawing.Size(50, 25);
			this.zeroBasedYCtl.TabIndex = 138;
			this.zeroBasedYCtl.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
			this.zeroBasedYCtl.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.zeroBasedYCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.zeroBasedYCtl.Click += new System.EventHandler(this.zeroBasedYCtl_Click);
			// 
			// fromCtl
			// 
			appearance33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			appearance33.FontData.SizeInPoints = 7F;
			appearance33.ForeColor = System.Drawing.Color.LightGray;
			this.fromCtl.Appearance = appearance33;
			this.fromCtl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.fromCtl.Location = new System.Drawing.Point(150, 83);
			this.fromCtl.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
			this.fromCtl.MaxValue = ((object)(9999999));
			this.fromCtl.MinValue = ((object)(-9999999));
			this.fromCtl.Name = "fromCtl";
			this.fromCtl.Size = new System.Drawing.Size(52, 20);
			this.fromCtl.TabIndex = 139;
			this.fromCtl.ValueChanged += new System.EventHandler(this.fromCtl_ValueChanged);
			// 
			// toCtl
			// 
			appearance34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			appearance34.FontData.SizeInPoints = 7F;
			appearance34.ForeColor = System.Drawing.Color.LightGray;
			this.toCtl.Appearance = appearance34;
			this.toCtl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.toCtl.Location = new System.Drawing.Point(228, 83);
			this.toCtl.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
			this.toCtl.MaxValue = ((object)(9999999));
			this.toCtl.MinValue = ((object)(-9999999));
			this.toCtl.Name = "toCtl";
			this.toCtl.Size = new System.Drawing.Size(52, 20);
			this.toCtl.TabIndex = 140;
			this.toCtl.ValueChanged += new System.EventHandler(this.toCtl_ValueChanged);
			// 
			// toLabel
			// 
			appearance28.BackColor = System.Drawing.Color.Transparent;
			appearance28.FontData.BoldAsString = "False";
			appearance28.FontData.Name = "Verdana";
			appearance28.FontData.SizeInPoints = 8F;
			appearance28.ForeColor = System.Drawing.Color.LightGray;
			appearance28.TextHAlignAsString = "Center";
			appearance28.TextVAlignAsString = "Middle";
			this.toLabel.Appearance = appearance28;
			this.toLabel.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toLabel.Location = new System.Drawing.Point(206, 84);
			this.toLabel.Name = "toLabel";
			this.toLabel.Size = new System.Drawing.Size(20, 16);
			this.toLabel.TabIndex = 141;
			this.toLabel.Text = "to";
			this.toLabel.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// ChartSettingsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
			this.BackgroundImage = global::NWApp.Properties.Resources.ChartSettings;
			this.CancelButton = this.closeBtn;
			this.ClientSize = new System.Drawing.Size(292, 257);
			this.ControlBox = false;
			this.Controls.Add(this.toCtl);
			this.Controls.Add(this.fromCtl);
			this.Controls.Add(this.toLabel);
			this.Controls.Add(this.zeroBasedYCtl);
			this.Controls.Add(this.closeBtn);
			this.Controls.Add(this.chrt_5yBtn);
			this.Controls.Add(this.chrt_maxBtn);
			this.Controls.Add(this.chrt_YTDBtn);
			this.Controls.Add(this.chrt_1yBtn);
			this.Controls.Add(this.ultraTabControl);
			this.Controls.Add(this.chrt_6mBtn);
			this.Controls.Add(this.logarithmicBtn);
			this.Controls.Add(this.linearBtn);
			this.Controls.Add(this.vertScaleLbl);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.lblDrag);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.helpProvider.SetHelpKeyword(this, "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Name = "ChartSettingsForm";
			this.helpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Activated += new System.EventHandler(this.ChartSettingsForm_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AccountEntryForm_Closing);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AccountEntryForm_FormClosing);
			this.Load += new System.EventHandler(this.IrregularlyShapedForms_Load);
			this.ultraTabPageControl1.ResumeLayout(false);
			this.ultraTabPageControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorPicker1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lineWidthCtl)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			this.ultraTabPageControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorPicker2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lineWidthCtl2)).EndInit();
			this.ultraTabPageControl3.ResumeLayout(false);
			this.ultraTabPageControl3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorPicker3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lineWidthCtl3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tagsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).EndInit();
			this.ultraTabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fromCtl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toCtl)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
