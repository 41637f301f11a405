/*
 * Emits graphics-state operators into the buffer owned by the Operator base. Each method writes
 * only while the operator is active, which Semaphore.Select sets when it makes this the current
 * operator; otherwise the call is dropped without output. Every write clears _empty so that the
 * next FlushWrite copies the text into the content stream.
 */
using System;
using System.Drawing;
using IGPrint = Infragistics.Documents.Graphics;

namespace Infragistics.Documents.PDF.Operators
{
    /// <summary>
    ///   Represents state operator.
    /// </summary>
    internal class StateOperator : Operator
    {
        #region Methods

        /// <summary>
        ///   Applies a state.
        /// </summary>
        /// <param name="state">The state.</param>
        public void Apply(ExtGState state)
        {
            if (state == null)
                throw new ArgumentNullException("state");

            if (_active)
            {
                _writer.Write("/");
                // The gs operator names the ExtGState by its resource name, so the page resources
                // must list that state under the same name.
                _writer.Write(state.ResourceName);
                _writer.Write(" ");

                _writer.Write("gs ");

                _writer.Write(Tokens.LineFeed);
                _empty = false;
            }
        }

        /// <summary>
        ///   Restores current graphics state from stack.
        /// </summary>
        public void Restore()
        {
            if (_active)
            {
                // Q pops the state pushed by a matching Save, so each Restore needs an earlier
                // Save in the same content.
                _writer.Write("Q ");
                _writer.Write(Tokens.LineFeed);
                _empty = false;
            }
        }

        /// <summary>
        ///   Saves current graphics state in stack.
        /// </summary>
        public void Save()
        {
            if (_active)
            {
                _writer.Write("q ");
                _writer.Write(Tokens.LineFeed);
                _empty = false;
            }
        }

        /// <summary>
        ///   Multiplies the current transformation matrix (CTM) by the specified matrix.
        /// </summary>
        /// <param name="matrix">The transform matrix.</param>
        public void Transform(IGPrint.Matrix matrix)
        {
            if (matrix == null)
                throw new ArgumentNullException("matrix");

            if (_active)
            {
                // The operands follow the PDF order a b c d e f: M11, M12, M21, M22, then the
                // translation OffsetX, OffsetY. A uniform scale by 2 writes "2 0 0 2 0 0 cm".
                _writer.Write(matrix.M11);
                _writer.Write(" ");
                _writer.Write(matrix.M12);
                _writer.Write(" ");
                _writer.Write(matrix.M21);
                _writer.Write(" ");
                _writer.Write(matrix.M22);
                _writer.Write(" ");
                _writer.Write(matrix.OffsetX);
                _writer.Write(" ");
                _writer.Write(matrix.OffsetY);
                _writer.Write(" ");
                _writer.Write("cm ");

                _writer.Write(Tokens.LineFeed);
                _empty = false;
            }
        }

        #endregion // Methods
    }
}
