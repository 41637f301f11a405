// Stands in for the GDI+ proxy that hands out a System.Drawing.Graphics whose calls are recorded
// onto a report canvas (built on Windows metafile recording and enumeration). That recording is
// not available under Mono's libgdiplus, so asking for such a Graphics fails plainly.
using System;

namespace Infragistics.Documents.Report
{
	internal static class GraphicsProxy
	{
		public static System.Drawing.Graphics CreateGraphics(Canvas canvas)
		{
			throw new PlatformNotSupportedException("Recording System.Drawing.Graphics calls onto a report canvas needs Windows metafile enumeration.");
		}
	}
}
