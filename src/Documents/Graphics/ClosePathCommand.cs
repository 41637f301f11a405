/*
 * Path command with no data, identified only by its ClosePath type, so Clone needs no state to
 * copy.
 */
using System;

namespace Infragistics.Documents.Graphics
{
	internal class ClosePathCommand : IPathCommand
	{
		public CommandType Type
		{
			get { return Infragistics.Documents.Graphics.CommandType.ClosePath ; }
		}

		public IPathCommand Clone()
		{
			return new ClosePathCommand() ;
		}
	}
}
