/*
 * Defines a Group subtype that adds a settable Repeat flag and reports BandFooter as its element
 * type; visiting it brackets its children between visitor.Process and visitor.Exit.
 */
namespace Infragistics.Documents.Report.Band
{
    #region Class: BandFooter

    internal class BandFooter : Group, IBandFooter
    {
        #region Declarations

        /// <summary>
        /// Backs Repeat; false until set, and nothing here reads it during visiting.
        /// </summary>
        private bool _repeat;

        #endregion


        #region Constructors

        public BandFooter(Report report)
            : base(report)
        {
        }

        #endregion


        #region Properties

        public bool Repeat
        {
            get { return _repeat; }
            set { _repeat = value; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Visits this node first, then each child in content order, then calls Exit, so a visitor
        /// can open and close a scope around the children.
        /// </summary>
        public override void Process(Visitor visitor)
        {
            visitor.Process(this);

            foreach (Element element in _content)
            {
                element.Process(visitor);
            }

            visitor.Exit(this);
        }

        #endregion


        #region Overrides

        public override ElementType Type
        {
            get { return ElementType.BandFooter; }
        }

        #endregion
    }

    #endregion
}
