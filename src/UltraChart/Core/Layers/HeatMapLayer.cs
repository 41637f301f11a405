using System;
 
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Data;
using System.Globalization;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Util;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Summary description for HeatMapLayer.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class HeatMapLayer : ChartLayer
	{
		internal enum TextPosition { TOP_LEFT = 1, TOP_RIGHT = 2, BOTTOM_LEFT = 3, BOTTOM_RIGHT = 4 }

		public HeatMapLayer( IChartComponent component, ChartCore core )
			: base( component, core )
		{
			
		}

		public override ChartAppearance GetAppearance()
		{
			return this.component.GetChartAppearance( ChartAppearanceTypes.HeatMap );
		}

		/// <summary>
		/// Returns the cell's corners in the order (row,col), (row+1,col), (row,col-1),
		/// (row+1,col-1); the label and average code depend on this order.
		/// </summary>
		private object[] getAllFourPointValues( int row, int col )
		{
			object[] val = new object[ 4 ];

			val[ 0 ] = data.GetValue( row, col );
			val[ 1 ] = data.GetValue( row + 1, col );
			val[ 2 ] = data.GetValue( row, col - 1 );
			val[ 3 ] = data.GetValue( row + 1, col - 1 );

			return val;
		}

		public override void FillSceneGraph( SceneGraph scene )
		{
			base.FillSceneGraph( scene );

			HeatMapChartAppearance heatMapApp = (HeatMapChartAppearance)this.GetAppearance( );

			this.NullHandling = heatMapApp.NullHandling;
			
			GraphicsContext gc = new GraphicsContext();
			gc.SetRenderingMode( SmoothingMode.None );			
			gc.Path = Path;
			scene.Add( gc );

			IAdvanceAxis X = this.Grid[ "X" ] as IAdvanceAxis;
			IAdvanceAxis Y = this.Grid[ "Y" ] as IAdvanceAxis;

			if ( X == null || Y == null)
				return;

			int rows = data.GetRowCount( ), cols = data.GetColumnCount( );
			
			//We can't Use X.min and Y.min because they don't align with the passed range data, we need X.Zero and Y.Zero
			int reference_width = (int) Math.Abs( X.Map( 1 ) - X.Map( X.Zero ) );
			int reference_height = (int) Math.Abs( Y.Map( 1 ) - Y.Map( Y.Zero ) );
			
			//Decide the colors to use for the max and min
			Color min = ChartColorModel.getFillColor( 0, 0, 0 );
			// The end color is taken from the last row and column at the data maximum, and the
			// start color from cell 0,0 at zero.
			Color max = ChartColorModel.getFillColor( rows - 1, cols - 1, data.GetDataMax( ) );
			
			//We now need a multidimensional array of points that represents the original points from the data, so for 0, 0 if we have 0, 90, 90, 0, 
			//2 for 0, 1 we have: 0, 30, 60, 90, for 0, 3  0, 0, 90, 90, for 1, 1 we have 0,60,30,90(ect..)
			Point[,] array_points = new Point[ rows, cols ];

			//We need another array of the same size that is the colors that we want at every original vertex
			Color[,] array_colors = new Color[ rows, cols ];

			//We also need an array that's like the values array, but smaller
			object[,] mapValues = new object[ rows, cols ];
			
			InterpolateValuesEventArgs sKeyEvent = new InterpolateValuesEventArgs();			
			ArrayList nullIndexList = new ArrayList();
			bool isInterpolateNeeded = false;
			SeriesCollection allSeries = data as SeriesCollection;

			//If need either linear or custom interpolation, we need to store out null values to their corresponding cells for later use in interpolation. Fix for NAS 08.2 HeatMap CR 150.
			for (int i = 0; i < rows; i++)
			{
				IProvideDataPoints points = null;
				ISeries series = null;

				if (allSeries != null && allSeries.Count > i)
				{
					series = allSeries[i];
					points = series.GetPoints();
				}
				
				for (int j = 0; j < cols; j++)
				{
					NumericDataPoint point = null;
					if (points != null && points.Count > j)
						point = points[j] as NumericDataPoint;

					if (point != null)
					{
						if (point.Empty)
							mapValues[i, j] = null;
						else
							mapValues[i, j] = point.Value;
					}
					else
					{
						point = new NumericDataPoint();
						point.Value = data.GetValue(i, j);
						object cellValue = data.GetObjectValue(i, j);
						mapValues[i, j] = cellValue;
						point.Empty = cellValue == null;
					}

					// && binds tighter than ||, so under InterpolateSimple every row is flagged
					// for interpolation whether or not its cell is empty; only InterpolateCustom
					// requires point.Empty.
					if (point.Empty && this.NullHandling == NullHandling.InterpolateCustom || this.NullHandling == NullHandling.InterpolateSimple)
					{
						this.EmptyValues = true;
						isInterpolateNeeded = true;
						if (nullIndexList.IndexOf(i) < 0)
							nullIndexList.Add(i);
					}

					// Row index i is mapped on the X axis and column index j on the Y axis, so a
					// row of data runs along X.
					double xValue = i, yValue = j;
					// The first row and column snap to X.Zero and Y.Zero so the grid lines up with
					// the axis origin instead of with index 0.
					if (i == 0)
						xValue = (double)X.Zero;
					if (j == 0)
						yValue = (double)Y.Zero;

					PointF pt = new PointF( ( float ) X.Map( xValue ), ( float ) Y.Map( yValue ) );
					// Adding 0.5 before the int cast rounds to the nearest pixel for non-negative
					// coordinates, e.g. 12.6 becomes 13.
					array_points[ i, j ] = new Point( ( int ) ( pt.X + 0.5 ), ( int ) ( pt.Y + 0.5 ) );
				}
			}
			//Now we have the points that we need 
			//And we can find a color for all points corresponding to the values
			//Using a simple interpolation to create a 'map' effect
			if (isInterpolateNeeded && NullHandling == NullHandling.InterpolateSimple)
			{
				//Fix for NAS 08.2 HeatMap CR 150
				sKeyEvent.NullValueIndices = (int[])nullIndexList.ToArray(typeof(int));
				sKeyEvent.Values = mapValues;
				sKeyEvent.Type = typeof(Object[]);
				mapValues = (object[,]) this.InterpolateSimple(sKeyEvent);
			}

			for ( int i = 0; i < rows; i++ )
			{
				for ( int j = 0; j < cols; j++ )
				{
					double val = 0.0;
					if (mapValues[i, j] != null)
						double.TryParse(mapValues[i, j].ToString(), NumberStyles.Any, null, out val);
					array_colors[ i, j ] = GetAltitudeColor( min, max, val );
				}
			}
			int subsets = (int)(heatMapApp.RenderQuality);
			
			EmptyAppearance emptyApp = this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Empty ) as EmptyAppearance;

			PrimitiveCollection emptyPoints = new PrimitiveCollection();
			// Cells are spanned between grid points, so rows stop one short and columns run down
			// to 1; each cell uses points i, i+1, j and j-1.
			for ( int i = 0; i < rows - 1; i++ )
			{
				IProvideDataPoints points = null;
				ISeries series = null;

				if (allSeries != null && allSeries.Count > i)
				{
					series = allSeries[i];
					points = series.GetPoints();
				}

				// Columns walk downward because each cell reaches back to column j-1.
				for ( int j = cols - 1; j > 0; j-- )
				{
					NumericDataPoint point = null;
					if (points != null && points.Count > j)
						point = points[j] as NumericDataPoint;

					if (point == null)
					{
						point = new NumericDataPoint();
						object val = data.GetObjectValue(i, j);
						point.Empty = val == null;
					}

					if (point.Empty)
					{
						switch (NullHandling)
						{
							case NullHandling.Zero:
								//fix for NAS 9.2 - Heat Map NullHandling
								this.EmptyValues = true;
								point.Value = 0.0;
								break;

							case NullHandling.DontPlot:
								// continue skips only this cell; the outer row loop goes on.
								continue;
						}
					}
					

					Point ul = array_points[ i, j ];
					Point lr = array_points[ i + 1, j - 1 ];
					Point ur = array_points[ i + 1, j ];
					Point ll = array_points[ i, j - 1 ];

					// RenderQuality below 2 draws one flat box per cell; higher values subdivide
					// the cell through PaintCell.
					if ( subsets < 2 ) 
					{
						//We want to expand out the cell's borders a bit so that there's no border up against another cell (an issue for multidimensional data)
						Rectangle cell = new Rectangle( array_points[ i, j ].X, array_points[ i, j ].Y , ( int ) ( reference_width ), ( int ) ( reference_height ) );
						// Growing the cell by one pixel on every side overlaps its neighbours so
						// no background seam shows between cells.
						cell.Inflate( 1, 1 );
						
						Box box = new Box( cell );
						box.DataPoint = point;
						box.Series = series;

						if ( point.Empty && emptyApp != null )
						{
							box.Empty = true;
							if ( emptyApp.EnablePE )
								box.PE = emptyApp.PE;
							else
							{
								Color fill = array_colors[ i, j ];
								box.PE.Fill = fill;
								box.PE.FillOpacity = fill.A;
								box.PE.Stroke = Color.Transparent;
								box.PE.StrokeOpacity = 0;
							}

							if ( emptyApp.EnableLineStyle )
								box.lineStyle = emptyApp.LineStyle;

							if (emptyApp.PointStyle.Icon != SymbolIcon.None)
								emptyPoints.Add(new DataPoint(new Point(box.rect.X + box.rect.Width / 2, box.rect.Y + box.rect.Height / 2)));
						}
						else
						{
							Color fill = array_colors[ i, j ];
							box.PE.Fill = fill;
							box.PE.FillOpacity = fill.A;
							box.PE.Stroke = Color.Transparent;
							box.PE.StrokeOpacity = 0;
						}

						box.Row = i;
						box.Layer = this;
						box.Column = j;
						box.Chart = ChartCore.ChartType;
						//Caps are the true/false portions for displaying on mouseover. Example: Tooltip, cursor, etc
						if ( !box.Empty )
							box.Caps = PCaps.HitTest | PCaps.Tooltip;
						//Gives the Scene Graph and the Primitive easy access to the data used to get the color of this rect
						//Really we are only storing one point, that being the top left corner, and then we are getting the rest of the points using math
						
						//fix for NAS 8.2 mouseover dataUnit values
						box.Value = getAllFourPointValues( i, j );

						box.Path = this.Path;

						AddToScene(scene, box);
					}
					else 
					{
						// The cell spans from the top-left grid point to the diagonally opposite
						// one, so its size is the absolute pixel distance between them.
						Rectangle cell = new Rectangle( array_points[ i, j ], new Size ( Math.Abs( lr.X - ul.X ), Math.Abs( lr.Y - ul.Y ) ) );
						PaintCell( scene, cell, array_colors[ i, j ], array_colors[ i+1, j ], array_colors[ i, j-1 ], array_colors[ i+1, j-1 ], subsets, i, j, X, Y, point.Empty, emptyApp,emptyPoints );
						object[] vals = getAllFourPointValues( i, j );
						DrawText( scene, cell, TextPosition.TOP_LEFT, vals, i, j, heatMapApp );
						DrawText( scene, cell, TextPosition.BOTTOM_LEFT, vals, i, j, heatMapApp );
						DrawText( scene, cell, TextPosition.TOP_RIGHT, vals, i, j, heatMapApp );
						DrawText( scene, cell, TextPosition.BOTTOM_RIGHT, vals, i, j, heatMapApp );
					}
				}
			}
			
 
			// Empty-cell markers are collected during drawing and added as one point set after all
			// the cells.
			if (emptyApp != null && emptyPoints.Count > 0 && emptyApp.EnablePoint)
			{
				PointSet points = null;

				if ( SymbolIcon.Character == emptyApp.PointStyle.Icon )
					points = new PointSet( (DataPoint[]) emptyPoints.ToArray( typeof( DataPoint ) ), emptyApp.PointStyle.CharacterFont, emptyApp.PointStyle.Character );
				else
					points = new PointSet( (DataPoint[]) emptyPoints.ToArray( typeof( DataPoint ) ), emptyApp.PointStyle.Icon, emptyApp.PointStyle.IconSize );

				points.PE = emptyApp.PointPE;
				scene.Add( points );
			}
				
			// Smoothing is turned off while cells are drawn so their edges stay hard, and restored
			// here for the layers after this one.
			gc = new GraphicsContext();
			if( this.component != null ) 
				gc.SetRenderingMode( this.component.SmoothingMode );
			else
				gc.SetRenderingMode( SmoothingMode.AntiAlias );
            
			gc.Path = Path;
			scene.Add( gc );
		}

		//Gives the color in the middle of four colors
		private Color ScaleColor( Color color1, Color color2, Color color3, Color color4 )
		{
			// Averaging two pair averages gives the mean of the four colors apart from integer
			// truncation.
			return ScaleColor( ScaleColor( color1, color2 ), ScaleColor( color3, color4 ) );
		}
		
		private Box GetBox( Rectangle cell, bool empty, EmptyAppearance emptyApp, IList emptyPoints, Color color1, Color color2, Color color3, Color color4, int row, int column )
		{
			Color fill = ScaleColor( color1, color2, color3, color4 );
			Box box = new Box( cell );

			if (empty && emptyApp != null)
			{
				//This box is empty, and we want to treat it as such
				box.Empty = true;
				if ( emptyApp.EnablePE )
					box.PE = emptyApp.PE;
				else
				{
					box.PE.Fill = fill;
					box.PE.FillOpacity = fill.A;
					box.PE.Stroke = Color.Transparent;
					box.PE.StrokeOpacity = 0;
				}

				if ( emptyApp.EnableLineStyle )
					box.lineStyle = emptyApp.LineStyle;

				if (emptyApp.PointStyle.Icon != SymbolIcon.None)
					emptyPoints.Add(new DataPoint(new Point(box.rect.X + box.rect.Width / 2, box.rect.Y + box.rect.Height / 2)));
			}
			else
			{
				box.PE.Fill = fill;
				box.PE.FillOpacity = fill.A;
				box.PE.Stroke = Color.Transparent;
				box.PE.StrokeOpacity = 0;
			}

			
			box.Row = row;
			box.Column = column;

			//Caps are the true/false portions for displaying on mouseover. Example: Tooltip, cursor, etc
			if ( !box.Empty)
				box.Caps = PCaps.HitTest | PCaps.Tooltip;
			
			box.Chart = ChartCore.ChartType;
			box.Layer = this;
			//Gives the Scene Graph and the Primitive easy access to the data used to get the color of this rect
			//Really we are only storing one point, that being the top left corner, and then we are getting the rest of the points using math
			box.Path = Path;
			//fix for NAS 8.2 mouseover dataUnit values
			box.Value = getAllFourPointValues( row, column );
			return box;
		}

		//This method essentially does a midpoint displacement algorithm on the color for a rectangle so that it looks all nice and pretty with smooth transitions.
		//Subsets tells how many more times we iterate to increase the resolution of the map by even further smoothing out the colors (ect...)
		protected void PaintCell( SceneGraph scene , Rectangle cell, Color topLeftColor, Color topRightColor, Color bottomLeftColor, Color bottomRightColor, int subsets, int i, int j, IAdvanceAxis X, IAdvanceAxis Y )
		{
			PaintCell( scene, cell, topLeftColor, topRightColor, bottomLeftColor, bottomRightColor, subsets, i, j, X, Y, false, null, null );
		}

		/// <summary>
		/// This method essentially does a midpoint displacement algorithm on the color for a rectangle so that it looks all nice and pretty with smooth transitions.
		/// </summary>
		/// <param name="subsets">The level of subdivision</param>
		private void PaintCell( SceneGraph scene, Rectangle cell, Color topLeftColor, Color topRightColor, Color bottomLeftColor, Color bottomRightColor, int subsets, int i, int j, IAdvanceAxis X, IAdvanceAxis Y, bool empty, EmptyAppearance emptyApp, PrimitiveCollection emptyPoints )
		{
			// topMiddle and bottomMiddle are taken across the diagonals, and middle averages them
			// to give the cell center.
			Color topMiddle = this.ScaleColor( topLeftColor, bottomRightColor );
			Color bottomMiddle = this.ScaleColor( bottomLeftColor, topRightColor );
			Color middle = this.ScaleColor( topMiddle, bottomMiddle );

			Color left = this.ScaleColor( topLeftColor, bottomLeftColor );
			Color right = this.ScaleColor( topRightColor, bottomRightColor );
			Color top = this.ScaleColor( topLeftColor, topRightColor );
			Color bottom = this.ScaleColor( bottomLeftColor, bottomRightColor );

			// Halves round up, so an odd width of 41 gives halves of 21 and the right half reaches
			// one pixel past the cell.
			int halfWidth = ( int ) ( cell.Width / 2.0 + 0.5 );
			int halfHeight = ( int ) ( cell.Height / 2.0 + 0.5); 
			Rectangle r1 = new Rectangle( cell.Left, cell.Top, halfWidth, halfHeight );
			Rectangle r2 = new Rectangle( cell.Left + halfWidth, cell.Top, halfWidth, halfHeight );
			Rectangle r3 = new Rectangle( cell.Left, cell.Top + halfHeight, halfWidth, halfHeight );
			Rectangle r4 = new Rectangle( cell.Left + halfWidth, cell.Top + halfHeight, halfWidth, halfHeight );

			// Each level splits the cell into four, so subsets = n yields 4^n boxes per cell; at 1
			// the quadrants become boxes.
			if ( subsets > 1 ) 
			{
				PaintCell( scene, r1, topLeftColor, top, left, middle, subsets - 1, i, j, X, Y, empty, emptyApp, emptyPoints );
				PaintCell( scene, r2, top, topRightColor, middle, right, subsets - 1, i, j, X, Y, empty, emptyApp, emptyPoints);
				PaintCell( scene, r3, left, middle, bottomLeftColor, bottom, subsets - 1, i, j, X, Y, empty, emptyApp, emptyPoints );
				PaintCell( scene, r4, middle, right, bottom, bottomRightColor, subsets - 1, i, j, X, Y, empty, emptyApp, emptyPoints );
			}
			else 
			{
				// Each leaf box takes the average of its own corner color, the center and the two
				// adjacent edge midpoints.
				scene.Add( GetBox( r1, empty, emptyApp, emptyPoints, topLeftColor, middle, top, left, i, j ) );
				scene.Add( GetBox( r2, empty, emptyApp, emptyPoints, topRightColor, middle, top, right, i, j ) );
				scene.Add( GetBox( r3, empty, emptyApp, emptyPoints, bottomLeftColor, middle, bottom, left, i, j) );
				scene.Add( GetBox( r4, empty, emptyApp, emptyPoints, bottomRightColor, middle, bottom, right, i, j) );
			}
		}

		private void DrawText( SceneGraph scene, Rectangle rect, TextPosition textPosition, 
			object[] vals, int row, int column, HeatMapChartAppearance heatMapApp)
		{
            Point TopLeftPoint = new Point(rect.X, rect.Y);
			Point TopRightPoint = new Point(rect.X + rect.Width, rect.Y);
			Point BottomLeftPoint = new Point(rect.X , rect.Y + rect.Height);
			Point BottomRightPoint = new Point(rect.X + rect.Width, rect.Y +  rect.Height);
			
			Infragistics.UltraChart.Core.Primitives.Text label = null;

			if( textPosition == TextPosition.TOP_LEFT)
			{
				for (int i = 0; i < heatMapApp.ChartText.Count; i++)
				{
					if ( ((ChartTextAppearance)heatMapApp.ChartText[i]).Match(row, column) &&
						((ChartTextAppearance)heatMapApp.ChartText[i]).Visible )
					{
						putText(TopLeftPoint, scene, ((ChartTextAppearance)heatMapApp.ChartText[i]), vals[0]);
					}
				}
			}
			else if( textPosition == TextPosition.TOP_RIGHT)
			{
				for (int i = 0; i < heatMapApp.ChartText.Count; i++)
				{
					if ( ((ChartTextAppearance)heatMapApp.ChartText[i]).Match(row, column) &&
						((ChartTextAppearance)heatMapApp.ChartText[i]).Visible)
					{
						putText(TopRightPoint, scene, ((ChartTextAppearance) heatMapApp.ChartText[i]), vals[1]);
					}
				}
			}
			else if( textPosition == TextPosition.BOTTOM_LEFT)
			{
				for (int i = 0; i < heatMapApp.ChartText.Count; i++)
				{
					if ( ((ChartTextAppearance)heatMapApp.ChartText[i]).Match(row, column) &&
						((ChartTextAppearance)heatMapApp.ChartText[i]).Visible)
					{
						putText(BottomLeftPoint, scene, ((ChartTextAppearance) heatMapApp.ChartText[i]), vals[2]);
					}
				}
			}
			else if( textPosition == TextPosition.BOTTOM_RIGHT)
			{
				for (int i = 0; i < heatMapApp.ChartText.Count; i++)
				{
					if ( ((ChartTextAppearance)heatMapApp.ChartText[i]).Match(row, column) 
						&& ((ChartTextAppearance)heatMapApp.ChartText[i]).Visible )
					{
						putText(BottomRightPoint, scene, ((ChartTextAppearance) heatMapApp.ChartText[i]), vals[3]);
					}
				}
			}
			

			if( label != null)
				scene.Add( label );
		}

		private void putText( Point location, SceneGraph scene, ChartTextAppearance chartTextAppearance, object val )
		{
			string format = chartTextAppearance.ItemFormatString;
			// DATA_VALUE is replaced in the shared environment before formatting, so each label
			// reads the value set just before it.
			this.ChartCore.Environment[ "DATA_VALUE" ] = val;
			string text = LabelFormatter.replaceKeywords( this.Core.Environment, format );

			LabelStyle style = new LabelStyle();
			style.Font = chartTextAppearance.ChartTextFont;
			style.FontColor = chartTextAppearance.FontColor;
			style.VerticalAlign = chartTextAppearance.VerticalAlign;
			style.HorizontalAlign = chartTextAppearance.HorizontalAlign;

			Infragistics.UltraChart.Core.Primitives.Text label = new Infragistics.UltraChart.Core.Primitives.Text( location, text, style );
			scene.Add( label );
		}

		protected Color GetAltitudeColor( Color startColor, Color endColor, double val )
		{
			if ( startColor.Equals(endColor) )
				return startColor;
	
			else {
				// difference is the Euclidean RGB distance between the end colors. Colors that
				// differ only in alpha, or equal data minimum and maximum, give the start color.
				int difference = (int)Math.Floor(Math.Sqrt((endColor.R - startColor.R) *
					(endColor.R - startColor.R) + (endColor.G - startColor.G) *
					(endColor.G - startColor.G) + (endColor.B - startColor.B) *
					(endColor.B - startColor.B)));
				if ( difference == 0 || data.GetDataMax() == data.GetDataMin() )
					return startColor;

				//Multiplier times difference is the full unadjusted delta of the colors
				double multiplier = ( val - data.GetDataMin() ) / ( data.GetDataMax() - data.GetDataMin() );
				// Example: a distance of 100 and a value halfway through the range give diff 50,
				// which moves each channel half of its way.
				int diff = ( int )(difference * multiplier);

				int deltaR = startColor.R + diff * (endColor.R - startColor.R) / difference;
				int deltaG = startColor.G + diff * (endColor.G - startColor.G) / difference;
				int deltaB = startColor.B + diff * (endColor.B - startColor.B) / difference;

				#region To Adjust colors not within range.
				/* If we do not adjust colors by range(255, 0..), 
					they would not range and sometimes would by over 255 or below 0,
					which does not make sense.*/
				deltaR = deltaR<=255 ? deltaR : 255;
				// Values outside the data range push the multiplier beyond 0..1, so channels are
				// clamped to what Color.FromArgb accepts.
				deltaG = deltaG<=255 ? deltaG : 255;
				deltaB = deltaB<=255 ? deltaB : 255;

				deltaR = deltaR >= 0 ? deltaR : 0;
				deltaG = deltaG >= 0 ? deltaG : 0;
				deltaB = deltaB >= 0 ? deltaB : 0;
				#endregion

				// Alpha is always taken from the start color.
				Color result = Color.FromArgb( startColor.A, deltaR, deltaG, deltaB );
				return result;
			}
		}

		//Helper methods for the different shading algorithms. Gives some color that is in the middle from two colors
		protected Color ScaleColor( Color startColor, Color endColor )
		{
			// Integer division truncates each channel, e.g. 255 and 0 give 127; alpha comes only
			// from the first color.
			Color result = Color.FromArgb( startColor.A, ( startColor.R + endColor.R )/2 , ( startColor.G + endColor.G ) / 2, ( startColor.B + endColor.B ) / 2 );
			return result;
		}

		/// <summary>
		/// Returns the message shown when the data is invalid for this chart type.
		/// </summary>
		public override string GetDataInvalidMessage()
		{
			return SR.GetString("SR_1013");
		}

		protected override void ValidateDataForChart()
		{
			// At least two rows and two columns are needed because every cell spans two grid
			// points in each direction.
			if( data.GetColumnCount() < 2 || data.GetRowCount() < 2 )
		
			{
				dataIsValid = false;
				return;
			}

			dataIsValid = true;
		}

		private void AddToScene(SceneGraph scene, Box box)
		{
			scene.Add(box);

			HeatMapChartAppearance heatMapApp = (HeatMapChartAppearance)this.GetAppearance();

			//Calculate CellBox Average Value
			double AvgValue = double.NaN;

			if(box.Value is object[])
			{
				object[] vals = (object[])box.Value;
				if (vals.Length == 4 && 
					vals[0] is double && 
					vals[1] is double && 
					vals[2] is double && 
					vals[3] is double)
				{
					// The average is computed only when all four corners are boxed doubles;
					// otherwise the label receives NaN.
					AvgValue = ((double)vals[0] + (double)vals[1] + (double)vals[2] + (double)vals[3]) / 4.0;
				}
			}

			for (int i = 0; i < heatMapApp.ChartText.Count; i++)
			{
				if ( ((ChartTextAppearance)heatMapApp.ChartText[i]).Match(box.Row, box.Column) &&
					((ChartTextAppearance)heatMapApp.ChartText[i]).Visible)
				{
					// The row and column are put into the environment before putText so the label
					// format can refer to them.
					Core.Environment[ "DATA_COLUMN" ] = box.Column;
					Core.Environment[ "DATA_ROW" ] = box.Row;

					Point center = new Point(box.rect.X + box.rect.Width / 2, box.rect.Y + box.rect.Height / 2);
					putText(center, scene, (ChartTextAppearance)heatMapApp.ChartText[i], AvgValue);
				}
			}
		}
	}
}
