/*
 * Creates or edits an account in the shared DataStore.AccountSettings2 data set through a
 * borderless dialog that has rounded corners and fades in. The title-only constructor sets
 * new-account mode, and the title-plus-ID constructor sets edit mode. Load clips the window to a
 * rounded rectangle and calls loadData. loadData finds the account row, binds the tag grid, fills
 * the type combo and ticks the tags already linked. okBtn_Click validates the name and allows at
 * most 3 checked tags. It then removes links to unticked tags, adds links to newly ticked ones,
 * accepts changes, saves and records the account ID. The first activation starts a timer that
 * raises Opacity from 0.1 to full.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NWApp.Properties;
using System.Data;
using NWApp.DataDef;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
namespace NWApp
{
    internal class AccountEntryForm2 : Form
    {
        /// <summary>
        /// Corner radius used by GetRoundedRect: it starts at 7, Load overwrites it with 9.5 before
        /// building the region, and sizeUpdate reads whatever value it holds at that point.
        /// </summary>
        private float radius = 7;
        private Color borderColor = Color.Black;
        private Color gradientColor = Color.DarkGray;
        private Color gradientColorBack = Color.FromArgb(16,16,16);
        private int _gradColorDiff = 64;
        private int _borderWidth = 1;
        private float _angle = 135f;
        private float roundRadius = 7.0f;
        /// <summary>
        /// Inset used by sizeUpdate: the rectangle starts extent pixels in and loses extent + 1
        /// from each size, so a 486-wide form gives X = 2 and width 483.
        /// </summary>
        private int extent = 2;
        /// <summary>
        /// True only between a MouseDown and a MouseUp on lblDrag; MouseMove moves the form only
        /// while it is set.
        /// </summary>
        private bool formDragging;
        private Point pointClicked;
        private string formTitle = String.Empty;
        /// <summary>
        /// Stays -1 until a constructor sets it or okBtn_Click stores the saved row's ID.
        /// </summary>
        private int accountID = -1;
        
        /// <summary>
        /// Tag IDs linked to the edited account when loadData ran; okBtn_Click compares the checked
        /// tags against it to find links to add and remove. It stays empty for a new account, so
        /// every checked tag is added.
        /// </summary>
        private List<int> accountTagList = new List<int>();
        /// <summary>
        /// Set only by the title-only constructor; every other path edits an existing account.
        /// </summary>
        bool isNewAccount = false;
        /// <summary>
        /// Row found by loadData for accountID; it stays null in new-account mode or when no row
        /// has that ID.
        /// </summary>
        AccountDefs2.ACCOUNTSRow editAccount;
        private bool loaded;

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label lblDrag;
        private Infragistics.Win.Misc.UltraButton cancelBtn;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
        private System.Windows.Forms.HelpProvider helpProvider;
        private Infragistics.Win.Misc.UltraButton okBtn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor nameCtl;
        private System.Windows.Forms.ComboBox typeCtl;
        private System.Windows.Forms.RadioButton liabilityBtn;
        private System.Windows.Forms.RadioButton isAssetBtn;
        private Infragistics.Win.UltraWinGrid.UltraGrid GRID;
        private System.Windows.Forms.BindingSource tagsBindingSource;
        private NWApp.DataDef.AccountDefs2 accountDefs2;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.Misc.UltraButton closeBtn;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// Leaves isNewAccount false and accountID at -1 and skips setUI, so loadData will look up
        /// account -1.
        /// </summary>
        public AccountEntryForm2()
        {
            this.roundRadius = this.radius;
            // Start value for the fade-in; timer_Tick raises it after the first activation.
            this.Opacity = 0.1;
            InitializeComponent();
        }

        public AccountEntryForm2(string formTitle)
        {
            this.isNewAccount = true;
            this.formTitle = formTitle;
            this.roundRadius = this.radius;
            this.Opacity = 0.1;
            InitializeComponent();
            setUI();
        }

        /// <summary>
        /// The account row itself is not read here; loadData looks it up during Load.
        /// </summary>
        public AccountEntryForm2(string formTitle, int accountID)
        {
            this.formTitle = formTitle;
            this.roundRadius = this.radius;
            this.accountID = accountID;
            this.Opacity = 0.1;
            InitializeComponent();
            setUI();
        }

        /// <summary>
        /// Gives the OK and Cancel buttons background images for the normal, pressed and hot-track
        /// states; closeBtn gets foreground Image values instead.
        /// </summary>
        private void setUI()
        {
            this.cancelBtn.Appearance.ImageBackground = Resources.CancelN;
            this.cancelBtn.PressedAppearance.ImageBackground = Resources.CancelP;
            this.cancelBtn.HotTrackAppearance.ImageBackground = Resources.CancelH;
            this.okBtn.Appearance.ImageBackground = Resources.OkN;
            this.okBtn.PressedAppearance.ImageBackground = Resources.OkP;
            this.okBtn.HotTrackAppearance.ImageBackground = Resources.OkH;
            this.closeBtn.PressedAppearance.Image = Resources.ClosePressed;
            this.closeBtn.HotTrackAppearance.Image = Resources.CloseHot;
            this.closeBtn.Appearance.Image = Resources.Close;
        }

        /// <param name="e"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // The title is drawn twice: black at (217, 8), then WhiteSmoke at (216, 7), so the
            // black copy shows as a one-pixel shadow down and to the right.
            int a = 216, b = 7;
            System.Drawing.SolidBrush bl = new System.Drawing.SolidBrush(Color.Black), gr = new System.Drawing.SolidBrush(Color.WhiteSmoke);
            e.Graphics.DrawString(this.formTitle, this.lblDrag.Font, bl, a + 1, b + 1);
            e.Graphics.DrawString(this.formTitle, this.lblDrag.Font, gr, a, b);
        }

        /// <summary>
        /// The setter only stores the text; OnPaint draws the new value the next time the form
        /// repaints.
        /// </summary>
        public string FormTitle
        {
            get { return this.formTitle; }
            set { this.formTitle = value; }
        }

        /// <summary>
        /// After OK this is the ID of the created or edited row; otherwise it is the value passed
        /// to the constructor, or -1.
        /// </summary>
        public int AccountID
        {
            get { return this.accountID; }
        }

        #region Helpers

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The region rectangle is inset 1 pixel on each side with radius 9.5, so a 486x441 form
        /// gives (1, 1, 484, 439). loadData runs last, after the region and focus are set.
        /// </summary>
        private void IrregularlyShapedForms_Load(object sender, System.EventArgs e)
        {
            this.radius = 9.5f; // rounding the edges
            RectangleF rect = new RectangleF(1, 1, this.Width - 2, this.Height - 2); // form dimensions
            GraphicsPath path = GetRoundedRect(rect, this.radius); // create rounded form
            this.Region = new Region(path);
            this.nameCtl.Focus();
            AccountEntryForm2.thisInstance = this;
            this.loadData();
        }

        /// <summary>
        /// Builds four quarter arcs clockwise from the top left by sliding one diameter-sized
        /// square to each corner; GraphicsPath joins consecutive arcs with straight edges. With
        /// radius 9.5 on (1, 1, 484, 439), the diameter is 19, the arc squares sit at x = 1 or 466
        /// and y = 1 or 421, and CloseFigure draws the final left edge.
        /// </summary>
        private GraphicsPath GetRoundedRect(RectangleF baseRect, float radius)
        {
            // if corner radius is less than or equal to zero, return the original rectangle
            if (radius <= 0.0F)
            {
                GraphicsPath mPath = new GraphicsPath();
                mPath.AddRectangle(baseRect);
                mPath.CloseFigure();
                return mPath;
            }

            // if the corner radius is greater than or equal to half the width, or height (whichever is shorter) then return a capsule instead of a lozenge
            if (radius >= (Math.Min(baseRect.Width, baseRect.Height)) / 2.0)
                return GetCapsule(baseRect);

            // create the arc for the rectangle sides and declare a graphics path object for the drawing
            float diameter = radius * 2.0F;
            // Only reached when 0 < radius < half the shorter side, so the arc squares at opposite
            // corners never overlap.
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
        /// Rounds the two short ends into half circles whose diameter is the shorter side. A 100x40
        /// rectangle gets a 40x40 arc at the left sweeping 90→270 and one at x = Right − 40
        /// sweeping 270→450; a square becomes an ellipse. Any exception falls back to an ellipse,
        /// and finally always closes the figure before returning.
        /// </summary>
        private GraphicsPath GetCapsule(RectangleF baseRect)
        {
            float diameter;
            RectangleF arc;
            GraphicsPath path = new GraphicsPath();

            try
            {
                // if the width is greater than the height
                if (baseRect.Width > baseRect.Height)
                {
                    // define the corner raidus (half the height) 
                    diameter = baseRect.Height;

                    // create the arc
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);

                    // top left arc  
                    path.AddArc(arc, 90, 180);

                    // top right arc 
                    arc.X = baseRect.Right - diameter;
                    path.AddArc(arc, 270, 180);
                }
                // if the height is greater than the width
                else if (baseRect.Width < baseRect.Height)
                {
                    // define the corner raidus (half the width) 
                    diameter = baseRect.Width;

                    // create the arc
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);

                    // top left arc 
                    path.AddArc(arc, 180, 180);

                    // bottom right arc
                    arc.Y = baseRect.Bottom - diameter;
                    path.AddArc(arc, 0, 180);
                }
                // if the width and height are equal (i.e. diameter) 
                else
                    path.AddEllipse(baseRect);
            }
            catch (Exception)
            {
                path.AddEllipse(baseRect);
            }
            finally
            {
                // close our capsule
                path.CloseFigure();
            }
            return path;
        }
        #endregion

        /// <summary>
        /// Stores the press position in lblDrag coordinates as the offset to keep under the cursor.
        /// </summary>
        private void lblDrag_MouseDown(object sender, MouseEventArgs e)
        {
            formDragging = true;
            pointClicked = new Point(e.X, e.Y);
        }

        /// <summary>
        /// The new location is the screen point of (e.X, e.Y) minus the stored offset. If the form
        /// is at (100, 100), the press was at (20, 10) and the mouse moves to (25, 13),
        /// PointToScreen gives (125, 113) and the form moves to (105, 103), the same 5,3 step the
        /// mouse made.
        /// </summary>
        private void lblDrag_MouseMove(object sender, MouseEventArgs e)
        {
            if (formDragging)
            {
                Point pointMoveTo;
                pointMoveTo = this.PointToScreen(new Point(e.X, e.Y));
                pointMoveTo.Offset(-pointClicked.X, -pointClicked.Y);
                this.Location = pointMoveTo;
            }
        }

        private void lblDrag_MouseUp(object sender, MouseEventArgs e)
        {
            formDragging = false;
        }
        
        /// <summary>
        /// Rebuilds the clipping region from an extent-inset rectangle using the current radius; a
        /// 486x441 form yields (2, 2, 483, 438). It then refreshes the bounds and repaints at once.
        /// </summary>
        private void sizeUpdate()
        {
            RectangleF rect = new RectangleF(extent, extent, this.Width - (extent + 1), this.Height - (extent + 1));
            GraphicsPath path = GetRoundedRect(rect, this.radius);
            this.Region = new Region(path);
            this.UpdateBounds();
            this.Update();
        }
        
        /// <summary>
        /// Stores the opacity as a whole percentage, e.g. 1.0 becomes 100 and 0.85 becomes 85.
        /// </summary>
        private void AccountEntryForm_Closing(object sender, CancelEventArgs e)
        {
            Globals.AccountEntryFormOpacity = (int)(this.Opacity * 100);
        }

        /// <summary>
        /// Steps run in a fixed order: validate the name, resolve the type, collect checked tags
        /// and enforce the limit, then change the data. A return before the data steps therefore
        /// leaves the data set untouched.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            if (!verifyContent())
                return;

            AccountDefs2.TYPESRow type = null;
            // Stays -1 when nothing is selected or the item is not an NWListItem, so the account
            // is saved with a null type.
            int at = -1;

            if (typeCtl.SelectedIndex != -1)
            {
                NWListItem item = typeCtl.SelectedItem as NWListItem;
                if (item != null)
                    at = item.ID;
            }
            if (at >= 0)
                type = DataStore.AccountSettings2.TYPES.FindByTypeID(at);

            // Cells whose value is not a Boolean, such as DBNull, count as unchecked.
            List<int> list = new List<int>();
            foreach (UltraGridRow r in GRID.Rows)
            {
                Boolean enabled = r.Cells["CHECKED"].Value is Boolean && (Boolean)r.Cells["CHECKED"].Value;
                if (enabled)
                {
                    list.Add((int)r.Cells["TagID"].Value);
                }
            }

            // Four or more checked tags show an error balloon on the grid. DialogResult is reset
            // to None so a modal dialog stays open, and nothing is written.
            if (list.Count > 3)
            {
                toolTipManager.SetUltraToolTip(GRID, new UltraToolTipInfo(
                    "Too many tags selected. Maximum number of tags per account is " +
                    3 +
                    "!",
                    ToolTipImage.Error, "Error", DefaultableBoolean.True));
                toolTipManager.ShowToolTip(GRID);
                this.DialogResult = DialogResult.None;
                return;
            }

            // Edit mode only: for each originally linked tag that is now unchecked, the
            // ACCOUNT_TAGS row is found with a TagID/AccountID filter and the first match is
            // removed.
            if (!isNewAccount)
            {
                foreach (int tagid in this.accountTagList)
                {
                    if (!list.Contains(tagid))
                    { // remove
                        AccountDefs2.ACCOUNT_TAGSRow[] rows = (AccountDefs2.ACCOUNT_TAGSRow[])
                            DataStore.AccountSettings2.ACCOUNT_TAGS.Select("TagID=" + tagid +
                            " AND AccountID=" + editAccount.AccountID);
                        if (rows != null && rows.Length > 0)
                        {
                            DataStore.AccountSettings2.ACCOUNT_TAGS.RemoveACCOUNT_TAGSRow(rows[0]);
                        }
                    }

                }
            }

            // The new account row is added first so that its AccountID exists before the link rows
            // refer to it.
            if (isNewAccount)
            {
                NWApp.DataDef.AccountDefs2.ACCOUNTSRow acc = DataStore.AccountSettings2.ACCOUNTS.
                    AddACCOUNTSRow(this.nameCtl.Text, type, this.isAssetBtn.Checked);
                foreach (int tagid in list)
                {
                    if (!this.accountTagList.Contains(tagid))
                    { // add
                        NWApp.DataDef.AccountDefs2.ACCOUNT_TAGSRow row =
                            (NWApp.DataDef.AccountDefs2.ACCOUNT_TAGSRow)DataStore.AccountSettings2.
                            ACCOUNT_TAGS.NewRow();
                        row.AccountID = acc.AccountID;
                        row.TagID = tagid;
                        DataStore.AccountSettings2.ACCOUNT_TAGS.AddACCOUNT_TAGSRow(row);
                    }
                }
                // Changes are accepted on the data set before DataStore.Save is called.
                DataStore.AccountSettings2.AcceptChanges();
                DataStore.Save();
                this.accountID = acc.AccountID;
            }
            else if (this.editAccount != null)
            {
                editAccount.TYPESRow = type;
                editAccount.AccountName = this.nameCtl.Text;
                editAccount.IsAsset = this.isAssetBtn.Checked;
                foreach (int tagid in list)
                {
                    if (!this.accountTagList.Contains(tagid))
                    { // add
                        NWApp.DataDef.AccountDefs2.ACCOUNT_TAGSRow row =
                            (NWApp.DataDef.AccountDefs2.ACCOUNT_TAGSRow)DataStore.AccountSettings2.
                            ACCOUNT_TAGS.NewRow();
                        row.AccountID = editAccount.AccountID;
                        row.TagID = tagid;
                        DataStore.AccountSettings2.ACCOUNT_TAGS.AddACCOUNT_TAGSRow(row);
                    }
                }
                DataStore.AccountSettings2.AcceptChanges();
                DataStore.Save();
                this.accountID = editAccount.AccountID;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closing is blocked only when the result is OK and the name is empty; Cancel and the
        /// close buttons always close.
        /// </summary>
        private void AccountEntryForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK && !verifyContent())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The only rule is a non-empty name, so a name made of spaces passes. The error balloon
        /// stays attached to nameCtl until nameCtl_Enter clears it.
        /// </summary>
        private bool verifyContent()
        {
            if (String.IsNullOrEmpty(this.nameCtl.Text))
            {
                toolTipManager.SetUltraToolTip(this.nameCtl, new UltraToolTipInfo(
                    "The account name cannot be empty!",
                    ToolTipImage.Error, "Error", DefaultableBoolean.True));
                toolTipManager.ShowToolTip(this.nameCtl);
                return false;
            }

            return true;
        }

        #region Account Editing
        /// <summary>
        /// Order matters: editAccount must be found before the link, type and field reads below.
        /// The grid is rebound to the shared data set so its rows exist before the checkboxes are
        /// set. The designer already set DataMember to TAGS.
        /// </summary>
        private void loadData()
        {
            if (!isNewAccount)
            {
                this.editAccount = DataStore.AccountSettings2.ACCOUNTS.FindByAccountID(this.accountID);
            }

            this.tagsBindingSource.DataSource = DataStore.AccountSettings2;

            if (!isNewAccount)
            {
                foreach (NWApp.DataDef.AccountDefs2.ACCOUNT_TAGSRow r in
                    DataStore.AccountSettings2.ACCOUNT_TAGS.Rows)
                {
                    if (r.AccountID == this.editAccount.AccountID)
                        this.accountTagList.Add(r.TagID);
                }
            }

            System.Collections.ArrayList typelist = new System.Collections.ArrayList();
            int sitem = -1, typeCounter = 0, tid = -1;
            
            // For a new account editAccount is null, and a typed row with a null TypeID throws on
            // read; either exception is swallowed and tid stays -1.
            try
            {
                tid = this.editAccount.TypeID;
            }
            catch
            {
                // ignore - no type found
            }

            // sitem becomes the list index of the account's type: type IDs 4, 7, 9 with account
            // TypeID 7 give sitem 1. With no match, index 0 is selected.
            foreach (AccountDefs2.TYPESRow row in DataStore.AccountSettings2.TYPES.Rows)
            {
                if (tid >= 0 && !isNewAccount && this.editAccount != null && row.TypeID == tid)
                {
                    if (sitem < 0)
                        sitem = typeCounter;
                }
                typeCounter += 1;
                typelist.Add(new NWListItem(row.TypeName, row.TypeID));
            }

            // The combo binds through the Name and ID members of NWListItem, and okBtn_Click reads
            // ID back from the selected item.
            this.typeCtl.DataSource = typelist;
            this.typeCtl.DisplayMember = "Name";
            this.typeCtl.ValueMember = "ID";
            if (sitem < 0)
                sitem = 0;
            this.typeCtl.SelectedIndex = sitem;

            // Both radio buttons are set explicitly because the designer checks Asset by default.
            if (!this.isNewAccount)
            {
                this.nameCtl.Text = this.editAccount.AccountName;
                this.isAssetBtn.Checked = this.editAccount.IsAsset;
                this.liabilityBtn.Checked = !this.isAssetBtn.Checked;
            }

            // load the checkbox values into the grid
            if (!this.isNewAccount)
            {
                foreach (UltraGridRow rw in GRID.Rows)
                {
                    int tagid = (int)rw.Cells["TagID"].Value;
                    foreach (AccountDefs2.ACCOUNT_TAGSRow r in 
                        DataStore.AccountSettings2.ACCOUNT_TAGS.Rows)
                    {
                        if (r.AccountID == this.editAccount.AccountID && tagid == r.TagID)
                        {
                            rw.Cells["CHECKED"].Value = true;
                        }
                    }
                }
                this.GRID.UpdateData();
            }
        }
        #endregion

        private void GRID_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {

        }

        /// <summary>
        /// Maps each row's TagColor to a resource image and stores a new Bitmap copy of it in the
        /// COLOR column, once per initialized row.
        /// </summary>
        private void GRID_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            UltraGridCell cell = e.Row.Cells["COLOR"];
            UltraGridCell tagColorCell = e.Row.Cells["TagColor"];
            TagColorEnum tagColor = (TagColorEnum)tagColorCell.Value;
            Bitmap image = null;
            switch (tagColor)
            {
                case TagColorEnum.None:
                    image = NWApp.Properties.Resources.empty_r;
                    break;
                case TagColorEnum.Red:
                    image = NWApp.Properties.Resources.red_r;
                    break;
                case TagColorEnum.Orange:
                    image = NWApp.Properties.Resources.orange_r;
                    break;
                case TagColorEnum.Yellow:
                    image = NWApp.Properties.Resources.yellow_r;
                    break;
                case TagColorEnum.Green:
                    image = NWApp.Properties.Resources.green_r;
                    break;
                case TagColorEnum.Blue:
                    image = NWApp.Properties.Resources.blue_r;
                    break;
                case TagColorEnum.Pink:
                    image = NWApp.Properties.Resources.pink_r;
                    break;
                case TagColorEnum.Gray:
                    image = NWApp.Properties.Resources.gray_r;
                    break;
                default:
                    image = null;
                    break;
            }
            cell.Value = new Bitmap(image);
        }

        private void GRID_AfterCellUpdate(object sender, CellEventArgs e)
        {
        }

        private void GRID_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {

        }

        /// <summary>
        /// Replacing the tooltip with an empty one clears any earlier "too many tags" balloon when
        /// the grid gets focus.
        /// </summary>
        private void GRID_Enter(object sender, EventArgs e)
        {
            toolTipManager.SetUltraToolTip(this.GRID, new UltraToolTipInfo());
        }

        private void nameCtl_Enter(object sender, EventArgs e)
        {
            toolTipManager.SetUltraToolTip(this.nameCtl, new UltraToolTipInfo());
        }

        /// <summary>
        /// Wired to both closeBtn and ultraButton1; it closes without saving and does not set
        /// DialogResult.
        /// </summary>
        private void ultraButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Counts tags whose committed Value is true, then adds one when the edited cell's Text
        /// reads "true". With 3 already checked, ticking a fourth gives 3 + 1 = 4 &gt; 3, so the
        /// cell is reset to false and a balloon is shown.
        /// </summary>
        private void GRID_CellChange(object sender, CellEventArgs e)
        {
            List<int> list = new List<int>();
            foreach (UltraGridRow r in GRID.Rows)
            {
                Boolean enabled = r.Cells["CHECKED"].Value is Boolean && (Boolean)r.Cells["CHECKED"].Value;
                if (enabled)
                {
                    list.Add((int)r.Cells["TagID"].Value);
                }
            }

            int cnt = list.Count;
            if (e.Cell.Text.ToLower().Equals("true"))
                cnt += 1;

            if (cnt > 3)
            {
                e.Cell.Value = false;
                toolTipManager.SetUltraToolTip(GRID, new UltraToolTipInfo(
                "Too many tags selected. Maximum number of tags per account is " +
                 3 +
                 "!",
                 ToolTipImage.Error, "Error", DefaultableBoolean.True));
                toolTipManager.ShowToolTip(GRID);
            }
        }

        /// <summary>
        /// Static slot that Load sets to the most recently loaded instance.
        /// </summary>
        private static AccountEntryForm2 thisInstance;

        /// <summary>
        /// Adds 0.15 every 50 ms tick: 0.1, 0.25, 0.4 and so on. After about six ticks (roughly 300
        /// ms) Form clamps the value at 1.0, and the next tick stops the timer.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (this.Opacity >= 1.0)
            {
                this.timer.Stop();
                return;
            }
            this.Opacity += 0.15;
        }

        /// <summary>
        /// Makes sure the fade-in timer starts only on the first activation, not every time the
        /// form regains focus.
        /// </summary>
        private bool acivationDone = false;
        private void Form_Activated(object sender, EventArgs e)
        {
            if (!this.lblDrag.Visible)
            {
                this.lblDrag.Visible = true;
            }
            if (this.acivationDone == false)
            {
                this.acivationDone = true;
                this.timer.Start();
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout and event wiring. OK and Cancel are the accept and cancel buttons, the
        /// window has no border or control box, and the grid starts bound to a local empty
        /// AccountDefs2 TAGS table until loadData rebinds it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TAGS", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagColor");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FK_TAGS_ACCOUNT_TAGS");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FK_TAGS_TAG_REPORTS");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COLOR", 0);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CHECKED", 1);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FK_TAGS_ACCOUNT_TAGS", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FK_TAGS_TAG_REPORTS", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReportID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID");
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
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            this.lblDrag = new System.Windows.Forms.Label();
            this.cancelBtn = new Infragistics.Win.Misc.UltraButton();
            this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.okBtn = new Infragistics.Win.Misc.UltraButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nameCtl = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.typeCtl = new System.Windows.Forms.ComboBox();
            this.isAssetBtn = new System.Windows.Forms.RadioButton();
            this.liabilityBtn = new System.Windows.Forms.RadioButton();
            this.GRID = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.label3 = new System.Windows.Forms.Label();
            this.closeBtn = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.tagsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.accountDefs2 = new NWApp.DataDef.AccountDefs2();
            ((System.ComponentModel.ISupportInitialize)(this.nameCtl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tagsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDrag
            // 
            this.lblDrag.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblDrag.BackColor = System.Drawing.Color.Transparent;
            this.lblDrag.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblDrag.Location = new System.Drawing.Point(7, -1);
            this.lblDrag.Name = "lblDrag";
            this.lblDrag.Size = new System.Drawing.Size(452, 46);
            this.lblDrag.TabIndex = 9;
            this.lblDrag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDrag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseDown);
            this.lblDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseMove);
            this.lblDrag.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseUp);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BorderColor = System.Drawing.Color.Transparent;
            appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.cancelBtn.Appearance = appearance1;
            this.cancelBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.cancelBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.helpProvider.SetHelpKeyword(this.cancelBtn, "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
            this.helpProvider.SetHelpNavigator(this.cancelBtn, System.Windows.Forms.HelpNavigator.Topic);
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BorderColor = System.Drawing.Color.Transparent;
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.cancelBtn.HotTrackAppearance = appearance2;
            this.cancelBtn.Location = new System.Drawing.Point(405, 411);
            this.cancelBtn.Name = "cancelBtn";
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BorderColor = System.Drawing.Color.Transparent;
            appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.cancelBtn.PressedAppearance = appearance3;
            this.cancelBtn.ShowFocusRect = false;
            this.helpProvider.SetShowHelp(this.cancelBtn, true);
            this.cancelBtn.ShowOutline = false;
            this.cancelBtn.Size = new System.Drawing.Size(67, 25);
            this.cancelBtn.TabIndex = 4;
            this.cancelBtn.UseAppStyling = false;
            this.cancelBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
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
            this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.BalloonTip;
            this.toolTipManager.InitialDelay = 600;
            this.toolTipManager.ToolTipImage = Infragistics.Win.ToolTipImage.Info;
            appearance5.ForeColor = System.Drawing.Color.Navy;
            this.toolTipManager.ToolTipTitleAppearance = appearance5;
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = "Help\\SelleTraHelp.chm";
            // 
            // okBtn
            // 
            this.okBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.BorderColor = System.Drawing.Color.Transparent;
            appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.okBtn.Appearance = appearance6;
            this.okBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.okBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.helpProvider.SetHelpKeyword(this.okBtn, "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
            this.helpProvider.SetHelpNavigator(this.okBtn, System.Windows.Forms.HelpNavigator.Topic);
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.BorderColor = System.Drawing.Color.Transparent;
            appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.okBtn.HotTrackAppearance = appearance7;
            this.okBtn.Location = new System.Drawing.Point(333, 411);
            this.okBtn.Name = "okBtn";
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BorderColor = System.Drawing.Color.Transparent;
            appearance8.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.okBtn.PressedAppearance = appearance8;
            this.okBtn.ShowFocusRect = false;
            this.helpProvider.SetShowHelp(this.okBtn, true);
            this.okBtn.ShowOutline = false;
            this.okBtn.Size = new System.Drawing.Size(67, 25);
            this.okBtn.TabIndex = 3;
            this.okBtn.UseAppStyling = false;
            this.okBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.LightGray;
            this.label1.Location = new System.Drawing.Point(7, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 105;
            this.label1.Text = "Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.LightGray;
            this.label2.Location = new System.Drawing.Point(7, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 106;
            this.label2.Text = "Type:";
            // 
            // nameCtl
            // 
            appearance9.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            appearance9.BorderColor = System.Drawing.Color.Gray;
            appearance9.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.nameCtl.Appearance = appearance9;
            this.nameCtl.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.nameCtl.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.nameCtl.Location = new System.Drawing.Point(51, 58);
            this.nameCtl.MaxLength = 64;
            this.nameCtl.Name = "nameCtl";
            this.nameCtl.Size = new System.Drawing.Size(264, 20);
            this.nameCtl.TabIndex = 0;
            this.nameCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.nameCtl.Enter += new System.EventHandler(this.nameCtl_Enter);
            // 
            // typeCtl
            // 
            this.typeCtl.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.typeCtl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeCtl.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.typeCtl.FormattingEnabled = true;
            this.typeCtl.Location = new System.Drawing.Point(51, 83);
            this.typeCtl.Name = "typeCtl";
            this.typeCtl.Size = new System.Drawing.Size(121, 21);
            this.typeCtl.TabIndex = 2;
            // 
            // isAssetBtn
            // 
            this.isAssetBtn.AutoSize = true;
            this.isAssetBtn.BackColor = System.Drawing.Color.Transparent;
            this.isAssetBtn.Checked = true;
            this.isAssetBtn.ForeColor = System.Drawing.Color.LightGray;
            this.isAssetBtn.Location = new System.Drawing.Point(188, 86);
            this.isAssetBtn.Name = "isAssetBtn";
            this.isAssetBtn.Size = new System.Drawing.Size(52, 17);
            this.isAssetBtn.TabIndex = 107;
            this.isAssetBtn.TabStop = true;
            this.isAssetBtn.Text = "Asset";
            this.isAssetBtn.UseVisualStyleBackColor = false;
            // 
            // liabilityBtn
            // 
            this.liabilityBtn.AutoSize = true;
            this.liabilityBtn.BackColor = System.Drawing.Color.Transparent;
            this.liabilityBtn.ForeColor = System.Drawing.Color.LightGray;
            this.liabilityBtn.Location = new System.Drawing.Point(255, 86);
            this.liabilityBtn.Name = "liabilityBtn";
            this.liabilityBtn.Size = new System.Drawing.Size(60, 17);
            this.liabilityBtn.TabIndex = 108;
            this.liabilityBtn.Text = "Liability";
            this.liabilityBtn.UseVisualStyleBackColor = false;
            // 
            // GRID
            // 
            this.GRID.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GRID.DataSource = this.tagsBindingSource;
            appearance10.AlphaLevel = 178;
            appearance10.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            appearance10.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            appearance10.FontData.Name = "Arial";
            appearance10.FontData.SizeInPoints = 8.25F;
            this.GRID.DisplayLayout.Appearance = appearance10;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            ultraGridColumn1.Header.Caption = "Tag Name";
            ultraGridColumn1.Header.VisiblePosition = 1;
            ultraGridColumn1.Width = 320;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.VisiblePosition = 2;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.Caption = "Tag Color";
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.Width = 103;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn4.Header.VisiblePosition = 5;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn5.Header.VisiblePosition = 6;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            appearance11.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance11.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraGridColumn6.CellAppearance = appearance11;
            ultraGridColumn6.DataType = typeof(System.Drawing.Bitmap);
            ultraGridColumn6.Header.Caption = "";
            ultraGridColumn6.Header.VisiblePosition = 4;
            ultraGridColumn6.MaxWidth = 23;
            ultraGridColumn6.MinWidth = 23;
            ultraGridColumn6.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Color;
            ultraGridColumn6.Width = 40;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn7.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            ultraGridColumn7.DataType = typeof(bool);
            ultraGridColumn7.Header.Caption = "";
            ultraGridColumn7.Header.VisiblePosition = 0;
            ultraGridColumn7.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7});
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn8.Header.VisiblePosition = 0;
            ultraGridColumn8.Width = 151;
            ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn9.Header.VisiblePosition = 1;
            ultraGridColumn9.Width = 103;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn8,
            ultraGridColumn9});
            ultraGridBand2.Hidden = true;
            ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn10.Header.VisiblePosition = 0;
            ultraGridColumn10.Width = 151;
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn11.Header.VisiblePosition = 1;
            ultraGridColumn11.Width = 103;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn10,
            ultraGridColumn11});
            ultraGridBand3.Hidden = true;
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.GRID.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance12.BackColor = System.Drawing.Color.LightGray;
            appearance12.FontData.Name = "Arial";
            appearance12.FontData.SizeInPoints = 8F;
            this.GRID.DisplayLayout.GroupByBox.Appearance = appearance12;
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.ForeColor = System.Drawing.Color.Gray;
            this.GRID.DisplayLayout.GroupByBox.PromptAppearance = appearance13;
            this.GRID.DisplayLayout.MaxColScrollRegions = 1;
            this.GRID.DisplayLayout.MaxRowScrollRegions = 1;
            this.GRID.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GRID.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.GRID.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.GRID.DisplayLayout.Override.CardAreaAppearance = appearance14;
            this.GRID.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance15.BackColor = System.Drawing.Color.FromArgb(98, 98, 90);
            appearance15.BackColor2 = System.Drawing.Color.FromArgb(36, 36, 36);
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance15.FontData.BoldAsString = "False";
            appearance15.FontData.Name = "Verdana";
            appearance15.FontData.SizeInPoints = 9F;
            appearance15.ForeColor = System.Drawing.Color.White;
            appearance15.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.GRID.DisplayLayout.Override.HeaderAppearance = appearance15;
            appearance16.BackColor = System.Drawing.Color.FromArgb(241, 245, 250);
            this.GRID.DisplayLayout.Override.RowAlternateAppearance = appearance16;
            appearance17.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            appearance17.FontData.Name = "Verdana";
            appearance17.FontData.SizeInPoints = 10F;
            appearance17.ForeColor = System.Drawing.Color.DimGray;
            this.GRID.DisplayLayout.Override.RowAppearance = appearance17;
            appearance18.BackColor = System.Drawing.Color.FromArgb(89, 135, 214);
            appearance18.BackColor2 = System.Drawing.Color.FromArgb(7, 59, 150);
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.RowSelectorAppearance = appearance18;
            this.GRID.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance19.BackColor = System.Drawing.Color.FromArgb(61, 128, 223);
            appearance19.BackColor2 = System.Drawing.Color.FromArgb(81, 148, 243);
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.SelectedRowAppearance = appearance19;
            this.GRID.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.GRID.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.GRID.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GRID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.GRID.Location = new System.Drawing.Point(51, 110);
            this.GRID.Name = "GRID";
            this.GRID.Size = new System.Drawing.Size(423, 295);
            this.GRID.TabIndex = 113;
            this.GRID.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GRID_AfterCellUpdate);
            this.GRID.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GRID_InitializeLayout);
            this.GRID.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GRID_InitializeRow);
            this.GRID.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GRID_CellChange);
            this.GRID.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.GRID_BeforeCellUpdate);
            this.GRID.Enter += new System.EventHandler(this.GRID_Enter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.LightGray;
            this.label3.Location = new System.Drawing.Point(7, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 114;
            this.label3.Text = "Tags:";
            // 
            // closeBtn
            // 
            appearance20.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.Appearance = appearance20;
            this.closeBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.closeBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance21.BackColor = System.Drawing.Color.Transparent;
            appearance21.BorderColor = System.Drawing.Color.Transparent;
            this.closeBtn.HotTrackAppearance = appearance21;
            this.closeBtn.Location = new System.Drawing.Point(462, 4);
            this.closeBtn.Name = "closeBtn";
            appearance22.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.PressedAppearance = appearance22;
            this.closeBtn.ShowFocusRect = false;
            this.closeBtn.ShowOutline = false;
            this.closeBtn.Size = new System.Drawing.Size(23, 23);
            this.closeBtn.TabIndex = 116;
            this.closeBtn.UseAppStyling = false;
            this.closeBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.closeBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.closeBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.closeBtn.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // ultraButton1
            // 
            appearance23.BackColor = System.Drawing.Color.Transparent;
            this.ultraButton1.Appearance = appearance23;
            this.ultraButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.ultraButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance24.BackColor = System.Drawing.Color.Transparent;
            appearance24.BorderColor = System.Drawing.Color.Transparent;
            this.ultraButton1.HotTrackAppearance = appearance24;
            this.ultraButton1.Location = new System.Drawing.Point(462, 4);
            this.ultraButton1.Name = "ultraButton1";
            appearance25.BackColor = System.Drawing.Color.Transparent;
            this.ultraButton1.PressedAppearance = appearance25;
            this.ultraButton1.ShowOutline = false;
            this.ultraButton1.Size = new System.Drawing.Size(23, 23);
            this.ultraButton1.TabIndex = 116;
            this.ultraButton1.UseAppStyling = false;
            this.ultraButton1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButton1.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButton1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // timer
            // 
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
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
            // AccountEntryForm2
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.BackgroundImage = NWApp.Properties.Resources.EditAccountForm;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(486, 441);
            this.ControlBox = false;
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.GRID);
            this.Controls.Add(this.liabilityBtn);
            this.Controls.Add(this.isAssetBtn);
            this.Controls.Add(this.typeCtl);
            this.Controls.Add(this.nameCtl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.lblDrag);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.helpProvider.SetHelpKeyword(this, "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "AccountEntryForm2";
            this.helpProvider.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Activated += new System.EventHandler(this.Form_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AccountEntryForm_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AccountEntryForm_FormClosing);
            this.Load += new System.EventHandler(this.IrregularlyShapedForms_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nameCtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tagsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
