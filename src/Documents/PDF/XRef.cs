using System;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	/// One entry of the cross-reference table: byte offset and generation.
	/// </summary>
	internal class XRef
	{
		private int _offset;
		private int _generation;

		public XRef(int offset, int generation)
		{
			_offset = offset;
			_generation = generation;
		}

		/// <summary>
		/// The entry's 19 characters before the line feed: "oooooooooo ggggg n " for an object
		/// in use, with 'f' for the free head entry (generation 65535).
		/// </summary>
		public string ResourceName()
		{
			return _offset.ToString("D10") + " " + _generation.ToString("D5") + (_generation == 65535 ? " f " : " n ");
		}
	}
}
