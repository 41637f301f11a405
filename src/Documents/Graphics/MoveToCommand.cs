/*
 * Path command carrying one MoveTo point, set only in the constructor and read back through X and
 * Y.
 */
using System;

namespace Infragistics.Documents.Graphics
{
	internal class MoveToCommand : IPathCommand
	{
		private float _x ;
		private float _y ;

		public MoveToCommand(float x, float y)
		{
			_x = x ;
			_y = y ;
		}

		public CommandType Type
		{
			get { return Infragistics.Documents.Graphics.CommandType.MoveTo ; }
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
		/// Returns a new command with the same coordinates.
		/// </summary>
		public IPathCommand Clone()
		{
			return new MoveToCommand(_x, _y) ;
		}
	}
}
