using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Infragistics.Documents.Utils;

namespace Infragistics.Documents.Graphics
{
	#region TextureDirectBrush

	/// <summary>
	/// TextureDirectBrush can be used to fill a shape with a certain texture - i.e. an image.
	/// </summary>
	/// <remarks>
	/// <para class="body">You can specify the drawn image and the transformation that should 
	/// be applied to it before it is used as a filling texture.</para>
	/// <para class="body">Note that the image itself can be transformed - e.g. flipped or 
	/// rotated - and in this case the transformation applied will be the concatenation of 
	/// the transformation of the image and the one passed to the texture brush.</para>
	/// <para class="body">The default transformation is identity.</para>
	/// </remarks>
	[ System.Runtime.InteropServices.ComVisible( true ) ]
	public class TextureDirectBrush : DirectBrush
	{
		#region Construction

		/// <summary>
		/// Initiates a new instance of TextureDirectBrush.
		/// </summary>
		/// <param name="image">Image; the image that is going to be used in order to fill the geometry object.</param>
        /// <param name="transform">Matrix; transformation that should be applied to the image before being used as filling texture.</param>
		public TextureDirectBrush( Image image, Matrix transform )
		{
			if ( image == null  )
				throw new ArgumentNullException( "image" );

			if ( transform == null )
				throw new ArgumentNullException( "transform" );

			_image = image;
			_transform = transform;
		}

		/// <summary>
		/// Initiates a new instance of TextureDirectBrush.
		/// </summary>
		/// <param name="brush">NativeDrawing.TextureBrush; the native brush.</param>
		public TextureDirectBrush( System.Drawing.TextureBrush brush )
		{
			if ( brush == null )
				throw new ArgumentNullException( "brush" );

			// Image and transform are read once here. No link to the passed native brush is kept,
			// so later changes to it are not seen.
			_image = new Infragistics.Documents.Graphics.Image( brush.Image );
			_transform = new Matrix( brush.Transform );
		}

		#endregion

		#region Clone

		/// <summary>
		/// Clones the object and returns a copy of it which can be modified and independently used after that.
		/// </summary>
		/// <returns>The cloned object.</returns>
		public override Brush Clone()
		{
			// The clone has its own fields and cache but refers to the same Image and Matrix
			// objects as this brush. Assigning a new value on one brush leaves the other
			// unchanged.
			return new TextureDirectBrush( this.Image, this.Transform );
		}

		#endregion

		#region Seal

		/// <summary>
		/// Inherited from Brush.Seal
		/// </summary>
		/// <seealso cref="Brush.Seal"/>
		public override void Seal( )
		{
			// Sealing also seals the image and matrix, so VerifyMembersSealed reports true
			// afterwards. Those objects are shared by any clone.
			base.Seal( );

			if ( this.Image != null )
				this.Image.Seal( );

			if ( this.Transform != null )
				this.Transform.Seal( );
		}
		#endregion

		#region ToNative

		/// <summary>
		/// Converts the brush to native .NET brush.
		/// </summary>
		/// <returns>NativeDrawing.Brush; the native brush representing this one.</returns>
		internal override System.Drawing.Brush ToNative( )
		{
			// The native brush is cached only through a weak reference, so it can be collected
			// once no caller holds it. A null result here leads to building a fresh one, and
			// repeated calls may return the same shared instance.
			System.Drawing.Brush brush = ( System.Drawing.Brush )Utilities.GetWeakReferenceTarget( _nativeBrush );

			if( brush != null )
				return brush;

			System.Drawing.TextureBrush textureBrush = new System.Drawing.TextureBrush( _image.ToNative( ) );
			// The transform is applied to the native brush after it is built from the image. A
			// setter that changes either value clears the cache, so the next call rebuilds with
			// the new values.
			textureBrush.Transform = this._transform.ToNative( );

			_nativeBrush = new WeakReference( textureBrush );
			return textureBrush;
		}
		#endregion

		#region Type

		/// <summary>
		/// Used internally to quickly determine the type of the brush.
		/// </summary>
		/// <seealso cref="BrushType"/>
		public override BrushType Type
		{
			get
			{
				// A constant tag, so callers can switch on the kind of brush without type tests.
				return BrushType.TextureDirect;
			}
		}
		#endregion

		#region VerifyMembersSealed

		/// <summary>
		/// Checks if all members of the object are sealed.
		/// </summary>
		/// <returns>True if all members are sealed; false otherwise.</returns>
		internal override bool VerifyMembersSealed()
		{
			if ( this.Image != null && !this.Image.IsSealed )
				return false;

			if ( this.Transform != null && !this.Transform.IsSealed )
				return false;

			return true;
		}
		#endregion

		#region Image

		/// <summary>
		/// The image that is going to be used as a filling texture.
		/// </summary>
		public Image Image
		{
			get
			{
				return _image;
			}
			set
			{
				// The seal check runs before the null check, so a sealed brush rejects every
				// assignment, including null.
				VerifyNotSealed( this );

				if ( value == null )
					throw new ArgumentNullException( );

				_image = value;

				// if an image is specified, it should not be disposed by any means, because it may be shared by many objects
				_nativeBrush = null;
			}
		}
		#endregion

		#region Transform

		/// <summary>
		/// The transformation that is going to be applied to the image before drawing it.
		/// </summary>
		public Matrix Transform
		{
			get
			{
				return _transform;
			}
			set
			{
				VerifyNotSealed( this );

				if ( value == null )
					throw new ArgumentNullException( );

				_transform = value;
				// Clearing the cached reference only forgets the old native brush; it is not
				// disposed here.
				_nativeBrush = null;
			}
		}
		#endregion

		#region Members

		private Image _image;
		private Matrix _transform;
		#endregion

		#region Private Variables

		private WeakReference _nativeBrush;

		#endregion
	}
	#endregion

	/// <summary>
	/// Specifies the metrics for certain font at a certain size.
	/// </summary>
	/// <remarks>
	/// Ascent specifies the distance between the baseline and the ascent line of the font 
	/// and it is the greatest distance from the baseline to the top edge of a character of the font. 
	/// Ascent is always a positive value.
	/// <para/>
	/// Descent specifies the distance between the baseline and the descent line of the font 
	/// and it is the greatest distance from the baseline to the bottom edge of a character of the font. 
	/// Descent should be positive, although may not always be the case.
	/// <para/>
	/// Height is the distance between the line's baseline and the next line's baseline.
	/// </remarks>
	[ System.Runtime.InteropServices.ComVisible( true ) ]
	public class FontMetrics
	{
		#region Construction
		/// <summary>
		/// Initializes the FontMetrics classs.
		/// </summary>
		/// <param name="ascent">The ascent.</param>
		/// <param name="descent">The descent.</param>
		/// <param name="height">The height.</param>
		public FontMetrics( float ascent, float descent, float height )
		{
			// Values are stored as given, with no check on sign or range. Descent may be negative,
			// and the setters accept any float as well.
			_ascent = ascent;
			_descent = descent;
			_height = height;
		}
		#endregion

		#region Ascent
		/// <summary>
		/// Gets or sets the ascent.
		/// </summary>
		/// <value>The ascent.</value>
		public float Ascent
		{
			get
			{
				return _ascent;
			}
			set
			{
				_ascent = value;
			}
		}
		#endregion

		#region Descent
		/// <summary>
		/// Gets or sets the descent.
		/// </summary>
		/// <value>The descent.</value>
		public float Descent
		{
			get
			{
				return _descent;
			}
			set
			{
				_descent = value;
			}
		}
		#endregion

		#region Height
		/// <summary>
		/// Gets or sets the height.
		/// </summary>
		/// <value>The height.</value>
		public float Height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
			}
		}
		#endregion

		#region Fields

		// Private members.

		private float _ascent;
		private float _descent;
		private float _height;
		#endregion
	}
}
