/*
 * Internal enum, usable only within its own assembly, with three members: Word, Space and EOL.
 */
using System.Windows.Forms;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Graphics;
using VisualImage = Infragistics.Documents.Graphics.Image;

namespace Infragistics.Documents.Report.QuickText
{
	internal enum UnitType
	{
		Word,
		Space,
		EOL
	}
}
