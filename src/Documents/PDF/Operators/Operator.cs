using System.IO;

namespace Infragistics.Documents.PDF.Operators
{
    /// <summary>
    /// Represents base element for all operators.
    /// </summary>
    internal class Operator
    {
		#region Private Vars

		/// <summary>
		///   The memory stream.
		/// </summary>
        protected MemoryStream _stream;

		/// <summary>
		///   The writer.
		/// </summary>
        protected Infragistics.Documents.PDF.Writer _writer;

		/// <summary>
		///   The state (true - active, false - closed)
		/// </summary>
        protected bool _active;

        /// <summary>
        ///   Signals that the memory stream is clear.
        /// </summary>
        protected bool _empty;

        #endregion // Private Vars
        #region Constructor

        /// <summary>
        ///   Initializes a new instance of the Operator class.
        /// </summary>
        public Operator()
        {
            // Each operator buffers its commands in its own memory stream until FlushWrite copies
            // them out.
            _stream = new MemoryStream();
            _writer = new Writer(_stream);
            _empty = true;
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Gets writer activity status.
        /// </summary>
        public bool Active
        {
            get { return _active; }
        }

        #endregion // Properties

        #region Methods   

        /// <summary>
        ///   Closes operator.
        /// </summary>
        public virtual void Close()
        {
            _active = false;
        }

        /// <summary>
        ///   Opens operator.
        /// </summary>
        public virtual void Open()
        {
            _active = true;
        }

        /// <summary>
        /// Flushes the write.
        /// 
        /// Writes Stream content to the <see cref="Writer"/> and clears the other.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void FlushWrite(Writer writer)
        {
            // Flushing does nothing when no command was buffered. Otherwise the buffer is copied
            // and then replaced by a fresh stream and writer, so the same commands are never
            // written twice.
            if (!_empty)
            {
                writer.WriteUnchecked(_stream.ToArray());
                _stream = new MemoryStream();
                _writer = new Writer(_stream);
                _empty = true;
            }
        }

        #endregion // Methods
    }
}
