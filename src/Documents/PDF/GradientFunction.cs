/*
 * Builds a PDF sampled function that maps an input from 0 to 1 onto an RGB colour, using the stops
 * of a ColorBlend. CreateGradient turns the stops into a fixed table of evenly spaced colours by
 * linear interpolation. Write packs that table at three bytes per entry, deflates it with the
 * document's compressor, and encrypts it when the writer has an encryptor. It then emits the
 * result as an indirect stream object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Infragistics.Documents.PDF.Atoms;
using Array = Infragistics.Documents.PDF.Atoms.Array;
using IGPrint = Infragistics.Documents.Graphics;


namespace Infragistics.Documents.PDF
{
    /// <summary>
    ///   Represents gradient function.
    /// </summary>
    internal class GradientFunction : Object
    {
        /// <summary>
        ///   The color blend preferences.
        /// </summary>
        private IGPrint.ColorBlend _blend;
 
        /// <summary>
        ///   Initializes a new instance of the GradientFunction class with
        ///   the specified color blend preferences.
        /// </summary>
        /// <param name="blend">
        ///   The color blend preferences.
        /// </param>
        public GradientFunction(IGPrint.ColorBlend blend)
        {
            if (blend == null)
                throw new ArgumentNullException("blend");

            _blend = blend;
        }

        /// <summary>
        ///   Creates the gradient.
        /// </summary>
        /// <param name="length">
        ///   Length of sequence.
        /// </param>
        /// <returns>
        ///   Colors sequence.
        /// </returns>
        private IGPrint.Color[] CreateGradient(int length)
        {
            // Every one of the length slots is filled once: the inner loops share and advance i,
            // and the last branch fills whatever remains with the final stop's colour.
            IGPrint.Color[] colors = new IGPrint.Color[length];

            int i = 0;
            int j = 0;
            int count = this._blend.Count;

            // j walks the stops, and segment j runs from slot i up to the slot of stop j+1. A
            // blend with a single stop goes straight to the else branch and gives a solid table.
            while (i < length)
            {
                if (j < count - 1)
                {
                    IGPrint.Color startColor = this._blend[j].Color;
                    IGPrint.Color endColor = this._blend[j + 1].Color;

                    // Stop positions are fractions scaled to slots and truncated, so with length
                    // 35 a stop at 0.5 lands at slot 17.
                    int endPos = (int)(this._blend[j + 1].Position * length);

                    // width of current step
                    float width = endPos - i;
                    // When the next stop falls on slot i, the width would be zero. Forcing it to 1
                    // avoids a division by zero; the loop below then runs no times and j moves on.
                    // A stop lying behind i fills nothing in the same way.
                    if (width == 0)
                        width = 1;

                    // segment streak
                    float stepR = ((float)endColor.R - startColor.R) / width;
                    float stepG = ((float)endColor.G - startColor.G) / width;
                    float stepB = ((float)endColor.B - startColor.B) / width;

                    float r = startColor.R;
                    float g = startColor.G;
                    float b = startColor.B;
                    for (; i < endPos; i++)
                    {
                        colors[i] = new IGPrint.Color((byte)r, (byte)g, (byte)b);
                        r += stepR;
                        g += stepG;
                        b += stepB;
                    }

                    j++;
                }
                else
                {
                    // This branch is reached once j is the last stop: it fills from i to the end,
                    // after which i equals length and the outer loop stops.
                    IGPrint.Color color = this._blend[j].Color;
                    for (; i < length; i++)
                        colors[i] = color;
                }
            }

            return colors;
        }
        
        /// <summary>
        ///  Writes the object to the output writer.
        /// </summary>
        public override void Write(PDF.Writer writer)
        {
            writer.Write(_id);
            writer.Write(" 0 obj");
            writer.Write(Tokens.LineFeed);

            // create PDF function dictionary
            Dictionary dictionary = new Dictionary();
            dictionary.WrapBound = 1;
            // FunctionType 0 is a sampled function. With BitsPerSample 8, each stored byte from 0
            // to 255 is scaled onto its Range pair, which here is 0 to 1 for each component.
            dictionary.Add(new Name("FunctionType"), new Integer(0));
            dictionary.Add(new Name("BitsPerSample"), new Integer(8));

            Array domain = new Array();
            domain.Add(new Integer(0)); domain.Add(new Integer(1));
            dictionary.Add(new Name("Domain"), domain);

            // The gradient is always sampled at 35 points, whatever the number of stops; Size,
            // Encode and the sample stream all depend on this value.
            int length = 35;

            // Create gradient between colors.
            IGPrint.Color[] colors = CreateGradient(length);

            Array size = new Array();
            size.Add(new Integer(length));
            dictionary.Add(new Name("Size"), size);

            Array encode = new Array();
            encode.Add(new Integer(0));
            // Encode [0 34] maps the Domain 0..1 onto sample indexes 0 to length-1, so input 0
            // reads the first colour and input 1 the last.
            encode.Add(new Integer(length - 1));
            dictionary.Add(new Name("Encode"), encode);

            Array range = new Array();
            range.Add(new Integer(0)); range.Add(new Integer(1));
            range.Add(new Integer(0)); range.Add(new Integer(1));
            range.Add(new Integer(0)); range.Add(new Integer(1));
            dictionary.Add(new Name("Range"), range);

            MemoryStream stream = new MemoryStream();
            
            // Each slot is stored as R, G, B in that order, giving 35 × 3 = 105 bytes before
            // compression.
            for (int i = 0; i < length; i++)
            {
                IGPrint.Color color = colors[i];
                stream.WriteByte(color.R);
                stream.WriteByte(color.G);
                stream.WriteByte(color.B);
            }

            // compress content 
            stream.Position = 0;
            stream = _document.Compressor.Deflate(stream);

            Encryptor encryptor = writer.Encryptor;
            // Encryption comes after deflating because a PDF reader decrypts a stream before
            // applying its Filter.
            if (encryptor != null)
            {
                stream.Position = 0;
                stream = Cipher.Encrypt(stream, encryptor.Key, encryptor.Document.Cipher);
            }

            // Length is measured on the final compressed and possibly encrypted bytes, which are
            // exactly the bytes written after "stream".
            dictionary.Add(new Name("Length"), new Long(stream.Length));
            dictionary.Add(new Name("Filter"), new Name("FlateDecode"));
            dictionary.Write(writer);

            writer.Write(Tokens.LineFeed);
            writer.Write("stream");
            writer.Write(Tokens.CarriageReturn);
            writer.Write(Tokens.LineFeed);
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
