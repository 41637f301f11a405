namespace Infragistics.UltraChart.Resources.Appearance {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Runtime.InteropServices;

	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.Win.UltraWinChart;

	/// <summary>
	/// Appearance settings for the labels of a pie chart.
	/// </summary>
	[ComVisible(true)]
	public class PieLabelAppearance : AppearanceHelper {

		#region Member Variables

		private LabelStyle labelStyle;

		/// <summary>
		/// Format starts as Custom with the percent-value string as its text, so a new label shows
		/// percentages even though Format does not name a preset.
		/// </summary>
		private PieLabelFormat pieLabelStyle = PieLabelFormat.Custom;
		/// <summary>
		/// This literal is also the serialization default and the reset value of FormatString;
		/// change all three together.
		/// </summary>
		private string labelFormatString = "<PERCENT_VALUE:#0.00>%";
		private LineStyle lineStyle = (LineStyle) DefaultConstants.D_PieChartLineStyle.Clone();
		private bool labelLines = true;
		private int labelLineThickness = 1;

		private LineDrawStyle borderDrawStyle;
		private Color borderColor = DefaultConstants.D_PieChartLabelBorderColor;
		private Color fillColor = DefaultConstants.D_PieChartLabelFillColor;

		private int borderThickness;

		private Color _LeaderLineColor = Color.Empty;

        bool _Visible = true;

		#endregion //Member Variables

		#region Constructors

		public PieLabelAppearance() : this(null, null) {}

		internal PieLabelAppearance(ChartAppearance parent, string property) : base(parent, property) {
			// Each instance gets its own clone of the shared default style, because Font and
			// FontColor write into labelStyle; without the clone, setting one chart's font would
			// alter the default for every chart.
			labelStyle = DefaultConstants.D_PieChartLabelStyle.Clone();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Hands out the live style object, not a copy, so changes made through it skip
		/// UpdateParentProperty.
		/// </summary>
		internal LabelStyle GetLabelStyle() 
		{
			return labelStyle;
		}

		/// <summary>
		/// Returns or sets a value that determines the color of the leader line that connects the pie slice to its label.
		/// </summary>
		[PersistenceMode(PersistenceMode.Attribute)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue(typeof(Color), "")]
		[NotifyParentProperty(true)]
		public virtual Color LeaderLineColor
		{
			get
			{
				return _LeaderLineColor;
			}

			set
			{
				_LeaderLineColor = value;

                this.UpdateParentProperty();
			}
		}

		/// <summary>
		/// Returns a value indicating whether the user should persist the value of the LeaderLineColor property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeLeaderLineColor()
		{
			// Color.Empty means the leader line color is unset, so only an explicit color is
			// persisted.
			return this.LeaderLineColor != Color.Empty;
		}

		/// <summary>
		/// Resets the value of this property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetLeaderLineColor()
		{
			// reset to the default
			this.LeaderLineColor = Color.Empty;
		}

        /// <summary>
        /// Returns or sets a value indicating whether or not the appearance is visible.
        /// </summary>
        [ NotifyParentProperty(true) ]
        [ PersistenceMode(PersistenceMode.Attribute) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public bool Visible
        {
            get
            {
                return this._Visible;
            }

            set
            {
                this._Visible = value;

                this.UpdateParentProperty();
            }
        }

        /// <summary>
        /// ShouldSerialize implimentation
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeVisible()
        {
            // Only the non-default hidden state is saved; a visible label writes nothing.
            return ( ! this._Visible );
        }

        /// <summary>
        /// Reset the object
        /// </summary>
        public void ResetVisible()
        {
            this.Visible = true;
        }

		/// <summary>
		/// Gets or sets the pie label format.
		/// </summary>
		[LocalizedDescription("SR_115")]
		public PieLabelFormat Format {
			get {
				return pieLabelStyle;
			}
			set {
				pieLabelStyle = value;
				// The string is regenerated before the parent is told, so the parent sees the
				// matching FormatString. Custom and any value not in the switch leave the current
				// string unchanged.
				GenerateFormatString();
                UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFormat() {
			// Format is never persisted; FormatString carries the saved state, and setting
			// FormatString forces Format back to Custom on load.
			return false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFormat() {
			// Resetting to Custom keeps whatever FormatString holds rather than restoring the
			// default text.
			Format = PieLabelFormat.Custom;
		}

		/// <summary>
		/// Gets or sets the format string used to format pie labels.
		/// </summary>
		/// <remarks>Modifying the FormatString will cause the Format property to be set as Custom. See the SDK
		/// documentation for a table of possible format tags.</remarks>
        [NotifyParentProperty(true)]
		[LocalizedDescription("SR_116")]
		public string FormatString {
			get {
				return labelFormatString;
			}
			set {
				labelFormatString = value;
				// Any direct string edit marks the format as Custom, so Format and FormatString
				// cannot disagree, even if the text equals a preset.
				pieLabelStyle = PieLabelFormat.Custom;
                UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFormatString() {
			// Compared by value against the default literal; an empty string from
			// PieLabelFormat.None is therefore saved.
			return labelFormatString != "<PERCENT_VALUE:#0.00>%";
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFormatString() {
			FormatString = "<PERCENT_VALUE:#0.00>%";
		}

		/// <summary>
		/// If true, lines connecting each label to its respective pie piece will be drawn.
		/// </summary>
		[LocalizedDescription("SR_117")]
		public bool LeaderLinesVisible {
			get {
				return labelLines;
			}
			set {
				labelLines = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeaderLinesVisible() {
			return !labelLines;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLeaderLinesVisible() {
			LeaderLinesVisible = true;
		}

		/// <summary>
		/// Returns or sets a value indicating the thickness of the lines connecting each label to its respective pie slice.
		/// </summary>
		[LocalizedDescription("SR_118")]
		[Editor("Infragistics.UltraChart.Resources.Editor.LineThicknessEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public int LeaderLineThickness {
			get {
				return labelLineThickness;
			}
			set {
				// Values outside 0 to 100 are rejected before the field changes, so an invalid
				// value leaves the old thickness in place.
				ValidatePropertyInt("LeaderLineThickness", value, 0, 100);
				labelLineThickness = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeaderLineThickness() {
			return !(labelLineThickness == 1);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLeaderLineThickness() {
			LeaderLineThickness = 1;
		}

		#endregion //Methods

		#region Pie Label Style

		/// <summary>
		/// Gets or sets the text font.
		/// </summary>
        [NotifyParentProperty(true)]
		[LocalizedDescription("SR_119")]
		public Font Font {
			get {
				return labelStyle.Font;
			}
			set {
				labelStyle.Font = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFont() {
			// Font.Equals compares by value, so a clone of the default font still counts as
			// default and is not saved.
			return !Font.Equals(DefaultConstants.D_PieChartLabelStyleFont);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFont() {
			// A clone is assigned so that later changes cannot reach the shared default font.
			Font = (Font) DefaultConstants.D_PieChartLabelStyleFont.Clone();
		}

		/// <summary>
		/// Gets or sets the text color.
		/// </summary>
        [NotifyParentProperty(true)]
		[LocalizedDescription("SR_120")]
		public Color FontColor {
			get {
				return labelStyle.FontColor;
			}
			set {
				labelStyle.FontColor = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFontColor() {
			// The default is D_TextColor rather than a pie-specific color;
			// ShouldSerializeFontColor and ResetFontColor must use the same constant.
			return FontColor != DefaultConstants.D_TextColor;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFontColor() {
			FontColor = DefaultConstants.D_TextColor;
		}

		/// <summary>
		/// Gets or sets an enumerated Infragistics.UltraChart.Shared.Styles value that determines the line cap style used for the leader line cap style.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.LineCapStyleEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))] 
        [NotifyParentProperty(true)]
		[LocalizedDescription("SR_121")]
		public LineCapStyle LeaderEndStyle {
			get {
				return lineStyle.EndStyle;
			}
			set {
				lineStyle.EndStyle = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeaderEndStyle() {
			// Compared against the shared default line style, so the field lineStyle must not be
			// that same object if edits are to be detected; it is initialized with a clone of
			// DefaultConstants.D_PieChartLineStyle.
			return !(lineStyle.EndStyle == DefaultConstants.D_PieChartLineStyle.EndStyle);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLeaderEndStyle() {
			LeaderEndStyle = DefaultConstants.D_PieChartLineStyle.EndStyle;
		}

		/// <summary>
		/// Gets or sets the leader line draw style.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.LineStyleEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))] 
        [NotifyParentProperty(true)]
		[LocalizedDescription("SR_122")]
		public LineDrawStyle LeaderDrawStyle {
			get {
				return lineStyle.DrawStyle;
			}
			set {
				lineStyle.DrawStyle = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeaderDrawStyle() {
			return !(lineStyle.DrawStyle == DefaultConstants.D_PieChartLineStyle.DrawStyle);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLeaderDrawStyle() {
			LeaderDrawStyle = DefaultConstants.D_PieChartLineStyle.DrawStyle;
		}

		/// <summary>
		/// Gets or sets the border color.
		/// </summary>
        [NotifyParentProperty(true)]
		[LocalizedDescription("SR_123")]
		public Color BorderColor {
			get {
				return borderColor;
			}
			set {
				borderColor = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderColor() {
			return BorderColor != DefaultConstants.D_PieChartLabelBorderColor;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderColor() {
			BorderColor = DefaultConstants.D_PieChartLabelBorderColor;
		}

		/// <summary>
		/// Gets or sets the fill color.
		/// </summary>
		[LocalizedDescription("SR_124")]
        [NotifyParentProperty(true)]
		public Color FillColor {
			get {
				return fillColor;
			}
			set {
				fillColor = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFillColor() {
			return FillColor != DefaultConstants.D_PieChartLabelFillColor;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFillColor() {
			FillColor = DefaultConstants.D_PieChartLabelFillColor;
		}

		/// <summary>
		/// Gets or sets the border thickness.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.LineThicknessEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))] 
        [NotifyParentProperty(true)]
		[LocalizedDescription("SR_125")]
		public int BorderThickness {
			get {
				return borderThickness;
			}
			set {
				// Same 0 to 100 range check as LeaderLineThickness; 0 is the default and is not
				// persisted.
				ValidatePropertyInt("BorderThickness", value, 0, 100);
				borderThickness = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderThickness() {
			return !(BorderThickness == 0);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderThickness() {
			BorderThickness = 0;
		}

		/// <summary>
		/// Gets or sets the border style to use for the label bounds.
		/// </summary>
		[LocalizedDescription("SR_126")]
		[Editor("Infragistics.UltraChart.Resources.Editor.LineStyleEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))] 
        [NotifyParentProperty(true)]
		public LineDrawStyle BorderDrawStyle {
			get {
				return borderDrawStyle;
			}
			set {
				borderDrawStyle = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderDrawStyle() {
			// The field is never set in a constructor, so Solid as the persistence default holds
			// only if Solid is the enum's zero value.
			return !(BorderDrawStyle == LineDrawStyle.Solid);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDrawStyle() {
			// Named ResetDrawStyle, not ResetBorderDrawStyle, so the designer's Reset<Property>
			// naming rule does not pair it with BorderDrawStyle.
			BorderDrawStyle = LineDrawStyle.Solid;
		}

		#endregion //Pie Label Style

		#region Helper Methods

		/// <summary>
		/// Maps each preset to its tag string; the cases must stay in step with the PieLabelFormat
		/// values offered in the designer.
		/// </summary>
		private void GenerateFormatString() {
			PieLabelFormat format = pieLabelStyle;
			switch (format) {
				case PieLabelFormat.None:
					// None clears the text, so no label content is produced.
					labelFormatString = "";
					break;
				case PieLabelFormat.PercentValue:
					labelFormatString = "<PERCENT_VALUE:#0.00>%";
					break;
				case PieLabelFormat.DataValue:
					labelFormatString = "<DATA_VALUE:#0.00>";
					break;
				case PieLabelFormat.ItemLabel:
					labelFormatString = "<ITEM_LABEL>";
					break;
				case PieLabelFormat.Label_and_Percent:
					// The newline puts the item label and the percentage on separate lines.
					labelFormatString = "<ITEM_LABEL>\n<PERCENT_VALUE:#0.00>%";
					break;
			}
		}

		/// <summary>
		/// Provide is there anything to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize() {
			// Every persisted property must be listed here, or a change to it alone will not cause
			// this object to be saved.
			if (ShouldSerializeBorderColor() || ShouldSerializeBorderDrawStyle()
				|| ShouldSerializeBorderThickness() || ShouldSerializeFillColor()
				|| ShouldSerializeFont() || ShouldSerializeFontColor()
				|| ShouldSerializeFormat() 
				|| ShouldSerializeFormatString() || ShouldSerializeLeaderDrawStyle()
				|| ShouldSerializeLeaderEndStyle() || ShouldSerializeLeaderLinesVisible()
				|| ShouldSerializeLeaderLineThickness() || this.ShouldSerializeLeaderLineColor() || this.ShouldSerializeVisible())
				return true;
			return false;
		}

		public override string ToString() {
			// Shows the format string in parentheses, for example "(<ITEM_LABEL>)".
			string labelText = "(" + FormatString + ")";
			return labelText;
		}
		#endregion
	}
}
