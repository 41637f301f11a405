/*
 * Tests Infragistics Win editors and drop-down controls hosted in real, shown forms. User input is
 * simulated in two ways. One writes into the editor's inner edit box and then moves focus to
 * another TextBox. The other posts raw window messages through the internal XplatUI.PostMessage of
 * the Windows Forms assembly, so they pass through the message loop. Application.DoEvents pumps
 * the queue between steps so that focus changes, commits and events have happened before the
 * asserts read values, event counts, bounds or pixels.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Tests.Win
{
	public class WinTests
	{
		static Form Host(params Control[] controls)
		{
			Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(500, 400) };
			int y = 5;
			// Controls are stacked down the form from y 5 with 5 px gaps, so the editor and the
			// TextBox that takes focus next never overlap.
			foreach (Control c in controls) { c.Location = new Point(5, y); y += c.Height + 5; form.Controls.Add(c); }
			form.Show();
			Application.DoEvents();
			return form;
		}

		// Types text into the editor's edit box and leaves the control, as a user tabbing away does.
		static void TypeAndLeave(UltraNumericEditor editor, Control next, string text)
		{
			// Focusing the editor and pumping first lets it enter edit mode, so the text goes into
			// the edit box it later commits from. Moving focus to next is the step that commits
			// the text or drops it.
			editor.Focus();
			Application.DoEvents();
			editor.Editor.TextBox.Text = text;
			next.Focus();
			Application.DoEvents();
		}

		[Fact]
		public void NumberTypedIntoNumericEditorIsParsedAndKeptInRange()
		{
			UltraNumericEditor editor = new UltraNumericEditor { NumericType = NumericType.Double, MinValue = 0, MaxValue = 100 };
			TextBox next = new TextBox();
			using (Form form = Host(editor, next))
			{
				TypeAndLeave(editor, next, "42.5");
				Assert.Equal(42.5, editor.Value);
				// "500" is above MaxValue 100 and "abc" does not parse. Both leave the earlier
				// 42.5, so invalid text is dropped when focus leaves, not clamped.
				TypeAndLeave(editor, next, "500");
				Assert.Equal(42.5, editor.Value);
				TypeAndLeave(editor, next, "abc");
				Assert.Equal(42.5, editor.Value);
			}
		}

		[Fact]
		public void NumberCommittedWithEnterRaisesValueChangedAndStaysWhenFocusLeaves()
		{
			UltraNumericEditor editor = new UltraNumericEditor { MinValue = 0, MaxValue = 1000, Value = 5 };
			TextBox next = new TextBox();
			int changes = 0;
			editor.ValueChanged += (s, e) => changes++;
			using (Form form = Host(editor, next))
			{
				// the form shows with the focus in the editor's edit box, as after a click into it
				editor.Editor.TextBox.Text = "123";
				// 0x100 is WM_KEYDOWN for the Enter key, with a repeat count of 1 in lParam.
				Post(editor.Editor.TextBox, 0x100, (int)Keys.Enter, 1);
				Application.DoEvents();
				// Enter alone commits the value and raises ValueChanged once.
				Assert.Equal(1, changes);
				next.Focus();
				Application.DoEvents();
				// Leaving afterwards keeps the committed 123.
				Assert.Equal(123, editor.Value);
			}
		}

		[Fact]
		public void NumericEditorValueSetterRejectsOutOfRange()
		{
			UltraNumericEditor editor = new UltraNumericEditor { MinValue = 1, MaxValue = 10 };
			// A string that parses into the range is accepted and stored as the number 7.
			editor.Value = "7";
			Assert.Equal(7, editor.Value);
			// 11 is above MaxValue 10, so the setter throws and the old value 7 is kept.
			Assert.ThrowsAny<Exception>(() => editor.Value = 11);
			Assert.Equal(7, editor.Value);
		}
	
		[Fact]
		public void DecimalEditorReturnsADecimal()
		{
			UltraNumericEditor editor = new UltraNumericEditor { NumericType = NumericType.Decimal, Value = 7 };
			// With NumericType Decimal, the int 7 that was set comes back as the decimal 7m.
			Assert.Equal(7m, editor.Value);
		}

		[Fact]
		public void PanelClientAreaLiesInsideTheBorder()
		{
			UltraPanel panel = new UltraPanel { Size = new Size(100, 50), BorderStyle = UIElementBorderStyle.Solid };
			using (Form form = Host(panel))
				Assert.Equal(new Rectangle(1, 1, 98, 48), panel.ClientArea.Bounds);
		}

		[Fact]
		public void FontNameEditorListsTheInstalledFonts()
		{
			UltraFontNameEditor editor = new UltraFontNameEditor();
			string[] installed;
			using (InstalledFontCollection fonts = new InstalledFontCollection())
				installed = fonts.Families.Select(f => f.Name).ToArray();
			// The editor is never hosted, so its font list is filled without a form or handle.
			string[] listed = editor.Items.Cast<ValueListItem>().Select(i => i.DisplayText).ToArray();
			Assert.NotEmpty(listed);
			Assert.Equal(installed, listed);
			// Array.IndexOf returns the first match, as FindStringExact does, so the two indices
			// also agree if a name appears twice.
			Assert.Equal(Array.IndexOf(installed, installed[installed.Length - 1]), editor.FindStringExact(installed[installed.Length - 1]));
		}

		// Posts a window message into the message queue, as the windowing layer does for a user's click or key.
		static void Post(Control control, int message, int wParam, int lParam)
		{
			// Msg and XplatUI are internal types found by name in the Windows Forms assembly.
			// PostMessage is picked by its exact parameter list (IntPtr, Msg, IntPtr, IntPtr).
			Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
			MethodInfo post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
			// The int message is turned into a Msg value with Enum.ToObject. Reading
			// control.Handle creates the window handle if it does not exist yet.
			post.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, message), (IntPtr)wParam, (IntPtr)lParam });
		}

		/// <summary>
		/// 0x201 and 0x202 are left button down and up, and wParam 1 marks the left button on the
		/// down message. lParam packs y in the high word and x in the low word, so (5, 3) becomes
		/// 0x00030005.
		/// </summary>
		static void PostClick(Control control, int x, int y) { Post(control, 0x201, 1, (y << 16) | x); Post(control, 0x202, 0, (y << 16) | x); }

		[Fact]
		public void FontPickedFromTheDropDownSetsTextAndValueAndAClickElsewhereKeepsRunning()
		{
			UltraFontNameEditor fonts = new UltraFontNameEditor { Size = new Size(200, 22) };
			TextBox next = new TextBox { Location = new Point(0, 200) };
			string changedText = null, changedValue = null;
			int committed = 0;
			fonts.TextChanged += (s, e) => changedText = fonts.Text;
			fonts.ValueChanged += (s, e) => changedValue = (string)fonts.Value;
			fonts.SelectionChangeCommitted += (s, e) => committed++;
			// The steps run in Shown, inside ShowDialog's modal loop, so the posted clicks are
			// handled by that loop and not by DoEvents.
			using (Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(400, 300) })
			{
				form.Controls.AddRange(new Control[] { fonts, next });
				form.Shown += (s, e) =>
				{
					fonts.DropDown();
					// The click at (5, 3) in the private listBox of EditorWithCombo lands on the
					// top row, the first item. The click on next then moves focus away, and the
					// close is queued after both clicks.
					PostClick((ListBox)typeof(EditorWithCombo).GetField("listBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fonts.Editor), 5, 3);
					PostClick(next, 5, 5);
					form.BeginInvoke((Action)form.Close);
				};
				form.ShowDialog();
			}
			string first = fonts.Items[0].DisplayText;
			Assert.Equal(first, fonts.Text);
			Assert.Equal(first, changedText);
			Assert.Equal(first, changedValue);
			// Picking the item commits once. The later click on next adds no further commit.
			Assert.Equal(1, committed);
		}

		[Fact]
		public void DropDownButtonOpensAndClosesItsPopupControl()
		{
			Panel popup = new Panel { Size = new Size(120, 80) };
			// The popup panel only opens through the container that is set as the button's
			// PopupItem.
			UltraPopupControlContainer container = new UltraPopupControlContainer { PopupControl = popup };
			UltraDropDownButton button = new UltraDropDownButton { PopupItem = container, Text = "Pick" };
			using (Form form = Host(button))
			{
				int closedUp = 0;
				button.ClosedUp += (s, e) => closedUp++;
				button.DropDown();
				Application.DoEvents();
				Assert.True(button.IsDroppedDown);
				Assert.True(container.IsDisplayed);
				Assert.True(popup.Visible);
				// FromControl maps the popup control back to the container that shows it.
				Assert.Same(container, UltraPopupControlContainer.FromControl(popup));
				button.CloseUp();
				Application.DoEvents();
				Assert.False(button.IsDroppedDown);
				Assert.False(container.IsDisplayed);
				Assert.Equal(1, closedUp);
			}
		}
	
		[Fact]
		public void EditorsCheckTheirLicenceWhichNeverSaysLicensed()
		{
			// The licence is read through the IUltraLicensedComponent interface on a freshly
			// created editor.
			Infragistics.Shared.UltraLicense license = ((Infragistics.Shared.IUltraLicensedComponent)new UltraNumericEditor()).License;
			Assert.NotNull(license);
			Assert.NotEqual(Infragistics.Shared.LicenseStatus.Licensed, license.Status);
		}
	
		[Fact]
		public void IntegerEditorRoundsTypedFractionsAndEmptyTextNeedsNullable()
		{
			UltraNumericEditor editor = new UltraNumericEditor { MinValue = 0, MaxValue = 100 };
			TextBox next = new TextBox();
			using (Form form = Host(editor, next))
			{
				TypeAndLeave(editor, next, "6.5");
				// With the default NumericType, the typed "6.5" is stored as 6.
				Assert.Equal(6, editor.Value);
				TypeAndLeave(editor, next, "");
				// Empty text is not accepted while Nullable is false, so the value 6 is kept. Once
				// Nullable is true, empty text sets the value to null.
				Assert.Equal(6, editor.Value);
				editor.Nullable = true;
				TypeAndLeave(editor, next, "");
				Assert.Null(editor.Value);
			}
		}
	
		// As the account dialog does: the name box is focused on Load (edit mode) before its text is set.
		[Fact]
		public void FocusedTextEditorShowsTextSetLaterInItsAppearanceColours()
		{
			Color dark = Color.FromArgb(48, 48, 48);
			UltraTextEditor editor = new UltraTextEditor { Appearance = new Infragistics.Win.Appearance { BackColor = dark, ForeColor = Color.WhiteSmoke }, Size = new Size(100, 20) };
			TextBox next = new TextBox();
			using (Form form = Host(editor, next))
			using (Bitmap bmp = new Bitmap(100, 20))
			{
				editor.Focus();
				editor.Text = "Chequing";
				Application.DoEvents();
				editor.Editor.TextBox.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
				// The pixel at (90, 8) lies past the end of the short text, so it shows the
				// appearance's dark BackColor even though the text was set after focus.
				Assert.Equal(dark.ToArgb(), bmp.GetPixel(90, 8).ToArgb());
				Assert.Equal("Chequing", editor.Editor.TextBox.Text);
				next.Focus();
				Application.DoEvents();
				Assert.Equal("Chequing", editor.Text);
			}
		}
	}
}
