/*
 * Tests custom NorvaVio controls by hosting each one in a shown form at the screen origin and
 * driving it the way the window system would. Mouse input is fed through the protected
 * OnMouseDown, OnMouseMove and OnMouseUp methods, and private parts such as the slider marker are
 * read by field name. The slider tests check where the marker ends up, the resulting value and
 * that one drag raises one ValueChanging and one ValueChanged. The histogram test renders the
 * control to a bitmap and counts pixels in each graph band. The selector tests capture the
 * arguments of SelectorFinished.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NorvaVio;
using Xunit;

namespace Tests.NorvaVio
{
	public class NorvaVioTests
	{
		// Feeds a mouse event to a control as if it came from the window system.
		static void Mouse(Control control, string what, int x, int y)
		{
			// The handler is found by the name "OnMouse" + what, so what must be "Down", "Move" or
			// "Up". Coordinates are relative to the control that gets the event, so Down at (5, 5)
			// then Move to (35, 5) is a 30 px drag.
			typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
		}

		static T Field<T>(object owner, string name)
		{
			// GetField on the runtime type sees only private fields declared on that type itself.
			// An unknown name makes GetField return null, and the GetValue call then throws.
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		static Form Host(Control control)
		{
			// The form is placed at (0, 0) with a fixed size so that positions read from the
			// controls are repeatable. The caller's using block disposes it.
			Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(500, 400) };
			form.Controls.Add(control);
			form.Show();
			// Pumping the queue lets handles, layout and initial positions settle before the test
			// reads them.
			Application.DoEvents();
			return form;
		}

		[Fact]
		public void DraggingTheColorSliderMarkerChangesValueAndRaisesEvents()
		{
			ColorSliderCtl slider = new ColorSliderCtl();
			using (Form form = Host(slider))
			{
				// Handlers are attached after hosting, so only the drag's own events are counted.
				int changing = 0, changed = 0;
				slider.ValueChanging += (s, e) => changing++;
				slider.ValueChanged += (s, e) => changed++;
				PictureBox marker = Field<PictureBox>(slider, "picSlider");

				Mouse(marker, "Down", 5, 5);
				Mouse(marker, "Move", 35, 5);
				Mouse(marker, "Up", 35, 5);

				// The marker follows the 30 px drag from its start at the left end.
				Assert.Equal(30, marker.Left);
				// 30 px of a bar about 242 px wide on the 0..255 scale.
				Assert.InRange(slider.Value, 30, 33);
				Assert.Equal(1, changing);
				Assert.Equal(1, changed);
			}
		}

		[Fact]
		public void DraggingTheVerticalSliderThumbUpRaisesTheValue()
		{
			VerticalSliderCtl slider = new VerticalSliderCtl();
			using (Form form = Host(slider))
			{
				// Set before subscribing, so this change is not counted.
				slider.Value = 50;
				int changing = 0, changed = 0;
				slider.ValueChanging += (s, e) => changing++;
				slider.ValueChanged += (s, e) => changed++;
				PictureBox thumb = Field<PictureBox>(slider, "picSlider");
				// Value 50 of a 0..100 range sits halfway along a 208 px travel: 208 * (100 - 50)
				// / 100 = 104.
				Assert.Equal(104, thumb.Top);

				Mouse(thumb, "Down", 5, 5);
				// Moves the thumb up by 52 px, from top 104 to 52.
				Mouse(thumb, "Move", 5, 5 - 52);
				Mouse(thumb, "Up", 5, 5 - 52);

				// Top 52 of a 208 px travel is 25 below Maximum 100.
				Assert.Equal(52, thumb.Top);
				Assert.Equal(75, slider.Value);
				Assert.Equal(1, changing);
				Assert.Equal(1, changed);
			}
		}

		[Fact]
		public void SlidersWithANonzeroMinimumStartTheirRangeAtTheirStartEnd()
		{
			// Minimum is set before the control is hosted and laid out.
			ColorSliderCtl colorSlider = new ColorSliderCtl { Minimum = 50 };
			using (Form form = Host(colorSlider))
			{
				// Minimum pulls the value up to 50, whose marker sits at the bar's left end.
				Assert.Equal(50, colorSlider.Value);
				Assert.Equal(0, Field<PictureBox>(colorSlider, "picSlider").Left);
			}
			VerticalSliderCtl slider = new VerticalSliderCtl { Minimum = 10 };
			using (Form form = Host(slider))
			{
				PictureBox thumb = Field<PictureBox>(slider, "picSlider");
				// The thumb starts at the bottom of its travel, where the value equals Minimum 10.
				Assert.Equal(208, thumb.Top);
				Mouse(thumb, "Down", 5, 5);
				// A 52 px drag downward past the bottom is held at top 208, and the value stays at
				// Minimum.
				Mouse(thumb, "Move", 5, 5 + 52);
				Mouse(thumb, "Up", 5, 5 + 52);
				Assert.Equal(208, thumb.Top);
				Assert.Equal(10, slider.Value);
			}
		}

		[Fact]
		public void HistogramDrawsTheBarsOfItsValuesInTheirOwnGraph()
		{
			HistogramCtl histogram = new HistogramCtl { GraphPen = Color.Red };
			int[] counts = new int[256];
			// Every count is 100, so each of the 256 bins draws a bar in the red graph.
			for (int i = 0; i < counts.Length; i++) counts[i] = 100;
			histogram.HistogramValue = new HistValues { redHhistogramValues = counts };

			using (Bitmap bitmap = new Bitmap(histogram.Width, histogram.Height))
			{
				histogram.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
				// Default size: three 45 px graphs from y 5, 68 and 131.
				Assert.True(RedPixels(bitmap, 5, 50) > 1000);
				// The other two graphs get no values, so no red appears in their bands.
				Assert.Equal(0, RedPixels(bitmap, 68, 113));
				Assert.Equal(0, RedPixels(bitmap, 131, 176));
			}
		}

		static int RedPixels(Bitmap bitmap, int top, int bottom)
		{
			// Counts exact Color.Red pixels in rows top up to, but not including, bottom, across
			// the full bitmap width.
			int count = 0;
			for (int y = top; y < bottom; y++)
				for (int x = 0; x < bitmap.Width; x++)
					if (bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()) count++;
			return count;
		}

		static SelectorEventArgs Select(SelectorForm selector, Point from, Point to)
		{
			SelectorEventArgs finished = null;
			// Subscribing before the drag means the result stays null if SelectorFinished is never
			// raised. Each call adds another handler, so each selector here is used for one drag
			// only.
			selector.SelectorFinished += (s, e) => finished = e;
			Mouse(selector, "Down", from.X, from.Y);
			Mouse(selector, "Move", to.X, to.Y);
			Mouse(selector, "Up", to.X, to.Y);
			return finished;
		}

		[Fact]
		public void AreaSelectorReportsTheDraggedRectangleWhenFinished()
		{
			Panel panel = new Panel { Size = new Size(300, 200) };
			using (Form form = Host(panel))
			using (SelectorForm selector = new SelectorForm(SelectorForm.LayeredFormTypeEnum.AREA, panel, Point.Empty, 0.4))
			{
				SelectorEventArgs e = Select(selector, new Point(20, 30), new Point(80, 70));

				// The drag from (20, 30) to (80, 70) gives a rectangle 60 wide and 40 high.
				Assert.Equal(new Rectangle(20, 30, 60, 40), Rectangle.FromLTRB(e.StartPoint.X, e.StartPoint.Y, e.EndPoint.X, e.EndPoint.Y));
			}
		}

		[Fact]
		public void SelectorClampsAnEndPointDraggedOutsideTheForm()
		{
			Panel panel = new Panel { Size = new Size(300, 200) };
			using (Form form = Host(panel))
			using (SelectorForm selector = new SelectorForm(SelectorForm.LayeredFormTypeEnum.AREA, panel, Point.Empty, 0.4))
			{
				SelectorEventArgs e = Select(selector, new Point(20, 30), new Point(1000, -50));

				// An end point dragged to (1000, -50) is held inside the 300 x 200 panel: at
				// column 299, its last, and row 0.
				Assert.Equal(new Point(299, 0), e.EndPoint);
			}
		}

		[Fact]
		public void SelectorCoversAParentThatIsNotAtTheCornerOfItsForm()
		{
			// The panel is offset inside its form to check that the selector follows the panel and
			// not the form.
			Panel panel = new Panel { Location = new Point(40, 25), Size = new Size(300, 200) };
			using (Form form = Host(panel))
			using (SelectorForm selector = new SelectorForm(SelectorForm.LayeredFormTypeEnum.AREA, panel, Point.Empty, 0.4))
			{
				// The selector covers exactly the panel's client area in screen coordinates.
				Assert.Equal(panel.RectangleToScreen(panel.ClientRectangle), selector.Bounds);
			}
		}

		[Fact]
		public void LengthSelectorReportsTheLengthInUnits()
		{
			Panel panel = new Panel { Size = new Size(300, 200) };
			using (Form form = Host(panel))
			using (SelectorForm selector = new SelectorForm(SelectorForm.LayeredFormTypeEnum.LENGTH, panel, Point.Empty, 1.0, 0.02, " m", "", 2, 4))
			{
				// 30 by 40 px is 50 px; 50 * 0.02 / zoom 2 = 0.5.
				SelectorEventArgs e = Select(selector, new Point(10, 10), new Point(40, 50));

				Assert.Equal(0.5, e.CurrentValue);
			}
		}
	}
}
