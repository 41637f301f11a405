using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core.ColorModel;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Legend layer implementation for discrete color models. Includes functionality specific to pie charts.
	/// </summary>
	[ComVisible(true)]
	public class DiscreteColorLegendLayer : LegendLayer
	{
		ArrayList rowsToShow;
		Hashtable rowsToShowPercentValue;
		Hashtable rowsToShowDataValues;
		int othersRow = -1;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="component">The IChartComponent</param>
		/// <param name="core">The ChartCore</param>
		public DiscreteColorLegendLayer( IChartComponent component, ChartCore core )
			: base( component, core )
		{
		}
		/// <summary>
		/// Population a scene graph specific to pie charts.
		/// </summary>
		/// <param name="scene">SceneGraph to populate.</param>
		private void FillSceneGraphPie( SceneGraph scene )
		{
			// Pie helper determines whether or not we are going to need blocks for 'others'
			bool usingOthersBlocks = this.PieHelper();

			// Create an array from the rowstoShow array.
			int[] rows = new int[ this.rowsToShow.Count ];

			// Sorting keeps the legend in row order, whatever order PieHelper found the rows in
			// while scanning several columns.
			this.rowsToShow.Sort();
			this.rowsToShow.CopyTo( rows );

			// Every label, swatch and text measurement below uses this legend appearance.
			LegendAppearance appearance = (LegendAppearance)this.GetAppearance();
			Rectangle rcBounds = GetOuterDrawRect( );
			Rectangle rcDraw = new Rectangle(
				rcBounds.X + this.boundsBuffer, rcBounds.Y + this.boundsBuffer, 
				rcBounds.Width - this.boundsBuffer * 2, rcBounds.Height - this.boundsBuffer * 2 );

			// A legend too small to hold anything after the border is taken off draws nothing, not
			// even the concentric guide.
			if ( rcDraw.Width <= 0 || rcDraw.Height <= 0 )
				return;

			int sizePercent	= 10;
				
			bool byRow;

			Infragistics.UltraChart.Shared.Styles.ChartType chartType;

			// A custom skin decides row or column colouring through ApplyRowWise. Otherwise bar
			// and step charts always colour by column and the rest ask the colour model.
			if ( ( (ColorAppearance)this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Color ) ).ModelStyle == ColorModels.CustomSkin )
			{
				SkinAppearance skinAppearance = (SkinAppearance)this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Skin );
				byRow = skinAppearance.ApplyRowWise;
			}
			else
			{
				chartType = this.ChartCore.ChartType;
				switch( chartType ) 
				{
					case ChartType.BarChart:
					case ChartType.Bar3DChart:
					case ChartType.StepLineChart:
					case ChartType.StepAreaChart:
						byRow = false;
						break;
					default:
						byRow = this.GetColorByRow();
						break;
				}
			}
			

			if ( byRow )
			{
				// The others entry takes the index just past the last real row or column, so its
				// colour comes after every real item. This replaces the othersRow value that
				// PieHelper set.
				this.othersRow = this.data.GetRowCount();
			}//end if( byRow )
			else
			{
				this.othersRow = this.data.GetColumnCount();
			}//end if..else

			// Keep track of how many items are going to be in this legend.
			int itemCount;

			// With an others block, only the rows above the threshold are listed, plus one others
			// entry at the end.
			if ( usingOthersBlocks ) 
			{
				// Extra item if we are using the 'others' blocks
				itemCount = rows.Length + 1;
			}//end if( usingOthersBlocks )
			else if(byRow)
			{
				itemCount = data.GetRowCount();
			}
			else 
			{
				itemCount = data.GetColumnCount();
			}//end if..else

			// Size of the color swatch in the legend entry
			int boxSize = (sizePercent) * rcDraw.Width / 100;

			// Find out how big we need this legend entry to be
			// Use this size to determine how many entries can fit in a row. 
			
			SizeF testStrSize = Platform.GetStringSizePixels("Test String", appearance.Font);

			// The width of one "T" is the right margin for text in side legends.
			SizeF sizeF = Platform.GetStringSizePixels("T", appearance.Font);
			int tHeight = (int) testStrSize.Height;

			// Calculate all the label sizes once. Add calculate each label size while calculating the max label height
			string[] labels = new string[ itemCount ];

			// Labels are built once here to measure them. The drawing loop rebuilds them because
			// the others entry needs a different index.
			for ( int i = 0; i < itemCount; i++ )
			{
				labels[i] = this.GetLabel( i , appearance.FormatString);
				tHeight = (int)Math.Max(tHeight, Platform.GetStringSizePixels(labels[i], appearance.Font).Height);
			}//end for ( int i = 0; i < itemCount; i++ )

			// Find average
			int averageStringSize = Platform.GetStringArrayAverageSizePixels( labels, appearance.Font, 80 );

			// The swatch becomes as tall as a line of text, replacing the ten-percent-of-width
			// size worked out above.
			boxSize = (int)testStrSize.Height;
            int maxTextHeight = tHeight;

			// Columns are separated by twice the swatch size.
			int xOffset = boxSize * 2;

			int xLoc = 0;
			int yLoc = 0;

			// Entry pitch is 1.5 times the tallest label, so 14 px text gives 21 px per entry.
			int entryHeight = maxTextHeight;

			// We have to add a percentage of our string size as a buffer because ther is no good way
			// of measuring the width other than by word size.  This will at least ensure that the
			// string can at least display part of itself, with ellipsis.
			entryHeight += entryHeight / 2;

			// Create and add the 'more...' text item that we might want to use later
			string moreString;
			// An empty MoreIndicatorText falls back to the localised resource string.
			if ( appearance.MoreIndicatorText != null && appearance.MoreIndicatorText.Length > 0 )
			{
				moreString = appearance.MoreIndicatorText;
			}
			else
			{
				moreString = SR.GetString("SR_1027");
			}//end if...else

			// Create a label style so we can determine how much room we have to draw text
			LabelStyle labelStyle = new LabelStyle();

			// Set the values that we are going to use
			labelStyle.Font = appearance.Font;
			labelStyle.FontColor = appearance.FontColor;
			labelStyle.HorizontalAlign = StringAlignment.Near;
			labelStyle.VerticalAlign = StringAlignment.Near;

			// Set the ellipsis character
			labelStyle.Trimming = StringTrimming.EllipsisCharacter;

			for (int i = 0; i < itemCount; i ++)
			{
				// We have to determine if we have a drawing problem before we draw, because we need to know
				// if we need to use the more indicator
				if ((entryHeight * yLoc) + entryHeight > rcDraw.Height)
				{
					// More than one column?
					if (i != 0)
					{
						// The first entry never moves right, even if it alone does not fit the
						// height.
						xLoc = xLoc + (averageStringSize + boxSize + xOffset);
					}//end if (i != 0)

					// Once the next column would pass the right edge, the remaining entries are
					// dropped and the more text is shown instead.
					if (xLoc + averageStringSize > rcDraw.Width)
					{
						// If we can't fit, then stop drawing text, and add the 'more' text...

						// First calculate the more font, and then use it to calculate the size of the string, and determine where to start placing the text.

						System.Drawing.Font font = MORE_FONT_DEFAULT;
						SizeF stringSize = Platform.GetStringSizePixels( moreString, font );

						// The more text sits in the bottom-right corner, 5 px lower than its
						// measured height would place it.
						Text txtMore = new Text( new Point( rcDraw.Right - (int)stringSize.Width, rcDraw.Bottom - (int)stringSize.Height + 5 ),
							moreString );

						txtMore.GetLabelStyle().Font = font;
						txtMore.Path = this.Path;

						scene.Add( txtMore );

						break;
					}//end if (xLoc + averageStringSize > rcDraw.Width)

					yLoc = 0;
				}//end if ((entryHeight * yLoc) + entryHeight > rcDraw.Height)

				// Create the box that represents this legend entry
				Box box = new Box( new Point( rcDraw.X + xLoc, rcDraw.Y + (entryHeight) * yLoc ), boxSize, maxTextHeight );

				// Without others blocks the item index is also the data index. With them, rows[i]
				// maps the entry to its row and the last entry is the others block.
				if ( !usingOthersBlocks )
				{
                    Color outlineColor = GetOutlineColor(i);
                    Color fillColor = GetFillColor(i);

					box.PE.Stroke = outlineColor;
					box.PE.StrokeOpacity = outlineColor.A;
					box.PE.Fill = fillColor;
					box.PE.FillOpacity = fillColor.A;

					box.Column = box.Row = i;
				}//end if( !usingOthersBlocks )
				else if ( usingOthersBlocks && i == itemCount - 1 )
				{
					// If this is the case we are using the 'others' block and are drawing the last block,
					// which is the 'others' block
					Color outlineColor = this.GetOutlineColor( othersRow );
					Color fillColor = this.GetFillColor(  othersRow );

					box.PE.Stroke = outlineColor;
					box.PE.StrokeOpacity = outlineColor.A;
					box.PE.Fill = fillColor;
					box.PE.FillOpacity = fillColor.A;

					box.Column = box.Row = othersRow;
				}//end else
				else
				{
					Color outlineColor = this.GetOutlineColor( rows[i] );
					Color fillColor = this.GetFillColor( rows[i] );

					box.PE.Stroke = outlineColor;
					box.PE.StrokeOpacity = outlineColor.A;
					box.PE.Fill = fillColor;
					box.PE.FillOpacity = fillColor.A;

					box.Column = box.Row = rows[i];
				}//end else

				box.Path = this.Path;
				box.Caps = PCaps.Skin;

				scene.Add( box );
				

				// Add the next legend label based on the location
				int yOffset;

				// Top and bottom legends give each text one column's width. Side legends let the
				// text run to the right edge minus one character.
				if ( appearance.Location == LegendLocation.Top ||
					appearance.Location == LegendLocation.Bottom)
				{
					yOffset = averageStringSize + xOffset;
				}
				else
				{
					yOffset = rcDraw.Width - (int) sizeF.Width;
				}

				// Create the text that metches the legend entry
				Rectangle textRect = new Rectangle( rcDraw.X + xLoc + boxSize, rcDraw.Y + ( entryHeight * yLoc ),
					yOffset, rcDraw.Height );

				Text txt;

				// If we are not using the 'others' block then we just display the normal labelr, otherwise we have to check to see
				// which item we are drawing
				if ( !usingOthersBlocks )
				{
					txt = new Text( textRect, this.GetLabel(i,appearance.FormatString), labelStyle );
				}
				else if ( i == itemCount - 1 )
				{
					//Display the label for 'other' items.
					txt = new Text( textRect, this.GetLabel( -1,appearance.FormatString ), labelStyle );

				}//end if
				else
				{
					// Show label for matching item.
					txt = new Text( textRect, this.GetLabel( rows[ i ],appearance.FormatString ), labelStyle );

				}//end else

				txt.Path = this.Path;

				scene.Add( txt );

				// Increment yLoc
				yLoc++;
			}//end for ( int i = 0; i < itemCount; i++ )

			// The concentric guide appears only for concentric pies with ShowConcentricLegend,
			// under the entries already drawn.
			if ( this.chart != null && this.data != null && appearance != null )
			{
					PieChartAppearance pieAppearance = this.chart.GetAppearance( ) as PieChartAppearance;
					if ( pieAppearance != null && pieAppearance.Concentric && pieAppearance.ShowConcentricLegend )
					{
						int idx = pieAppearance.ColumnIndex;
						// In all-rings mode the guide starts at the first column.
						if ( idx == -1 ) // all rings mode?
							idx = 0;

						int nColName = idx, nColMax = data.GetColumnCount();

						IChartDataFilter filtered = this.data as IChartDataFilter;
						string colLabel;
						// The chosen column is mapped once to its filtered position, which the
						// caption and the later comparisons and loops use. A result below zero is
						// then clamped to 0.
						if ( filtered != null )
						{
							// Convert to filtered column index if applicable (e.g. scrollable or paginated).
							if ( idx != 0 )
								nColName = filtered.GetFilteredColumnNumber( nColName );
							colLabel = (string)this.data.GetColumnLabel( nColName );
							nColName = Math.Max( 0, nColName );
						}
						else
							colLabel = (string)this.data.GetColumnLabel( idx );

						// The embedded caption should be the last column title.
						if ( nColName >= nColMax - 1 ) // e.g. scrollable last visible column the already top column
							return;
						
						// The outer ring caption is always the last column's label.
						string colLastLabel = (string)this.data.GetColumnLabel( this.data.GetColumnCount( ) - 1 );

						LineStyle lstyle = new LineStyle( LineCapStyle.NoAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid );

						if ( appearance.Location == LegendLocation.Left ||
							appearance.Location == LegendLocation.Right )
						{
							LabelStyle ls = new LabelStyle( appearance.Font, appearance.FontColor, false, false, false,
								StringAlignment.Center, // horiz
								StringAlignment.Center, // vert
								TextOrientation.Horizontal ); // texts horizontal in legends arranged left/right
							SizeF leftSize = Platform.GetLabelSizePixels( colLabel, ls );
							SizeF rightSize = Platform.GetLabelSizePixels( colLastLabel, ls );

							// y offset and height of pie area of legend.
							int yPie = rcDraw.Y + yLoc * entryHeight;
							int hPie = rcDraw.Bottom - yPie;

							int xPie = rcDraw.X + rcDraw.Width / 2;
							// The ring radius is a third of the smaller of the free height and the
							// width. For example, 90 px high and 120 px wide gives d = 30.
							int d = Math.Min( hPie / 3, rcDraw.Width / 3 );

							// The inner circle sits d below the free area's top, so its bottom
							// edge is at yPie + 2d, where its caption starts.
							Point pieCenter = new Point( xPie, yPie + d );
							int yInnerTextStart = pieCenter.Y + d;

							Rectangle pieTextRect = new Rectangle( rcDraw.X, yInnerTextStart, rcDraw.Width,
								(int)Math.Ceiling( leftSize.Height ) );

							// The outer circle is drawn at half the radius and touches the bottom
							// of the legend. Its caption sits just above it.
							int d2 = d / 2;
							Point outerCenter = new Point( xPie, rcDraw.Bottom - d2 );
							
							// y of text
							int yOuterText = outerCenter.Y - d2 - (int)Math.Ceiling( rightSize.Height );

							// rect of text
							Rectangle outerTextRect = new Rectangle( rcDraw.X, yOuterText, rcDraw.Width,
								(int)Math.Ceiling( rightSize.Height ) );

							Point textStart = new Point( xPie, pieTextRect.Bottom );
							Point textEnd = new Point( xPie, outerTextRect.Top );





							Ellipse ellipseFront = new Ellipse( 	pieCenter, d);

							scene.Add(ellipseFront);
							// NestEllipse adds the inner hole, scaled by 1 - ConcentricSpacing.
							scene.Add( LegendLayer.NestEllipse( ellipseFront, ( 1 - pieAppearance.ConcentricSpacing ) ) );
							
							
							Point innerTextPoint = new Point( pieTextRect.X + pieTextRect.Width / 2, pieTextRect.Y + pieTextRect.Height / 2 );
							Text innerText = new Text( innerTextPoint, colLabel, ls);
							
							scene.Add(innerText);





							Point outerTextPoint = new Point( outerTextRect.X + outerTextRect.Width / 2, outerTextRect.Y + outerTextRect.Height / 2 );
							Text outerText = new Text( outerTextPoint, colLastLabel, ls);
							scene.Add(outerText);
							
							
							
							
							Ellipse ellipseBack = new Ellipse( outerCenter, d2);

							scene.Add(ellipseBack);
							scene.Add( LegendLayer.NestEllipse( ellipseBack, ( 1 - pieAppearance.ConcentricSpacing ) ) );
							



							Point lineStart = textStart;

							// draw the expanding line on the columns, to connect the captions.
							int innerColsCount = nColMax - nColName - 1;
							int nCol = 1;

							bool useHorizontalLine;
							// Intermediate column labels are drawn only when the gap between the
							// two captions is more than one entry height. Otherwise a single arrow
							// joins them.
							if ( 
								(appearance.Location == LegendLocation.Right || appearance.Location == LegendLocation.Left) && 
								textEnd.Y - entryHeight > textStart.Y
								||
								( appearance.Location == LegendLocation.Top || appearance.Location == LegendLocation.Bottom ) && 
								textEnd.X - entryHeight > textStart.X )
							{
								useHorizontalLine = true;
							}
							else
							{
								useHorizontalLine = false;
							}

							if ( useHorizontalLine )
							{
								// Only columns strictly between the chosen and last column get a
								// label. The line breaks around each label and resumes after it.
								for ( int n = nColName + 1; n < nColMax - 1 ; n++ )
								{
									Text txt;

									// calculate position for this column.
									if ( appearance.Location == LegendLocation.Left ||
										appearance.Location == LegendLocation.Right ) // legends running vertically
									{
										int xCent = innerTextPoint.X;
										int y = (int)( innerTextPoint.Y + ( outerTextPoint.Y - innerTextPoint.Y ) * ( (double)nCol / (double)innerColsCount ) );
										// Each label leaves a gap of one entry height in a
										// vertical line. A horizontal line leaves two entry
										// heights, since it uses the full entryHeight each side.
										int yMin = y - entryHeight / 2;
										int yMax = y + entryHeight / 2;

										Line line = new Line( lineStart, new Point( xCent, yMin ) );
										scene.Add( line );
										lineStart = new Point( xCent, yMax );
										Point textLoc = new Point( xCent, y );
										txt = new Text( textLoc, (string)this.data.GetColumnLabel(n), ls );
									}
									else // legends running horzontally
									{
										int y = innerTextPoint.Y;
										int xCent = (int)( innerTextPoint.X + ( outerTextPoint.X - innerTextPoint.X ) * ( (double)nCol / (double)innerColsCount ) );
										int xMin = xCent - entryHeight;
										int xMax = xCent + entryHeight;

										Line line = new Line( lineStart, new Point( xMin, y ) );
										scene.Add( line );
										lineStart = new Point( xMax, y );
										Point textLoc = new Point( xCent, y );
										txt = new Text( textLoc, (string)this.data.GetColumnLabel(n), ls );
									}

									scene.Add(txt);
									nCol++;
								}
							}
							
							// create line back to circle.
							Line l = new Line( lineStart, textEnd, lstyle );
							scene.Add( l );
						}
						else // LegendLocation.Top and LegendLocation.Bottom:
						{
							// In top and bottom legends the captions are turned vertical, and the
							// guide sits to the right of the last entry column.
							LabelStyle ls = new LabelStyle( appearance.Font, appearance.FontColor, false, false, false,
								StringAlignment.Center, // horiz
								StringAlignment.Center, // vert
								TextOrientation.VerticalLeftFacing ); // texts vertical in legends arranged top/bottom
							SizeF leftSize = Platform.GetLabelSizePixels( colLabel, ls );
							SizeF rightSize = Platform.GetLabelSizePixels( colLastLabel, ls );

							int textWidth;

							// The guide starts just past the last column of entries. When an
							// others block is shown, the width of the others text is used instead
							// of the average label width.
							if ( usingOthersBlocks )
							{
								string others = pieAppearance.OthersCategoryText;
                                SizeF tSize = Platform.GetStringSizePixels(others, appearance.Font);
								textWidth = xLoc + boxSize + xOffset + (int)System.Math.Ceiling(tSize.Width);
							}
							else
							{
								textWidth = xLoc + averageStringSize + boxSize + xOffset;
							}

							// x offset and width of pie area of legend.
							int xPie = textWidth;
							int wPie = rcDraw.Right - xPie;

							int yPie = rcDraw.Y + rcDraw.Height / 2;
							// The radius is a third of the smaller of the free width and the
							// height, as in the side layout but along x.
							int d = Math.Min( wPie / 3, rcDraw.Height / 3 );
							
							Point pieCenter = new Point( xPie + d, yPie );
							int xInnerTextStart = pieCenter.X + d;

							Rectangle pieTextRect = new Rectangle( xInnerTextStart, rcDraw.Y, (int)Math.Ceiling( leftSize.Width ),
								rcDraw.Height );

							int d2 = d / 2;
							// The outer ring touches the right edge, with its caption just to its
							// left.
							Point outerCenter = new Point( rcDraw.Right - d2, yPie );

							int xOuterText = outerCenter.X - d2 - (int)Math.Ceiling( rightSize.Width );

							Rectangle outerTextRect = new Rectangle( xOuterText, rcDraw.Y, (int)Math.Ceiling( rightSize.Width ),
								rcDraw.Height );

							
							Point textStart = new Point( pieTextRect.Right, yPie );
							Point textEnd = new Point( outerTextRect.Left, yPie );





							Ellipse ellipseFront = new Ellipse( pieCenter, d);

							scene.Add(ellipseFront);
							scene.Add( LegendLayer.NestEllipse( ellipseFront, ( 1 - pieAppearance.ConcentricSpacing ) ) );
							
							
							Point innerTextPoint = new Point( pieTextRect.X + pieTextRect.Width / 2, pieTextRect.Y + pieTextRect.Height / 2 );
							Text innerText = new Text( innerTextPoint, colLabel, ls);
							
							scene.Add(innerText);





							Point outerTextPoint = new Point( outerTextRect.X + outerTextRect.Width / 2, outerTextRect.Y + outerTextRect.Height / 2 );
							Text outerText = new Text( outerTextPoint, colLastLabel, ls);
							scene.Add(outerText);
							
							
							
							
							Ellipse ellipseBack = new Ellipse( outerCenter, d2);

							scene.Add(ellipseBack);
							scene.Add( LegendLayer.NestEllipse( ellipseBack, ( 1 - pieAppearance.ConcentricSpacing ) ) );
							



							Point lineStart = textStart;

							// draw the expanding line on the columns, to connect the captions.
							int innerColsCount = nColMax - nColName - 1;
							int nCol = 1;

							bool useHorizontalLine;
							if ( 
								(appearance.Location == LegendLocation.Right || appearance.Location == LegendLocation.Left) && 
								textEnd.Y - entryHeight > textStart.Y
								||
								( appearance.Location == LegendLocation.Top || appearance.Location == LegendLocation.Bottom ) && 
								textEnd.X - entryHeight > textStart.X )
							{
								useHorizontalLine = true;
							}
							else
							{
								useHorizontalLine = false;
							}

							if ( useHorizontalLine )
							{
								for ( int n = nColName + 1; n < nColMax - 1 ; n++ )
								{
									Text txt;

									// calculate position for this column.
									if ( appearance.Location == LegendLocation.Left ||
										appearance.Location == LegendLocation.Right ) // legends running vertically
									{
										int xCent = innerTextPoint.X;
										int y = (int)( innerTextPoint.Y + ( outerTextPoint.Y - innerTextPoint.Y ) * ( (double)nCol / (double)innerColsCount ) );
										int yMin = y - entryHeight / 2;
										int yMax = y + entryHeight / 2;

										Line line = new Line( lineStart, new Point( xCent, yMin ) );
										scene.Add( line );
										lineStart = new Point( xCent, yMax );
										Point textLoc = new Point( xCent, y );
										txt = new Text( textLoc, (string)this.data.GetColumnLabel(n), ls );
									}
									else // legends running horzontally
									{
										int y = innerTextPoint.Y;
										int xCent = (int)( innerTextPoint.X + ( outerTextPoint.X - innerTextPoint.X ) * ( (double)nCol / (double)innerColsCount ) );
										int xMin = xCent - entryHeight;
										int xMax = xCent + entryHeight;

										Line line = new Line( lineStart, new Point( xMin, y ) );
										scene.Add( line );
										lineStart = new Point( xMax, y );
										Point textLoc = new Point( xCent, y );
										txt = new Text( textLoc, (string)this.data.GetColumnLabel(n), ls );
									}

									scene.Add(txt);
									nCol++;
								}
							}

							// create line back to circle.
							Line l = new Line( lineStart, textEnd, lstyle );
							scene.Add( l );
						}
					}
			}
		}
		
		/// <summary>
		/// Checks to see if we are rendering a pie chart and populated data structures for rendering which are specific
		/// to pies.
		/// </summary>
		private bool PieHelper( )
		{
			
			bool usingOthersBlocks = false;

			rowsToShow = new ArrayList();
			rowsToShowPercentValue = new Hashtable();
			rowsToShowDataValues = new Hashtable();

			// Create a pie chart appearance to work from. The actual type depends on what type of chart is being drawn.
			Infragistics.UltraChart.Resources.Appearance.PieChartAppearance pieAppearance = null;

			// The others settings come from the chart's own appearance. Hierarchical charts get a
			// temporary PieChartAppearance that copies only the others text and percent, with
			// ColumnIndex -1.
			if ( this.chart is PieLayer ) 
			{
				PieLayer pieLayer = (PieLayer)this.chart;
				pieAppearance = (PieChartAppearance)pieLayer.GetAppearance();
			}
			else if ( this.chart is Doughnut3DLayer )
			{
				Doughnut3DLayer doughnutLayer = (Doughnut3DLayer)this.chart;
				pieAppearance = (PieChartAppearance)doughnutLayer.GetAppearance();
			}
			else if (chart is HierarchicalLayer)
			{
				HierarchicalChartAppearance doughnutAppearance = chart.GetAppearance() as HierarchicalChartAppearance;

				pieAppearance = new PieChartAppearance();	
				pieAppearance.OthersCategoryText = doughnutAppearance.OthersCategoryText;
				pieAppearance.OthersCategoryPercent = doughnutAppearance.OthersCategoryPercent;
				pieAppearance.ColumnIndex = -1;
			}
			else if (chart is Hierarchical3DLayer)
			{
				Hierarchical3DAppearance doughnutAppearance = chart.GetAppearance() as Hierarchical3DAppearance;

				pieAppearance = new PieChartAppearance();	
				pieAppearance.OthersCategoryText = doughnutAppearance.OthersCategoryText;
				pieAppearance.OthersCategoryPercent = doughnutAppearance.OthersCategoryPercent;
				pieAppearance.ColumnIndex = -1;
			}
			else 
			{
				// Any other chart is cast to Pie3DLayer. FillSceneGraph only calls this for the
				// pie, doughnut and hierarchical layer types.
				Pie3DLayer pieLayer = (Pie3DLayer)this.chart;
				pieAppearance = (PieChartAppearance)pieLayer.GetAppearance();
			}
			
			// Local variables
			double otherTotal = 0;
			int authIndex = pieAppearance.ColumnIndex;
			int totalColumns = data.GetColumnCount();
			
			if (data is IChartDataFilter)
			{
				IChartDataFilter filteredData = (IChartDataFilter)data;
				// Filtered data maps the column to its visible position. A column that is not
				// visible (-1) falls back to the first visible one.
				authIndex = filteredData.GetFilteredColumnNumber(pieAppearance.ColumnIndex);

				if(authIndex == -1)
				{
					authIndex = 0;
				}
			}
			else if (data is SeriesCollection)
			{
				// Series data in all-rings mode (-1) starts from column 0.
				if(pieAppearance.ColumnIndex > -1)
				{
					authIndex = pieAppearance.ColumnIndex;
				}
				else
				{
					authIndex = 0;
				}
			}//end else if
			else if (data is ChartDemoData)
			{
				authIndex = -1;
			}

			int numRows = data.GetRowCount();

			
			// Without a concentric pie, only the first column is scanned (see the break below).
			// Concentric pies scan every column from authIndex on, and a row shown in any ring is
			// kept.
			for (int i = authIndex; i < totalColumns; i++) 
			{
				double total=0;
				
				// Calculate the column total at index i
				for ( int j = 0; j < numRows; j++ ) 
				{
					// Totals use absolute values, so a negative slice still counts by its size.
					total += Math.Abs( data.GetValue( j, i ) );				
				}
				double rowValue = 0;
				otherTotal = 0;
				for (int j = 0; j < numRows; j++)
				{
					rowValue = data.GetValue(j, i);
					// This is the share of the slice within its column. Values 30, -10, 60 give
					// 30, 10 and 60 percent. If the total is 0, the division gives NaN instead of
					// throwing.
					double percent = Math.Abs(rowValue) * 100 /total;
					// These tables are overwritten for every column scanned, so the label values
					// show the last column scanned.
					rowsToShowPercentValue[j] = percent;
					rowsToShowDataValues[j] = rowValue;

					rowsToShowPercentValue[j] = percent;
					// A slice at or below OthersCategoryPercent joins others. The 10 percent slice
					// above would join others with a threshold of 15.
					if(percent <= pieAppearance.OthersCategoryPercent)
					{
						otherTotal += Math.Abs(rowValue);
						othersRow = j;
					}
					else if (rowsToShow.IndexOf(j) < 0)
					{
						rowsToShow.Add(j);
					}

					// This is checked after each row. The others totals only exist when the
					// threshold is above 0 and some slice fell under it.
					if( otherTotal > 0 && pieAppearance.OthersCategoryPercent > 0 )
					{
						// The "other" key holds the others entry's values, which GetLabel reads
						// for the others label.
						rowsToShowPercentValue["other"] = 100 * otherTotal / total;
						rowsToShowDataValues["other"] = otherTotal;
						usingOthersBlocks = true;	
					}
				}
				
				if(!(pieAppearance.Concentric))
				{
					break;
				}				
			}
			return usingOthersBlocks;
		}
		/// <summary>
		/// Overridden FillScenGraph method
		/// </summary>
		/// <param name="scene">SceneGraph to populate.</param>
		public override void FillSceneGraph( SceneGraph scene )
		{
			LegendAppearance appearance = this.GetAppearance( ) as LegendAppearance;

			// Series collections go to the composite legend before the base layer draws anything.
			if ( this.data is SeriesCollection )
			{
				this.RedirectToCompositeLegend( appearance, (SeriesCollection)this.data, scene );
				return;
			}

			base.FillSceneGraph( scene );

			// The histogram data "bins" are set in the layer.
			if (chart is HistogramLayer)
			{
				// Histograms switch to their bin data after the base fill, so the legend lists the
				// bins.
				HistogramLayer histogramLayer = (HistogramLayer)chart;
				if (histogramLayer.HistogramData != null)
					this.data = histogramLayer.HistogramData;					
			}
			
			System.Type type = ChartColorModel.GetType();

			// A linear gradient model gets a gradient legend. Pie-type charts with any model
			// except a custom one get the pie legend. Everything else falls through to the general
			// list below.
			if (type == typeof(DataValueLinearColorModel))
			{
				FillSceneGraphLinearGradient(scene, false);
			}
			else if (  ( chart is PieLayer || chart is Pie3DLayer 
						|| chart is Doughnut3DLayer || chart is HierarchicalLayer
						|| chart is Hierarchical3DLayer ) && type != typeof(DataValueCustomColorModel) )
			{
				FillSceneGraphPie( scene );
				return;
			}//end else if
			else if(type != typeof(DataValueLinearColorModel))
			{
				Rectangle outerRect = GetOuterDrawRect( );
				Rectangle rcDraw = new Rectangle(
					outerRect.X + this.boundsBuffer, outerRect.Y + this.boundsBuffer, 
					outerRect.Width - this.boundsBuffer * 2, outerRect.Height - this.boundsBuffer * 2 );

				if ( rcDraw.Width <= 0 || rcDraw.Height <= 0 )
					return;

				int sizePercent = 10;
				
				bool byRow = GetColorByRow( );

				int itemCount;

				if (type == typeof(DataValueCustomColorModel))
				{
					// A custom colour model lists one entry per palette range, not per data item.
					itemCount = ((DataValueCustomColorModel)ChartColorModel).CustomPaletteLength;
				}
				else if (this.ChartCore.ChartType == ChartType.StepAreaChart ||
					this.ChartCore.ChartType == ChartType.StepLineChart)
				{
					if (this.data is SeriesCollection)
					{
						itemCount = 0;
						foreach(ISeries ser in (SeriesCollection)this.data)
						{
							if (ser is NumericTimeSeries) itemCount++;
						}
					}
					else
						itemCount = 1;
				}
				else
				{
					if (this.data != null)
					{
						if (byRow)
							itemCount = data.GetRowCount();
						else
							itemCount = data.GetColumnCount();
					}
					else
						itemCount = 0;
				}

				// An empty list draws nothing, including no empty-value or Pareto entries.
				if (itemCount == 0) return;

				EmptyAppearance ea = 
					this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) as EmptyAppearance;

				bool showEmptyInLegend;
				// The empty-value entry needs empty values in the chart, ShowInLegend, and either
				// a PE or a line style to draw.
				if (this.chart.HasEmptyValues)
				{
					if ( ea != null && ea.ShowInLegend && (ea.EnablePE || ea.EnableLineStyle) )
					{
						showEmptyInLegend = true;
					}
					else
					{
						showEmptyInLegend = false;
					}
				}
				else
				{
					showEmptyInLegend = false;
				}
				// This counts every label, including empty-value and Pareto entries, so they share
				// in the average text width.
				int rowsAndExtraCount = itemCount;

				IMultiEmptyStyles multiChart = chart as IMultiEmptyStyles;
				// Multiple empty styles replace the single empty appearance in the count.
				if (multiChart != null && multiChart.EmptyStylesUsed != null && multiChart.EmptyStylesUsed.Count > 0)
				{
					foreach (EmptyAppearance item in multiChart.EmptyStylesUsed)
					{
						if (item.ShowInLegend)
							rowsAndExtraCount++;
					}

				}
				else if (showEmptyInLegend)
					rowsAndExtraCount++;

				bool pareto = false;
				ParetoChartAppearance pareto_app = null;
				if (chart is ParetoLayer)
				{
					pareto_app = chart.GetAppearance() as ParetoChartAppearance;
					if (pareto_app != null && pareto_app.ShowLineInLegend)
					{
						pareto = true;
						rowsAndExtraCount++;
					}
				}

				// Size of the color swatch in the legend entry
				int boxSize = (sizePercent) * rcDraw.Width / 100;

				// Find out how big we need this legend entry to be
				// Use this size to determine how many entries can fit in a row. 
				SizeF testStrSize = Platform.GetStringSizePixels("Test String", appearance.Font);
				
				// Find out how tall each legend entry should be.
				int maxTextHeight = 1;
				
				// rows maps each legend position to its colour index.
				int[] rows = new int[itemCount ];
				// Calculate all the label sizes once. Add calculate each label size while calculating the max label height
				string[] labels = new string[ rowsAndExtraCount ];
				
				int index;
				if ( ( this.ChartCore.ChartType == ChartType.StepAreaChart || this.ChartCore.ChartType == ChartType.StepLineChart ) &&
					type != typeof(DataValueCustomColorModel) && !(data is SeriesCollection))
				{
					// A step chart without series data has a single entry, taken from index 1.
					labels[0] = this.GetLabel( 1 ,appearance.FormatString);
					rows[0] = 1;
					maxTextHeight = (int)testStrSize.Height;
				}
				else
				{
					for ( index = 0; index < itemCount; index++ )
					{
						labels[ index ] = this.GetLabel( index, appearance.FormatString, byRow, type );
						rows[ index ] = index;

						maxTextHeight = (int)Math.Max(maxTextHeight, Platform.GetStringSizePixels(labels[index], appearance.Font).Height);
					}

					// Added as extra items for the empty values and the pareto line
					if (showEmptyInLegend && ea != null)
					{
						labels[index] = ea.Text;
						maxTextHeight = (int)Math.Max(maxTextHeight, Platform.GetStringSizePixels(ea.Text, appearance.Font).Height);
						index++;
					}
					if (pareto && pareto_app != null)
					{
						labels[index] = pareto_app.LineLabel;
						maxTextHeight = (int)Math.Max(maxTextHeight, Platform.GetStringSizePixels(pareto_app.LineLabel, appearance.Font).Height);
						index++;
					}
				}
				
				// Find average
				// Histograms put everything into a single column.
				int averageStringSize = 5 + Platform.GetStringArrayAverageSizePixels( labels, appearance.Font, 100 );
				if (chart is HistogramLayer)
				{
					averageStringSize *= 2;
				}
				boxSize = (int)testStrSize.Height;

				int xOffset = boxSize * 2;

				int xLoc = 0;
				int yLoc = 0;

				int drawWidth = averageStringSize;
				// The text width is capped so a swatch and its text fit the legend width.
				if (averageStringSize > (rcDraw.Width - boxSize))
					drawWidth = rcDraw.Width - boxSize;
				averageStringSize = drawWidth;

				int entryHeight = maxTextHeight;

				// We have to add a percentage of our string size as a buffer because ther is no good way
				// of measuring the width other than by word size.  This will at least ensure that the 
				// string can at least display part of itself, with ellipsis.
				entryHeight += entryHeight / 2;

				string moreString;
				if ( appearance.MoreIndicatorText != null && appearance.MoreIndicatorText.Length > 0 )
				{
					moreString = appearance.MoreIndicatorText;
				}
				else
				{
					moreString = SR.GetString("SR_1027");
				}//end if...else
				
				ArrayList usedWidths = new ArrayList();

				// This is true when not every entry fits the height but at least one does.
				bool overFlowY = (entryHeight * labels.Length) > rcDraw.Height && rcDraw.Height >= entryHeight;

				bool secondColumn = (appearance.Location == LegendLocation.Right || appearance.Location == LegendLocation.Left);
				// A side legend with no overflow uses one column, so each label gets the whole
				// width.
				if (!overFlowY && secondColumn)
					averageStringSize = rcDraw.Width - boxSize;
				for ( int i = 0; i < itemCount; i++ )
				{
					HistogramLayer hcharLay = this.chart as HistogramLayer;
					HistogramChartAppearance histoApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Histogram) as HistogramChartAppearance;
					if (histoApp != null && histoApp.ColumnAppearance != null)
					{
						// A hidden histogram column appearance, or one kept out of the legend,
						// stops the list at once.
						if (!histoApp.ColumnAppearance.Visible || !histoApp.ColumnAppearance.ShowInLegend)
							break;
					}
					// Empty bins are skipped without moving yLoc, so no gap is left.
					if (hcharLay != null && hcharLay.Bins[hcharLay.Bins.Keys[i]] == 0)
					{
						continue;
					}
                    
					// We have to determine if we have a drawing problem before we draw, because we need to know
					// if we need to use the more indicator
					if ( ( entryHeight * yLoc ) + entryHeight > rcDraw.Height )
					{
						// When a side legend wraps, the next column's width is recomputed from the
						// labels that filled the last one.
						if (!overFlowY && i > 0 && secondColumn)
						{
							averageStringSize = 5 + Platform.GetStringArrayAverageSizePixels((string[])usedWidths.ToArray(typeof(string)), appearance.Font, 100);

							if (chart is HistogramLayer)
							{
								averageStringSize *= 2;
							}
							
							drawWidth = averageStringSize;
							if (averageStringSize > (rcDraw.Width - boxSize))
								drawWidth = rcDraw.Width - boxSize;
							averageStringSize = drawWidth;
						}
						// More than one column?
						if ( i != 0 )
						{
							xLoc = xLoc + ( averageStringSize + xOffset + boxSize );
						}

						if ( xLoc + averageStringSize > rcDraw.Width )
						{
							// If we can't fit, then stop drawing text, and add the 'more' text...

							// First calculate the more font, and then use it to calculate
							// the size of the string, and determine where to start placing the text.

							System.Drawing.Font font = MORE_FONT_DEFAULT;
							SizeF stringSize = Platform.GetStringSizePixels( moreString, font );

							Text txtMore = new Text( new Point( rcDraw.Right - (int)stringSize.Width, rcDraw.Bottom - (int)stringSize.Height + 5 ),
								moreString );

							txtMore.GetLabelStyle().Font = font;
							txtMore.Path = this.Path;

							scene.Add( txtMore );

							break;
						}

						yLoc = 0;
						// The next column starts at the top with no labels recorded yet.
						usedWidths.Clear();
					}

					// Create the box that represents this legend entry
					Box box = new Box( new Point( rcDraw.X + xLoc, rcDraw.Y + (entryHeight) * yLoc ), boxSize, maxTextHeight );

					// Colours come from rows[i], which matches i except in the single-entry
					// step-chart case.
					Color outlineColor = GetOutlineColor(rows[i]);
					box.PE.Stroke = outlineColor;
					box.PE.StrokeOpacity = outlineColor.A;

					Color fillColor = GetFillColor(rows[i], type);
					box.PE.Fill = fillColor;
					box.PE.FillOpacity = fillColor.A;

					box.Path = this.Path;
					box.Caps = PCaps.Skin;

					if ( this.chart is ParetoLayer )
					{
						ParetoLayer pChar = (ParetoLayer)this.chart;
						// This Pareto entry has no column, so it is skipped and its box is never
						// added.
						if (i >= pChar.Columns.Count || pChar.Columns[i] == null)
						{
							continue;
						}

						// The column's PE is cloned, so the swatch matches the bar without sharing
						// the same object.
						box.PE = pChar.Columns[i].PE.Clone();
						box.Column = box.Row = pChar.Columns[i].Column;
					}
					else
					{
						box.Column = box.Row = rows[i];
					}

					scene.Add( box );

					// Only labels actually drawn count toward the next column's width.
					usedWidths.Add(labels[i]);

					// Create the text that metches the legend entry
					Rectangle textRect = new Rectangle( rcDraw.X + xLoc + boxSize, rcDraw.Y + ( entryHeight * yLoc ),
						averageStringSize, rcDraw.Height);

					Text txt;

					txt = new Text(textRect, labels[ i ], new LabelStyle() );

					// Histogram legends show the bin range values instead of the low values.
					if( this.chart is HistogramLayer && !((HistogramChartAppearance)ChartComponent.GetChartAppearance( ChartAppearanceTypes.Histogram)).ColumnAppearance.StringAxis)
					{
						HistogramLayer histoLayer = (HistogramLayer)chart;
						
						// This bin starts at its key and ends one BinSize later. A key of 10 with
						// BinSize 5 reads "10 - 15".
						double start = histoLayer.Bins.Keys[i];
						double end = (start + histoLayer.BinSize);
						txt.SetTextString( start.ToString() + " - " + end.ToString() );

					}//end if
					
					txt.labelStyle.Font = appearance.Font;
					txt.labelStyle.FontColor = appearance.FontColor;
					txt.labelStyle.HorizontalAlign = StringAlignment.Near;
					txt.labelStyle.VerticalAlign = StringAlignment.Near;

					txt.Path = this.Path;
					txt.Row = box.Row;
					txt.Column = box.Column;

					scene.Add( txt );

					yLoc++;
				}//end for ( int i = 0; i < itemCount; i++ )
				
				// Extra entries continue in the current column after the last item. No wrap check
				// is made for them.
				if (multiChart != null && multiChart.EmptyStylesUsed != null && multiChart.EmptyStylesUsed.Count > 0)
				{
					foreach (EmptyAppearance item in multiChart.EmptyStylesUsed)
					{
						if (item.ShowInLegend)
						{
							AddEmptyIndicator(scene, item, rcDraw, xLoc, boxSize, maxTextHeight, entryHeight, averageStringSize, yLoc);
							yLoc++;
						}
					}

				}
				else if (showEmptyInLegend)
				{
					AddEmptyIndicator(scene, ea, rcDraw, xLoc, boxSize, maxTextHeight, entryHeight, averageStringSize, yLoc);
					yLoc++;
				}

				if (chart is ParetoLayer && pareto_app != null && pareto_app.ShowLineInLegend)
				{
					// The Pareto line sample is a horizontal stroke one third down the entry, as
					// wide as a swatch.
					DataPoint p0 = new DataPoint(rcDraw.X + xLoc, rcDraw.Y + (entryHeight) * yLoc + entryHeight/3);
					DataPoint p1 = new DataPoint(rcDraw.X + xLoc + boxSize, rcDraw.Y + (entryHeight) * yLoc + entryHeight/3);
					DataPoint[] dp = new DataPoint[2];
					dp[0] = p0;
					dp[1] = p1;
					Polyline pl = new Polyline(dp);
					p0.Layer = p1.Layer = pl.Layer = this;
					pl.Column = pl.Row = 0;
					pl.Caps = PCaps.Skin;
					pl.PE = pareto_app.LinePE;
					pl.lineStyle = pareto_app.LineStyle;
					scene.Add(pl);
				
					Rectangle textRect = new Rectangle( rcDraw.X + xLoc + boxSize, rcDraw.Y + ( entryHeight * yLoc ),
						averageStringSize, rcDraw.Height);
					Text t = new Text(textRect, pareto_app.LineLabel, new LabelStyle());
					
					t.labelStyle.Font = appearance.Font;
					t.labelStyle.FontColor = appearance.FontColor;
					t.labelStyle.HorizontalAlign = StringAlignment.Near;
					t.labelStyle.VerticalAlign = StringAlignment.Near;

					t.Path = this.Path;
				
					scene.Add(t);
				}
				
				if (chart is HistogramLayer)
				{
					HistogramLayer hlayer = (HistogramLayer)chart;
					HistogramChartAppearance happ = (HistogramChartAppearance)hlayer.GetAppearance();
					if (happ != null && happ.LineAppearance != null && happ.LineAppearance.Visible && happ.LineAppearance.ShowInLegend)
					{
						// The histogram line sample is placed like the Pareto one, under any
						// empty-value entries.
						DataPoint p0 = new DataPoint(rcDraw.X + xLoc, rcDraw.Y + (entryHeight) * yLoc + entryHeight/3);
						DataPoint p1 = new DataPoint(rcDraw.X + xLoc + boxSize, rcDraw.Y + (entryHeight) * yLoc + entryHeight/3);
						DataPoint[] dp = new DataPoint[2];
						dp[0] = p0;
						dp[1] = p1;
						Polyline pl = new Polyline(dp);
						p0.Layer = p1.Layer = pl.Layer = this;
						pl.Column = pl.Row = 0;
						pl.Caps = PCaps.Skin;
						pl.PE = happ.LineAppearance.PE;
						pl.lineStyle = new LineStyle(happ.LineAppearance.StartStyle, 
						    happ.LineAppearance.EndStyle, happ.LineAppearance.DrawStyle);
						scene.Add(pl);
				
						Rectangle textRect = new Rectangle( rcDraw.X + xLoc + boxSize, rcDraw.Y + ( entryHeight * yLoc ),
							averageStringSize, rcDraw.Height);
                        // Use the formatting string from the line appearance; the placeholder shows the mean and std dev
                        string formatString = happ.LineAppearance.LineLabel;

                        // The placeholder becomes the mean to one decimal and the standard
                        // deviation to two, so 12.345 and 3.14159 give " μ = 12.3; σ = 3.14" (the
                        // decimal separator follows the current culture).
                        if (formatString == "<LINE_LABEL>")
                            formatString = " μ = " + hlayer.Mean.ToString("N1") + "; σ = " + hlayer.StdDev.ToString("N2");                    
                        Text t = new Text(textRect, formatString, new LabelStyle()); 
                        
                        t.labelStyle.Font = appearance.Font;
						t.labelStyle.FontColor = appearance.FontColor;
						t.labelStyle.HorizontalAlign = StringAlignment.Near;
						t.labelStyle.VerticalAlign = StringAlignment.Near;

						t.Path = this.Path;
						// The text box is trimmed to the measured text, at most the legend width
						// less 15 px.
						t.bounds.Width = (int)Math.Min(Math.Ceiling(Platform.GetStringSizePixels(formatString, t.labelStyle.Font).Width), rcDraw.Width - 15);
						scene.Add(t);
						
					}
				}
			}//end else
		}

		/// <summary>
		/// Gets the label for the item at the given index
		/// </summary>
		/// <param name="i">The index of the label to get</param>
		/// <param name="format">The how the label should be formatted</param>
		/// <returns>The label string.</returns>
		private string GetLabel( int i , string format)
		{
			return GetLabel( i, format, this.GetColorByRow( ) );
		}

		/// <summary>
		/// Gets the label for the item at the given index
		/// </summary>
		/// <param name="i">The index of the label to get</param>
		/// <param name="format">The how the label should be formatted</param>
		/// <param name="pColorByRow">True to color the chart by row.</param>
		/// <returns>The label string.</returns>
		private string GetLabel( int i, string format, bool pColorByRow )
		{
			return GetLabel( i, format, pColorByRow, this.ChartColorModel.GetType() );
		}

		/// <summary>
		/// Returns the label string for the legend at 'i'
		/// </summary>
		/// <param name="i">The index of the label to get</param>
		/// <param name="format">The how the label should be formatted</param>
		/// <param name="pColorByRow">True to color the chart by row.</param>
		/// <param name="colorModelType">An instance of the color model being used to assist in formatting</param>
		/// <returns>The formatted string</returns>
		private string GetLabel( int i, string format, bool pColorByRow, System.Type colorModelType)
		{
			// The formatter reads these environment keys, so they must be set before
			// replaceKeywords. Keys left from an earlier item stay if not overwritten.
			this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = Infragistics.UltraChart.Shared.Styles.LabelRenderLocation.ChartLayer;
			this.ChartCore.Environment["ITEM_NUMBER"] = i;

			if(this.rowsToShowPercentValue != null && this.rowsToShowDataValues != null)
			{
				// -1 stands in when PieHelper recorded no value for this index.
				object percentValue = -1;

				if (this.rowsToShowPercentValue[i] != null)
				{
					percentValue = this.rowsToShowPercentValue[i];
				}//end if

				this.ChartCore.Environment["PERCENT_VALUE"] = percentValue;
				
				object dataValue = -1;
				
				if (this.rowsToShowDataValues[i] != null)
				{
					dataValue = this.rowsToShowDataValues[i];
				}//end if
				
				this.ChartCore.Environment["DATA_VALUE"] = dataValue;
			}

			// A custom model's label is its value range, for example "0 ... 50".
			if (colorModelType == typeof(DataValueCustomColorModel))
			{
				DataValueCustomColorModel customModel = (DataValueCustomColorModel)ChartColorModel;

				double bottom = customModel.GetItemRangeBottomAt( i );
				double top = customModel.GetItemRangeTopAt( i );
				
				this.ChartCore.Environment["ITEM_MIN"] = bottom;
				this.ChartCore.Environment["ITEM_MAX"] = top;
				this.ChartCore.Environment["ITEM_LABEL"] = bottom + " ... " + top;
			}
			else if ( i >= 0 )
			{
				
				if ( pColorByRow  && i < this.data.GetRowCount() )
				{
					// Pareto columns may be reordered, so the label comes from the row of the
					// column at position i.
					if (chart is ParetoLayer)
					{
						ParetoLayer paretoLayer = (ParetoLayer)chart;
						
						if (paretoLayer.Columns[i] != null)
						{
							this.ChartCore.Environment["ITEM_LABEL"] = data.GetRowLabel(paretoLayer.Columns[i].Row);
							this.ChartCore.Environment["DATA_ROW"] = paretoLayer.Columns[i].Row;
						}
					}
					else
					{
						this.ChartCore.Environment["ITEM_LABEL"] = this.data.GetRowLabel( i );
						this.ChartCore.Environment["DATA_ROW"] = i;
					}
				}//end if(byRow)
				else if ( this.chart is StepLineLayer && this.data is SeriesCollection )
				{
					this.ChartCore.Environment["ITEM_LABEL"] = this.data.GetRowLabel(i);
					this.ChartCore.Environment["DATA_COLUMN"] = i;
				}
				else if ( i < this.data.GetColumnCount() )
				{
					if (chart is ParetoLayer)
					{
						ParetoLayer paretoLayer = (ParetoLayer)chart;
						if (i < paretoLayer.Columns.Count && paretoLayer.Columns[i] != null)
						{
							this.ChartCore.Environment["ITEM_LABEL"] = this.data.GetColumnLabel(paretoLayer.Columns[i].Column);
							this.ChartCore.Environment["DATA_COLUMN"] = paretoLayer.Columns[i].Column;
						}
					}
					else
					{
						this.ChartCore.Environment["ITEM_LABEL"] = this.data.GetColumnLabel( i );
						this.ChartCore.Environment["DATA_COLUMN"] = i;
					}
				}//end if..else
				else
				{
					this.ChartCore.Environment["PERCENT_VALUE"] = this.rowsToShowPercentValue["other"];
					this.ChartCore.Environment["DATA_VALUE"] = this.rowsToShowDataValues["other"];

					Infragistics.UltraChart.Resources.Appearance.IOthersCategory app;
					app = this.ChartCore.GetChartLayer().GetAppearance() as Infragistics.UltraChart.Resources.Appearance.IOthersCategory;
					
					if (app != null)
					{
						this.ChartCore.Environment["ITEM_LABEL"] = app.OthersCategoryText;
					}//end if
				}//end else
			}//end if
			else
			{
				// A negative index also means the others entry.
				this.ChartCore.Environment["PERCENT_VALUE"] = this.rowsToShowPercentValue["other"];
				this.ChartCore.Environment["DATA_VALUE"] = this.rowsToShowDataValues["other"];

				Infragistics.UltraChart.Resources.Appearance.IOthersCategory app;
				app = this.ChartCore.GetChartLayer().GetAppearance()as Infragistics.UltraChart.Resources.Appearance.IOthersCategory;
					
				if (app != null)
				{
					this.ChartCore.Environment["ITEM_LABEL"] = app.OthersCategoryText;
				}//end if
			}//end else

			// Call the LabelFormatter class to get our string.
			return LabelFormatter.replaceKeywords(this.Core.Environment, format );
		}
		
		/// <summary>
		/// Gets the fill color for the item at the given index
		/// </summary>
		/// <param name="i">The index of the item</param>
		/// <param name="colorModelType">The colormodel that is used to determine the color</param>
		/// <returns>The fill color</returns>
		private Color GetFillColor( int i, System.Type colorModelType)
		{
			if (colorModelType == typeof(DataValueCustomColorModel))
			{
				DataValueCustomColorModel customModel = (DataValueCustomColorModel)ChartColorModel;
				return customModel.GetFillColorAtIndex(i);				
			}

			// Colouring by row passes the index as the row, otherwise as the column.
			return GetColorByRow( ) ? ChartColorModel.getFillColor( i, 0, 0 ) : ChartColorModel.getFillColor( 0, i, 0 );
		}

		/// <summary>
		/// Gets the fill color for the item at the given index
		/// </summary>
		/// <param name="i">The index of the item</param>
		/// <returns>The fill color</returns>
		private Color GetFillColor( int i )
		{
			return GetFillColor( i, ChartColorModel.GetType() );
		}
		
		/// <summary>
		/// Gets the outline color for the item at the given index
		/// </summary>
		/// <param name="i">The index of the item</param>
		/// <returns>The outline color</returns>
		private Color GetOutlineColor( int i )
		{
			// The outline colour always passes the index as the column, whether colouring is by
			// row or by column.
			return this.ChartColorModel.getOutlineColor( 0, i, 0 );
		}

		/// <summary>
		/// Returns a boolean value indicating if the legend will be based on a row
		/// </summary>
		/// <returns>True if it will be based on a row.</returns>
		private bool GetColorByRow( )
		{
			// The colour model must derive from SimpleColorModel, or this cast throws.
			return ( (SimpleColorModel)this.ChartColorModel ).GetColorByRow( );
		}
	}
}
