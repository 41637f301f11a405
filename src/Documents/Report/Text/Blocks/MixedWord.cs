/*
 * Word whose text is split into bricks, each brick a Block with its own style, hyperlink and text,
 * so one word can mix styles. The shorter constructor starts with an empty CharBuffer. The longer
 * one replaces the buffer Word's constructor created with the given one. Bricks starts empty.
 */
using System;
using System.Collections.Generic;

using Infragistics.Documents.Utils;

namespace Infragistics.Documents.Report.Text.Blocks
{
	class MixedWord : Word
	{
		#region Private Members

		private BrickCollection _bricks;

		#endregion

		#region Ctor

		public MixedWord( Style style, Hyperlink hyperlink )
			:
			this( style, hyperlink, new CharBuffer() )
		{
		}

		public MixedWord( Style style, Hyperlink hyperlink, CharBuffer text )
			:
			base( style, hyperlink )
		{
			_text = text;
			_bricks = new BrickCollection();
		}

		#endregion

		#region Public Properties

		#region Bricks

		public BrickCollection Bricks
		{
			get { return _bricks; }
		}

		#endregion

		#region Type

		public override UnitType Type
		{
			get { return UnitType.MixedWord; }
		}

		#endregion

		#endregion

		#region Public Types

		/// <summary>
		/// Plain list of Brick with no extra members.
		/// </summary>
		public class BrickCollection : List<Brick>
		{
		}

		/// <summary>
		/// Carries Block's width, height and ascent alongside its own style, hyperlink and text, so
		/// each piece of the word has its own size.
		/// </summary>
		public class Brick : Block
		{
			private Style _style;
			private Hyperlink _hyperlink;
			private CharBuffer _text;

			public Brick( Style style, Hyperlink hyperlink )
				: this( style, hyperlink, new CharBuffer() )
			{
			}

			public Brick( Style style, Hyperlink hyperlink, CharBuffer text )
			{
				_style = style;
				_hyperlink = hyperlink;
				_text = text;
			}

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

			#region Text

			public CharBuffer Text
			{
				get { return _text; }
			}

			#endregion

			#endregion
		}

		#endregion
	}
}
