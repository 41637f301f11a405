/*
 * Builds a 3D point chart. FillSceneGraph gets padded per-axis extents from MinMaxValues, then
 * lets custom axis ranges and smart scaling adjust them. It builds a Scene3D sized by the view
 * scale and adds gridlines, strip lines and labels through SetSceneElements. Each in-range point
 * then becomes an icon in an AreaLineChart3D, whose fill and outline primitives go to
 * PreparePathPrimitives. Data is either a SeriesCollection of XYZ series or a table whose columns
 * 0, 1 and 2 hold X, Y and Z. ValidateDataForChart rejects data that has neither shape.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Layers;

namespace Infragistics.UltraChart.Core.Layers {
	/// <summary>
	/// Summary description for Point3DLayer.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Point3DLayer : ChartLayer3D		{

		public Point3DLayer( IChartComponent component, ChartCore core ) : base( component, core )
		{
		}

		/// <summary>
		/// FillSceneGraph casts this result to PointChart3DAppearance to read the icon shape and
		/// size.
		/// </summary>
		public override ChartAppearance GetAppearance( ) {
			return component.GetChartAppearance( ChartAppearanceTypes.Point3D );
		}

		public override void FillSceneGraph( SceneGraph scene ) {
			DataAppearance	dataApp		= (DataAppearance)component.GetChartAppearance( ChartAppearanceTypes.Data );
			View3DAppearance	view3DApp = (View3DAppearance)component.GetChartAppearance( ChartAppearanceTypes.View3D );
			PointChart3DAppearance	cyl3DApp	= (PointChart3DAppearance)GetAppearance( );
			ColorAppearance		colApp		= (ColorAppearance)component.GetChartAppearance( ChartAppearanceTypes.Color );
			int row_count = data.GetRowCount( );
			int col_count = data.GetColumnCount( );
			AxisAppearance AxisXApp = (AxisAppearance) component.GetChartAppearance(ChartAppearanceTypes.AxisX );
			AxisAppearance AxisYApp = (AxisAppearance) component.GetChartAppearance(ChartAppearanceTypes.AxisY );
			AxisAppearance AxisZApp = (AxisAppearance) component.GetChartAppearance(ChartAppearanceTypes.AxisZ);
			double intervalx = 0;
			double intervaly = 0;
			double intervalz = 0;
			double minX;
			double minY;
			double minZ;
			double maxX;
			double maxY;
			double maxZ;
			// The extents come back padded by 20% on each side. A custom range replaces them only
			// when RangeMin < RangeMax, so an equal or inverted custom range is ignored.
			MinMaxValues(out minX, out minY, out minZ, out maxX, out maxY, out maxZ);

			if (AxisXApp.RangeType == AxisRangeType.Custom && AxisXApp.RangeMin<AxisXApp.RangeMax) {
				minX				= AxisXApp.RangeMin;
				maxX				= AxisXApp.RangeMax;
			}
			if (AxisYApp.RangeType == AxisRangeType.Custom && AxisYApp.RangeMin<AxisYApp.RangeMax) {
				minY				= AxisYApp.RangeMin;
				maxY				= AxisYApp.RangeMax;
			}
			if (AxisZApp.RangeType == AxisRangeType.Custom && AxisZApp.RangeMin<AxisZApp.RangeMax) {
				minZ				= AxisZApp.RangeMin;
				maxZ				= AxisZApp.RangeMax;
			}

			// Smart scaling can move the extents and sets that axis's interval; with any other
			// style the interval stays 0.
			if ( AxisYApp.TickmarkStyle == AxisTickStyle.Smart) {
				AxisSmartScale(ref minY, ref maxY, out intervaly );
			}
			if ( AxisXApp.TickmarkStyle == AxisTickStyle.Smart) {
				AxisSmartScale(ref minX, ref maxX, out intervalx );
			}
			if ( AxisZApp.TickmarkStyle == AxisTickStyle.Smart) {
				AxisSmartScale(ref minZ, ref maxZ, out intervalz );
			}

			object objVal = null;

			ChartGridAppearance gridApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Axis) as ChartGridAppearance;
			Color backColor = gridApp.BackColor;

			// View scale is a percentage shrunk by 0.8, so Scale 100 gives 0.8, or 0.4 when
			// halved. The bounds are centred in outerBounds, raised by a tenth of its height, and
			// the scene depth equals the bounds width.
			float scale = view3DApp.Scale/100*0.8f;
			if (ShouldDecreaseScale()) scale = scale/2;
			RectangleF bounds = new RectangleF( outerBounds.X+outerBounds.Width*(1-scale)/2, outerBounds.Y-outerBounds.Height*0.1f+outerBounds.Height*(1-scale)/2, outerBounds.Width*scale, outerBounds.Height*scale );
			float thick = bounds.Width;
			Scene3D scene3D = new Scene3D( bounds, thick, 5, minX, maxX, minY, maxY, minZ, maxZ , backColor);

			// Without a smart Z interval this falls back to a twentieth of the Z span; for
			// example, Z from 0 to 100 gives 5.
			double ltki;
			if (intervalz == 0)
				ltki = ( maxZ - minZ ) / 20;
			else
				ltki = intervalz;
			double ltki2 = ltki;

			SetSceneElements(scene3D, minX, minY, minZ, maxX, maxY, maxZ, intervalx, intervaly, intervalz, this);

			// Any icon value other than the four tested falls through to a sphere.
			AreaLineType iconShape = AreaLineType.PointCube;
			if (cyl3DApp.Icon == SymbolIcon3D.Cube)
				iconShape = AreaLineType.PointCube;
			else if (cyl3DApp.Icon == SymbolIcon3D.Diamond)
				iconShape = AreaLineType.PointDiamond;
			else if (cyl3DApp.Icon == SymbolIcon3D.Pyramid)
				iconShape = AreaLineType.PointPyramid;
			else if (cyl3DApp.Icon == SymbolIcon3D.PyramidDown)
				iconShape = AreaLineType.PointPyramidDown;
			else
				iconShape = AreaLineType.PointSphere;

			// Large maps to 2, Medium to 1 and every other size to 0.
			float iconSize;
			if (cyl3DApp.IconSize == SymbolIconSize.Large)
				iconSize = 2f;
			else if (cyl3DApp.IconSize == SymbolIconSize.Medium)
				iconSize = 1f;
			else
				iconSize = 0.0f;


			double value = 0;
			double valueY = 0;
			double valueZ = 0;

			// The X rotation is offset by 114 degrees before it is converted to radians; the Y and
			// Z rotations are converted directly. minY is passed in two argument positions.
			AreaLineChart3D cylList = new AreaLineChart3D( scene3D, (float)((view3DApp.XRotation-114) / 180 * Math.PI), (float)(view3DApp.YRotation / 180 * Math.PI), (float)(view3DApp.ZRotation / 180 * Math.PI), (int)view3DApp.Perspective, ltki2, iconSize, minY, maxY, false, view3DApp.Outline, minY, iconShape );
			SeriesCollection series = data as SeriesCollection;
			objVal = null;
			// Table data is walked as a single pass with k = 0, where each row is one point.
			int numSeries;
			if (series != null)
				numSeries = series.Count;
			else
				numSeries = 1;
			for (int k=0; k<numSeries; k++) {
				ISeries chartSeries = null;
				if (series != null && series.Count>k) 
					chartSeries = series[ k ];
				int numPoints;
				if (chartSeries != null)
					numPoints = chartSeries.GetPoints().Count;
				else
					numPoints = row_count;
				for ( int i = 0; i < numPoints; i++ ) {
					XYZDataPoint xyzDP = null;
					// In series data, a point that is not an XYZDataPoint is skipped without being
					// drawn.
					if (chartSeries != null) {
						xyzDP = chartSeries.GetPoints()[i] as XYZDataPoint;
						objVal = xyzDP;
						if (xyzDP==null)
							continue;
						value = xyzDP.ValueX;
						valueY = xyzDP.ValueY;
						valueZ = xyzDP.ValueZ;
					}
					else {
						// GetData returns true when the row has no usable values, and that row is
						// skipped. objVal is never set on this path, so colours come from the
						// colour model or skin.
						if (GetData( i, k, ref objVal, ref value, ref valueY, ref valueZ))
							continue;
						xyzDP = new XYZDataPoint( value, valueY, valueZ, "", false );
					}

					Color clrFill;
					Color clrOutline;
					// With table data, colours are indexed by row; with series data, by series
					// first and then by point.
					if (numSeries == 1 && series == null)
						GetColors( out clrFill, out clrOutline, ChartColorModel, i, 0, valueY, colApp, objVal, data );
					else
						GetColors( out clrFill, out clrOutline, ChartColorModel, k, i, valueY, colApp, objVal, data );

					// Points outside the final axis ranges are dropped rather than clipped. i and
					// k are still passed, so the surviving points keep their original indices.
					if( valueY >= minY && valueY <= maxY && value >= minX && value <= maxX && valueZ >= minZ && valueZ <= maxZ )
						cylList.Add( i, k, value, valueY, valueZ, 0, clrFill, clrOutline, xyzDP, chartSeries );
				}
			}
			
			// Initialize runs before any primitives are requested from the list.
			cylList.Initialize( );

			ArrayList fillPrims = cylList.GetFillPrimitives( view3DApp.Light, false );
			ArrayList outlinePrims = cylList.GetOutlinePrimitives( );

			// Renders the labels that SetAxisElements queued on scene3D.
			scene3D.AddLabels(bounds, scene, OuterBound);

			ChartType chartType = ChartType.PointChart3D;


			PreparePathPrimitives(outlinePrims, fillPrims, colApp, scene, view3DApp, chartType);
		}


		/// <summary>
		/// Appearances are read from chartLayer's component. Each secondary axis reuses the extents
		/// and interval of its primary axis; only its appearance differs.
		/// </summary>
		internal void SetSceneElements(Scene3D scene3D, double minX, double minY, double minZ, double maxX, double maxY, double maxZ, double intervalX, double intervalY, double intervalZ, ChartLayer3D chartLayer) {
			AxisAppearance AxisXApp = (AxisAppearance) chartLayer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisX );
			AxisAppearance AxisYApp = (AxisAppearance) chartLayer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY);
			AxisAppearance AxisZApp = (AxisAppearance) chartLayer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisZ );
			AxisAppearance AxisX2App = (AxisAppearance) chartLayer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisX2);
			AxisAppearance AxisY2App = (AxisAppearance) chartLayer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY2);
			AxisAppearance AxisZ2App = (AxisAppearance) chartLayer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisZ2);

			SetAxisElements(scene3D, minX, maxX, intervalX, AxisXApp, chartLayer, Axis3DNew.X);
			SetAxisElements(scene3D, minY, maxY, intervalY, AxisYApp, chartLayer, Axis3DNew.Y);
			SetAxisElements(scene3D, minZ, maxZ, intervalZ, AxisZApp, chartLayer, Axis3DNew.Z);

			SetAxisElements(scene3D, minX, maxX, intervalX, AxisX2App, chartLayer, Axis3DNew.X2);
			SetAxisElements(scene3D, minY, maxY, intervalY, AxisY2App, chartLayer, Axis3DNew.Y2);
			SetAxisElements(scene3D, minZ, maxZ, intervalZ, AxisZ2App, chartLayer, Axis3DNew.Z2);
		}

		/// <summary>
		/// A zero span is widened by one so the percentage spacing is not zero. For example, the
		/// Percentage style at 10 on a 0 to 50 range gives a spacing of 5.
		/// </summary>
		internal void SetAxisElements(Scene3D scene3D, double min, double max, double interval, AxisAppearance app, ChartLayer3D chartLayer, Axis3DNew axisType) {
			if (min == max) max = min+1;
			int num_columns = chartLayer.GetData( ).GetColumnCount( );
			int num_rows = chartLayer.GetData( ).GetRowCount( );

			double ltki = 0;

			AxisTickStyle LastKnownStyle = app.TickmarkStyle;
			switch ( LastKnownStyle ) {
				case AxisTickStyle.DataInterval:
					ltki = app.TickmarkInterval;
					break;
				case AxisTickStyle.Percentage:
					ltki = ( ( max - min ) * app.TickmarkPercentage / 100 );
					break;
				case AxisTickStyle.Smart:
					ltki = interval;
					break;
				default:
					break;
			}


			// A spacing of zero or less, including every unhandled tick style, adds nothing to the
			// scene; the loops below would not advance with such a step.
			if (ltki <= 0) return;

			if ( app.MajorGridLines.Visible == true ) {
				// A gridline is drawn at min and at each step after it. Because the steps add up
				// in floating point, the line at max can be missed.
				for (double j = min; j <= max; j += ltki) {
					Color clrTickmarks = Color.FromArgb( (int)(app.MajorGridLines.AlphaLevel), app.MajorGridLines.Color );
					scene3D.AddGridline( axisType, j, clrTickmarks, Column3DLayer.GetDashStyle(app.MajorGridLines.DrawStyle), app.MajorGridLines.Thickness );
				}
			}

			if (app.StripLines.Visible == true) {
				// Each strip is one spacing wide and starts every Interval spacings. Stopping at
				// max minus one spacing keeps a strip from running past max.
				for ( double j=min; j <= max-ltki; j += ltki*app.StripLines.Interval ) {
					Color clrTickmarks = Color.FromArgb( (int)(app.StripLines.PE.FillOpacity), app.StripLines.PE.Fill );
					// Strips with a transparent fill are skipped.
					if (app.StripLines.PE.Fill != Color.Transparent)
						scene3D.AddStripline( axisType, j, ltki, clrTickmarks );
				}
			}

			if ( app.Labels.Visible == true ) {
				// The loop reaches half a step beyond max and clamps j to max. For example, 0 to
				// 10 with step 4 labels 0, 4 and 8, then 12 is clamped to 10, and 14 ends the
				// loop.
				for (double j = min; j <= max+ltki/2; j += ltki) {
					if (j > max) j = max;
					String itemLabel = j.ToString( );

					String formatString = app.Labels.ItemFormatString;
                    LabelStyle ls = app.Labels.LabelStyle.Copy();
					// These environment keys are set before replaceKeywords, so the format string
					// can refer to them.
					chartLayer.ChartCore.Environment[ "ITEM_LABEL" ] = itemLabel;
					chartLayer.ChartCore.Environment[ "DATA_VALUE" ] = j;
					chartLayer.ChartCore.Environment[ "LABEL_RENDER_LOCATION" ] = LabelRenderLocation.Axis;
					itemLabel = LabelFormatter.replaceKeywords( chartLayer.ChartCore.Environment, formatString );
					Text text = new Text( new Rectangle( 0, 0, 0, 0 ), itemLabel, ls );
					text.Path = "Grid.";
					// For any axis number other than X, Y or Z, the path stays "Grid.".
					switch (app.axisNumber) {
						case AxisNumber.X_Axis:
							text.Path += "X";
							break;
						case AxisNumber.Y_Axis:
							text.Path += "Y";
							break;
						case AxisNumber.Z_Axis:
							text.Path += "Z";
							break;
					}
					Color clrTickmarks = Color.FromArgb( (int)(app.MajorGridLines.AlphaLevel), app.MajorGridLines.Color );

					scene3D.AddLabel( axisType, j, text );
				}
			}
		}


		/// <summary>
		/// Returns true when there is nothing to read and false once x, y and z are set. For series
		/// data, row picks the series and column picks the point. For table data, columns 0 to 2
		/// are read and column is ignored.
		/// </summary>
		internal bool GetData( int row, int column, ref object objectValue, ref double x, ref double y, ref double z ) {
			SeriesCollection series = data as SeriesCollection;
			if (series != null && series.Count>row && series[row] as XYZSeries != null && series[ row ].GetPoints( ).Count > column ) {
				XYZDataPoint dp = ((XYZSeries)series[ row ]).Points[ column ];
				x = dp.ValueX;
				y = dp.ValueY;
				z = dp.ValueZ;
			} else if (data.GetRowCount()>row && data.GetColumnCount( ) > 2) {
				x = data.GetValue( row, 0 );
				y = data.GetValue( row, 1 );
				z = data.GetValue( row, 2 );
			} else return true;
			return false;
		}

		internal void MinMaxValues(out double minX, out double minY, out double minZ, out double maxX, out double maxY, out double maxZ) {
			minX = double.MaxValue;
			minY = double.MaxValue;
			minZ = double.MaxValue;
			maxX = double.MinValue;
			maxY = double.MinValue;
			maxZ = double.MinValue;

			// Only XYZ series contribute to the extents; other series types are ignored.
			if (data is SeriesCollection) {
				SeriesCollection sc = data as SeriesCollection;
				foreach (SeriesBase sb in sc) {
					if (sb is XYZSeries) {
						XYZSeries xyzs = sb as XYZSeries;
						foreach (XYZDataPoint xyzp in xyzs.Points) {
							minX = Math.Min(minX, xyzp.ValueX);
							minY = Math.Min(minY, xyzp.ValueY);
							minZ = Math.Min(minZ, xyzp.ValueZ);
							maxX = Math.Max(maxX, xyzp.ValueX);
							maxY = Math.Max(maxY, xyzp.ValueY);
							maxZ = Math.Max(maxZ, xyzp.ValueZ);
						}
					}
				}
			} 
			else {
				int rows = data.GetRowCount();
				for (int i=0; i<rows; i++) {
					minX = Math.Min(minX, data.GetValue(i, 0));
					minY = Math.Min(minY, data.GetValue(i, 1));
					minZ = Math.Min(minZ, data.GetValue(i, 2));
					maxX = Math.Max(maxX, data.GetValue(i, 0));
					maxY = Math.Max(maxY, data.GetValue(i, 1));
					maxZ = Math.Max(maxZ, data.GetValue(i, 2));
				}
			}

			// For example, X from 10 to 20 pads by 2, giving 8 to 22. A zero span pads by 1, so a
			// single value 5 gives 4 to 6.
			double addOnX = (maxX-minX)*0.20;
			double addOnY = (maxY-minY)*0.20;
			double addOnZ = (maxZ-minZ)*0.20;
			if (addOnX == 0.0) addOnX++;
			if (addOnY == 0.0) addOnY++;
			if (addOnZ == 0.0) addOnZ++;
			minX -= addOnX;
			maxX += addOnX;
			minY -= addOnY;
			maxY += addOnY;
			minZ -= addOnZ;
			maxZ += addOnZ;
      }

		/// <summary>
		/// Colour precedence: the point's own paint element first, then the series paint elements,
		/// then the colour model, which a custom skin overrides.
		/// </summary>
		internal void GetColors( out Color clrFill, out Color clrOutline, Core.ColorModel.IColorModel chartColorModel, int row, int column, double val, ColorAppearance colApp, object objectValue, IChartData data ) {
			if ( objectValue is XYZDataPoint ) {
				XYZDataPoint xyzDP = objectValue as XYZDataPoint;
				SeriesCollection sc = data as SeriesCollection;
				XYZSeries xyzS = sc[ row ] as XYZSeries;
				if ( xyzDP.PE.ElementType != PaintElementType.None ) {
					clrFill = Color.FromArgb( (int)(xyzDP.PE.FillOpacity), xyzDP.PE.Fill );
					clrOutline = Color.FromArgb( (int)(xyzDP.PE.StrokeOpacity), xyzDP.PE.Stroke );
					return;
				}
				if ( xyzS != null ) {
					if ( xyzS.PEs.Count > 0 ) {
						// Series paint elements cycle by point index; for example, with 3
						// elements, point 7 uses element 1.
						int index = column % xyzS.PEs.Count;
						if ( xyzS.PEs[ index ].ElementType != PaintElementType.None ) {
							clrFill = Color.FromArgb( (int)(xyzS.PEs[ index ].FillOpacity), xyzS.PEs[ index ].Fill );
							clrOutline = Color.FromArgb( (int)(xyzS.PEs[ index ].StrokeOpacity), xyzS.PEs[ index ].Stroke );
							return;
						}
					}
				}
			}

			clrFill = chartColorModel.getFillColor( row, column, val );
			clrOutline = chartColorModel.getOutlineColor( row, column, val );

			// With a custom skin, the colour is chosen by row (the series) when ApplyRowWise is
			// set, otherwise by column (the point), taken modulo the skin's element count.
			if( colApp.ModelStyle == ColorModels.CustomSkin )
			{
				if( colApp.Skin.PEs.Count > 0 )
				{
					int index = row;
					if(!colApp.Skin.ApplyRowWise )
						index = column;

					index %= colApp.Skin.PEs.Count;

					clrFill = Color.FromArgb( (int)(colApp.Skin.PEs[ index ].FillOpacity), colApp.Skin.PEs[ index ].Fill );
					clrOutline = Color.FromArgb( (int)(colApp.Skin.PEs[ index ].StrokeOpacity), colApp.Skin.PEs[ index ].Stroke );
				}
			}
		}

		/// <summary>
		/// Bubble3DLayer runs only the base validation and returns. Otherwise series data needs at
		/// least one XYZSeries, and table data needs a row and at least three columns. The &amp;=
		/// keeps any failure from the base check.
		/// </summary>
		protected override void ValidateDataForChart() {
			base.ValidateDataForChart();
			if (this is Bubble3DLayer) return;
			SeriesCollection scols = data as SeriesCollection;
			XYZSeries sb = null;
			if (scols != null) {
				foreach (ISeries s in scols) {
					sb = s as XYZSeries;
					if (sb != null) break;
				}
				dataIsValid &= sb != null;
			}
			else dataIsValid &= (data.GetRowCount()>0 && data.GetColumnCount()>2);
		}
	}
}
