/*
 * A group of report elements acting as a segment footer, with a Repeat flag that starts as true.
 * It joins visitor traversal by announcing itself, passing the visitor into each content element
 * in order, and then signalling its exit.
 */
using System;

namespace Infragistics.Documents.Report.Segment
{
    #region SegmentFooter

    internal class SegmentFooter : Group, ISegmentFooter
    {
        #region Data

        private Boolean _repeat;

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

        #region ISegmentFooter Members

        public bool Repeat
        {
            get
            {
                return _repeat;
            }
            set
            {
                _repeat = value;
            }
        }

        #endregion

        #region ISegment Members

        /// <summary>
        /// The order Process, then the children, then Exit lets a visitor treat every element
        /// reached in between as inside this footer.
        /// </summary>
        public override void Process( Visitor visitor )
        {
            visitor.Process( this );

            foreach ( Element element in _content )
            {
                element.Process( visitor );
            }
            
            visitor.Exit( this );
        }
        
        /// <summary>
        /// Reports SegmentFooter so callers can tell this group apart from others by type.
        /// </summary>
        public override ElementType Type
        {
            get
            {
                return ElementType.SegmentFooter;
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

        public SegmentFooter( Report report )
            : base( report )
        {
            // A new footer repeats unless a caller sets Repeat to false.
            _repeat = true;
        }
        #endregion Constructors
    }

    #endregion SegmentFooter
}
