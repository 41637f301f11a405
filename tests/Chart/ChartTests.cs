/*
 * Tests for the UltraChart control, written with xUnit. Most tests build a chart, bind it to the
 * four-month table from Table() or to a table of their own, and save it as a PNG or SVG. They then
 * check the scene-graph primitives that a FillSceneGraph handler copied out during that render, or
 * the pixels of the image. The handler has to be attached before DataBind and SaveTo, because the
 * primitives are only handed over while the scene is built. Some tests host the chart on a shown
 * form and reach the private members ProcessTooltip, HideTooltip and ttplayer through reflection,
 * so these tests break if those members are renamed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using Xunit;

namespace Tests.Chart
{
	/// <summary>
	/// Each test builds its own chart and table. Only the static helpers are shared, and none of
	/// them keeps state between tests.
	/// </summary>
	public class ChartTests
	{
		[Fact]
		public void EmptyArrayDataSourceDrawsAnEmptyChart()
		{
			UltraChart chart = new UltraChart { Width = 500, Height = 350, ChartType = ChartType.ColumnChart };
			// An empty array as the source must still render: the test only asks that SaveTo
			// writes some bytes rather than throwing.
			chart.Data.DataSource = new object[0];
			chart.Data.DataBind();
			MemoryStream png = new MemoryStream();
			chart.SaveTo(png, ImageFormat.Png);
			Assert.True(png.Length > 0);
		}

		[Fact]
		public void ArrayOfRowsTakesItsRowLabelsFromTheTextColumn()
		{
			List<Primitive> seen;
			Render(ChartType.ColumnChart, chart =>
			{
				// Column 0 of each row array holds the string, so the rows take "Jan" and "Feb" as
				// their labels and the two doubles are the plotted values.
				chart.Data.UseRowLabelsColumn = true;
				chart.Data.RowLabelsColumn = 0;
			}, out seen, new object[] { new object[] { "Jan", 10.0, 20.0 }, new object[] { "Feb", 30.0, 15.0 } }).Dispose();
			// Every Text primitive of the scene is read back as a string, whether it came from an
			// axis, a legend or a label.
			List<string> texts = seen.OfType<Text>().Select(t => t.GetTextString()).ToList();
			Assert.Contains("Jan", texts);
			Assert.Contains("Feb", texts);
		}

		// Four months of two accounts, as the program's net-worth tables hold them.
		static DataTable Table()
		{
			// Column 0 holds the labels. Bank runs 10, 30, 25, 50 and Stocks 20, 15, 40, 35, so
			// the eight values cover 10 to 50. Later assertions rely on these exact numbers:
			// sorted they are 10, 15, 20, 25, 30, 35, 40, 50.
			DataTable t = new DataTable();
			t.Columns.Add("Month", typeof(string));
			t.Columns.Add("Bank", typeof(double));
			t.Columns.Add("Stocks", typeof(double));
			t.Rows.Add("Jan", 10, 20);
			t.Rows.Add("Feb", 30, 15);
			t.Rows.Add("Mar", 25, 40);
			t.Rows.Add("Apr", 50, 35);
			return t;
		}

		// Draws the chart of the data (the table above unless given) into a PNG and returns the
		// image and the primitives of the scene.
		static Bitmap Render(ChartType type, out List<Primitive> primitives)
		{
			// A null setUp and no data mean a default chart of Table().
			return Render(type, null, out primitives);
		}

		static Bitmap Render(ChartType type, Action<UltraChart> setUp, out List<Primitive> primitives, object data = null)
		{
			UltraChart chart = new UltraChart();
			chart.Width = 500;
			chart.Height = 350;
			chart.ChartType = type;
			// setUp runs before data binding, so the settings it makes are in place for the first
			// render.
			if (setUp != null)
				setUp(chart);
			List<Primitive> seen = new List<Primitive>();
			// The list is never cleared here. If the scene were filled more than once, primitives
			// from every fill would pile up, unlike in BarsPaintedAfter.
			chart.FillSceneGraph += (s, e) => { foreach (Primitive p in e.SceneGraph) seen.Add(p); };
			// Passing null data falls back to the shared table.
			chart.Data.DataSource = data ?? Table();
			chart.Data.DataBind();
			MemoryStream png = new MemoryStream();
			chart.SaveTo(png, ImageFormat.Png);
			primitives = seen;
			// Rewinds the stream so the Bitmap decodes the PNG from its start rather than from the
			// end where SaveTo left it.
			png.Position = 0;
			// The caller owns the returned bitmap. Tests that only need the primitives dispose it
			// at once.
			return new Bitmap(png);
		}

		// Pixels painted with data colors: neither the white background and light gridlines nor
		// the black axes, outlines and text. (The default color model picks random colors.)
		static int ColoredPixels(Bitmap image)
		{
			int n = 0;
			// Only every second pixel in each direction is sampled, so the count is about a
			// quarter of the coloured area.
			for (int y = 0; y < image.Height; y += 2)
				for (int x = 0; x < image.Width; x += 2)
				{
					Color c = image.GetPixel(x, y);
					int max = Math.Max(c.R, Math.Max(c.G, c.B));
					int min = Math.Min(c.R, Math.Min(c.G, c.B));
					// A pixel counts when its smallest channel is below 215 and its largest above
					// 40. White (255,255,255) fails because its min is 255, black fails because
					// its max is 0, and pure red (255,0,0) counts with min 0 and max 255.
					if (min < 215 && max > 40)
						n++;
				}
			return n;
		}

		static List<Primitive> OfLayer(List<Primitive> primitives, string layer)
		{
			// Layers are matched by the simple name of their runtime type, such as "ColumnLayer".
			// Primitives with no layer are dropped.
			return primitives.Where(p => p.Layer != null && p.Layer.GetType().Name == layer).ToList();
		}

		[Fact]
		public void ColumnChartDrawsOneColoredBarPerValue()
		{
			List<Primitive> primitives;
			using (Bitmap image = Render(ChartType.ColumnChart, out primitives))
			{
				List<Primitive> bars = OfLayer(primitives, "ColumnLayer").Where(p => p is Box).ToList();
				// Four rows times two value columns gives eight bars.
				Assert.Equal(8, bars.Count);
				// The bar values, sorted, must be exactly the table's eight values.
				Assert.Equal(new double[] { 10, 15, 20, 25, 30, 35, 40, 50 }, bars.Select(b => Convert.ToDouble(b.Value)).OrderBy(v => v));
				Assert.Equal(500, image.Width);
				// The threshold is on the sampled count, so it stands for roughly four times as
				// many real pixels.
				Assert.True(ColoredPixels(image) > 500);
			}
		}

		[Fact]
		public void SplineChartDrawsOneLinePerRow()
		{
			List<Primitive> primitives;
			using (Bitmap image = Render(ChartType.SplineChart, out primitives))
			{
				List<Primitive> lines = OfLayer(primitives, "SplineLayer").Where(p => p is Polyline).ToList();
				// The four table rows give four lines.
				Assert.Equal(4, lines.Count);
				Assert.True(ColoredPixels(image) > 100);
			}
		}

		[Fact]
		public void PieChart3DDrawsASliceForEveryRowOfTheFirstColumn()
		{
			List<Primitive> primitives;
			using (Bitmap image = Render(ChartType.PieChart3D, out primitives))
			{
				List<Primitive> slices = OfLayer(primitives, "Pie3DLayer");
				// The slices must cover rows 0 to 3, one for each month.
				Assert.Equal(new[] { 0, 1, 2, 3 }, slices.Select(p => p.Row).Distinct().OrderBy(r => r));
				// These are Bank's values 10, 30, 25, 50, sorted and with duplicates removed. A
				// slice can be built from several primitives, hence the Distinct.
				Assert.Equal(new double[] { 10, 25, 30, 50 }, slices.Select(p => Convert.ToDouble(p.Value)).Distinct().OrderBy(v => v));
				// Each slice in its own colour.
				Assert.Equal(4, slices.GroupBy(p => p.Row).Select(g => g.First().PE.Fill).Distinct().Count());
				Assert.True(ColoredPixels(image) > 1000);
			}
		}

		[Fact]
		public void DoughnutChart3DDrawsASliceForEveryRowOfTheFirstColumn()
		{
			List<Primitive> primitives;
			using (Bitmap image = Render(ChartType.DoughnutChart3D, out primitives))
			{
				List<Primitive> slices = OfLayer(primitives, "Doughnut3DLayer");
				// Only the rows and the presence of colour are checked for the doughnut.
				Assert.Equal(new[] { 0, 1, 2, 3 }, slices.Select(p => p.Row).Distinct().OrderBy(r => r));
				Assert.True(ColoredPixels(image) > 1000);
			}
		}

		[Fact]
		public void PieChartColoursEachSliceByRow()
		{
			List<Primitive> primitives;
			using (Bitmap image = Render(ChartType.PieChart, out primitives))
			{
				// The PNG shows one colour per slice, read half way out along each slice's middle.
				List<Color> colours = OfLayer(primitives, "PieLayer").OfType<Wedge>().Select(w =>
				{
					// This is the mid-angle of the wedge, converted from degrees to radians. For
					// example, start 0 and sweep 90 give 45 degrees, which is π/4.
					double a = (w.startAngle + w.angleSweep / 2) * Math.PI / 180;
					// The pixel is read half a radius out from the centre along that angle, well
					// inside the slice.
					return image.GetPixel(w.Center.X + (int)(Math.Cos(a) * w.Radius / 2), w.Center.Y + (int)(Math.Sin(a) * w.Radius / 2));
				}).ToList();
				Assert.Equal(4, colours.Count);
				// Four distinct colours at four sample points means no two slices share a fill.
				Assert.Equal(4, colours.Distinct().Count());
			}
		}

		[Fact]
		public void DataValueColoursKeepTheEndColoursForValuesJustOutsideTheDataRange()
		{
			List<Primitive> primitives;
			Render(ChartType.ColumnChart, chart =>
			{
				// With a data-value colour model, the fill depends on the value rather than on the
				// row or column.
				chart.ColorModel.ModelStyle = ColorModels.DataValueCustomLinear;
				chart.ColorModel.CustomPalette = new[] { Color.Red, Color.Green, Color.Blue };
			}, out primitives).Dispose();
			// The table's values run from 10 to 50: the minimum takes the first colour and the
			// maximum the last, and values just beyond them keep those ends.
			Infragistics.UltraChart.Core.ColorModel.IColorModel model = ((Infragistics.UltraChart.Core.Layers.ILayer)OfLayer(primitives, "ColumnLayer").First().Layer).ChartColorModel;
			// The colour model is taken from the layer of the first column primitive. Masking with
			// 0xFFFFFF compares only the RGB bits and ignores alpha. getFillColor is called with
			// row 0, column 0 and the value.
			Assert.Equal(Color.Red.ToArgb() & 0xFFFFFF, model.getFillColor(0, 0, 10).ToArgb() & 0xFFFFFF);
			Assert.Equal(Color.Blue.ToArgb() & 0xFFFFFF, model.getFillColor(0, 0, 50).ToArgb() & 0xFFFFFF);
			// 9.99 lies just below the minimum of 10 and 50.01 just above the maximum of 50.
			Assert.Equal(Color.Red.ToArgb() & 0xFFFFFF, model.getFillColor(0, 0, 9.99).ToArgb() & 0xFFFFFF);
			Assert.Equal(Color.Blue.ToArgb() & 0xFFFFFF, model.getFillColor(0, 0, 50.01).ToArgb() & 0xFFFFFF);
		}

		[Fact]
		public void SvgHoldsOneDrawingOfTheChart()
		{
			// The title text is set so the SVG output can be searched for it.
			UltraChart chart = new UltraChart { Width = 500, Height = 350, ChartType = ChartType.ColumnChart };
			chart.TitleTop.Text = "Net worth";
			chart.Data.DataSource = Table();
			chart.Data.DataBind();
			MemoryStream svg = new MemoryStream();
			chart.SaveTo(svg, RenderingType.Svg);
			string text = System.Text.Encoding.UTF8.GetString(svg.ToArray());
			// Exactly one match each for the title and the ">Apr<" label shows that the chart was
			// written once into the SVG, not twice.
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(text, "Net worth"));
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(text, ">Apr<"));
		}

		// A label renderer as the program registers in LabelHash: shows values in thousands.
		class Thousands : Infragistics.UltraChart.Resources.IRenderLabel
		{
			/// <summary>
			/// The renderer's ToString gets the label context.
			/// </summary>
			public string ToString(System.Collections.Hashtable context)
			{
				// DATA_VALUE is unboxed as a double, divided by 1000 and written with up to two
				// decimals. For example, 10 gives "0.01K" and 1500 gives "1.5K".
				return ((double)context["DATA_VALUE"] / 1000).ToString("0.##") + "K";
			}
		}

		static List<string> AxisLabels(List<Primitive> primitives, string axis)
		{
			// Axis labels are told apart by their primitive Path ending in "Grid.X" or "Grid.Y".
			// Texts without a Path are skipped.
			return primitives.OfType<Text>().Where(t => t.Path != null && t.Path.EndsWith("Grid." + axis)).Select(t => t.GetTextString()).ToList();
		}

		[Fact]
		public void LabelHashRendererFormatsTheValueAxisLabels()
		{
			List<Primitive> primitives;
			Render(ChartType.SplineChart, chart =>
			{
				// The key MY_VALUE is what the <MY_VALUE> token in the format string below refers
				// to.
				chart.LabelHash = new System.Collections.Hashtable { { "MY_VALUE", new Thousands() } };
				chart.Axis.Y.Labels.ItemFormat = AxisItemLabelFormat.Custom;
				chart.Axis.Y.Labels.ItemFormatString = "<MY_VALUE>";
			}, out primitives).Dispose();
			List<string> labels = AxisLabels(primitives, "Y");
			Assert.NotEmpty(labels);
			Assert.All(labels, l => Assert.EndsWith("K", l));
			// "0.01K" is the axis value 10 run through Thousands.
			Assert.Contains("0.01K", labels);
		}

		[Fact]
		public void CustomRangeSetsTheEndsOfTheValueAxis()
		{
			List<Primitive> primitives;
			Render(ChartType.ColumnChart, chart =>
			{
				// Custom makes the axis use RangeMin and RangeMax instead of the range of the
				// data.
				chart.Axis.Y.RangeType = AxisRangeType.Custom;
				chart.Axis.Y.RangeMin = 0;
				chart.Axis.Y.RangeMax = 100;
			}, out primitives).Dispose();
			List<string> labels = AxisLabels(primitives, "Y");
			// The lowest label comes first in the list. With the format left unset, zero is
			// expected to read "00" and the top end "100".
			Assert.Equal("00", labels.First());
			Assert.Equal("100", labels.Last());
		}
	
		// A tooltip renderer as the program registers in LabelHash for <MyTooltip>.
		class TipRenderer : Infragistics.UltraChart.Resources.IRenderLabel
		{
			public string ToString(System.Collections.Hashtable context)
			{
				// For the March Stocks bar this yields "Stocks = 40".
				return context["ITEM_LABEL"] + " = " + context["DATA_VALUE"];
			}
		}

		[Fact]
		public void CustomTooltipOfABarComesFromTheLabelHashRenderer()
		{
			UltraChart chart = new UltraChart { Width = 500, Height = 350, ChartType = ChartType.ColumnChart };
			// The key MyTooltip matches the <MyTooltip> token set as the tooltip format string.
			chart.LabelHash = new System.Collections.Hashtable { { "MyTooltip", new TipRenderer() } };
			chart.Tooltips.Format = TooltipStyle.Custom;
			chart.Tooltips.FormatString = "<MyTooltip>";
			List<Primitive> seen = new List<Primitive>();
			chart.FillSceneGraph += (s, e) => { foreach (Primitive p in e.SceneGraph) seen.Add(p); };
			chart.Data.DataSource = Table();
			chart.Data.DataBind();
			// The chart is placed on a shown form and pending messages are pumped before the
			// private tooltip path is driven.
			using (System.Windows.Forms.Form form = new System.Windows.Forms.Form { Size = new Size(600, 450) })
			{
				form.Controls.Add(chart);
				form.Show();
				System.Windows.Forms.Application.DoEvents();
				// Rendering once fills seen with the bars that are looked up next.
				chart.SaveTo(new MemoryStream(), ImageFormat.Png);
				// 40 occurs once in the table, as March's Stocks value, so the item label must be
				// Stocks.
				Primitive bar = OfLayer(seen, "ColumnLayer").First(p => Convert.ToDouble(p.Value) == 40);
				System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
				// ProcessTooltip is called as if the mouse rested on the bar at client point
				// (10,10).
				typeof(UltraChart).GetMethod("ProcessTooltip", flags).Invoke(chart, new object[] { bar, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, 10, 10, 0) });
				object layer = typeof(UltraChart).GetField("ttplayer", flags).GetValue(chart);
				// The text of the private tooltip layer must be what TipRenderer built.
				Assert.Equal("Stocks = 40", (string)layer.GetType().GetProperty("Text").GetValue(layer));
			}
		}
	
		[Fact]
		public void HoveringPastItemsWithoutATooltipLeavesTheFormsLayoutRunning()
		{
			// This builds the same column chart of the table as the tooltip test, this time
			// without a custom tooltip format.
			UltraChart chart = new UltraChart { Width = 500, Height = 350, ChartType = ChartType.ColumnChart };
			List<Primitive> seen = new List<Primitive>();
			chart.FillSceneGraph += (s, e) => { foreach (Primitive p in e.SceneGraph) seen.Add(p); };
			chart.Data.DataSource = Table();
			chart.Data.DataBind();
			using (System.Windows.Forms.Form form = new System.Windows.Forms.Form { Size = new Size(600, 450) })
			{
				form.Controls.Add(chart);
				form.Show();
				System.Windows.Forms.Application.DoEvents();
				chart.SaveTo(new MemoryStream(), ImageFormat.Png);
				Primitive bar = OfLayer(seen, "ColumnLayer").First(p => Convert.ToDouble(p.Value) == 40);
				// A primitive of another chart type gets no tooltip on a column chart.
				Primitive other = new Box(new Rectangle(0, 0, 5, 5)) { Chart = ChartType.LineChart };
				System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
				System.Reflection.MethodInfo process = typeof(UltraChart).GetMethod("ProcessTooltip", flags);
				System.Windows.Forms.MouseEventArgs at = new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, 10, 10, 0);
				// The mouse passes two items without a tooltip, then rests on a bar and leaves.
				process.Invoke(chart, new object[] { other, at });
				// The item without a tooltip is passed twice in a row before the bar is reached.
				process.Invoke(chart, new object[] { other, at });
				process.Invoke(chart, new object[] { bar, at });
				// The tooltip is hidden as the mouse leaves, and messages are pumped before the
				// layout check.
				typeof(UltraChart).GetMethod("HideTooltip", flags).Invoke(chart, null);
				System.Windows.Forms.Application.DoEvents();
				// The form lays out a panel docked into it.
				System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel { Dock = System.Windows.Forms.DockStyle.Fill };
				form.Controls.Add(panel);
				// A Fill-docked panel takes the form's client size only if the form still performs
				// layout when the panel is added.
				Assert.Equal(form.ClientSize, panel.Size);
			}
		}

		[Fact]
		public void SplineLineAppearancesSetIconsAndDashStylePerSeries()
		{
			List<Primitive> primitives;
			Render(ChartType.SplineChart, chart =>
			{
				SplineChartAppearance spline = new SplineChartAppearance();
				// There are four appearances, one for each of the four row series, in row order.
				foreach (LineDrawStyle style in new[] { LineDrawStyle.Solid, LineDrawStyle.Dot, LineDrawStyle.Dash, LineDrawStyle.Solid })
				{
					LineAppearance line = new LineAppearance();
					line.IconAppearance.Icon = SymbolIcon.Circle;
					line.LineStyle = new LineStyle();
					line.LineStyle.DrawStyle = style;
					spline.LineAppearances.Add(line);
				}
				chart.SplineChart = spline;
			}, out primitives).Dispose();
			// The lines are ordered by row, so each one lines up with the appearance of the same
			// index.
			List<Polyline> lines = OfLayer(primitives, "SplineLayer").OfType<Polyline>().OrderBy(p => p.Row).ToList();
			// Each line must carry the draw style of its appearance.
			Assert.Equal(new[] { LineDrawStyle.Solid, LineDrawStyle.Dot, LineDrawStyle.Dash, LineDrawStyle.Solid }, lines.Select(l => l.lineStyle.DrawStyle).ToArray());
			// One circle-marker point set is expected for each of the four series.
			Assert.Equal(4, primitives.OfType<PointSet>().Count(p => p.icon == SymbolIcon.Circle));
		}
	
		[Fact]
		public void SplineDrawsTheLineAppearanceMarkerAtEveryPoint()
		{
			List<Primitive> primitives;
			using (Bitmap image = Render(ChartType.SplineChart, chart =>
			{
				LineAppearance line = new LineAppearance();
				// A single appearance is added. The test expects its red diamond at every point of
				// every line.
				line.IconAppearance.Icon = SymbolIcon.Diamond;
				line.IconAppearance.IconSize = SymbolIconSize.Large;
				line.IconAppearance.PE = new PaintElement { Fill = Color.Red, Stroke = Color.Red };
				chart.SplineChart.LineAppearances.Add(line);
				// Margins as the program sets them, so the end points lie inside the plot area.
				chart.Axis.X.Margin.Near.MarginType = chart.Axis.X.Margin.Far.MarginType = LocationType.Pixels;
				chart.Axis.X.Margin.Near.Value = chart.Axis.X.Margin.Far.Value = 14;
			}, out primitives))
			{
				List<DataPoint> points = primitives.OfType<PointSet>().SelectMany(p => p.points).ToList();
				// Four lines of two points each give eight points.
				Assert.Equal(8, points.Count);
				// A large diamond covers 5 pixels above and below its point (one side may lie
				// outside the plot area at the ends of the value axis).
				Assert.All(points, p => Assert.Contains(Color.Red.ToArgb(), new[] { image.GetPixel(p.point.X, p.point.Y - 5).ToArgb(), image.GetPixel(p.point.X, p.point.Y + 5).ToArgb() }));
			}
		}

		[Fact]
		public void DatedNetWorthSplineGetsATimeAxisWithMonthLabels()
		{
			// The program's net-worth table: a timestamp, a value and a note per month, with rows
			// and columns swapped and dates kept as dates.
			DataTable t = new DataTable();
			t.Columns.Add("timestamp", typeof(DateTime));
			t.Columns.Add("Asset", typeof(double));
			t.Columns.Add("Note", typeof(string));
			// Twelve first-of-month dates in one year, with values rising from 100000 in steps of
			// 5000.
			for (int m = 0; m < 12; m++)
				t.Rows.Add(new DateTime(2024, m + 1, 1), 100000 + m * 5000, "");
			UltraChart chart = new UltraChart { Width = 500, Height = 350, ChartType = ChartType.SplineChart };
			SplineChartAppearance spline = new SplineChartAppearance();
			// False keeps the dates as dates, so the X axis becomes a time axis rather than a list
			// of strings.
			spline.TreatDateTimeAsString = false;
			chart.SplineChart = spline;
			// The label format turns June of that year into "06/24".
			chart.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL:MM/yy>";
			// The table has one row per month. Swapping makes the months the points of a single
			// series, which the next assertions check.
			chart.Data.SwapRowsAndColumns = true;
			List<Primitive> seen = new List<Primitive>();
			chart.FillSceneGraph += (s, e) => { foreach (Primitive p in e.SceneGraph) seen.Add(p); };
			chart.Data.DataSource = t;
			chart.Data.DataBind();
			chart.SaveTo(new MemoryStream(), ImageFormat.Png);
			Assert.Single(OfLayer(seen, "SplineLayer").OfType<Polyline>());
			List<Text> months = seen.OfType<Text>().Where(x => x.GetTextString().EndsWith("/24")).ToList();
			Assert.Contains(months, x => x.GetTextString() == "06/24");
			// The month labels run along the bottom, left to right.
			Assert.True(months.Count >= 10);
			// A single distinct Y among at least ten month labels means they share one row along
			// the axis.
			Assert.True(months.Select(x => x.bounds.Y).Distinct().Count() == 1);
		}

		[Fact]
		public void IntegerFormatOfAValueBeyondTheIntRangeStillLabelsTheValueAxis()
		{
			DataTable t = Table();
			// 3e9 is beyond int.MaxValue (2,147,483,647), yet the "d" format must still produce
			// labels.
			t.Rows[3][1] = 3e9;
			List<Primitive> seen;
			Render(ChartType.ColumnChart, chart => chart.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:d>", out seen, t).Dispose();
			List<string> labels = AxisLabels(seen, "Y");
			Assert.NotEmpty(labels);
			// Every Y label must be digits only: no exponent, sign or text.
			Assert.All(labels, l => Assert.Matches("^[0-9]+$", l));
		}

		[Fact]
		public void ColumnsAfterAnUnplottedEmptyValueStayUnderTheirLabels()
		{
			DataTable t = Table();
			// February's Bank value is made empty. DontPlot leaves its column out, without
			// shifting the later columns.
			t.Rows[1][1] = DBNull.Value;
			List<Primitive> seen;
			Render(ChartType.ColumnChart, chart =>
			{
				chart.ColumnChart.NullHandling = NullHandling.DontPlot;
				chart.ColumnChart.ColumnSpacing = 2;
			}, out seen, t).Dispose();
			// Item labels sit at the middle of their column slots, one "Bank" and one "Stocks"
			// label a month; the empty February Bank value draws no column.
			List<int> stocks = seen.OfType<Text>().Where(x => x.GetTextString() == "Stocks").Select(x => x.bounds.X).OrderBy(x => x).ToList();
			// Boxes whose Column is 1 are the ones the test pairs, in left-to-right order, with
			// the "Stocks" labels.
			List<Box> columns = OfLayer(seen, "ColumnLayer").OfType<Box>().Where(b => b.Column == 1).OrderBy(b => b.rect.X).ToList();
			Assert.Equal(4, columns.Count);
			for (int i = 0; i < 4; i++)
				Assert.InRange(columns[i].rect.X + columns[i].rect.Width / 2, stocks[i] - 2, stocks[i] + 2);
		}

		[Fact]
		public void StripLinesAlternateAlongTheItemAxisOfALineChart()
		{
			List<Primitive> primitives;
			Render(ChartType.LineChart, chart =>
			{
				// Swapping puts the four months along the X axis.
				chart.Data.SwapRowsAndColumns = true;
				chart.Axis.X.StripLines.Visible = true;
				chart.Axis.X.StripLines.Interval = 1;
				chart.Axis.X.StripLines.PE = new PaintElement(Color.LightBlue);
			}, out primitives).Dispose();
			// Four months at one item a strip: January to February and March to April are banded.
			List<Box> strips = primitives.OfType<Box>().Where(b => b.PE != null && b.PE.Fill == Color.LightBlue && b.rect.Width > 0).ToList();
			// Interval 1 over four months bands every other gap, so two strips are drawn.
			Assert.Equal(2, strips.Count);
		}

		[Fact]
		public void BubblesKeepTheirChosenColumnsWhenAHiddenColumnIsShownAgain()
		{
			DataTable t = new DataTable();
			t.Columns.Add("Month", typeof(string));
			foreach (string name in new[] { "A", "B", "C", "D" })
				t.Columns.Add(name, typeof(double));
			t.Rows.Add("Jan", 1, 10, 100, 1000);
			t.Rows.Add("Feb", 2, 20, 200, 2000);
			UltraChart chart = new UltraChart { Width = 500, Height = 350, ChartType = ChartType.BubbleChart };
			chart.BubbleChart.ColumnX = 1;
			chart.BubbleChart.ColumnY = 2;
			chart.BubbleChart.ColumnZ = 3;
			List<Primitive> seen = new List<Primitive>();
			// Clearing on each fill keeps only the scene from the latest render.
			chart.FillSceneGraph += (s, e) => { seen.Clear(); foreach (Primitive p in e.SceneGraph) seen.Add(p); };
			chart.Data.DataSource = t;
			// Table column 2 is B. It is hidden for the first render and shown again for the
			// second.
			chart.Data.IncludeColumn(2, false);
			chart.Data.DataBind();
			chart.SaveTo(new MemoryStream(), ImageFormat.Png);
			chart.Data.IncludeColumn(2, true);
			chart.Data.DataBind();
			chart.SaveTo(new MemoryStream(), ImageFormat.Png);
			// With column B shown again the bubbles lie at A, B and sized by C, as chosen.
			List<object[]> bubbles = OfLayer(seen, "BubbleLayer").Select(p => p.Value).OfType<object[]>().OrderBy(v => Convert.ToDouble(v[0])).ToList();
			Assert.Equal(2, bubbles.Count);
			// The values 1, 10 and 100 are A, B and C, the columns that ColumnX 1, ColumnY 2 and
			// ColumnZ 3 chose.
			Assert.Equal(new double[] { 1, 10, 100 }, bubbles[0].Select(Convert.ToDouble));
			Assert.Equal(new double[] { 2, 20, 200 }, bubbles[1].Select(Convert.ToDouble));
		}

		[Fact]
		public void PiesShowTheChosenColumnAndScaleTheDoughnutHoleWithTheRadius()
		{
			List<Primitive> primitives;
			// ColumnIndex 2 selects the Stocks column.
			Render(ChartType.PieChart3D, chart => chart.PieChart3D.ColumnIndex = 2, out primitives).Dispose();
			// Column 2 of the table is Stocks.
			Assert.Equal(new double[] { 15, 20, 35, 40 }, OfLayer(primitives, "Pie3DLayer").Select(p => Convert.ToDouble(p.Value)).Distinct().OrderBy(v => v));
			// The second render is a plain doughnut chart on default settings.
			Render(ChartType.DoughnutChart, out primitives).Dispose();
			// The default inner radius is 50 percent of the radius.
			List<Wedge> wedges = OfLayer(primitives, "DoughnutLayer").OfType<Wedge>().ToList();
			Assert.Equal(4, wedges.Count);
			// The tolerance of one pixel allows for rounding of the inner radius.
			Assert.All(wedges, w => Assert.InRange(w.RadiusInner, w.Radius / 2 - 1, w.Radius / 2 + 1));
		}

		// Shows the chart of the table on a form, makes the change and returns the bars of the
		// scene the control's own paints drew (painted twice, as the window would be).
		static List<Box> BarsPaintedAfter(DataTable t, Action<UltraChart> change, out UltraChart chart)
		{
			chart = new UltraChart { Width = 500, Height = 350, ChartType = ChartType.ColumnChart };
			List<Primitive> seen = new List<Primitive>();
			// Clearing on each fill makes the returned bars those of the last paint only.
			chart.FillSceneGraph += (s, e) => { seen.Clear(); foreach (Primitive p in e.SceneGraph) seen.Add(p); };
			chart.Data.DataSource = t;
			chart.Data.DataBind();
			using (System.Windows.Forms.Form form = new System.Windows.Forms.Form { Size = new Size(600, 450) })
			using (Bitmap image = new Bitmap(500, 350))
			{
				form.Controls.Add(chart);
				form.Show();
				System.Windows.Forms.Application.DoEvents();
				// The change is made after the chart has been shown, so it acts on a live control.
				change(chart);
				chart.DrawToBitmap(image, new Rectangle(0, 0, 500, 350));
				// Painting twice checks that the scene survives a repeat paint, not just the first
				// one after the change.
				chart.DrawToBitmap(image, new Rectangle(0, 0, 500, 350));
				// Removing the chart keeps it from being disposed along with the form, so the
				// caller can still query it through the out parameter.
				form.Controls.Remove(chart);
			}
			return OfLayer(seen, "ColumnLayer").OfType<Box>().ToList();
		}

		[Fact]
		public void NoCachingRepaintShowsTheChangedDataAndKeepsItsScene()
		{
			DataTable t = Table();
			UltraChart chart;
			List<Box> bars = BarsPaintedAfter(t, c =>
			{
				// April's Bank value changes from 50 to 60 in the bound table, and no rebind is
				// made.
				t.Rows[3][1] = 60.0;
				((Infragistics.UltraChart.Resources.IChartComponent)c).Invalidate(CacheLevel.NoCaching);
			}, out chart);
			// Single requires exactly one bar with the new value of 60.
			Box bar = bars.Single(b => Convert.ToDouble(b.Value) == 60);
			// The scene still holds the bar after the second paint: a click on it finds its data.
			Point middle = new Point(bar.rect.X + bar.rect.Width / 2, bar.rect.Y + bar.rect.Height / 2);
			// A null result here would mean the second paint dropped the scene.
			Assert.NotNull(((Infragistics.UltraChart.Resources.IChartComponent)chart).GetChartInfoFromPoint(middle));
		}

		[Fact]
		public void AChartStillRedrawsItsChangesAfterAPresetFailsToLoad()
		{
			Action<UltraChart> spacing = c => c.ColumnChart.ColumnSpacing = 10;
			// The expected layout comes from a fresh chart that only gets a column spacing of 10.
			List<Box> expected = BarsPaintedAfter(Table(), spacing, out _);
			List<Box> bars = BarsPaintedAfter(Table(), c =>
			{
				// The preset text is malformed, so LoadPreset must throw. The chart must then
				// still apply the spacing change that follows.
				Assert.ThrowsAny<Exception>(() => c.LoadPreset(new StringReader("<UltraChartPreset"), false));
				spacing(c);
			}, out _);
			// The bar rectangles of both charts must match, one by one, in order.
			Assert.Equal(expected.Select(b => b.rect), bars.Select(b => b.rect));
		}

		[Fact]
		public void FourDimensionalSeriesBindsWithoutAWOrLabelColumn()
		{
			DataTable t = new DataTable();
			foreach (string name in new[] { "X", "Y", "Z" })
				t.Columns.Add(name, typeof(double));
			t.Rows.Add(1, 2, 3);
			t.Rows.Add(4, 5, 6);
			FourDimensionalNumericSeries series = new FourDimensionalNumericSeries();
			// Only X, Y and Z columns are bound. The series gets no W column and no label column.
			series.DataBind(t, "X", "Y", "Z");
			// The second row gives 4, 5, 6, and W defaults to 0.
			Assert.Equal(new double[] { 4, 5, 6, 0 }, new[] { series.Points[1].ValueX, series.Points[1].ValueY, series.Points[1].ValueZ, series.Points[1].ValueW });
		}

		[Fact]
		public void ConcentricPieLegendGuideStartsAtTheChosenColumn()
		{
			DataTable t = new DataTable();
			t.Columns.Add("Month", typeof(string));
			foreach (string name in new[] { "A", "B", "C", "D" })
				t.Columns.Add(name, typeof(double));
			t.Rows.Add("Jan", 1, 10, 100, 1000);
			t.Rows.Add("Feb", 2, 20, 200, 2000);
			List<Primitive> primitives;
			Render(ChartType.PieChart, chart =>
			{
				// The taller chart leaves room for the legend.
				chart.Height = 600;
				chart.Legend.Visible = true;
				chart.PieChart.Concentric = true;
				// With ColumnIndex 2, the concentric rings start at column B of the table.
				chart.PieChart.ColumnIndex = 2;
			}, out primitives, t).Dispose();
			// The guide's captions run from B through C to the outer ring D; the other texts are
			// the month entries and the slice percentages.
			List<string> captions = primitives.OfType<Text>().Select(x => x.GetTextString()).Where(x => x.Length == 1).OrderBy(x => x).ToList();
			// Single-letter texts are the guide captions, because the month entries are three
			// letters long.
			Assert.Equal(new[] { "B", "C", "D" }, captions);
		}

		// Pixels of the text the string format parser paints of the markup that match the colour
		// test.
		static int PaintedPixels(string markup, Func<Color, bool> match)
		{
			// The text is painted on a white 200×60 bitmap in 20-point Arial.
			using (Bitmap image = new Bitmap(200, 60))
			using (Graphics g = Graphics.FromImage(image))
			{
				g.Clear(Color.White);
				new Infragistics.UltraChart.Render.StringFormatParser().PaintText(g, markup, new LabelStyle { Font = new Font("Arial", 20) }, new Rectangle(0, 0, 200, 60));
				// Unlike ColoredPixels, every pixel here is tested.
				int n = 0;
				for (int y = 0; y < image.Height; y++)
					for (int x = 0; x < image.Width; x++)
						if (match(image.GetPixel(x, y)))
							n++;
				return n;
			}
		}

		[Fact]
		public void FontTagDrawsInItsHexColourAndInBlackForAnUnknownName()
		{
			// 0xFF0000 must paint red pixels: more than 20 with a strong red and weak green and
			// blue.
			Assert.True(PaintedPixels("<font color=0xFF0000>WWWW</font>", c => c.R > 150 && c.G < 100 && c.B < 100) > 20);
			// An unknown colour name must fall back to dark pixels.
			Assert.True(PaintedPixels("<font color=nosuch>WWWW</font>", c => c.R < 100 && c.G < 100 && c.B < 100) > 20);
		}
	}
}
