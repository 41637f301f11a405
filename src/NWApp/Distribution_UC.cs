/*
 * Shows how account values are split: a chart of asset accounts, a chart of non-asset accounts and
 * a chart plus grid of totals per account type. pieChartUpdate reads the rows of
 * NWApp.DataDef.CurrentState, builds one DataTable per chart and a TypesListDS for the grid. The
 * switch buttons then only change chart type or label format and redraw, without rebuilding data.
 * The Load handler must run first: it places the charts, binds the data, applies labels and
 * restores the saved chart type. Later rebuilds come from DataDefinitionsChanged_UpdateUI, or from
 * becoming visible while isDirty is true.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;

using NWApp;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinChart;

namespace NWApp
{
    public partial class Distribution_UC : BaseDetailUC
    {

        /// <summary>
        /// Selects the slice label format applied by updateChartLabels: currency amounts (DOLLAR)
        /// or share of the total (PERCENT).
        /// </summary>
        private enum chartLabelEnum
        {
            DOLLAR,
            PERCENT
        }


        /// <summary>
        /// Selects the 3D chart style that updateChartType applies to all three charts at once.
        /// </summary>
        private enum chartTypeEnum
        {
            PIE,
            DOUGHNUT
        }


        /// <summary>
        /// Marks the shown data as stale. Distribution_UC_VisibleChanged rebuilds the charts only
        /// while this is true, then clears it.
        /// </summary>
        bool isDirty = false;
        /// <summary>
        /// Starting value only; Distribution_UC_Load replaces it from the Distrib_Donut setting.
        /// </summary>
        chartTypeEnum displayedChartType = chartTypeEnum.DOUGHNUT;
        /// <summary>
        /// Both label switch handlers flip this value. updateChartLabels reads it to pick the
        /// format strings.
        /// </summary>
        chartLabelEnum displayedChartLabel = chartLabelEnum.DOLLAR;
        bool chartAssets = true;

        Size gridPanelSz = new Size(100, 100);


        public Distribution_UC()
        {
            //  This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }

        public bool IsDirty
        {
            get { return isDirty; }
            // Assigning the current value returns early. Assigning a new value only stores the
            // flag; the rebuild waits until the control's visibility next changes, or until
            // HandleLogUpdate is called.
            set
            {
                if (value == isDirty)
                    return;
                isDirty = value;
            }
        }

        public override void HandleLogUpdate()
        {
            // Reuses the visibility rule: data is rebuilt only if the control is visible and
            // isDirty is set, so a hidden or clean control does nothing here.
            this.Distribution_UC_VisibleChanged(null, null);
        }

        /// <summary>
        /// Applies the shared application background to the panel and all three charts. With no
        /// image, everything falls back to plain white. With an image, only the image is replaced
        /// and BackColor is left as it was.
        /// </summary>
        public void RefreshBG()
        {
            if (Globals.AppBackgroundImage == null)
            {
                this.backgroundPanel.Appearance.ImageBackground = null;
                this.backgroundPanel.Appearance.BackColor = Color.White;
                this.PIECHART.BackgroundImage = null;
                this.PIECHART.BackColor = Color.White;

                this.PIECHART2.BackgroundImage = null;
                this.PIECHART2.BackColor = Color.White;

                this.PIECHART3.BackgroundImage = null;
                this.PIECHART3.BackColor = Color.White;
                return;
            }
            this.backgroundPanel.Appearance.ImageBackground = Globals.AppBackgroundImage;
            this.PIECHART.BackgroundImage = Globals.AppBackgroundImage;
            this.PIECHART2.BackgroundImage = Globals.AppBackgroundImage;
            this.PIECHART3.BackgroundImage = Globals.AppBackgroundImage;
        }


        /// <summary>
        /// Order matters here. The charts must be placed and parented, and the current state reset,
        /// before pieChartUpdate binds data. Label formats must be applied after the format strings
        /// are first set, because they override them. The chart type is restored from settings
        /// last.
        /// </summary>
        private void Distribution_UC_Load(object sender, System.EventArgs e)
        {
            // Skips all runtime setup while hosted in the Forms designer, where resources,
            // settings and account data are not available.
            if (this.DesignMode)
                return;

            initPieCharts_designer();

            NWApp.DataDef.CurrentState.Reset();

            this.exportBtn.Appearance.ImageBackground = NWApp.Properties.Resources.ExportExcel24;
            this.exportBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.ExportExcel24P;
            this.exportBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.ExportExcel24H;

            changeSwitchCtl.ButtonStyle = UIElementButtonStyle.FlatBorderless;

            this.changeSwitchCtl.Appearance.ImageBackground = NWApp.Properties.Resources.SwitchDollar;
            this.changeSwitchCtl.PressedAppearance.ImageBackground = NWApp.Properties.Resources.SwitchDollarH;
            this.changeSwitchCtl.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.SwitchDollar;
            this.ultraToolTipManager.SetUltraToolTip(this.changeSwitchCtl,
                new UltraToolTipInfo("Switch to % values", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));

            this.backgroundPanel.Appearance.ImageBackground = Globals.AppBackgroundImage;

            this.PIECHART.Tooltips.Overflow = Infragistics.UltraChart.Shared.Styles.TooltipOverflow.ChartArea;
            this.PIECHART.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
            this.PIECHART.Transform3D.Scale = 100;

            this.PIECHART.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.DoughnutChart3D;
            this.PIECHART.Transform3D.Scale = 100;
            // The doughnut style takes the pie label settings, so both styles start with the same
            // currency format before updateChartLabels overrides them.
            this.PIECHART.DoughnutChart3D.Labels = this.PIECHART.PieChart3D.Labels;
            this.PIECHART.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";

            this.PIECHART2.Tooltips.Overflow = Infragistics.UltraChart.Shared.Styles.TooltipOverflow.ChartArea;
            this.PIECHART2.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
            this.PIECHART2.Transform3D.Scale = 100;

            this.PIECHART2.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.DoughnutChart3D;
            this.PIECHART2.Transform3D.Scale = 100;
            // PIECHART2 and PIECHART3 take their doughnut labels from PIECHART's pie labels, not
            // their own, and then set the format string again.
            this.PIECHART2.DoughnutChart3D.Labels = this.PIECHART.PieChart3D.Labels;
            this.PIECHART2.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";


            this.PIECHART3.Tooltips.Overflow = Infragistics.UltraChart.Shared.Styles.TooltipOverflow.ChartArea;
            this.PIECHART3.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
            this.PIECHART3.Transform3D.Scale = 100;

            this.PIECHART3.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.DoughnutChart3D;
            this.PIECHART3.Transform3D.Scale = 100;
            this.PIECHART3.DoughnutChart3D.Labels = this.PIECHART.PieChart3D.Labels;
            this.PIECHART3.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";


            // Passing true builds and binds all three chart tables and the grid data set from the
            // current account rows.
            pieChartUpdate(true);

            // Replaces the "<ITEM_LABEL>: <DATA_VALUE:C2>" strings set above. The format now
            // follows displayedChartLabel (DOLLAR at this point) and the ExtendedPieChartLabels
            // setting.
            UpdatePieChartLabels();


            // One context menu is shared by all three charts; the menu handlers find the chart
            // that opened it through SourceControl.
            this.PIECHART.ContextMenu = this.contextMenuChart;
            this.PIECHART2.ContextMenu = this.contextMenuChart;
            this.PIECHART3.ContextMenu = this.contextMenuChart;
            this.GRID.ContextMenu = this.contextMenuGrid;

            this.chartTypeBtn.ButtonStyle = UIElementButtonStyle.FlatBorderless;

            // The button image shows the current type, and the tooltip offers the other type,
            // matching what chartTypeBtn2_Click sets after each toggle.
            if (NWApp.Properties.Settings.Default.Distrib_Donut)
            {
                this.displayedChartType = chartTypeEnum.DOUGHNUT;
                this.chartTypeBtn.Appearance.ImageBackground = NWApp.Properties.Resources.DonutSwitch;
                this.chartTypeBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.DonutSwitchH;
                this.chartTypeBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.DonutSwitch;

                this.ultraToolTipManager.SetUltraToolTip(this.chartTypeBtn,
                    new UltraToolTipInfo("Switch to Pie chart type", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }
            else
            {
                this.displayedChartType = chartTypeEnum.PIE;
                this.chartTypeBtn.Appearance.ImageBackground = NWApp.Properties.Resources.PieSwitch;
                this.chartTypeBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.PieSwitchH;
                this.chartTypeBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.PieSwitch;

                this.ultraToolTipManager.SetUltraToolTip(this.chartTypeBtn,
                    new UltraToolTipInfo("Switch to Donut chart type", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }
            this.updateChartType();
        }


        /// <summary>
        /// Sets each chart's 3D defaults through Pie3DSettings and gives it a start position and
        /// size. The charts are then added to the background panel's client area. Layout is
        /// suspended so all three moves are applied in one pass. backgroundPanel_Resize later
        /// overrides these sizes.
        /// </summary>
        private void initPieCharts_designer()
        {
            this.SuspendLayout();

            Pie3DSettings.Setup3DPieChart(this.PIECHART2);
            this.PIECHART2.Location = new System.Drawing.Point(412, 343);
            this.PIECHART2.Size = new System.Drawing.Size(636, 310);

            Pie3DSettings.Setup3DPieChart(this.PIECHART);
            this.PIECHART.Location = new System.Drawing.Point(412, 8);
            this.PIECHART.Size = new System.Drawing.Size(636, 329);


            Pie3DSettings.Setup3DPieChart(this.PIECHART3);
            this.PIECHART3.Location = new System.Drawing.Point(12, 8);
            this.PIECHART3.Size = new System.Drawing.Size(636, 329);

            backgroundPanel.ClientArea.Controls.Add(this.PIECHART);
            backgroundPanel.ClientArea.Controls.Add(this.PIECHART2);
            backgroundPanel.ClientArea.Controls.Add(this.PIECHART3);
            this.ResumeLayout();
        }

        /// <summary>
        /// Toggles the chart type and redraws, but unlike chartTypeBtn2_Click it leaves the button
        /// image, tooltip and saved setting unchanged.
        /// </summary>
        private void chartTypeBtn_Click(object sender, EventArgs e)
        {
            if (this.displayedChartType == chartTypeEnum.PIE)
                this.displayedChartType = chartTypeEnum.DOUGHNUT;
            else
                this.displayedChartType = chartTypeEnum.PIE;

            updateChartType();
        }

        /// <summary>
        /// Toggles dollar/percent labels and redraws, but leaves the switch button's image and
        /// tooltip unchanged.
        /// </summary>
        private void ultraButton1_Click(object sender, System.EventArgs e)
        {

            if (this.displayedChartLabel == chartLabelEnum.PERCENT)
                this.displayedChartLabel = chartLabelEnum.DOLLAR;
            else
                this.displayedChartLabel = chartLabelEnum.PERCENT;
            updateChartLabels();
        }

        /// <summary>
        /// Click handler for changeSwitchCtl. It flips the label mode, reformats all charts, then
        /// updates the button. The image shows the current mode ($ or %) and the tooltip names the
        /// mode the next click switches to.
        /// </summary>
        private void changeSwitchCtl_Click(object sender, System.EventArgs e)
        {
            if (this.displayedChartLabel == chartLabelEnum.PERCENT)
                this.displayedChartLabel = chartLabelEnum.DOLLAR;
            else
                this.displayedChartLabel = chartLabelEnum.PERCENT;
            updateChartLabels();

            if (displayedChartLabel == chartLabelEnum.DOLLAR)
            {
                this.changeSwitchCtl.Appearance.ImageBackground = NWApp.Properties.Resources.SwitchDollar;
                this.changeSwitchCtl.PressedAppearance.ImageBackground = NWApp.Properties.Resources.SwitchDollarH;
                this.changeSwitchCtl.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.SwitchDollar;
                this.ultraToolTipManager.SetUltraToolTip(this.changeSwitchCtl,
                    new UltraToolTipInfo("Switch to % values", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }
            else
            {
                this.changeSwitchCtl.Appearance.ImageBackground = NWApp.Properties.Resources.SwitchPercent;
                this.changeSwitchCtl.PressedAppearance.ImageBackground = NWApp.Properties.Resources.SwitchPercentH;
                this.changeSwitchCtl.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.SwitchPercent;
                this.ultraToolTipManager.SetUltraToolTip(this.changeSwitchCtl,
                    new UltraToolTipInfo("Switch to $ values", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }

        }



        /// <summary>
        /// Click handler the designer attaches to chartTypeBtn. It flips pie/doughnut, redraws,
        /// syncs the button image and tooltip, and writes the choice to Distrib_Donut, which
        /// Distribution_UC_Load reads next time.
        /// </summary>
        private void chartTypeBtn2_Click(object sender, EventArgs e)
        {
            if (this.displayedChartType == chartTypeEnum.PIE)
                this.displayedChartType = chartTypeEnum.DOUGHNUT;
            else
                this.displayedChartType = chartTypeEnum.PIE;

            updateChartType();

            if (this.displayedChartType == chartTypeEnum.DOUGHNUT)
            {
                this.chartTypeBtn.Appearance.ImageBackground = NWApp.Properties.Resources.DonutSwitch;
                this.chartTypeBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.DonutSwitchH;
                this.chartTypeBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.DonutSwitch;
                this.ultraToolTipManager.SetUltraToolTip(this.chartTypeBtn,
                    new UltraToolTipInfo("Switch to Pie chart type", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));


                NWApp.Properties.Settings.Default.Distrib_Donut = true;
            }
            else
            {
                this.chartTypeBtn.Appearance.ImageBackground = NWApp.Properties.Resources.PieSwitch;
                this.chartTypeBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.PieSwitchH;
                this.chartTypeBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.PieSwitch;
                this.ultraToolTipManager.SetUltraToolTip(this.chartTypeBtn,
                    new UltraToolTipInfo("Switch to Donut chart type", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
           
                NWApp.Properties.Settings.Default.Distrib_Donut = false;
            }
        }



        /// <summary>
        /// Applies displayedChartType to all three charts together, so they always share one style.
        /// InvalidateLayers makes each chart redraw with its new type.
        /// </summary>
        private void updateChartType()
        {
            if (this.DesignMode)
                return;
			
            if (this.displayedChartType == chartTypeEnum.PIE)
            {
                this.PIECHART.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.PieChart3D;
                this.PIECHART2.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.PieChart3D;
                this.PIECHART3.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.PieChart3D;
            }
            else
            {
                this.PIECHART.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.DoughnutChart3D;
                this.PIECHART2.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.DoughnutChart3D;
                this.PIECHART3.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.DoughnutChart3D;
            }
			
            this.PIECHART.InvalidateLayers();
            this.PIECHART2.InvalidateLayers();
            this.PIECHART3.InvalidateLayers();
        }




        /// <summary>
        /// Picks one of four label formats from two inputs: displayedChartLabel and the
        /// ExtendedPieChartLabels setting. Percent uses "#0.00", so a 12.5% slice reads "12.50%",
        /// or "Name: 12.50%" when extended. Dollar uses currency with two decimals (C2). Both the
        /// pie and doughnut labels of every chart are set, so switching type later keeps the same
        /// format.
        /// </summary>
        private void updateChartLabels()
        {
            if (this.displayedChartLabel == chartLabelEnum.PERCENT)
            {
                if (NWApp.Properties.Settings.Default.ExtendedPieChartLabels)
                {
                    this.PIECHART.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <PERCENT_VALUE:#0.00>%";
                    this.PIECHART.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: <PERCENT_VALUE:#0.00>%";

                    this.PIECHART2.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <PERCENT_VALUE:#0.00>%";
                    this.PIECHART2.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: <PERCENT_VALUE:#0.00>%";

                    this.PIECHART3.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <PERCENT_VALUE:#0.00>%";
                    this.PIECHART3.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: <PERCENT_VALUE:#0.00>%";
                }
                else
                {
                    this.PIECHART.PieChart3D.Labels.FormatString = "<PERCENT_VALUE:#0.00>%";
                    this.PIECHART.DoughnutChart3D.Labels.FormatString = "<PERCENT_VALUE:#0.00>%";

                    this.PIECHART2.PieChart3D.Labels.FormatString = "<PERCENT_VALUE:#0.00>%";
                    this.PIECHART2.DoughnutChart3D.Labels.FormatString = "<PERCENT_VALUE:#0.00>%";

                    this.PIECHART3.PieChart3D.Labels.FormatString = "<PERCENT_VALUE:#0.00>%";
                    this.PIECHART3.DoughnutChart3D.Labels.FormatString = "<PERCENT_VALUE:#0.00>%";

                }
            }
            else
            {
                if (NWApp.Properties.Settings.Default.ExtendedPieChartLabels)
                {
                    this.PIECHART.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
                    this.PIECHART.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";

                    this.PIECHART2.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
                    this.PIECHART2.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";

                    this.PIECHART3.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
                    this.PIECHART3.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
                }
                else
                {
                    this.PIECHART.PieChart3D.Labels.FormatString = "<DATA_VALUE:C2>";
                    this.PIECHART.DoughnutChart3D.Labels.FormatString = "<DATA_VALUE:C2>";

                    this.PIECHART2.PieChart3D.Labels.FormatString = "<DATA_VALUE:C2>";
                    this.PIECHART2.DoughnutChart3D.Labels.FormatString = "<DATA_VALUE:C2>";

                    this.PIECHART3.PieChart3D.Labels.FormatString = "<DATA_VALUE:C2>";
                    this.PIECHART3.DoughnutChart3D.Labels.FormatString = "<DATA_VALUE:C2>";

                }
            }
            // Label format changes take effect only after the charts are told to redraw.
            this.PIECHART.InvalidateLayers();
            this.PIECHART2.InvalidateLayers();
            this.PIECHART3.InvalidateLayers();
        }



        /// <summary>
        /// Public entry point that just applies the current label settings.
        /// </summary>
        public void UpdatePieChartLabels()
        {
           
            updateChartLabels();
        }

        /// <summary>
        /// Rebuilds every chart and the grid at once, whether or not the control is visible, unlike
        /// the isDirty path.
        /// </summary>
        public void DataDefinitionsChanged_UpdateUI()
        {
            pieChartUpdate(true);
        }


        /// <summary>
        /// When updateData is false nothing happens. When it is true, the ACCOUNTS rows are read
        /// three times. Assets go to PIECHART, the other accounts to PIECHART3, and sums per
        /// TypeName over all accounts go to PIECHART2 and the grid.
        /// </summary>
        private void pieChartUpdate(bool updateData)
        {

            if (this.DesignMode)
                return;

            if (updateData)
            {
                DataTable dt1 = new DataTable();
                dt1.Columns.Add("Title", typeof(System.String));
                dt1.Columns.Add("Value", typeof(System.Double));

                // Every table uses the columns Title (string) and Value (double), the shape the
                // chart binding expects: item label, then data value.
                foreach (NWApp.DataDef.CurrentStateDS.ACCOUNTSRow r in NWApp.DataDef.CurrentState.currentState.ACCOUNTS.Rows)
                {
                    if (r.IsAsset) dt1.Rows.Add(r.Name, r.Value);
                }

                // An empty table is given one blank row of value 0, so the chart still binds to a
                // row rather than to nothing.
                if (dt1.Rows.Count == 0)
                    dt1.Rows.Add("", 0);
                this.PIECHART.Data.DataSource = dt1;
                this.PIECHART.Data.DataBind();
                //*************************************************
                DataTable dt2 = new DataTable();
                dt2.Columns.Add("Title", typeof(System.String));
                dt2.Columns.Add("Value", typeof(System.Double));

                // This is the complement of the asset filter above, so every account lands in
                // exactly one of PIECHART and PIECHART3.
                foreach (NWApp.DataDef.CurrentStateDS.ACCOUNTSRow r in NWApp.DataDef.CurrentState.currentState.ACCOUNTS.Rows)
                {
                    if (!r.IsAsset)
                        dt2.Rows.Add(r.Name, r.Value);
                }

                if (dt2.Rows.Count == 0)
                    dt2.Rows.Add("", 0);
                this.PIECHART3.Data.DataSource = dt2;
                this.PIECHART3.Data.DataBind();
                //******************************************

                DataTable dt = new DataTable();
                dt.Columns.Add("Title", typeof(System.String));
                dt.Columns.Add("Value", typeof(System.Double));


                // Sums Value per TypeName. For example, two accounts of type "Bank" worth 100 and
                // -30 end up as one entry of 70. Remove followed by Add just replaces the stored
                // sum for that key.
                Hashtable typeHash = new Hashtable();
                foreach (NWApp.DataDef.CurrentStateDS.ACCOUNTSRow r in NWApp.DataDef.CurrentState.currentState.ACCOUNTS.Rows)
                {
                    if (typeHash.ContainsKey(r.TypeName))
                    {
                        double val = (double)typeHash[r.TypeName];
                        val = val + r.Value;
                        typeHash.Remove(r.TypeName);
                        typeHash.Add(r.TypeName, val);
                    }
                    else
                    {
                        double val = r.Value;
                        typeHash.Add(r.TypeName, val);
                    }
                }
                NWApp.DataDef.TypesListDS ds = new NWApp.DataDef.TypesListDS();


                // TypeID is the running index of the Hashtable enumeration, which has no defined
                // order, so ids and row order can differ between rebuilds.
                int i = 0;
                foreach (String key in typeHash.Keys)
                {
                    dt.Rows.Add(key, (double)typeHash[key]);
                    // The same sums feed the chart table and the TypesListDS bound to the grid, so
                    // the grid and PIECHART2 always show the same type totals.
                    ds.TYPES.AddTYPESRow(key, (double)typeHash[key], (i++).ToString());
                }


                if (dt.Rows.Count == 0)
                    dt.Rows.Add("", 0);
                this.PIECHART2.Data.DataSource = dt;
                this.PIECHART2.Data.DataBind();
                //***********************************************

                this.GRID.BeginUpdate();
                this.stateBindingSource.DataSource = ds;
                this.GRID.EndUpdate();

            }

        }

        private void noteBtn_Click(object sender, EventArgs e)
        {
        }




        /// <summary>
        /// Runs when the grid lays out its band. It sets the caption, width, currency format and
        /// alignment again after the designer's settings (for example 210 and "C" instead of 196
        /// and "C2"). It also keeps TypeID hidden.
        /// </summary>
        private void GRID_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {

            GRID.DisplayLayout.Bands[0].Columns["TypeName"].Header.Caption = "Type Name";
            GRID.DisplayLayout.Bands[0].Columns["TypeName"].Width = 210;
            GRID.DisplayLayout.Bands[0].Columns["TypeName"].SortIndicator = SortIndicator.Ascending;

            GRID.DisplayLayout.Bands[0].Columns["Amount"].Header.Caption = "Amount";
            GRID.DisplayLayout.Bands[0].Columns["Amount"].Format = "C";
            GRID.DisplayLayout.Bands[0].Columns["Amount"].Width = 150;
            GRID.DisplayLayout.Bands[0].Columns["Amount"].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;

            GRID.DisplayLayout.Bands[0].Columns["TypeID"].Hidden = true;
        }

        /// <summary>
        /// Colors each Amount cell red when negative and black otherwise. Any value that cannot be
        /// cast to double, such as a null cell, throws, and the empty catch then leaves the cell's
        /// color as it was.
        /// </summary>
        private void GRID_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            try
            {
                double amount = (double)e.Row.Cells["Amount"].Value;

                if (amount < 0)
                {
                    e.Row.Cells["Amount"].Appearance.ForeColor = Color.Red;
                }
                else
                {
                    e.Row.Cells["Amount"].Appearance.ForeColor = Color.Black;
                }
            }
            catch { }

        }




        private void GRID_InitializeGroupByRow(object sender, Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventArgs e)
        {

        }



        /// <summary>
        /// Splits the panel into a top row of charts and a bottom row of grid plus PIECHART2. For
        /// the design size 1097x668: PanelHalfW = (1097-20)/2 = 538 and MidWindowHeight = 324.
        /// dtgTop = 329, which is raised to MinH 333. PanelW = 1097-538-20 = 539. So PIECHART gets
        /// x 538 and height 333 minus its top, and PIECHART2 sits at (412, 333) with height 335.
        /// </summary>
        private void backgroundPanel_Resize(object sender, System.EventArgs e)
        {
            this.SuspendLayout();
            try
            {
                int MinH = 333;
                Point PIECHARTLOC = PIECHART.Location;
                int TopVGap = PIECHARTLOC.Y;

                int LRGap = 20;
                int PanelHalfW = (this.backgroundPanel.Size.Width - LRGap)/2;
                int MidWindowHeight = (this.backgroundPanel.Size.Height/2)-10;

                int dtgTop = MidWindowHeight + 5;
                // MinH keeps the bottom row from rising above y = 333 on short panels, so the top
                // charts never get shorter than that minus their top offset.
                if (dtgTop < MinH) dtgTop = MinH;

                this.ultraPanel2.Location = new Point(this.ultraPanel2.Location.X, dtgTop);

                int PanelW = this.backgroundPanel.Size.Width - PanelHalfW - LRGap;
                this.PIECHART.Location = new System.Drawing.Point(PanelHalfW, this.PIECHART.Location.Y);
                this.PIECHART.Size = new System.Drawing.Size(PanelW, dtgTop - this.PIECHART.Location.Y);

                this.lblAssets.Location = new System.Drawing.Point(PanelHalfW, this.lblAssets.Location.Y);
                // PIECHART3 keeps its own location and takes the same width and height as
                // PIECHART, measured from PIECHART's top.
                this.PIECHART3.Size = new System.Drawing.Size(PanelW, dtgTop - this.PIECHART.Location.Y);



                this.PIECHART2.Location = new System.Drawing.Point(412, dtgTop);
                this.PIECHART2.Size = new System.Drawing.Size(PanelW, this.backgroundPanel.Size.Height - this.PIECHART2.Location.Y);

                // The separator sits 15 pixels above the bottom row and spans the panel width
                // minus 20.
                this.hSeparator.Location = new System.Drawing.Point(10, dtgTop - 15);
                this.hSeparator.Size = new System.Drawing.Size((this.backgroundPanel.Size.Width - 20), this.hSeparator.Size.Height);
            }
            finally
            {
                this.ResumeLayout();
            }
        }










        #region Logic to perform on "on show"

        /// <summary>
        /// Also wired to VisibleChanged by the designer, so it runs on show and on hide. The
        /// Visible check makes the rebuild happen only on show, and clearing isDirty afterwards
        /// keeps repeated shows from rebuilding the same data again.
        /// </summary>
        private void Distribution_UC_VisibleChanged(object sender, System.EventArgs e)
        {
            if (this.Visible && this.isDirty)
            {
                pieChartUpdate(true);

                this.isDirty = false;
            }
        }
        #endregion

        /// <summary>
        /// Walks from the clicked MenuItem to its ContextMenu and to SourceControl, the chart that
        /// opened the menu. If any link is not the expected type, nothing is saved. IsInModalState
        /// blocks another modal action while the save dialog runs, and finally clears it even when
        /// the save throws.
        /// </summary>
        private void saveChartImageAction_Click(object sender, EventArgs e)
        {
            if (MainForm.IsInModalState)
                return;

            try
            {
                MainForm.IsInModalState = true;

                MenuItem item = sender as MenuItem;
                ContextMenu menu = item != null ? item.Parent as ContextMenu : null;
                UltraChart chart = menu != null ? menu.SourceControl as UltraChart : null;
                if (chart != null)
                    FileExport.SaveChartImage(chart);
            }
            catch { }
            finally
            {
                MainForm.IsInModalState = false;
            }
        }

        /// <summary>
        /// Finds the chart the same way as the save action but without the modal-state guard.
        /// Failures are swallowed by the empty catch.
        /// </summary>
        private void chartToCLipboard_Click(object sender, EventArgs e)
        {
            try
            {
                MenuItem item = sender as MenuItem;
                ContextMenu menu = item != null ? item.Parent as ContextMenu : null;
                UltraChart chart = menu != null ? menu.SourceControl as UltraChart : null;
                if (chart != null)
                    FileExport.CopyChartToClipboard(chart);
            }
            catch { }
        }

        /// <summary>
        /// Shared body with gridExport_Click: the toolbar button and the grid's context menu item
        /// run the same guarded Excel export.
        /// </summary>
        private void exportBtn_Click(object sender, EventArgs e)
        {
            if (MainForm.IsInModalState)
                return;

            try
            {
                MainForm.IsInModalState = true;
                FileExport.ExportToExcel(this.GRID, this.ultraGridExcelExporter);
            }
            catch { }
            finally
            {
                MainForm.IsInModalState = false;
            }
        }

        private void gridExport_Click(object sender, EventArgs e)
        {
            if (MainForm.IsInModalState)
                return;

            try
            {
                MainForm.IsInModalState = true;
                FileExport.ExportToExcel(this.GRID, this.ultraGridExcelExporter);
            }
            catch { }
            finally
            {
                MainForm.IsInModalState = false;
            }
        }

        /// <summary>
        /// Called for each exported column. Only Amount gets an explicit Excel number format with a
        /// dollar sign, thousands separators and two decimals.
        /// </summary>
        private void ultraGridExcelExporter_InitializeColumn(object sender, Infragistics.Win.UltraWinGrid.ExcelExport.InitializeColumnEventArgs e)
        {
            if (e.Column.Key.Equals("Amount"))
                e.ExcelFormatStr = "$#,##0.00";
        }

        #region Fields

        private System.ComponentModel.IContainer components;

        private UltraButton exportBtn;
        private UltraButton chartTypeBtn;
        private UltraButton changeSwitchCtl;

        private UltraPanel backgroundPanel;
        private UltraPanel ultraPanel2;
        private UltraGrid GRID;
        
        private UltraChart PIECHART;
        private UltraChart PIECHART2;
        private System.Windows.Forms.Label lblAssets;
        private UltraGroupBox hSeparator;
        private System.Windows.Forms.BindingSource stateBindingSource;
        private NWApp.DataDef.TypesListDS typesListDS;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private UltraChart PIECHART3;

        private ContextMenu contextMenuChart;
        private MenuItem saveChartImageAction;
        private MenuItem chartToCLipboard;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager;
        private ContextMenu contextMenuGrid;
        private MenuItem gridExport;
        private System.Windows.Forms.Label pieDetailLabel;
        private System.Windows.Forms.Label pieTypeLabel;

        #endregion
    }
}
