namespace Infragistics.Documents.Report.Grid
{
    using Infragistics.Documents.Report;
    using Infragistics.Documents.Report.Projection;

    #region Doc

    // <summary>
    // Represents the divider row of a <see cref="Grid"/>.
    // </summary>
    // <notes>
    // <para>
    // Add cells (<see cref="IGridCell"/>) to a divider row using <see cref="GridRow.AddCell()"/>. 
    // If the grid defines a pattern, its divider pattern is applied to each added cell.
    // You can access and read some properties from the attached cells, if necessary.
    // </para>
    // <para>
    // <b>Inheritance Hierarchies</b>
    // </para>
    // <para>
    // <see cref="Object"/><br />
    // &#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;<see cref="Element"/><br />
    // &#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;<see cref="GridRow"/><br />
    // &#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;<b>GridDivider</b><br />
    // </para>
    // </notes>
    // <seealso cref="Grid"/>
    // <seealso cref="IGridDivider"/>
    // <seealso cref="GridRow"/>
    // <seealso cref="GridCell"/>
    // <seealso cref="Element"/>

    #endregion Doc

    internal class GridDivider : GridRow, IGridDivider
    {
        #region Constructors

        // <summary>
        // Initializes a new instance of the <see cref="GridDivider"/> class with the given parameter.
        // </summary>
        // <param name="report">The report (<see cref="Report"/>) that the grid-divider references.</param>
        // <param name="grid">The grid (<see cref="Grid"/>) that the grid-divider references.</param>
        public GridDivider(Report report, Grid grid)
            : base(report, grid)
        {
        }

        #endregion Constructors

        #region Protected

        // <summary>
        // Applies possibly defined patterns to the attached cell.
        // </summary>
        protected override void ApplyPattern(IGridCell cell)
        {
            if (_grid.Pattern != null)
            {
                // Divider cells take the grid's divider pattern instead of the row pattern.
                _grid.Pattern.Divider.Cell.Apply(cell);
            }
        }

        #endregion Protected

        #region Base Class Overrides

        // <summary>
        // Processes the element with the specified <see cref="Visitor"/> object.
        // </summary>
        public override void Process(Visitor visitor)
        {
            // Visits as a divider so visitors can tell it from an ordinary row.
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
                return ElementType.GridDivider;
            }
        }

        #endregion Base Class Overrides

        #region Private Members

        private bool _inner;

        #endregion Private Members

        #region Public

        // <summary>
        // Gets or sets a value indicating whether the divider line is an inner line of the grid.
        // </summary>
        public bool Inner
        {
            get
            {
                return _inner;
            }

            set
            {
                _inner = value;
            }
        }

        #endregion Public
    }
}
