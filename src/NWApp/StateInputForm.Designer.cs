namespace NWApp
{
    partial class StateInputForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

      /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ACCOUNTS", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn48 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn49 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn50 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn51 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsAsset");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn52 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FK_ACCOUNTS_ACCOUNT_TAGS");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn53 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FK_ACCOUNTS_LOG_RECORDS");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn54 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountType", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn55 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ASSET", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn56 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PreviousAmount", 2);
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn57 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CurrentAmount", 3);
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn58 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Note", 4);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FK_ACCOUNTS_ACCOUNT_TAGS", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn59 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn60 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn61 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NAME", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn62 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COLOR", 1);
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FK_ACCOUNTS_LOG_RECORDS", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn63 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn64 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PeriodicLogID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn65 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Amount");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn66 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Note");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            this.lblDrag = new System.Windows.Forms.Label();
            this.cancelBtn = new Infragistics.Win.Misc.UltraButton();
            this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.okBtn = new Infragistics.Win.Misc.UltraButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.monthSelectpnCtl = new System.Windows.Forms.ComboBox();
            this.yearUpDnCtl = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.noteCtl = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label4 = new System.Windows.Forms.Label();
            this.curentNWLbl = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.prevAmountLbl = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.changeLbl = new System.Windows.Forms.Label();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.GRID = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.accountsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.accountDefs2 = new NWApp.DataDef.AccountDefs2();
            this.prevDescLbl = new System.Windows.Forms.Label();
            this.closeBtn = new Infragistics.Win.Misc.UltraButton();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.unregLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.yearUpDnCtl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noteCtl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDrag
            // 
            this.lblDrag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDrag.BackColor = System.Drawing.Color.Transparent;
            this.lblDrag.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDrag.Location = new System.Drawing.Point(7, -1);
            this.lblDrag.Name = "lblDrag";
            this.lblDrag.Size = new System.Drawing.Size(765, 36);
            this.lblDrag.TabIndex = 9;
            this.lblDrag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDrag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseDown);
            this.lblDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseMove);
            this.lblDrag.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseUp);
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
            this.cancelBtn.Location = new System.Drawing.Point(720, 478);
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
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.BorderColor = System.Drawing.Color.Transparent;
            appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.okBtn.Appearance = appearance6;
            this.okBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.okBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider.SetHelpKeyword(this.okBtn, "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
            this.helpProvider.SetHelpNavigator(this.okBtn, System.Windows.Forms.HelpNavigator.Topic);
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.BorderColor = System.Drawing.Color.Transparent;
            appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.okBtn.HotTrackAppearance = appearance7;
            this.okBtn.Location = new System.Drawing.Point(651, 478);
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
            this.label1.Location = new System.Drawing.Point(7, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 105;
            this.label1.Text = "Month:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.LightGray;
            this.label3.Location = new System.Drawing.Point(203, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 114;
            this.label3.Text = "Year:";
            // 
            // monthSelectpnCtl
            // 
            this.monthSelectpnCtl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.monthSelectpnCtl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthSelectpnCtl.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.monthSelectpnCtl.FormattingEnabled = true;
            this.monthSelectpnCtl.Items.AddRange(new object[] {
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"});
            this.monthSelectpnCtl.Location = new System.Drawing.Point(68, 52);
            this.monthSelectpnCtl.Name = "monthSelectpnCtl";
            this.monthSelectpnCtl.Size = new System.Drawing.Size(121, 21);
            this.monthSelectpnCtl.TabIndex = 116;
            // 
            // yearUpDnCtl
            // 
            this.yearUpDnCtl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.yearUpDnCtl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.yearUpDnCtl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.yearUpDnCtl.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.yearUpDnCtl.Location = new System.Drawing.Point(240, 52);
            this.yearUpDnCtl.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.yearUpDnCtl.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.yearUpDnCtl.Name = "yearUpDnCtl";
            this.yearUpDnCtl.Size = new System.Drawing.Size(87, 21);
            this.yearUpDnCtl.TabIndex = 117;
            this.yearUpDnCtl.Value = new decimal(new int[] {
            2011,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.LightGray;
            this.label2.Location = new System.Drawing.Point(7, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 118;
            this.label2.Text = "Note:";
            // 
            // noteCtl
            // 
            this.noteCtl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            appearance9.BorderColor = System.Drawing.Color.Gray;
            appearance9.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.noteCtl.Appearance = appearance9;
            this.noteCtl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.noteCtl.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.noteCtl.Location = new System.Drawing.Point(68, 81);
            this.noteCtl.MaxLength = 2048;
            this.noteCtl.Multiline = true;
            this.noteCtl.Name = "noteCtl";
            this.noteCtl.Size = new System.Drawing.Size(716, 38);
            this.noteCtl.TabIndex = 119;
            this.noteCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.LightGray;
            this.label4.Location = new System.Drawing.Point(7, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 120;
            this.label4.Text = "Accounts:";
            // 
            // curentNWLbl
            // 
            this.curentNWLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.curentNWLbl.BackColor = System.Drawing.Color.Transparent;
            this.curentNWLbl.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.curentNWLbl.ForeColor = System.Drawing.Color.LightGray;
            this.curentNWLbl.Location = new System.Drawing.Point(176, 436);
            this.curentNWLbl.Name = "curentNWLbl";
            this.curentNWLbl.Size = new System.Drawing.Size(136, 22);
            this.curentNWLbl.TabIndex = 121;
            this.curentNWLbl.Text = "$0";
            this.curentNWLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.LightGray;
            this.label6.Location = new System.Drawing.Point(66, 441);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 122;
            this.label6.Text = "Total Net Worth:";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.LightGray;
            this.label7.Location = new System.Drawing.Point(66, 462);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(105, 13);
            this.label7.TabIndex = 124;
            this.label7.Text = "Previous Net Worth:";
            // 
            // prevAmountLbl
            // 
            this.prevAmountLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.prevAmountLbl.BackColor = System.Drawing.Color.Transparent;
            this.prevAmountLbl.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.prevAmountLbl.ForeColor = System.Drawing.Color.LightGray;
            this.prevAmountLbl.Location = new System.Drawing.Point(176, 457);
            this.prevAmountLbl.Name = "prevAmountLbl";
            this.prevAmountLbl.Size = new System.Drawing.Size(136, 22);
            this.prevAmountLbl.TabIndex = 123;
            this.prevAmountLbl.Text = "$0";
            this.prevAmountLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.LightGray;
            this.label9.Location = new System.Drawing.Point(66, 483);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 125;
            this.label9.Text = "Change:";
            // 
            // changeLbl
            // 
            this.changeLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.changeLbl.BackColor = System.Drawing.Color.Transparent;
            this.changeLbl.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.changeLbl.ForeColor = System.Drawing.Color.LightGreen;
            this.changeLbl.Location = new System.Drawing.Point(176, 478);
            this.changeLbl.Name = "changeLbl";
            this.changeLbl.Size = new System.Drawing.Size(136, 22);
            this.changeLbl.TabIndex = 126;
            this.changeLbl.Text = "$0";
            this.changeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ultraGroupBox1.Appearance = appearance10;
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.ParallelSolid;
            this.ultraGroupBox1.Location = new System.Drawing.Point(166, 479);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(143, 1);
            this.ultraGroupBox1.TabIndex = 128;
            // 
            // GRID
            // 
            this.GRID.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GRID.DataSource = this.accountsBindingSource;
            appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            appearance11.BorderColor = System.Drawing.Color.Gray;
            appearance11.FontData.Name = "Arial";
            appearance11.FontData.SizeInPoints = 8.25F;
            this.GRID.DisplayLayout.Appearance = appearance11;
            ultraGridColumn48.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn48.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn48.Header.Caption = "Account Name";
            ultraGridColumn48.Header.VisiblePosition = 0;
            ultraGridColumn48.Width = 223;
            ultraGridColumn49.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn49.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn49.Header.VisiblePosition = 2;
            ultraGridColumn49.Hidden = true;
            ultraGridColumn50.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn50.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn50.Header.VisiblePosition = 3;
            ultraGridColumn50.Hidden = true;
            ultraGridColumn51.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn51.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn51.Header.Caption = "Asset / Liability";
            ultraGridColumn51.Header.VisiblePosition = 4;
            ultraGridColumn51.Hidden = true;
            ultraGridColumn51.Width = 108;
            ultraGridColumn52.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn52.Header.VisiblePosition = 9;
            ultraGridColumn53.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn53.Header.VisiblePosition = 10;
            ultraGridColumn54.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn54.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn54.Header.Caption = "Type";
            ultraGridColumn54.Header.VisiblePosition = 1;
            ultraGridColumn54.Width = 119;
            ultraGridColumn55.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn55.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn55.Header.Caption = "Asset / Liability";
            ultraGridColumn55.Header.VisiblePosition = 5;
            ultraGridColumn55.Width = 111;
            ultraGridColumn56.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn56.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance12.TextHAlignAsString = "Right";
            ultraGridColumn56.CellAppearance = appearance12;
            ultraGridColumn56.DataType = typeof(decimal);
            ultraGridColumn56.Format = "C";
            ultraGridColumn56.Header.Caption = "Previous Amount";
            ultraGridColumn56.Header.VisiblePosition = 6;
            ultraGridColumn56.Width = 121;
            ultraGridColumn57.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance13.TextHAlignAsString = "Right";
            ultraGridColumn57.CellAppearance = appearance13;
            ultraGridColumn57.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            ultraGridColumn57.DataType = typeof(decimal);
            ultraGridColumn57.Format = "C";
            ultraGridColumn57.Header.Caption = "Current Amount";
            ultraGridColumn57.Header.VisiblePosition = 7;
            ultraGridColumn57.Width = 120;
            ultraGridColumn58.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn58.Header.VisiblePosition = 8;
            ultraGridColumn58.Hidden = true;
            ultraGridColumn58.Width = 250;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn48,
            ultraGridColumn49,
            ultraGridColumn50,
            ultraGridColumn51,
            ultraGridColumn52,
            ultraGridColumn53,
            ultraGridColumn54,
            ultraGridColumn55,
            ultraGridColumn56,
            ultraGridColumn57,
            ultraGridColumn58});
            ultraGridBand2.ColHeadersVisible = false;
            ultraGridColumn59.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn59.Header.VisiblePosition = 0;
            ultraGridColumn59.Hidden = true;
            ultraGridColumn60.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn60.Header.VisiblePosition = 1;
            ultraGridColumn60.Hidden = true;
            ultraGridColumn61.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn61.Header.Caption = "Tag Name";
            ultraGridColumn61.Header.VisiblePosition = 2;
            ultraGridColumn62.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn62.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            appearance14.ForeColor = System.Drawing.Color.Transparent;
            appearance14.ForeColorDisabled = System.Drawing.Color.Transparent;
            ultraGridColumn62.CellAppearance = appearance14;
            ultraGridColumn62.DataType = typeof(System.Drawing.Color);
            appearance15.ForeColor = System.Drawing.Color.Transparent;
            ultraGridColumn62.FilterCellAppearance = appearance15;
            appearance16.ForeColor = System.Drawing.Color.Transparent;
            ultraGridColumn62.FilterOperatorAppearance = appearance16;
            ultraGridColumn62.Header.Caption = "";
            ultraGridColumn62.Header.VisiblePosition = 3;
            ultraGridColumn62.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Color;
            ultraGridColumn62.Width = 148;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn59,
            ultraGridColumn60,
            ultraGridColumn61,
            ultraGridColumn62});
            ultraGridBand2.Hidden = true;
            ultraGridColumn63.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn63.Header.VisiblePosition = 0;
            ultraGridColumn64.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn64.Header.VisiblePosition = 1;
            ultraGridColumn65.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn65.Header.VisiblePosition = 2;
            ultraGridColumn66.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn66.Header.VisiblePosition = 3;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn63,
            ultraGridColumn64,
            ultraGridColumn65,
            ultraGridColumn66});
            ultraGridBand3.Hidden = true;
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.GRID.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance17.BackColor = System.Drawing.Color.LightGray;
            appearance17.FontData.Name = "Arial";
            appearance17.FontData.SizeInPoints = 8F;
            this.GRID.DisplayLayout.GroupByBox.Appearance = appearance17;
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.ForeColor = System.Drawing.Color.Gray;
            this.GRID.DisplayLayout.GroupByBox.PromptAppearance = appearance18;
            this.GRID.DisplayLayout.MaxColScrollRegions = 1;
            this.GRID.DisplayLayout.MaxRowScrollRegions = 1;
            this.GRID.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GRID.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.GRID.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            appearance19.BackColor = System.Drawing.Color.Transparent;
            this.GRID.DisplayLayout.Override.CardAreaAppearance = appearance19;
            this.GRID.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(90)))));
            appearance20.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance20.FontData.BoldAsString = "False";
            appearance20.FontData.Name = "Verdana";
            appearance20.FontData.SizeInPoints = 9F;
            appearance20.ForeColor = System.Drawing.Color.White;
            appearance20.TextHAlignAsString = "Left";
            appearance20.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.GRID.DisplayLayout.Override.HeaderAppearance = appearance20;
            appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.GRID.DisplayLayout.Override.RowAlternateAppearance = appearance21;
            appearance22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            appearance22.FontData.Name = "Verdana";
            appearance22.FontData.SizeInPoints = 10F;
            appearance22.ForeColor = System.Drawing.Color.DimGray;
            this.GRID.DisplayLayout.Override.RowAppearance = appearance22;
            appearance23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance23.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.RowSelectorAppearance = appearance23;
            this.GRID.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(128)))), ((int)(((byte)(223)))));
            appearance24.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(148)))), ((int)(((byte)(243)))));
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.SelectedRowAppearance = appearance24;
            this.GRID.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.GRID.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.GRID.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.GRID.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GRID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRID.Location = new System.Drawing.Point(69, 125);
            this.GRID.Name = "GRID";
            this.GRID.Size = new System.Drawing.Size(715, 308);
            this.GRID.TabIndex = 129;
            this.GRID.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GRID_InitializeLayout);
            this.GRID.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GRID_InitializeRow);
            this.GRID.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.GRID_AfterRowUpdate);
            this.GRID.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.GRID_BeforeCellActivate);
            // 
            // accountsBindingSource
            // 
            this.accountsBindingSource.DataMember = "ACCOUNTS";
            this.accountsBindingSource.DataSource = this.accountDefs2;
            // 
            // accountDefs2
            // 
            this.accountDefs2.DataSetName = "AccountDefs2";
            this.accountDefs2.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // prevDescLbl
            // 
            this.prevDescLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.prevDescLbl.AutoSize = true;
            this.prevDescLbl.BackColor = System.Drawing.Color.Transparent;
            this.prevDescLbl.ForeColor = System.Drawing.Color.LightGray;
            this.prevDescLbl.Location = new System.Drawing.Point(327, 462);
            this.prevDescLbl.Name = "prevDescLbl";
            this.prevDescLbl.Size = new System.Drawing.Size(0, 13);
            this.prevDescLbl.TabIndex = 130;
            // 
            // closeBtn
            // 
            appearance25.BackColor = System.Drawing.Color.Transparent;
            appearance25.BorderColor = System.Drawing.Color.Transparent;
            this.closeBtn.Appearance = appearance25;
            this.closeBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.closeBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance26.BackColor = System.Drawing.Color.Transparent;
            appearance26.BorderColor = System.Drawing.Color.Transparent;
            this.closeBtn.HotTrackAppearance = appearance26;
            this.closeBtn.Location = new System.Drawing.Point(771, 4);
            this.closeBtn.Name = "closeBtn";
            appearance27.BackColor = System.Drawing.Color.Transparent;
            appearance27.BorderColor = System.Drawing.Color.Transparent;
            this.closeBtn.PressedAppearance = appearance27;
            this.closeBtn.ShowFocusRect = false;
            this.closeBtn.ShowOutline = false;
            this.closeBtn.Size = new System.Drawing.Size(23, 23);
            this.closeBtn.TabIndex = 131;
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
            // unregLabel
            // 
            this.unregLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.unregLabel.BackColor = System.Drawing.Color.Transparent;
            this.unregLabel.ForeColor = System.Drawing.Color.LightCoral;
            this.unregLabel.Location = new System.Drawing.Point(407, 460);
            this.unregLabel.Name = "unregLabel";
            this.unregLabel.Size = new System.Drawing.Size(381, 14);
            this.unregLabel.TabIndex = 132;
            this.unregLabel.Text = "...";
            this.unregLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.unregLabel.Visible = false;
            // 
            // StateInputForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.BackgroundImage = global::NWApp.Properties.Resources.NewStateForm;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(799, 509);
            this.ControlBox = false;
            this.Controls.Add(this.unregLabel);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.prevDescLbl);
            this.Controls.Add(this.GRID);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.changeLbl);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.prevAmountLbl);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.curentNWLbl);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.noteCtl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.yearUpDnCtl);
            this.Controls.Add(this.monthSelectpnCtl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.lblDrag);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.helpProvider.SetHelpKeyword(this, "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "StateInputForm";
            this.helpProvider.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Activated += new System.EventHandler(this.InputForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AccountEntryForm_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AccountEntryForm_FormClosing);
            this.Load += new System.EventHandler(this.IrregularlyShapedForms_Load);
            ((System.ComponentModel.ISupportInitialize)(this.yearUpDnCtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noteCtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        internal System.Windows.Forms.Label lblDrag;
        private Infragistics.Win.Misc.UltraButton cancelBtn;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
        private System.Windows.Forms.HelpProvider helpProvider;
        private Infragistics.Win.Misc.UltraButton okBtn;
        private float radius = 7.0F;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown yearUpDnCtl;
        private System.Windows.Forms.ComboBox monthSelectpnCtl;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor noteCtl;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label curentNWLbl;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label prevAmountLbl;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label changeLbl;
        private System.Windows.Forms.Label label9;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.BindingSource accountsBindingSource;
        private NWApp.DataDef.AccountDefs2 accountDefs2;
        private Infragistics.Win.UltraWinGrid.UltraGrid GRID;
        private System.Windows.Forms.Label prevDescLbl;
        private Infragistics.Win.Misc.UltraButton closeBtn;
        private System.Drawing.Color borderColor = System.Drawing.Color.Black;
        private System.Drawing.Color gradientColor = System.Drawing.Color.DarkGray;
        private System.Drawing.Color gradientColorBack = System.Drawing.Color.FromArgb(16, 16, 16);
        private int _gradColorDiff = 64;
        private int _borderWidth = 1;
        private float _angle = 135.0F;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label unregLabel;

    }
}
