/*
 * Holds a horizontal (Left, Center or Right) and a vertical (Top or Bottom) placement for page
 * numbers. Each constructor and setter throws ArgumentException for any other Alignment value.
 * Three static instances cover the horizontal choices, each paired with Bottom.
 */
using System;

namespace Infragistics.Documents.Report
{
	#region PageNumberAlignment Class
	[ System.Runtime.InteropServices.ComVisible( true ) ]
	public class PageNumberAlignment
	{
		#region Member Vars
		private Alignment _h;
		private Alignment _v;

		// Static Members
		private static PageNumberAlignment _alignmentLeft = new PageNumberAlignment( Alignment.Left );
		private static PageNumberAlignment _alignmentCenter = new PageNumberAlignment( Alignment.Center );
		private static PageNumberAlignment _alignmentRight = new PageNumberAlignment( Alignment.Right );
		#endregion Member Vars

		#region Constructors
		/// <summary>
		/// By default, page numbers are placed at the bottom right.
		/// </summary>
		public PageNumberAlignment()
			: this( Alignment.Right, Alignment.Bottom )
		{}

		/// <summary>
		/// A single value fills its own axis and the other axis takes the default. Example: Top
		/// gives Right/Top, and Center gives Center/Bottom.
		/// </summary>
		public PageNumberAlignment( Alignment alignment )
		{
			switch ( alignment )
			{
				case Alignment.Left:
				case Alignment.Center:
				case Alignment.Right:
					_h = alignment;
					_v = Alignment.Bottom;
					break;

				case Alignment.Top:
				case Alignment.Bottom:
					_h = Alignment.Right;
					_v = alignment;
					break;

				default:
					throw new ArgumentException( "Left, Center, Right, Top, Bottom", "alignment" );
			}
		}

		/// <summary>
		/// h is checked before v, so if both are invalid the exception names h.
		/// </summary>
		public PageNumberAlignment( Alignment h, Alignment v )
		{
			switch ( h )
			{
				case Alignment.Left:
				case Alignment.Center:
				case Alignment.Right:
					_h = h;
					break;
				default:
					throw new ArgumentException( "Left, Center, Right", "h" );
			}

			switch ( v )
			{
				case Alignment.Top:
				case Alignment.Bottom:
					_v = v;
					break;

				default:
					throw new ArgumentException( "Top, Bottom", "v" );
			}
		}
		#endregion Constructors

		#region Properties
		#region Static Properties
		/// <summary>
		/// Returns the same instance on every call; it is built once when the type initialises.
		/// </summary>
		public static PageNumberAlignment Center
		{
			get
			{
				return _alignmentCenter;
			}
		}

		public static PageNumberAlignment Left
		{
			get
			{
				return _alignmentLeft;
			}
		}

		public static PageNumberAlignment Right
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
				switch ( value )
				{
					case Alignment.Left:
					case Alignment.Center:
					case Alignment.Right:
						_h = value;
						break;

					default:
						throw new ArgumentException( "Left, Center, Right" );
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
				switch ( value )
				{
					case Alignment.Top:
					case Alignment.Bottom:
						_v = value;
						break;

					default:
						throw new ArgumentException( "Top, Bottom" );
				}
			}
		}
		#endregion Properties
	}
	#endregion PageNumberAlignment Class
}
