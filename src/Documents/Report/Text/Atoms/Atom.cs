/*
 * Abstract base for text atoms that keeps the style and hyperlink given at construction, read-only
 * afterwards.
 */
using System;


namespace Infragistics.Documents.Report.Text.Atoms
{
	abstract class Atom
	{
		#region Protected Members

		protected Style _style;
		protected Hyperlink _hyperlink;

		#endregion

		#region Ctor

		public Atom( Style style, Hyperlink hyperlink )
		{
			_style = style;
			_hyperlink = hyperlink;
		}

		#endregion

		#region Public Properties

		#region Hyperlink

		public Hyperlink Hyperlink
		{
			get { return _hyperlink; }
		}

		#endregion

		#region Style

		public Style Style
		{
			get { return _style; }
		}

		#endregion

		#region Type

		/// <summary>
		/// Each subclass reports its kind by returning a fixed AtomType.
		/// </summary>
		public abstract AtomType Type
		{
			get;
		}

		#endregion

		#endregion
	}
}
