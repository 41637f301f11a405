using System.Collections.Generic;
using Infragistics.Documents.PDF.Atoms;

namespace Infragistics.Documents.PDF
{
	/// <summary>
	///   Represents a collection of PDF objects.
	/// </summary>
    internal class ObjectCollection : List<IObject>
    {
        /// <summary>
        /// This is a plain list of PDF objects with no extra behaviour.
        /// </summary>
        public ObjectCollection()
        {
        }
    }
}
