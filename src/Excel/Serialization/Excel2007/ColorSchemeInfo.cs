/*
 * Holds a theme's color scheme: its scheme and theme names plus twelve colors, namely six accents,
 * two darks, two lights, and the hyperlink and followed-hyperlink colors. Every field starts
 * empty. IsDefault reports whether all of them still are, and HasSameData compares two schemes by
 * their colors alone.
 */
using System;

using Infragistics.Excel;
using System.Drawing;


namespace Infragistics.Excel.Serialization.Excel2007
{
    #region ColorSchemeInfo Class

    /// <summary>
    /// Represents the color scheme as defined by a theme.
    /// </summary>
    internal class ColorSchemeInfo
    {
        #region Member Variables

        /// <summary>
        /// Names start as empty strings rather than null, and IsDefault relies on this when it
        /// compares them with string.Empty.
        /// </summary>
        private string schemeName = string.Empty;
        private string themeName = string.Empty;

        /// <summary>
        /// Color.Empty marks a slot that has not been set. A color built with Color.FromArgb(0, 0,
        /// 0, 0) is transparent black but is not IsEmpty, so it counts as set.
        /// </summary>
        private Color accent1 = Color.Empty;
        private Color accent2 = Color.Empty;
        private Color accent3 = Color.Empty;
        private Color accent4 = Color.Empty;
        private Color accent5 = Color.Empty;
        private Color accent6 = Color.Empty;
        private Color dark1 = Color.Empty;
        private Color dark2 = Color.Empty;
        private Color followedHyperlink = Color.Empty;
        private Color hyperlink = Color.Empty;
        private Color light1 = Color.Empty;
        private Color light2 = Color.Empty;
        #endregion Member Variables

        #region Properties

        public string SchemeName
        {
            get { return this.schemeName; }
            set { this.schemeName = value; }
        }

        public string ThemeName
        {
            get { return this.themeName; }
            set { this.themeName = value; }
        }

        public Color Accent1
        {
            get { return this.accent1; }
            set { this.accent1 = value; }
        }

        public Color Accent2
        {
            get { return this.accent2; }
            set { this.accent2 = value; }
        }

        public Color Accent3
        {
            get { return this.accent3; }
            set { this.accent3 = value; }
        }

        public Color Accent4
        {
            get { return this.accent4; }
            set { this.accent4 = value; }
        }

        public Color Accent5
        {
            get { return this.accent5; }
            set { this.accent5 = value; }
        }

        public Color Accent6
        {
            get { return this.accent6; }
            set { this.accent6 = value; }
        }

        public Color Dark1
        {
            get { return this.dark1; }
            set { this.dark1 = value; }
        }

        public Color Dark2
        {
            get { return this.dark2; }
            set { this.dark2 = value; }
        }

        public Color FollowedHyperlink
        {
            get { return this.followedHyperlink; }
            set { this.followedHyperlink = value; }
        }

        public Color Hyperlink
        {
            get { return this.hyperlink; }
            set { this.hyperlink = value; }
        }

        public Color Light1
        {
            get { return this.light1; }
            set { this.light1 = value; }
        }

        public Color Light2
        {
            get { return this.light2; }
            set { this.light2 = value; }
        }

        /// <summary>
        /// Flags if the object has all default values
        /// </summary>
        public bool IsDefault
        {
            get
            {
                // A null name makes this false, and so does any color other than Color.Empty, so
                // assigning even a transparent color counts as a change from the default.
                return this.schemeName == string.Empty &&
                       this.themeName == string.Empty &&
                       this.accent1.IsEmpty &&
                       this.accent2.IsEmpty &&
                       this.accent3.IsEmpty &&
                       this.accent4.IsEmpty &&
                       this.accent5.IsEmpty &&
                       this.accent6.IsEmpty &&
                       this.dark1.IsEmpty &&
                       this.dark2.IsEmpty &&
                       this.followedHyperlink.IsEmpty &&
                       this.hyperlink.IsEmpty &&
                       this.light1.IsEmpty &&
                       this.light2.IsEmpty;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise only the twelve colors are compared,
        /// so schemes that differ only in SchemeName or ThemeName count as having the same data.
        /// </summary>
        internal static bool HasSameData(ColorSchemeInfo scheme1, ColorSchemeInfo scheme2)
        {
            if (object.ReferenceEquals(scheme1, null) &&
                object.ReferenceEquals(scheme2, null))
                return true;

            if (object.ReferenceEquals(scheme1, null) ||
                object.ReferenceEquals(scheme2, null))
                return false;

            // Color.Equals also compares how a color was made, so Color.Red and
            // Color.FromArgb(255, 0, 0) differ here even though both have the same ARGB value.
            if (scheme1.Accent1.Equals(scheme2.Accent1) &&
                scheme1.Accent2.Equals(scheme2.Accent2) &&
                scheme1.Accent3.Equals(scheme2.Accent3) &&
                scheme1.Accent4.Equals(scheme2.Accent4) &&
                scheme1.Accent5.Equals(scheme2.Accent5) &&
                scheme1.Accent6.Equals(scheme2.Accent6) &&
                scheme1.Dark1.Equals(scheme2.Dark1) &&
                scheme1.Dark2.Equals(scheme2.Dark2) &&
                scheme1.FollowedHyperlink.Equals(scheme2.FollowedHyperlink) &&
                scheme1.Hyperlink.Equals(scheme2.Hyperlink) &&
                scheme1.Light1.Equals(scheme2.Light1) &&
                scheme1.Light2.Equals(scheme2.Light2))
                return true;
            return false;
        }

        #endregion Methods
    }

    #endregion ColorSchemeInfo Class
}
