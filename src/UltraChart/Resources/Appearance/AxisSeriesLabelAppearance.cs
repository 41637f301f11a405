using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Infragistics.Shared.Serialization;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Axis label appearance whose text comes from a series label. The format string is the only
	/// state added on top of the base label appearance.
	/// </summary>
	[ComVisible(true)]
	public class AxisSeriesLabelAppearance : AxisLabelAppearanceBase
	{
		/// <summary>
		/// Default format string. ShouldSerializeFormatString, ResetFormatString and the Format
		/// getter all compare against this same literal, so any change must be made in all four
		/// places.
		/// </summary>
		private string _formatString = "<SERIES_LABEL>";

        public AxisSeriesLabelAppearance()
        {
			// Series labels are centred horizontally by default in both constructors.
			// ResetOrientation does not touch this alignment.
			LabelStyle.HorizontalAlign = StringAlignment.Center;
        }
        internal AxisSeriesLabelAppearance(ChartAppearance parent, string property, AxisNumber axisNumber, IChartComponent component) 
            : base(parent, property, axisNumber, component)
        {
			LabelStyle.HorizontalAlign = StringAlignment.Center;
        }

		/// <summary>
		/// Gets or sets the format for displaying the AxisSeriesLabel. You need to specify a value of &lt;SERIES_LABEL&gt; for a particular AxisSeriesLabelAppearance in order for it to be enabled.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the string contains the format item "&lt;SERIES_LABEL&gt;", the item will be replaced by the label of the series being rendered on the chart. You may use multiple format items &lt;SERIES_LABEL&gt; in the string. Any other text added to this string is displayed as well. For example, if you set the value of this property to "$&lt;SERIES_LABEL&gt;" and it is used by a chart having any one of its series labeled "X", the actual value displayed would be "$X".</p>
		/// <p class="note"><b>Note </b>In Multiple Y-Axis chart, if the <b>AxisSeriesLabelAppearance</b> used is in Y-axis, the index of the first Y-axis series with the same Yaxis number as that of the series being rendered is used to replace the &lt;SERIES_LABEL&gt; format item in the FormatString property. The same applies for Y2 axis, an extra <b>AxisSeriesLabelAppearance</b> property is required in order to enable Y2 axis labels.</p>
		/// </remarks>
		/// <seealso cref="AxisSeriesLabelFormat"/>
		/// <seealso cref="Infragistics.UltraChart.Data.Series.SeriesBase.Label" />
		/// <seealso cref="SeriesAppearance.ShowLabelAsRotatedText"/>
		/// <seealso cref="DataPointBase.Label"/>
		/// <seealso cref="DataPointBase.LabelIconAlignment"/>
		/// <seealso cref="LabelIconAlignment"/>
		/// <seealso cref="DataPointBase.LabelIconSize"/>
		/// <seealso cref="DataPointBase.LabelIconType"/>
		/// <seealso cref="LabelIcon"/>
		/// <seealso cref="DataPointBase.LabelIconMarker"/>
		/// <seealso cref="DataPointBase.LabelIconPE" />
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AxisSeriesLabelFormat Format
		{
			get
			{

				// The format string is mapped back to the enum by exact match only. Extra spaces,
				// or the placeholder inside other text, give Custom.
				switch (FormatString)
				{
					case "<SERIES_LABEL>":
						return AxisSeriesLabelFormat.SeriesLabel;

					// An empty string means None. A null FormatString falls through to the default
					// branch and reads back as Custom.
					case "":
						return AxisSeriesLabelFormat.None;
					
					default:
						return AxisSeriesLabelFormat.Custom;
				}
			}
			set
			{
				switch (value)
				{
					case AxisSeriesLabelFormat.None:
						FormatString = "";
						break;

					case AxisSeriesLabelFormat.SeriesLabel:
						FormatString = "<SERIES_LABEL>";
						break;

					// Choosing Custom appends a space to the current string, so every assignment
					// changes the value. Setting Custom twice leaves two trailing spaces. Setting
					// Custom while the string is "<SERIES_LABEL>" makes the getter report Custom
					// afterwards, because the text no longer matches exactly.
					case AxisSeriesLabelFormat.Custom:
					default:
						// This entry needs to be here since the format could be set to this 
						// property binding and use the same string. In this case the string
						// won't be saved since the set operation is performed the same.
						FormatString = FormatString + " ";
						break;
				}

				// The FormatString setter has already called UpdateParentProperty, so this call
				// notifies the parent a second time for each Format assignment.
				UpdateParentProperty();
			}
		}

		/// <summary>
		/// Gets or sets the string value that determines how the axis series label for the series is displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the string contains the format item "&lt;SERIES_LABEL&gt;", the item will be replaced by the label of the series being rendered on the chart. You may use multiple format items &lt;SERIES_LABEL&gt; in the string. Any other text added to this string is displayed as well. For example, if you set the value of this property to "$&lt;SERIES_LABEL&gt;" and it is used by a chart having any one of its series labeled "X", the actual value displayed would be "$X".</p>
		/// <p class="note"><b>Note </b>In Multiple Y-Axis chart, if the <b>AxisSeriesLabelAppearance</b> used is in Y-axis, the index of the first Y-axis series with the same Yaxis number as that of the series being rendered is used to replace the &lt;SERIES_LABEL&gt; format item in the FormatString property. The same applies for Y2 axis, an extra <b>AxisSeriesLabelAppearance</b> property is required in order to enable Y2 axis labels.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraChart.Data.Series.SeriesBase.Label" />
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[PersistenceMode(PersistenceMode.Attribute)]
		public string FormatString
		{
			get
			{
				return _formatString;
			}
			set
			{
				_formatString = value;
				UpdateParentProperty();
			}
		}



		/// <summary>
		/// Indicates whether any of the AxisSeriesLabelAppearance properties differ from their default values. Returns a Boolean value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFormatString()
		{
			// The string is persisted only when it differs from the placeholder default. An empty
			// string (None) is therefore saved.
			return FormatString != "<SERIES_LABEL>";
		}

		/// <summary>
		/// Resets the value of the <b>FormatString</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFormatString()
		{
			FormatString = "<SERIES_LABEL>";
		}
		
		/// <summary>
		/// Indicates whether any of the AxisLabelAppearance properties differ from their default values. Returns a Boolean value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			// Base settings are checked first. The format string alone is enough to make the
			// appearance serializable.
			return base.ShouldSerialize() ||
				ShouldSerializeFormatString();
		}
		
		/// <summary>
		/// Resets the values of all AxisSeriesLabelAppearance properties to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Reset()
		{
			base.Reset();
			ResetFormatString();
		}

		/// <summary>
		/// Indicates whether the Orientation Property has been changed from its default. <br/>
		/// This is only used via code serialization.
		/// </summary>
		protected override bool ShouldSerializeOrientation()
		{
			// Orientation is always serialized, even when it equals the per-axis default.
			return true;
		}

		/// <summary>
		/// Resets the <b>Orientation</b> property to its default value.
		/// </summary>
		public override void ResetOrientation()
		{
			// Each axis has its own default group label orientation. Any other axis number uses
			// the X axis default.
			switch (AxisNumber)
			{
				case AxisNumber.X_Axis:
					LabelStyle.Orientation = DefaultConstants.D_AxisXGroupLabelStyle.Orientation;
					break;
				case AxisNumber.Y_Axis:
					LabelStyle.Orientation = DefaultConstants.D_AxisYGroupLabelStyle.Orientation;
					break;
				case AxisNumber.Z_Axis:
					LabelStyle.Orientation = DefaultConstants.D_AxisZGroupLabelStyle.Orientation;
					break;
				case AxisNumber.X2_Axis:
					LabelStyle.Orientation = DefaultConstants.D_AxisX2GroupLabelStyle.Orientation;
					break;
				case AxisNumber.Y2_Axis:
					LabelStyle.Orientation = DefaultConstants.D_AxisY2GroupLabelStyle.Orientation;
					break;
				default:
					LabelStyle.Orientation = DefaultConstants.D_AxisXGroupLabelStyle.Orientation;
					break;
			}

		}

		/// <summary>
		/// Creates a new AxisSeriesLabelAppearance object that is a copy of the current <b>AxisSeriesLabelAppearance</b> object.
		/// </summary>
		public override object Clone()
		{
			// The copy keeps the same parent, property name, axis number and component. The
			// constructor centres the horizontal alignment, but line 211 then overwrites it with
			// the source value.
			AxisSeriesLabelAppearance clonedAppearance =
				new AxisSeriesLabelAppearance(parentAppearance, appearanceProperty, AxisNumber, component);

			clonedAppearance.ClipText = ClipText;
			clonedAppearance.Flip = Flip;
			// The font is cloned so the copy does not share the source's Font instance.
			clonedAppearance.Font = Font.Clone() as Font;
			clonedAppearance.FontColor = FontColor;
			clonedAppearance.FontSizeBestFit = FontSizeBestFit;
			clonedAppearance.HorizontalAlign = HorizontalAlign;
			clonedAppearance.FormatString = FormatString;
			clonedAppearance.Orientation = Orientation;
			clonedAppearance.OrientationAngle = OrientationAngle;
			clonedAppearance.VerticalAlign = VerticalAlign;
			clonedAppearance.Visible = Visible;
			clonedAppearance.WrapText = WrapText;

			// The layout is copied through SetLayout with its own clone, not by reference.
			clonedAppearance.SetLayout(Layout.Clone());

			return clonedAppearance;
		}
	}
}
