/*
 * Runs a four-digit passcode lock window that either unlocks the application, or checks an old
 * passcode and then takes a new one. The window is borderless, clipped to a rounded shape, fades
 * in on a timer and can be dragged by its background picture. Keypad buttons and typed keys feed
 * one state machine, handlePinKeyPress. That state machine compares the entered digits with the
 * stored passcode, or collects and confirms a new one and saves it in the settings. On success,
 * enterBtn_Click hides the window, and in open mode it shows a loading window and then the main
 * window modally, placed from the saved window settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using Infragistics.Win.UltraWinEditors;
using System.Runtime.CompilerServices;

namespace NWApp
{
    public class PinForm : Form
    {
        /// <summary>
        /// Green colours prompts in the new-passcode flow and red colours error messages on msgLbl.
        /// </summary>
        private Color colorGreen = Color.FromArgb(100, 255, 100);
        private Color colorRed = Color.FromArgb(255, 146, 146);

        /// <summary>
        /// Corner radius of the rounded window region built in the constructor.
        /// </summary>
        private float radius = 13.5f;
        /// <summary>
        /// Static so the loading window is created at most once per process: enterBtn_Click only
        /// builds it while this is null and never clears it.
        /// </summary>
        public static LoadingForm LForm = null;
        /// <summary>
        /// Points at the most recently constructed PinForm, set in the constructor.
        /// </summary>
        public static PinForm Instance = null;

        /// <summary>
        /// Decides what a correct passcode leads to: OPEN opens the main window, CHANGE moves on to
        /// new-passcode entry.
        /// </summary>
        private PINSource pinSrc;
        /// <summary>
        /// Set to true only by the Escape path (-2) just before Close, so a caller can tell
        /// cancelling apart from a successful unlock.
        /// </summary>
        public bool CancelResult = false;
        /// <summary>
        /// Set once enterBtn_Click starts, after which PinForm_KeyPress ignores typed keys; keypad
        /// button clicks are not checked against it.
        /// </summary>
        private bool stopHandlingKeys = false;

        /// <summary>
        /// Drag state: true between MouseDown and MouseUp on the background picture, and
        /// pointClicked holds the grab offset inside the window.
        /// </summary>
        private bool formDragging = false;
        private Point pointClicked;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Infragistics.Win.Misc.UltraButton b1;
        private Infragistics.Win.Misc.UltraButton b2;
        private Infragistics.Win.Misc.UltraButton b3;
        private Infragistics.Win.Misc.UltraButton b7;
        private Infragistics.Win.Misc.UltraButton b8;
        private Infragistics.Win.Misc.UltraButton b9;
        private Infragistics.Win.Misc.UltraButton b6;
        private Infragistics.Win.Misc.UltraButton b5;
        private Infragistics.Win.Misc.UltraButton b4;
        private Infragistics.Win.Misc.UltraButton bDel;
        private Infragistics.Win.Misc.UltraButton b0;
        private Infragistics.Win.Misc.UltraButton bSpace;
        private UltraPictureBox img2;
        private UltraPictureBox img1;
        private UltraPictureBox img3;
        private UltraPictureBox img0;
        private Infragistics.Win.Misc.UltraLabel msgLbl;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Starts almost transparent because timer1_Tick raises Opacity in steps once
        /// PinForm_Activated starts the timer.
        /// </summary>
        public PinForm()
        {
            InitializeComponent();
            this.Opacity = 0.1;
            Instance = this;

            this.radius = 13.5f;
            // Uses the size set by InitializeComponent, so it must run after it; a 346x423 window
            // gives a rectangle at (1,1) of 344x421, and radius 13.5 is below half of 344, so a
            // rounded rectangle clips the window.
            RectangleF base_rect = new RectangleF(1, 1, this.Width - 2, this.Height - 2);

            GraphicsPath gp = GetRoundedRect(base_rect, this.radius);
            this.Region = new Region(gp);

            msgLbl.Appearance.BackColor = Color.Transparent;
            msgLbl.Appearance.ForeColor = Color.LightGray;
            msgLbl.Text = "Enter your passcode";

            // -1 marks an empty slot; updateDigitDisplay shows the empty image for it and the Del
            // path writes it back.
            for (int idx = 0; idx < 4; idx++)
            {
                digits[idx] = -1;
            }

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PinForm));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        }

        /// <summary>
        /// Builds the clip outline: a plain rectangle for a radius of zero or less, a capsule when
        /// the radius reaches half the shorter side, and otherwise four quarter arcs, one per
        /// corner.
        /// </summary>
        private GraphicsPath GetRoundedRect(RectangleF baseRect, float radius)
        {
            // if corner radius is less than or equal to zero, 
            // return the original rectangle 
            if (radius <= 0.0F)
            {
                GraphicsPath mPath1 = new GraphicsPath();
                mPath1.AddRectangle(baseRect);
                mPath1.CloseFigure();
                return mPath1;
            }

            // if the corner radius is greater than or equal to 
            // half the width, or height (whichever is shorter) 
            // then return a capsule instead of a lozenge 
            if (radius >= (Math.Min(baseRect.Width, baseRect.Height)) / 2.0)
                return GetCapsule(baseRect);

            // create the arc for the rectangle sides and declare 
            // a graphics path object for the drawing 
            float diameter = radius * 2.0F;
            // The arc box is a square of side 2 × radius (27 for 13.5) that starts in the top-left
            // corner and is moved to each corner in turn, clockwise.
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

            // The straight sides are the lines the path adds between consecutive arcs; CloseFigure
            // adds the last one, the left side from the bottom-left arc back to the top-left arc.
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Returns semicircle-ended shapes whose cap diameter is the shorter side; if building the
        /// arcs throws, an ellipse over the same rectangle is used, and the figure is closed either
        /// way.
        /// </summary>
        private GraphicsPath GetCapsule(RectangleF baseRect)
        {
            GraphicsPath path = new GraphicsPath();
            try
            {
                float diameter;
                RectangleF arc;
                if (baseRect.Width > baseRect.Height)
                {
                    // return horizontal capsule 
                    diameter = baseRect.Height;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    // Horizontal case: the left cap sweeps 180° starting at 90° (bottom), and the
                    // right cap starts at 270° (top), so the two caps joined by lines trace the
                    // outline.
                    path.AddArc(arc, 90, 180);
                    arc.X = baseRect.Right - diameter;
                    path.AddArc(arc, 270, 180);
                }
                else if (baseRect.Width < baseRect.Height)
                {
                    // return vertical capsule 
                    diameter = baseRect.Width;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    // Vertical case: the top cap sweeps from 180° (left) over the top, and the
                    // bottom cap from 0° (right) under the bottom.
                    path.AddArc(arc, 180, 180);
                    arc.Y = baseRect.Bottom - diameter;
                    path.AddArc(arc, 0, 180);
                }
                else
                {
                    // return circle 
                    path.AddEllipse(baseRect);
                }
            }
            catch (Exception)
            {
                path.AddEllipse(baseRect);
            }
            finally
            {
                path.CloseFigure();
            }
            return path;
        }

        /// <summary>
        /// Only the label text changes here; PinForm_Load later replaces it when no usable passcode
        /// is stored, so in that case the "old passcode" prompt never shows.
        /// </summary>
        public void SetSource(PINSource src)
        {
            this.pinSrc = src;
            if (pinSrc == PINSource.CHANGE)
            {
                msgLbl.Text = "Enter your old passcode";
            }
        }

        /// <summary>
        /// Completes the flow for both modes. It shrinks and shifts the window so it is out of the
        /// way, in OPEN mode shows the loading window and the main window, and finally closes
        /// itself. handlePinKeyPress calls it with null arguments.
        /// </summary>
        private void enterBtn_Click(object sender, EventArgs e)
        {
            this.stopHandlingKeys = true;

            // Reduces the window to 4x4 and moves it 50 pixels right and down; Update repaints it
            // now, before the slow main-window construction blocks the UI thread.
            Size = new Size(4, 4);
            Location = new Point(this.Location.X + 50, this.Location.Y + 50);
            this.Update();

            MainForm newMainForm = null;
            if (pinSrc == PINSource.OPEN)
            {
                if (LForm == null)
                {
                    LForm = new LoadingForm();
                    LForm.TopMost = true;
                    LForm.Opacity = 0.95;
                    LForm.Show();
                    LForm.Update();
                }
                newMainForm = new MainForm();
                newMainForm.StartPosition = FormStartPosition.Manual;
            }

            // The saved main-window bounds are read in both modes but only applied in OPEN mode,
            // where newMainForm is not null.
            int locationX = Properties.Settings.Default.LocationX;
            int locationY = Properties.Settings.Default.LocationY;
            int width = Properties.Settings.Default.Width;
            int height = Properties.Settings.Default.Height;
            int defaultMonitorHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            int defaultMonitorWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;

            if (Properties.Settings.Default.IsMaximized)
            {
                if (pinSrc == PINSource.OPEN)
                {
                    newMainForm.WindowState = FormWindowState.Maximized;
                }
            }
            else
            {
                // Saved bounds are rejected when the position is negative, or the width or height
                // is zero or larger than the primary screen; a replacement size centred on the
                // primary screen is then computed.
                if (
                    locationX < 0 ||
                    locationY < 0 ||
                    width == 0 || width > defaultMonitorWidth ||
                    height == 0 || height > defaultMonitorHeight
                )
                {
                    int newX = 0;
                    int newY = 0;
                    int newWidth = 1280;
                    int newHeight = 720;
                    // Example 1920x1080: width 1536, height (int)(1536 / 1.65) = 930, which fits,
                    // so the window is placed at ((1920−1536)/2, (1080−930)/2) = (192, 75). On
                    // 2560x1080 the height 1241 is too tall, so height becomes 864 and width
                    // (int)(864 × 1.65) = 1425.
                    if (defaultMonitorWidth > 1280)
                    {
                        newWidth = (int)(defaultMonitorWidth * 0.8);
                        newHeight = (int)(newWidth / 1.65);
                        if (newHeight > defaultMonitorHeight)
                        {
                            newHeight = (int)(defaultMonitorHeight * 0.8);
                            newWidth = (int)(newHeight * 1.65);
                        }
                    }
                    else
                    {
                        // Screens 1280 wide or narrower get their full width, and their full
                        // height only when 720 or shorter; e.g. 1280x1024 gives 1280x720 at (0,
                        // 152).
                        if (defaultMonitorWidth <= 1280)
                        {
                            newWidth = defaultMonitorWidth;
                        }
                        if (defaultMonitorHeight <= 720)
                        {
                            newHeight = defaultMonitorHeight;
                        }
                    }

                    int deltaX = defaultMonitorWidth - newWidth;
                    newX = deltaX / 2;
                    deltaX = defaultMonitorHeight - newHeight;
                    newY = deltaX / 2;
                    if (pinSrc == PINSource.OPEN)
                    {
                        newMainForm.Location = new Point(newX, newY);
                        newMainForm.Size = new Size(newWidth, newHeight);
                    }
                }
                else
                {
                    if (pinSrc == PINSource.OPEN)
                    {
                        newMainForm.Location = new Point(locationX, locationY);
                        newMainForm.Size = new Size(width, height);
                    }
                }
            }

            if (pinSrc == PINSource.OPEN)
            {
                // ShowDialog blocks until the main window closes, so this form's Close below only
                // runs after that.
                newMainForm.ShowDialog();
            }

            this.Close();
        }

        /// <summary>
        /// Reports whether a passcode has been stored, meaning the saved setting is non-empty; any
        /// exception reading the settings counts as no passcode.
        /// </summary>
        public static bool HaveToUsePIN()
        {
            try
            {
                string encrypedPin = Properties.Settings.Default.FormPositions;
                if (!string.IsNullOrEmpty(encrypedPin))
                {
                    return true;
                }
                return false; // no PIN stored yet
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Decrypts the stored value and compares the bytes at offsets 2, 4, 7 and 10 with the four
        /// entered digits. An empty setting, a Base64 or decryption error, or a too-short array all
        /// return false.
        /// </summary>
        private bool checkPIN()
        {
            try
            {
                string encrypedPin = Properties.Settings.Default.FormPositions;
                if (string.IsNullOrEmpty(encrypedPin))
                {
                    return false; // have to enter a new PIN
                }

                SimpleAES ShAES = new SimpleAES();

                byte[] encryptedPin = Convert.FromBase64String(encrypedPin);
                string decryptedTextBase64 = ShAES.Decrypt(encryptedPin);
                byte[] origBytes = Convert.FromBase64String(decryptedTextBase64);

                if (
                    origBytes[2] == digits[0] &&
                    origBytes[4] == digits[1] &&
                    origBytes[7] == digits[2] &&
                    origBytes[10] == digits[3]
                )
                {
                    return true;
                }
            }
            catch
            {

            }

            return false;
        }
        /// <summary>
        /// Produces the stored form of digits. It builds a 256-byte array where each byte equals
        /// its index, overwrites offsets 2, 4, 7 and 10 with the digits, then Base64-encodes,
        /// encrypts and Base64-encodes again. The offsets must stay in step with checkPIN and
        /// PinForm_Load; null is returned on any failure.
        /// </summary>
        private string encryptPin()
        {
            try
            {
                SimpleAES ShAES = new SimpleAES();
                byte[] origBytes = new byte[256];
                for (int idx = 0; idx < 256; idx++)
                {
                    origBytes[idx] = (byte)idx;
                }
                origBytes[2] = (byte)digits[0];
                origBytes[4] = (byte)digits[1];
                origBytes[7] = (byte)digits[2];
                origBytes[10] = (byte)digits[3];

                string encryptTextBase64 = Convert.ToBase64String(origBytes);

                byte[] encrypted = ShAES.Encrypt(encryptTextBase64);

                string encryptedTextBase64 = Convert.ToBase64String(encrypted);
                return encryptedTextBase64;
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Shows the pressed image for each filled slot (digit ≥ 0) and the empty image for slots
        /// holding -1, mapping index 0–3 to img0–img3.
        /// </summary>
        private void updateDigitDisplay()
        {
            for (int idx = 0; idx < 4; idx++)
            {
                Bitmap bmp = null;
                if (digits[idx] < 0)
                {
                    bmp = Properties.Resources.KeyEmpty;
                }
                else
                {
                    bmp = Properties.Resources.KeyPress;
                }

                switch (idx)
                {
                    case 0:
                        img0.Image = bmp;
                        break;
                    case 1:
                        img1.Image = bmp;
                        break;
                    case 2:
                        img2.Image = bmp;
                        break;
                    case 3:
                        img3.Image = bmp;
                        break;
                }
            }
        }

        /// <summary>
        /// One-based position of the next slot to fill, from 1 to 5; 5 means all four digits are
        /// in.
        /// </summary>
        int digitLocation = 1;
        int[] digits = new int[4];
        /// <summary>
        /// Holds the first entry of a new passcode until the confirming entry is compared against
        /// it.
        /// </summary>
        int[] newDigits = new int[4];
        /// <summary>
        /// Entry mode means a new passcode is being set; verify mode means the first entry is done
        /// and the confirmation is being typed.
        /// </summary>
        bool newCodeEntryMode = false;
        bool newCodeVerifyMode = false;

        /// <summary>
        /// Takes 0–9 as a digit, -1 as delete and -2 as cancel, and acts when the fourth digit
        /// arrives. Depending on the flags, it checks the old passcode, stores the first entry of a
        /// new one, or compares the confirmation and saves. Every path that stays on the form
        /// resets digits to -1 and digitLocation to 1.
        /// </summary>
        private void handlePinKeyPress(int digit)
        {
            if (digit >= 0 && digit <= 9)
            {
                digits[digitLocation - 1] = digit;
                updateDigitDisplay();
                digitLocation++;
                if (digitLocation > 4) // check
                {
                    digitLocation = 5;

                    if (newCodeEntryMode)
                    {
                        // First entry of a new passcode: it is copied to newDigits and the slots
                        // are cleared for the confirmation.
                        if (newCodeVerifyMode == false)
                        {
                            for (int idx = 0; idx < 4; idx++)
                            {
                                newDigits[idx] = digits[idx];
                            }
                            for (int idx = 0; idx < 4; idx++)
                            {
                                digits[idx] = -1;
                            }
                            newCodeVerifyMode = true;
                            digitLocation = 1;
                            msgLbl.Appearance.ForeColor = colorGreen;
                            msgLbl.Text = "Re-enter your passcode.";
                            msgLbl.Update();
                            updateDigitDisplay();
                        }
                        else
                        {
                            bool codeMatch = true;
                            for (int idx = 0; idx < 4; idx++)
                            {
                                if (newDigits[idx] != digits[idx])
                                {
                                    codeMatch = false;
                                }
                            }
                            if (codeMatch == true)
                            {
                                // A confirmed 1234 is refused because PinForm_Load treats a stored
                                // 1234 as no passcode and would ask for a new one on every start.
                                if (
                                    digits[0] == 1 &&
                                    digits[1] == 2 &&
                                    digits[2] == 3 &&
                                    digits[3] == 4
                                )
                                {
                                    newCodeVerifyMode = false;
                                    for (int idx = 0; idx < 4; idx++)
                                    {
                                        digits[idx] = -1;
                                    }
                                    digitLocation = 1;
                                    msgLbl.Appearance.ForeColor = colorRed;
                                    msgLbl.Text = "Passcode '1234' cannot be used. Try again.";
                                    msgLbl.Update();
                                    updateDigitDisplay();
                                    return;
                                }

                                // If encryption fails, nothing is saved, but the flow still
                                // continues through enterBtn_Click.
                                string encryptedPin = encryptPin();
                                if (!string.IsNullOrEmpty(encryptedPin))
                                {
                                    Properties.Settings.Default.FormPositions = encryptedPin;
                                    Properties.Settings.Default.Save();
                                }

                                // In OPEN mode this opens the main window; in CHANGE mode it only
                                // closes this form after saving.
                                enterBtn_Click(null, null);
                            }
                            else
                            {
                                // On a mismatch the whole new-passcode entry restarts, so the user
                                // must type both entries again.
                                newCodeEntryMode = true;
                                newCodeVerifyMode = false;
                                for (int idx = 0; idx < 4; idx++)
                                {
                                    digits[idx] = -1;
                                }
                                for (int idx = 0; idx < 4; idx++)
                                {
                                    newDigits[idx] = -1;
                                }
                                digitLocation = 1;
                                msgLbl.Appearance.ForeColor = colorRed;
                                msgLbl.Text = "Passcodes did not match. Try again.";
                                msgLbl.Update();
                                updateDigitDisplay();
                            }
                        }
                    }
                    else
                    {
                        // Normal mode: a stored passcode is checked, and the outcome depends on
                        // pinSrc.
                        bool res = checkPIN();
                        if (res)
                        {
                            if (pinSrc == PINSource.OPEN)
                            {
                                enterBtn_Click(null, null);
                            }
                            else if (pinSrc == PINSource.CHANGE)
                            {
                                // CHANGE mode after a correct old passcode: the same form switches
                                // into new-passcode entry.
                                newCodeEntryMode = true;
                                newCodeVerifyMode = false;
                                for (int idx = 0; idx < 4; idx++)
                                {
                                    digits[idx] = -1;
                                }
                                digitLocation = 1;
                                msgLbl.Appearance.ForeColor = colorGreen;
                                msgLbl.Text = "Enter your new passcode.";
                                msgLbl.Update();
                                updateDigitDisplay();
                            }
                        }
                        else
                        {
                            for (int idx = 0; idx < 4; idx++)
                            {
                                digits[idx] = -1;
                            }
                            digitLocation = 1;
                            msgLbl.Text = "Wrong passcode. Try again.";
                            msgLbl.Appearance.ForeColor = colorRed;
                            msgLbl.Update();
                            updateDigitDisplay();
                        }
                    }
                }
            }
            else if (digit == -1) // Del
            {
                // Deletes the last filled slot: with two digits entered, digitLocation is 3, so
                // digits[1] becomes -1 and digitLocation drops to 2; at 1 nothing is cleared and
                // it stays 1.
                if (digitLocation > 1)
                {
                    digits[digitLocation - 2] = -1;
                    updateDigitDisplay();
                }
                digitLocation--;
                if (digitLocation < 1) // check
                {
                    digitLocation = 1;
                }
            }
            else if (digit == -2) // Esc
            {
                // Sets CancelResult before closing, so the caller can see the form was cancelled.
                CancelResult = true;
                Close();
                return;
            }
        }

        private void b1_Click(object sender, EventArgs e)
        {
            handlePinKeyPress(1);
        }

        private void b2_Click(object sender, EventArgs e)
        {
            handlePinKeyPress(2);
        }

        private void b3_Click(object sender, EventArgs e)
        {
            handlePinKeyPress(3);
        }

        private void b4_Click(object sender, EventArgs e)
        {
            handlePinKeyPress(4);
        }

        private void b5_Click(object sender, EventArgs e)
        {
            handlePinKeyPress(5);
        }

        private void b6_Click(object sender, EventArgs e)
        {
            handlePinKeyPress(6);
        }

        private void b7_Click(object sender, EventArgs e)
        {
            handlePinKeyPress(7);
        }

        private void b8_Click(object sender, EventArgs e)
        {
            handlePinKeyPress(8);
        }

        private void b9_Click(object sender, EventArgs e)
        {
            handlePinKeyPress(9);
        }

        /// <summary>
        /// This button maps to -2, the cancel path, not to a digit.
        /// </summary>
        private void bSpace_Click(object sender, EventArgs e)
        {
            handlePinKeyPress(-2);
        }

        private void b0_Click(object sender, EventArgs e)
        {
            handlePinKeyPress(0);
        }

        private void bDel_Click(object sender, EventArgs e)
        {
            handlePinKeyPress(-1);
        }

        /// <summary>
        /// Typed 0–9 become digits, and '.' or Backspace (char 8) become delete; every other key,
        /// Escape included, is ignored here. KeyPreview lets the form see keys before the focused
        /// button.
        /// </summary>
        private void PinForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.stopHandlingKeys)
                return;

            if (
                ((e.KeyChar >= '0') && (e.KeyChar <= '9')) ||
                ((e.KeyChar == '.') || (e.KeyChar == 8))
            )
            {
                if ((e.KeyChar >= '0') && (e.KeyChar <= '9'))
                {
                    handlePinKeyPress(e.KeyChar - '0');
                }
                else if ((e.KeyChar == '.') || (e.KeyChar == 8))
                {
                    handlePinKeyPress(-1);
                }
            }
        }

        /// <summary>
        /// Chooses new-passcode entry when the stored value is empty, cannot be decoded or
        /// decrypted (any exception), or decodes to 1, 2, 3, 4 at the passcode offsets; otherwise
        /// the form asks for the existing passcode.
        /// </summary>
        private void PinForm_Load(object sender, EventArgs e)
        {
            newCodeEntryMode = false;
            try
            {
                string encrypedPin = Properties.Settings.Default.FormPositions;
                if (string.IsNullOrEmpty(encrypedPin))
                {
                    newCodeEntryMode = true;
                }

                SimpleAES ShAES = new SimpleAES();

                byte[] encryptedPin = Convert.FromBase64String(encrypedPin);
                string decryptedTextBase64 = ShAES.Decrypt(encryptedPin);
                byte[] origBytes = Convert.FromBase64String(decryptedTextBase64);

                if (
                    origBytes[2] == 1 &&
                    origBytes[4] == 2 &&
                    origBytes[7] == 3 &&
                    origBytes[10] == 4
                )
                {
                    newCodeEntryMode = true;
                }
            }
            catch
            {
                newCodeEntryMode = true;
            }

            // This text replaces any prompt set earlier by SetSource.
            if (newCodeEntryMode)
            {
                msgLbl.Appearance.ForeColor = colorGreen;
                msgLbl.Text = "Enter your new passcode.";
            }

            // The keys show and the fade starts also where the window is never activated (no
            // window manager).
            PinForm_Activated(this, EventArgs.Empty);
        }

        /// <summary>
        /// Guards PinForm_Activated so the reveal and the fade start happen once, whether Load or a
        /// later activation gets there first.
        /// </summary>
        private bool acivationDone = false;
        private void PinForm_Activated(object sender, EventArgs e)
        {
            if (acivationDone == false)
            {
                acivationDone = true;

                // The keypad and label start hidden in InitializeComponent; each Update paints
                // them at once instead of waiting for the message loop.
                b1.Visible = true;
                b2.Visible = true;
                b3.Visible = true;
                b4.Visible = true;
                b5.Visible = true;
                b6.Visible = true;
                b7.Visible = true;
                b8.Visible = true;
                b9.Visible = true;
                b0.Visible = true;
                bSpace.Visible = true;
                bDel.Visible = true;

                b1.Update();
                b2.Update();
                b3.Update();
                b4.Update();
                b5.Update();
                b6.Update();
                b7.Update();
                b8.Update();
                b9.Update();
                b0.Update();
                bSpace.Update();
                bDel.Update();

                msgLbl.Visible = true;
                msgLbl.Update();

                // Starts the fade-in from the constructor's 0.1 opacity.
                timer1.Start();
            }
        }

        /// <summary>
        /// The picture fills the client area from (0,0), so the mouse point is also the offset of
        /// the grab inside the window.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            formDragging = true;
            pointClicked = new Point(e.X, e.Y);
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (formDragging)
            {
                // Converts the mouse point to screen coordinates and subtracts the grab offset, so
                // the point grabbed stays under the cursor.
                Point pointMoveTo = this.PointToScreen(new Point(e.X, e.Y));
                pointMoveTo.Offset(-pointClicked.X, -pointClicked.Y);
                this.Location = pointMoveTo;
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            formDragging = false;
        }

        /// <summary>
        /// Every 50 ms tick adds 0.1 opacity, so the fade from 0.1 takes about nine or ten ticks,
        /// roughly half a second, and the timer stops once opacity reaches 1.0.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Opacity >= 1.0)
            {
                timer1.Stop();
                return;
            }
            Opacity = Opacity + 0.1;
        }

        /// <summary>
        /// Disposes the components container, which holds timer1, then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the 346x423 borderless window: twelve hidden keypad buttons, four
        /// digit-slot images, the message label and the background picture used for dragging. It
        /// also wires the Load, Activated and KeyPress handlers and sets the timer interval to 50
        /// ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance b1Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b1HotAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b1PressedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b2Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b2HotAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b2PressedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b3Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b3HotAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b3PressedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b7Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b7HotAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b7PressedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b8Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b8HotAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b8PressedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b9Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b9HotAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b9PressedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b6Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b6HotAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b6PressedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b5Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b5HotAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b5PressedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b4Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b4HotAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b4PressedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance bDelAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance bDelHotAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance bDelPressedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b0Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b0HotAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance b0PressedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance bSpaceAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance bSpaceHotAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance bSpacePressedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance img2Appearance = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PinForm));
            Infragistics.Win.Appearance img1Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance img3Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance img0Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance msgLblAppearance = new Infragistics.Win.Appearance();
            this.b1 = new Infragistics.Win.Misc.UltraButton();
            this.b2 = new Infragistics.Win.Misc.UltraButton();
            this.b3 = new Infragistics.Win.Misc.UltraButton();
            this.b7 = new Infragistics.Win.Misc.UltraButton();
            this.b8 = new Infragistics.Win.Misc.UltraButton();
            this.b9 = new Infragistics.Win.Misc.UltraButton();
            this.b6 = new Infragistics.Win.Misc.UltraButton();
            this.b5 = new Infragistics.Win.Misc.UltraButton();
            this.b4 = new Infragistics.Win.Misc.UltraButton();
            this.bDel = new Infragistics.Win.Misc.UltraButton();
            this.b0 = new Infragistics.Win.Misc.UltraButton();
            this.bSpace = new Infragistics.Win.Misc.UltraButton();
            this.img2 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.img1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.img3 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.img0 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.msgLbl = new Infragistics.Win.Misc.UltraLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // b1
            // 
            this.b1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            b1Appearance.BackColor = System.Drawing.Color.White;
            b1Appearance.ImageBackground = global::NWApp.Properties.Resources.k1;
            this.b1.Appearance = b1Appearance;
            this.b1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.b1.Cursor = System.Windows.Forms.Cursors.Hand;
            b1HotAppearance.BackColor = System.Drawing.Color.White;
            b1HotAppearance.BorderColor = System.Drawing.Color.Transparent;
            b1HotAppearance.ImageBackground = global::NWApp.Properties.Resources.k1h;
            this.b1.HotTrackAppearance = b1HotAppearance;
            this.b1.ImageSize = new System.Drawing.Size(100, 55);
            this.b1.Location = new System.Drawing.Point(22, 162);
            this.b1.Name = "b1";
            b1PressedAppearance.BackColor = System.Drawing.Color.White;
            b1PressedAppearance.ImageBackground = global::NWApp.Properties.Resources.k1p;
            this.b1.PressedAppearance = b1PressedAppearance;
            this.b1.ShowOutline = false;
            this.b1.Size = new System.Drawing.Size(100, 60);
            this.b1.TabIndex = 0;
            this.b1.UseAppStyling = false;
            this.b1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.b1.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.b1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.b1.Visible = false;
            this.b1.Click += new System.EventHandler(this.b1_Click);
            // 
            // b2
            // 
            this.b2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            b2Appearance.BackColor = System.Drawing.Color.White;
            b2Appearance.ImageBackground = global::NWApp.Properties.Resources.k2;
            this.b2.Appearance = b2Appearance;
            this.b2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.b2.Cursor = System.Windows.Forms.Cursors.Hand;
            b2HotAppearance.BackColor = System.Drawing.Color.White;
            b2HotAppearance.BorderColor = System.Drawing.Color.Transparent;
            b2HotAppearance.ImageBackground = global::NWApp.Properties.Resources.k2h;
            this.b2.HotTrackAppearance = b2HotAppearance;
            this.b2.Location = new System.Drawing.Point(123, 162);
            this.b2.Name = "b2";
            b2PressedAppearance.BackColor = System.Drawing.Color.White;
            b2PressedAppearance.Image = global::NWApp.Properties.Resources.ClosePressed;
            this.b2.PressedAppearance = b2PressedAppearance;
            this.b2.ShowOutline = false;
            this.b2.Size = new System.Drawing.Size(100, 60);
            this.b2.TabIndex = 1;
            this.b2.UseAppStyling = false;
            this.b2.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.b2.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.b2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.b2.Visible = false;
            this.b2.Click += new System.EventHandler(this.b2_Click);
            // 
            // b3
            // 
            this.b3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            b3Appearance.BackColor = System.Drawing.Color.White;
            b3Appearance.ImageBackground = global::NWApp.Properties.Resources.k3;
            this.b3.Appearance = b3Appearance;
            this.b3.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.b3.Cursor = System.Windows.Forms.Cursors.Hand;
            b3HotAppearance.BackColor = System.Drawing.Color.White;
            b3HotAppearance.BorderColor = System.Drawing.Color.Transparent;
            b3HotAppearance.ImageBackground = global::NWApp.Properties.Resources.k3h;
            this.b3.HotTrackAppearance = b3HotAppearance;
            this.b3.Location = new System.Drawing.Point(224, 162);
            this.b3.Name = "b3";
            b3PressedAppearance.BackColor = System.Drawing.Color.White;
            b3PressedAppearance.Image = global::NWApp.Properties.Resources.ClosePressed;
            this.b3.PressedAppearance = b3PressedAppearance;
            this.b3.ShowOutline = false;
            this.b3.Size = new System.Drawing.Size(100, 60);
            this.b3.TabIndex = 2;
            this.b3.UseAppStyling = false;
            this.b3.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.b3.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.b3.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.b3.Visible = false;
            this.b3.Click += new System.EventHandler(this.b3_Click);
            // 
            // b7
            // 
            this.b7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            b7Appearance.BackColor = System.Drawing.Color.White;
            b7Appearance.ImageBackground = global::NWApp.Properties.Resources.k7;
            this.b7.Appearance = b7Appearance;
            this.b7.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.b7.Cursor = System.Windows.Forms.Cursors.Hand;
            b7HotAppearance.BackColor = System.Drawing.Color.White;
            b7HotAppearance.BorderColor = System.Drawing.Color.Transparent;
            b7HotAppearance.ImageBackground = global::NWApp.Properties.Resources.k7h;
            this.b7.HotTrackAppearance = b7HotAppearance;
            this.b7.Location = new System.Drawing.Point(22, 284);
            this.b7.Name = "b7";
            b7PressedAppearance.BackColor = System.Drawing.Color.White;
            b7PressedAppearance.Image = global::NWApp.Properties.Resources.ClosePressed;
            this.b7.PressedAppearance = b7PressedAppearance;
            this.b7.ShowOutline = false;
            this.b7.Size = new System.Drawing.Size(100, 60);
            this.b7.TabIndex = 6;
            this.b7.UseAppStyling = false;
            this.b7.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.b7.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.b7.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.b7.Visible = false;
            this.b7.Click += new System.EventHandler(this.b7_Click);
            // 
            // b8
            // 
            this.b8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            b8Appearance.BackColor = System.Drawing.Color.White;
            b8Appearance.ImageBackground = global::NWApp.Properties.Resources.k8;
            this.b8.Appearance = b8Appearance;
            this.b8.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.b8.Cursor = System.Windows.Forms.Cursors.Hand;
            b8HotAppearance.BackColor = System.Drawing.Color.White;
            b8HotAppearance.BorderColor = System.Drawing.Color.Transparent;
            b8HotAppearance.ImageBackground = global::NWApp.Properties.Resources.k8h;
            this.b8.HotTrackAppearance = b8HotAppearance;
            this.b8.Location = new System.Drawing.Point(123, 284);
            this.b8.Name = "b8";
            b8PressedAppearance.BackColor = System.Drawing.Color.White;
            b8PressedAppearance.Image = global::NWApp.Properties.Resources.ClosePressed;
            this.b8.PressedAppearance = b8PressedAppearance;
            this.b8.ShowOutline = false;
            this.b8.Size = new System.Drawing.Size(100, 60);
            this.b8.TabIndex = 7;
            this.b8.UseAppStyling = false;
            this.b8.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.b8.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.b8.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.b8.Visible = false;
            this.b8.Click += new System.EventHandler(this.b8_Click);
            // 
            // b9
            // 
            this.b9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            b9Appearance.BackColor = System.Drawing.Color.White;
            b9Appearance.ImageBackground = global::NWApp.Properties.Resources.k9;
            this.b9.Appearance = b9Appearance;
            this.b9.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.b9.Cursor = System.Windows.Forms.Cursors.Hand;
            b9HotAppearance.BackColor = System.Drawing.Color.White;
            b9HotAppearance.BorderColor = System.Drawing.Color.Transparent;
            b9HotAppearance.ImageBackground = global::NWApp.Properties.Resources.k9h;
            this.b9.HotTrackAppearance = b9HotAppearance;
            this.b9.Location = new System.Drawing.Point(224, 284);
            this.b9.Name = "b9";
            b9PressedAppearance.BackColor = System.Drawing.Color.White;
            b9PressedAppearance.Image = global::NWApp.Properties.Resources.ClosePressed;
            this.b9.PressedAppearance = b9PressedAppearance;
            this.b9.ShowOutline = false;
            this.b9.Size = new System.Drawing.Size(100, 60);
            this.b9.TabIndex = 8;
            this.b9.UseAppStyling = false;
            this.b9.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.b9.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.b9.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.b9.Visible = false;
            this.b9.Click += new System.EventHandler(this.b9_Click);
            // 
            // b6
            // 
            this.b6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            b6Appearance.BackColor = System.Drawing.Color.White;
            b6Appearance.ImageBackground = global::NWApp.Properties.Resources.k6;
            this.b6.Appearance = b6Appearance;
            this.b6.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.b6.Cursor = System.Windows.Forms.Cursors.Hand;
            b6HotAppearance.BackColor = System.Drawing.Color.White;
            b6HotAppearance.BorderColor = System.Drawing.Color.Transparent;
            b6HotAppearance.ImageBackground = global::NWApp.Properties.Resources.k6h;
            this.b6.HotTrackAppearance = b6HotAppearance;
            this.b6.Location = new System.Drawing.Point(224, 223);
            this.b6.Name = "b6";
            b6PressedAppearance.BackColor = System.Drawing.Color.White;
            b6PressedAppearance.Image = global::NWApp.Properties.Resources.ClosePressed;
            this.b6.PressedAppearance = b6PressedAppearance;
            this.b6.ShowOutline = false;
            this.b6.Size = new System.Drawing.Size(100, 60);
            this.b6.TabIndex = 5;
            this.b6.UseAppStyling = false;
            this.b6.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.b6.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.b6.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.b6.Visible = false;
            this.b6.Click += new System.EventHandler(this.b6_Click);
            // 
            // b5
            // 
            this.b5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            b5Appearance.BackColor = System.Drawing.Color.White;
            b5Appearance.ImageBackground = global::NWApp.Properties.Resources.k5;
            this.b5.Appearance = b5Appearance;
            this.b5.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.b5.Cursor = System.Windows.Forms.Cursors.Hand;
            b5HotAppearance.BackColor = System.Drawing.Color.White;
            b5HotAppearance.BorderColor = System.Drawing.Color.Transparent;
            b5HotAppearance.ImageBackground = global::NWApp.Properties.Resources.k5h;
            this.b5.HotTrackAppearance = b5HotAppearance;
            this.b5.Location = new System.Drawing.Point(123, 223);
            this.b5.Name = "b5";
            b5PressedAppearance.BackColor = System.Drawing.Color.White;
            b5PressedAppearance.Image = global::NWApp.Properties.Resources.ClosePressed;
            this.b5.PressedAppearance = b5PressedAppearance;
            this.b5.ShowOutline = false;
            this.b5.Size = new System.Drawing.Size(100, 60);
            this.b5.TabIndex = 4;
            this.b5.UseAppStyling = false;
            this.b5.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.b5.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.b5.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.b5.Visible = false;
            this.b5.Click += new System.EventHandler(this.b5_Click);
            // 
            // b4
            // 
            this.b4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            b4Appearance.BackColor = System.Drawing.Color.White;
            b4Appearance.ImageBackground = global::NWApp.Properties.Resources.k4;
            this.b4.Appearance = b4Appearance;
            this.b4.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.b4.Cursor = System.Windows.Forms.Cursors.Hand;
            b4HotAppearance.BackColor = System.Drawing.Color.White;
            b4HotAppearance.BorderColor = System.Drawing.Color.Transparent;
            b4HotAppearance.ImageBackground = global::NWApp.Properties.Resources.k4h;
            this.b4.HotTrackAppearance = b4HotAppearance;
            this.b4.Location = new System.Drawing.Point(22, 223);
            this.b4.Name = "b4";
            b4PressedAppearance.BackColor = System.Drawing.Color.White;
            b4PressedAppearance.Image = global::NWApp.Properties.Resources.ClosePressed;
            this.b4.PressedAppearance = b4PressedAppearance;
            this.b4.ShowOutline = false;
            this.b4.Size = new System.Drawing.Size(100, 60);
            this.b4.TabIndex = 3;
            this.b4.UseAppStyling = false;
            this.b4.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.b4.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.b4.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.b4.Visible = false;
            this.b4.Click += new System.EventHandler(this.b4_Click);
            // 
            // bDel
            // 
            this.bDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            bDelAppearance.BackColor = System.Drawing.Color.White;
            bDelAppearance.ImageBackground = global::NWApp.Properties.Resources.del;
            this.bDel.Appearance = bDelAppearance;
            this.bDel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.bDel.Cursor = System.Windows.Forms.Cursors.Hand;
            bDelHotAppearance.BackColor = System.Drawing.Color.White;
            bDelHotAppearance.BorderColor = System.Drawing.Color.Transparent;
            bDelHotAppearance.ImageBackground = global::NWApp.Properties.Resources.delh;
            this.bDel.HotTrackAppearance = bDelHotAppearance;
            this.bDel.Location = new System.Drawing.Point(224, 345);
            this.bDel.Name = "bDel";
            bDelPressedAppearance.BackColor = System.Drawing.Color.White;
            bDelPressedAppearance.Image = global::NWApp.Properties.Resources.ClosePressed;
            this.bDel.PressedAppearance = bDelPressedAppearance;
            this.bDel.ShowOutline = false;
            this.bDel.Size = new System.Drawing.Size(100, 60);
            this.bDel.TabIndex = 11;
            this.bDel.UseAppStyling = false;
            this.bDel.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.bDel.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.bDel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bDel.Visible = false;
            this.bDel.Click += new System.EventHandler(this.bDel_Click);
            // 
            // b0
            // 
            this.b0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            b0Appearance.BackColor = System.Drawing.Color.White;
            b0Appearance.ImageBackground = global::NWApp.Properties.Resources.k0;
            this.b0.Appearance = b0Appearance;
            this.b0.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.b0.Cursor = System.Windows.Forms.Cursors.Hand;
            b0HotAppearance.BackColor = System.Drawing.Color.White;
            b0HotAppearance.BorderColor = System.Drawing.Color.Transparent;
            b0HotAppearance.ImageBackground = global::NWApp.Properties.Resources.k0h;
            this.b0.HotTrackAppearance = b0HotAppearance;
            this.b0.Location = new System.Drawing.Point(123, 345);
            this.b0.Name = "b0";
            b0PressedAppearance.BackColor = System.Drawing.Color.White;
            b0PressedAppearance.Image = global::NWApp.Properties.Resources.ClosePressed;
            this.b0.PressedAppearance = b0PressedAppearance;
            this.b0.ShowOutline = false;
            this.b0.Size = new System.Drawing.Size(100, 60);
            this.b0.TabIndex = 10;
            this.b0.UseAppStyling = false;
            this.b0.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.b0.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.b0.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.b0.Visible = false;
            this.b0.Click += new System.EventHandler(this.b0_Click);
            // 
            // bSpace
            // 
            this.bSpace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            bSpaceAppearance.BackColor = System.Drawing.Color.White;
            bSpaceAppearance.ImageBackground = global::NWApp.Properties.Resources.kexit;
            this.bSpace.Appearance = bSpaceAppearance;
            this.bSpace.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.bSpace.Cursor = System.Windows.Forms.Cursors.Hand;
            bSpaceHotAppearance.BackColor = System.Drawing.Color.White;
            bSpaceHotAppearance.BorderColor = System.Drawing.Color.Transparent;
            bSpaceHotAppearance.ImageBackground = global::NWApp.Properties.Resources.kexith;
            this.bSpace.HotTrackAppearance = bSpaceHotAppearance;
            this.bSpace.Location = new System.Drawing.Point(22, 345);
            this.bSpace.Name = "bSpace";
            bSpacePressedAppearance.BackColor = System.Drawing.Color.White;
            bSpacePressedAppearance.ImageBackground = global::NWApp.Properties.Resources.kexitp;
            this.bSpace.PressedAppearance = bSpacePressedAppearance;
            this.bSpace.ShowOutline = false;
            this.bSpace.Size = new System.Drawing.Size(100, 60);
            this.bSpace.TabIndex = 9;
            this.bSpace.UseAppStyling = false;
            this.bSpace.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.bSpace.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.bSpace.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.bSpace.Visible = false;
            this.bSpace.Click += new System.EventHandler(this.bSpace_Click);
            // 
            // img2
            // 
            img2Appearance.BackColor = System.Drawing.Color.Gainsboro;
            img2Appearance.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance16.ImageBackground")));
            this.img2.Appearance = img2Appearance;
            this.img2.BackColor = System.Drawing.Color.Transparent;
            this.img2.BorderShadowColor = System.Drawing.Color.Empty;
            this.img2.Location = new System.Drawing.Point(176, 70);
            this.img2.Name = "img2";
            this.img2.Size = new System.Drawing.Size(60, 60);
            this.img2.TabIndex = 132;
            // 
            // img1
            // 
            img1Appearance.BackColor = System.Drawing.Color.Gainsboro;
            img1Appearance.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance6.ImageBackground")));
            this.img1.Appearance = img1Appearance;
            this.img1.BackColor = System.Drawing.Color.Transparent;
            this.img1.BorderShadowColor = System.Drawing.Color.Empty;
            this.img1.Location = new System.Drawing.Point(110, 70);
            this.img1.Name = "img1";
            this.img1.Size = new System.Drawing.Size(60, 60);
            this.img1.TabIndex = 133;
            // 
            // img3
            // 
            img3Appearance.BackColor = System.Drawing.Color.Gainsboro;
            img3Appearance.ImageBackground = global::NWApp.Properties.Resources.KeyEmpty;
            this.img3.Appearance = img3Appearance;
            this.img3.BackColor = System.Drawing.Color.Transparent;
            this.img3.BorderShadowColor = System.Drawing.Color.Empty;
            this.img3.Location = new System.Drawing.Point(242, 70);
            this.img3.Name = "img3";
            this.img3.Size = new System.Drawing.Size(60, 60);
            this.img3.TabIndex = 134;
            // 
            // img0
            // 
            img0Appearance.BackColor = System.Drawing.Color.Gainsboro;
            img0Appearance.ImageBackground = global::NWApp.Properties.Resources.KeyEmpty;
            this.img0.Appearance = img0Appearance;
            this.img0.BackColor = System.Drawing.Color.Transparent;
            this.img0.BorderShadowColor = System.Drawing.Color.Empty;
            this.img0.Location = new System.Drawing.Point(44, 70);
            this.img0.Name = "img0";
            this.img0.Size = new System.Drawing.Size(60, 60);
            this.img0.TabIndex = 135;
            // 
            // msgLbl
            // 
            msgLblAppearance.FontData.BoldAsString = "True";
            msgLblAppearance.FontData.SizeInPoints = 10F;
            msgLblAppearance.ForeColor = System.Drawing.Color.LightGray;
            msgLblAppearance.ImageBackground = global::NWApp.Properties.Resources.PinBck2;
            msgLblAppearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            msgLblAppearance.TextHAlignAsString = "Center";
            msgLblAppearance.TextVAlignAsString = "Middle";
            this.msgLbl.Appearance = msgLblAppearance;
            this.msgLbl.ImageTransparentColor = System.Drawing.Color.Thistle;
            this.msgLbl.Location = new System.Drawing.Point(12, 134);
            this.msgLbl.Name = "msgLbl";
            this.msgLbl.Size = new System.Drawing.Size(322, 23);
            this.msgLbl.TabIndex = 136;
            this.msgLbl.Text = "Please enter your PIN code!";
            this.msgLbl.UseAppStyling = false;
            this.msgLbl.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            this.msgLbl.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = global::NWApp.Properties.Resources.PinBck;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(346, 423);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // PinForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Thistle;
            this.ClientSize = new System.Drawing.Size(346, 423);
            this.Controls.Add(this.b3);
            this.Controls.Add(this.b2);
            this.Controls.Add(this.b1);
            this.Controls.Add(this.img0);
            this.Controls.Add(this.img3);
            this.Controls.Add(this.img1);
            this.Controls.Add(this.img2);
            this.Controls.Add(this.msgLbl);
            this.Controls.Add(this.bDel);
            this.Controls.Add(this.b0);
            this.Controls.Add(this.bSpace);
            this.Controls.Add(this.b9);
            this.Controls.Add(this.b6);
            this.Controls.Add(this.b5);
            this.Controls.Add(this.b4);
            this.Controls.Add(this.b8);
            this.Controls.Add(this.b7);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "PinForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PIN";
            this.Load += new System.EventHandler(this.PinForm_Load);
            this.Activated += new System.EventHandler(this.PinForm_Activated);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PinForm_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
