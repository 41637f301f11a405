/*
 * Defines a Group subtype that adds a settable Inner flag and reports BandDivider as its element
 * type; visiting it brackets its children between visitor.Process and visitor.Exit.
 */
namespace Infragistics.Documents.Report.Band
{
    #region Class: BandDivider

    internal class BandDivider : Group, IBandDivider
    {
        #region Declarations

        /// <summary>
        /// Backs Inner; false until set, and nothing here reads it during visiting.
        /// </summary>
        private bool _inner;

        #endregion


        #region Constructors

        public BandDivider(Report report)
            : base(report)
        {
        }

        #endregion


        #region Properties

        public bool Inner
        {
            get { return _inner; }
            set { _inner = value; }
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
            get { return ElementType.BandDivider; }
        }

        #endregion
    }

    #endregion
}
