/*
 * Identifies a font by name and style so it can serve as a hash key. Two keys are equal when their
 * names compare equal as strings and their styles are equal.
 */
using System;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.TTF
{
    #region FontHashKey Class

    internal class FontHashKey
    {
        private string _name;
        private FontStyle _style;

        public FontHashKey(string name, FontStyle style)
        {
            // Rejecting null here means GetHashCode never calls into a null name.
            if (name == null)
                throw new ArgumentNullException("name");

            this._name = name;
            this._style = style;
        }

        public string Name
        {
            get { return this._name; }
        }

        public FontStyle Style
        {
            get { return this._style; }
        }

        public override bool Equals(object key)
        {
            if (key == null)
                return false;

            if (key == this)
                return true;

            if (key is FontHashKey)
            {
                FontHashKey fontKey = (FontHashKey)key;
                if (_name == fontKey.Name && _style == fontKey.Style)
                    return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Equal keys have equal names and styles, so the XOR of their hashes also matches,
            // keeping hashing consistent with Equals.
            return _name.GetHashCode() ^ _style.GetHashCode();
        }
    }

    #endregion
}
