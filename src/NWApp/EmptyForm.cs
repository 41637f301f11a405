/*
 * Shows a dialog with custom painting: a gradient background with rounded corners, a dark title
 * strip, and the title text with a drop shadow. On load, the window is clipped to a rounded region
 * and its opacity is restored from Globals.EmptyFormOpacity. On closing, the opacity is written
 * back, so it carries over to the next instance. The user moves the window by dragging lblDrag.
 * The close and help icons each come as a pair of stacked picture boxes that swap visibility on
 * hover and shift one pixel while pressed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.Serialization;
using NorvaVio;
using NWApp;
using Infragistics.Win.Misc;


namespace NWApp
{
	public class EmptyForm : System.Windows.Forms.Form
	{
		#region Members
		/// <summary>
		/// Angle in degrees of the background gradient in OnPaint.
		/// </summary>
		private float _angle = 135f;
		private float roundRadius = 7.0f;
		private float radius = 7.0f;			
		private System.Drawing.Color borderColor = Color.Black;
		private System.Drawing.Color gradientColor = Color.DarkGray;
		/// <summary>
		/// Dark end of the background gradient; the light end adds _gradColorDiff to each channel,
		/// so (16,16,16) becomes (80,80,80), and every channel plus the difference must stay at
		/// most 255 or Color.FromArgb throws.
		/// </summary>
		private System.Drawing.Color gradientColorBack = Color.FromArgb( 16, 16, 16 );
		private int _gradColorDiff = 64;
		private int _borderWidth = 1;
		/// <summary>
		/// Inset shared by the window region, which starts at (extent, extent), and the border
		/// rectangle size.
		/// </summary>
		private int extent = 2;
		/// <summary>
		/// Set by MouseDown and cleared by MouseUp on lblDrag; MouseMove only moves the form while
		/// it is true.
		/// </summary>
		private bool formDragging;

		/// <summary>
		/// Holds the most recently loaded instance, assigned at the end of Load.
		/// </summary>
		static EmptyForm thisInstance;
		
		private string formTitle = "";

		/// <summary>
		/// Mouse position inside lblDrag at the moment of the press, used as the drag offset.
		/// </summary>
		private Point pointClicked;
		internal Label lblDrag;
		private PictureBox helpImage2;
		private PictureBox closeImage;
		private PictureBox helpImage;
		private PictureBox closeImage2;
		private ColorSliderCtl opacitySliderCtl;
		private UltraButton cancelBtn;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.HelpProvider helpProvider;
		#endregion

		public EmptyForm()
		{
			// Keeps the painted corner radius equal to the radius used for the window region.
			roundRadius			= radius;

			InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Anti-aliasing is set on this Graphics before any drawing, so the rounded fills and
			// the text below are smoothed.
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			base.OnPaint( e );

			ExtendedGraphics g = new ExtendedGraphics(e.Graphics);

			float width = 0;
			RectangleF rectF = RectangleF.Empty;
			
			width = Convert.ToSingle( this.ClientRectangle.Width);

			//-- Fill the background --
			rectF = new RectangleF( new PointF( 0, 0 ), new SizeF( (float) (this.ClientRectangle.Width), this.ClientRectangle.Height )	);

			Brush brushBack = new System.Drawing.Drawing2D.LinearGradientBrush( rectF, 
				Color.FromArgb(gradientColorBack.R + _gradColorDiff, gradientColorBack.G + _gradColorDiff, gradientColorBack.B + _gradColorDiff), 
				gradientColorBack, _angle, false);

			// One pixel is taken off width and height so the right and bottom edges of the fill
			// stay inside the client area.
			g.FillRoundRectangle( brushBack, 0, 0 , this.ClientRectangle.Width - 1, this.ClientRectangle.Height-1, roundRadius );

			rectF.Offset(width,0);

			//-- Draw a border --
			if ( _borderWidth > 0 )
			{
				Pen pen = new Pen( borderColor, _borderWidth ); 			 
				// With extent 2, the border rectangle is one pixel smaller than the client size in
				// each direction.
				g.DrawRoundRectangle( pen, 0, 0 , this.ClientRectangle.Width - (extent - 1), this.ClientRectangle.Height-(extent - 1), roundRadius );
			}

			brushBack.Dispose();

			// The title strip is 18 pixels tall, matching lblDrag's height; with pI and pF both
			// zero it spans the full width from the top edge.
			int h1 = 18;
			int pI = 0;
			int pF = 0;
			width = Convert.ToSingle( this.ClientRectangle.Width - 2*pI);
			rectF = new RectangleF( new PointF( 0, pF ), new SizeF( (float) (this.ClientRectangle.Width - pI), h1 )	);
			Brush brushT = new System.Drawing.Drawing2D.LinearGradientBrush( rectF, 
				Color.FromArgb( gradientColor.R + _gradColorDiff, gradientColor.G + _gradColorDiff, gradientColor.B + _gradColorDiff), 
				Color.Black, 180, false);
			g.FillRoundRectangle( brushT, 0, pF, this.ClientRectangle.Width - pI, h1, 0 );

			
			rectF.Offset(width,0f);

			brushT.Dispose();

			SolidBrush brush = new SolidBrush( Color.Black );
			SolidBrush brush2 = new SolidBrush( Color.LightGray );

			// The title is drawn twice, black one pixel lower and then light gray on top, which
			// gives a shadow under the text.
			e.Graphics.DrawString(formTitle, lblDrag.Font,
				brush, 7, 3);
			e.Graphics.DrawString(formTitle, lblDrag.Font,
				brush2, 7, 2);
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}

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

		private void IrregularlyShapedForms_Load(object sender, System.EventArgs e)
		{
			// Stored opacity is raised to at least 30 percent, so a stored 10 gives Opacity 0.30
			// and the slider shows 30.
			if ( Globals.EmptyFormOpacity < 30 )
			{
				Globals.EmptyFormOpacity = 30;
			}

			this.Opacity = (double)Globals.EmptyFormOpacity/(double)100;
			opacitySliderCtl.Value = Globals.EmptyFormOpacity;


			this.SetStyle(ControlStyles.SupportsTransparentBackColor,true);

			// White pixels of each icon become transparent so the icons blend into the dark title
			// strip.
			Bitmap bitmap = (Bitmap)closeImage.Image;
			bitmap.MakeTransparent(Color.FromArgb(255,255,255));
			closeImage.Image = bitmap;

			Bitmap bitmap1 = (Bitmap)closeImage2.Image;
			bitmap1.MakeTransparent(Color.FromArgb(255,255,255));
			closeImage2.Image = bitmap1;


			bitmap = (Bitmap)helpImage.Image;
			bitmap.MakeTransparent(Color.FromArgb(255,255,255));
			helpImage.Image = bitmap;

			bitmap = (Bitmap)helpImage2.Image;
			bitmap.MakeTransparent(Color.FromArgb(255,255,255));
			helpImage2.Image = bitmap;

			// Region rectangle starts at the inset and is shortened by extent+1 on each axis;
			// corners use the full radius of 7.
			RectangleF rect = new RectangleF(extent,extent,this.Width - (extent + 1),this.Height - (extent + 1));

			GraphicsPath graphPath = GetRoundedRect(rect, radius);
			this.Region = new System.Drawing.Region(graphPath);

			thisInstance = this;
		}



		/// <summary>
		/// Traces the rounded rectangle clockwise from the top-left with four quarter arcs whose
		/// boxes are 2*radius square; GraphicsPath joins consecutive arcs with straight lines. A
		/// radius of zero or less yields a plain rectangle, and a radius of at least half the
		/// shorter side yields a capsule; for example, radius 7 on a 100 by 50 rectangle puts 14 by
		/// 14 arc boxes at each corner.
		/// </summary>
		private GraphicsPath GetRoundedRect(RectangleF baseRect, float radius) {
     
			GraphicsPath gp;
     
			if ( radius <= 0.0F ) {
				gp = new GraphicsPath();
				gp.AddRectangle(baseRect);
				gp.CloseFigure();
				return gp;
			}
     
			// If the corner radius is greater than or equal to 
			// half the width, or height (whichever is shorter) 
			// then return a capsule instead of a lozenge
			if ( radius >= (Math.Min(baseRect.Width, baseRect.Height)) / 2.0 ) {
				return GetCapsule(baseRect); 
			}
     
			// Create the arc for the rectangle sides and declare
			// a graphics path object for the drawing
			float diameter = radius * 2.0F;
			SizeF sizeF = new SizeF(diameter, diameter);
			RectangleF arc = new RectangleF(baseRect.Location, sizeF);
			gp = new GraphicsPath();
     
			// Top left  
			gp.AddArc(arc, 180, 90);
     
			// Top right
			arc.X = baseRect.Right - diameter;
			gp.AddArc(arc, 270, 90);
     
			// bottom right
			arc.Y = baseRect.Bottom - diameter;
			gp.AddArc(arc, 0, 90);
     
			// bottom left
			arc.X = baseRect.Left;
			gp.AddArc(arc, 90, 90);
     
			gp.CloseFigure();
			return gp;
		}

		/// <summary>
		/// Caps the longer axis with two half circles whose diameter is the shorter side, or draws
		/// a circle when both sides are equal. If building the arcs throws, an ellipse is added
		/// instead, and the figure is closed in every case.
		/// </summary>
		private GraphicsPath GetCapsule(RectangleF baseRect) {

			float diameter;
			RectangleF arc;
			GraphicsPath path = new GraphicsPath();
     
			try 
			{      
				if (baseRect.Width > baseRect.Height) 
				{
					// Horizontal capsule         
					diameter = baseRect.Height;
					SizeF sizeF = new SizeF(diameter, diameter);
					arc = new RectangleF(baseRect.Location, sizeF);
					// Left cap sweeps from the bottom (90) round to the top; the right cap at 270
					// completes the outline.
					path.AddArc(arc, 90, 180);
					arc.X = baseRect.Right - diameter;
					path.AddArc(arc, 270, 180);
				}      
				else if (baseRect.Width < baseRect.Height) 
				{
					// Vertical capsule
					diameter = baseRect.Width;
					SizeF sizeF = new SizeF(diameter, diameter);
					arc = new RectangleF(baseRect.Location, sizeF);         
					path.AddArc(arc, 180, 180);
					arc.Y = baseRect.Bottom - diameter;
					path.AddArc(arc, 0, 180);
				}     
				else 
				{
					// Circle         
					path.AddEllipse(baseRect);
				}
     
			}
			catch (Exception) {
				path.AddEllipse(baseRect);
			}
			finally {
				path.CloseFigure();
			}
     
			return path;
		}


		private void lblDrag_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			formDragging = true;
			pointClicked = new Point(e.X,e.Y);
		}
		
		private void lblDrag_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(formDragging) 
			{
				Point pointMoveTo;
				// Converts the current mouse position to screen coordinates and subtracts the
				// press offset to get the new form location.
				pointMoveTo = this.PointToScreen(new Point(e.X,e.Y));
				pointMoveTo.Offset(-pointClicked.X,-pointClicked.Y);
				this.Location = pointMoveTo;
			}
		}
		
		private void lblDrag_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			formDragging = false;
		}

		/// <summary>
		/// Hides the normal close icon and shows its stacked hover twin; the twin's MouseLeave
		/// reverses this.
		/// </summary>
		private void closeImage_MouseEnter(object sender, System.EventArgs e)
		{
			closeImage.Visible = false;
			closeImage2.Visible = true;

			closeImage2.Cursor = Cursors.Hand;
		}

		private void closeImage2_MouseLeave(object sender, System.EventArgs e)
		{
			closeImage.Visible = true;
			closeImage2.Visible = false;

			closeImage2.Cursor = Cursors.Default;
		}

		private void closeImage2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The icon moves one pixel down and right while pressed; MouseUp moves it back.
			closeImage2.Location = new Point(closeImage2.Location.X+1,	closeImage2.Location.Y+1);
		}

		private void closeImage2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			closeImage2.Location = new Point(closeImage2.Location.X-1,	closeImage2.Location.Y-1);
			
            // Closes only on release over the hover icon, after restoring its position.
            this.Close();
		}

		/// <summary>
		/// Values under 20 snap back to 20 without changing Opacity; otherwise, for example, 81
		/// sets Opacity to 0.81.
		/// </summary>
		private void opacitySliderCtl_ValueChanging(object sender, System.EventArgs e)
		{
			if(opacitySliderCtl.Value >= 20)
			{
				this.Opacity = (double)opacitySliderCtl.Value/100;
			}
			else
			{
				opacitySliderCtl.Value = 20;
			}
		}

		private void opacitySliderCtl_ValueChanged(object sender, System.EventArgs e)
		{
		}
        
		private void helpImage_MouseEnter(object sender, System.EventArgs e)
		{
			helpImage.Visible = false;
			helpImage2.Visible = true;

			helpImage2.Cursor = Cursors.Hand;
		}

		/// <summary>
		/// Same pressed-offset effect as the close icon, undone in helpImage2_MouseUp.
		/// </summary>
		private void helpImage2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			helpImage2.Location = new Point(helpImage2.Location.X+1,	helpImage2.Location.Y+1);
		}

		private void helpImage2_MouseLeave(object sender, System.EventArgs e)
		{
			helpImage.Visible = true;
			helpImage2.Visible = false;

			helpImage2.Cursor = Cursors.Default;
		}

		private void helpImage2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			helpImage2.Location = new Point(helpImage2.Location.X-1,	helpImage2.Location.Y-1);
			// Opens the help file by relative path at the topic also registered with helpProvider.
			System.Windows.Forms.Help.ShowHelp(this, "Help\\SelleTraHelp.chm", "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
			
		}
		
		/// <summary>
		/// Rebuilds the window region exactly as Load does, then updates bounds and repaints.
		/// </summary>
		private void sizeUpdate()
		{	
			RectangleF rect = new RectangleF(extent,extent,this.Width - (extent + 1),this.Height - (extent + 1));
			GraphicsPath graphPath = GetRoundedRect(rect, radius);
			this.Region = new System.Drawing.Region(graphPath); 
			this.UpdateBounds();
			this.Update();
		}

		private void EmptyForm_Closing(object sender, CancelEventArgs e)
		{
			// Stores opacity as a whole percent, truncated; this value is what Load reads back.
			Globals.EmptyFormOpacity = (int)(Opacity * 100);
		}

		private void okBtn_Click(object sender, System.EventArgs e)
		{
			// Sets DialogResult before closing so a caller of ShowDialog receives OK.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void EmptyForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmptyForm));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Move the slider to change opacity of this form.", Infragistics.Win.ToolTipImage.Default, "Window opacity control", Infragistics.Win.DefaultableBoolean.Default);
			this.lblDrag = new System.Windows.Forms.Label();
			this.helpImage2 = new System.Windows.Forms.PictureBox();
			this.closeImage = new System.Windows.Forms.PictureBox();
			this.helpImage = new System.Windows.Forms.PictureBox();
			this.closeImage2 = new System.Windows.Forms.PictureBox();
			this.cancelBtn = new Infragistics.Win.Misc.UltraButton();
			this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.opacitySliderCtl = new NorvaVio.ColorSliderCtl();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.helpImage2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.closeImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.closeImage2)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDrag
			// 
			this.lblDrag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDrag.BackColor = System.Drawing.Color.Transparent;
			this.lblDrag.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDrag.Location = new System.Drawing.Point(7, -1);
			this.lblDrag.Name = "lblDrag";
			this.lblDrag.Size = new System.Drawing.Size(385, 18);
			this.lblDrag.TabIndex = 9;
			this.lblDrag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseMove);
			this.lblDrag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseDown);
			this.lblDrag.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseUp);
			// 
			// helpImage2
			// 
			this.helpImage2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpImage2.BackColor = System.Drawing.Color.Transparent;
			this.helpImage2.Image = ((System.Drawing.Image)(resources.GetObject("helpImage2.Image")));
			this.helpImage2.Location = new System.Drawing.Point(384, 3);
			this.helpImage2.Name = "helpImage2";
			this.helpImage2.Size = new System.Drawing.Size(14, 14);
			this.helpImage2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.helpImage2.TabIndex = 21;
			this.helpImage2.TabStop = false;
			this.helpImage2.Visible = false;
			this.helpImage2.MouseLeave += new System.EventHandler(this.helpImage2_MouseLeave);
			this.helpImage2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.helpImage2_MouseDown);
			this.helpImage2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.helpImage2_MouseUp);
			// 
			// closeImage
			// 
			this.closeImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.closeImage.BackColor = System.Drawing.Color.Transparent;
			this.closeImage.Image = ((System.Drawing.Image)(resources.GetObject("closeImage.Image")));
			this.closeImage.Location = new System.Drawing.Point(402, 3);
			this.closeImage.Name = "closeImage";
			this.closeImage.Size = new System.Drawing.Size(14, 14);
			this.closeImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.closeImage.TabIndex = 20;
			this.closeImage.TabStop = false;
			this.closeImage.MouseEnter += new System.EventHandler(this.closeImage_MouseEnter);
			// 
			// helpImage
			// 
			this.helpImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpImage.BackColor = System.Drawing.Color.Transparent;
			this.helpImage.Image = ((System.Drawing.Image)(resources.GetObject("helpImage.Image")));
			this.helpImage.Location = new System.Drawing.Point(384, 3);
			this.helpImage.Name = "helpImage";
			this.helpImage.Size = new System.Drawing.Size(14, 14);
			this.helpImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.helpImage.TabIndex = 23;
			this.helpImage.TabStop = false;
			this.helpImage.Visible = false;
			this.helpImage.MouseEnter += new System.EventHandler(this.helpImage_MouseEnter);
			// 
			// closeImage2
			// 
			this.closeImage2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.closeImage2.BackColor = System.Drawing.Color.Transparent;
			this.closeImage2.Image = ((System.Drawing.Image)(resources.GetObject("closeImage2.Image")));
			this.closeImage2.Location = new System.Drawing.Point(402, 3);
			this.closeImage2.Name = "closeImage2";
			this.closeImage2.Size = new System.Drawing.Size(14, 14);
			this.closeImage2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.closeImage2.TabIndex = 22;
			this.closeImage2.TabStop = false;
			this.closeImage2.Visible = false;
			this.closeImage2.MouseLeave += new System.EventHandler(this.closeImage2_MouseLeave);
			this.closeImage2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.closeImage2_MouseDown);
			this.closeImage2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.closeImage2_MouseUp);
			// 
			// cancelBtn
			// 
			this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
			this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBtn.Font = new System.Drawing.Font("Tahoma", 7F);
			this.helpProvider.SetHelpKeyword(this.cancelBtn, "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
			this.helpProvider.SetHelpNavigator(this.cancelBtn, System.Windows.Forms.HelpNavigator.Topic);
			this.cancelBtn.Location = new System.Drawing.Point(347, 396);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.ShowFocusRect = false;
			this.helpProvider.SetShowHelp(this.cancelBtn, true);
			this.cancelBtn.Size = new System.Drawing.Size(60, 18);
			this.cancelBtn.TabIndex = 103;
			this.cancelBtn.Text = "&Cancel";
			this.cancelBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// toolTipManager
			// 
			appearance1.BackColor = System.Drawing.Color.White;
			appearance1.BackColor2 = System.Drawing.Color.PaleGoldenrod;
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
			appearance1.BorderColor = System.Drawing.Color.DarkGray;
			appearance1.ForeColor = System.Drawing.Color.MediumBlue;
			this.toolTipManager.Appearance = appearance1;
			this.toolTipManager.AutoPopDelay = 3000;
			this.toolTipManager.ContainingControl = this;
			this.toolTipManager.InitialDelay = 600;
			this.toolTipManager.ToolTipImage = Infragistics.Win.ToolTipImage.Info;
			appearance2.ForeColor = System.Drawing.Color.Navy;
			this.toolTipManager.ToolTipTitleAppearance = appearance2;
			// 
			// opacitySliderCtl
			// 
			this.opacitySliderCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.opacitySliderCtl.BackColor = System.Drawing.Color.Transparent;
			this.opacitySliderCtl.GradientBarHeight = 4;
			this.opacitySliderCtl.GradientColor = System.Drawing.Color.Black;
			this.opacitySliderCtl.GradientColorTo = System.Drawing.Color.WhiteSmoke;
			this.opacitySliderCtl.GraphPen = System.Drawing.Color.DimGray;
			this.opacitySliderCtl.Location = new System.Drawing.Point(303, 6);
			this.opacitySliderCtl.Maximum = 100;
			this.opacitySliderCtl.Name = "opacitySliderCtl";
			this.opacitySliderCtl.Size = new System.Drawing.Size(69, 8);
			this.opacitySliderCtl.SliderBVisible = false;
			this.opacitySliderCtl.SliderCVisible = false;
			this.opacitySliderCtl.SliderImageA = ((System.Drawing.Bitmap)(resources.GetObject("opacitySliderCtl.SliderImageA")));
			this.opacitySliderCtl.SliderImageB = ((System.Drawing.Bitmap)(resources.GetObject("opacitySliderCtl.SliderImageB")));
			this.opacitySliderCtl.SliderImageC = ((System.Drawing.Bitmap)(resources.GetObject("opacitySliderCtl.SliderImageC")));
			this.opacitySliderCtl.SliderImageTransparentColor = System.Drawing.Color.White;
			this.opacitySliderCtl.SliderOffsetFromTop = 0;
			this.opacitySliderCtl.TabIndex = 24;
			this.opacitySliderCtl.ToolTipBorderColor = System.Drawing.Color.DarkGray;
			this.opacitySliderCtl.ToolTipGradColorDiff = 0;
			this.opacitySliderCtl.ToolTipGradientColor = System.Drawing.Color.LemonChiffon;
			this.opacitySliderCtl.ToolTipHeight = 14;
			this.opacitySliderCtl.ToolTipOffsetX = 20;
			this.opacitySliderCtl.ToolTipOffsetY = 8;
			this.opacitySliderCtl.ToolTipOpacity = 0.85F;
			this.opacitySliderCtl.ToolTipRoundRadius = 4;
			this.opacitySliderCtl.TooltipSuffix = " %";
			this.opacitySliderCtl.ToolTipTextColor = System.Drawing.Color.Gray;
			this.opacitySliderCtl.ToolTipWidth = 40;
			ultraToolTipInfo1.ToolTipText = "Move the slider to change opacity of this form.";
			ultraToolTipInfo1.ToolTipTitle = "Window opacity control";
			this.toolTipManager.SetUltraToolTip(this.opacitySliderCtl, ultraToolTipInfo1);
			this.opacitySliderCtl.Value = 81;
			this.opacitySliderCtl.ValueB = 20;
			this.opacitySliderCtl.ValueC = 20;
			this.opacitySliderCtl.Visible = false;
			this.opacitySliderCtl.ValueChanging += new System.EventHandler(this.opacitySliderCtl_ValueChanging);
			this.opacitySliderCtl.ValueChanged += new System.EventHandler(this.opacitySliderCtl_ValueChanged);
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "Help\\SelleTraHelp.chm";
			// 
			// EmptyForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(36)), ((System.Byte)(36)), ((System.Byte)(36)));
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new System.Drawing.Size(419, 421);
			this.ControlBox = false;
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.opacitySliderCtl);
			this.Controls.Add(this.helpImage);
			this.Controls.Add(this.closeImage2);
			this.Controls.Add(this.helpImage2);
			this.Controls.Add(this.closeImage);
			this.Controls.Add(this.lblDrag);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.helpProvider.SetHelpKeyword(this, "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Name = "EmptyForm";
			this.helpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.IrregularlyShapedForms_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EmptyForm_Closing);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EmptyForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.helpImage2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeImage2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
