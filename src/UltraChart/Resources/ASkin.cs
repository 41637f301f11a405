using System;
using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// ASkin class.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class ASkin
	{
		/// <summary>
		/// Slots may hold null; every member skips null entries rather than failing on them.
		/// </summary>
		private SkinElement[] mElements;

		/// <summary>
		/// Gets or sets Elements.
		/// </summary>
		public SkinElement[] Elements 
		{ 
			get 
			{ 
				return mElements; 
			} 
			set 
			{ 
				mElements = value; 
			} 
		}

		/// <summary>
		/// Loads the skin.
		/// </summary>
		/// <param name="bmp">The BMP.</param>
		public void LoadSkin( Image bmp )
		{
			// With a zero offset each element's rectangle is read straight from the bitmap's
			// top-left corner.
			LoadSkin( bmp, 0, 0 );
		}

		/// <summary>
		/// Loads the skin.
		/// </summary>
		/// <param name="bmp">The BMP.</param>
		/// <param name="offsetX">The offset X.</param>
		/// <param name="offsetY">The offset Y.</param>
		public void LoadSkin( Image bmp, int offsetX, int offsetY )
		{
			// A null array makes loading a no-op, so elements must be assigned before this runs.
			if ( mElements != null )
			{
				for ( int i = 0; i < mElements.Length; i++ )
				{
					if ( mElements[i] != null )
					{
						mElements[i].Load( bmp , offsetX, offsetY );
					}
				}
			}
		}

		/// <summary>
		/// Makes the transparent.
		/// </summary>
		/// <param name="transparent">The transparent.</param>
		public void MakeTransparent( Color transparent )
		{
			if ( mElements != null )
			{
				for ( int i = 0; i < mElements.Length; i++ )
				{
					if ( mElements[i] != null )
					{
						// Elements must be loaded first, since this acts on each element's Image.
						mElements[i].Image.MakeTransparent( transparent );
					}
				}
			}
		}

		/// <summary>
		/// Gets Keys.
		/// </summary>
		public string[] Keys 
		{ 
			get 
			{ 
				string[] keys = null;
				// An empty or null array gives null rather than an empty array.
				if ( mElements != null && mElements.Length > 0 )
				{
					keys = new string[mElements.Length];
					for ( int i = 0; i < mElements.Length; i++ )
					{
						if ( mElements[i] != null )
						{
							// Keys stay index-aligned with Elements; a null slot leaves a null
							// key.
							keys[i] = mElements[i].Id;
						}
					}
				}

				return keys; 
			} 
		}

		/// <summary>
		/// Gets the <see cref="Infragistics.UltraChart.Resources.SkinElement"/> at the specified Id.
		/// </summary>
		public SkinElement this[ string Id ]
		{
			get
			{
				SkinElement se = null;
				if ( mElements != null && mElements.Length > 0 )
				{
					for ( int i = 0; i < mElements.Length; i++ )
					{
						// The first match wins, so a duplicate Id hides later elements; no match
						// gives null.
						if ( mElements[i] != null && mElements[i].Id.Equals( Id ) )
						{
							se = mElements[i];
							break;
						}
					}
				}

				return se;
			}
		}
	}
}
