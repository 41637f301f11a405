/*
 * Path command holding three coordinate pairs for a CurveTo step; all six values are set only in
 * the constructor and read back through read-only properties.
 */
using System;

namespace Infragistics.Documents.Graphics
{
	internal class CurveToCommand : IPathCommand
	{
		private float _x1 ;
		private float _y1 ;
		private float _x2 ;
		private float _y2 ;
		private float _x3 ;
		private float _y3 ;

		/// <summary>
		/// Arguments go in pairs: (x1, y1) backs X1 and Y1, (x2, y2) backs X2 and Y2, (x3, y3)
		/// backs X3 and Y3.
		/// </summary>
		public CurveToCommand(float x1, float y1, float x2, float y2, float x3, float y3)
		{
			_x1 = x1 ;
			_y1 = y1 ;
			_x2 = x2 ;
			_y2 = y2 ;
			_x3 = x3 ;
			_y3 = y3 ;
		}

		public CommandType Type
		{
			get { return Infragistics.Documents.Graphics.CommandType.CurveTo ; }
		}

		public float X1
		{
			get { return _x1 ; }
		}

		public float X2
		{
			get { return _x2 ; }
		}

		public float X3
		{
			get { return _x3 ; }
		}

		public float Y1
		{
			get { return _y1 ; }
		}

		public float Y2
		{
			get { return _y2 ; }
		}

		public float Y3
		{
			get { return _y3 ; }
		}

		/// <summary>
		/// Passes the six coordinates in constructor order, so the clone is a separate object with
		/// equal values.
		/// </summary>
		public IPathCommand Clone()
		{
			return new CurveToCommand(_x1, _y1, _x2, _y2, _x3, _y3) ;
		}
	}
}
