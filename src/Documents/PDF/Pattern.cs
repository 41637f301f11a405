/*
 * Base for fill patterns: the index forms the resource name (3 gives P3), and the write-only
 * matrix is kept for subclasses to write.
 */
using System;

using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.PDF
{
	#region Pattern class

	internal class Pattern : Object
	{
		protected int				_index;
		protected Matrix			_matrix;

		/// <summary>
		/// Constructor.
		/// </summary>
		public Pattern(int index)
		{
			_index = index;
			_matrix = new Matrix();
		}

		public Matrix Matrix
		{
			set
			{
				if (value == null)
					throw new ArgumentNullException();

				_matrix = value;
			}
		}

		public string ResourceName()
		{
			return "P" + _index;
		}
	}

	#endregion Pattern class
}
