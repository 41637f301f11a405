/*
 * Typed list of Frame objects with only a parameterless constructor.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Text.Blocks
{
	class FrameCollection : List<Frame>
	{
		public FrameCollection()
		{
		}
	}
}
