using System;
using Infragistics.Documents.PDF.Atoms;

namespace Infragistics.Documents.PDF.Operators
{
    /// <summary>
    ///   Represents image operator.
    /// </summary>
    internal class ImageOperator : Operator
    {
        #region Private members

        private float _xPos;
        private float _yPos;
        private float _width;
        private float _height;

        #endregion // Private members

        /// <summary>
        ///   Draws the specified image.
        /// </summary>
        /// <param name="image">
        ///   The image.
        /// </param>
        public void OutImage(Image image)
        {
            // Nothing is written while the operator is inactive, but a null image is rejected
            // either way.
            if (image == null)
                throw new ArgumentNullException("image");

            if (_active)
            {
                // The matrix [w 0 0 -h x y+h] maps the unit image square with a vertical flip. For
                // example, x=10, y=20, h=50 puts the top row at y=70 and the bottom row at y=20.
                _writer.Write(_width);
                _writer.Write(" ");
                _writer.Write("0 0 ");
                _writer.Write(-_height);
                _writer.Write(" ");
                _writer.Write(_xPos);
                _writer.Write(" ");
                _writer.Write(_yPos + _height);
                _writer.Write(" ");
                _writer.Write("cm ");

                _writer.Write("/");
                _writer.Write(image.ResourceName());
                // The name written here must match the image's resource name in the page
                // resources.
                _writer.Write(" Do");
                _writer.Write(Tokens.LineFeed);

                _empty = false;
            }
        }

        /// <summary>
        ///   Sets position of displaying
        /// </summary>
        /// <param name="x">
        ///   X coordinate of lower-left corner.
        /// </param>
        /// <param name="y">
        ///   Y coordinate of lower-left corner.
        /// </param>
        public void SetPosition(float x, float y)
        {
            _xPos = x;
            _yPos = y;
        }

        /// <summary>
        ///   Sets image size.
        /// </summary>
        /// <param name="width">Image width.</param>
        /// <param name="height">Image height.</param>
        public void SetSize(float width, float height)
        {
            _width = width;
            _height = height;
        }
    }
}
