/*
 * Holds a horizontal (Left, Center, Right or Justify) and a vertical (Top, Middle or Bottom) text
 * alignment. The two-value constructor and both setters throw ArgumentException for values outside
 * each axis. The setters first call SealableBase.VerifyNotSealed. Four static instances cover the
 * horizontal choices, each paired with Top.
 */
using System;

namespace Infragistics.Documents.Report
{
	#region TextAlignment Class
	[ System.Runtime.InteropServices.ComVisible( true ) ]
	public class TextAlignment : SealableBase
	{
		#region Member Vars
		private Alignment _h;
		private Alignment _v;

		// Static Members
		private static TextAlignment _alignmentLeft = new TextAlignment( Alignment.Left );
		private static TextAlignment _alignmentCenter = new TextAlignment( Alignment.Center );
		private static TextAlignment _alignmentRight = new TextAlignment( Alignment.Right );
		private static TextAlignment _alignmentJustify = new TextAlignment( Alignment.Justify );
		#endregion Member Vars

		#region Constructors
		/// <summary>
		/// The default is Left and Top.
		/// </summary>
		public TextAlignment()
			: this( Alignment.Left, Alignment.Top )
		{}

		/// <summary>
		/// A single value sets its own axis and the other axis takes the default. Example: Middle
		/// gives Left/Middle, and Justify gives Justify/Top.
		/// </summary>
		public TextAlignment( Alignment alignment )
		{
			switch ( alignment )
			{
				case Alignment.Left:
				case Alignment.Center:
				case Alignment.Right:
				case Alignment.Justify:
					_h = alignment;
					_v = Alignment.Top;
					break;

				case Alignment.Top:
				case Alignment.Middle:
				case Alignment.Bottom:
					_h = Alignment.Left;
					_v = alignment;
					break;
			}
		}

		/// <summary>
		/// h is validated before v, so an invalid h is reported first.
		/// </summary>
		public TextAlignment( Alignment h, Alignment v )
		{
			switch ( h )
			{
				case Alignment.Left:
				case Alignment.Center:
				case Alignment.Right:
				case Alignment.Justify:
					_h = h;
					break;
				default:
					throw new ArgumentException( "Left, Center, Right, Justify", "h" );
			}

			switch ( v )
			{
				case Alignment.Top:
				case Alignment.Middle:
				case Alignment.Bottom:
					_v = v;
					break;

				default:
					throw new ArgumentException( "Top, Middle, Bottom", "v" );
			}
		}
		#endregion Constructors

		#region Properties
		#region Static Properties
		/// <summary>
		/// Returns the same instance on every call.
		/// </summary>
		public static TextAlignment Center
		{
			get
			{
				return _alignmentCenter;
			}
		}

		public static TextAlignment Justify
		{
			get
			{
				return _alignmentJustify;
			}
		}

		public static TextAlignment Left
		{
			get
			{
				return _alignmentLeft;
			}
		}

		public static TextAlignment Right
		{
			get
			{
				return _alignmentRight;
			}
		}
		#endregion Static Properties

		public Alignment Horizontal
		{
			get
			{
				return _h;
			}
			set
			{
				// The seal check runs before the value is validated.
				SealableBase.VerifyNotSealed( this );

				switch ( value )
				{
					case Alignment.Left:
					case Alignment.Center:
					case Alignment.Right:
					case Alignment.Justify:
						_h = value;
						break;

					default:
						throw new ArgumentException( "Left, Center, Right, Justify" );
				}
			}
		}

		public Alignment Vertical
		{
			get
			{
				return _v;
			}
			set
			{
				SealableBase.VerifyNotSealed( this );

				switch ( value )
				{
					case Alignment.Top:
					case Alignment.Middle:
					case Alignment.Bottom:
						_v = value;
						break;

					default:
						throw new ArgumentException( "Top, Middle, Bottom" );
				}
			}
		}
		#endregion Properties
	}
	#endregion TextAlignment Class
}
