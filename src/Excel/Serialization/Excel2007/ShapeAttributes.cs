/*
 * Holds a drawing shape's attributes, a macro name and a text link, with text locking on and
 * publishing off by default.
 */
using Microsoft.VisualBasic;

namespace Infragistics.Excel.Serialization.Excel2007
{
	internal class ShapeAttributes
	{
		public const bool Default_fLocksText = true;
		public const bool Default_fPublished = false;
		public bool fPublished = Default_fPublished;
		public string macro = string.Empty;
		public string textlink = string.Empty;
		public bool fLocksText = Default_fLocksText;
	}
}
