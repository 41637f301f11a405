/*
 * Stores an owner password string and a user password string behind the IPassword interface, with
 * no checks on what is stored.
 */
using System;

namespace Infragistics.Documents.Report.Preferences.PDF
{
    #region Password

    internal class Password : IPassword
    {
        #region Data

        /// <summary>
        /// Both fields start as null because the constructor sets neither of them. The setters
        /// store whatever value they are given, including null.
        /// </summary>
        private String _owner;
        private String _user;

        #endregion Data

        #region Methods

        #region Public

        #endregion Public

        #region Protected

        #endregion Protected

        #region Private

        #endregion Private

        #endregion Methods

        #region Properties

        #region Public

        #region IPassword Members

        /// <summary>
        /// Owner and User are independent, so setting one never changes the other.
        /// </summary>
        public string Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }

        public string User
        {
            get
            {
                return _user;
            }
            set
            {
                _user = value;
            }
        }

        #endregion

        #endregion Public

        #region Protected

        #endregion Protected

        #region Private

        #endregion Private

        #endregion Properties

        #region Constructors

        public Password()
        {
        }

        #endregion Constructors
    }

    #endregion Password
}
