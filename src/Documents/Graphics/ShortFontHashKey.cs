using System;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// This is a font key without size. Lookups through it treat every size of one name and style
	/// as the same entry.
	/// </summary>
	internal class ShortFontHashKey
	{
		#region Constructors

		public ShortFontHashKey(string name, FontStyle style)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			this._name = name;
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
			
			if (key is ShortFontHashKey)
			{
				ShortFontHashKey fhk = (ShortFontHashKey)key;

				// Both parts must match exactly. The name comparison is ordinal and
				// case-sensitive.
				if (_name == fhk.Name && _style == fhk.Style)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Serves as a hashing function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current <see cref="Infragistics.Documents.Graphics.ShortFontHashKey"/>.</returns>
		/// <remarks>
		/// <para class="body">
		/// <see cref="Infragistics.Documents.Graphics.ShortFontHashKey.GetHashCode"/> is suitable for use in hashing algorithms and data structures such as a hash table.
		/// </para>
		/// </remarks>
		public override int GetHashCode()
		{
			// This is the XOR of the name and style hashes, consistent with Equals since both
			// parts are compared exactly.
			return this._name.GetHashCode() ^ this._style.GetHashCode();
		}

		#endregion

		#region Private Members

		private string _name;
		private FontStyle _style;
	
		#endregion
	}
}
