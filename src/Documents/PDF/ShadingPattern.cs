/*
 * Wraps a shading in a pattern object of PatternType 2, the PDF shading pattern. AddNotify adds
 * the shading to the document so that it becomes its own object. Write then refers to it by
 * reference together with the pattern matrix.
 */
using System;
using System.Collections.Generic;

using Infragistics.Documents.PDF.Atoms;

namespace Infragistics.Documents.PDF
{
	#region ShadingPattern class

	internal class ShadingPattern : Pattern
	{
		private Shading					_shading;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ShadingPattern(int index, Shading shading) : base(index)
		{
			if (shading == null)
				throw new ArgumentNullException("shading");

			_shading = shading;
		}

		public override void AddNotify()
		{
			_document.Add(_shading);
		}

		public override void Write(Writer writer)
		{
			// Object ID
			writer.Write(_id);
			writer.Write(" 0 obj");
			writer.Write(Tokens.LineFeed);

			// Dictionary
			Atoms.Dictionary dictionary = new Atoms.Dictionary();
			dictionary.WrapBound = 1;

			dictionary.Add(new Atoms.Name("Type"), new Atoms.Name("Pattern"));
			dictionary.Add(new Atoms.Name("PatternType"), new Atoms.Integer(2));

			// The matrix is written as the six numbers M11, M12, M21, M22, OffsetX and OffsetY,
			// the order of a PDF transformation matrix [a b c d e f].
			Atoms.Array matrix = new Atoms.Array();
			matrix.Add(new Atoms.Real(_matrix.M11));
			matrix.Add(new Atoms.Real(_matrix.M12));
			matrix.Add(new Atoms.Real(_matrix.M21));
			matrix.Add(new Atoms.Real(_matrix.M22));
			matrix.Add(new Atoms.Real(_matrix.OffsetX));
			matrix.Add(new Atoms.Real(_matrix.OffsetY));

			dictionary.Add(new Atoms.Name("Matrix"), matrix);
			dictionary.Add(new Atoms.Name("Shading"), new Atoms.Reference(_shading));

			// Dictionary
			dictionary.Write(writer);
			writer.Write(Tokens.LineFeed);
			writer.Write("endobj");
			writer.Write(Tokens.LineFeed);
		}
	}

	#endregion ShadingPattern class
}
