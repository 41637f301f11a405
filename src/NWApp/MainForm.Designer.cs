using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using System.Drawing;
using System.Net.Sockets;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

using NWApp;
using NWApp.DataDef;
using Infragistics.Win;

using System.Xml.Serialization;
using System.Reflection;

using System.ComponentModel;

namespace NWApp{
    public partial class MainForm : LonghornForm{

        private Control activeCtl;

        private NetWorthAll_UC nwUC;
        private NetWorthHist_UC nwHistUC;

        private Empty_UC emptyUC;

        private Type_UC typeUC;
        
        private Report_UC reportUC;
        private Distribution_UC distribUC;
        private TypesAll_UC typesAllUC;

        public static bool IsInModalState = false;

        public static MainForm Instance;

        bool m_bLayoutCalled;
        public static bool IsRegistered = false;

        private bool backgroundGUIInstantiationInProgress = true;

        public MainForm()
        {
            InitializeComponent();

            postInit();

            delReportBtn.Appearance.ImageBackground = NWApp.Properties.Resources.BlackDelN;
            delReportBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.BlackDelP;
            delReportBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.BlackDelH;

            addReportBtn.Appearance.ImageBackground = NWApp.Properties.Resources.BlackAddN;
            addReportBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.BlackAddP;
            addReportBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.BlackAddH;

            editReportBtn.Appearance.ImageBackground = NWApp.Properties.Resources.BlackEditN;
            editReportBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.BlackEditP;
            editReportBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.BlackEditH;

            newStateBtn.Appearance.ImageBackground = NWApp.Properties.Resources.BlackAddN;
            newStateBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.BlackAddP;
            newStateBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.BlackAddH;

            preferencesBtn.Appearance.ImageBackground = NWApp.Properties.Resources.BtnSettingN;
            preferencesBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.BtnSettingP;
            preferencesBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.BtnSettingH;

            reportButton.Appearance.ImageBackground = NWApp.Properties.Resources.ReportBtn_N;
            reportButton.PressedAppearance.ImageBackground = NWApp.Properties.Resources.ReportBtn_A;
            reportButton.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.ReportBtn_H;

            aboutBtn.Appearance.ImageBackground = NWApp.Properties.Resources.AboutBtn_N;
            aboutBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.AboutBtn_P;
            aboutBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.AboutBtn_H;

            newBtn.Appearance.ImageBackground = NWApp.Properties.Resources.FileOpen_R;
            newBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.FileOpen_A;
            newBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.FileOpen_H;
            initFileMenu();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            int locX = Location.X;
            int locY = Location.Y;
            int width = Size.Width;
            int height = Size.Height;

            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.IsMaximized = true;
                Properties.Settings.Default.Save();
                return;
            }

            if (WindowState == FormWindowState.Normal && locX > 0 && locY > 0 &&
                width < Screen.PrimaryScreen.Bounds.Width && height < Screen.PrimaryScreen.Bounds.Height)
            {
                Properties.Settings.Default.IsMaximized = false;
                Properties.Settings.Default.LocationX = locX;
                Properties.Settings.Default.LocationY = locY;
                Properties.Settings.Default.Width = width;
                Properties.Settings.Default.Height = height;
                Properties.Settings.Default.Save();
            }
        }

        private void startForm()
        {
        }

        private ContextMenu fileMenu;
        private bool TEM_NO_PASS = false;

        private void postInit()
        {
            LogUpdateMethod = logUpdateDelegateHandler;

            this.accountsBindingSource2.DataSource = DataStore.AccountSettings2;
            this.menuBindingSource_NW.DataSource = DataStore.MenuStoreNetWorth;
            this.menuBindingSource_AL.DataSource = DataStore.MenuStoreAssetLiability;
            this.menuBindingSource_TYP.DataSource = DataStore.MenuStoreTypes;
            this.bindingSource_REP.DataSource = DataStore.MenuStoreReports;

            Globals.LoadConfig();

            Resize += new EventHandler(Form1_Resize);

            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
 
            Instance = this;

            tableLayoutPanel_Reports.BackColor = Color.Transparent;

            leftPanel.BackgroundImage = NWApp.Properties.Resources.TopSeparator;

            tableLayoutPanel1.BackgroundImage = NWApp.Properties.Resources.LeftTxt_3;            
            tableLayoutPanel_Reports.BackgroundImage = NWApp.Properties.Resources.ReportSeparator;

            leftBottomPanel.Appearance.ImageBackground = NWApp.Properties.Resources.LeftSeparator;
            ultraGroupBox2.BorderStyle = GroupBoxBorderStyle.None;
        }

        private void setSizeAndPosition()
        {

            int locX = Properties.Settings.Default.LocationX;
            int locY = Properties.Settings.Default.LocationY;
            int width = Properties.Settings.Default.Width;
            int height = Properties.Settings.Default.Height;
            
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;

            if (Properties.Settings.Default.IsMaximized)
            {
                WindowState = FormWindowState.Maximized;
                return;
            }

            //ratio: 1.65

            if (locX >= 0 && locY >= 0 && width != 0 && width <= screenWidth && height != 0 && height <= screenHeight)
            {
                Location = new Point(locX, locY);
                Size = new Size(width, height);
            }
            else
            {
                int xpos = 0;
                int ypos = 0;

                int idealWidth = 1280;
                int idealHeight = 720;

                if (screenWidth > 1280)
                {
                    idealWidth = (int)(screenWidth * 0.8);
                    idealHeight = (int)(idealWidth / 1.65);
                    if (idealHeight > screenHeight)
                    {
                        idealHeight = (int)(screenHeight * 0.8);
                        idealWidth = (int)(idealHeight * 1.65);                        
                    }
                }
                else
                {
                    if (screenWidth <= 1280)
                        idealWidth = screenWidth;
                    if (screenHeight <= 720)
                        idealHeight = screenHeight;
                }

                int residueWidth = screenWidth - idealWidth;
                xpos = residueWidth / 2;

                residueWidth = screenHeight - idealHeight;
                ypos = residueWidth / 2;

                Location = new Point(xpos, ypos);
                Size = new Size(idealWidth, idealHeight);
            }            
        }        

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                System.Reflection.AssemblyName n = this.GetType().Assembly.GetName();
                versionStatusLabel.Text = "v" + n.Version.Major.ToString() + "." + n.Version.Minor;
            }
            catch
            {
                versionStatusLabel.Text = "v1.0";
            }

            initKeyboardHooks();

            startForm();

            if (!PinForm.HaveToUsePIN())
            {
                setSizeAndPosition();
            }

            loadAccountData();
            UpdateTotals("", CurrentState.CurrentNWStr);

            try
            {
                GRID_NetWorth.ActiveRow = GRID_NetWorth.Rows[0];
                GRID_NetWorth.Rows[0].Selected = true;
            }
            catch
            {
            }

            GRID_NetWorth_AfterRowActivate(GRID_NetWorth, null);

            startTimer.Interval = 750;
            startTimer.Start();

            // The views are built and the licence checked after start even where the window is
            // never activated (no window manager).
            MainForm_Activated(this, EventArgs.Empty);
        }

        private void MainForm_Layout(object sender, LayoutEventArgs e)
        {
            try
            {
                if (!(m_bLayoutCalled))
                {
                    m_bLayoutCalled = true;
                    // Set the owner of the splash screen.
                    if ((SplashScreen.SplashForm) != null)
                    {
                        SplashScreen.SplashForm.Owner = this;
                    }//ensure that splash screen does not remain behind

                    Activate();
                    SplashScreen.CloseForm();
                }
            }
            catch
            {
            }
        }

        #region UI Event Handlers

        private void Form1_Resize(object sender, EventArgs e)
        {
            Program.WR("MainForm: Form1_Resize");
        }

        private void MainForm_ResizeBegin(object sender, EventArgs e)
        {
            Program.WR("MainForm:ResizeBegin");
            this.SuspendLayout();
        }

        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            this.ResumeLayout();

            Program.WR("MainForm:ResizeEnd");
        }

        private void loadAccountData()
        {            
            GRID_NetWorth.Update();
            GRID_Types.Update();

            IEnumerator rowsEnum = GRID_NetWorth.Rows.GetEnumerator();
            try
            {

                while (rowsEnum.MoveNext())
                {
                    UltraGridRow row = (UltraGridRow)rowsEnum.Current;
                    if (row.Selected)
                    {
                        row.Selected = false;
                        row.Activated = false;
                    }
                }
            }
            finally
            {
                IDisposable disposable = rowsEnum as IDisposable;
                if (disposable != null) disposable.Dispose();
            }

            IEnumerator rowsEnum2 = GRID_Types.Rows.GetEnumerator();
            try
            {

                while (rowsEnum2.MoveNext())
                {
                    UltraGridRow row = (UltraGridRow)rowsEnum2.Current;
                    if (row.Selected)
                    {
                        row.Selected = false;
                        row.Activated = false;
                    }
                }
            }
            finally
            {
                IDisposable disposable = rowsEnum2 as IDisposable;
                if (disposable != null) disposable.Dispose();
            }


        }

        private void instantiateOtherGUIControls()
        {
            SuspendLayout();
            try
            {
           
                nwHistUC = new NetWorthHist_UC();              
                nwHistUC.Dock = DockStyle.Fill;
                this.contentPanel.Controls.Add(nwHistUC);
                nwHistUC.Show();
                nwHistUC.Hide();

                distribUC = new Distribution_UC();
                distribUC.Dock = DockStyle.Fill;
                this.contentPanel.Controls.Add(distribUC);
                distribUC.Show();
                distribUC.Hide();

                typesAllUC = new TypesAll_UC();
                typesAllUC.Dock = DockStyle.Fill;
                this.contentPanel.Controls.Add(typesAllUC);
                typesAllUC.Show();
                typesAllUC.Hide();

                //types
                typeUC = new Type_UC();
                typeUC.Dock = DockStyle.Fill;
                this.contentPanel.Controls.Add(typeUC);
                typeUC.Show();
                typeUC.Hide();

                reportUC = new Report_UC();
                reportUC.Dock = DockStyle.Fill;
                this.contentPanel.Controls.Add(reportUC);
                reportUC.Show();
                reportUC.Hide();
            }
            finally
            {
                ResumeLayout();
            }
        }

        #region GRID EVENTS

        private void GRID_Accounts2_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            try
            {
                if (sender == GRID_NetWorth)
                {
                    GRID_NetWorth.DrawFilter = new NoFocusRect();
                    GRID_NetWorth.CreationFilter = new Resized_Expansion_Indicators_CreationFilter();
                    e.Layout.Bands[0].Columns["SectionItem"].Width = 203;

                }else if (sender == GRID_Types)
                {
                    GRID_Types.DrawFilter = new NoFocusRect();
                    GRID_Types.CreationFilter = new Resized_Expansion_Indicators_CreationFilter();
                    e.Layout.Bands[0].Columns["SectionItem"].Width = 203;
                }
                else if (sender == GRID_Report)
                {
                    GRID_Report.DrawFilter = new NoFocusRect();
                    GRID_Report.CreationFilter = new Resized_Expansion_Indicators_CreationFilter();

                    e.Layout.Bands[0].Columns["SectionItem"].Width = 185;                    
                }

                e.Layout.Bands[0].ColHeadersVisible = false;
                e.Layout.Bands[0].HeaderVisible = false;
                e.Layout.Bands[0].Indentation = 10;
                e.Layout.Bands[0].IndentationGroupByRow = 5;

                e.Layout.Bands[0].Columns["SectionItem"].CellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;

                e.Layout.Bands[0].Override.DefaultRowHeight = 18;
                e.Layout.Bands[0].Override.MinRowHeight = e.Layout.Bands[0].Override.DefaultRowHeight;

                e.Layout.Override.GroupByRowSpacingAfter = 5;
                e.Layout.Override.GroupByRowSpacingBefore = 0;

                e.Layout.Override.GroupByRowAppearance.FontData.Bold = DefaultableBoolean.True;
                e.Layout.Override.GroupByRowAppearance.FontData.Name = "Tahoma";
                e.Layout.Override.GroupByRowAppearance.FontData.SizeInPoints = 8;
                e.Layout.Override.GroupByRowAppearance.ForeColor = Color.FromArgb(255, 64, 64, 64);

                e.Layout.Override.RowAppearance.BackColor = Color.Transparent;
                e.Layout.Override.RowAppearance.ForeColor = Color.FromArgb(255, 64, 64, 64);
                e.Layout.Override.RowAppearance.BorderColor = Color.Transparent;
                
                e.Layout.Override.RowAppearance.FontData.Name = "Tahoma";
                e.Layout.Override.RowAppearance.FontData.Bold = DefaultableBoolean.False;
                e.Layout.Override.RowAppearance.FontData.SizeInPoints = 8;

                e.Layout.Override.ActiveRowAppearance.ForeColor = Color.FromArgb(255, 255, 255, 255);
                e.Layout.Override.ActiveRowAppearance.FontData.Bold = DefaultableBoolean.True;
                e.Layout.Override.ActiveRowAppearance.FontData.Name = e.Layout.Override.RowAppearance.FontData.Name;
                e.Layout.Override.ActiveRowAppearance.FontData.SizeInPoints = e.Layout.Override.RowAppearance.FontData.SizeInPoints;
                e.Layout.Override.ActiveRowAppearance.BorderColor = Color.Transparent;

                e.Layout.Override.ActiveRowAppearance.BackColor = Color.FromArgb(255, 111, 166, 222);
                e.Layout.Override.ActiveRowAppearance.BackColor2 = Color.FromArgb(255, 30, 108, 187);
                e.Layout.Override.ActiveRowAppearance.BackGradientStyle = GradientStyle.Vertical;
                
                e.Layout.Override.SelectedRowAppearance.BackColor = e.Layout.Override.ActiveRowAppearance.BackColor;
                e.Layout.Override.SelectedRowAppearance.BackColor2 = e.Layout.Override.ActiveRowAppearance.BackColor2;
                e.Layout.Override.SelectedRowAppearance.BackGradientStyle = e.Layout.Override.ActiveRowAppearance.BackGradientStyle;

                e.Layout.Override.RowAlternateAppearance.BackColor = Color.Transparent;
            }
            catch
            {
                
            }

            try
            {
                e.Layout.Override.FixedRowStyle = FixedRowStyle.Top;
                e.Layout.Override.FixedRowIndicator = FixedRowIndicator.None;
                e.Layout.Override.FixedRowSortOrder = FixedRowSortOrder.FixOrder;
                e.Layout.Override.FixedRowAppearance.BackColor = Color.LightYellow;

                e.Layout.Override.SpecialRowSeparator = SpecialRowSeparator.None;
                e.Layout.Override.SpecialRowSeparatorAppearance.BackColor = Color.FromArgb(218, 217, 241);

                e.Layout.Override.SpecialRowSeparatorHeight = 6;
                e.Layout.Override.BorderStyleSpecialRowSeparator = UIElementBorderStyle.RaisedSoft;

                e.Layout.Override.FixedRowsLimit = 1;
            }
            catch (Exception ex)
            {
            }
        }

        private void GRID_Accounts2_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            
        }

        private void GRID_Accounts2_InitializeGroupByRow(object sender, InitializeGroupByRowEventArgs e)
        {
            UltraGridGroupByRow aRow = e.Row;

            if (aRow != null)
            {
                aRow.Description = ((string)aRow.Value).ToUpper();
            }
        }

        private void GRID_BeforeRowActivate(object sender, RowEventArgs e)
        {
            if(sender != GRID_Report)
            {
                delReportBtn.Visible = false;
                editReportBtn.Visible = false;
            }

            if (sender == GRID_Report)
            {
                try
                {
                    if (e.Row != null && !e.Row.IsGroupByRow)
                    {                        
                            delReportBtn.Visible = true;
                            editReportBtn.Visible = true;

                            delReportBtn.Enabled = true;
                            editReportBtn.Enabled = true;
                        
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #endregion

        #region Public Methods

        public Control ActiveCtl
        {
            get
            {
                return this.activeCtl;
            }
        }

        public TypesAll_UC NWTYPEALL
        {
            get
            {
                return typesAllUC;
            }
        }

        public Distribution_UC NWDIST
        {
            get
            {
                return distribUC;
            }
        }

        public Report_UC NWREP
        {
            get { return reportUC; }
        }

        public Type_UC NWTYPE
        {
            get
            {
                return typeUC;
            }
        }

        public NetWorthHist_UC NWHIST
        {
            get
            {
                return nwHistUC;
            }
        }

        public NetWorthAll_UC NWALL
        {
            get
            {
                return nwUC;
            }
        }

        public void SetDirty()
        {
            if (nwUC != null)
                nwUC.IsDirty = true;

            if (nwHistUC != null)
                nwHistUC.IsDirty = true;

            if (typeUC != null)
                typeUC.IsDirty = true;

            if (reportUC != null)
                reportUC.IsDirty = true;

            if (distribUC != null)
                distribUC.IsDirty = true;

            if (typesAllUC != null)
                typesAllUC.IsDirty = true;
        }

        #endregion

        public MainForm.DelegateLogUpdate LogUpdateMethod;

        public delegate void DelegateLogUpdate();

        private static PreferencesForm2 preferences2;
        private static bool didCheck;
        private bool isDOneInitializingGUIOnIdleTimer;
    }
}
