/*
 * Holds paragraph formatting that Apply copies onto an IText in one call. The constructor fills in
 * the default text style, Normal heading, Left alignment and new Tabs, Borders and Margins.
 * Indents, paddings and background stay null until their getter creates them or a setter assigns
 * them. Apply passes every field to the text's matching setter, including fields that are still
 * null.
 */
using System;
using System.Runtime.InteropServices;


namespace Infragistics.Documents.Report.Text
{
	[ComVisible(true)]
	public class TextPattern
	{
		#region Private Members

		private Style _style;
		private TextHeading _heading;
		private TextAlignment _alignment;
		private float _interval;
		private Indents _indents;
		private Tabs _tabs;
		private Borders _borders;
		private Margins _margins;
		private Paddings _paddings;
		private Background _background;

		#endregion

		#region Ctor

		public TextPattern()
		{
			_style = Text.DefaultStyle;
			_heading = TextHeading.Normal;
			_alignment = TextAlignment.Left;
			_tabs = new Tabs();
			_borders = new Borders();
			_margins = new Margins();
		}

		#endregion

		#region Public Properties

		#region Alignment

		public TextAlignment Alignment
		{
			get { return _alignment; }
			// Alignment, Borders, Style and Tabs reject null with ArgumentNullException; Heading,
			// Interval, Margins, Indents, Paddings and Background accept any value.
			set
			{
				if ( value == null )
					throw new ArgumentNullException();
				_alignment = value;
			}
		}

		#endregion

		#region Background

		public Background Background
		{
			// Created on first read, so merely reading Background, Indents or Paddings makes Apply
			// pass a new object instead of null.
			get
			{
				if ( _background == null )
					_background = new Background();
				return _background;
			}
			set { _background = value; }
		}

		#endregion

		#region Borders

		public Borders Borders
		{
			get { return _borders; }
			set
			{
				if ( value == null )
					throw new ArgumentNullException();
				_borders = value;
			}
		}

		#endregion

		#region Heading

		public TextHeading Heading
		{
			get { return _heading; }
			set { _heading = value; }
		}

		#endregion

		#region Indents

		public Indents Indents
		{
			get
			{
				if ( _indents == null )
					_indents = new Indents();
				return _indents;
			}
			set { _indents = value; }
		}

		#endregion

		#region Interval

		public float Interval
		{
			// Starts at 0 and is passed to the text unchanged.
			get { return _interval; }
			set { _interval = value; }
		}

		#endregion

		#region Paddings

		public Paddings Paddings
		{
			get
			{
				if ( _paddings == null )
					_paddings = new Paddings();
				return _paddings;
			}
			set { _paddings = value; }
		}

		#endregion

		#region Margins

		public Margins Margins
		{
			// Unlike Borders, Margins can be set to null, and Apply then passes null to the text.
			get { return _margins; }
			set { _margins = value; }
		}

		#endregion

		#region Style

		public Style Style
		{
			get { return _style; }
			set
			{
				if ( value == null )
					throw new ArgumentNullException();
				_style = value;
			}
		}

		#endregion

		#region Tabs

		public Tabs Tabs
		{
			get { return _tabs; }
			set
			{
				if ( value == null )
					throw new ArgumentNullException();
				_tabs = value;
			}
		}

		#endregion

		#endregion

		#region Public Methods

		#region Apply

		public void Apply( IText text )
		{
			// Throws before touching any field, so a null argument changes nothing.
			if ( text == null )
				throw new ArgumentNullException( "text" );

			// Every field is passed, including ones still null, in this fixed order.
			text.Style = _style;
			text.Heading = _heading;
			text.Alignment = _alignment;
			text.Interval = _interval;
			text.Indents = _indents;
			text.Tabs = _tabs;
			text.Borders = _borders;
			text.Margins = _margins;
			text.Paddings = _paddings;
			text.Background = _background;
		}

		#endregion

		#endregion
	}
}
