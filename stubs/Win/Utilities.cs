// Stand-in for the framework's general helper class Infragistics.Win.Utilities: text height and whether a
// control sits on the active form.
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

		/// <summary>True when the control's form is the active form.</summary>
		public static bool IsControlOnActiveForm(Control control)
		{
			Form f = control == null ? null : control.FindForm();
			return f != null && Form.ActiveForm == f;
		}
	}
}
