using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NorvaVio;

namespace Examples
{
	internal static partial class Program
	{
		/// <summary>
		/// A form with a colour slider, a vertical slider and the histogram of a small picture; an
		/// area selector opens over the histogram and the status line shows the rectangle dragged
		/// on it. Slider moves show in the status line too. `--save out.png` takes a picture of the
		/// screen once everything is shown, then exits.
		/// </summary>
		static void NorvaVioExample(string[] args)
		{
			string savePath = Option(args, "--save");

			Form form = new Form { Text = "NorvaVio", StartPosition = FormStartPosition.Manual, Location = new Point(20, 20), ClientSize = new Size(440, 330) };
			Label status = new Label { Location = new Point(10, 300), Size = new Size(420, 20), Text = "Drag a slider, or drag on the histogram to select." };
			ColorSliderCtl colorSlider = new ColorSliderCtl { Location = new Point(10, 10), GradientColor = Color.Red, GradientColorTo = Color.Black, SliderBVisible = false, SliderCVisible = false, Value = 128 };
			VerticalSliderCtl verticalSlider = new VerticalSliderCtl { Location = new Point(380, 10), GradientColor = Color.SteelBlue, Value = 50 };
			colorSlider.ValueChanging += (s, e) => status.Text = "Colour slider: " + colorSlider.Value;
			colorSlider.ValueChanged += (s, e) => Console.WriteLine("colour slider value " + colorSlider.Value);
			verticalSlider.ValueChanging += (s, e) => status.Text = "Vertical slider: " + verticalSlider.Value;
			verticalSlider.ValueChanged += (s, e) => Console.WriteLine("vertical slider value " + verticalSlider.Value);

			// The selector covers its parent control from the parent's own location, so the
			// histogram sits at (0, 0) inside a panel.
			Panel histogramPanel = new Panel { Location = new Point(10, 60), Size = new Size(344, 195) };
			HistogramCtl histogram = new HistogramCtl { Location = Point.Empty };
			histogram.HistogramValue = HistogramOf(Picture());
			histogramPanel.Controls.Add(histogram);

			form.Controls.AddRange(new Control[] { colorSlider, verticalSlider, histogramPanel, status });
			form.Shown += (s, e) =>
			{
				// Painted first, so the translucent selector shows the histogram beneath it.
				Application.DoEvents();
				SelectorForm selector = new SelectorForm(SelectorForm.LayeredFormTypeEnum.AREA, histogram, Point.Empty, 0.4);
				selector.Owner = form;
				selector.SelectorFinished += (o, a) =>
				{
					Rectangle r = Rectangle.FromLTRB(Math.Min(a.StartPoint.X, a.EndPoint.X), Math.Min(a.StartPoint.Y, a.EndPoint.Y), Math.Max(a.StartPoint.X, a.EndPoint.X), Math.Max(a.StartPoint.Y, a.EndPoint.Y));
					status.Text = "Selected " + r;
					Console.WriteLine("selected " + r);
				};
				if (savePath != null)
				{
					Application.DoEvents();
					SaveScreen(form.Bounds, savePath);
					Console.WriteLine("saved " + savePath);
					form.BeginInvoke((Action)form.Close);
				}
			};
			Application.Run(form);
		}

		/// <summary>A 128 x 128 picture: red grows across, green toward the bottom-right corner,
		/// blue toward the centre.</summary>
		static Bitmap Picture()
		{
			Bitmap picture = new Bitmap(128, 128);
			for (int y = 0; y < 128; y++)
				for (int x = 0; x < 128; x++)
				{
					int fromCentre = (int)Math.Sqrt((x - 64) * (x - 64) + (y - 64) * (y - 64));
					picture.SetPixel(x, y, Color.FromArgb(x * 2, x * y / 64, Math.Max(0, 255 - fromCentre * 3)));
				}
			return picture;
		}

		/// <summary>Counts the pixels of each value, 0 to 255, per channel.</summary>
		static HistValues HistogramOf(Bitmap picture)
		{
			HistValues values = new HistValues { redHhistogramValues = new int[256], greenHhistogramValues = new int[256], blueHhistogramValues = new int[256] };
			for (int y = 0; y < picture.Height; y++)
				for (int x = 0; x < picture.Width; x++)
				{
					Color c = picture.GetPixel(x, y);
					values.redHhistogramValues[c.R]++;
					values.greenHhistogramValues[c.G]++;
					values.blueHhistogramValues[c.B]++;
				}
			return values;
		}
	}
}
