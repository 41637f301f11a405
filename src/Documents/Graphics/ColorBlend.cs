/*
 * Holds a gradient's color stops as a list of entries, each pairing a color with a position, and
 * converts to and from System.Drawing's ColorBlend. The setters and the Add and Insert overloads
 * that take a color and position refuse changes after Seal. Sealing the list also seals every
 * entry it holds at that moment. Complete returns a copy padded so the stops reach positions 0 and
 * 1.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DrawsDrawing = System.Drawing;
using DrawsDrawing2D = System.Drawing.Drawing2D;

namespace Infragistics.Documents.Graphics
{
	[ComVisible(true)]
	public class ColorBlendEntry : SealableBase
	{
		#region Private Variables

		private Color _color;
		private float _position;

		#endregion Private Variables

		#region Constructor

		public ColorBlendEntry( Color color, float position )
		{
			// The constructor and the Color setter both reject null, so an entry always holds a
			// color.
			if ( color == null ) throw new ArgumentNullException("color");

			this._color = color;
			this._position = position;
		}

		#endregion Constructor

		#region Color

		public Color Color
		{
			get { return this._color; }
			set
			{
				SealableBase.VerifyNotSealed(this);

				if ( value == null ) throw new ArgumentNullException();
				this._color = value;
			}
		}

		#endregion Color

		#region Position

		public float Position
		{
			get { return this._position; }
			set
			{
				SealableBase.VerifyNotSealed(this);

				this._position = value;
			}
		}

		#endregion Position

		#region Clone

		public ColorBlendEntry Clone()
		{
			return new ColorBlendEntry( this._color, this._position );
		}

		#endregion Clone

		#region Equals

		public bool Equals( ColorBlendEntry entry )
		{
			if ( entry == null ) return false;
			if ( (object)entry == (object)this ) return true;
			// Positions must match exactly as floats, with no tolerance.
			if ( this._color.Equals( entry.Color ) && this._position == entry.Position ) return true;
			return false;
		}

		#endregion Equals
	}

	[ComVisible(true)]
	public class ColorBlend : List<ColorBlendEntry>, ISealable
	{
		#region ctor()

		public ColorBlend()
		{
		}

		#endregion ctor()

		#region ctor ( Native.ColorBlend )

		public ColorBlend( DrawsDrawing2D.ColorBlend blend )
		{
			if ( blend == null ) throw new ArgumentNullException("blend");

			// Colors and Positions are read at the same index, and the length of Colors sets the
			// count.
			int count = blend.Colors.Length;

			for ( int i = 0; i < count; i++ )
			{
				Color color = new Color( blend.Colors[i] );
				float position = blend.Positions[i];
				
				this.Add( color, position );
			}
		}

		#endregion ctor ( Native.ColorBlend )

		#region Add

		public void Add( Color color, float position )
		{
			SealableBase.VerifyNotSealed(this);

			this.Add(new ColorBlendEntry( color, position ));
		}

		#endregion Add

		#region Clone

		public ColorBlend Clone()
		{
			ColorBlend clone = new ColorBlend();
			// Each entry is cloned, so neither the copy nor its entries carry this blend's sealed
			// state.
			foreach ( ColorBlendEntry entry in this ) clone.Add( entry.Clone() );
			return clone;
		}

		#endregion Clone

		#region Complete

		public ColorBlend Complete()
		{
			ColorBlend result = new ColorBlend();
			// Example: stops at 0.2 red and 0.7 blue give red 0, red 0.2, blue 0.7, blue 1. An
			// empty blend throws here, because this[0] does not exist.
			if ( this[0].Position != 0 ) result.Add( this[0].Color, 0 );
			foreach ( ColorBlendEntry entry in this ) result.Add( entry.Clone() );
			if ( this[this.Count - 1].Position != 1 ) result.Add( this[this.Count - 1].Color, 1 );
			return result;
		}

		#endregion Complete

		#region Insert

		public void Insert( int index, Color color, float position )
		{
			SealableBase.VerifyNotSealed(this);

			this.Insert( index, new ColorBlendEntry( color, position ) );
		}

		#endregion Insert

		#region Equals

		public bool Equals( ColorBlend blend )
		{
			if ( blend == null ) return false;
			if ( (object)blend == (object)this ) return true;
			if ( blend.Count != this.Count ) return false;
			int i = 0;
			foreach ( ColorBlendEntry entry in this )
			{
				// Entries are compared pairwise by index, so the same stops in another order are
				// unequal.
				if ( !entry.Equals( blend[i] ) ) return false;
				i++;
			}
			return true;
		}

		#endregion Equals

		#region SEALABLE

		bool _sealed;

        #region Seal

        public void Seal()
        {
            this._sealed = true;

            // Only the entries present now are sealed; the flag set above is what blocks the
            // checked Add and Insert.
            foreach (ColorBlendEntry e in this)
            {
                e.Seal();
            }
        }

        #endregion //Seal

		public bool IsSealed
		{
			get { return this._sealed; }
		}

		#endregion SEALABLE

		#region ToNative ()

		internal DrawsDrawing2D.ColorBlend ToNative()
		{
			int count = this.Count;
			// Entries are copied in list order with no sorting or padding; Complete has to run
			// first if the stops must reach 0 and 1.
			DrawsDrawing2D.ColorBlend blend = new DrawsDrawing2D.ColorBlend( count );
			for ( int i = 0; i < count; i++ )
			{
				ColorBlendEntry item = this[i];
				blend.Colors[i] = item.Color.ToNative();
				blend.Positions[i] = item.Position;
			}
			return blend;
		}

		#endregion ToNative ()
	}
}
