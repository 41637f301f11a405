using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Represents a hash key for a font. Used to store entries in a hashtable.
	/// </summary>
	[ComVisible(true)]
	public class FontHashKey
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="Infragistics.Documents.Graphics.FontHashKey"/>.
		/// </summary>
		/// <param name="name">Name of the graphics font.</param>
		/// <param name="size">Size of the font.</param>
		/// <param name="style">Style of the font.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="name"/> is <b>null</b>.</para>
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// <para><paramref name="size"/> is a number that is less than or equal to 0. <b>Size</b> must be in the interval (0.0, ...].</para>
		/// </exception>
		public FontHashKey(string name, float size, FontStyle style)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			// This is the same size rule as Font, so the values of any Font form a valid key.
			if (size <= 0)
			{
				throw new ArgumentOutOfRangeException("size", "(0.0, ...]");
			}

			this._name = name;
			this._size = size;
			this._style = style;
		}
		
		#endregion

		#region Public Members

		/// <summary>
		/// Gets the native font's name.
		/// </summary>
		/// <value>The name of the native font name.</value>
		public string Name
		{
			get { return this._name; }
		}

		/// <summary>
		/// Gets the native font's size.
		/// </summary>
		/// <value>The naitve font's size.</value>
		public float Size
		{
			get { return this._size; }
		}

		/// <summary>
		/// Gets the native font's style.
		/// </summary>
		/// <value>The native font's styles.</value>
		public FontStyle Style
		{
			get { return this._style; }
		}

		/// <summary>
		/// Determines whether the specified System.Object is equal to the current System.Object.
		/// </summary>
		/// <param name="key">The System.Object to compare with the current System.Object.</param>
		/// <returns>true if the specified System.Object is equal to the current System.Object; otherwise, false.</returns>
		public override bool Equals(object key)
		{
			if (key == null)
			{
				return false;
			}
			
			if(key == (object)this)
			{
				return true;
			}
			
			if (key is FontHashKey)
			{
				FontHashKey fhk = (FontHashKey)key;

				// Size is compared as an exact float, so 10 and 10.0001 are different keys. The
				// name comparison is ordinal and case-sensitive.
				if (_name == fhk.Name && _size == fhk.Size && _style == fhk.Style)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Serves as a hashing function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current <see cref="Infragistics.Documents.Graphics.FontHashKey"/>.</returns>
		/// <remarks>
		/// <para class="body">
		/// <see cref="Infragistics.Documents.Graphics.FontHashKey.GetHashCode"/> is suitable for use in hashing algorithms and data structures such as a hash table.
		/// </para>
		/// </remarks>
		public override int GetHashCode()
		{
			// This is the XOR of the three hashes. Equal keys hash equal because Equals compares
			// each part exactly.
			return this._name.GetHashCode() ^ this._size.GetHashCode() ^ this._style.GetHashCode();
		}

		#endregion

		#region Private Members

		private string _name;

		private float _size;

		private FontStyle _style;
	
		#endregion
	}
}
