/*
 * Unit that holds a word's characters in a CharBuffer created empty by the constructor, and
 * reports UnitType.Word.
 */
using System;

using Infragistics.Documents.Utils;

namespace Infragistics.Documents.Report.Text.Blocks
{
	class Word : Unit
	{
		#region Protected Members

		protected CharBuffer _text;

		#endregion

		#region Ctor

		public Word( Style style, Hyperlink hyperlink )
			:
			base( style, hyperlink )
		{
			_text = new CharBuffer();
		}

		#endregion

		#region Public Properties

		#region Text

		/// <summary>
		/// Returns the same buffer instance on every call.
		/// </summary>
		public CharBuffer Text
		{
			get { return _text; }
		}

		#endregion

		#region Type

		public override UnitType Type
		{
			get { return UnitType.Word; }
		}

		#endregion

		#endregion
	}
}
