/*
 * Layout unit for a leader, storing the fill character, that character's width, and a fixed width
 * that Reset falls back to.
 */
using System;


namespace Infragistics.Documents.Report.Text.Blocks
{
	#region Leader Class

	internal class Leader : Unit
	{
		#region Fields

		private char _ch;
		private float _cw;
		private float _fixedWidth;

		#endregion Fields

		#region Constructor

		public Leader( Style style, Hyperlink hyperlink, char ch, float cw )
			: base( style, hyperlink )
		{
			_ch = ch;
			_cw = cw;
		}

		#endregion Constructor

		#region Reset

		/// <summary>
		/// Restores the width inherited from Unit to FixedWidth. FixedWidth stays 0 until it is
		/// set, so a reset before it is assigned leaves a zero width.
		/// </summary>
		public override void Reset()
		{
			_width = _fixedWidth;
		}

		#endregion Reset

		#region Type

		public override UnitType Type
		{
			get { return UnitType.Leader; }
		}

		#endregion Type

		#region Char

		public char Char
		{
			get { return _ch; }
		}

		#endregion Char

		#region CharWidth

		public float CharWidth
		{
			get { return _cw; }
		}

		#endregion CharWidth

		#region FixedWidth
		public float FixedWidth
		{
			get { return _fixedWidth; }
			set { _fixedWidth = value; }
		}
		#endregion FixedWidth

	} 

	#endregion Leader Class
}
