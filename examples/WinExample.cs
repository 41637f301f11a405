using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolTip;

namespace Examples
{
	internal static partial class Program
	{
		/// <summary>
		/// A form with the Win part's editors and controls: a numeric editor (0..1000, a typed number
		/// is taken when it parses and is in range), the font-name editor listing the installed fonts,
		/// a drop-down button whose popup holds a list, and the stand-in controls the program uses
		/// (button with an image and a tooltip, labels, panel, group box, text editor, colour picker,
		/// picture box, option set, tab control with a shared page). The status line and the console
		/// tell what happens. `--save out.png` opens the drop-down, takes a picture of the screen and
		/// exits.
		/// </summary>
		static void WinExample(string[] args)
		{
			int save = Array.IndexOf(args, "--save");
			// A --save without a following path leaves savePath null, so the form runs normally.
			string savePath = save >= 0 && save + 1 < args.Length ? args[save + 1] : null;

			Form form = new Form { Text = "Win", StartPosition = FormStartPosition.Manual, Location = new Point(20, 20), ClientSize = new Size(640, 430) };
			UltraLabel status = new UltraLabel { Location = new Point(10, 400), Size = new Size(620, 22), Text = "Type a number, pick a font, open the drop-down, click the button." };
			status.Appearance.BackColor = Color.LightYellow;
			status.Appearance.TextHAlign = HAlign.Left;
			// Every event reports through here, to the status line and the console alike.
			Action<string> tell = text => { status.Text = text; Console.WriteLine(text); };

			// editors of the present files
			UltraLabel numericLabel = Caption("Number (0..1000):", 10, 10);
			// NumericType Double is needed for the 12.5 start value; MinValue and MaxValue bound
			// what is accepted.
			UltraNumericEditor numeric = new UltraNumericEditor { Location = new Point(130, 8), Size = new Size(120, 22), NumericType = NumericType.Double, MinValue = 0, MaxValue = 1000, Value = 12.5 };
			numeric.ValueChanged += (s, e) => tell("Number: " + numeric.Value);
			UltraLabel fontLabel = Caption("Font:", 10, 40);
			UltraFontNameEditor fonts = new UltraFontNameEditor { Location = new Point(130, 38), Size = new Size(200, 22) };
			fonts.TextChanged += (s, e) => tell("Font: " + fonts.Text);
			Console.WriteLine("fonts listed: " + fonts.Items.Count);

			ListBox choices = new ListBox { Size = new Size(160, 90) };
			choices.Items.AddRange(new object[] { "Accounts", "Reports", "History", "Preferences" });
			// The list is not on the form; the popup container shows it under the drop-down
			// button.
			UltraPopupControlContainer popup = new UltraPopupControlContainer { PopupControl = choices };
			UltraDropDownButton dropDown = new UltraDropDownButton { Location = new Point(350, 36), Size = new Size(140, 26), Text = "Open view", PopupItem = popup };
			// CloseUp after a pick, so one click both chooses and closes the popup.
			choices.Click += (s, e) => { tell("Picked " + choices.SelectedItem); dropDown.CloseUp(); };
			dropDown.DroppingDown += (s, e) => Console.WriteLine("dropping down");
			dropDown.ClosedUp += (s, e) => Console.WriteLine("closed up");

			// the stand-in controls the program uses
			UltraButton button = new UltraButton { Location = new Point(10, 75), Size = new Size(120, 30), Text = "Save", ButtonStyle = UIElementButtonStyle.Flat };
			button.Appearance.Image = Icon(Color.SeaGreen);
			button.Appearance.BackColor = Color.White;
			button.Appearance.BackColor2 = Color.LightSteelBlue;
			button.Appearance.BackGradientStyle = GradientStyle.Vertical;
			button.HotTrackAppearance.BackColor = Color.LightSkyBlue;
			int clicks = 0;
			// clicks is captured by the handler and counts across all clicks.
			button.Click += (s, e) => tell("Button clicked " + (++clicks) + " time(s)");
			// ContainingControl ties the manager to the form; the tip appears 100 ms after
			// hovering.
			UltraToolTipManager tips = new UltraToolTipManager { ContainingControl = form, InitialDelay = 100 };
			tips.SetUltraToolTip(button, new UltraToolTipInfo("Saves the accounts", ToolTipImage.Info, "Save", DefaultableBoolean.True));

			UltraTextEditor text = new UltraTextEditor { Location = new Point(140, 80), Size = new Size(190, 22), Text = "Checking account" };
			text.TextChanged += (s, e) => tell("Text: " + text.Text);
			UltraColorPicker color = new UltraColorPicker { Location = new Point(350, 80), Size = new Size(140, 22), Color = Color.SteelBlue };
			color.ColorChanged += (s, e) => tell("Colour: " + color.Color);
			UltraPictureBox picture = new UltraPictureBox { Location = new Point(510, 8), Size = new Size(110, 94), Image = Icon(Color.OrangeRed), BorderStyle = UIElementBorderStyle.Solid };
			picture.Appearance.BackColor = Color.White;

			UltraGroupBox group = new UltraGroupBox { Location = new Point(10, 115), Size = new Size(240, 110), Text = "Report type", BorderStyle = GroupBoxBorderStyle.Header3D };
			UltraOptionSet options = new UltraOptionSet { Location = new Point(8, 24), Size = new Size(220, 76) };
			options.Items.AddRange(new ValueListItem[] { new ValueListItem("OR", "Any checked tag"), new ValueListItem("AND", "All checked tags"), new ValueListItem("NONE", "No tags") });
			// Index 0 checks "OR" at start.
			options.CheckedIndex = 0;
			options.ValueChanged += (s, e) => tell("Option: " + options.Value);
			group.Controls.Add(options);

			UltraPanel panel = new UltraPanel { Location = new Point(260, 115), Size = new Size(360, 110), BorderStyle = UIElementBorderStyle.Solid, AutoScroll = true };
			panel.Appearance.BackColor = Color.AliceBlue;
			panel.Appearance.BackColor2 = Color.White;
			panel.Appearance.BackGradientStyle = GradientStyle.Horizontal;
			// Four 30-high rows at y 8, 48, 88 and 128 end at 158, beyond the panel's 110, so
			// AutoScroll shows a scroll bar.
			for (int i = 0; i < 4; i++)
			{
				UltraLabel l = new UltraLabel { Location = new Point(8, 8 + i * 40), Size = new Size(320, 30), Text = "Panel row " + (i + 1) + " (the panel scrolls)" };
				l.Appearance.TextHAlign = HAlign.Left;
				// Children go into ClientArea, not the panel's own Controls.
				panel.ClientArea.Controls.Add(l);
			}

			UltraTabControl tabs = new UltraTabControl { Location = new Point(10, 235), Size = new Size(610, 155) };
			UltraTabSharedControlsPage shared = new UltraTabSharedControlsPage();
			UltraTabPageControl page1 = new UltraTabPageControl(), page2 = new UltraTabPageControl();
			// Anything on the shared page shows on both tabs, here at 400, 90 of the page.
			UltraLabel sharedLabel = Caption("On every page", 400, 90);
			shared.Controls.Add(sharedLabel);
			page1.Controls.Add(Caption("First page: net worth by account", 10, 10, 300));
			page2.Controls.Add(Caption("Second page: history", 10, 10, 300));
			// The pages join the tab control's children before SharedControlsPage and the tabs
			// refer to them.
			tabs.Controls.AddRange(new Control[] { shared, page1, page2 });
			tabs.SharedControlsPage = shared;
			tabs.Tabs.AddRange(new UltraTab[] { new UltraTab { Text = "Accounts", TabPage = page1 }, new UltraTab { Text = "History", TabPage = page2 } });
			tabs.SelectedTabChanged += (s, e) => tell("Tab: " + e.Tab.Text);

			form.Controls.AddRange(new Control[] { numericLabel, numeric, fontLabel, fonts, dropDown, button, text, color, picture, group, panel, tabs, status });
			form.Shown += (s, e) =>
			{
				if (savePath == null) return;
				// Each DoEvents lets pending painting run. The 300 ms wait outlasts the 100 ms
				// tooltip delay, so the tip and the popup are drawn before the capture.
				Application.DoEvents();
				// On the second tab the shared label shows that it is there too.
				tabs.SelectedTab = tabs.Tabs[1];
				dropDown.DropDown();
				tips.ShowToolTip(button);
				Application.DoEvents();
				System.Threading.Thread.Sleep(300);
				Application.DoEvents();
				Rectangle bounds = form.Bounds;
				using (Bitmap shot = new Bitmap(bounds.Width, bounds.Height))
				{
					// The screen is copied, not the form alone, so everything in the form's
					// rectangle is captured, popup and tooltip included.
					using (Graphics g = Graphics.FromImage(shot)) g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
					shot.Save(savePath, System.Drawing.Imaging.ImageFormat.Png);
				}
				Console.WriteLine("saved " + savePath);
				dropDown.CloseUp();
				// Closing is posted so it runs after the Shown handler returns.
				form.BeginInvoke((Action)form.Close);
			};
			Application.Run(form);
		}

		/// <summary>
		/// A left-aligned label, 22 high and 115 wide unless a width is given.
		/// </summary>
		static UltraLabel Caption(string text, int x, int y, int width = 115)
		{
			UltraLabel label = new UltraLabel { Location = new Point(x, y), Size = new Size(width, 22), Text = text };
			label.Appearance.TextHAlign = HAlign.Left;
			return label;
		}

		/// <summary>A 20 x 20 round icon of the colour.</summary>
		static Image Icon(Color color)
		{
			// The 16 x 16 circle at 2, 2 leaves a 2-pixel margin; the caller keeps the bitmap.
			Bitmap b = new Bitmap(20, 20);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				using (SolidBrush brush = new SolidBrush(color)) g.FillEllipse(brush, 2, 2, 16, 16);
			}
			return b;
		}
	}
}
