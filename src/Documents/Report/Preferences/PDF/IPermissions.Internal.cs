/*
 * Records four allow flags for adding, copying, modifying and printing, and all four start as
 * true. Restricted reports whether any of the flags has been cleared. Callers set the flags
 * through the properties and then query Restricted, and nothing else ties the flags together.
 */
using System;

namespace Infragistics.Documents.Report.Preferences.PDF
{
    #region Permissions

    internal class Permissions : IPermissions
    {
        #region Data

        /// <summary>
        /// Each of the four flags is read back by Restricted, so a new flag added here is only
        /// counted if it is also added to that check.
        /// </summary>
        private Boolean _add;
        private Boolean _copy;
        private Boolean _modify;
        private Boolean _print;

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

        #region IPermissions Members

        public bool Add
        {
            get
            {
                return _add;
            }
            set
            {
                _add = value;
            }
        }

        public bool Copy
        {
            get
            {
                return _copy;
            }
            set
            {
                _copy = value;
            }
        }

        public bool Modify
        {
            get
            {
                return _modify;
            }
            set
            {
                _modify = value;
            }
        }

        public bool Print
        {
            get
            {
                return _print;
            }
            set
            {
                _print = value;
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

        /// <summary>
        /// Every flag defaults to true, so a new instance is unrestricted until a caller turns one
        /// off.
        /// </summary>
        public Permissions()
        {
            _add = true;
            _copy = true;
            _modify = true;
            _print = true;
        }

        #endregion Constructors

        #region IPermissions Members

        /// <summary>
        /// Returns true as soon as any one flag is false. For example, Add, Modify and Print true
        /// with Copy false gives true. Only all four set to true gives false.
        /// </summary>
        public bool Restricted()
        {
            if ( _add == false || _copy == false || _modify == false || _print == false )
            {
                return true;
            }

            return false;
        }

        #endregion
    }

    #endregion Permissions
}
