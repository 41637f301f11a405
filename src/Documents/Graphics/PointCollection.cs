using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Represents a collection of <see cref="Point"/> objects.
	/// </summary>
	/// <seealso cref="Point"/>
	[ComVisible(true)]
	public class PointCollection : List<Point>
	{
		#region Methods

		#region Public

		/// <summary>
		/// Appends the specified coordinates to the end of the <see cref="Point"/> list.
		/// </summary>
		/// <param name="x">The x-coordinate of the <see cref="Point"/> to append to this list.</param>
		/// <param name="y">The y-coordinate of the <see cref="Point"/> to append to this list.</param>
		/// <seealso cref="List{T}.Add"/>
		public void Add(float x, float y)
		{
			this.Add(new Point(x, y));
		}

		/// <summary>
		/// Inserts the specified coordinates into this collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which the <see cref="Point"/> should be inserted.</param>
		/// <param name="x">The x-coordinate of the <see cref="Point"/> to insert into this list.</param>
		/// <param name="y">The y-coordinate of the <see cref="Point"/> to insert into this list.</param>
		/// <seealso cref="List{T}.Insert"/>
		public void Insert(int index, float x, float y)
		{
			this.Insert(index, new Point(x, y));
		}

		#endregion // Public

		#region Internal

		/// <summary>
		/// Returns null for a null or empty string, and an empty collection for a string with no
		/// digits. Only digits, '.' and '-' build a number; every other character ends the current
		/// number. A token such as "1.2.3" makes Convert.ToSingle throw FormatException.
		/// </summary>
		internal static PointCollection Parse(string data)
		{
			if (data == null || data.Length == 0)
				return null;

			Utils.CharBuffer buffer = new Utils.CharBuffer();
			List<float> coordinates = new List<float>();

			foreach (char c in data)
			{
				if (char.IsDigit(c) ||
					c == '.' ||
					c == '-')
					buffer.Add(c);
				else if (buffer.Count > 0)
				{
					coordinates.Add(Convert.ToSingle(buffer.ToString(), Utils.Converter.NumberFormatInfo));
					buffer.Clear();
				}
			}

			// The last number has no separator after it, so it is flushed here.
			if (buffer.Count > 0)
				coordinates.Add(Convert.ToSingle(buffer.ToString(), Utils.Converter.NumberFormatInfo));

			PointCollection points = new PointCollection();

			// Drops an odd trailing coordinate. For "10,20 30 40 50" there are 5 numbers, so pairs
			// is 4 and the points are (10,20) and (30,40).
			int pairs = coordinates.Count / 2 * 2;
			int i = 0;
			// C# evaluates arguments left to right, so the first i++ supplies X and the second
			// supplies Y.
			while (i < pairs)
				points.Add(new Point(coordinates[i++], coordinates[i++]));

			return points;
		}

		#endregion // Internal

		#endregion // Methods
	}
}
