/*
 * A WinForms user control for styling a chart. It sets the time range, chooses a linear or
 * logarithmic vertical scale, and sets the width, point icon, point size and colour of up to three
 * lines, one tab per line. Once ReadyForChanges has been set true, each styling control's change
 * handler calls the instance ApplySettings. That method writes the control values onto the
 * attached UltraChart's first three paint elements and spline line appearances, copies them into
 * the shared ChartSettings object, and raises ChartSettingsChanged. The range buttons never touch
 * the chart; they only swap button backgrounds, set the range in settings and raise both events.
 * Assigning LineChart reads the chart's current styling into the controls, assigning Settings
 * pushes a ChartSettings object into them, and the static ApplySettings overload styles any chart
 * from a ChartSettings object without using the controls.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

#endregion

namespace NWApp
{
	#region Class ChartCommandsCtl

	/// <summary>
	/// The three tab pages have the same layout, and each maps to index 0, 1 or 2 of the
	/// ChartSettings arrays, the chart's paint elements and its line appearances. The range buttons
	/// are public so callers can reach them directly.
	/// </summary>
	public class ChartCommandsCtl : UserControl
	{
		#region Private Members

		private System.ComponentModel.IContainer components;
		public Infragistics.Win.Misc.UltraButton chrt_6mBtn;
		public Infragistics.Win.Misc.UltraButton chrt_1yBtn;
		public Infragistics.Win.Misc.UltraButton chrt_5yBtn;
		public Infragistics.Win.Misc.UltraButton chrt_maxBtn;
		public Infragistics.Win.Misc.UltraButton chrt_YTDBtn;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel vertScaleLbl;
		private System.Windows.Forms.RadioButton linearBtn;
		private System.Windows.Forms.RadioButton logarithmicBtn;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private NumericUpDown lineWidthCtl;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private ComboBox pointSizeCtl;
		private ComboBox pointTypeCtl;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private ComboBox pointTypeCtl2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private NumericUpDown lineWidthCtl2;
		private ComboBox pointSizeCtl2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private ComboBox pointTypeCtl3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private NumericUpDown lineWidthCtl3;
		private ComboBox pointSizeCtl3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		private Infragistics.Win.Misc.UltraLabel ultraLabel12;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker colorPicker1;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker colorPicker2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel13;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker colorPicker3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel14;
		/// <summary>
		/// The single ChartSettings instance that getSettings fills and that both events hand out.
		/// Assigning Settings replaces the reference, so an object a caller got earlier is no
		/// longer updated afterwards.
		/// </summary>
		private ChartSettings settings = new ChartSettings();
		/// <summary>
		/// The chart being styled. While it is null, the instance ApplySettings returns at once,
		/// without refreshing settings or raising ChartSettingsChanged.
		/// </summary>
		private UltraChart L = null;
		/// <summary>
		/// False until a caller sets ReadyForChanges. While it is false, the change handlers do
		/// nothing, so control updates made from code do not reach the chart.
		/// </summary>
		private bool readyForChanges;
		private String[] titles;
		/// <summary>
		/// The number of titles passed to Titles, used there to decide which tabs stay visible.
		/// </summary>
		private int maxLines;
		/// <summary>
		/// Read only by linearBtn_CheckedChanged. Every other styling handler passes true instead.
		/// </summary>
		private bool restrictLogScale;
		/// <summary>
		/// These bounds are used as the log-axis range only when ApplySettings runs with
		/// restrictLogScale false. By default that range is 1 to 10000.
		/// </summary>
		private double maxChartValue = 10000;
		private double minChartValue = 1;
		private bool disableScaleChange;

		/// <summary>
		/// The order matches the item strings in each point-icon combo box, so SelectedIndex
		/// indexes this array directly: index 2, "Diamond", gives SymbolIcon.Diamond. Reordering
		/// either list breaks the mapping both ways.
		/// </summary>
		SymbolIcon[] symbolIconItems = new SymbolIcon[] {
			SymbolIcon.None,
			SymbolIcon.Circle,
			SymbolIcon.Diamond,
			SymbolIcon.Plus,
			SymbolIcon.X,
			SymbolIcon.Square,
			SymbolIcon.Triangle,
			SymbolIcon.UpsideDownTriangle
		};

		/// <summary>
		/// The order matches the point-size combo boxes, so index 3, "Small", gives
		/// SymbolIconSize.Small.
		/// </summary>
		SymbolIconSize[] symbolIconSizeItems = new SymbolIconSize[] {
			SymbolIconSize.Auto,
			SymbolIconSize.Large,
			SymbolIconSize.Medium,
			SymbolIconSize.Small
		};

		#endregion
		
		/// <summary>
		/// Disposes the designer's component container, if any, before the base control releases
		/// its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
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
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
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
			this.chrt_6mBtn = new Infragistics.Win.Misc.UltraButton();
			this.chrt_1yBtn = new Infragistics.Win.Misc.UltraButton();
			this.chrt_5yBtn = new Infragistics.Win.Misc.UltraButton();
			this.chrt_maxBtn = new Infragistics.Win.Misc.UltraButton();
			this.chrt_YTDBtn = new Infragistics.Win.Misc.UltraButton();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.vertScaleLbl = new Infragistics.Win.Misc.UltraLabel();
			this.linearBtn = new System.Windows.Forms.RadioButton();
			this.logarithmicBtn = new System.Windows.Forms.RadioButton();
			this.ultraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorPicker1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lineWidthCtl)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorPicker2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lineWidthCtl2)).BeginInit();
			this.ultraTabPageControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorPicker3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lineWidthCtl3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).BeginInit();
			this.ultraTabControl.SuspendLayout();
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
			this.ultraTabPageControl1.Location = new System.Drawing.Point(2, 21);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(255, 114);
			// 
			// colorPicker1
			// 
			appearance7.ForeColor = System.Drawing.Color.DimGray;
			this.colorPicker1.Appearance = appearance7;
			this.colorPicker1.Location = new System.Drawing.Point(109, 86);
			this.colorPicker1.Name = "colorPicker1";
			this.colorPicker1.Size = new System.Drawing.Size(144, 21);
			this.colorPicker1.TabIndex = 41;
			this.colorPicker1.Text = "Control";
			this.colorPicker1.ColorChanged += new System.EventHandler(this.colorPicker1_ColorChanged);
			// 
			// ultraLabel12
			// 
			appearance6.BackColor = System.Drawing.Color.Transparent;
			appearance6.FontData.BoldAsString = "True";
			appearance6.FontData.Name = "Verdana";
			appearance6.FontData.SizeInPoints = 8F;
			appearance6.ForeColor = System.Drawing.Color.DimGray;
			appearance6.TextHAlignAsString = "Left";
			appearance6.TextVAlignAsString = "Middle";
			this.ultraLabel12.Appearance = appearance6;
			this.ultraLabel12.Location = new System.Drawing.Point(7, 87);
			this.ultraLabel12.Name = "ultraLabel12";
			this.ultraLabel12.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel12.TabIndex = 40;
			this.ultraLabel12.Text = "Line color:";
			this.ultraLabel12.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// pointTypeCtl
			// 
			this.pointTypeCtl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pointTypeCtl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pointTypeCtl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pointTypeCtl.ForeColor = System.Drawing.Color.DimGray;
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
			this.pointTypeCtl.Location = new System.Drawing.Point(109, 61);
			this.pointTypeCtl.MaxDropDownItems = 9;
			this.pointTypeCtl.Name = "pointTypeCtl";
			this.pointTypeCtl.Size = new System.Drawing.Size(139, 20);
			this.pointTypeCtl.TabIndex = 39;
			this.pointTypeCtl.SelectedIndexChanged += new System.EventHandler(this.pointTypeCtl_SelectedIndexChanged);
			// 
			// ultraLabel3
			// 
			appearance9.BackColor = System.Drawing.Color.Transparent;
			appearance9.FontData.BoldAsString = "True";
			appearance9.FontData.Name = "Verdana";
			appearance9.FontData.SizeInPoints = 8F;
			appearance9.ForeColor = System.Drawing.Color.DimGray;
			appearance9.TextHAlignAsString = "Left";
			appearance9.TextVAlignAsString = "Middle";
			this.ultraLabel3.Appearance = appearance9;
			this.ultraLabel3.Location = new System.Drawing.Point(6, 12);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel3.TabIndex = 34;
			this.ultraLabel3.Text = "Line width:";
			this.ultraLabel3.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// ultraLabel5
			// 
			appearance8.BackColor = System.Drawing.Color.Transparent;
			appearance8.FontData.BoldAsString = "True";
			appearance8.FontData.Name = "Verdana";
			appearance8.FontData.SizeInPoints = 8F;
			appearance8.ForeColor = System.Drawing.Color.DimGray;
			appearance8.TextHAlignAsString = "Left";
			appearance8.TextVAlignAsString = "Middle";
			this.ultraLabel5.Appearance = appearance8;
			this.ultraLabel5.Location = new System.Drawing.Point(7, 62);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel5.TabIndex = 38;
			this.ultraLabel5.Text = "Point icon:";
			this.ultraLabel5.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// lineWidthCtl
			// 
			this.lineWidthCtl.BackColor = System.Drawing.Color.White;
			this.lineWidthCtl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lineWidthCtl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lineWidthCtl.ForeColor = System.Drawing.Color.DimGray;
			this.lineWidthCtl.Location = new System.Drawing.Point(108, 12);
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
			this.pointSizeCtl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pointSizeCtl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pointSizeCtl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pointSizeCtl.ForeColor = System.Drawing.Color.DimGray;
			this.pointSizeCtl.FormattingEnabled = true;
			this.pointSizeCtl.Items.AddRange(new object[] {
            "Auto",
            "Large",
            "Medium",
            "Small"});
			this.pointSizeCtl.Location = new System.Drawing.Point(108, 36);
			this.pointSizeCtl.MaxDropDownItems = 4;
			this.pointSizeCtl.Name = "pointSizeCtl";
			this.pointSizeCtl.Size = new System.Drawing.Size(96, 20);
			this.pointSizeCtl.TabIndex = 37;
			this.pointSizeCtl.SelectedIndexChanged += new System.EventHandler(this.pointSizeCtl_SelectedIndexChanged);
			// 
			// ultraLabel4
			// 
			appearance10.BackColor = System.Drawing.Color.Transparent;
			appearance10.FontData.BoldAsString = "True";
			appearance10.FontData.Name = "Verdana";
			appearance10.FontData.SizeInPoints = 8F;
			appearance10.ForeColor = System.Drawing.Color.DimGray;
			appearance10.TextHAlignAsString = "Left";
			appearance10.TextVAlignAsString = "Middle";
			this.ultraLabel4.Appearance = appearance10;
			this.ultraLabel4.Location = new System.Drawing.Point(6, 37);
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
			this.ultraTabPageControl2.Size = new System.Drawing.Size(255, 114);
			// 
			// colorPicker2
			// 
			this.colorPicker2.Location = new System.Drawing.Point(109, 86);
			this.colorPicker2.Name = "colorPicker2";
			this.colorPicker2.Size = new System.Drawing.Size(144, 21);
			this.colorPicker2.TabIndex = 47;
			this.colorPicker2.Text = "Control";
			this.colorPicker2.ColorChanged += new System.EventHandler(this.colorPicker2_ColorChanged);
			// 
			// ultraLabel13
			// 
			appearance11.BackColor = System.Drawing.Color.Transparent;
			appearance11.FontData.BoldAsString = "True";
			appearance11.FontData.Name = "Verdana";
			appearance11.FontData.SizeInPoints = 8F;
			appearance11.ForeColor = System.Drawing.Color.DimGray;
			appearance11.TextHAlignAsString = "Left";
			appearance11.TextVAlignAsString = "Middle";
			this.ultraLabel13.Appearance = appearance11;
			this.ultraLabel13.Location = new System.Drawing.Point(7, 87);
			this.ultraLabel13.Name = "ultraLabel13";
			this.ultraLabel13.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel13.TabIndex = 46;
			this.ultraLabel13.Text = "Line color:";
			this.ultraLabel13.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// pointTypeCtl2
			// 
			this.pointTypeCtl2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pointTypeCtl2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pointTypeCtl2.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			this.pointTypeCtl2.Location = new System.Drawing.Point(109, 61);
			this.pointTypeCtl2.MaxDropDownItems = 9;
			this.pointTypeCtl2.Name = "pointTypeCtl2";
			this.pointTypeCtl2.Size = new System.Drawing.Size(139, 20);
			this.pointTypeCtl2.TabIndex = 45;
			this.pointTypeCtl2.SelectedIndexChanged += new System.EventHandler(this.pointTypeCtl2_SelectedIndexChanged);
			// 
			// ultraLabel6
			// 
			appearance12.BackColor = System.Drawing.Color.Transparent;
			appearance12.FontData.BoldAsString = "True";
			appearance12.FontData.Name = "Verdana";
			appearance12.FontData.SizeInPoints = 8F;
			appearance12.ForeColor = System.Drawing.Color.DimGray;
			appearance12.TextHAlignAsString = "Left";
			appearance12.TextVAlignAsString = "Middle";
			this.ultraLabel6.Appearance = appearance12;
			this.ultraLabel6.Location = new System.Drawing.Point(6, 12);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel6.TabIndex = 40;
			this.ultraLabel6.Text = "Line width:";
			this.ultraLabel6.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// ultraLabel7
			// 
			appearance13.BackColor = System.Drawing.Color.Transparent;
			appearance13.FontData.BoldAsString = "True";
			appearance13.FontData.Name = "Verdana";
			appearance13.FontData.SizeInPoints = 8F;
			appearance13.ForeColor = System.Drawing.Color.DimGray;
			appearance13.TextHAlignAsString = "Left";
			appearance13.TextVAlignAsString = "Middle";
			this.ultraLabel7.Appearance = appearance13;
			this.ultraLabel7.Location = new System.Drawing.Point(7, 62);
			this.ultraLabel7.Name = "ultraLabel7";
			this.ultraLabel7.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel7.TabIndex = 44;
			this.ultraLabel7.Text = "Point icon:";
			this.ultraLabel7.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// lineWidthCtl2
			// 
			this.lineWidthCtl2.BackColor = System.Drawing.Color.White;
			this.lineWidthCtl2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lineWidthCtl2.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lineWidthCtl2.ForeColor = System.Drawing.Color.DimGray;
			this.lineWidthCtl2.Location = new System.Drawing.Point(108, 12);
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
			this.pointSizeCtl2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pointSizeCtl2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pointSizeCtl2.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pointSizeCtl2.FormattingEnabled = true;
			this.pointSizeCtl2.Items.AddRange(new object[] {
            "Auto",
            "Large",
            "Medium",
            "Small"});
			this.pointSizeCtl2.Location = new System.Drawing.Point(108, 36);
			this.pointSizeCtl2.MaxDropDownItems = 4;
			this.pointSizeCtl2.Name = "pointSizeCtl2";
			this.pointSizeCtl2.Size = new System.Drawing.Size(96, 20);
			this.pointSizeCtl2.TabIndex = 43;
			this.pointSizeCtl2.SelectedIndexChanged += new System.EventHandler(this.pointSizeCtl2_SelectedIndexChanged);
			// 
			// ultraLabel8
			// 
			appearance14.BackColor = System.Drawing.Color.Transparent;
			appearance14.FontData.BoldAsString = "True";
			appearance14.FontData.Name = "Verdana";
			appearance14.FontData.SizeInPoints = 8F;
			appearance14.ForeColor = System.Drawing.Color.DimGray;
			appearance14.TextHAlignAsString = "Left";
			appearance14.TextVAlignAsString = "Middle";
			this.ultraLabel8.Appearance = appearance14;
			this.ultraLabel8.Location = new System.Drawing.Point(6, 37);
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
			this.ultraTabPageControl3.Size = new System.Drawing.Size(255, 114);
			// 
			// colorPicker3
			// 
			this.colorPicker3.Location = new System.Drawing.Point(109, 86);
			this.colorPicker3.Name = "colorPicker3";
			this.colorPicker3.Size = new System.Drawing.Size(120, 21);
			this.colorPicker3.TabIndex = 47;
			this.colorPicker3.Text = "Control";
			this.colorPicker3.ColorChanged += new System.EventHandler(this.colorPicker3_ColorChanged);
			// 
			// ultraLabel14
			// 
			appearance15.BackColor = System.Drawing.Color.Transparent;
			appearance15.FontData.BoldAsString = "True";
			appearance15.FontData.Name = "Verdana";
			appearance15.FontData.SizeInPoints = 8F;
			appearance15.ForeColor = System.Drawing.Color.DimGray;
			appearance15.TextHAlignAsString = "Left";
			appearance15.TextVAlignAsString = "Middle";
			this.ultraLabel14.Appearance = appearance15;
			this.ultraLabel14.Location = new System.Drawing.Point(7, 87);
			this.ultraLabel14.Name = "ultraLabel14";
			this.ultraLabel14.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel14.TabIndex = 46;
			this.ultraLabel14.Text = "Line color:";
			this.ultraLabel14.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// pointTypeCtl3
			// 
			this.pointTypeCtl3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pointTypeCtl3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pointTypeCtl3.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			this.pointTypeCtl3.Location = new System.Drawing.Point(109, 61);
			this.pointTypeCtl3.MaxDropDownItems = 9;
			this.pointTypeCtl3.Name = "pointTypeCtl3";
			this.pointTypeCtl3.Size = new System.Drawing.Size(139, 20);
			this.pointTypeCtl3.TabIndex = 45;
			this.pointTypeCtl3.SelectedIndexChanged += new System.EventHandler(this.pointTypeCtl3_SelectedIndexChanged);
			// 
			// ultraLabel9
			// 
			appearance16.BackColor = System.Drawing.Color.Transparent;
			appearance16.FontData.BoldAsString = "True";
			appearance16.FontData.Name = "Verdana";
			appearance16.FontData.SizeInPoints = 8F;
			appearance16.ForeColor = System.Drawing.Color.DimGray;
			appearance16.TextHAlignAsString = "Left";
			appearance16.TextVAlignAsString = "Middle";
			this.ultraLabel9.Appearance = appearance16;
			this.ultraLabel9.Location = new System.Drawing.Point(6, 12);
			this.ultraLabel9.Name = "ultraLabel9";
			this.ultraLabel9.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel9.TabIndex = 40;
			this.ultraLabel9.Text = "Line width:";
			this.ultraLabel9.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// ultraLabel10
			// 
			appearance17.BackColor = System.Drawing.Color.Transparent;
			appearance17.FontData.BoldAsString = "True";
			appearance17.FontData.Name = "Verdana";
			appearance17.FontData.SizeInPoints = 8F;
			appearance17.ForeColor = System.Drawing.Color.DimGray;
			appearance17.TextHAlignAsString = "Left";
			appearance17.TextVAlignAsString = "Middle";
			this.ultraLabel10.Appearance = appearance17;
			this.ultraLabel10.Location = new System.Drawing.Point(7, 62);
			this.ultraLabel10.Name = "ultraLabel10";
			this.ultraLabel10.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel10.TabIndex = 44;
			this.ultraLabel10.Text = "Point icon:";
			this.ultraLabel10.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// lineWidthCtl3
			// 
			this.lineWidthCtl3.BackColor = System.Drawing.Color.White;
			this.lineWidthCtl3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lineWidthCtl3.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lineWidthCtl3.ForeColor = System.Drawing.Color.DimGray;
			this.lineWidthCtl3.Location = new System.Drawing.Point(108, 12);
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
			this.pointSizeCtl3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pointSizeCtl3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pointSizeCtl3.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pointSizeCtl3.FormattingEnabled = true;
			this.pointSizeCtl3.Items.AddRange(new object[] {
            "Auto",
            "Large",
            "Medium",
            "Small"});
			this.pointSizeCtl3.Location = new System.Drawing.Point(108, 36);
			this.pointSizeCtl3.MaxDropDownItems = 4;
			this.pointSizeCtl3.Name = "pointSizeCtl3";
			this.pointSizeCtl3.Size = new System.Drawing.Size(96, 20);
			this.pointSizeCtl3.TabIndex = 43;
			this.pointSizeCtl3.SelectedIndexChanged += new System.EventHandler(this.pointSizeCtl3_SelectedIndexChanged);
			// 
			// ultraLabel11
			// 
			appearance18.BackColor = System.Drawing.Color.Transparent;
			appearance18.FontData.BoldAsString = "True";
			appearance18.FontData.Name = "Verdana";
			appearance18.FontData.SizeInPoints = 8F;
			appearance18.ForeColor = System.Drawing.Color.DimGray;
			appearance18.TextHAlignAsString = "Left";
			appearance18.TextVAlignAsString = "Middle";
			this.ultraLabel11.Appearance = appearance18;
			this.ultraLabel11.Location = new System.Drawing.Point(6, 37);
			this.ultraLabel11.Name = "ultraLabel11";
			this.ultraLabel11.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel11.TabIndex = 42;
			this.ultraLabel11.Text = "Point size:";
			this.ultraLabel11.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// chrt_6mBtn
			// 
			appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			appearance19.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance19.ForeColor = System.Drawing.Color.DimGray;
			appearance19.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance19.ImageVAlign = Infragistics.Win.VAlign.Middle;
			appearance19.TextHAlignAsString = "Center";
			appearance19.TextVAlignAsString = "Middle";
			this.chrt_6mBtn.Appearance = appearance19;
			this.chrt_6mBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.chrt_6mBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chrt_6mBtn.Location = new System.Drawing.Point(107, 5);
			this.chrt_6mBtn.Name = "chrt_6mBtn";
			this.chrt_6mBtn.ShowFocusRect = false;
			this.chrt_6mBtn.ShowOutline = false;
			this.chrt_6mBtn.Size = new System.Drawing.Size(28, 19);
			this.chrt_6mBtn.TabIndex = 25;
			this.chrt_6mBtn.Text = "6m";
			this.chrt_6mBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.chrt_6mBtn.Click += new System.EventHandler(this.chrt_6mBtn_Click);
			// 
			// chrt_1yBtn
			// 
			appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			appearance20.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance20.ForeColor = System.Drawing.Color.DimGray;
			appearance20.TextHAlignAsString = "Center";
			appearance20.TextVAlignAsString = "Middle";
			this.chrt_1yBtn.Appearance = appearance20;
			this.chrt_1yBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.chrt_1yBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chrt_1yBtn.Location = new System.Drawing.Point(163, 5);
			this.chrt_1yBtn.Name = "chrt_1yBtn";
			this.chrt_1yBtn.ShowFocusRect = false;
			this.chrt_1yBtn.ShowOutline = false;
			this.chrt_1yBtn.Size = new System.Drawing.Size(28, 19);
			this.chrt_1yBtn.TabIndex = 26;
			this.chrt_1yBtn.Text = "1y";
			this.chrt_1yBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.chrt_1yBtn.Click += new System.EventHandler(this.chrt_1yBtn_Click);
			// 
			// chrt_5yBtn
			// 
			appearance23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			appearance23.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance23.ForeColor = System.Drawing.Color.DimGray;
			appearance23.TextHAlignAsString = "Center";
			appearance23.TextVAlignAsString = "Middle";
			this.chrt_5yBtn.Appearance = appearance23;
			this.chrt_5yBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.chrt_5yBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chrt_5yBtn.Location = new System.Drawing.Point(191, 5);
			this.chrt_5yBtn.Name = "chrt_5yBtn";
			this.chrt_5yBtn.ShowFocusRect = false;
			this.chrt_5yBtn.ShowOutline = false;
			this.chrt_5yBtn.Size = new System.Drawing.Size(28, 19);
			this.chrt_5yBtn.TabIndex = 27;
			this.chrt_5yBtn.Text = "5y";
			this.chrt_5yBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.chrt_5yBtn.Click += new System.EventHandler(this.chrt_5yBtn_Click);
			// 
			// chrt_maxBtn
			// 
			appearance24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			appearance24.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance24.ForeColor = System.Drawing.Color.DimGray;
			appearance24.TextHAlignAsString = "Center";
			appearance24.TextVAlignAsString = "Middle";
			this.chrt_maxBtn.Appearance = appearance24;
			this.chrt_maxBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.chrt_maxBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chrt_maxBtn.Location = new System.Drawing.Point(219, 5);
			this.chrt_maxBtn.Name = "chrt_maxBtn";
			this.chrt_maxBtn.ShowFocusRect = false;
			this.chrt_maxBtn.ShowOutline = false;
			this.chrt_maxBtn.Size = new System.Drawing.Size(28, 19);
			this.chrt_maxBtn.TabIndex = 28;
			this.chrt_maxBtn.Text = "max";
			this.chrt_maxBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.chrt_maxBtn.Click += new System.EventHandler(this.chrt_maxBtn_Click);
			// 
			// chrt_YTDBtn
			// 
			appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			appearance1.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance1.ForeColor = System.Drawing.Color.DimGray;
			appearance1.TextHAlignAsString = "Center";
			appearance1.TextVAlignAsString = "Middle";
			this.chrt_YTDBtn.Appearance = appearance1;
			this.chrt_YTDBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.chrt_YTDBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chrt_YTDBtn.Location = new System.Drawing.Point(135, 5);
			this.chrt_YTDBtn.Name = "chrt_YTDBtn";
			this.chrt_YTDBtn.ShowFocusRect = false;
			this.chrt_YTDBtn.ShowOutline = false;
			this.chrt_YTDBtn.Size = new System.Drawing.Size(28, 19);
			this.chrt_YTDBtn.TabIndex = 29;
			this.chrt_YTDBtn.Text = "YTD";
			this.chrt_YTDBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.chrt_YTDBtn.Click += new System.EventHandler(this.chrt_YTDBtn_Click);
			// 
			// ultraLabel1
			// 
			appearance2.BackColor = System.Drawing.Color.Transparent;
			appearance2.FontData.BoldAsString = "True";
			appearance2.FontData.Name = "Verdana";
			appearance2.FontData.SizeInPoints = 8F;
			appearance2.ForeColor = System.Drawing.Color.DimGray;
			appearance2.TextHAlignAsString = "Left";
			appearance2.TextVAlignAsString = "Middle";
			this.ultraLabel1.Appearance = appearance2;
			this.ultraLabel1.Location = new System.Drawing.Point(5, 7);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(81, 16);
			this.ultraLabel1.TabIndex = 30;
			this.ultraLabel1.Text = "Time scale:";
			this.ultraLabel1.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// vertScaleLbl
			// 
			appearance3.BackColor = System.Drawing.Color.Transparent;
			appearance3.FontData.BoldAsString = "True";
			appearance3.FontData.Name = "Verdana";
			appearance3.FontData.SizeInPoints = 8F;
			appearance3.ForeColor = System.Drawing.Color.DimGray;
			appearance3.TextHAlignAsString = "Left";
			appearance3.TextVAlignAsString = "Middle";
			this.vertScaleLbl.Appearance = appearance3;
			this.vertScaleLbl.Location = new System.Drawing.Point(5, 29);
			this.vertScaleLbl.Name = "vertScaleLbl";
			this.vertScaleLbl.Size = new System.Drawing.Size(103, 16);
			this.vertScaleLbl.TabIndex = 31;
			this.vertScaleLbl.Text = "Vertical scale:";
			this.vertScaleLbl.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// linearBtn
			// 
			this.linearBtn.AutoSize = true;
			this.linearBtn.Checked = true;
			this.linearBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linearBtn.ForeColor = System.Drawing.Color.DimGray;
			this.linearBtn.Location = new System.Drawing.Point(108, 30);
			this.linearBtn.Name = "linearBtn";
			this.linearBtn.Size = new System.Drawing.Size(57, 16);
			this.linearBtn.TabIndex = 32;
			this.linearBtn.TabStop = true;
			this.linearBtn.Text = "Linear";
			this.linearBtn.UseVisualStyleBackColor = true;
			this.linearBtn.CheckedChanged += new System.EventHandler(this.linearBtn_CheckedChanged);
			// 
			// logarithmicBtn
			// 
			this.logarithmicBtn.AutoSize = true;
			this.logarithmicBtn.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.logarithmicBtn.ForeColor = System.Drawing.Color.DimGray;
			this.logarithmicBtn.Location = new System.Drawing.Point(108, 49);
			this.logarithmicBtn.Name = "logarithmicBtn";
			this.logarithmicBtn.Size = new System.Drawing.Size(87, 16);
			this.logarithmicBtn.TabIndex = 33;
			this.logarithmicBtn.Text = "Logarithmic";
			this.logarithmicBtn.UseVisualStyleBackColor = true;
			// 
			// ultraTabControl
			// 
			appearance25.BackColor = System.Drawing.Color.WhiteSmoke;
			appearance25.BackColor2 = System.Drawing.Color.Gainsboro;
			this.ultraTabControl.Appearance = appearance25;
			this.ultraTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControl.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabControl.Controls.Add(this.ultraTabPageControl3);
			this.ultraTabControl.Location = new System.Drawing.Point(5, 70);
			this.ultraTabControl.Name = "ultraTabControl";
			this.ultraTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControl.Size = new System.Drawing.Size(259, 137);
			this.ultraTabControl.TabIndex = 40;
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
			this.ultraTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.ultraTabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(255, 114);
			// 
			// ChartCommandsCtl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.ultraTabControl);
			this.Controls.Add(this.chrt_YTDBtn);
			this.Controls.Add(this.chrt_maxBtn);
			this.Controls.Add(this.chrt_5yBtn);
			this.Controls.Add(this.chrt_1yBtn);
			this.Controls.Add(this.chrt_6mBtn);
			this.Controls.Add(this.logarithmicBtn);
			this.Controls.Add(this.linearBtn);
			this.Controls.Add(this.vertScaleLbl);
			this.Controls.Add(this.ultraLabel1);
			this.Name = "ChartCommandsCtl";
			this.Size = new System.Drawing.Size(269, 213);
			this.Load += new System.EventHandler(this.ChartCommandsCtl_Load);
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
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).EndInit();
			this.ultraTabControl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion Component Designer generated code
		#region Event Handling
		/// <summary>
		/// Raised by each range button after ChartSettingsChanged, carrying only the new
		/// ChartRangeEnum value.
		/// </summary>
		public event RangeChangedEventHandler RangeChanged;

		/// <summary>
		/// Raised by the range buttons and at the end of the instance ApplySettings. Handlers
		/// receive the shared settings object itself.
		/// </summary>
		public event ChartSettingsChangedEventHandler ChartSettingsChanged;

		#endregion

		/// <summary>
		/// The controls must exist before the button images and colours below can be set on them,
		/// so InitializeComponent runs first.
		/// </summary>
		public ChartCommandsCtl()
		{
			InitializeComponent();
			
			// if the current line and formatting options are being for different reports,
			// there is no chart object to tap into.
			L = null;

			// Only the 6m button gets pressed and hot-track images; the other four get only the
			// normal background.
			chrt_6mBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_6mBtn.PressedAppearance.ImageBackground = global::NWApp.Properties.Resources.blue_r;
			chrt_6mBtn.HotTrackAppearance.ImageBackground = global::NWApp.Properties.Resources.red_r;
			
			chrt_YTDBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_1yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_5yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_maxBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;

			// This overrides the WhiteSmoke background set in InitializeComponent, so it must come
			// after that call.
			this.BackColor = Color.Transparent;
		}


        /// <summary>
        /// Wired to Load in InitializeComponent; it does no work.
        /// </summary>
        private void ChartCommandsCtl_Load(object sender, EventArgs e)
        {

		}


		/// Redesigned for UltraChart
		public static void ApplySettings(UltraChart L, ChartSettings settings, bool restrictLogScale, double maxChartValue, double minChartValue)
		{
			// Any exception is swallowed, which leaves the chart with whatever steps finished
			// before it. For example, a settings array shorter than three stops the styling
			// partway without an error.
			try
			{
				if (L != null)
				{
					// format line markers
					int count = 0;
					// Only the first three paint elements are styled, one per line, and the loop
					// breaks after the third. A skin with fewer elements just styles those it has.
					foreach (Infragistics.UltraChart.Resources.Appearance.PaintElement PE in L.ColorModel.Skin.PEs)
					{
						// markers for three lines
						if (count == 0)
						{
							PE.StrokeWidth = (int)settings.LineWidth[0];
							PE.Stroke = settings.LineColor[0];
							PE.Fill = settings.LineColor[0];
						}
						else if (count == 1)
						{
							PE.StrokeWidth = (int)settings.LineWidth[1];
							PE.Stroke = settings.LineColor[1];
							PE.Fill = settings.LineColor[1];
						}
						else if (count == 2)
						{
							PE.StrokeWidth = (int)settings.LineWidth[2];
							PE.Stroke = settings.LineColor[2];
							PE.Fill = settings.LineColor[2];
							break;
						}
						
						count++;
					}

					count = 0;
					// The settings values are cast straight to the icon enums here, unlike the
					// instance overload, which looks them up through the combo box index arrays.
					foreach(LineAppearance L_Appearance in L.SplineChart.LineAppearances){
						if (count == 0)
						{
							SymbolIconSize size = (SymbolIconSize)settings.SymbolSize[0];
							SymbolIcon symbolIcon = (SymbolIcon)settings.SymbolIcon[0];
							L_Appearance.IconAppearance.Icon = symbolIcon;
							L_Appearance.IconAppearance.IconSize = size;
                        }
						else if (count == 1)
						{
							SymbolIconSize size = (SymbolIconSize)settings.SymbolSize[1];
							SymbolIcon symbolIcon = (SymbolIcon)settings.SymbolIcon[1];
							L_Appearance.IconAppearance.Icon = symbolIcon;
							L_Appearance.IconAppearance.IconSize = size;
                        }
                        else if (count == 2)
                        {
							SymbolIconSize size = (SymbolIconSize)settings.SymbolSize[2];
							SymbolIcon symbolIcon = (SymbolIcon)settings.SymbolIcon[2];
							L_Appearance.IconAppearance.Icon = symbolIcon;
							L_Appearance.IconAppearance.IconSize = size;
							break;
                        }
						count++;
                    }
					// line scaling (y-axis)
					// enable logarithmic scaling
					if (settings.IsLinear)
					{
						// Unlike the instance overload, the linear branch leaves RangeType as it
						// is. Only the AutoRange check below or the log branch changes it here.
						L.Axis.Y.LogBase = 10;
						L.Axis.Y.MinorGridLines.Visible = false;
						L.Axis.Y.MajorGridLines.Visible = true;
						L.Axis.Y.NumericAxisType = Infragistics.UltraChart.Shared.Styles.NumericAxisType.Linear;
						L.Axis.Y.TickmarkStyle = AxisTickStyle.Smart;
					}
					else
					{
						L.Axis.Y.LogBase = 10;
						// Whatever the value of restrictLogScale, log mode always sets LogBase and
						// LogZero. When restrictLogScale is true, nothing else changes, so the
						// axis type and tick marks keep their earlier state.
						L.Axis.Y.LogZero = 1;

						if (!restrictLogScale)
						{
							// set up grid lines
							L.Axis.Y.MajorGridLines.Visible = false;
							L.Axis.Y.MinorGridLines.Visible = true;
							L.Axis.Y.MinorGridLines.Color = L.Axis.Y.MajorGridLines.Color;

							// set tickmark intervals
							L.Axis.Y.NumericAxisType = Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic;
							L.Axis.Y.TickmarkStyle = AxisTickStyle.DataInterval;
							L.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
							L.Axis.Y.TickmarkInterval = 1;

							// smoothly transition; required due to some wacky behavior on
							// the chart's part
							L.Axis.Y.RangeMin = 1;
							// With the defaults, the steps go from a minimum of 1, to a maximum of
							// 10000, to a final minimum of 1.
							L.Axis.Y.RangeMax = maxChartValue;
							L.Axis.Y.RangeMin = minChartValue;
						}
					}

					// if the chart is set to automatically determine its own range...
					if (settings.AutoRange == true)
					{
						// Only switches to automatic. A false AutoRange leaves RangeType as the
						// branches above set it.
						L.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
					}

					// These run in both modes, so in log mode the final bounds are RangeFrom to
					// RangeTo, not minChartValue to maxChartValue.
					L.Axis.Y.RangeMax = settings.RangeTo;
					L.Axis.Y.RangeMin = settings.RangeFrom;

					// Redraws the chart with all the changes above at once.
					L.Update();
				}
			}
			catch { }
		}


		/// Updated for UltraChart

		// moving values from the chart generator to here, which ensures persistence with chart view...
		// restrictLogScale: at the moment, I'm going to keep this in an effort to keep the logarithmic
		//	chart useful. Sure, I haven't figured out a way to set a minimum bounds to the chart whilst in
		//	log mode. That means if you have this option on, attempting to navigate to a time window closer
		//	in time than the first bit of data will yield an unusual result...
		public void ApplySettings(bool restrictLogScale)
		{
			// With no chart attached, the method returns before getSettings runs, so settings
			// keeps stale values and no one is notified.
			if (L == null)
				return;

			// Reads the live control values, not settings. An exception stops the rest of the
			// chart update, but getSettings and the event below still run.
			try
			{
				// format line markers
				int count = 0;
				foreach (Infragistics.UltraChart.Resources.Appearance.PaintElement PE in L.ColorModel.Skin.PEs)
				{
					// markers for three lines
					if (count == 0)
					{
						PE.StrokeWidth = (int)lineWidthCtl.Value;
						PE.Stroke = colorPicker1.Color;
						PE.Fill = colorPicker1.Color;
					}
					else if (count == 1)
					{
						PE.StrokeWidth = (int)lineWidthCtl2.Value;
						PE.Stroke = colorPicker2.Color;
						PE.Fill = colorPicker2.Color;
					}
					else if (count == 2)
					{
						PE.StrokeWidth = (int)lineWidthCtl3.Value;
						PE.Stroke = colorPicker3.Color;
						PE.Fill = colorPicker3.Color;
						break;
					}
					count++;
				}
				
				count = 0;
				foreach(LineAppearance L_Appearance in L.SplineChart.LineAppearances){
					if (count == 0)
					{
						// A combo box with no selection has SelectedIndex -1, which throws here
						// and skips the axis steps and Update.
						SymbolIconSize size = symbolIconSizeItems[pointSizeCtl.SelectedIndex];
						SymbolIcon symbolIcon = symbolIconItems[pointTypeCtl.SelectedIndex];
						L_Appearance.IconAppearance.Icon = symbolIcon;
						L_Appearance.IconAppearance.IconSize = size;
                    }
					else if (count == 1)
					{
						SymbolIconSize size = symbolIconSizeItems[pointSizeCtl2.SelectedIndex];
						SymbolIcon symbolIcon = symbolIconItems[pointTypeCtl2.SelectedIndex];
						L_Appearance.IconAppearance.Icon = symbolIcon;
						L_Appearance.IconAppearance.IconSize = size;
                    }
                    else if (count == 2)
                    {
						SymbolIconSize size = symbolIconSizeItems[pointSizeCtl3.SelectedIndex];
						SymbolIcon symbolIcon = symbolIconItems[pointTypeCtl3.SelectedIndex];
						L_Appearance.IconAppearance.Icon = symbolIcon;
						L_Appearance.IconAppearance.IconSize = size;
						break;
                    }
					count++;
                }
				// line scaling (y-axis)
				// enable logarithmic scaling
				if (linearBtn.Checked == true)
				{
					L.Axis.Y.LogBase = 10;
					L.Axis.Y.MinorGridLines.Visible = false;
					L.Axis.Y.MajorGridLines.Visible = true;
					L.Axis.Y.NumericAxisType = Infragistics.UltraChart.Shared.Styles.NumericAxisType.Linear;
					L.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
					// The linear branch here also returns the range to automatic, so a custom log
					// range does not survive a switch back.
					L.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
				}
				else
				{
					L.Axis.Y.LogBase = 10;
					L.Axis.Y.LogZero = 1;

					// The styling handlers all pass true, so editing a width, icon or colour in
					// log mode never reapplies the log axis setup. Only the scale radio buttons
					// can reach this block.
					if (restrictLogScale == false)
					{
						// set up grid lines
						L.Axis.Y.MajorGridLines.Visible = false;
						L.Axis.Y.MinorGridLines.Visible = true;
						L.Axis.Y.MinorGridLines.Color = L.Axis.Y.MajorGridLines.Color;

						// set tickmark intervals
						L.Axis.Y.NumericAxisType = Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic;
						L.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.DataInterval;
						L.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
						L.Axis.Y.TickmarkInterval = 1;
						// Unlike the static overload, the minimum is set before the maximum, with
						// no temporary step through 1.
						L.Axis.Y.RangeMin = minChartValue;
						L.Axis.Y.RangeMax = maxChartValue;
					}
				}
				L.Update();
			}
			catch { }

			// This runs outside the try, so settings matches the controls even when the chart
			// update failed partway.
			getSettings();

			// Subscribers get the shared object, so any change they make to it is seen by later
			// readers of Settings.
			if (ChartSettingsChanged != null)
				this.ChartSettingsChanged(this, settings);
		}


		// Switched for UltraChart
		public UltraChart LineChart
		{
			set
			{
				// Null simply detaches the chart; the controls keep their current values.
				L = value;
				// Assigning these control values fires their change handlers, so once
				// ReadyForChanges is true, attaching a chart also writes back to it.
				if (L != null)
					getSettingsFromChart();
			}
		}
		
		// Switched for UltraChart
		public double MaxChartValue
		{
			// This takes effect only on the next ApplySettings call that runs the unrestricted log
			// branch.
			set { maxChartValue = value; }
		}

		// Switched for UltraChart
		public double MinChartValue
		{
			// Same timing as MaxChartValue: the value is used only by the next unrestricted log
			// branch.
			set { minChartValue = value; }
		}

		public bool ReadyForChanges
		{
			// Callers set this true after the control is loaded so that user edits reach the
			// chart.
			set { readyForChanges = value; }
		}

		// Switched for UltraChart
		public bool RestrictLogScale
		{
			// Used only when the scale radio buttons change.
			set { restrictLogScale = value; }
		}


		/// New for UltraChart
		public bool DisableScaleChange
		{
			set
			{
				disableScaleChange = value;
				// With both radio buttons disabled, the scale can change only through Settings or
				// LineChart.
				linearBtn.Enabled = !disableScaleChange;
				logarithmicBtn.Enabled = !disableScaleChange;
				vertScaleLbl.Appearance.ForeColor = Color.Gray;
			}
		}


		// New for UltraChart
		public String[] Titles
		{
			set
			{
				titles = value;
				// A null array throws here. More than three titles are accepted, but only the
				// first three are used.
				maxLines = titles.Length;

				// With two titles, tabs 1 and 2 are renamed and tab 3 is hidden. With one, tabs 2
				// and 3 are hidden. With none, tab 1 keeps its designer text. Tabs are never made
				// visible again here, so a later, longer array renames hidden tabs without showing
				// them.
				if (maxLines > 0) ultraTabControl.Tabs[0].Text = titles[0];
				if (maxLines > 1)
				{
					ultraTabControl.Tabs[1].Text = titles[1];
				}
				else
				{
					ultraTabControl.Tabs[1].Visible = false;
					ultraTabControl.Tabs[2].Visible = false;
				}

				if (maxLines > 2)
				{
					ultraTabControl.Tabs[2].Text = titles[2];
				}
				else
				{
					ultraTabControl.Tabs[2].Visible = false;
				}
			}
		}

		public ChartRangeEnum ChartRange
		{
			set
			{
				// Only the matching button's background changes. The others keep theirs, and no
				// event is raised.
				settings.Range = value;

				if (settings.Range == ChartRangeEnum.SIX_MONTHS)
				{
					chrt_6mBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.blue_r;
				}
				else if (settings.Range == ChartRangeEnum.ONE_YEAR)
				{
					chrt_1yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.blue_r;
				}
				else if (settings.Range == ChartRangeEnum.YTD)
				{
					chrt_YTDBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.blue_r;
				}
				else if (settings.Range == ChartRangeEnum.FIVE_YEARS)
				{
					chrt_5yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.blue_r;
				}
				else if (settings.Range == ChartRangeEnum.MAX)
				{
					chrt_maxBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.blue_r;
				}
			}
		}

		public ChartSettings Settings
		{
			get
			{
				// The getter refreshes settings from the controls first and returns the same
				// instance each time.
				getSettings();
				return settings;
			}
			set
			{
				settings = value;
				// The controls raise their change events, so assigning Settings while
				// readyForChanges is true runs ApplySettings for each control whose value changes.
				updateCtl();
			}
		}

		// Switched for UltraChart
		void updateCtl()
		{
			// Both radio buttons are set explicitly, which fires linearBtn_CheckedChanged when the
			// state flips.
			if (settings.IsLinear)
			{
				linearBtn.Checked = true;
				logarithmicBtn.Checked = false;
			}
			else
			{
				linearBtn.Checked = false;
				logarithmicBtn.Checked = true;
			}

			// Each pass copies one line's settings into its tab's controls, with count as the
			// array index.
			for (int count = 0 ; count < 3 ; count++)
			{
				if (count == 0)
				{
					// NumericUpDown throws ArgumentOutOfRangeException for widths outside 1 to 12.
					// Nothing here catches it.
					lineWidthCtl.Value = (decimal)settings.LineWidth[count];
					colorPicker1.Color = (Color)settings.LineColor[count];
					int index = 0;
					// This is a linear search for the icon's position. SymbolIcon.Square gives
					// index 5. An icon not in the list leaves the selection unchanged.
					foreach (SymbolIcon icon in symbolIconItems)
					{
						if (icon == settings.SymbolIcon[count])
						{
							pointTypeCtl.SelectedIndex = index;
							break;
						}
						++index;
					}
					index = 0;
					foreach (SymbolIconSize sizeicon in symbolIconSizeItems)
					{
						if (sizeicon == settings.SymbolSize[count])
						{
							pointSizeCtl.SelectedIndex = index;
							break;
						}
						++index;
					}
				}
				else if (count == 1)
				{
					lineWidthCtl2.Value = (decimal)settings.LineWidth[count];
					colorPicker2.Color = (Color)settings.LineColor[count];
					int index = 0;
					foreach (SymbolIcon icon in symbolIconItems)
					{
						if (icon == settings.SymbolIcon[count])
						{
							pointTypeCtl2.SelectedIndex = index;
							break;
						}
						++index;
					}
					index = 0;
					foreach (SymbolIconSize sizeicon in symbolIconSizeItems)
					{

						if (sizeicon == settings.SymbolSize[count])
						{
							pointSizeCtl2.SelectedIndex = index;
							break;
						}
						++index;
					}
				}
				else if (count == 2)
				{
					lineWidthCtl3.Value = (decimal)settings.LineWidth[count];
					colorPicker3.Color = (Color)settings.LineColor[count];
					int index = 0;
					foreach (SymbolIcon icon in symbolIconItems)
					{
						if (icon == settings.SymbolIcon[count])
						{
							pointTypeCtl3.SelectedIndex = index;
							break;
						}
						++index;
					}
					index = 0;
					foreach (SymbolIconSize sizeicon in  symbolIconSizeItems)
					{
						if (sizeicon == settings.SymbolSize[count])
						{
							pointSizeCtl3.SelectedIndex = index;
							break;
						}
						++index;
					}

				}
			}
		}

		// Generated with new labels in mind.
		void getSettings()
		{
			// This is the reverse of updateCtl. An exception stops the remaining copies: with no
			// selection in pointTypeCtl2, SymbolIcon[0] updates, but the later icons, sizes and
			// colours keep their old values.
			try
			{
				// update the actual settings object
				settings.LineWidth[0] = (int)lineWidthCtl.Value;
				settings.LineWidth[1] = (int)lineWidthCtl2.Value;
				settings.LineWidth[2] = (int)lineWidthCtl3.Value;
				settings.IsLinear = linearBtn.Checked;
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
			catch { }
		}

		void getSettingsFromChart()
		{
			try
			{
				// Any axis type other than logarithmic is shown as linear.
				if (L.Axis.Y.NumericAxisType == Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic)
				{
					linearBtn.Checked = false;
					logarithmicBtn.Checked = true;
				}
				else
				{
					linearBtn.Checked = true;
					logarithmicBtn.Checked = false;
				}

				int count = 0;
				// This loop has no break, so it visits every paint element but reads only the
				// first three.
				foreach (Infragistics.UltraChart.Resources.Appearance.PaintElement PE in L.ColorModel.Skin.PEs) {

					// markers for three lines
					if (count == 0)
					{
						// A stroke width outside 1 to 12 throws, and the catch ends the rest of
						// the read silently.
						lineWidthCtl.Value = (decimal)PE.StrokeWidth;
						colorPicker1.Color = (Color)PE.Stroke;
					}
					else if (count == 1)
					{
						lineWidthCtl2.Value = (decimal)PE.StrokeWidth;
						colorPicker2.Color = (Color)PE.Stroke;
					}
					
					if (count == 2)
					{
						lineWidthCtl3.Value = (decimal)PE.StrokeWidth;
						colorPicker3.Color = (Color)PE.Stroke;
					}
					++count;
				}
				count = 0;
				foreach(LineAppearance L_Appearance in L.SplineChart.LineAppearances){
					// The index restarts for each line appearance.
					int index = 0;
					// markers for three lines
					if (count == 0)
					{
						// The selection defaults to index 1, Circle, before the search, so a chart
						// icon missing from the list shows as Circle.
						pointTypeCtl.SelectedIndex = 1;
					}
					else if (count == 1)
					{
						pointTypeCtl2.SelectedIndex = 1;
					}
					else if (count == 2)
					{
						pointTypeCtl3.SelectedIndex = 1;
					}
					

					foreach (SymbolIcon icon in symbolIconItems)
					{
						if (icon == L_Appearance.IconAppearance.Icon)
						{
							if (count == 0) pointTypeCtl.SelectedIndex = index;
							else if (count == 1) pointTypeCtl2.SelectedIndex = index;
							else if (count == 2) pointTypeCtl3.SelectedIndex = index;
							break;
						}
						++index;
					}
					index = 0;
					if (count == 0)
					{
						// The size defaults to Auto, index 0, when the chart's size is not in the
						// list.
						pointSizeCtl.SelectedIndex = 0;
					}
					else if (count == 1)
					{
						pointSizeCtl2.SelectedIndex = 0;
					}
					else if (count == 2)
					{
						pointSizeCtl3.SelectedIndex = 0;
					}
					foreach (SymbolIconSize sizeicon in symbolIconSizeItems)
					{
						if (sizeicon == L_Appearance.IconAppearance.IconSize)
						{
							if (count == 0) pointSizeCtl.SelectedIndex = index;
							else if (count == 1) pointSizeCtl2.SelectedIndex = index;
							else if (count == 2) pointSizeCtl3.SelectedIndex = index;
							break;
						}
						++index;
					}
					count++;
				}
			}
			catch { }
		}





		/// <summary>
		/// Highlights this button and resets the other four, then stores the range and raises
		/// ChartSettingsChanged followed by RangeChanged.
		/// </summary>
		private void chrt_6mBtn_Click(object sender, EventArgs e)
		{
			// change skins...
			chrt_6mBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.blue_r;
			chrt_YTDBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_1yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_5yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_maxBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;

			// settings is not refreshed from the controls here, so the object passed out carries
			// styling from the last getSettings call.
			settings.Range = ChartRangeEnum.SIX_MONTHS;

			if (ChartSettingsChanged != null)
				this.ChartSettingsChanged(this, settings);

			if (RangeChanged != null)
				this.RangeChanged(this, settings.Range);
		}

		/// <summary>
		/// This has the same sequence as the 6m handler, for YTD.
		/// </summary>
		private void chrt_YTDBtn_Click(object sender, EventArgs e)
		{
			// change skins...
			chrt_6mBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_YTDBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.blue_r;
			chrt_1yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_5yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_maxBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;

			settings.Range = ChartRangeEnum.YTD;

			if (ChartSettingsChanged != null)
				this.ChartSettingsChanged(this, settings);

			if (RangeChanged != null)
				this.RangeChanged(this, settings.Range);
		}

		/// <summary>
		/// This has the same sequence as the 6m handler, for one year.
		/// </summary>
		private void chrt_1yBtn_Click(object sender, EventArgs e)
		{
			// change skins...
			chrt_6mBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_YTDBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_1yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.blue_r;
			chrt_5yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_maxBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;

			settings.Range = ChartRangeEnum.ONE_YEAR;

			if (ChartSettingsChanged != null)
				this.ChartSettingsChanged(this, settings);

			if (RangeChanged != null)
				this.RangeChanged(this, settings.Range);
		}

		/// <summary>
		/// This has the same sequence as the 6m handler, for five years.
		/// </summary>
		private void chrt_5yBtn_Click(object sender, EventArgs e)
		{
			// change skins...
			chrt_6mBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_YTDBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_1yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_5yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.blue_r;
			chrt_maxBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;

			settings.Range = ChartRangeEnum.FIVE_YEARS;

			if (ChartSettingsChanged != null)
				this.ChartSettingsChanged(this, settings);

			if (RangeChanged != null)
				this.RangeChanged(this, settings.Range);
		}

		/// <summary>
		/// This has the same sequence as the 6m handler, for the maximum range.
		/// </summary>
		private void chrt_maxBtn_Click(object sender, EventArgs e)
		{
			// change skins...
			chrt_6mBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_YTDBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_1yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_5yBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.bg;
			chrt_maxBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.blue_r;

			settings.Range = ChartRangeEnum.MAX;

			if (ChartSettingsChanged != null)
				this.ChartSettingsChanged(this, settings);

			if (RangeChanged != null)
				this.RangeChanged(this, settings.Range);
		}

		private void chrt_SttBtn_Click(object sender, EventArgs e)
		{
		}



		#region Line settings controls...

		/// <summary>
		/// CheckedChanged fires both on checking and unchecking. logarithmicBtn has no handler, but
		/// checking it unchecks this button, so either choice arrives here.
		/// </summary>
		private void linearBtn_CheckedChanged(object sender, EventArgs e)
		{
			if (readyForChanges)
				ApplySettings(restrictLogScale);
		}

		private void lineWidthCtl_ValueChanged(object sender, EventArgs e)
		{
			if (readyForChanges)
				ApplySettings(true);
		}

		private void pointSizeCtl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (readyForChanges)
				ApplySettings(true);
		}

		private void pointTypeCtl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (readyForChanges)
				ApplySettings(true);
		}

		private void colorPicker1_ColorChanged(object sender, EventArgs e)
		{
			if (readyForChanges)
				ApplySettings(true);
		}

		private void lineWidthCtl2_ValueChanged(object sender, EventArgs e)
		{
			if (readyForChanges)
				ApplySettings(true);
		}

		private void pointSizeCtl2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (readyForChanges)
				ApplySettings(true);
		}

		private void pointTypeCtl2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (readyForChanges)
				ApplySettings(true);
		}

		private void colorPicker2_ColorChanged(object sender, EventArgs e)
		{
			if (readyForChanges)
				ApplySettings(true);
		}

		private void lineWidthCtl3_ValueChanged(object sender, EventArgs e)
		{
			if (readyForChanges)
				ApplySettings(true);
		}

		private void pointSizeCtl3_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (readyForChanges)
				ApplySettings(true);
		}

		private void pointTypeCtl3_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (readyForChanges)
				ApplySettings(true);
		}

		private void colorPicker3_ColorChanged(object sender, EventArgs e)
		{
			if (readyForChanges)
				ApplySettings(true);
		}
		#endregion
	}

	#endregion Class ChartCommandsCtl

}
