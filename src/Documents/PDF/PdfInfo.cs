using System;
using System.Collections.Generic;
using Infragistics.Documents.PDF.Atoms;
using String = Infragistics.Documents.PDF.Atoms.String;

namespace Infragistics.Documents.PDF
{
    /// <summary>
    ///   Represents PDF info.
    /// </summary>
    internal class PdfInfo : Object, IPdfInfo
    {
        #region Private members

        /// <summary>
        /// These standard fields are written only when non-empty.
        /// </summary>
        private string _author;
        private string _creator;
        private string _producer;
        private string _title;
        private string _subject;
        private string _keywords;
        private DateTime _created;
        private DateTime _modified;
        private Dictionary _dictionary;

        #endregion // Private members

        #region Constructor

        /// <summary>
        ///   Initializes a new instance of the PdfInfo class.
        /// </summary>
        public PdfInfo()
        {
            // Both dates start as the construction time. ModDate therefore appears only if
            // Modified is later set after Created.
            _created = DateTime.Now;
            _modified = DateTime.Now;
            _dictionary = new Dictionary();
        }

        #endregion // Constructor

        #region IPdfInfo Members
        
        /// <summary>
        ///   Gets or sets the name of the person who created the document.
        /// </summary>
        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        /// <summary>
        ///   Gets or sets the date and time the document was created, in human-readable form.
        /// </summary>
        public DateTime Created
        {
            get { return _created; }
            set { _created = value; }
        }

        /// <summary>
        ///   Gets or sets the name of the document from which PDF was created.
        /// </summary>
        public string Creator
        {
            get { return _creator; }
            set { _creator = value; }
        }

        /// <summary>
        ///   Gets or sets keywords associated with the document.
        /// </summary>
        public string Keywords
        {
            get { return _keywords; }
            set { _keywords = value; }
        }

        /// <summary>
        ///   Gets or sets the date and time of the document’s most recent modification, in human-readable form.
        /// </summary>
        public DateTime Modified
        {
            get { return _modified; }
            set { _modified = value; }
        }

        /// <summary>
        ///   Gets or sets the name of the PDF producer (usually Infragistics).
        /// </summary>
        public string Producer
        {
            get { return _producer; }
            set { _producer = value; }
        }

        /// <summary>
        ///   Gets or sets the subject of the document.
        /// </summary>
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        /// <summary>
        ///   Gets or sets the document's title.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        ///  Adds the specified property, including name and string value.
        /// </summary>
        public void AddProperty(string name, string value)
        {
            // Null names and values are rejected here, so every custom entry written later has
            // both a name and a string value.
            if (name == null)
                throw new ArgumentNullException("name");

            if (value == null)
                throw new ArgumentNullException("value");

            // Custom properties are kept apart from the standard fields and appended after them in
            // Write.
            _dictionary.Add(new Name(name), new String(value));
        }

        #endregion // IPdfInfo Members

        #region IObject Members

        /// <summary>
        ///  Writes the object to the output writer.
        /// </summary>
        public override void Write(Writer writer)
        {
            writer.Write(_id);
            writer.Write(" 0 obj");
            writer.Write(Tokens.LineFeed);

            Dictionary dictionary = new Dictionary();
            dictionary.WrapBound = 1;

            // Null and empty strings are both skipped, so an empty Author produces no entry rather
            // than an empty string.
            if (!string.IsNullOrEmpty(_author))
                dictionary.Add(new Name("Author"), new String(_author));

            if (!string.IsNullOrEmpty(_creator))
                dictionary.Add(new Name("Creator"), new String(_creator));
            
            if (!string.IsNullOrEmpty(_producer))
                dictionary.Add(new Name("Producer"), new String(_producer));

            if (!string.IsNullOrEmpty(_title))
                dictionary.Add(new Name("Title"), new String(_title));

            if (!string.IsNullOrEmpty(_subject))
                dictionary.Add(new Name("Subject"), new String(_subject));

            if (!string.IsNullOrEmpty(_keywords))
                dictionary.Add(new Name("Keywords"), new String(_keywords));

            // CreationDate is always written, even if no other property is set.
            dictionary.Add(new Name("CreationDate"), new Date(_created));

            // ModDate is emitted only when strictly later than Created. An equal or earlier value
            // is dropped.
            if (_modified.CompareTo(_created) > 0)
                dictionary.Add(new Name("ModDate"), new Date(_modified));

            // Custom entries come after the standard keys, in the order they were added.
            foreach (Dictionary.Entry entry in _dictionary)
            {
                dictionary.Add(entry);
            }

            dictionary.Write(writer);
            writer.Write(Tokens.LineFeed);
            writer.Write("endobj");
            writer.Write(Tokens.LineFeed);
        }

        #endregion // IObject Members
    }
}
