// Stand-in for the framework's general helper class Infragistics.Win.Utilities: text height, whether a
// control sits on the active form, pens and brushes of non-system colours.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static class Utilities
	{
		/// <summary>Height of one line of text in the font (the control's font when none is given).</summary>
		public static int GetTextHeight(Control control, ContentAlignment alignment, Font font)
		{
			return TextRenderer.MeasureText("Xg", font ?? (control == null ? Control.DefaultFont : control.Font)).Height;
		}

		public static Timer CreateTimer() { return new Timer(); }

		/// <summary>The colour with its ARGB value and without its system-colour name, so it keeps that value if the system colours change.</summary>
		public static Color GetNonSystemColor(Color color) { return color.IsSystemColor ? Color.FromArgb(color.ToArgb()) : color; }
		public static Pen CreatePen(Color color, float width) { return new Pen(GetNonSystemColor(color), width); }
		public static SolidBrush CreateSolidBrush(Color color) { return new SolidBrush(GetNonSystemColor(color)); }
		public static bool FocusControl(Control control) { return control != null && control.CanFocus && control.Focus(); }
		public static bool IsHighContrast { get { return SystemInformation.HighContrast; } }
		public static Screen ScreenFromRectangle(Rectangle rect) { return Screen.FromRectangle(rect); }
		public static Form FindForm(Control control) { return control == null ? null : control as Form ?? control.FindForm(); }
		public static System.ComponentModel.InheritanceAttribute GetInheritanceAttribute(System.ComponentModel.IComponent component)
		{
			return System.ComponentModel.TypeDescriptor.GetAttributes(component)[typeof(System.ComponentModel.InheritanceAttribute)] as System.ComponentModel.InheritanceAttribute ?? System.ComponentModel.InheritanceAttribute.NotInherited;
		}
		/// <summary>The base font made as large as the largest font the appearances ask for.</summary>
		public static Font CreateLargestFont(AppearanceData[] appearances, Font baseFont, GdiDrawStringFlags flags)
		{
			Font best = null;
			if (appearances != null)
				foreach (AppearanceData a in appearances)
				{
					Font f = a.CreateFont(baseFont);
					if (f == null) continue;
					if (best == null || f.Height > best.Height) { if (best != null) best.Dispose(); best = f; } else f.Dispose();
				}
			return best ?? (Font)baseFont.Clone();
		}

		/// <summary>True when the control's form is the active form.</summary>
		public static bool IsControlOnActiveForm(Control control)
		{
			Form f = control == null ? null : control.FindForm();
			return f != null && Form.ActiveForm == f;
		}
	}
}
