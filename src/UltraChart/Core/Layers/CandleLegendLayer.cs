/*
 * Draws a fixed five-entry candle-chart legend inside the frame drawn by the base layer.
 * FillSceneGraph lays the entries out top to bottom inside a buffered rectangle and starts a new
 * column when a row would pass the bottom edge. When no further column fits, it places a single
 * "more" text in the bottom-right corner instead of the remaining entries. Each entry pairs an
 * icon from DrawLegendIcons with a caption from GetLabel. Icon fills come from the candle chart
 * appearance and outlines from the chart colour model, and every added primitive carries the
 * layer's Path.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Core.ColorModel;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
 

namespace Infragistics.UltraChart.Core.Layers
{
	[ComVisible(true)]
	public class CandleLegendLayer : LegendLayer
	{
		public CandleLegendLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}
		
		/// <summary>
		/// Calls base first so the frame box is added to the scene before, and therefore beneath,
		/// the entries.
		/// </summary>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);
			
			LegendAppearance lapp = (LegendAppearance)this.GetAppearance();
			
			Rectangle drawRect = this.GetOuterDrawRect();
			// Same inset as GetInnerDrawRect: boundsBuffer pixels on each side, so width and
			// height shrink by twice the buffer.
			Rectangle innerDrawRect = new Rectangle(drawRect.X + this.boundsBuffer,
				drawRect.Y + this.boundsBuffer,
				drawRect.Width - this.boundsBuffer * 2,
				drawRect.Height - this.boundsBuffer * 2);

			if (innerDrawRect.Width <= 0 || innerDrawRect.Height <= 0)
				return;
			const int legendBoxWidthPercent = 20;

			int rowCount = GetTotalLegendsCount();
			int legendBoxWidth = legendBoxWidthPercent * innerDrawRect.Width / 100;
			// Only the height of this sample is used, as the single-line text height that sizes
			// icons and rows.
			SizeF textSize = Platform.GetStringSizePixels("Test String", lapp.Font);
			// Its width narrows each caption rectangle below.
			SizeF lineSize = Platform.GetStringSizePixels("T", lapp.Font);
			int textHeight = (int)textSize.Height;

			//  Figure out the required width for the legend items.
			String[] labels = new String[rowCount];
			for(int i = 0; i < rowCount; i++) labels[i] = this.GetLabel(i);
			// The result is used both as the column advance and as the test for whether another
			// column still fits.
			int maxTextWidth = Platform.GetStringArrayAverageSizePixels(labels, lapp.Font, 80);

			// Icons are square and one text line high; this replaces the percentage-based width
			// computed above.
			int legendBoxHeight = legendBoxWidth = textHeight;
			
			int columnWidth = legendBoxWidth * 2;
			int rowOffsetX = 0;
			int rowOffsetY = 0;
			// Row pitch is 1.5 line heights; for example, a 12 px line gives 18 px rows.
			textHeight = textHeight + textHeight / 2;

			for (int i = 0; i < rowCount; i++)  
			{
				// With an 18 px pitch and a 60 px inner height, rows 0–2 end at 18, 36 and 54, and
				// row 3 would end at 72, so it starts a new column.
				if (textHeight * rowOffsetY + textHeight > innerDrawRect.Height)
				{
					// A column advances by the text width, the icon width and columnWidth; for a
					// 12 px icon that is maxTextWidth + 12 + 24.
					rowOffsetX += maxTextWidth + legendBoxWidth + columnWidth;
					if (rowOffsetX + maxTextWidth > innerDrawRect.Width)
					{
						//  Show the 'more' icon.
						Font tempFont = MORE_FONT_DEFAULT;

						String s;
						// A non-empty MoreIndicatorText overrides the resource text.
						if (lapp.MoreIndicatorText != null && lapp.MoreIndicatorText.Length > 0)
							s = lapp.MoreIndicatorText;
						else
							s = SR.GetString("SR_1027");

						SizeF fontSize = Platform.GetStringSizePixels(s, tempFont);

						// Right-aligned to the inner rectangle, with its bottom pushed 5 px lower
						// than a flush fit.
						Text tEmpty = new Text(new Point(innerDrawRect.Right - (int)fontSize.Width, innerDrawRect.Bottom - (int)fontSize.Height + 5), s);
						tEmpty.GetLabelStyle().Font = tempFont;
						tEmpty.Path = Path;
						scene.Add(tEmpty);
						// Returning here means no later entries are drawn.
						return;
					}
					// The next entry goes at the top row of the new column.
					rowOffsetY = 0;
				}

				PrimitiveShape icon = DrawLegendIcons(innerDrawRect.X, rowOffsetX, innerDrawRect.Y, textHeight, rowOffsetY, legendBoxWidth, legendBoxHeight, i);
				icon.Path = Path;
				scene.Add(icon);
				
				// The caption starts just right of the icon, at the same row top.
				Rectangle textRect = new Rectangle(innerDrawRect.X + rowOffsetX + legendBoxWidth,
					innerDrawRect.Y + textHeight * rowOffsetY,
					innerDrawRect.Width - (int)lineSize.Width, innerDrawRect.Height);
				string caption = this.GetLabel(i);
				Text t = new Text(textRect, caption, new LabelStyle());
				t.labelStyle = new LabelStyle();
				t.labelStyle.Font = lapp.Font;
				t.labelStyle.FontColor = lapp.FontColor;
				t.labelStyle.HorizontalAlign = StringAlignment.Near;
				t.labelStyle.VerticalAlign = StringAlignment.Near;
				t.Path = Path;

				scene.Add(t);
				// Counts rows within the current column only; it resets on each column change.
				rowOffsetY++;
			}
		}

		/// <summary>
		/// Indices 0–3 map to resource strings; any other index gives an empty string.
		/// </summary>
		private string GetLabel(int i)
		{
			string returnString = "";
			switch (i)
			{
				case 0:
					returnString = SR.GetString("SR_1021");
					break;
				case 1:
					returnString = SR.GetString("SR_1022");
					break;
				case 2:
					returnString = SR.GetString("SR_1023");
					break;
				case 3:
					returnString = SR.GetString("SR_1020");
					break;
			}
			return returnString;
		}

		/// <summary>
		/// Indices 3 and 4 both use VolumeColor; any index outside 0–4 returns the default Color
		/// value.
		/// </summary>
		private Color GetFillColor(int i)
		{
			CandleChartAppearance cApp = (CandleChartAppearance)component.GetChartAppearance(Infragistics.UltraChart.Resources.Appearance.ChartAppearanceTypes.Candle);
			Color color = new Color();
			switch (i)
			{
				case 0:
					color = cApp.NegativeRangeColor;
					break;
				case 1:
					color = cApp.PositiveRangeColor;
					break;
				case 2:
					color = cApp.WickColor;
					break;
				case 3:
					color = cApp.VolumeColor;
					break;
				case 4:
					color = cApp.VolumeColor;
					break;
			}
			return color;
		}

		/// <summary>
		/// Reads the colour model at row 0, with the legend index as the column.
		/// </summary>
		private Color GetOutlineColor(int i)
		{
			return ChartColorModel.getOutlineColor(0, i, 0);
		}

		private bool GetColorByRow()
		{
			return ((SimpleColorModel)ChartColorModel).GetColorByRow();
		}

		private int GetTotalLegendsCount()
		{
			return 5;
		}

		/// <summary>
		/// Returns a box half the icon width for entries 0 and 1, and a horizontal line through the
		/// middle of the row, in wick colour and thickness, for entry 2. Entry 3 gets a full icon
		/// box, and entry 4 a zero-width box at drawRectX. Any other index returns null;
		/// FillSceneGraph only passes 0–4.
		/// </summary>
		private PrimitiveShape DrawLegendIcons(int drawRectX, int rowOffsetX, int drawRectY, int textHeight, int rowNumber,
			int innerWidth, int innerHeight, int legendNo)
		{ 
			Box rBox;
			Color color;

			if (legendNo == 0 || legendNo == 1)
			{ 
				// For example, a 12 px icon gives a 6 px wide box.
				int boxWidth = innerWidth / 2; 

				rBox = new Box(new Point(drawRectX + rowOffsetX, drawRectY + textHeight * rowNumber), boxWidth, innerHeight);
				color = this.GetOutlineColor(legendNo);
				rBox.PE.Stroke = color;
				rBox.PE.StrokeOpacity = color.A;

				color = this.GetFillColor(legendNo);
				rBox.PE.Fill = color;
				rBox.PE.FillOpacity = color.A;

				return rBox;
			}
			else if (legendNo == 2)
			{ 
				// The y coordinate is the middle of the row pitch; with an 18 px pitch, row 2 sits
				// at top + 36 + 9.
				Line rLine = new Line(new Point(drawRectX + rowOffsetX, drawRectY + textHeight * rowNumber + textHeight / 2),
					new Point(drawRectX + rowOffsetX + innerWidth, drawRectY + textHeight * rowNumber + textHeight / 2));

				color =  ((CandleChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Candle)).WickColor;
				rLine.PE.StrokeOpacity = color.A;
				rLine.PE.Stroke = color;
				rLine.PE.StrokeWidth = ((CandleChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Candle)).WickThickness;
 
				return rLine;
			}
			else if (legendNo == 3)
			{
				rBox = new Box(new Point(drawRectX + rowOffsetX, drawRectY + textHeight * rowNumber), innerWidth, innerHeight);
				color =  this.GetOutlineColor(legendNo);
				rBox.PE.Stroke = color;
				rBox.PE.StrokeOpacity = color.A;

				color = this.GetFillColor(legendNo);
				rBox.PE.Fill = color;
				rBox.PE.FillOpacity = color.A;
				
				return rBox;
			}
			else if (legendNo == 4)
			{
				rBox = new Box(new Point(drawRectX, drawRectY +
					textHeight * rowNumber), 0, innerHeight);

				color = this.GetOutlineColor(legendNo);
				rBox.PE.Stroke = color;
				rBox.PE.StrokeOpacity = color.A;

				color = this.GetFillColor(legendNo);
				rBox.PE.Fill = color;
				rBox.PE.FillOpacity = color.A;

				return rBox;
			}
			return null;
		}
	}
}
