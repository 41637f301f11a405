/*
 * Writes a single raster image as a PDF image XObject. The constructor and the TransparentColor
 * setter only store their inputs. Write lets the image's own compressor and converter produce the
 * sample bytes, encrypts them when the writer carries an encryptor, and picks Filter, ColorSpace
 * and BitsPerComponent from the compressor and converter types so that these entries describe
 * those bytes. A transparent colour, if one is set, becomes a colour-key Mask. ResourceName
 * supplies the name that content streams pass to the Do operator to draw this object.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using Infragistics.Documents.PDF.Atoms;
using Array = Infragistics.Documents.PDF.Atoms.Array;
using IGPrintDoc = Infragistics.Documents.Graphics;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	///   Represents an image XObject written to the PDF document.
	/// </summary>
    internal class Image : Object
    {
        /// <summary>
        ///   The index of this image.
        /// </summary>
        private int _index;

        /// <summary>
        ///   The source image.
        /// </summary>
        private Infragistics.Documents.Graphics.Image _image;

        /// <summary>
        ///   The transparent color.
        /// </summary>
        private Infragistics.Documents.Graphics.Color _transparentColor;

        /// <summary>
        ///   Initializes a new instance of the Image class with the
        ///   specified index.
        /// </summary>
        /// <param name="index">
        ///   Specifies an index in the range of 1 to 2,147,483,647.
        /// </param>
        /// <param name="image">
        ///   The image.
        /// </param>
        public Image(int index, Infragistics.Documents.Graphics.Image image)
        {
            if (image == null)
                throw new ArgumentNullException("image");

            this._index = index;

            this._image = image;
        }

        /// <summary>
        ///   Sets the transparent color.
        /// </summary>
        public Infragistics.Documents.Graphics.Color TransparentColor
        {
            set
            {
                this._transparentColor = value;
            }
        }

        /// <summary>
        ///   Returns the name of the resource.
        /// </summary>
        /// <returns>
        ///   The name of the resource.
        /// </returns>
        public string ResourceName()
        {
            // For example, index 3 gives "I3"; distinct indexes give distinct resource names.
            return "I" + this._index.ToString();
        }

        /// <summary>
        ///   Writes the image object to the output writer.
        /// </summary>
        /// <param name="writer">
        ///   An instance of <see cref="T:Infragistics.Documents.PDF.Writer"/> used to write the object.
        /// </param>
        public override void Write(Infragistics.Documents.PDF.Writer writer)
        {
            writer.Write(this._id);
            writer.Write(" 0 obj");
            writer.Write(Tokens.LineFeed);

            Dictionary dictionary = new Dictionary();
            dictionary.WrapBound = 1;
            dictionary.Add(new Name("Name"), new Name(this.ResourceName()));
            dictionary.Add(new Name("Type"), new Name("XObject"));
            dictionary.Add(new Name("Subtype"), new Name("Image"));
            dictionary.Add(new Name("Width"), new Integer(this._image.Width));
            dictionary.Add(new Name("Height"), new Integer(this._image.Height));

            IGPrintDoc.ImageCompressor comp = this._image.Preferences.Compressor;
            // The converter handed to the compressor decides the pixel format of the bytes, which
            // is why the Flate branch below reads its ColorSpace from the type of that same
            // converter.
            System.IO.MemoryStream stream = comp.Compress(this._image, this._image.Preferences.Converter);

            Encryptor encryptor = writer.Encryptor;
            // Encryption runs after compression, so the Length below counts the encrypted bytes
            // that are actually written.
            if (encryptor != null)
            {
                stream.Position = 0;
                stream = Cipher.Encrypt(stream, encryptor.Key, encryptor.Document.Cipher);
            }

            dictionary.Add(new Name("Length"), new Long(stream.Length));

            switch (this._image.Preferences.Compressor.Type)
            {
                case Infragistics.Documents.Graphics.CompressorType.JPEG:
                    // JPEG data is always declared as 8-bit DeviceRGB, whatever converter type is
                    // set.
                    dictionary.Add(new Name("Filter"), new Name("DCTDecode"));

                    dictionary.Add(new Name("ColorSpace"), new Name("DeviceRGB"));
                    dictionary.Add(new Name("BitsPerComponent"), new Integer(8));
                    break;
                case Infragistics.Documents.Graphics.CompressorType.Flate:
                    dictionary.Add(new Name("Filter"), new Name("FlateDecode"));

                    // BW output is one bit per pixel of DeviceGray, Grey is 8-bit DeviceGray, and
                    // RGB is 8-bit DeviceRGB. Any other converter type gets a Filter but no
                    // ColorSpace or BitsPerComponent entry.
                    switch (this._image.Preferences.Converter.Type)
                    {
                        case Infragistics.Documents.Graphics.ConverterType.BW:
                            dictionary.Add(new Name("ColorSpace"), new Name("DeviceGray"));
                            dictionary.Add(new Name("BitsPerComponent"), new Integer(1));
                            break;
                        case Infragistics.Documents.Graphics.ConverterType.Grey:
                            dictionary.Add(new Name("ColorSpace"), new Name("DeviceGray"));
                            dictionary.Add(new Name("BitsPerComponent"), new Integer(8));
                            break;
                        case Infragistics.Documents.Graphics.ConverterType.RGB:
                            dictionary.Add(new Name("ColorSpace"), new Name("DeviceRGB"));
                            dictionary.Add(new Name("BitsPerComponent"), new Integer(8));
                            break;
                    }
                    break;
            }

            // In a colour-key mask, the Mask array holds a minimum and maximum for each colour
            // component, and samples that fall inside every range are not painted. Here the
            // minimum equals the maximum, so only the exact colour is hidden.
            if (this._transparentColor != null)
            {
                byte r = this._transparentColor.R;
                byte g = this._transparentColor.G;
                byte b = this._transparentColor.B;

                // The grey value weights R, G and B as 3:6:1 in integer arithmetic. Pure red
                // (255,0,0) gives 765/10 = 76, and white gives (765+1530+255)/10 = 255.
                int gray = (r * 3 + g * 6 + b) / 10;

                Array mask = new Array();
                // JPEG data is RGB, so it needs three pairs whatever the converter type is.
                if (this._image.Preferences.Compressor.Type == Infragistics.Documents.Graphics.CompressorType.JPEG)
                {
                    mask.Add(new Integer(r)); mask.Add(new Integer(r));
                    mask.Add(new Integer(g)); mask.Add(new Integer(g));
                    mask.Add(new Integer(b)); mask.Add(new Integer(b));
                }
                else
                {
                    switch (this._image.Preferences.Converter.Type)
                    {
                        case Infragistics.Documents.Graphics.ConverterType.RGB:
                            mask.Add(new Integer(r)); mask.Add(new Integer(r));
                            mask.Add(new Integer(g)); mask.Add(new Integer(g));
                            mask.Add(new Integer(b)); mask.Add(new Integer(b));
                            break;
                        case Infragistics.Documents.Graphics.ConverterType.Grey:
                            // Grey samples hold one 8-bit value, so a single pair set to the
                            // computed grey level is enough.
                            mask.Add(new Integer(gray)); mask.Add(new Integer(gray));
                            break;
                        case Infragistics.Documents.Graphics.ConverterType.BW:
                            // One-bit samples take 0 or 1: the bit the converter gives the colour's grey value.
                            Infragistics.Documents.Graphics.BWImageConverter bw = (Infragistics.Documents.Graphics.BWImageConverter)this._image.Preferences.Converter;
                            // For example, grey 76 with Level 128 gives 0 when Invert is false and
                            // 1 when it is true.
                            int bit = (bw.Invert ? gray <= bw.Level : gray > bw.Level) ? 1 : 0;
                            mask.Add(new Integer(bit)); mask.Add(new Integer(bit));
                            break;
                    }
                }

                // The array count must match the colour space declared above: six entries for RGB,
                // two for grey or one-bit data.
                dictionary.Add(new Name("Mask"), mask);
            }

            dictionary.Write(writer);

            writer.Write(Tokens.LineFeed);
            writer.Write("stream");
            writer.Write(Tokens.CarriageReturn);
            writer.Write(Tokens.LineFeed);
            // These raw bytes must be exactly as long as the Length entry already written in the
            // dictionary.
            writer.WriteUnchecked(stream.ToArray());
            writer.Write(Tokens.CarriageReturn);
            writer.Write(Tokens.LineFeed);
            writer.Write("endstream");
            writer.Write(Tokens.LineFeed);
            writer.Write("endobj");
            writer.Write(Tokens.LineFeed);
        }
    }
}
