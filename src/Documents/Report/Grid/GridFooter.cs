namespace Infragistics.Documents.Report.Grid
{
    using Infragistics.Documents.Report;
    using Infragistics.Documents.Report.Projection;

    #region Doc

    // <summary>
    // Represents the footer of a <see cref="Grid"/>.
    // </summary>
    // <notes>
    // <para>
    // Add cells (<see cref="IGridCell"/>) to a footer row using <see cref="GridRow.AddCell()"/>. 
    // You can access and read some properties from the attached cells, if necessary.
    // </para>
    // <para>
    // <b>Inheritance Hierarchies</b>
    // </para>
    // <para>
    // <see cref="Object"/><br />
    // &#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;<see cref="Element"/><br />
    // &#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;<see cref="GridRow"/><br />
    // &#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;<b>GridFooter</b><br />
    // </para>
    // </notes>
    // <seealso cref="Grid"/>
    // <seealso cref="IGridFooter"/>
    // <seealso cref="GridRow"/>
    // <seealso cref="GridCell"/>
    // <seealso cref="Element"/>

    #endregion Doc

    internal class GridFooter : GridRow, IGridFooter
    {
        #region Constructors

        // <summary>
        // Initializes a new instance of the <see cref="GridFooter"/> class with the given parameter.
        // </summary>
        // <param name="report">The report (<see cref="Report"/>) that the grid-footer references.</param>
        // <param name="grid">The grid (<see cref="Grid"/>) that the grid-footer references.</param>
        public GridFooter(Report report, Grid grid)
            : base(report, grid)
        {
        }

        #endregion Constructors

        #region Base Class Overrides

        // <summary>
        // Processes the element with the specified <see cref="Visitor"/> object.
        // </summary>
        public override void Process(Visitor visitor)
        {
            // Visits the footer before its cells and exits after them, as for ordinary rows.
            visitor.Process(this);

            foreach (GridCell item in _cells)
            {
                item.Process(visitor);
            }

            visitor.Exit(this);
        }

        // <summary>
        // Represents the instance of the implementing class as an enumerated 
        // constant value.
        // </summary>
        public override ElementType Type
        {
            get 
            {
                return ElementType.GridFooter;
            }
        }

        #endregion Base Class Overrides

        #region Private Members

        /// <summary>
        /// Only stored here; whether the footer is repeated is decided by the code that reads
        /// Repeat.
        /// </summary>
        private bool _repeat;

        #endregion Private Members

        #region Public

        // <summary>
        // Gets or sets a value indicating whether the footer row should be repeated 
        // at the bottom of each page.
        // </summary>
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

        #endregion Public
    }
}
