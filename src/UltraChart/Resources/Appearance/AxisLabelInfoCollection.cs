using System;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Util;

namespace Infragistics.UltraChart.Resources.Appearance
{
	#region AxisLabelInfoCollection

	/// <summary>
	/// A collection of AxisLabelInfo objects.
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible( true ) ]
	public class AxisLabelInfoCollection : ChartCollectionBase
	{
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="chartComponent">a reference to the UltraChart control</param>
		public AxisLabelInfoCollection( IChartComponent chartComponent )
			: base( chartComponent )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public AxisLabelInfoCollection( ) 
            : this ( null )
		{
		}
		#endregion //Constructor

		#region Properties
		private bool _ForSeries;
        /// <summary>
        /// Indicates whether the axis labels are for series hosted by the associated axis.
        /// </summary>
		public virtual bool ForSeries
		{
			get
			{
				return _ForSeries;
			}
		}
		
		/// <summary>
		/// Internal setter, so the host code can mark series labels without making the public
		/// property writable.
		/// </summary>
		internal void SetForSeries( bool value )
		{
			_ForSeries = value;
		}
		#endregion //Properties

		#region Methods

		#region public
		/// <summary>
		/// Adds an AxisLabelInfo to the collection.
		/// </summary>
		/// <param name="item">The AxisLabelInfo to add.</param>
		/// <returns>Returns the index that the item was added at.</returns>
		public int Add( AxisLabelInfo item )
		{
			return this.AddItem( ( object ) item );
		}

		/// <summary>
		/// Access the collection by index.
		/// </summary>
		public AxisLabelInfo this[ int index ]
		{
			get
			{
				return this.GetItem( index ) as AxisLabelInfo;
			}
			set
			{
				this.SetItem( index, value );
			}
		}
		
		/// <summary>
		/// Returns whether there is text overflow in any of the primitives.
		/// </summary>
		/// <returns>True if there is, else false.</returns>
		public virtual bool FindTextOverflow( )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				// Null entries and labels without a text primitive are skipped; an empty
				// collection reports no overflow.
				if ( this[ i ] != null &&
					this[ i ].TextPrimitive != null &&
				    this[i].TextPrimitive.TextFitsInsideBounds ( ) == false )
				{
                    return true;
				}
			}

            return false;
		}

		/// <summary>
		/// Returns whether there are any collisions between the text primitives in the collection.
		/// </summary>
		/// <returns>True, if collisions exist, else returns false.</returns>
		public virtual bool FindCollisions( )
		{
			// Bounds are filled in lazily. Entries that are null or have no primitive keep
			// Rectangle.Empty, which never intersects.
			Rectangle[] stringBounds = new Rectangle[ this.Count ];
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[ i ] != null &&
					 this[ i ].TextPrimitive != null )
				{
					stringBounds[ i ] = this[ i ].TextPrimitive.GetStringBounds( );
					// Each label is tested only against the next two, so the cost stays linear. A
					// collision between labels three or more apart is not found. Example: with 5
					// labels, label 1 is compared with labels 2 and 3 only.
					int j = Math.Min( this.Count - 1, i + 2 );
					for ( int k = i + 1; k <= j; k++ )
					{
						if ( this[ k ] != null &&
							 this[ k ].TextPrimitive != null )
						{
							stringBounds[ k ] = this[ k ].TextPrimitive.GetStringBounds( );

							if ( stringBounds[ i ].IntersectsWith( stringBounds[ k ] ) )
							{
								// Collision found.
								return true;
							}
						}
					}
				}
			}
          // No collisions found
		    return false;
		}

		/// <summary>
		/// Returns the largest label width and height found in the collection.
		/// </summary>
		/// <returns>A SizeF holding the largest width and the largest height.</returns>
		public virtual SizeF GetMaxLabelSize( )
		{
			// With no primitives, both values stay float.MinValue. Callers get a very large
			// negative size rather than zero.
			float maxWidth = float.MinValue;
			float maxHeight = float.MinValue;
			// The cast in foreach throws if any item is not an AxisLabelInfo, and a null item
			// throws on access.
			foreach ( AxisLabelInfo info in this )
			{
				if ( info.TextPrimitive != null )
				{
					SizeF size = Infragistics.UltraChart.Core.Util.Platform.GetLabelSizePixels( info.TextPrimitive.GetTextString( ), info.TextPrimitive.labelStyle );
					maxWidth = Math.Max( maxWidth, size.Width );
					maxHeight = Math.Max( maxHeight, size.Height );
				}
			}
			return new SizeF( maxWidth, maxHeight );
		}

		/// <summary>
		/// Offsets all of the primitives in the collection.
		/// </summary>
		/// <param name="x">X amount to offset.</param>
		/// <param name="y">Y amount to offset.</param>
		public virtual void Offset( int x, int y )
		{
			foreach ( AxisLabelInfo info in this )
			{
				if ( info.TextPrimitive != null )
				{
					// This changes the stored bounds of each primitive, so calling it twice moves
					// labels twice.
					info.TextPrimitive.bounds.Offset( x, y );
				}
			}
		}

        /// <summary>
        /// Restores each label's style and bounds from a snapshot taken before a behavior ran. The
        /// snapshot must hold at least as many items, in the same order, as this collection.
        /// </summary>
        internal void RollbackTo( AxisLabelInfoCollection oldVersion )
        {
            for ( int i = 0; i < Count; i++ )
            {
                // A label missing from the snapshot is left as it is now; a missing primitive on
                // this side is passed on unchecked.
                if ( oldVersion[ i ].TextPrimitive != null )
                {
                    oldVersion[ i ].TextPrimitive.CopyStyleAndBoundsTo( this[ i ].TextPrimitive );
                }
            }
        }
		#endregion //public

		#region internal
		/// <summary>
		/// -1 means no widest label has been found yet.
		/// </summary>
		private int _Widest = -1;
		internal int Widest
		{
			get
			{
				return _Widest;
			}
			set
			{
				_Widest = value;
			}
		}
		
		private int _Tallest = -1;
		internal int Tallest
		{
			get
			{
				return _Tallest;
			}
			set
			{
				_Tallest = value;
			}

		}
		#endregion //internal
		#endregion //Methods

	}
	#endregion //AxisLabelInfoCollection
}
