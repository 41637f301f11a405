/*
 * Implements a borderless, rounded preferences dialog that switches between four stacked settings
 * panels (general, accounts, types and tags) and fades in when first activated. The designer code
 * places every panel at the same spot, hidden. The Load handler then shows the one matching
 * activeTab and clips the window to a rounded rectangle built by GetRoundedRect, or by GetCapsule
 * for large radii. The four visible tab buttons each show their own panel, hide the rest, swap the
 * button images and set activeTab. A label across the header drags the window. The Activated
 * handler, timer and FormClosing handler share acivationDone and Opacity to run one fade-in for
 * each showing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using NWApp.Forms.Preferences;
using NWApp.Properties;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;

namespace NWApp {
	public class PreferencesForm2 : Form {
		private enum TabsEnum {
			GENERAL, ACCOUNTS, TYPES, TAGS
		}

		private bool formDragging = false;
		private Point pointClicked;
		private static PreferencesForm2 thisInstance;
		private PictureBox closeImage;
		private PictureBox closeImage2;
        private UltraButton cancelBtn;
        private UltraToolTipManager toolTipManager;
		private HelpProvider helpProvider;

		/// <summary>
		/// Selects the panel the Load handler shows first; it then tracks the last tab clicked. It
		/// starts on ACCOUNTS, which is why the constructor gives accountsBtn its highlighted image
		/// and the other buttons their plain ones.
		/// </summary>
		TabsEnum activeTab = TabsEnum.ACCOUNTS;
        private Accounts2PrefUC accountsPrefUC1;
        private TagsPrefUC tagsPrefUC1;
        private AccTypes2PrefUC accTypesPrefUC1;

        private UltraButton generalBtn;
        private UltraButton categoryBtn;
        private UltraButton typesBtn;
        private UltraButton accountsBtn;
        private UltraPanel ultraPanel1;
		private UltraButton closeBtn;
		private Label lblDrag;
		private Timer timer;
        private UltraButton general2Btn;
		private GeneralPrefUC generalPrefUC2;
		private bool initDone = false;
		private bool init2Done = false;
        private bool showOpacitySlider = true;
        /// <summary>
        /// Corner radius for the window region; the Load handler raises it to 9.5 before clipping.
        /// </summary>
        private float radius = 7;
        private Color gradientColor = Color.DarkGray;
        private Color gradientColorBack = Color.FromArgb(16, 16, 16);
        private int _gradColorDiff = 64;
        private Color borderColor = Color.Black;
        private int _borderWidth = 1;
        private float _angle = 135;
        private float roundRadius = 7;
        private int extent = 2;
        private int titlebarHeight = 18;
        private int titleXLocation = 7;
        private string formTitle = "Preferences";

        public PreferencesForm2() {
			//Set opacity to small value to let the background become visible
			Opacity = 0.1;
			roundRadius = radius;

            InitializeComponent();


            //Added for improving drawing quality.
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);

			// Every button's normal, pressed and hover images are assigned here from resources. In
			// the tab buttons, the "H" images mark the selected tab and the "G" images the others.
			cancelBtn.Appearance.ImageBackground = Resources.CloseN;
			cancelBtn.PressedAppearance.ImageBackground = Resources.CloseP;
			cancelBtn.HotTrackAppearance.ImageBackground = Resources.CloseH;

            closeBtn.PressedAppearance.Image = Resources.ClosePressed;
            closeBtn.HotTrackAppearance.Image = Resources.CloseHot;
            closeBtn.Appearance.Image = Resources.Close;

			accountsBtn.PressedAppearance.ImageBackground = Resources.PrefAccountsH;
			accountsBtn.HotTrackAppearance.ImageBackground = Resources.PrefAccountsH;
			accountsBtn.Appearance.ImageBackground = Resources.PrefAccountsH;

			typesBtn.PressedAppearance.ImageBackground = Resources.PrefTypesH;
			typesBtn.HotTrackAppearance.ImageBackground = Resources.PrefTypesH;
			typesBtn.Appearance.ImageBackground = Resources.PrefTypesG;

			categoryBtn.PressedAppearance.ImageBackground = Resources.PrefTagsH;
			categoryBtn.HotTrackAppearance.ImageBackground = Resources.PrefTagsH;
			categoryBtn.Appearance.ImageBackground = Resources.PrefTagsG;

			general2Btn.PressedAppearance.ImageBackground = Resources.PrefGeneralH;
			general2Btn.HotTrackAppearance.ImageBackground = Resources.PrefGeneralH;
			general2Btn.Appearance.ImageBackground = Resources.PrefGeneralG;
        }

        /// <summary>
        /// Because base.OnPaint is not called, handlers attached to this form's Paint event never
        /// run. The background image is still drawn, since that happens in OnPaintBackground.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
        }


		protected override void Dispose(bool disposing) {
			  if (disposing && (components != null)) {
				components.Dispose();
			  }
			  base.Dispose(disposing);
		}

        public string FormTitle {
            get { return formTitle; }
            set { formTitle = value; }
        }

        public bool ShowOpacitySlider {
            get { return showOpacitySlider; }
            set { showOpacitySlider = value; }
        }


        /// <summary>
        /// Controls the title size, in pixel, of the form header.
        /// </summary>
        public int TitlebarHeight {
            // Applied only in the Load handler, where it replaces the drag label's designer height
            // of 53. A change made after Load has no effect until the form loads again.
            get { return titlebarHeight; }
            set { titlebarHeight = value; }
        }


        public int TitleXLocation {
            get { return titleXLocation; }
            set { titleXLocation = value; }
        }



        /// <summary>
        /// Subscribed to Layout in the designer code; it does nothing.
        /// </summary>
        private void PreferencesForm_Layout(object sender, LayoutEventArgs e) {

		}

		/// <summary>
		/// When the title default tab (accounts tab) is shown, this event will direct to the accounts tab.
		/// </summary>
		private void PreferencesForm_Shown(object sender, EventArgs e) {
			// Runs once, after the first display, whichever tab activeTab selected.
			accountsPrefUC1.SetVisible();
		}

		/// <summary>
		/// Hides each panel that does not match activeTab, then shows the matching one. This leaves
		/// exactly one panel visible even if designer flags or an earlier showing left another on.
		/// </summary>
		private void IrregularlyShapedForms_Load(object sender, EventArgs e) {
			if (activeTab != TabsEnum.GENERAL && generalPrefUC2.Visible)
				generalPrefUC2.Visible = false;
			if (activeTab != TabsEnum.ACCOUNTS && accountsPrefUC1.Visible)
				accountsPrefUC1.Visible = false;
			if (activeTab != TabsEnum.TAGS && tagsPrefUC1.Visible)
				tagsPrefUC1.Visible = false;
			if (activeTab != TabsEnum.TYPES && accTypesPrefUC1.Visible)
				accTypesPrefUC1.Visible = false;

			if (activeTab == TabsEnum.GENERAL) {
				generalPrefUC2.Visible = true;
			} else if (activeTab == TabsEnum.ACCOUNTS)
				accountsPrefUC1.Visible = true;
			else if (activeTab == TabsEnum.TYPES)
				accTypesPrefUC1.Visible = true;
			else if (activeTab == TabsEnum.TAGS)
				tagsPrefUC1.Visible = true;

			accountsBtn.Visible = true;
			typesBtn.Visible = true;
			categoryBtn.Visible = true;

            radius = 9.5f;
            // The region is inset one pixel on each side. With the designer client size of
            // 639x496, this gives a 637x494 rectangle at (1,1) with 9.5-pixel corners, that is,
            // 19-pixel arcs.
            RectangleF r = new RectangleF(1, 1, (float)(this.Width- 2), (float)(this.Height - 2));
            GraphicsPath gp = this.GetRoundedRect(r, this.radius);
            this.Region = new Region(gp);
            thisInstance = this;
            lblDrag.Size = new Size(lblDrag.Width, titlebarHeight);
		}


        /// <summary>
        /// Builds a closed path of four quarter-arcs joined by straight edges. For example, a
        /// 637x494 rectangle with radius 9.5 places 19x19 arc boxes at (1,1), (619,1), (619,476)
        /// and (1,476). A radius of zero or less gives a plain rectangle. A radius of at least half
        /// the shorter side (247 for that rectangle) gives a capsule.
        /// </summary>
        private GraphicsPath GetRoundedRect(RectangleF baseRect, float radius) {

            // if corner radius is less than or equal to zero, return the original rectangle 
            if (radius <= 0.0F) {
                GraphicsPath mPath = new GraphicsPath();
                mPath.AddRectangle(baseRect);
                mPath.CloseFigure();
                return mPath;
            }

            // if the corner radius is greater than or equal to half the width, or height (whichever is shorter) 
            // then return a capsule instead of a lozenge 
            if (radius >= (Math.Min(baseRect.Width, baseRect.Height)) / 2.0) {
                return this.GetCapsule(baseRect);
            }



            // create the arc for the rectangle sides and declare a graphics path object for the drawing 
            float diameter = radius * 2.0F;
            SizeF sizeF = new SizeF(diameter, diameter);
            RectangleF arc = new RectangleF(baseRect.Location, sizeF);
            GraphicsPath path = new GraphicsPath();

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
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Creates and returns a Capsule-shaped GraphicsPath object.
        /// </summary>
        /// <param name="baseRect"></param>
        /// <returns></returns>
        private GraphicsPath GetCapsule(RectangleF baseRect) {
            // For a wider-than-tall rectangle, two half-circles of diameter equal to the height
            // form the left and right ends. A taller one does the same top and bottom, and a
            // square becomes a circle. If any arc call throws, the whole rectangle is used as an
            // ellipse instead. The finally block closes the figure either way.
            GraphicsPath path = new GraphicsPath();
            try {
                float diameter;
                RectangleF arc;
                if (baseRect.Width > baseRect.Height) {
                    // horizontal capsule
                    diameter = baseRect.Height;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    path.AddArc(arc, 90, 180);
                    arc.X = baseRect.Right - diameter;
                    path.AddArc(arc, 270, 180);
                }
                else if (baseRect.Width < baseRect.Height) {
                    // vertical capsule
                    diameter = baseRect.Width;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    path.AddArc(arc, 180, 180);
                    arc.Y = baseRect.Bottom - diameter;
                    path.AddArc(arc, 0, 180);
                }
                else {
                    // circle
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

		private void lblDrag_MouseDown(object sender, MouseEventArgs e) {
			formDragging = true;
			// Stored in the drag label's own coordinates. Each later move subtracts it, so the
			// form shifts only by how far the mouse has moved since the press.
			pointClicked = new Point(e.X, e.Y);
		}

		private void lblDrag_MouseMove(object sender, MouseEventArgs e) {
			if (formDragging) {
				// The label's mouse point is mapped through the form's client origin. That matches
				// the form's Location only because the form has no border. For example, pressing
				// at (40,10) and moving to (45,12) shifts the form 5 right and 2 down.
				Point screenPoint = this.PointToScreen(new Point(e.X, e.Y));
				screenPoint.Offset(-pointClicked.X, -pointClicked.Y);
				this.Location = screenPoint;
            }
		}

		private void lblDrag_MouseUp(object sender, MouseEventArgs e) {
			formDragging = false;
		}

		private void closeImage_MouseEnter(object sender, EventArgs e) {
		}

        private void closeImage2_MouseLeave(object sender, EventArgs e) {
        }

        private void closeImage2_MouseDown(object sender, MouseEventArgs e) {
        }

        private void closeImage2_MouseUp(object sender, MouseEventArgs e) {
        }


        private void ultraButton1_Click(object sender, EventArgs e) {
            // Bound to closeBtn's Click in the designer code.
            closeImage2.Location = new System.Drawing.Point(closeImage2.Location.X -1, closeImage2.Location.Y - 1);
            Close();
        }

        private void sizeUpdate() {
        }

        private void PreferencesForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// Saves the current opacity as a whole percentage, so 1.0 becomes 100. The cast
			// truncates any fractional part.
			Globals.PreferencesFormOpacity = (int)(this.Opacity * 100);
        }

        private void okBtn_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer-generated layout. All four panels share location (5,57) and size 629x410 and
        /// start hidden, so only visibility decides which is shown. cancelBtn is both the form's
        /// CancelButton and a DialogResult.Cancel button, so Escape closes the dialog.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("General preferences", Infragistics.Win.ToolTipImage.Default, "General", Infragistics.Win.DefaultableBoolean.Default);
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
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			this.closeImage = new System.Windows.Forms.PictureBox();
			this.closeImage2 = new System.Windows.Forms.PictureBox();
			this.cancelBtn = new Infragistics.Win.Misc.UltraButton();
			this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.generalBtn = new Infragistics.Win.Misc.UltraButton();
			this.accountsBtn = new Infragistics.Win.Misc.UltraButton();
			this.typesBtn = new Infragistics.Win.Misc.UltraButton();
			this.categoryBtn = new Infragistics.Win.Misc.UltraButton();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
			this.general2Btn = new Infragistics.Win.Misc.UltraButton();
			this.lblDrag = new System.Windows.Forms.Label();
			this.closeBtn = new Infragistics.Win.Misc.UltraButton();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.accountsPrefUC1 = new NWApp.Forms.Preferences.Accounts2PrefUC();
			this.tagsPrefUC1 = new NWApp.Forms.Preferences.TagsPrefUC();
			this.accTypesPrefUC1 = new NWApp.Forms.Preferences.AccTypes2PrefUC();
			this.generalPrefUC2 = new NWApp.Forms.Preferences.GeneralPrefUC();
			((System.ComponentModel.ISupportInitialize)(this.closeImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.closeImage2)).BeginInit();
			this.ultraPanel1.ClientArea.SuspendLayout();
			this.ultraPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// closeImage
			// 
			this.closeImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.closeImage.BackColor = System.Drawing.Color.Transparent;
			this.closeImage.Image = global::NWApp.Properties.Resources.Close;
			this.closeImage.Location = new System.Drawing.Point(447, 42);
			this.closeImage.Name = "closeImage";
			this.closeImage.Size = new System.Drawing.Size(17, 17);
			this.closeImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.closeImage.TabIndex = 20;
			this.closeImage.TabStop = false;
			this.closeImage.Visible = false;
			this.closeImage.MouseEnter += new System.EventHandler(this.closeImage_MouseEnter);
			// 
			// closeImage2
			// 
			this.closeImage2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.closeImage2.BackColor = System.Drawing.Color.Transparent;
			this.closeImage2.Image = global::NWApp.Properties.Resources.CloseHot;
			this.closeImage2.Location = new System.Drawing.Point(470, 42);
			this.closeImage2.Name = "closeImage2";
			this.closeImage2.Size = new System.Drawing.Size(17, 17);
			this.closeImage2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.closeImage2.TabIndex = 22;
			this.closeImage2.TabStop = false;
			this.closeImage2.Visible = false;
			this.closeImage2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.closeImage2_MouseDown);
			this.closeImage2.MouseLeave += new System.EventHandler(this.closeImage2_MouseLeave);
			this.closeImage2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.closeImage2_MouseUp);
			// 
			// cancelBtn
			// 
			this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance1.BackColor = System.Drawing.Color.Transparent;
			appearance1.BorderColor = System.Drawing.Color.Transparent;
			appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.cancelBtn.Appearance = appearance1;
			this.cancelBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.cancelBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBtn.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpProvider.SetHelpKeyword(this.cancelBtn, "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
			this.helpProvider.SetHelpNavigator(this.cancelBtn, System.Windows.Forms.HelpNavigator.Topic);
			appearance2.BackColor = System.Drawing.Color.Transparent;
			appearance2.BorderColor = System.Drawing.Color.Transparent;
			appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.cancelBtn.HotTrackAppearance = appearance2;
			this.cancelBtn.Location = new System.Drawing.Point(560, 464);
			this.cancelBtn.Name = "cancelBtn";
			appearance3.BackColor = System.Drawing.Color.Transparent;
			appearance3.BorderColor = System.Drawing.Color.Transparent;
			appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.cancelBtn.PressedAppearance = appearance3;
			this.cancelBtn.ShowFocusRect = false;
			this.helpProvider.SetShowHelp(this.cancelBtn, true);
			this.cancelBtn.ShowOutline = false;
			this.cancelBtn.Size = new System.Drawing.Size(67, 25);
			this.cancelBtn.TabIndex = 103;
			this.cancelBtn.UseAppStyling = false;
			this.cancelBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
			// 
			// toolTipManager
			// 
			appearance4.BackColor = System.Drawing.Color.White;
			appearance4.BackColor2 = System.Drawing.Color.PaleGoldenrod;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
			appearance4.BorderColor = System.Drawing.Color.DarkGray;
			appearance4.ForeColor = System.Drawing.Color.MediumBlue;
			this.toolTipManager.Appearance = appearance4;
			this.toolTipManager.AutoPopDelay = 3000;
			this.toolTipManager.ContainingControl = this;
			this.toolTipManager.InitialDelay = 600;
			this.toolTipManager.ToolTipImage = Infragistics.Win.ToolTipImage.Info;
			appearance5.ForeColor = System.Drawing.Color.Navy;
			this.toolTipManager.ToolTipTitleAppearance = appearance5;
			// 
			// generalBtn
			// 
			this.generalBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.generalBtn.Location = new System.Drawing.Point(254, 7);
			this.generalBtn.Name = "generalBtn";
			this.generalBtn.Size = new System.Drawing.Size(50, 50);
			this.generalBtn.TabIndex = 105;
			ultraToolTipInfo1.ToolTipText = "General preferences";
			ultraToolTipInfo1.ToolTipTitle = "General";
			this.toolTipManager.SetUltraToolTip(this.generalBtn, ultraToolTipInfo1);
			this.generalBtn.Visible = false;
			this.generalBtn.Click += new System.EventHandler(this.generalBtn_Click);
			// 
			// accountsBtn
			// 
			appearance6.BackColor = System.Drawing.Color.Transparent;
			appearance6.BorderColor = System.Drawing.Color.Transparent;
			appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.accountsBtn.Appearance = appearance6;
			this.accountsBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.accountsBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance7.BackColor = System.Drawing.Color.Transparent;
			appearance7.BorderColor = System.Drawing.Color.Transparent;
			appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.accountsBtn.HotTrackAppearance = appearance7;
			this.accountsBtn.Location = new System.Drawing.Point(76, 9);
			this.accountsBtn.Name = "accountsBtn";
			appearance8.BackColor = System.Drawing.Color.Transparent;
			appearance8.BorderColor = System.Drawing.Color.Transparent;
			appearance8.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.accountsBtn.PressedAppearance = appearance8;
			this.accountsBtn.ShowFocusRect = false;
			this.accountsBtn.ShowOutline = false;
			this.accountsBtn.Size = new System.Drawing.Size(39, 39);
			this.accountsBtn.TabIndex = 106;
			this.accountsBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.accountsBtn.Click += new System.EventHandler(this.accountsBtn_Click);
			// 
			// typesBtn
			// 
			appearance9.BackColor = System.Drawing.Color.Transparent;
			appearance9.BorderColor = System.Drawing.Color.Transparent;
			appearance9.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.typesBtn.Appearance = appearance9;
			this.typesBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.typesBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance10.BackColor = System.Drawing.Color.Transparent;
			appearance10.BorderColor = System.Drawing.Color.Transparent;
			appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.typesBtn.HotTrackAppearance = appearance10;
			this.typesBtn.Location = new System.Drawing.Point(118, 9);
			this.typesBtn.Name = "typesBtn";
			appearance11.BackColor = System.Drawing.Color.Transparent;
			appearance11.BorderColor = System.Drawing.Color.Transparent;
			appearance11.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.typesBtn.PressedAppearance = appearance11;
			this.typesBtn.ShowFocusRect = false;
			this.typesBtn.ShowOutline = false;
			this.typesBtn.Size = new System.Drawing.Size(39, 39);
			this.typesBtn.TabIndex = 107;
			this.typesBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.typesBtn.Click += new System.EventHandler(this.typesBtn_Click);
			// 
			// categoryBtn
			// 
			appearance12.BackColor = System.Drawing.Color.Transparent;
			appearance12.BorderColor = System.Drawing.Color.Transparent;
			appearance12.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.categoryBtn.Appearance = appearance12;
			this.categoryBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.categoryBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance13.BackColor = System.Drawing.Color.Transparent;
			appearance13.BorderColor = System.Drawing.Color.Transparent;
			appearance13.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.categoryBtn.HotTrackAppearance = appearance13;
			this.categoryBtn.Location = new System.Drawing.Point(160, 9);
			this.categoryBtn.Name = "categoryBtn";
			appearance14.BackColor = System.Drawing.Color.Transparent;
			appearance14.BorderColor = System.Drawing.Color.Transparent;
			appearance14.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.categoryBtn.PressedAppearance = appearance14;
			this.categoryBtn.ShowFocusRect = false;
			this.categoryBtn.ShowOutline = false;
			this.categoryBtn.Size = new System.Drawing.Size(39, 39);
			this.categoryBtn.TabIndex = 108;
			this.categoryBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.categoryBtn.Click += new System.EventHandler(this.categoryBtn_Click);
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "Help\\MBLabHelp.chm";
			// 
			// ultraPanel1
			// 
			appearance15.BackColor = System.Drawing.Color.Transparent;
			appearance15.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.ultraPanel1.Appearance = appearance15;
			// 
			// ultraPanel1.ClientArea
			// 
			this.ultraPanel1.ClientArea.Controls.Add(this.general2Btn);
			this.ultraPanel1.ClientArea.Controls.Add(this.categoryBtn);
			this.ultraPanel1.ClientArea.Controls.Add(this.typesBtn);
			this.ultraPanel1.ClientArea.Controls.Add(this.accountsBtn);
			this.ultraPanel1.ClientArea.Controls.Add(this.lblDrag);
			this.ultraPanel1.ClientArea.Controls.Add(this.closeBtn);
			this.ultraPanel1.ClientArea.Controls.Add(this.closeImage);
			this.ultraPanel1.ClientArea.Controls.Add(this.closeImage2);
			this.ultraPanel1.ClientArea.Controls.Add(this.generalBtn);
			this.ultraPanel1.Location = new System.Drawing.Point(0, 1);
			this.ultraPanel1.Name = "ultraPanel1";
			this.ultraPanel1.Size = new System.Drawing.Size(641, 57);
			this.ultraPanel1.TabIndex = 109;
			// 
			// general2Btn
			// 
			appearance16.BackColor = System.Drawing.Color.Transparent;
			appearance16.BorderColor = System.Drawing.Color.Transparent;
			appearance16.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.general2Btn.Appearance = appearance16;
			this.general2Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.general2Btn.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance17.BackColor = System.Drawing.Color.Transparent;
			appearance17.BorderColor = System.Drawing.Color.Transparent;
			appearance17.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.general2Btn.HotTrackAppearance = appearance17;
			this.general2Btn.Location = new System.Drawing.Point(16, 9);
			this.general2Btn.Name = "general2Btn";
			appearance18.BackColor = System.Drawing.Color.Transparent;
			appearance18.BorderColor = System.Drawing.Color.Transparent;
			appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.general2Btn.PressedAppearance = appearance18;
			this.general2Btn.ShowFocusRect = false;
			this.general2Btn.ShowOutline = false;
			this.general2Btn.Size = new System.Drawing.Size(39, 39);
			this.general2Btn.TabIndex = 111;
			this.general2Btn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.general2Btn.Click += new System.EventHandler(this.general2Btn_Click);
			// 
			// lblDrag
			// 
			this.lblDrag.BackColor = System.Drawing.Color.Transparent;
			this.lblDrag.Location = new System.Drawing.Point(3, 0);
			this.lblDrag.Name = "lblDrag";
			this.lblDrag.Size = new System.Drawing.Size(599, 53);
			this.lblDrag.TabIndex = 110;
			this.lblDrag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseDown);
			this.lblDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseMove);
			this.lblDrag.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseUp);
			// 
			// closeBtn
			// 
			appearance19.BackColor = System.Drawing.Color.Transparent;
			this.closeBtn.Appearance = appearance19;
			this.closeBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.closeBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance20.BackColor = System.Drawing.Color.Transparent;
			appearance20.BorderColor = System.Drawing.Color.Transparent;
			this.closeBtn.HotTrackAppearance = appearance20;
			this.closeBtn.Location = new System.Drawing.Point(608, 6);
			this.closeBtn.Name = "closeBtn";
			appearance21.BackColor = System.Drawing.Color.Transparent;
			this.closeBtn.PressedAppearance = appearance21;
			this.closeBtn.ShowFocusRect = false;
			this.closeBtn.ShowOutline = false;
			this.closeBtn.Size = new System.Drawing.Size(23, 23);
			this.closeBtn.TabIndex = 110;
			this.closeBtn.UseAppStyling = false;
			this.closeBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.closeBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.closeBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.closeBtn.Click += new System.EventHandler(this.ultraButton1_Click);
			// 
			// timer
			// 
			this.timer.Interval = 50;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// accountsPrefUC1
			// 
			this.accountsPrefUC1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.accountsPrefUC1.BackColor = System.Drawing.Color.Transparent;
			this.accountsPrefUC1.Location = new System.Drawing.Point(5, 57);
			this.accountsPrefUC1.Name = "accountsPrefUC1";
			this.accountsPrefUC1.Size = new System.Drawing.Size(629, 410);
			this.accountsPrefUC1.TabIndex = 104;
			this.accountsPrefUC1.Visible = false;
			// 
			// tagsPrefUC1
			// 
			this.tagsPrefUC1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tagsPrefUC1.BackColor = System.Drawing.Color.Transparent;
			this.tagsPrefUC1.Location = new System.Drawing.Point(5, 57);
			this.tagsPrefUC1.Name = "tagsPrefUC1";
			this.tagsPrefUC1.Size = new System.Drawing.Size(629, 410);
			this.tagsPrefUC1.TabIndex = 104;
			this.tagsPrefUC1.Visible = false;
			// 
			// accTypesPrefUC1
			// 
			this.accTypesPrefUC1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.accTypesPrefUC1.BackColor = System.Drawing.Color.Transparent;
			this.accTypesPrefUC1.Location = new System.Drawing.Point(5, 57);
			this.accTypesPrefUC1.Name = "accTypesPrefUC1";
			this.accTypesPrefUC1.Size = new System.Drawing.Size(629, 410);
			this.accTypesPrefUC1.TabIndex = 104;
			this.accTypesPrefUC1.Visible = false;
			// 
			// generalPrefUC2
			// 
			this.generalPrefUC2.BackColor = System.Drawing.Color.Transparent;
			this.generalPrefUC2.Location = new System.Drawing.Point(5, 57);
			this.generalPrefUC2.Name = "generalPrefUC2";
			this.generalPrefUC2.Size = new System.Drawing.Size(629, 410);
			this.generalPrefUC2.TabIndex = 110;
			this.generalPrefUC2.Visible = false;
			// 
			// PreferencesForm2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.LightGray;
			this.BackgroundImage = global::NWApp.Properties.Resources.PreferencesForm;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new System.Drawing.Size(639, 496);
			this.ControlBox = false;
			this.Controls.Add(this.generalPrefUC2);
			this.Controls.Add(this.ultraPanel1);
			this.Controls.Add(this.accountsPrefUC1);
			this.Controls.Add(this.tagsPrefUC1);
			this.Controls.Add(this.accTypesPrefUC1);
			this.Controls.Add(this.cancelBtn);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.helpProvider.SetHelpKeyword(this, "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Name = "PreferencesForm2";
			this.helpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Activated += new System.EventHandler(this.PrefsForm_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PreferencesForm_Closing);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PreferencesForm2_FormClosing);
			this.Load += new System.EventHandler(this.IrregularlyShapedForms_Load);
			this.Shown += new System.EventHandler(this.PreferencesForm_Shown);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.PreferencesForm_Layout);
			((System.ComponentModel.ISupportInitialize)(this.closeImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeImage2)).EndInit();
			this.ultraPanel1.ClientArea.ResumeLayout(false);
			this.ultraPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
 
		private void cancelBtn_Click(object sender, EventArgs e) {
			this.Close();
		}


		/// <summary>
		/// Wired to generalBtn, which the designer hides. Unlike the other tab handlers, it changes
		/// no button images.
		/// </summary>
		private void generalBtn_Click(object sender, EventArgs e) {
			generalPrefUC2.Visible = true;
			accountsPrefUC1.Visible = false;
			tagsPrefUC1.Visible = false;
			accTypesPrefUC1.Visible = false;
			activeTab = TabsEnum.GENERAL;
		}

		private void accountsBtn_Click(object sender, EventArgs e) {
			accountsPrefUC1.Visible = true;
			generalPrefUC2.Visible = false;
			tagsPrefUC1.Visible = false;
			accTypesPrefUC1.Visible = false;

			typesBtn.Appearance.ImageBackground = Resources.PrefTypesG;
			accountsBtn.Appearance.ImageBackground = Resources.PrefAccountsH;
			categoryBtn.Appearance.ImageBackground = Resources.PrefTagsG;
			general2Btn.Appearance.ImageBackground = Resources.PrefGeneralG;

			// Refreshes the accounts panel's grid each time its tab is chosen, not only on first
			// display.
			accountsPrefUC1.UpdateGrid();
			activeTab = TabsEnum.ACCOUNTS;
		}

		private void typesBtn_Click(object sender, EventArgs e) {
			accTypesPrefUC1.Visible = true;
			generalPrefUC2.Visible = false;
			accountsPrefUC1.Visible = false;
			tagsPrefUC1.Visible = false;

			typesBtn.Appearance.ImageBackground = Resources.PrefTypesH;
			accountsBtn.Appearance.ImageBackground = Resources.PrefAccountsG;
			categoryBtn.Appearance.ImageBackground = Resources.PrefTagsG;
			general2Btn.Appearance.ImageBackground = Resources.PrefGeneralG;

			accTypesPrefUC1.UpdateGrid();
			activeTab = TabsEnum.TYPES;
		}

		private void categoryBtn_Click(object sender, EventArgs e) {
			tagsPrefUC1.Visible = true;
			generalPrefUC2.Visible = false;
			accountsPrefUC1.Visible = false;
			accTypesPrefUC1.Visible = false;

			typesBtn.Appearance.ImageBackground = Resources.PrefTypesG;
			accountsBtn.Appearance.ImageBackground = Resources.PrefAccountsG;
			categoryBtn.Appearance.ImageBackground = Resources.PrefTagsH;
			general2Btn.Appearance.ImageBackground = Resources.PrefGeneralG;

			tagsPrefUC1.UpdateGrid();
			activeTab = TabsEnum.TAGS;
		}

        private void general2Btn_Click(object sender, EventArgs e) {
			generalPrefUC2.Visible = true;
			tagsPrefUC1.Visible = false;
			accountsPrefUC1.Visible = false;
			accTypesPrefUC1.Visible = false;

			typesBtn.Appearance.ImageBackground = Resources.PrefTypesG;
			accountsBtn.Appearance.ImageBackground = Resources.PrefAccountsG;
			categoryBtn.Appearance.ImageBackground = Resources.PrefTagsG;
			general2Btn.Appearance.ImageBackground = Resources.PrefGeneralH;
            activeTab = TabsEnum.GENERAL;
		}

		/// <summary>
		/// Makes sure the fade-in starts only on the first activation of each showing. Later
		/// activations, for example after switching windows, leave opacity alone. FormClosing
		/// clears it again.
		/// </summary>
		private bool acivationDone = false;
		private void timer_Tick(object sender, EventArgs e) {
			// At 50 ms per tick and steps of 0.1 from 0.1, full opacity is reached after about
			// nine ticks, roughly half a second, and the timer then stops itself.
			if (Opacity >= 1) {
				timer.Stop();
			} else {
				this.Opacity += 0.1;
			}
		}

		private void PrefsForm_Activated(object sender, EventArgs e) {
			// Makes sure the header drag label is visible every time the form is activated.
			if (!lblDrag.Visible) {
				lblDrag.Visible = true;
			}
			if (!acivationDone) {
				acivationDone = true;
				timer.Start();
			}
		}

		private void PreferencesForm2_FormClosing(object sender, FormClosingEventArgs e) {
			// Puts the form back into its starting state, nearly transparent with the fade not yet
			// run, so a later showing of this same instance fades in again.
			Opacity = 0.1;
			acivationDone = false;
		}
	}
}
