/*
 * Path command carrying one LineTo point, set only in the constructor and read back through X and
 * Y.
 */
using System;

namespace Infragistics.Documents.Graphics
{
	internal class LineToCommand : IPathCommand
	{
		private float _x ;
		private float _y ;

		public LineToCommand(float x, float y)
		{
			_x = x ;
			_y = y ;
		}

		public CommandType Type
		{
			get { return Infragistics.Documents.Graphics.CommandType.LineTo ; }
		}

		public float X
		{
			get { return _x ; }
		}

		public float Y
		{
			get { return _y ; }
		}

		/// <summary>
		/// Clone copies both coordinates into a new command.
		/// </summary>
		public IPathCommand Clone()
		{
			return new LineToCommand(_x, _y) ;
		}
	}
}
