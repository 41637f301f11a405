using System;
using System.Drawing;
using System.IO;

namespace Infragistics.Documents.PDF.Operators
{
    /// <summary>
    ///   Implementation of semaphore design pattern.
    /// </summary>
    internal class Semaphore
    {
        #region Private members

        private Stream _stream;
        private Operator _operator;

        #endregion // Private members
        #region Constructor

        /// <summary>
        ///   Initializes a new instance of the Semaphore class.
        /// </summary>
        /// <param name="stream">The content stream that receives flushed operator data.</param>
        public Semaphore(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            _stream = stream;
        }

        #endregion // Constructor

        #region Methods

        /// <summary>
        ///   Makes the specified operator the active one, closing and flushing the previous one.
        /// </summary>
        public void Select(Operator op)
        {
            // Only one operator is active at a time. Selecting the same operator again does
            // nothing.
            if (_operator != op)
            {
                // Deactivate current operator
                if (_operator != null)
                if (_operator.Active)
                {
                    // The previous operator is closed and flushed before the new one opens, so its
                    // buffered commands reach the content stream ahead of the new operator's
                    // commands.
                    _operator.Close();

                    // Put all marked data into the main stream.
                    if (_stream != null)
                        _operator.FlushWrite(new Writer(_stream.Content));
                }

                // Activate new operator.
                if (op != null)
                if (!op.Active)
                    op.Open();

                _operator = op;
            }
        }

        #endregion // Methods
    }
}
