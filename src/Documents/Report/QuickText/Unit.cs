/*
 * Holds the pieces a text line is built from: words that carry a character buffer, spaces and
 * end-of-line markers, each with a width and an extra width. A Line groups these units and stores
 * an indent, an active width, an active count and a wrapped flag. The classes only hold data;
 * whatever code fills a Line sets every value.
 */
using System;

namespace Infragistics.Documents.Report.QuickText
{
	/// <summary>
	/// Each subclass returns a fixed UnitType, so a unit's kind can be read through Type.
	/// </summary>
	internal abstract class Unit
	{
		protected Single _width;
		protected Single _extraWidth;

		public abstract UnitType Type { get; }

		public Single ExtraWidth
		{
			get { return this._extraWidth; }
			set { this._extraWidth = value; }
		}

		public Single Width
		{
			get { return this._width; }
			set { this._width = value; }
		}
	}

	internal class EOL : Unit
	{
		public override UnitType Type
		{
			get { return UnitType.EOL; }
		}
	}

	/// <summary>
	/// Line computes nothing itself, so whoever adds to Units must keep ActiveWidth and ActiveCount
	/// in step with them.
	/// </summary>
	internal class Line
	{
		private UnitCollection _units;
		private Single _indent;
		private Single _activeWidth;
		private Int32 _activeCount;
		private Boolean _wrapped;

		public Line()
		{
			this._units = new UnitCollection();
		}

		public Int32 ActiveCount
		{
			get { return this._activeCount; }
			set { this._activeCount = value; }
		}

		public Single ActiveWidth
		{
			get { return this._activeWidth; }
			set { this._activeWidth = value; }
		}

		public Single Indent
		{
			get { return this._indent; }
			set { this._indent = value; }
		}

		public UnitCollection Units
		{
			get { return this._units; }
		}

		public Boolean Wrapped
		{
			get { return this._wrapped; }
			set { this._wrapped = value; }
		}
	}

	internal class LineCollection : System.Collections.Generic.List<Line>
	{
	}

	internal class Space : Unit
	{
		public override UnitType Type
		{
			get { return UnitType.Space; }
		}
	}

	internal class UnitCollection : System.Collections.Generic.List<Unit>
	{
	}

	internal class Word : Unit
	{
		/// <summary>
		/// The constructor creates this buffer, so Text returns a buffer from the start.
		/// </summary>
		protected Infragistics.Documents.Utils.CharBuffer _text;

		public Word()
		{
			this._text = new Infragistics.Documents.Utils.CharBuffer();
		}

		public Infragistics.Documents.Utils.CharBuffer Text
		{
			get { return this._text; }
		}

		public override UnitType Type
		{
			get { return UnitType.Word; }
		}
	}
}
