/*
 * Saves a chart component's settings to XML and restores them, using reflection to reach the
 * component's top-level properties and appearance objects, and two long type-dispatch chains to
 * convert each appearance. Persist builds an XmlDocument with an UltraChartLayout root carrying
 * assembly details. Under it sits an UltraChart element whose attributes hold the simple
 * properties, with one child element per appearance built recursively by AppearanceToXmlElement
 * and ChartText collections appended where an appearance exposes one. UnPersist streams the XML
 * back with an XmlTextReader, fills the component's existing appearance objects in place through
 * XmlElementToAppearance, and parses the UltraChart attributes by property type. The reader
 * expects nested elements in exactly the order the writer emits them, and uses static fields to
 * carry the most recently filled appearance and its ChartText collection from one element to the
 * next.
 */
#region Using directives

using System;
using System.Data;
using System.IO;
using System.Xml;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using System.Reflection;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Web.UI;
using System.Drawing.Design;
using System.ComponentModel;

#endregion

namespace Infragistics.UltraChart.Resources
{

	/// <summary>
	/// Class used to generate Xml from chart control properties. 
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class XmlPersist
	{
        /// <summary>
        /// Every member is static, so the private constructor stops instances from being created.
        /// </summary>
        private XmlPersist() { }

		/// <summary>
		/// ChartText collection of the appearance read just before a ChartText start element;
		/// UnPersist adds each following ChartTextAppearance to it, so it must be set before any
		/// such element arrives. Being static, it keeps its value between calls and is shared by
		/// every caller.
		/// </summary>
		static ChartTextCollection Textcollection;
		/// <summary>
		/// Set at the end of every XmlElementToAppearance call. An outer call finishes after its
		/// nested calls, so once a top-level call returns this holds the top-level appearance, for
		/// example the legend rather than its Margins.
		/// </summary>
		static object LastAppearance;
		/// <summary>
		/// Copy of LastAppearance taken when a ChartText start element is met; its ChartText
		/// property supplies Textcollection.
		/// </summary>
		static object ChartTextableAppearance;

		/// <summary>
		/// Component properties written as attributes of the UltraChart element through ToString. A
		/// name the component's type lacks is skipped on save and on load, and on load only the
		/// property types handled in UnPersist are applied.
		/// </summary>
		static string[] topLevelProperties = {"ChartType", "BackColor", "BackgroundImageStyle", "EmptyChartText",
											"EnableCrossHair", "AllowDrop", "Enabled", "Tag", "BackgroundImageFilename",
											  "ImagePipePageName", "JavaScriptFilename", "AlternateText", "BorderColor",
											  "BorderStyle", "BorderWidth", "ForeColor","CssClass"};

		/// <summary>
		/// Serves both as property names on the component and as element names in the XML;
		/// UnPersist compares element names to these entries exactly and case-sensitively, so
		/// changing an entry changes which elements are recognised.
		/// </summary>
		static string[] topLevelAppearance = {"AreaChart", "Axis", "BarChart", "BarChart3D", "Border", "BubbleChart", "CandleChart", 
				"ColorModel", "ColumnChart", "ColumnChart3D", "Data", "DoughnutChart", "HeatMapChart", "HeatMapChart3D", "Legend", 
				"LineChart", "PieChart", "PieChart3D", "RadarChart", "ScatterChart", "Skin", "SplineAreaChart", "SplineChart", 
				"StackChart", "TitleBottom", "TitleLeft", "TitleRight", "TitleTop", "Tooltips", "Transform3D" };

		/// <summary>
		/// Recreates the Appearance from Xml element
		/// </summary>
		/// <param name="component">Infragistics.UltraChart.Resources.IChartComponent component</param>
		/// <param name="tr">XMLTextReader instance passed from calling method.</param>
		/// <param name="elementName">The name of the node. Will be used to scan for attributes</param>
		/// <param name="appearance">The appearance instance to persist the xml values to.</param>
		public static void XmlElementToAppearance(IChartComponent component, System.Xml.XmlTextReader tr, string elementName, object appearance)
		{
			// Numbers are parsed with the invariant culture, the same provider the writer uses, so
			// "12.5" reads as twelve and a half whatever the machine's culture.
			NumberFormatInfo provider = CultureInfo.InvariantCulture.NumberFormat;

			// Dispatch below is by substring of the full type name: the first branch whose key
			// appears anywhere in the name wins, so both the order of branches and the exact key
			// text decide which branch runs.
			String appearanceName = appearance.GetType().FullName;

			// With no attributes nothing is applied, and the nested child elements are not read
			// either, because every recursive call sits inside this block; LastAppearance is still
			// updated at the end.
			if (tr.HasAttributes)
			{
				String attValue = "";
				if (appearanceName.IndexOf("View3DAppearance") > -1)
				{
					View3DAppearance view3DAppearance = (View3DAppearance)appearance;

					// Each attribute is optional: a missing one leaves the property as it was,
					// while text that float.Parse rejects throws a FormatException and ends the
					// load.
					attValue = tr.GetAttribute("XRotation");
					if (attValue != null) view3DAppearance.XRotation = float.Parse(attValue, provider);
					attValue = tr.GetAttribute("YRotation");
					if (attValue != null) view3DAppearance.YRotation = float.Parse(attValue, provider);
					attValue = tr.GetAttribute("ZRotation");
					if (attValue != null) view3DAppearance.ZRotation = float.Parse(attValue, provider);
					attValue = tr.GetAttribute("Scale");
					if (attValue != null) view3DAppearance.Scale = float.Parse(attValue, provider);
				}
				else if (appearanceName.IndexOf("BorderAppearance") > -1)
				{
					BorderAppearance borderApp = (BorderAppearance)appearance;
					attValue = tr.GetAttribute("Thickness");
					if (attValue != null) borderApp.Thickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("DrawStyle");
					// Enum.Parse ignores case here, so "dashed" and "Dashed" give the same member;
					// a name that is not a member of the enum throws an ArgumentException.
					if (attValue != null) borderApp.DrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), attValue, true);
					attValue = tr.GetAttribute("Color");
					if (attValue != null)
					{
						// ConvertColor returns Color.Empty when the text matches none of its
						// patterns, and the check after it then leaves the existing color
						// unchanged instead of clearing it.
						Color borderColor = ConvertColor(attValue);
						if (!borderColor.Equals(Color.Empty)) borderApp.Color = borderColor;
					}
				}
				else if (appearanceName.IndexOf("LegendAppearance") > -1)
				{
					LegendAppearance legendApp = (LegendAppearance)appearance;
					// Boolean.Parse accepts "True" or "false" in any casing, which covers the
					// "True"/"False" text that bool.ToString writes; any other text throws.
					attValue = tr.GetAttribute("Visible"); if (attValue != null) legendApp.Visible = Boolean.Parse(attValue);
					attValue = tr.GetAttribute("Location"); if (attValue != null) legendApp.Location = (LegendLocation)Enum.Parse(typeof(LegendLocation), attValue, true);
					attValue = tr.GetAttribute("SpanPercentage"); if (attValue != null) legendApp.SpanPercentage = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("Font");
					if (attValue != null)
					{
						// The converted font replaces the old one only when the converter returns
						// an object; malformed font text can instead raise an exception from the
						// FontConverter.
						Font legFont = ConvertFontWin(attValue);
						if (legFont != null) legendApp.Font = legFont;
					}
					attValue = tr.GetAttribute("FontColor");
					if (attValue != null)
					{
						Color legendFontColor = ConvertColor(attValue);
						if (!legendFontColor.Equals(Color.Empty)) legendApp.FontColor = legendFontColor;
					}
					attValue = tr.GetAttribute("BackgroundColor");
					if (attValue != null)
					{
						Color legendBackgroundColor = ConvertColor(attValue);
						if (!legendBackgroundColor.Equals(Color.Empty)) legendApp.BackgroundColor = legendBackgroundColor;
					}
					attValue = tr.GetAttribute("BorderThickness");
					if (attValue != null) legendApp.BorderThickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("BorderColor");
					if (attValue != null)
					{
						Color legendBorderColor = ConvertColor(attValue);
						if (!legendBorderColor.Equals(Color.Empty)) legendApp.BorderColor = legendBorderColor;
					}
					attValue = tr.GetAttribute("BorderStyle"); if (attValue != null) legendApp.BorderStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), attValue, true);
					// byte.Parse limits AlphaLevel to 0 through 255; "256" throws an
					// OverflowException rather than wrapping.
					attValue = tr.GetAttribute("AlphaLevel"); if (attValue != null) legendApp.AlphaLevel = byte.Parse(attValue, provider);
					// ltgtit turns literal "&lt;" and "&gt;" that remain after the reader's own
					// entity decoding into angle brackets before the format string is stored.
					attValue = tr.GetAttribute("FormatString"); if (attValue != null) legendApp.FormatString = ltgtit(attValue);
					// Moves the reader off the legend element to whatever element comes next,
					// which must be its Margins child; the name passed to the recursive call is
					// not used to find it, so position alone decides what is read.
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "Margins", legendApp.Margins);
				}
				else if (appearanceName.IndexOf("MarginsAppearance") > -1)
				{
					MarginsAppearance marApp = (MarginsAppearance)appearance;
					attValue = tr.GetAttribute("Top"); if (attValue != null) marApp.Top = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("Bottom"); if (attValue != null) marApp.Bottom = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("Left"); if (attValue != null) marApp.Left = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("Right"); if (attValue != null) marApp.Right = int.Parse(attValue, provider);
				}
				else if (appearanceName.IndexOf("SkinAppearance") > -1)
				{
					// No Skin attributes are restored; the branch only claims the type so that
					// later keys are not tried.
					SkinAppearance skinApp = (SkinAppearance)appearance;
				}
				else if (appearanceName.IndexOf("DataAppearance") > -1)
				{
					DataAppearance dataAppearance = (DataAppearance)appearance;
					// Column index given as an invariant integer; "-1" parses, and any bounds are
					// left to the DataAppearance setter.
					attValue = tr.GetAttribute("RowLabelsColumn"); if (attValue != null) dataAppearance.RowLabelsColumn = Int32.Parse(attValue, provider);
					attValue = tr.GetAttribute("ZeroAligned"); if (attValue != null) dataAppearance.ZeroAligned = bool.Parse(attValue);
					attValue = tr.GetAttribute("SwapRowsAndColumns"); if (attValue != null) dataAppearance.SwapRowsAndColumns = bool.Parse(attValue);
					attValue = tr.GetAttribute("UseRowLabelsColumn"); if (attValue != null) dataAppearance.UseRowLabelsColumn = bool.Parse(attValue);
				}
				else if (appearanceName.IndexOf("TitleAppearance") > -1)
				{
					// Title text passes through ltgtit just like the format strings, so "&lt;"
					// inside the stored text comes back as "<".
					TitleAppearance titleApp = (TitleAppearance)appearance;
					attValue = tr.GetAttribute("Extent"); if (attValue != null) titleApp.Extent = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("Visible"); if (attValue != null) titleApp.Visible = bool.Parse(attValue);
					attValue = tr.GetAttribute("Text"); if (attValue != null) titleApp.Text = ltgtit(attValue);
					attValue = tr.GetAttribute("Font");
					if (attValue != null)
					{
						Font titleFont = ConvertFontWin(attValue);
						if (titleFont != null) titleApp.Font = titleFont;
					}
					attValue = tr.GetAttribute("FontColor");
					if (attValue != null)
					{
						Color titleFontColor = ConvertColor(attValue);
						if (!titleFontColor.Equals(Color.Empty)) titleApp.FontColor = titleFontColor;
					}
					attValue = tr.GetAttribute("WrapText"); if (attValue != null) titleApp.WrapText = bool.Parse(attValue);
					attValue = tr.GetAttribute("FontSizeBestFit"); if (attValue != null) titleApp.FontSizeBestFit = bool.Parse(attValue);
					attValue = tr.GetAttribute("Location"); if (attValue != null) titleApp.Location = (TitleLocation)Enum.Parse(typeof(TitleLocation), attValue, true);
					attValue = tr.GetAttribute("HorizontalAlign"); if (attValue != null) titleApp.HorizontalAlign = (StringAlignment)Enum.Parse(typeof(StringAlignment), attValue, true);
					attValue = tr.GetAttribute("VerticalAlign"); if (attValue != null) titleApp.VerticalAlign = (StringAlignment)Enum.Parse(typeof(StringAlignment), attValue, true);
					// The title's Margins child is read by position right after the title's own
					// attributes, mirroring the writer, which appends Margins as the first child.
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "Margins", titleApp.Margins);
				}
				else if (appearanceName.IndexOf("ChartGridAppearance") > -1)
				{
					// The five children are read strictly in the order X, Y, Z, X2, Y2. If X has
					// children of its own, its recursive call reads them first and leaves the
					// reader on X's last descendant; the next GotoNextElement skips the end tags
					// and lands on Y.
					ChartGridAppearance chartgridApp = (ChartGridAppearance)appearance;
					attValue = tr.GetAttribute("BackColor");
					if (attValue != null)
					{
						Color borderColor = ConvertColor(attValue);
						if (!borderColor.Equals(Color.Empty)) chartgridApp.BackColor = borderColor;
					}
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "X", chartgridApp.X);
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "Y", chartgridApp.Y);
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "Z", chartgridApp.Z);
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "X2", chartgridApp.X2);
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "Y2", chartgridApp.Y2);
				}
				else if (appearanceName.IndexOf("AxisAppearance") > -1)
				{
					// Axis children are consumed as Labels, then major grid lines, then minor grid
					// lines, the same order AppearanceToXmlElement appends them.
					AxisAppearance axisApp = (AxisAppearance)appearance;
					attValue = tr.GetAttribute("Visible"); if (attValue != null) axisApp.Visible = bool.Parse(attValue);
					attValue = tr.GetAttribute("LineThickness"); if (attValue != null) axisApp.LineThickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("LineDrawStyle"); if (attValue != null) axisApp.LineDrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), attValue, true);
					attValue = tr.GetAttribute("Extent"); if (attValue != null) axisApp.Extent = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("LineColor");
					if (attValue != null)
					{
						Color lineColor = ConvertColor(attValue);
						if (!lineColor.Equals(Color.Empty)) axisApp.LineColor = lineColor;
					}
					attValue = tr.GetAttribute("LineEndCapStyle"); if (attValue != null) axisApp.LineEndCapStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), attValue, true);
					attValue = tr.GetAttribute("TickmarkStyle"); if (attValue != null) axisApp.TickmarkStyle = (AxisTickStyle)Enum.Parse(typeof(AxisTickStyle), attValue, true);
					// Double values use the invariant provider, so a saved "2.5" is read back as
					// 2.5 and never as 25 on a comma-decimal culture.
					attValue = tr.GetAttribute("TickmarkPercentage"); if (attValue != null) axisApp.TickmarkPercentage = Double.Parse(attValue, provider);
					attValue = tr.GetAttribute("TickmarkInterval"); if (attValue != null) axisApp.TickmarkInterval = Double.Parse(attValue, provider);
					GotoNextElement(tr);
					// The names passed to these calls differ from the element names the writer
					// uses for the grid lines only in case, which has no effect because the child
					// is taken by position.
					XmlElementToAppearance(component, tr, "Labels", axisApp.Labels);
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "MajorGridLines", axisApp.MajorGridLines);
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "MinorGridLines", axisApp.MinorGridLines);
				}
				else if (appearanceName.IndexOf("AxisLabelAppearance") > -1)
				{
					// AxisAppearance is tested above, but "AxisLabelAppearance" does not contain
					// "AxisAppearance" ("Label" sits between), so label appearances reach this
					// branch.
					AxisLabelAppearance axisLabelApp = (AxisLabelAppearance)appearance;
					attValue = tr.GetAttribute("Visible"); if (attValue != null) axisLabelApp.Visible = bool.Parse(attValue);
					attValue = tr.GetAttribute("ItemFormatString"); if (attValue != null) axisLabelApp.ItemFormatString = ltgtit(attValue);
					// SeriesFormatString is stored on the nested SeriesLabels object rather than
					// on the label appearance itself, so SeriesLabels must already exist.
					attValue = tr.GetAttribute("SeriesFormatString"); if (attValue != null) axisLabelApp.SeriesLabels.FormatString = ltgtit(attValue);
					attValue = tr.GetAttribute("Font");
					if (attValue != null)
					{
						Font axisFont = ConvertFontWin(attValue);
						if (axisFont != null) axisLabelApp.Font = axisFont;
					}
					attValue = tr.GetAttribute("FontColor");
					if (attValue != null)
					{
						Color fontColor = ConvertColor(attValue);
						if (!fontColor.Equals(Color.Empty)) axisLabelApp.FontColor = fontColor;
					}
					attValue = tr.GetAttribute("WrapText"); if (attValue != null) axisLabelApp.WrapText = bool.Parse(attValue);
					attValue = tr.GetAttribute("FontSizeBestFit"); if (attValue != null) axisLabelApp.FontSizeBestFit = bool.Parse(attValue);
					attValue = tr.GetAttribute("ClipText"); if (attValue != null) axisLabelApp.ClipText = bool.Parse(attValue);
					attValue = tr.GetAttribute("HorizontalAlign"); if (attValue != null) axisLabelApp.HorizontalAlign = (StringAlignment)Enum.Parse(typeof(StringAlignment), attValue, true);
					attValue = tr.GetAttribute("VerticalAlign"); if (attValue != null) axisLabelApp.VerticalAlign = (StringAlignment)Enum.Parse(typeof(StringAlignment), attValue, true);
					attValue = tr.GetAttribute("Orientation"); if (attValue != null) axisLabelApp.Orientation = (TextOrientation)Enum.Parse(typeof(TextOrientation), attValue, true);
				}
				else if (appearanceName.IndexOf("GridlinesAppearance") > -1)
				{
					// Grid line settings have no children; the reader stays on this element and
					// the caller's next GotoNextElement moves on.
					GridlinesAppearance gridLinesApp = (GridlinesAppearance)appearance;
					attValue = tr.GetAttribute("Visible"); if (attValue != null) gridLinesApp.Visible = bool.Parse(attValue);
					attValue = tr.GetAttribute("Thickness"); if (attValue != null) gridLinesApp.Thickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("DrawStyle"); if (attValue != null) gridLinesApp.DrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), attValue, true);
					attValue = tr.GetAttribute("Color");
					if (attValue != null)
					{
						Color gridColor = ConvertColor(attValue);
						if (!gridColor.Equals(Color.Empty)) gridLinesApp.Color = gridColor;
					}
					attValue = tr.GetAttribute("AlphaLevel"); if (attValue != null) gridLinesApp.AlphaLevel = byte.Parse(attValue, provider);
				}
				else if (appearanceName.IndexOf("StackAppearance") > -1)
				{
					StackAppearance stackApp = (StackAppearance)appearance;
					// Only the stacking style is restored for a stack appearance.
					attValue = tr.GetAttribute("StackStyle"); if (attValue != null) stackApp.StackStyle = (StackStyle)Enum.Parse(typeof(StackStyle), attValue, true);
				}
				else if (appearanceName.IndexOf("LineChartAppearance") > -1)
				{
					// IndexOf is case-sensitive, so a full name containing "SplineChartAppearance"
					// (lower-case "line") does not match this key and continues to its own branch
					// below.
					LineChartAppearance lineApp = (LineChartAppearance)appearance;
					attValue = tr.GetAttribute("Thickness"); if (attValue != null) lineApp.Thickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("StartStyle"); if (attValue != null) lineApp.StartStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), attValue, true);
					attValue = tr.GetAttribute("EndStyle"); if (attValue != null) lineApp.EndStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), attValue, true);
					attValue = tr.GetAttribute("DrawStyle"); if (attValue != null) lineApp.DrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), attValue, true);
					attValue = tr.GetAttribute("MidPointAnchors"); if (attValue != null) lineApp.MidPointAnchors = bool.Parse(attValue);
					attValue = tr.GetAttribute("NullHandling"); if (attValue != null) lineApp.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), attValue, true);
				}
				else if (appearanceName.IndexOf("ScatterChartAppearance") > -1)
				{
					// Char.Parse needs exactly one character: "x" works, while empty text or "xy"
					// throws a FormatException.
					ScatterChartAppearance scatterApp = (ScatterChartAppearance)appearance;
					attValue = tr.GetAttribute("ConnectWithLines"); if (attValue != null) scatterApp.ConnectWithLines = bool.Parse(attValue);
					attValue = tr.GetAttribute("Icon"); if (attValue != null) scatterApp.Icon = (SymbolIcon)Enum.Parse(typeof(SymbolIcon), attValue, true);
					attValue = tr.GetAttribute("IconSize"); if (attValue != null) scatterApp.IconSize = (SymbolIconSize)Enum.Parse(typeof(SymbolIconSize), attValue, true);
					attValue = tr.GetAttribute("Character"); if (attValue != null) scatterApp.Character = Char.Parse(attValue);
					attValue = tr.GetAttribute("CharacterFont");
					if (attValue != null)
					{
						Font cFont = ConvertFontWin(attValue);
						if (cFont != null) scatterApp.CharacterFont = cFont;
					}
					attValue = tr.GetAttribute("UseGroupByColumn"); if (attValue != null) scatterApp.UseGroupByColumn = bool.Parse(attValue);
					attValue = tr.GetAttribute("GroupByColumn"); if (attValue != null) scatterApp.GroupByColumn = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("ColumnX"); if (attValue != null) scatterApp.ColumnX = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("ColumnY"); if (attValue != null) scatterApp.ColumnY = int.Parse(attValue, provider);
					// After the scatter attributes, the next element is read as the scatter's
					// LineAppearance, matching the single child the writer appends.
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "LineAppearance", scatterApp.LineAppearance);
				}
				else if (appearanceName.IndexOf("SplineAppearance") > -1)
				{
					SplineAppearance splineApp = (SplineAppearance)appearance;
					attValue = tr.GetAttribute("Thickness"); if (attValue != null) splineApp.Thickness = int.Parse(attValue, provider);
					// Tension is parsed as an invariant float, e.g. "0.5".
					attValue = tr.GetAttribute("SplineTension"); if (attValue != null) splineApp.SplineTension = float.Parse(attValue, provider);
					attValue = tr.GetAttribute("DrawStyle"); if (attValue != null) splineApp.DrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), attValue, true);
				}
				else if (appearanceName.IndexOf("PieChartAppearance") > -1)
				{
					// The pie's Labels child follows its attributes and is read by position into
					// the existing Labels object.
					PieChartAppearance pieApp = (PieChartAppearance)appearance;
					attValue = tr.GetAttribute("ColumnIndex"); if (attValue != null) pieApp.ColumnIndex = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("StartAngle"); if (attValue != null) pieApp.StartAngle = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("BreakAllSlices"); if (attValue != null) pieApp.BreakAllSlices = bool.Parse(attValue);
					attValue = tr.GetAttribute("BreakAlternatingSlices"); if (attValue != null) pieApp.BreakAlternatingSlices = bool.Parse(attValue);
					attValue = tr.GetAttribute("BreakOthersSlice"); if (attValue != null) pieApp.BreakOthersSlice = bool.Parse(attValue);
					attValue = tr.GetAttribute("OthersCategoryPercent"); if (attValue != null) pieApp.OthersCategoryPercent = Double.Parse(attValue, provider);
					attValue = tr.GetAttribute("PieThickness"); if (attValue != null) pieApp.PieThickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("BreakDistancePercentage"); if (attValue != null) pieApp.BreakDistancePercentage = int.Parse(attValue, provider);
					GotoNextElement(tr);
					XmlElementToAppearance(component, tr, "Labels", pieApp.Labels);
				}
				else if (appearanceName.IndexOf("PieLabelAppearance") > -1)
				{
					// Pie labels carry their own font, colors and leader-line settings; each color
					// is applied only when ConvertColor recognises its text.
					PieLabelAppearance pieLabelApp = (PieLabelAppearance)appearance;
					attValue = tr.GetAttribute("LeaderLinesVisible"); if (attValue != null) pieLabelApp.LeaderLinesVisible = bool.Parse(attValue);
					attValue = tr.GetAttribute("Font");
					if (attValue != null)
					{
						Font pieFont = ConvertFontWin(attValue);
						if (pieFont != null) pieLabelApp.Font = pieFont;
					}
					attValue = tr.GetAttribute("FontColor");
					if (attValue != null)
					{
						Color fontColor = ConvertColor(attValue);
						if (!fontColor.Equals(Color.Empty)) pieLabelApp.FontColor = fontColor;
					}
					attValue = tr.GetAttribute("FormatString"); if (attValue != null) pieLabelApp.FormatString = ltgtit(attValue);
					attValue = tr.GetAttribute("LeaderLineThickness"); if (attValue != null) pieLabelApp.LeaderLineThickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("LeaderEndStyle"); if (attValue != null) pieLabelApp.LeaderEndStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), attValue, true);
					attValue = tr.GetAttribute("LeaderDrawStyle"); if (attValue != null) pieLabelApp.LeaderDrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), attValue, true);
					attValue = tr.GetAttribute("BorderColor");
					if (attValue != null)
					{
						Color borderColor = ConvertColor(attValue);
						if (!borderColor.Equals(Color.Empty)) pieLabelApp.BorderColor = borderColor;
					}
					attValue = tr.GetAttribute("FillColor");
					if (attValue != null)
					{
						Color fillColor = ConvertColor(attValue);
						if (!fillColor.Equals(Color.Empty)) pieLabelApp.FillColor = fillColor;
					}
					attValue = tr.GetAttribute("BorderThickness"); if (attValue != null) pieLabelApp.BorderThickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("BorderDrawStyle"); if (attValue != null) pieLabelApp.BorderDrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), attValue, true);
				}
				else if (appearanceName.IndexOf("DoughnutChartAppearance") > -1)
				{
					// Same slice attributes as the pie branch plus InnerRadius, but no nested
					// Labels element is read here.
					DoughnutChartAppearance doughnutApp = (DoughnutChartAppearance)appearance;
					attValue = tr.GetAttribute("ColumnIndex"); if (attValue != null) doughnutApp.ColumnIndex = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("StartAngle"); if (attValue != null) doughnutApp.StartAngle = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("BreakAllSlices"); if (attValue != null) doughnutApp.BreakAllSlices = bool.Parse(attValue);
					attValue = tr.GetAttribute("BreakAlternatingSlices"); if (attValue != null) doughnutApp.BreakAlternatingSlices = bool.Parse(attValue);
					attValue = tr.GetAttribute("BreakOthersSlice"); if (attValue != null) doughnutApp.BreakOthersSlice = bool.Parse(attValue);
					attValue = tr.GetAttribute("OthersCategoryPercent");
					if (attValue != null) doughnutApp.OthersCategoryPercent = Double.Parse(attValue, provider);
					attValue = tr.GetAttribute("PieThickness"); if (attValue != null) doughnutApp.PieThickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("BreakDistancePercentage"); if (attValue != null) doughnutApp.BreakDistancePercentage = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("InnerRadius"); if (attValue != null) doughnutApp.InnerRadius = int.Parse(attValue, provider);
				}
				else if (appearanceName.IndexOf("SplineChartAppearance") > -1)
				{
					// Reached for spline chart types because the case-sensitive
					// "LineChartAppearance" test above does not match them.
					SplineChartAppearance splineApp = (SplineChartAppearance)appearance;
					attValue = tr.GetAttribute("Thickness"); if (attValue != null) splineApp.Thickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("SplineTension"); if (attValue != null) splineApp.SplineTension = float.Parse(attValue, provider);
					attValue = tr.GetAttribute("StartStyle"); if (attValue != null) splineApp.StartStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), attValue, true);
					attValue = tr.GetAttribute("EndStyle"); if (attValue != null) splineApp.EndStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), attValue, true);
					attValue = tr.GetAttribute("DrawStyle"); if (attValue != null) splineApp.DrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), attValue, true);
					attValue = tr.GetAttribute("MidPointAnchors"); if (attValue != null) splineApp.MidPointAnchors = bool.Parse(attValue);
					attValue = tr.GetAttribute("NullHandling"); if (attValue != null) splineApp.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), attValue, true);
				}
				else if (appearanceName.IndexOf(".AreaChartAppearance") > -1)
				{
					// The key has a leading dot, so only a type whose simple name begins with
					// AreaChartAppearance matches; a SplineAreaChartAppearance, whose name
					// contains "AreaChartAppearance" after "Spline", falls through to the next
					// branch.
					AreaChartAppearance areaApp = (AreaChartAppearance)appearance;
					attValue = tr.GetAttribute("LineEndCapStyle"); if (attValue != null) areaApp.LineEndCapStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), attValue, true);
					attValue = tr.GetAttribute("LineDrawStyle"); if (attValue != null) areaApp.LineDrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), attValue, true);
					attValue = tr.GetAttribute("LineStartCapStyle"); if (attValue != null) areaApp.LineStartCapStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), attValue, true);
					attValue = tr.GetAttribute("LineThickness"); if (attValue != null) areaApp.LineThickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("MidPointAnchors"); if (attValue != null) areaApp.MidPointAnchors = bool.Parse(attValue);
					attValue = tr.GetAttribute("NullHandling"); if (attValue != null) areaApp.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), attValue, true);
				}
				else if (appearanceName.IndexOf("SplineAreaChartAppearance") > -1)
				{
					// SplineAreaChartAppearance arrives here because of the leading dot in the
					// area chart key above; its attributes are the area chart's plus
					// SplineTension.
					SplineAreaChartAppearance areaApp = (SplineAreaChartAppearance)appearance;
					attValue = tr.GetAttribute("SplineTension"); if (attValue != null) areaApp.SplineTension = float.Parse(attValue, provider);
					attValue = tr.GetAttribute("LineEndCapStyle"); if (attValue != null) areaApp.LineEndCapStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), attValue, true);
					attValue = tr.GetAttribute("LineDrawStyle"); if (attValue != null) areaApp.LineDrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), attValue, true);
					attValue = tr.GetAttribute("LineStartCapStyle"); if (attValue != null) areaApp.LineStartCapStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), attValue, true);
					attValue = tr.GetAttribute("LineThickness"); if (attValue != null) areaApp.LineThickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("MidPointAnchors"); if (attValue != null) areaApp.MidPointAnchors = bool.Parse(attValue);
					attValue = tr.GetAttribute("NullHandling"); if (attValue != null) areaApp.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), attValue, true);
				}
				else if (appearanceName.IndexOf("RadarChartAppearance") > -1)
				{
					// Radar settings include ColorFill, parsed as a bool.
					RadarChartAppearance radarApp = (RadarChartAppearance)appearance;
					attValue = tr.GetAttribute("LineThickness"); if (attValue != null) radarApp.LineThickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("LineEndCapStyle"); if (attValue != null) radarApp.LineEndCapStyle = (LineCapStyle)Enum.Parse(typeof(LineCapStyle), attValue, true);
					attValue = tr.GetAttribute("LineDrawStyle"); if (attValue != null) radarApp.LineDrawStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), attValue, true);
					attValue = tr.GetAttribute("MidPointAnchors"); if (attValue != null) radarApp.MidPointAnchors = bool.Parse(attValue);
					attValue = tr.GetAttribute("ColorFill"); if (attValue != null) radarApp.ColorFill = bool.Parse(attValue);
				}
				else if (appearanceName.IndexOf("BarChartAppearance") > -1)
				{
					// "BarChart3DAppearance" does not contain "BarChartAppearance" ("3D" sits
					// between), so 3D bar types skip this branch and reach the next one.
					BarChartAppearance barApp = (BarChartAppearance)appearance;
					attValue = tr.GetAttribute("BarSpacing"); if (attValue != null) barApp.BarSpacing = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("SeriesSpacing"); if (attValue != null) barApp.SeriesSpacing = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("NullHandling"); if (attValue != null) barApp.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), attValue, true);
				}
				else if (appearanceName.IndexOf("BarChart3DAppearance") > -1)
				{
					// 3D bars restore only spacing and null handling; SeriesSpacing is not read
					// for them.
					BarChart3DAppearance barApp = (BarChart3DAppearance)appearance;
					attValue = tr.GetAttribute("BarSpacing"); if (attValue != null) barApp.BarSpacing = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("NullHandling"); if (attValue != null) barApp.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), attValue, true);
				}
				else if (appearanceName.IndexOf("ColumnChartAppearance") > -1)
				{
					// As with bars, "ColumnChart3DAppearance" does not contain this key, so 3D
					// column types continue to their own branch.
					ColumnChartAppearance columnApp = (ColumnChartAppearance)appearance;
					attValue = tr.GetAttribute("ColumnSpacing"); if (attValue != null) columnApp.ColumnSpacing = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("SeriesSpacing"); if (attValue != null) columnApp.SeriesSpacing = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("NullHandling"); if (attValue != null) columnApp.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), attValue, true);
				}
				else if (appearanceName.IndexOf("ColumnChart3DAppearance") > -1)
				{
					ColumnChart3DAppearance columnApp = (ColumnChart3DAppearance)appearance;
					attValue = tr.GetAttribute("ColumnSpacing"); if (attValue != null) columnApp.ColumnSpacing = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("NullHandling"); if (attValue != null) columnApp.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), attValue, true);
				}
				else if (appearanceName.IndexOf("HeatMapChartAppearance") > -1)
				{
					HeatMapChartAppearance columnApp = (HeatMapChartAppearance)appearance;
					// RenderQuality is the only heat map setting restored.
					attValue = tr.GetAttribute("RenderQuality"); if (attValue != null) columnApp.RenderQuality = (HeatMapRenderQuality)Enum.Parse(typeof(HeatMapRenderQuality), attValue, true);
				}
				else if (appearanceName.IndexOf("BubbleChartAppearance") > -1)
				{
					BubbleChartAppearance bubbleApp = (BubbleChartAppearance)appearance;
					// Bubble column indexes are plain invariant integers selecting the X, Y, Z and
					// color-cue data columns.
					attValue = tr.GetAttribute("ColumnX"); if (attValue != null) bubbleApp.ColumnX = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("ColumnY"); if (attValue != null) bubbleApp.ColumnY = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("ColumnZ"); if (attValue != null) bubbleApp.ColumnZ = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("ColorCueColumn"); if (attValue != null) bubbleApp.ColorCueColumn = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("BubbleShape"); if (attValue != null) bubbleApp.BubbleShape = (BubbleShape)Enum.Parse(typeof(BubbleShape), attValue, true);
					attValue = tr.GetAttribute("NullHandling"); if (attValue != null) bubbleApp.NullHandling = (NullHandling)Enum.Parse(typeof(NullHandling), attValue, true);
				}
				else if (appearanceName.IndexOf("CandleChartAppearance") > -1)
				{
					// Each of the four candle colors is applied independently, and only when its
					// text is recognised by ConvertColor.
					CandleChartAppearance candleApp = (CandleChartAppearance)appearance;
					attValue = tr.GetAttribute("PositiveRangeColor");
					if (attValue != null)
					{
						Color positiveColor = ConvertColor(attValue);
						if (!positiveColor.Equals(Color.Empty)) candleApp.PositiveRangeColor = positiveColor;
					}
					attValue = tr.GetAttribute("NegativeRangeColor");
					if (attValue != null)
					{
						Color negativeColor = ConvertColor(attValue);
						if (!negativeColor.Equals(Color.Empty)) candleApp.NegativeRangeColor = negativeColor;
					}
					attValue = tr.GetAttribute("WickColor");
					if (attValue != null)
					{
						Color wickColor = ConvertColor(attValue);
						if (!wickColor.Equals(Color.Empty)) candleApp.WickColor = wickColor;
					}
					attValue = tr.GetAttribute("VolumeColor");
					if (attValue != null)
					{
						Color volumeColor = ConvertColor(attValue);
						if (!volumeColor.Equals(Color.Empty)) candleApp.VolumeColor = volumeColor;
					}
					attValue = tr.GetAttribute("WickThickness"); if (attValue != null) candleApp.WickThickness = int.Parse(attValue, provider);
					// SkipN is read as an invariant integer; its meaning is left to
					// CandleChartAppearance.
					attValue = tr.GetAttribute("SkipN"); if (attValue != null) candleApp.SkipN = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("HighLowVisible"); if (attValue != null) candleApp.HighLowVisible = bool.Parse(attValue);
					attValue = tr.GetAttribute("OpenCloseVisible"); if (attValue != null) candleApp.OpenCloseVisible = bool.Parse(attValue);
					attValue = tr.GetAttribute("VolumeVisible"); if (attValue != null) candleApp.VolumeVisible = bool.Parse(attValue);
				}
				else if (appearanceName.IndexOf("WinTooltipAppearance") > -1)
				{
					// Tooltip settings mix enums, colors, a byte AlphaLevel (0 to 255) and a font,
					// each applied only when its attribute is present.
					WinTooltipAppearance winTooltipApp = (WinTooltipAppearance)appearance;
					attValue = tr.GetAttribute("Display"); if (attValue != null) winTooltipApp.Display = (TooltipDisplay)Enum.Parse(typeof(TooltipDisplay), attValue, true);
					attValue = tr.GetAttribute("HighlightDataPoint"); if (attValue != null) winTooltipApp.HighlightDataPoint = bool.Parse(attValue);
					attValue = tr.GetAttribute("FormatString"); if (attValue != null) winTooltipApp.FormatString = ltgtit(attValue);
					attValue = tr.GetAttribute("Font");
					if (attValue != null)
					{
						Font font = ConvertFontWin(attValue);
						if (font != null) winTooltipApp.Font = font;
					}
					attValue = tr.GetAttribute("FontColor");
					if (attValue != null)
					{
						Color fontColor = ConvertColor(attValue);
						if (!fontColor.Equals(Color.Empty)) winTooltipApp.FontColor = fontColor;
					}
					attValue = tr.GetAttribute("AlphaLevel"); if (attValue != null) winTooltipApp.AlphaLevel = byte.Parse(attValue, provider);
					attValue = tr.GetAttribute("BorderStyle"); if (attValue != null) winTooltipApp.BorderStyle = (LineDrawStyle)Enum.Parse(typeof(LineDrawStyle), attValue, true);
					attValue = tr.GetAttribute("BorderColor");
					if (attValue != null)
					{
						Color borderColor = ConvertColor(attValue);
						if (!borderColor.Equals(Color.Empty)) winTooltipApp.BorderColor = borderColor;
					}
					attValue = tr.GetAttribute("BorderThickness"); if (attValue != null) winTooltipApp.BorderThickness = int.Parse(attValue, provider);
					attValue = tr.GetAttribute("BackColor");
					if (attValue != null)
					{
						Color backColor = ConvertColor(attValue);
						if (!backColor.Equals(Color.Empty)) winTooltipApp.BackColor = backColor;
					}
					attValue = tr.GetAttribute("HighlightFillColor");
					if (attValue != null)
					{
						Color highlightfillColor = ConvertColor(attValue);
						if (!highlightfillColor.Equals(Color.Empty)) winTooltipApp.HighlightFillColor = highlightfillColor;
					}
					attValue = tr.GetAttribute("HighlightOutlineColor");
					if (attValue != null)
					{
						Color highlightoutlineColor = ConvertColor(attValue);
						if (!highlightoutlineColor.Equals(Color.Empty)) winTooltipApp.HighlightOutlineColor = highlightoutlineColor;
					}
				}
				else if (appearanceName.IndexOf("ChartTextAppearance") > -1)
				{
					// Reached for items of a ChartText collection; UnPersist creates the
					// ChartTextAppearance and attaches its component before calling here.
					ChartTextAppearance chartText = (ChartTextAppearance)appearance;
					attValue = tr.GetAttribute("FontColor");
					if (attValue != null)
					{
						Color fontColor = ConvertColor(attValue);
						if (!fontColor.Equals(Color.Empty)) chartText.FontColor = fontColor;
					}
					attValue = tr.GetAttribute("Visible"); if (attValue != null) chartText.Visible = bool.Parse(attValue);
					attValue = tr.GetAttribute("HorizontalAlign"); if (attValue != null) chartText.HorizontalAlign = (StringAlignment)Enum.Parse(typeof(StringAlignment), attValue, true);
					attValue = tr.GetAttribute("VerticalAlign"); if (attValue != null) chartText.VerticalAlign = (StringAlignment)Enum.Parse(typeof(StringAlignment), attValue, true);
					attValue = tr.GetAttribute("Row"); if (attValue != null) chartText.Row = Int32.Parse(attValue, provider);
					attValue = tr.GetAttribute("Column"); if (attValue != null) chartText.Column = Int32.Parse(attValue, provider);
					attValue = tr.GetAttribute("PositionFromRadius"); if (attValue != null) chartText.PositionFromRadius = Int32.Parse(attValue, provider);
					// ItemFormatString is stored unchanged here, without the &lt;/&gt; replacement
					// used for other format strings.
					attValue = tr.GetAttribute("ItemFormatString");
					if (attValue != null) chartText.ItemFormatString = attValue;

					attValue = tr.GetAttribute("ChartTextFont");
					if (attValue != null)
					{
						Font chartTextFont = ConvertFontWin(attValue);
						if (chartTextFont != null) chartText.ChartTextFont = chartTextFont;
					}

				}
				else if (appearanceName.IndexOf("ColorAppearance") > -1)
				{
					// Tested after ChartTextAppearance here but before it in
					// AppearanceToXmlElement; the order does not matter between these two because
					// neither full name contains the other's key.
					ColorAppearance colorApp = (ColorAppearance)appearance;
					attValue = tr.GetAttribute("AlphaLevel"); if (attValue != null) colorApp.AlphaLevel = byte.Parse(attValue, provider);
					attValue = tr.GetAttribute("ColorBegin");
					if (attValue != null)
					{
						Color beginColor = ConvertColor(attValue);
						if (!beginColor.Equals(Color.Empty)) colorApp.ColorBegin = beginColor;
					}
					attValue = tr.GetAttribute("ColorEnd");
					if (attValue != null)
					{
						Color endColor = ConvertColor(attValue);
						if (!endColor.Equals(Color.Empty)) colorApp.ColorEnd = endColor;
					}
					attValue = tr.GetAttribute("Grayscale"); if (attValue != null) colorApp.Grayscale = bool.Parse(attValue);
					attValue = tr.GetAttribute("ModelStyle"); if (attValue != null) colorApp.ModelStyle = (ColorModels)Enum.Parse(typeof(ColorModels), attValue, true);
					attValue = tr.GetAttribute("Scaling"); if (attValue != null) colorApp.Scaling = (ColorScaling)Enum.Parse(typeof(ColorScaling), attValue, true);
				}
			}
			// Recorded even when the element had no attributes, so a following ChartText element
			// always refers to the appearance read last at this level.
			LastAppearance = appearance;

		}

		/// <summary>
		/// Replaces "&amp;lt;" first and then "&amp;gt;"; for example "&amp;lt;X&amp;gt;" becomes
		/// "&lt;X&gt;". Other entities are left as they are.
		/// </summary>
		static string ltgtit(string input)
		{
			string temp = input.Replace("&lt;", "<");
			temp = temp.Replace("&gt;", ">");
			return temp;
		}

		/// <summary>
		/// Reads the text forms Color.ToString produces and returns Color.Empty for anything else,
		/// which callers treat as "leave unchanged".
		/// </summary>
		static Color ConvertColor(string input)
		{
			Color colorOut = Color.Empty;
			// Tried first because "\w+" cannot match a body containing "=" or ",", so the ARGB
			// form never lands here; "Color [Red]" gives the name Red.
			if (Regex.IsMatch(input, @"Color \[(\w+)]"))
			{
				MatchCollection matchCol = Regex.Matches(input, @"Color \[(\w+)]");
				// An unknown name does not yield Color.Empty but a named color whose ARGB
				// components are all zero, so the callers' Empty check does not stop it from being
				// applied.
				colorOut = Color.FromName(matchCol[0].Groups[1].Value);
			}
			else if (Regex.IsMatch(input, @"Color \[A=(\d+), R=(\d+), G=(\d+), B=(\d+)\]"))
			{
				MatchCollection matchCol = Regex.Matches(input, @"Color \[A=(\d+), R=(\d+), G=(\d+), B=(\d+)\]");
				// For "Color [A=128, R=10, G=20, B=30]" the groups give a=128, r=10, g=20, b=30; a
				// component above 255 makes Color.FromArgb throw an ArgumentException.
				int a = int.Parse(matchCol[0].Groups[1].Value);
				int r = int.Parse(matchCol[0].Groups[2].Value);
				int g = int.Parse(matchCol[0].Groups[3].Value);
				int b = int.Parse(matchCol[0].Groups[4].Value);
				colorOut = Color.FromArgb(a, r, g, b);
			}
			else if (Regex.IsMatch(input, @"Color \[R=(\d+), G=(\d+), B=(\d+)\]"))
			{
				MatchCollection matchCol = Regex.Matches(input, @"Color \[R=(\d+), G=(\d+), B=(\d+)\]");
				int r = int.Parse(matchCol[0].Groups[1].Value);
				int g = int.Parse(matchCol[0].Groups[2].Value);
				int b = int.Parse(matchCol[0].Groups[3].Value);
				// The three-component overload gives an opaque color with alpha 255.
				colorOut = Color.FromArgb(r, g, b);
			}
			return colorOut;
		}

		/// <summary>
		/// Reads the "{X=3,Y=4}" form of Point.ToString into (3, 4). A negative coordinate does not
		/// match "\d+", so such text yields Point.Empty.
		/// </summary>
		static Point ConvertPoint(string input)
		{
			Point pointOut = Point.Empty;
			if (Regex.IsMatch(input, @"{X=(\d+),\s*Y=(\d+)}"))
			{
				MatchCollection matchCol = Regex.Matches(input, @"{X=(\d+),\s*Y=(\d+)}");
				pointOut = new Point(int.Parse(matchCol[0].Groups[1].Value), int.Parse(matchCol[0].Groups[2].Value));
			}
			return pointOut;
		}

		/// <summary>
		/// Same scheme for Size: "{Width=100, Height=50}" gives a 100 by 50 size, while unmatched
		/// text, including negative values, yields Size.Empty.
		/// </summary>
		static Size ConvertSize(string input)
		{
			Size pointOut = Size.Empty;
			if (Regex.IsMatch(input, @"{Width=(\d+),\s*Height=(\d+)}"))
			{
				MatchCollection matchCol = Regex.Matches(input, @"{Width=(\d+),\s*Height=(\d+)}");
				pointOut = new Size(int.Parse(matchCol[0].Groups[1].Value), int.Parse(matchCol[0].Groups[2].Value));
			}
			return pointOut;
		}

		/// <summary>
		/// Parses the invariant FontConverter text, a family name followed by a size with unit and
		/// optional style, using the shared converter that the writer also uses, so both directions
		/// share one format.
		/// </summary>
		static Font ConvertFontWin(string input)
		{
			Font fontOut = null;

			fontOut = (Font)fc.ConvertFromInvariantString(input);

			return fontOut;
		}

		/// <summary>
		/// Shared converter for reading and writing fonts; replacing it through FC changes both
		/// directions at once.
		/// </summary>
		static FontConverter fc = new FontConverter();
		/// <summary>
		/// Lets code in the same assembly swap the shared converter; a null value would make any
		/// later font conversion throw.
		/// </summary>
		internal static FontConverter FC
		{
			get
			{
				return fc;
			}
			set
			{
				fc = value;
			}
		}
		/// <summary>
		/// Converts the chart appearances to an XmlElement 
		/// </summary>
		/// <param name="doc">The document used to create the element.</param>
		/// <param name="elementName">The name of the element.</param>
		/// <param name="appearance">The appearance.</param>
		/// <returns>The element, or null if the appearance type is not supported.</returns>
		public static XmlElement AppearanceToXmlElement(XmlDocument doc, string elementName, Object appearance)
		{
			// The same substring dispatch as the reader: the first key found in the full type name
			// selects the branch, so adding a type means placing its key where no earlier key is a
			// substring of its name.
			String appearanceName = appearance.GetType().FullName;
			NumberFormatInfo provider = CultureInfo.InvariantCulture.NumberFormat;

			// The element is created before the type is known; for an unsupported type it is never
			// attached and null is returned instead.
			XmlElement appElement = doc.CreateElement(elementName);

			if (appearanceName.IndexOf("View3DAppearance") > -1)
			{
				View3DAppearance view3DAppearance = (View3DAppearance)appearance;

				// Written with the invariant provider so that float.Parse with the same provider
				// reads back the identical value.
				appElement.SetAttribute("XRotation", view3DAppearance.XRotation.ToString(provider));
				appElement.SetAttribute("YRotation", view3DAppearance.YRotation.ToString(provider));
				appElement.SetAttribute("ZRotation", view3DAppearance.ZRotation.ToString(provider));
				appElement.SetAttribute("Scale", view3DAppearance.Scale.ToString(provider));
			}
			else if (appearanceName.IndexOf("BorderAppearance") > -1)
			{
				BorderAppearance borderApp = (BorderAppearance)appearance;
				appElement.SetAttribute("Thickness", borderApp.Thickness.ToString(provider));
				// Enum ToString writes the member name, which Enum.Parse in the reader turns back
				// into the value.
				appElement.SetAttribute("DrawStyle", borderApp.DrawStyle.ToString());
				// Color.ToString produces "Color [Name]" for named colors and "Color [A=.., R=..,
				// G=.., B=..]" otherwise, the forms ConvertColor recognises.
				appElement.SetAttribute("Color", borderApp.Color.ToString());
			}
			else if (appearanceName.IndexOf("LegendAppearance") > -1)
			{
				LegendAppearance legendApp = (LegendAppearance)appearance;

				appElement.SetAttribute("Visible", legendApp.Visible.ToString());
				appElement.SetAttribute("Location", legendApp.Location.ToString());
				appElement.SetAttribute("SpanPercentage", legendApp.SpanPercentage.ToString(provider));
				// Fonts are written with the same shared FontConverter that ConvertFontWin reads
				// with.
				appElement.SetAttribute("Font", fc.ConvertToInvariantString(legendApp.Font));
				appElement.SetAttribute("FontColor", legendApp.FontColor.ToString());
				appElement.SetAttribute("BackgroundColor", legendApp.BackgroundColor.ToString());
				appElement.SetAttribute("BorderThickness", legendApp.BorderThickness.ToString(provider));
				appElement.SetAttribute("BorderColor", legendApp.BorderColor.ToString());
				appElement.SetAttribute("BorderStyle", legendApp.BorderStyle.ToString());

				appElement.SetAttribute("AlphaLevel", legendApp.AlphaLevel.ToString(provider));
				// XmlDocument escapes markup characters in attribute values when writing, and the
				// reader decodes them before ltgtit runs.
				appElement.SetAttribute("FormatString", legendApp.FormatString.ToString());
				// Margins is appended as the first child, which is where the reader's
				// GotoNextElement expects to find it.
				XmlElement Margins = AppearanceToXmlElement(doc, "Margins", legendApp.Margins);
				appElement.AppendChild(Margins);
			}
			else if (appearanceName.IndexOf("MarginsAppearance") > -1)
			{
				MarginsAppearance marApp = (MarginsAppearance)appearance;

				appElement.SetAttribute("Top", marApp.Top.ToString(provider));
				appElement.SetAttribute("Bottom", marApp.Bottom.ToString(provider));
				appElement.SetAttribute("Left", marApp.Left.ToString(provider));
				appElement.SetAttribute("Right", marApp.Right.ToString(provider));
			}
			else if (appearanceName.IndexOf("SkinAppearance") > -1)
			{
				// Produces an element without attributes; the reader then finds no attributes and
				// leaves the skin untouched.
				SkinAppearance skinApp = (SkinAppearance)appearance;
			}
			else if (appearanceName.IndexOf("DataAppearance") > -1)
			{
				DataAppearance dataAppearance = (DataAppearance)appearance;
				appElement.SetAttribute("RowLabelsColumn", dataAppearance.RowLabelsColumn.ToString(provider));
				appElement.SetAttribute("ZeroAligned", dataAppearance.ZeroAligned.ToString());
				appElement.SetAttribute("SwapRowsAndColumns", dataAppearance.SwapRowsAndColumns.ToString());
				appElement.SetAttribute("UseRowLabelsColumn", dataAppearance.UseRowLabelsColumn.ToString());
			}
			else if (appearanceName.IndexOf("TitleAppearance") > -1)
			{
				TitleAppearance titleApp = (TitleAppearance)appearance;
				appElement.SetAttribute("Extent", titleApp.Extent.ToString(provider));
				appElement.SetAttribute("Visible", titleApp.Visible.ToString());
				appElement.SetAttribute("Text", titleApp.Text.ToString());
				appElement.SetAttribute("Font", fc.ConvertToInvariantString(titleApp.Font));
				appElement.SetAttribute("FontColor", titleApp.FontColor.ToString());
				appElement.SetAttribute("WrapText", titleApp.WrapText.ToString());
				appElement.SetAttribute("FontSizeBestFit", titleApp.FontSizeBestFit.ToString());
				appElement.SetAttribute("Location", titleApp.Location.ToString());
				appElement.SetAttribute("HorizontalAlign", titleApp.HorizontalAlign.ToString());
				appElement.SetAttribute("VerticalAlign", titleApp.VerticalAlign.ToString());
				XmlElement Margins = AppearanceToXmlElement(doc, "Margins", titleApp.Margins);
				appElement.AppendChild(Margins);
			}
			else if (appearanceName.IndexOf("ChartGridAppearance") > -1)
			{
				ChartGridAppearance chartgridApp = (ChartGridAppearance)appearance;
				appElement.SetAttribute("BackColor", chartgridApp.BackColor.ToString());
				// All five children are built first and then appended in X, Y, Z, X2, Y2 order,
				// the same order the reader consumes them in; changing one order without the other
				// shifts every axis by one.
				XmlElement x = AppearanceToXmlElement(doc, "X", chartgridApp.X);
				XmlElement y = AppearanceToXmlElement(doc, "Y", chartgridApp.Y);
				XmlElement z = AppearanceToXmlElement(doc, "Z", chartgridApp.Z);
				XmlElement x2 = AppearanceToXmlElement(doc, "X2", chartgridApp.X2);
				XmlElement y2 = AppearanceToXmlElement(doc, "Y2", chartgridApp.Y2);
				appElement.AppendChild(x);
				appElement.AppendChild(y);
				appElement.AppendChild(z);
				appElement.AppendChild(x2);
				appElement.AppendChild(y2);
			}
			else if (appearanceName.IndexOf("AxisAppearance") > -1)
			{
				AxisAppearance axisApp = (AxisAppearance)appearance;
				appElement.SetAttribute("Visible", axisApp.Visible.ToString());
				appElement.SetAttribute("LineThickness", axisApp.LineThickness.ToString(provider));
				appElement.SetAttribute("LineDrawStyle", axisApp.LineDrawStyle.ToString());
				appElement.SetAttribute("Extent", axisApp.Extent.ToString(provider));
				appElement.SetAttribute("LineColor", axisApp.LineColor.ToString());
				appElement.SetAttribute("LineEndCapStyle", axisApp.LineEndCapStyle.ToString());
				appElement.SetAttribute("TickmarkStyle", axisApp.TickmarkStyle.ToString());
				appElement.SetAttribute("TickmarkPercentage", axisApp.TickmarkPercentage.ToString(provider));
				appElement.SetAttribute("TickmarkInterval", axisApp.TickmarkInterval.ToString(provider));
				// Children are appended as Labels, major grid lines, minor grid lines; the reader
				// takes them in this order by position, not by name.
				XmlElement labels = AppearanceToXmlElement(doc, "Labels", axisApp.Labels);
				XmlElement major = AppearanceToXmlElement(doc, "MajorGridlines", axisApp.MajorGridLines);
				XmlElement minor = AppearanceToXmlElement(doc, "MinorGridlines", axisApp.MinorGridLines);
				appElement.AppendChild(labels);
				appElement.AppendChild(major);
				appElement.AppendChild(minor);
			}
			else if (appearanceName.IndexOf("AxisLabelAppearance") > -1)
			{
				AxisLabelAppearance axisLabelApp = (AxisLabelAppearance)appearance;
				appElement.SetAttribute("Visible", axisLabelApp.Visible.ToString());
				appElement.SetAttribute("ItemFormatString", axisLabelApp.ItemFormatString.ToString());
				appElement.SetAttribute("SeriesFormatString", axisLabelApp.SeriesLabels.FormatString.ToString());
				appElement.SetAttribute("Font", fc.ConvertToInvariantString(axisLabelApp.Font));
				appElement.SetAttribute("FontColor", axisLabelApp.FontColor.ToString());
				appElement.SetAttribute("WrapText", axisLabelApp.WrapText.ToString());
				appElement.SetAttribute("FontSizeBestFit", axisLabelApp.FontSizeBestFit.ToString());
				appElement.SetAttribute("HorizontalAlign", axisLabelApp.HorizontalAlign.ToString());
				appElement.SetAttribute("VerticalAlign", axisLabelApp.VerticalAlign.ToString());
				appElement.SetAttribute("Orientation", axisLabelApp.Orientation.ToString());
			}
			else if (appearanceName.IndexOf("GridlinesAppearance") > -1)
			{
				GridlinesAppearance gridLinesApp = (GridlinesAppearance)appearance;
				appElement.SetAttribute("Visible", gridLinesApp.Visible.ToString());
				appElement.SetAttribute("Thickness", gridLinesApp.Thickness.ToString(provider));
				appElement.SetAttribute("DrawStyle", gridLinesApp.DrawStyle.ToString());
				appElement.SetAttribute("Color", gridLinesApp.Color.ToString());
				appElement.SetAttribute("AlphaLevel", gridLinesApp.AlphaLevel.ToString(provider));
			}
			else if (appearanceName.IndexOf("StackAppearance") > -1)
			{
				StackAppearance stackApp = (StackAppearance)appearance;
				appElement.SetAttribute("StackStyle", stackApp.StackStyle.ToString());
			}
			else if (appearanceName.IndexOf("LineChartAppearance") > -1)
			{
				LineChartAppearance lineApp = (LineChartAppearance)appearance;
				appElement.SetAttribute("Thickness", lineApp.Thickness.ToString(provider));
				appElement.SetAttribute("StartStyle", lineApp.StartStyle.ToString());
				appElement.SetAttribute("EndStyle", lineApp.EndStyle.ToString());
				appElement.SetAttribute("DrawStyle", lineApp.DrawStyle.ToString());
				appElement.SetAttribute("MidPointAnchors", lineApp.MidPointAnchors.ToString());
				appElement.SetAttribute("NullHandling", lineApp.NullHandling.ToString());
			}
			else if (appearanceName.IndexOf("ScatterChartAppearance") > -1)
			{
				ScatterChartAppearance scatterApp = (ScatterChartAppearance)appearance;
				appElement.SetAttribute("ConnectWithLines", scatterApp.ConnectWithLines.ToString());
				appElement.SetAttribute("Icon", scatterApp.Icon.ToString());
				appElement.SetAttribute("IconSize", scatterApp.IconSize.ToString());
				// Character.ToString writes the single character that Char.Parse expects on load.
				appElement.SetAttribute("Character", scatterApp.Character.ToString());
				appElement.SetAttribute("CharacterFont", fc.ConvertToInvariantString(scatterApp.CharacterFont));
				appElement.SetAttribute("UseGroupByColumn", scatterApp.UseGroupByColumn.ToString());
				appElement.SetAttribute("GroupByColumn", scatterApp.GroupByColumn.ToString(provider));
				appElement.SetAttribute("ColumnX", scatterApp.ColumnX.ToString(provider));
				appElement.SetAttribute("ColumnY", scatterApp.ColumnY.ToString(provider));
				// The scatter's line settings become its only child element, read back right after
				// the scatter attributes.
				XmlElement line = AppearanceToXmlElement(doc, "LineAppearance", scatterApp.LineAppearance);
				appElement.AppendChild(line);
			}
			else if (appearanceName.IndexOf("SplineAppearance") > -1)
			{
				SplineAppearance splineApp = (SplineAppearance)appearance;
				appElement.SetAttribute("Thickness", splineApp.Thickness.ToString(provider));
				appElement.SetAttribute("SplineTension", splineApp.SplineTension.ToString(provider));
				appElement.SetAttribute("DrawStyle", splineApp.DrawStyle.ToString());
			}
			else if (appearanceName.IndexOf("PieChartAppearance") > -1)
			{
				PieChartAppearance pieApp = (PieChartAppearance)appearance;
				appElement.SetAttribute("ColumnIndex", pieApp.ColumnIndex.ToString(provider));
				appElement.SetAttribute("StartAngle", pieApp.StartAngle.ToString(provider));
				appElement.SetAttribute("BreakAllSlices", pieApp.BreakAllSlices.ToString());
				appElement.SetAttribute("BreakAlternatingSlices", pieApp.BreakAlternatingSlices.ToString());
				appElement.SetAttribute("BreakOthersSlice", pieApp.BreakOthersSlice.ToString());
				appElement.SetAttribute("OthersCategoryPercent", pieApp.OthersCategoryPercent.ToString(provider));
				appElement.SetAttribute("PieThickness", pieApp.PieThickness.ToString(provider));
				appElement.SetAttribute("BreakDistancePercentage", pieApp.BreakDistancePercentage.ToString(provider));
				// Pie labels become a child element; the doughnut branch below writes no such
				// child.
				XmlElement labels = AppearanceToXmlElement(doc, "Labels", pieApp.Labels);
				appElement.AppendChild(labels);
			}
			else if (appearanceName.IndexOf("PieLabelAppearance") > -1)
			{
				PieLabelAppearance pieLabelsApp = (PieLabelAppearance)appearance;
				appElement.SetAttribute("LeaderLinesVisible", pieLabelsApp.LeaderLinesVisible.ToString());
				appElement.SetAttribute("Font", fc.ConvertToInvariantString(pieLabelsApp.Font));
				appElement.SetAttribute("FontColor", pieLabelsApp.FontColor.ToString());
				appElement.SetAttribute("FormatString", pieLabelsApp.FormatString.ToString());
				appElement.SetAttribute("LeaderLineThickness", pieLabelsApp.LeaderLineThickness.ToString(provider));
				appElement.SetAttribute("LeaderEndStyle", pieLabelsApp.LeaderEndStyle.ToString());
				appElement.SetAttribute("LeaderDrawStyle", pieLabelsApp.LeaderDrawStyle.ToString());
				appElement.SetAttribute("BorderColor", pieLabelsApp.BorderColor.ToString());
				appElement.SetAttribute("FillColor", pieLabelsApp.FillColor.ToString());
				appElement.SetAttribute("BorderThickness", pieLabelsApp.BorderThickness.ToString(provider));
				appElement.SetAttribute("BorderDrawStyle", pieLabelsApp.BorderDrawStyle.ToString());
			}
			else if (appearanceName.IndexOf("DoughnutChartAppearance") > -1)
			{
				DoughnutChartAppearance doughnutApp = (DoughnutChartAppearance)appearance;
				appElement.SetAttribute("ColumnIndex", doughnutApp.ColumnIndex.ToString(provider));
				appElement.SetAttribute("StartAngle", doughnutApp.StartAngle.ToString(provider));
				appElement.SetAttribute("BreakAllSlices", doughnutApp.BreakAllSlices.ToString());
				appElement.SetAttribute("BreakAlternatingSlices", doughnutApp.BreakAlternatingSlices.ToString());
				appElement.SetAttribute("BreakOthersSlice", doughnutApp.BreakOthersSlice.ToString());
				appElement.SetAttribute("OthersCategoryPercent", doughnutApp.OthersCategoryPercent.ToString(provider));
				appElement.SetAttribute("PieThickness", doughnutApp.PieThickness.ToString(provider));
				appElement.SetAttribute("BreakDistancePercentage", doughnutApp.BreakDistancePercentage.ToString(provider));
				appElement.SetAttribute("InnerRadius", doughnutApp.InnerRadius.ToString(provider));
			}
			else if (appearanceName.IndexOf("SplineChartAppearance") > -1)
			{
				SplineChartAppearance splineApp = (SplineChartAppearance)appearance;
				appElement.SetAttribute("Thickness", splineApp.Thickness.ToString(provider));
				appElement.SetAttribute("SplineTension", splineApp.SplineTension.ToString(provider));
				appElement.SetAttribute("StartStyle", splineApp.StartStyle.ToString());
				appElement.SetAttribute("EndStyle", splineApp.EndStyle.ToString());
				appElement.SetAttribute("DrawStyle", splineApp.DrawStyle.ToString());
				appElement.SetAttribute("MidPointAnchors", splineApp.MidPointAnchors.ToString());
				appElement.SetAttribute("NullHandling", splineApp.NullHandling.ToString());
			}
			else if (appearanceName.IndexOf(".AreaChartAppearance") > -1)
			{
				// The leading dot in the key keeps SplineAreaChartAppearance out of this branch,
				// matching the reader.
				AreaChartAppearance areaApp = (AreaChartAppearance)appearance;
				appElement.SetAttribute("LineEndCapStyle", areaApp.LineEndCapStyle.ToString());
				appElement.SetAttribute("LineDrawStyle", areaApp.LineDrawStyle.ToString());
				appElement.SetAttribute("LineStartCapStyle", areaApp.LineStartCapStyle.ToString());
				appElement.SetAttribute("LineThickness", areaApp.LineThickness.ToString(provider));
				appElement.SetAttribute("MidPointAnchors", areaApp.MidPointAnchors.ToString());
				appElement.SetAttribute("NullHandling", areaApp.NullHandling.ToString());
			}
			else if (appearanceName.IndexOf("SplineAreaChartAppearance") > -1)
			{
				SplineAreaChartAppearance areaApp = (SplineAreaChartAppearance)appearance;
				appElement.SetAttribute("SplineTension", areaApp.SplineTension.ToString(provider));
				appElement.SetAttribute("LineEndCapStyle", areaApp.LineEndCapStyle.ToString());
				appElement.SetAttribute("LineDrawStyle", areaApp.LineDrawStyle.ToString());
				appElement.SetAttribute("LineStartCapStyle", areaApp.LineStartCapStyle.ToString());
				appElement.SetAttribute("LineThickness", areaApp.LineThickness.ToString(provider));
				appElement.SetAttribute("MidPointAnchors", areaApp.MidPointAnchors.ToString());
				appElement.SetAttribute("NullHandling", areaApp.NullHandling.ToString());
			}
			else if (appearanceName.IndexOf("RadarChartAppearance") > -1)
			{
				RadarChartAppearance radarApp = (RadarChartAppearance)appearance;
				appElement.SetAttribute("LineThickness", radarApp.LineThickness.ToString(provider));
				appElement.SetAttribute("LineEndCapStyle", radarApp.LineEndCapStyle.ToString());
				appElement.SetAttribute("LineDrawStyle", radarApp.LineDrawStyle.ToString());
				appElement.SetAttribute("MidPointAnchors", radarApp.MidPointAnchors.ToString());
				appElement.SetAttribute("ColorFill", radarApp.ColorFill.ToString());
			}
			else if (appearanceName.IndexOf("BarChartAppearance") > -1)
			{
				BarChartAppearance barApp = (BarChartAppearance)appearance;
				appElement.SetAttribute("BarSpacing", barApp.BarSpacing.ToString(provider));
				appElement.SetAttribute("SeriesSpacing", barApp.SeriesSpacing.ToString(provider));
				appElement.SetAttribute("NullHandling", barApp.NullHandling.ToString());
			}
			else if (appearanceName.IndexOf("BarChart3DAppearance") > -1)
			{
				BarChart3DAppearance barApp = (BarChart3DAppearance)appearance;
				appElement.SetAttribute("BarSpacing", barApp.BarSpacing.ToString(provider));
				appElement.SetAttribute("NullHandling", barApp.NullHandling.ToString());
			}
			else if (appearanceName.IndexOf("ColumnChartAppearance") > -1)
			{
				ColumnChartAppearance columnApp = (ColumnChartAppearance)appearance;
				appElement.SetAttribute("ColumnSpacing", columnApp.ColumnSpacing.ToString(provider));
				appElement.SetAttribute("SeriesSpacing", columnApp.SeriesSpacing.ToString(provider));
				appElement.SetAttribute("NullHandling", columnApp.NullHandling.ToString());
			}
			else if (appearanceName.IndexOf("ColumnChart3DAppearance") > -1)
			{
				ColumnChart3DAppearance columnApp = (ColumnChart3DAppearance)appearance;
				appElement.SetAttribute("ColumnSpacing", columnApp.ColumnSpacing.ToString(provider));
				appElement.SetAttribute("NullHandling", columnApp.NullHandling.ToString());
			}
			else if (appearanceName.IndexOf("HeatMapChartAppearance") > -1)
			{
				HeatMapChartAppearance columnApp = (HeatMapChartAppearance)appearance;
				appElement.SetAttribute("RenderQuality", columnApp.RenderQuality.ToString());
			}
			else if (appearanceName.IndexOf("BubbleChartAppearance") > -1)
			{
				BubbleChartAppearance bubbleApp = (BubbleChartAppearance)appearance;
				appElement.SetAttribute("ColumnX", bubbleApp.ColumnX.ToString(provider));
				appElement.SetAttribute("ColumnY", bubbleApp.ColumnY.ToString(provider));
				appElement.SetAttribute("ColumnZ", bubbleApp.ColumnZ.ToString(provider));
				appElement.SetAttribute("ColorCueColumn", bubbleApp.ColorCueColumn.ToString(provider));
				appElement.SetAttribute("BubbleShape", bubbleApp.BubbleShape.ToString());
				appElement.SetAttribute("NullHandling", bubbleApp.NullHandling.ToString());
			}
			else if (appearanceName.IndexOf("CandleChartAppearance") > -1)
			{
				CandleChartAppearance candleApp = (CandleChartAppearance)appearance;
				appElement.SetAttribute("PositiveRangeColor", candleApp.PositiveRangeColor.ToString());
				appElement.SetAttribute("NegativeRangeColor", candleApp.NegativeRangeColor.ToString());
				appElement.SetAttribute("WickColor", candleApp.WickColor.ToString());
				appElement.SetAttribute("VolumeColor", candleApp.VolumeColor.ToString());
				// Written as text of an integer, which the reader parses with the invariant
				// provider.
				appElement.SetAttribute("WickThickness", candleApp.WickThickness.ToString());
				appElement.SetAttribute("SkipN", candleApp.SkipN.ToString(provider));
				appElement.SetAttribute("HighLowVisible", candleApp.HighLowVisible.ToString());
				appElement.SetAttribute("OpenCloseVisible", candleApp.OpenCloseVisible.ToString());
				appElement.SetAttribute("VolumeVisible", candleApp.VolumeVisible.ToString());
			}
			else if (appearanceName.IndexOf("WinTooltipAppearance") > -1)
			{
				WinTooltipAppearance winTooltipApp = (WinTooltipAppearance)appearance;
				appElement.SetAttribute("Display", winTooltipApp.Display.ToString());
				appElement.SetAttribute("HighlightDataPoint", winTooltipApp.HighlightDataPoint.ToString());
				appElement.SetAttribute("FormatString", winTooltipApp.FormatString.ToString());
				appElement.SetAttribute("Font", fc.ConvertToInvariantString(winTooltipApp.Font));
				appElement.SetAttribute("FontColor", winTooltipApp.FontColor.ToString());
				appElement.SetAttribute("AlphaLevel", winTooltipApp.AlphaLevel.ToString(provider));
				appElement.SetAttribute("BorderStyle", winTooltipApp.BorderStyle.ToString());
				appElement.SetAttribute("BorderColor", winTooltipApp.BorderColor.ToString());
				appElement.SetAttribute("BorderThickness", winTooltipApp.BorderThickness.ToString(provider));
				appElement.SetAttribute("BackColor", winTooltipApp.BackColor.ToString());
				appElement.SetAttribute("HighlightFillColor", winTooltipApp.HighlightFillColor.ToString());
				appElement.SetAttribute("HighlightOutlineColor", winTooltipApp.HighlightOutlineColor.ToString());
			}
			else if (appearanceName.IndexOf("ColorAppearance") > -1)
			{
				// ColorAppearance is tested here before ChartTextAppearance; the reader uses the
				// opposite order, which is harmless as neither key occurs in the other type's
				// name.
				ColorAppearance colorApp = (ColorAppearance)appearance;
				appElement.SetAttribute("AlphaLevel", colorApp.AlphaLevel.ToString(provider));
				appElement.SetAttribute("ColorBegin", colorApp.ColorBegin.ToString());
				appElement.SetAttribute("ColorEnd", colorApp.ColorEnd.ToString());
				appElement.SetAttribute("Grayscale", colorApp.Grayscale.ToString());
				appElement.SetAttribute("ModelStyle", colorApp.ModelStyle.ToString());
				appElement.SetAttribute("Scaling", colorApp.Scaling.ToString());
				appElement.SetAttribute("CustomPalette", colorApp.CustomPalette.ToString());
			}
			else if (appearanceName.IndexOf("ChartTextAppearance") > -1)
			{
				ChartTextAppearance chartTextApp = (ChartTextAppearance)appearance;
				appElement.SetAttribute("Column", chartTextApp.Column.ToString(provider));
				appElement.SetAttribute("Row", chartTextApp.Row.ToString(provider));
				appElement.SetAttribute("Visible", chartTextApp.Visible.ToString());

				appElement.SetAttribute("HorizontalAlign", chartTextApp.HorizontalAlign.ToString());
				appElement.SetAttribute("VerticalAlign", chartTextApp.VerticalAlign.ToString());
				appElement.SetAttribute("FontColor", chartTextApp.FontColor.ToString());
				appElement.SetAttribute("ChartTextFont", fc.ConvertToInvariantString(chartTextApp.ChartTextFont));
				// Written without ToString and read back without ltgtit, so this format string
				// round-trips exactly as stored.
				appElement.SetAttribute("ItemFormatString", chartTextApp.ItemFormatString);
				appElement.SetAttribute("PositionFromRadius", chartTextApp.PositionFromRadius.ToString(provider));
			}
			else
			{
				// Callers handle null: Persist logs the property name and moves on.
				return null;
			}

			// Any appearance type with a property named ChartText gets a ChartText child placed
			// after all its other children; the value is cast to ChartTextCollection, and
			// GetProperty returns null rather than throwing when the property is absent.
			try
			{
				Type apptype = appearance.GetType();
				PropertyInfo appear = apptype.GetProperty("ChartText");
				if (appear != null)
				{
					object appearval = appear.GetValue(appearance, null);
					if (appearval != null)
					{
						AddChartText(appElement, doc, (ChartTextCollection)appearval);
					}
				}
			}
			catch (MissingMethodException)
			{
			}

			return appElement;
		}

		/// <summary>
		/// Builds a ChartText element with one ChartTextAppearance child per item; an empty
		/// collection adds nothing, so the reader never sees an empty ChartText element from this
		/// writer.
		/// </summary>
		static void AddChartText(XmlElement root, XmlDocument doc, ChartTextCollection v)
		{
			XmlElement chartTextNode = doc.CreateElement("ChartText");
			// Each item is cast to ChartTextAppearance, so an item of another type throws an
			// InvalidCastException.
			foreach (ChartTextAppearance cta in v)
			{
				XmlElement chartTextAppNode = AppearanceToXmlElement(doc, "ChartTextAppearance", cta);
				chartTextNode.AppendChild(chartTextAppNode);
			}

			if (chartTextNode.HasChildNodes)
				root.AppendChild(chartTextNode);
		}

		/// <summary>
		/// Saves the specified component.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <param name="filePath">The file path.</param>
		public static void Persist(object component, String filePath)
		{
			// File.CreateText creates the file or overwrites an existing one; closing the
			// XmlTextWriter afterwards also closes the file.
			XmlTextWriter xmlW = new XmlTextWriter(File.CreateText(filePath));
			xmlW.Formatting = Formatting.Indented;
			Persist(component, xmlW);
			xmlW.Close();
		}

		/// <summary>
		/// Persists the specified component.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <param name="textWriter">The TextWriter instance.</param>
		public static void Persist(object component, TextWriter textWriter)
		{
			// This writer is not closed here, so the caller's TextWriter is left open and remains
			// the caller's to flush and close.
			XmlTextWriter xmlW = new XmlTextWriter(textWriter);
			xmlW.Formatting = Formatting.Indented;
			Persist(component, xmlW);
		}

		/// <summary>
		/// Persists all the chart appearance properties to an XmlTextWriter instance.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <param name="xmlW">The XmlTextWriter.</param>
		public static void Persist(object component, XmlTextWriter xmlW)
		{
			// Everything is built in memory first and written in one pass at the end, so nothing
			// reaches the writer if building fails partway.
			XmlDocument doc = new XmlDocument();
			Type ct = component.GetType();

			Assembly myAssembly = ct.Assembly;
			XmlElement rootEl = doc.CreateElement("UltraChartLayout");

			if (myAssembly != null)
			{
				// For a full name such as "Name, Version=V, Culture=C, PublicKeyToken=T",
				// splitting on commas gives "Name" as the first trimmed part.
				String fullName = myAssembly.FullName;
				var fullNameSplit = fullName.Split(',');
				fullName = fullNameSplit[0].Trim();
				rootEl.SetAttribute("Assembly", fullName);
				// The second part " Version=V" is trimmed and split on "=", so the attribute
				// receives V.
				rootEl.SetAttribute("AssemblyVersion", fullNameSplit[1].Trim().Split('=')[1]);
				rootEl.SetAttribute("ResourcesVersion", ct.Assembly.FullName.Split(',')[1].Split('=')[1]);
				rootEl.SetAttribute("Token", fullNameSplit[2].Trim().Split('=')[1]);
			}
			// The comment is added before the root, so WriteContentTo writes it first; no XML
			// declaration is written because the document has none.
			doc.AppendChild(doc.CreateComment("This is automatically generated file. Please do not modify."));
			doc.AppendChild(rootEl);

			// Create a node to hold the chart control
			XmlElement compElement = doc.CreateElement("UltraChart");
			rootEl.AppendChild(compElement);

			// Each listed property found on the component is written through ToString; colors,
			// booleans, enums, points and sizes produce the text UnPersist knows how to parse.
			foreach (var p in topLevelProperties)
			{
				PropertyInfo prop = ct.GetProperty(p);
				if (prop != null)
				{
					object appearval = prop.GetValue(component, null);
					if (appearval != null)
					{
						compElement.SetAttribute(p, appearval.ToString());
					}
				}
			}

			// From here on, appearance elements are added under UltraChart rather than under the
			// UltraChartLayout root.
			rootEl = compElement;

			foreach (var p in topLevelAppearance)
			{
				PropertyInfo prop = ct.GetProperty(p);
				if (prop != null)
				{
					object appearval = prop.GetValue(component, null);
					if (appearval != null)
					{
						// Each top-level appearance becomes an element named after the property,
						// which is the name UnPersist looks up in topLevelAppearance.
						XmlElement xmlE = AppearanceToXmlElement(doc, p, appearval);
						if (xmlE != null)
						{
							rootEl.AppendChild(xmlE);
						}
						else
						{
							// A property holding a type no branch recognises is only reported on
							// the console; the rest of the document is still written.
							Console.WriteLine("Element for: " + p + " not found!");
						}
					}
					else
					{
						Console.WriteLine("Appearance: " + p + " not found!");
					}
				}
			}
			// Writes the comment and the root element tree through the given writer.
			doc.WriteContentTo(xmlW);
		}

		/// <summary>
		/// Recreates the component from a given xml file. Component property values that are not present in the xml document are not modified.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <param name="filePath">The file path.</param>
		public static void UnPersist(object component, String filePath)
		{
			// The reader is closed again here after UnPersist has closed it; the second close has
			// no further effect on an XmlTextReader.
			XmlTextReader tr = new XmlTextReader(File.OpenText(filePath));
			UnPersist(component, tr);
			tr.Close();

		}

		/// <summary>
		/// Recreates the component from a given xml file. Component property values that are not present in the xml document are not modified.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <param name="reader">The TextReader instance.</param>
		public static void UnPersist(object component, TextReader reader)
		{
			// The XmlTextReader wrapping the caller's reader is closed at the end of the inner
			// UnPersist.
			XmlTextReader tr = new XmlTextReader(reader);
			UnPersist(component, tr);
		}

		/// <summary>
		/// Recreates the component from a given xml file. Component property values that are not present in the xml document are not modified.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <param name="tr">The XmlTextReader instance.</param>
		public static void UnPersist(object component, XmlTextReader tr)
		{
			Type ct = component.GetType();
			// Null when the component does not implement IChartComponent; it is passed along to
			// every appearance in either case.
			IChartComponent icomponent = component as IChartComponent;
			// With no resolver the reader does not fetch external DTDs or entities referenced by
			// the document.
			tr.XmlResolver = null;

			// Reads node by node; elements already consumed by XmlElementToAppearance's recursive
			// calls are not seen again here.
			while (tr.Read())
			{
				XmlNodeType nType = tr.NodeType;
				if (nType == XmlNodeType.Element)
				{
					// Exact, case-sensitive comparison against the list, so nested elements such
					// as Labels or Margins are never treated as top-level appearances.
					bool contains = false;
					foreach (var p in topLevelAppearance)
					{
						if (tr.Name == p)
						{
							contains = true;
							break;
						}
					}

					if (contains)
					{
						PropertyInfo prop = ct.GetProperty(tr.Name);
						if (prop != null)
						{
							// The component's existing appearance object is filled in place rather
							// than replaced; if the property returns null, the GetType call inside
							// XmlElementToAppearance throws a NullReferenceException.
							object appear = prop.GetValue(component, null);
							// Passing the element name is not what locates the data; the reader is
							// already on this element and its attributes are read from there.
							XmlElementToAppearance(icomponent, tr, tr.Name, appear);
							((ChartAppearance)appear).SetComponent(icomponent);
						}
					}

					if (tr.Name.Equals("ChartText"))
					{
						if (tr.IsStartElement())
						{
							// The writer puts ChartText after an appearance's other children, so
							// by now LastAppearance holds that owning appearance.
							ChartTextableAppearance = LastAppearance;
							Textcollection = null;
							try
							{
								// Reads the ChartText property by name through reflection; if the
								// lookup raises MissingMethodException it is swallowed and
								// Textcollection stays null.
								Textcollection = (ChartTextCollection)ChartTextableAppearance.GetType().InvokeMember("ChartText", BindingFlags.GetProperty, null, ChartTextableAppearance, null);
							}
							catch (MissingMethodException)
							{
							}
						}
					}

					if (tr.Name.Equals("ChartTextAppearance"))
					{
						// Each item is a new ChartTextAppearance given the component of the last
						// appearance; after the fill LastAppearance is this item, so its next
						// sibling takes the same component from it.
						ChartTextAppearance appear = new ChartTextAppearance();
						appear.SetComponent(((ChartAppearance)LastAppearance).component);
						XmlElementToAppearance(((ChartAppearance)LastAppearance).component, tr, "ChartTextAppearance", appear);
						// Requires a preceding ChartText element to have set Textcollection;
						// without one this call throws a NullReferenceException.
						Textcollection.Add(appear);
					}

					// Top-level properties are read from the UltraChart element's attributes while
					// the reader still sits on that element.
					if (tr.Name == "UltraChart")
					{
						foreach (var p in topLevelProperties)
						{
							PropertyInfo prop = ct.GetProperty(p);
							if (prop != null)
							{
								String propVal = tr.GetAttribute(p);
								// A read-only property or a missing attribute leaves the value
								// unchanged.
								if (prop.CanWrite && (propVal != null))
								{
									object SetVal = null;
									Type PropType = prop.PropertyType;
									if (PropType == typeof(String))
									{
										SetVal = propVal;
									}
									else if (PropType == typeof(ChartType))
									{
										// Enum values are parsed case-insensitively, matching the
										// enum ToString text the writer stores.
										SetVal = (ChartType)Enum.Parse(typeof(ChartType), propVal, true);
									}
									else if (PropType == typeof(Color))
									{
										Color colorOut = ConvertColor(propVal);
										// Only a recognised color is applied; unrecognised text
										// leaves SetVal null and the property unchanged.
										if (!colorOut.Equals(Color.Empty)) SetVal = colorOut;
									}
									else if (PropType == typeof(ImageFitStyle))
									{
										SetVal = (ImageFitStyle)Enum.Parse(typeof(ImageFitStyle), propVal, true);
									}
									else if (PropType == typeof(Boolean))
									{
										SetVal = Boolean.Parse(propVal);
									}
									else if (PropType == typeof(Point))
									{
										Point pointOut = ConvertPoint(propVal);
										// A saved "{X=0,Y=0}" equals Point.Empty and is therefore
										// not applied; the same holds for a zero Size below.
										if (pointOut != Point.Empty) SetVal = pointOut;
									}
									else if (PropType == typeof(Size))
									{
										Size pointOut = ConvertSize(propVal);
										if (pointOut != Size.Empty) SetVal = pointOut;
									}

									// Properties whose type matches none of the cases above are
									// written by Persist but keep their current value on load.
									if (SetVal != null)
									{
										prop.SetValue(component, SetVal, null);
									}

								}

							}
						}
					}
				}
			}
			// Closes the reader once every node has been read, including a reader the caller
			// supplied.
			tr.Close();
		}

		/// <summary>
		/// Use the XmlReader helper method to repeatedly call Read until an element has been found.
		/// </summary>
		/// <param name="tr">The XmlReader instance.</param>
		public static void GotoNextElement(XmlReader tr)
		{
			// Throws for a null reader before any read is attempted.
			if (tr == null)
				throw new ArgumentNullException("tr");
			// Always reads at least once, so a reader already on an element moves past it to the
			// next element, whether a child or a later sibling; end tags, text and comments are
			// skipped, and the loop stops at end of input.
			while ((tr.Read()) && (tr.NodeType != XmlNodeType.Element))
			{
			}

		}

		/// <summary>
		/// This helper method adds a node (possibly a path) to an XmlElement.
		/// </summary>
		/// <param name="doc">The source document.</param>
		/// <param name="root">The 'root' of the parent structure</param>
		/// <param name="path">The path for the desired child (using dot syntax; i.e. to select &lt;root&gt;&lt;addresses&gt;&lt;address&gt;,
		/// use "addresses.address"</param>
		/// <param name="child">The child to add.</param>
		public static void AddNode(XmlDocument doc, XmlElement root, string path, XmlElement child)
		{
			// A null root adds nothing and raises no error.
			if (root == null)
				return;

			// A null or empty path also adds nothing, so the child is dropped without being
			// appended.
			if ((path != null) && (path.Length > 0))
			{
				// "addresses.address" splits into two segments that are walked from the root
				// downward; an empty segment from ".." matches the first existing child, because
				// every name starts with the empty string.
				String[] nodes = path.Split('.');
				XmlElement currParent = root;

				if (nodes.Length > 0)
				{
					for (int i = 0; i < nodes.Length; i++)
					{
						bool addNode = false;
						// Each child node is cast to XmlElement, so a text or comment child under
						// the current parent throws an InvalidCastException.
						foreach (XmlElement node in currParent.ChildNodes)
						{
							// Matching is by prefix, so the segment "address" also selects an
							// existing child named "addresses"; the first matching child in
							// document order wins.
							if (node.Name.IndexOf(nodes[i]) == 0)
							{
								addNode = true;

								currParent = node;
								break;
							}
						}
						// When no child matches, a new element with the segment's name is created
						// and becomes the parent for the next segment.
						if (!addNode)
						{
							XmlElement newChild = doc.CreateElement(nodes[i]);
							currParent.AppendChild(newChild);
							currParent = newChild;
						}
					}
					// The child is appended under the deepest element reached, after any children
					// that element already has.
					currParent.AppendChild(child);
				}
			}
		}
	}
}
