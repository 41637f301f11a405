/*
 * Builds the chart legend as scene-graph primitives: icons, labels, "more" markers and, for bubble
 * charts, a size scale. FillSceneGraph hands series-collection data to the composite legend. For
 * other data it calls the base fill and then picks one drawing routine from the colour model or
 * the chart layer's type. Each routine works inside GetInnerDrawRect and returns early when that
 * rectangle has no area. Legend text is produced by writing ITEM_LABEL and ITEM_NUMBER into the
 * shared ChartCore.Environment and then expanding the legend FormatString.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;
using System.Text;

using Infragistics;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.ColorModel;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// An icon legend layer displays the legend icons on a grid view.  It can be the icon legend  
	/// for a composite chart.  Or the icons and values legend viewer for a chart.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public class IconLegendLayer : LegendLayer
	{
		/// <summary>
		/// Adds no state of its own; the component and core go straight to LegendLayer.
		/// </summary>
		public IconLegendLayer( IChartComponent component , ChartCore core ) : base( component , core )
		{}

		/// <summary>
		/// Create primitives here
		/// </summary>
		/// <param name="scene"></param>
		public override void FillSceneGraph( SceneGraph scene )
		{
			// Series-collection data goes only to RedirectToCompositeLegend, so neither the base
			// fill nor any routine below runs for it.
			var seriesCollection = data as SeriesCollection;
			var app = GetAppearance() as LegendAppearance;
			if ( seriesCollection != null )
			{
				this.RedirectToCompositeLegend( app , seriesCollection , scene );
			}
			else
			{
				base.FillSceneGraph( scene );

				// This check runs after the base fill, so base primitives are already in the scene
				// even when a chart, colour model or data is missing.
				if ( chart == null || ChartColorModel == null || data == null )
					return;
				
				// The colour model is tested before the chart type, so a DataValueLinearColorModel
				// gets the gradient legend whatever layer it is on. Heatmap layers also get the
				// gradient, with true as the second argument.
				if( ChartColorModel is DataValueLinearColorModel )
					this.FillSceneGraphLinearGradient( scene , false );
				else if( chart is ScatterLayer || chart is PolarLayer )
				{
					this.FillSceneGraphScatter( scene );
				}
				else if( chart is Point3DLayer )
				{
					this.FillSceneGraphScatter3D( scene );
				}
				else if( chart is BubbleLayer )
				{
					this.FillSceneGraphBubble( scene );
				}
				else if ( chart is HeatMapLayer )
					this.FillSceneGraphLinearGradient( scene , true );
				else if ( chart is Heatmap3DLayer )
					this.FillSceneGraphLinearGradient( scene , true );
			}
			
		}

		/// <summary>
		/// Lays series entries out in columns, one row per series. When a column is full it starts
		/// a new one to the right. When no further column fits, it draws the "more" text and stops.
		/// </summary>
		protected void FillSceneGraphScatter( SceneGraph scene )
		{
			ScatterLayer scatter = chart as ScatterLayer;
			ScatterChartAppearance sca = scatter.GetAppearance() as ScatterChartAppearance ;
            LegendAppearance appLegend = GetAppearance() as LegendAppearance;
			// The column number is stored on every icon primitive. Demo data always uses 1.
			// Filtered data maps ColumnX to its filtered index, and a result of -1 becomes 0.
			int column = sca.ColumnX;
			IChartDataFilter idf;
			if ( data is ChartDemoData )
			{
				column = 1;
			}
			else if ( data is IChartDataFilter )
			{
				idf = (IChartDataFilter)data;
				column = idf.GetFilteredColumnNumber( sca.ColumnX );
				if ( column == -1 )
					column = 0;
			}
			SymbolIconSize size = sca.IconSize;

            int count = scatter.GetSeriesCount( );
            int iTotalElements = count;
			EmptyAppearance ea = this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Empty ) as EmptyAppearance;
            // An empty-point entry is counted only when the chart has empty values and an Empty
            // appearance with EnablePoint exists; ShowInLegend then decides.
            bool bEmptyPoints = this.chart.HasEmptyValues && ea != null && ea.EnablePoint ? ea.ShowInLegend : false;
            if ( bEmptyPoints )
            {
                iTotalElements++;
            }

			// The empty-point check above runs even when there are no series, but nothing is drawn
			// in that case.
			if ( count <= 0 )
				return;

			
			// Auto sizing counts the empty-point entry too. For example, 4 series plus that entry
			// makes 5, which gives Medium; 4 entries or fewer give Large, and 10 or more give
			// Small.
			if ( size == SymbolIconSize.Auto )
			{
				if ( iTotalElements < 5 )
					size = SymbolIconSize.Large;
				else if ( iTotalElements < 10 )
					size = SymbolIconSize.Medium;
				else
					size = SymbolIconSize.Small;
			}
			

			Rectangle rectInner = GetInnerDrawRect( );
			if ( rectInner.Width <= 0 || rectInner.Height <= 0 ) { return; }

			// The enum cast is replaced two statements later by the measured text height. The
			// chosen size is still passed to each Symbol.
			int iconSize = (int)size;


            SizeF sizeF = Platform.GetStringSizePixels( "Test String", appLegend.Font );
            SizeF sizeCharF = Platform.GetStringSizePixels( "T", appLegend.Font );
            
            int height = (int)sizeF.Height;

			iconSize = height;

            int iconOffset = iconSize;

			// The row pitch is one and a half text heights. For example, text 14 px high gives
			// rows 21 px apart while the icon width stays 14.
			height = height + ( height / 2 );

            int bufferX = iconSize * 3;

			int offsetX = 0;
			int offsetY = 0;

			// The empty-point text is appended so the average label width includes it. The series
			// loop below still runs only count times.
			string[] labels = Array.ConvertAll(scatter.GetSeriesLabels( ), label => label == null ? null : label.ToString());
            if ( bEmptyPoints )
            {
                string text = ea.Text;
                string[] labelsEx = new string[ labels.Length + 1 ];
                labels.CopyTo( labelsEx , 0 );
                labelsEx[ labelsEx.Length - 1] = text;
                labels = labelsEx;
            }
            int widthText = (int)Platform.GetStringArrayAverageSizePixels( labels , appLegend.Font , 80 );

			// not enough horizontal space to fit the icons in with the text
			bool verticalIcons = ( height * count ) > rectInner.Height && rectInner.Height >= height;
			if ( !verticalIcons )
				widthText = rectInner.Width - iconSize;

			// With a step of 1, the colour index equals the series index.
			int iterateBy = 1;

			string more;
			// An empty or null MoreIndicatorText falls back to a resource string.
			if ( appLegend.MoreIndicatorText != null && appLegend.MoreIndicatorText.Length > 0 )
				more = appLegend.MoreIndicatorText;
			else
				more = SR.GetString( "SR_1027" );

			for ( int i = 0; i < count; i++ )
			{
				// This runs before each entry is drawn. With 21 px rows and 80 px of height, rows
				// 0–2 fit (42+21=63), but row 3 needs 84 and so starts a new column.
				if ( ( ( height * offsetY ) + height ) > rectInner.Height )
				{
					// If the next column's text would pass the right edge, the more text is placed
					// at the bottom-right corner, 5 px lower than a flush fit. The break then
					// leaves every remaining series undrawn.
					offsetX += ( widthText + iconSize + bufferX );
					// not enough room 
                    if ( ( offsetX + widthText ) > rectInner.Width )
					{
						Font font = LegendLayer.MORE_FONT_DEFAULT;
						SizeF strSize = Platform.GetStringSizePixels( more , font );
						Primitive prim = new Text( new Point( rectInner.Right - (int)strSize.Width , rectInner.Bottom - (int)strSize.Height + 5 ) , more );
                        ( (Text)prim ).GetLabelStyle( ).Font = font;
						prim.Path = Path;
						scene.Add( prim );
						break;
					}
					offsetY = 0;
				}
				Primitive p;
				// Character
				if ( sca.Icon == SymbolIcon.Character )
				{
					char character = scatter.GetSeriesCharacter( i , sca.Character );
					p = new Text( 
						new Point( rectInner.X + offsetX , rectInner.Y + ( height * offsetY ) ) , 
						character.ToString( ) );

					Font font = new Font( 
						sca.CharacterFont.FontFamily ,
						sca.CharacterFont.SizeInPoints , 
						sca.CharacterFont.Style );

					( (Text)p ).GetLabelStyle( ).Font = font;
					// A transparent series colour is drawn as opaque black for fill, stroke and
					// font. Any other colour becomes the font colour and keeps its own alpha as
					// fill opacity.
					Color color = ChartColorModel.getFillColor( i * iterateBy , 0 , 0.0d );
					p.PE.Fill = color;
					p.PE.FillOpacity = color.A;
					if ( color == Color.Transparent )
					{
						p.PE.FillOpacity = 255;
						p.PE.Fill = p.PE.Stroke = ( ( Text )( p ) ).GetLabelStyle( ).FontColor = Color.Black;
					}
					else
						( (Text)p ).GetLabelStyle( ).FontColor = color;

					( (Text)p ).GetLabelStyle( ).VerticalAlign = StringAlignment.Near;
					( (Text)p ).GetLabelStyle( ).HorizontalAlign = StringAlignment.Near;
					// Row holds the series index, and column is the mapped data column worked out
					// earlier.
					p.Row = i;
					p.Column = column;
					p.Path = Path;
					p.Caps = PCaps.Skin;
					p.Layer = this;
					scene.Add( p );
				}
				else
				{
					// Symbol
					SymbolIcon symIcon = scatter.GetSeriesSymbolIcon( i , sca );
					
					// Centres the icon vertically in the top text-height band of its row: the row
					// top plus half the icon size.
					int iconY = rectInner.Y + height * offsetY + iconOffset / 2;

					// A series with no symbol but connecting lines shows a horizontal line one
					// icon wide, using the chart's line draw style.
					if ( ( symIcon == SymbolIcon.None ) && ( sca.ConnectWithLines ) )
					{
						int x1 = rectInner.X + offsetX;
						int x2 = x1 + iconSize ;
						LineStyle ls = new LineStyle( );
						ls.DrawStyle = sca.LineAppearance.DrawStyle;
						p = new Line( new Point( x1 , iconY ) , new Point( x2 , iconY ), ls );
					}
					else
					{
						int iconX = rectInner.X + offsetX + iconSize / 2;
						Point iconCenter = new Point( iconX , iconY );
						p = new Symbol( iconCenter , symIcon , size );
					}

					// The outline is the series colour darkened by 0.2, or black when the colour
					// is transparent. When alpha is non-zero, the fill copies that darkened stroke
					// instead of the raw colour.
					Color color = ChartColorModel.getFillColor( i * iterateBy , 0 , 0.0d );
					if ( color == Color.Transparent )
					{
						p.PE.Stroke = Color.Black;
						p.PE.StrokeOpacity = 255;
					}
					else
					{
						Color outlineColor = MiscFunctions.DarkenColor( color , 0.2 );
						p.PE.Stroke = outlineColor;
						p.PE.StrokeOpacity = outlineColor.A;
					}
					if ( color.A != 0 )
					{
						p.PE.Fill = p.PE.Stroke;
						p.PE.FillOpacity = p.PE.StrokeOpacity;
					}
					p.Row = i;
					p.Column = column;
					p.Caps = PCaps.Skin;
					p.Path = Path;
					p.Layer = this;
					scene.Add( p );
				}
			
				// Both keys must be set before replaceKeywords so FormatString can refer to them.
				// They stay in the shared environment after the loop ends.
				ChartCore.Environment[ "ITEM_LABEL" ] = scatter.GetSeriesLabel( i );
				ChartCore.Environment[ "ITEM_NUMBER" ] = i;
                string formattedString = LabelFormatter.replaceKeywords( ChartCore.Environment , appLegend.FormatString );

				// The label box starts one icon width right of the icon's left edge. It keeps the
				// full inner height and reaches one "T" width short of the inner width measured
				// from that start.
				Rectangle r = new Rectangle(
                    rectInner.X + offsetX + iconSize,
					rectInner.Y + height * offsetY,
					rectInner.Width - (int)sizeCharF.Width,
					rectInner.Height );

				// The style given to the constructor is replaced at once by a fresh LabelStyle
				// that carries the legend font and colour.
				Text pInfo = new Text( r , formattedString , new LabelStyle( ) );

				pInfo.labelStyle = new LabelStyle( );
				pInfo.labelStyle.Font  = appLegend.Font;
				pInfo.labelStyle.FontColor = appLegend.FontColor;
				pInfo.labelStyle.HorizontalAlign = StringAlignment.Near;
				pInfo.labelStyle.VerticalAlign = StringAlignment.Near;
				pInfo.Path = Path;
				scene.Add( pInfo );
				// Moves to the next row. The final offsets tell the empty indicator where to go.
				offsetY++;
			}

            if ( ea != null && ea.EnablePoint && ea.ShowInLegend && this.chart.EmptyValues )
            {
                // The current column and row offsets are passed so the empty-point entry follows
                // the last series drawn.
                this.AddEmptyIndicator( scene , ea , rectInner , offsetX , iconSize , iconOffset , height , widthText , offsetY );
            }

		}


		/// <summary>
		/// Draws one entry per data row in a single column. Each row gets a Medium symbol mapped
		/// from the 3D icon; any 3D icon not listed keeps Square.
		/// </summary>
		protected void FillSceneGraphScatter3D( SceneGraph scene )
		{
			int count = data.GetRowCount( );

			Point3DLayer pointLayer = chart as Point3DLayer;
			PointChart3DAppearance pca = pointLayer.GetAppearance() as PointChart3DAppearance ;

			LegendAppearance appLegend = GetAppearance() as LegendAppearance;

			SymbolIcon symIcon = SymbolIcon.Square;
			if (pca.Icon == SymbolIcon3D.Square) 
				symIcon = SymbolIcon.Square;
			else if (pca.Icon == SymbolIcon3D.Diamond) 
				symIcon = SymbolIcon.Diamond;
			else if (pca.Icon == SymbolIcon3D.Pyramid) 
				symIcon = SymbolIcon.Triangle;
			else if (pca.Icon == SymbolIcon3D.PyramidDown) 
				symIcon = SymbolIcon.UpsideDownTriangle;
			else if (pca.Icon == SymbolIcon3D.Sphere) 
				symIcon = SymbolIcon.Circle;
			
			Rectangle rectInner = GetInnerDrawRect( );
			if ( rectInner.Width <= 0 || rectInner.Height <= 0 ) { return; }

            SizeF sizeF = Platform.GetStringSizePixels( "Test String" , appLegend.Font );
            // Half the text height is the unit here. Each row is three units tall, with the icon
            // centre one unit down and 6 px in. For example, 16 px text and row 2 give y = top +
            // 48 + 8.
            int height = (int)( sizeF.Height / 2f );
			for ( int i = 0; i < count; i++ )
			{
				int y = rectInner.Y + height * 3 * i + height;
				int x = rectInner.X + 6;
				
				//Symbol
				Point iconCenter = new Point( x , y );
				Primitive p = new Symbol( iconCenter , symIcon , SymbolIconSize.Medium );
				
				Color color = ChartColorModel.getFillColor( i , 0 , 0.0d );
				if ( color == Color.Transparent )
				{
					p.PE.Stroke = Color.Black;
					p.PE.StrokeOpacity = 255;
				}
				else
				{
					Color outlineColor = MiscFunctions.DarkenColor( color , 0.2 );
					p.PE.Stroke = outlineColor;
					p.PE.StrokeOpacity = outlineColor.A;
				}
				// As in the scatter legend, the fill takes the darkened outline. The stroke is
				// then forced to opaque black, so only the fill shows the row colour.
				if ( color.A != 0 )
				{
					p.PE.Fill = p.PE.Stroke;
					p.PE.FillOpacity = p.PE.StrokeOpacity;
				}
				p.PE.Stroke = Color.Black;
				p.PE.StrokeOpacity = 255;

				p.Row = i;
				p.Column = 0;
				p.Caps = PCaps.Skin;
				p.Path = Path;
				p.Layer = this;
				scene.Add( p );

				// The label comes from the data row, not from a series.
				ChartCore.Environment[ "ITEM_LABEL" ] = data.GetRowLabel( i );
				ChartCore.Environment[ "ITEM_NUMBER" ] = i;
                string formattedString = LabelFormatter.replaceKeywords( ChartCore.Environment , appLegend.FormatString );
                
				// The text starts 12 px in, so it sits just right of the icon centred at 6 px.
				Rectangle r = new Rectangle(
					rectInner.X + 12,
					rectInner.Y + ( height * 3 ) * i , 
					rectInner.Width - 10 ,
					rectInner.Height );

				Text info = new Text( r , formattedString , new LabelStyle( ) );
				info.labelStyle = new LabelStyle( );
				info.labelStyle.Font  = appLegend.Font;
				info.labelStyle.FontColor = appLegend.FontColor;
				info.labelStyle.HorizontalAlign = StringAlignment.Near;
				info.labelStyle.VerticalAlign = StringAlignment.Near;

				info.Path = Path;
				scene.Add( info );
			}
		}

		/// <summary>
		/// Draws a bubble-size scale instead of per-series entries. It makes a run of shrinking
		/// bubbles with the minimum and maximum size values and an arrow between them. Left or
		/// right legends stack the bubbles upward; any other location lays them out leftward.
		/// </summary>
		protected void FillSceneGraphBubble( SceneGraph scene )
		{
			BubbleLayer bubbleLayer = chart as BubbleLayer;
			BubbleChartAppearance bubbleChartAppearance = bubbleLayer.GetAppearance() as BubbleChartAppearance;
			LegendAppearance appLegend = GetAppearance() as LegendAppearance;
			Rectangle rectInner = GetInnerDrawRect( );
			if ( rectInner.Width <= 0 || rectInner.Height <= 0 ) { return; }

            LabelStyle ls = new LabelStyle();
            ls.FontColor = appLegend.FontColor;
            ls.Font = appLegend.Font;
			// Demo data uses fixed columns 0–2. For filtered data, if any of the three mapped
			// columns is -1, all three reset to 0–2.
			int column1 = bubbleChartAppearance.ColumnX;
			int column2 = bubbleChartAppearance.ColumnY;
			int column3 = bubbleChartAppearance.ColumnZ;

			IChartDataFilter idf;
			if ( this.GetData() is ChartDemoData )
			{
				column1 = 0;
				column2 = 1;
				column3 = 2;
			}
			else if ( data is IChartDataFilter )
			{
				idf = (IChartDataFilter)data;
				column1 = idf.GetFilteredColumnNumber( column1 );
				column2 = idf.GetFilteredColumnNumber( column2 );
				column3 = idf.GetFilteredColumnNumber( column3 );
				if ( column1 == -1 || column2 == -1 || column3 == -1 )
				{
					column1 = 0;
					column2 = 1;
					column3 = 2;
				}
			}
		
			IAdvanceAxis ya = chart.Grid[ "Y2" ] as IAdvanceAxis;
			double minB, maxB;
			// The range comes from the Y2 axis only when both of its limits are doubles. Otherwise
			// it is the data min and max of the size column, and either way both are shown with
			// two decimals.
			if ( ya != null && ya.Minimum is double && ya.Maximum is double )
			{
				minB = (double)ya.Minimum;
				maxB = (double)ya.Maximum;
			}
			else
			{
				minB = data.GetDataMinColumn( column3 );
				maxB = data.GetDataMaxColumn( column3 );
			}
			string minStr = minB.ToString( "0.00" );
			string maxStr = maxB.ToString( "0.00" );
		
			if ( appLegend.Location == LegendLocation.Left || appLegend.Location == LegendLocation.Right )
			{
                SizeF sizeF1 = Platform.GetLabelSizePixels( minStr , ls );
                float maxWidth = sizeF1.Width;
                SizeF sizeF2 =  Platform.GetLabelSizePixels( maxStr , ls );
                maxWidth = Math.Max( maxWidth , sizeF2.Width );
                // diff is half the width left over after buffers and the wider label. For example,
                // if boundsBuffer were 5, then width 100 and label 30 give (100−40)/2 = 30; this
                // value is the first bubble's size and its spacing.
                int diff = (int)( ( rectInner.Width - ( 2 * boundsBuffer + maxWidth ) ) / 2f );
				// max keeps the starting bubble size, because diff shrinks in the loop and the
				// label offset needs the original.
				int max = diff;
				double shrink = .2;
				int startY = boundsBuffer;
				int endX = (int)(rectInner.Right - boundsBuffer - maxWidth-diff);
				// p2 keeps the starting (largest) bubble's position and later anchors the maximum
				// label.
				Point p1 = new Point( endX , rectInner.Bottom - diff-boundsBuffer );
				Point p2 = new Point( p1.X , p1.Y );

				EmptyAppearance empAppEmptyVals = (EmptyAppearance)this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Empty );
				bool bEmptyPoints  = chart.HasEmptyValues  && empAppEmptyVals != null && empAppEmptyVals.ShowInLegend &&( empAppEmptyVals.EnablePE || empAppEmptyVals.EnableLineStyle );
				// The empty-point icon is drawn half size at the lower left with its text beside
				// it. The bubble column then moves up by two diffs to make room.
				if( bEmptyPoints )
				{
					Point emptyPointPoint = new Point( rectInner.X + boundsBuffer/2+diff/2 ,p1.Y );
					p1.Y -= diff*2;
					p2.Y -= diff*2;

					PrimitiveShape empIcon = BubbleLayer.GetShape( bubbleChartAppearance.BubbleShape , diff/2 , emptyPointPoint );
					if( empAppEmptyVals.EnablePE )
						empIcon.PE = empAppEmptyVals.PE;
					if( empAppEmptyVals.EnableLineStyle )
						empIcon.lineStyle = empAppEmptyVals.LineStyle;
					scene.Add(empIcon);
					int textBoundWidth = rectInner.Width-diff-boundsBuffer/2;

					Rectangle ptextBounds = new Rectangle( emptyPointPoint.X+diff/2+boundsBuffer/2 , emptyPointPoint.Y-diff , textBoundWidth , diff*2 );
					Text emptyPointText = new Text ( ptextBounds , empAppEmptyVals.Text , ls );
					scene.Add(emptyPointText);

				}

				// Each pass draws a bubble and moves up by its size. It then shrinks the size by
				// 20% (truncated) and moves up by the new size plus a gap. For example, 30 becomes
				// 24, then 20; the loop stops near the top or once the size drops below 2.
				while ( p1.Y > rectInner.Y + diff + boundsBuffer )
				{
					PrimitiveShape bubble = BubbleLayer.GetShape( bubbleChartAppearance.BubbleShape , diff , p1 );
					// Every scale bubble uses the colour model's index 0 colours, because it shows
					// size, not a series.
					Color outlineColor = ChartColorModel.getOutlineColor( 0 , 0 , 0.0d );
					Color fillColor = ChartColorModel.getFillColor( 0 , 0 , 0.0d );
					bubble.PE.Stroke = outlineColor;
					bubble.PE.StrokeOpacity = outlineColor.A;
					bubble.PE.Fill = fillColor;
					bubble.PE.FillOpacity = fillColor.A;
					bubble.Path = Path;
					bubble.Caps = PCaps.Skin;
					bubble.Row = bubble.Column = 0;
					scene.Add( bubble );
					p1.Y -= diff;
					diff-= (int)(diff*shrink);
					p1.Y-=diff;
					p1.Y-=startY;
					if( diff < 2 )
						break;
				}

				// The minimum label's position comes from where the loop stopped, so it sits
				// beside the smallest bubble.
				Point textPoint = new Point( p1.X , p1.Y +diff+diff+ boundsBuffer );
                ls.HorizontalAlign = StringAlignment.Center;
                ls.VerticalAlign = StringAlignment.Center;

				// Both labels share one X: past the largest bubble plus iconBuffer, then halfway
				// to the right edge.
				textPoint.X += iconBuffer + max;
				textPoint.X += ( rectInner.Right - textPoint.X ) / 2;
				p2.X = textPoint.X;

				Text text1 = new Text( textPoint , minStr , ls );
				Text text2 = new Text( p2 , maxStr , ls );
				text1.Path = text2.Path = Path;
				scene.Add( text1 );
				scene.Add( text2 );
				
                SizeF size = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels( "Top Label" , ls.Font );
                LineStyle arrowStyle = new LineStyle();
                arrowStyle.EndStyle = LineCapStyle.ArrowAnchor;

				// The arrow runs from just below the minimum label to just above the maximum
				// label, trimmed by one text height, with its head at the maximum end.
				textPoint.Y += ( int )size.Height + 2;
				p2.Y -= ( ( int )size.Height - 2 );
				Line line = new Line( textPoint , p2 , arrowStyle );
				line.PE.StrokeWidth = 5;
				line.Path = Path;
				scene.Add( line );
			}
			else
			{
				// The bubble size is half the usable height, capped at half the usable width so
				// the largest bubble also fits across.
				int distance = (int)((rectInner.Height - boundsBuffer - boundsBuffer -iconBuffer)/2);
				if ( distance > ( rectInner.Width - boundsBuffer - boundsBuffer ) / 2 )
					distance = ( rectInner.Width - boundsBuffer - boundsBuffer ) / 2;
				int startX = distance;
				double shrink = .2;
				// The gap between bubbles is a fixed five boundsBuffers rather than the vertical
				// layout's single buffer.
				int max = boundsBuffer*5;
				Point p1 = new Point( rectInner.Right - distance-boundsBuffer , rectInner.Top + distance + boundsBuffer);
				Point p2 = new Point( p1.X , p1.Y );

				EmptyAppearance empAppEmptyVals = (EmptyAppearance)this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Empty );
				bool bEmptyPoints  = chart.HasEmptyValues  && empAppEmptyVals != null && empAppEmptyVals.ShowInLegend &&( empAppEmptyVals.EnablePE || empAppEmptyVals.EnableLineStyle );
				if( bEmptyPoints )
				{
					// With an empty-point entry, the run starts a quarter of the width further
					// left. The empty icon, at half size, and its text then fill the space freed
					// on the right.
					p1.X -= rectInner.Width/4;
					p2.X -= rectInner.Width/4;
					int diameter = rectInner.Right-(p1.X+distance);
					int p1Right =  rectInner.Right - diameter;
					int eBuffer = p1Right+diameter/2;
					Point emptyPointPoint = new Point( eBuffer , rectInner.Y+boundsBuffer+distance/2 );
					PrimitiveShape empIcon = BubbleLayer.GetShape( bubbleChartAppearance.BubbleShape , distance/2 , emptyPointPoint );
					if( empAppEmptyVals.EnablePE )
						empIcon.PE = empAppEmptyVals.PE;
					if( empAppEmptyVals.EnableLineStyle )
						empIcon.lineStyle = empAppEmptyVals.LineStyle;
					scene.Add(empIcon);
					int height = rectInner.Height - distance - boundsBuffer;
					Rectangle ptextBounds = new Rectangle( p1Right , emptyPointPoint.Y+distance/2 , diameter , height );
					Text emptyPointText = new Text ( ptextBounds , empAppEmptyVals.Text , ls );
					scene.Add(emptyPointText);
				}

				// Same shrinking step as the vertical layout, moving left instead of up, with the
				// larger fixed gap.
				while ( p1.X > rectInner.X + distance + boundsBuffer )
				{
					PrimitiveShape bubble = BubbleLayer.GetShape( bubbleChartAppearance.BubbleShape , distance , p1 );
					Color outlineColor = ChartColorModel.getOutlineColor( 0 , 0 , 0.0d );
					Color fillColor = ChartColorModel.getFillColor( 0 , 0 , 0.0d );
					bubble.PE.Stroke = outlineColor;
					bubble.PE.StrokeOpacity = outlineColor.A;
					bubble.PE.Fill = fillColor;
					bubble.PE.FillOpacity = fillColor.A;
					bubble.Path = Path;
					scene.Add( bubble );
					p1.X-=distance;
					distance-= (int)(distance*shrink);
					p1.X-=distance;
					p1.X -= max;
					if( distance < 2 )
						break;
				}

				// The minimum label sits level with the bubbles near where the run ended. Both
				// labels then drop below the bubbles and halfway to the bottom edge.
				Point textPoint = new Point( p1.X + distance + distance + boundsBuffer+max , p1.Y );
                ls.HorizontalAlign = StringAlignment.Center;
                ls.VerticalAlign = StringAlignment.Center;
				textPoint.Y += (iconBuffer+startX);
				textPoint.Y += ( rectInner.Bottom - textPoint.Y ) / 2;
				p2.Y = textPoint.Y;

				Text text1 = new Text( textPoint , minStr , ls );
				Text text2 = new Text( p2 , maxStr , ls );
				text1.Path = text2.Path = Path;
				scene.Add( text1 );
				scene.Add( text2 );

                LineStyle arrowStyle = new LineStyle();
                arrowStyle.EndStyle = Infragistics.UltraChart.Shared.Styles.LineCapStyle.ArrowAnchor;

				// Each end of the arrow is pulled in by its own label's width, measured from the
				// label strings rather than a fixed sample.
				SizeF size = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels( minStr , ls.Font );
				textPoint.X += ( int )size.Width + 2;

				size = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels( maxStr , ls.Font );
				p2.X -= ( ( int )size.Width - 2 );

				Line line = new Line( textPoint , p2 , arrowStyle );
				line.PE.StrokeWidth = 5;
				line.Path = Path;
				scene.Add( line );
			}
		}

	}
}
