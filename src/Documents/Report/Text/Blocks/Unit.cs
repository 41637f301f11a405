/*
 * Abstract base for laid-out text units. It adds to Block's size fields a style and hyperlink
 * fixed at construction and a settable extra width, and each subclass must name its UnitType.
 */
using System;


namespace Infragistics.Documents.Report.Text.Blocks
{
	abstract class Unit : Block
	{
		#region Protected Members

		protected Style _style;
		protected Hyperlink _hyperlink;
		protected float _extraWidth;

		#endregion

		#region Ctor

		public Unit( Style style, Hyperlink hyperlink )
		{
			_style = style;
			_hyperlink = hyperlink;
		}

		#endregion

		#region Public Properties

		#region ExtraWidth

		public float ExtraWidth
		{
			get { return _extraWidth; }
			set { _extraWidth = value; }
		}

		#endregion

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

		public abstract UnitType Type
		{
			get;
		}

		#endregion

		#endregion

		#region Public Methods

		#region Reset

		/// <summary>
		/// Empty here, so it does nothing unless a subclass overrides it.
		/// </summary>
		public virtual void Reset()
		{
		}

		#endregion

		#endregion
	}
}
