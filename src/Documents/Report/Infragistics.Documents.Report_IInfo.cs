using System;
using System.Runtime.InteropServices;

#region Namespace
namespace Infragistics.Documents.Report
{
#endregion

    /// <summary>
    /// Represents an object to hold some specific document types.
    /// </summary>
    [ComVisible(true)]
    public interface IInfo
    {
        #region Methods

        /// <summary>
        /// Adds an user-defined property to a collection.
        /// </summary>
        /// <param name="name">Property name.</param>
        /// <param name="value">Property value.</param>
        void AddProperty(String name, String value);
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a title for a document info object.
        /// </summary>
        String Title { get; set; }
        
        /// <summary>
        /// Gets or sets a subject for a document info object.
        /// </summary>
        String Subject { get; set; }

        /// <summary>
        /// Gets or sets an author for a document info object.
        /// </summary>
        String Author { get; set; }

        /// <summary>
        /// Gets or sets a manager for a document info object.
        /// </summary>
        String Manager { get; set; }

        /// <summary>
        /// Gets or sets a company for a document info object.
        /// </summary>
        String Company { get; set; }

        /// <summary>
        /// Gets or sets a copyright for a document info object.
        /// </summary>
        String Copyright { get; set; }

        /// <summary>
        /// Gets or sets a category for a document info object.
        /// </summary>
        String Category { get; set; }

        /// <summary>
        /// Gets or sets keywords for a document info object.
        /// </summary>
        String Keywords { get; set; }

        /// <summary>
        /// Gets or sets comments for a document info object.
        /// </summary>
        String Comments { get; set; }

        /// <summary>
        /// Gets or sets a creator value for a document info object.
        /// </summary>
        String Creator { get; set; }

        /// <summary>
        /// Gets or sets creation time for a document info object.
        /// </summary>
        ///<remarks>
        ///<para class="body">
        ///Time value in universal time.
        ///</para>
        ///</remarks>
        DateTime Created { get; set; }

        /// <summary>
        /// Gets or sets a modification time for a document info object.
        /// </summary>
        ///<remarks>
        ///<para class="body">
        ///Time value in universal time.
        ///</para>
        ///</remarks>
        DateTime Modified { get; set; }
        #endregion
    }
}
