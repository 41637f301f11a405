/*
 * Abstract base for a shape anchored to a worksheet. Its position is two anchor cells plus a point
 * inside each cell, given as a percentage (0 to 100) of that cell's column width and row height.
 * The public anchor setters validate and then call OnBoundsChanged, which notifies the owner of
 * the containing collection. GetBoundsInTwips turns the anchors into an absolute rectangle by
 * summing column widths and row heights, and SetBoundsInTwips does the reverse. A collection calls
 * OnAddingToCollection and OnRemovedFromCollection, and Worksheet and Owner are derived from that
 * collection. Drawing property lists, OBJ records, the callout rule and the Excel 2007 manager are
 * carried alongside and can be dropped with ClearUnknownData.
 */
namespace Infragistics.Excel
{
    using System;
    using System.Runtime.InteropServices;
    using Infragistics.Excel.Serialization;
    using System.Drawing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Infragistics.Excel.Serialization.BIFF8.EscherRecords;
    using Infragistics.Excel.Serialization.BIFF8.OBJRecords;
    using Infragistics.Shared;
    using Infragistics.Excel.Serialization.Excel2007;

    /// <summary>
    /// Represents a <b>Shape</b> in an Excel worksheet.
    /// </summary>
    [ComVisible(true)]
    public abstract class WorksheetShape
    {
        #region WorksheetShape
        #region Constructors

        /// <summary>
        /// Leaves both anchor cells null, so the shape must be anchored before it can be added to a
        /// collection that is not loading.
        /// </summary>
        internal WorksheetShape()
        { }

        /// <summary>
        /// Copies every field except the collection, so the copy starts out unsited. The lists,
        /// cells, callout rule and serialization manager are reference assignments, so the copy
        /// shares those objects with the source until one side replaces them.
        /// </summary>
        internal WorksheetShape(WorksheetShape shape)
        {
            this.bottomRightCornerCell = shape.bottomRightCornerCell;
            this.bottomRightCornerPosition = shape.bottomRightCornerPosition;
            this.positioningMode = shape.positioningMode;
            this.topLeftCornerCell = shape.topLeftCornerCell;
            this.topLeftCornerPosition = shape.topLeftCornerPosition;
            this.visible = shape.visible;
            this.drawingProperties1 = shape.drawingProperties1;
            this.drawingProperties2 = shape.drawingProperties2;
            this.drawingProperties3 = shape.drawingProperties3;
            this.objRecords = shape.objRecords;
            this.rotation = shape.rotation;
            this.txoOptionFlags = shape.txoOptionFlags;
            this.calloutRule = shape.calloutRule;
            this.shapeId = shape.shapeId;
            this.excel2007ShapeSerializationManager = shape.excel2007ShapeSerializationManager;
        }
        #endregion //Constructors

        #region Internal/Private
        #region Fields

        /// <summary>
        /// The collection holding this shape, or null while unsited. OnAddingToCollection sets it
        /// and OnRemovedFromCollection clears it; Worksheet, Owner and the bounds notification all
        /// read it.
        /// </summary>
        private WorksheetShapeCollection collection;

        private WorksheetCell bottomRightCornerCell;
        /// <summary>
        /// X and Y are percentages of the anchor cell's column width and row height.
        /// VerifyAnchorPosition enforces 0 to 100, and GetBoundsInTwips divides by 100.
        /// </summary>
        private PointF bottomRightCornerPosition;
        /// <summary>
        /// New shapes move with cells unless PositioningMode or SetPositioningMode changes this.
        /// </summary>
        private ShapePositioningMode positioningMode = ShapePositioningMode.MoveWithCells;
        private WorksheetCell topLeftCornerCell;
        private PointF topLeftCornerPosition;
        private bool visible = true;

        private List<PropertyTableBase.PropertyValue> drawingProperties1;
        private List<PropertyTableBase.PropertyValue> drawingProperties2;
        private List<PropertyTableBase.PropertyValue> drawingProperties3;

        private List<OBJRecordBase> objRecords;

        private ushort rotation;
        private ushort txoOptionFlags = 530;

        private CalloutRule calloutRule;

        /// <summary>
        /// Zero until assigned. The ShapeId setter also pushes each new value into the callout
        /// rule.
        /// </summary>
        private uint shapeId = 0;

        /// <summary>
        /// Created lazily by Excel2007ShapeSerializationManager, so null means no Excel 2007 data
        /// has been requested.
        /// </summary>
        private WorksheetShapeSerializationManager excel2007ShapeSerializationManager;

        #endregion //Fields

        #region Properties
        #region Internal

        /// <summary>
        /// Assigning a rule here does not copy the current ShapeId into it; only later changes made
        /// through ShapeId are pushed to the rule.
        /// </summary>
        internal Infragistics.Excel.Serialization.BIFF8.EscherRecords.CalloutRule CalloutRule
        {
            get { return calloutRule; }
            set { this.calloutRule = value; }
        }

        internal virtual bool CanBeAddedToShapesCollection
        {
            get { return true; }
        }

        /// <summary>
        /// The change hook fires only when a different list reference is assigned. Reassigning the
        /// same list, or adding to or removing from it, raises no notification.
        /// </summary>
        internal List<PropertyTableBase.PropertyValue> DrawingProperties1
        {
            set
            {
                if (this.drawingProperties1 == value)
                    return;

                this.drawingProperties1 = value;
                this.OnDrawingProperties1Changed();
            }
            get { return this.drawingProperties1; }
        }

        /// <summary>
        /// False for both a null list and an empty list, so callers can skip writing this data in
        /// either case.
        /// </summary>
        internal bool HasDrawingProperties1
        {
            get { return this.drawingProperties1 == null ? false : this.drawingProperties1.Count > 0; }
        }

        internal List<PropertyTableBase.PropertyValue> DrawingProperties2
        {
            set { this.drawingProperties2 = value; }
            get { return this.drawingProperties2; }
        }

        internal bool HasDrawingProperties2
        {
            get { return this.drawingProperties2 == null ? false : this.drawingProperties2.Count > 0; }
        }

        internal List<PropertyTableBase.PropertyValue> DrawingProperties3
        {
            set { this.drawingProperties3 = value; }
            get { return this.drawingProperties3; }
        }

        internal bool HasDrawingProperties3
        {
            get { return this.drawingProperties3 == null ? false : this.drawingProperties3.Count > 0; }
        }

        internal WorksheetShapeCollection Collection
        {
            get { return this.collection; }
        }

        /// <summary>
        /// Reads the collection directly, so it is only usable while the shape is in a collection.
        /// </summary>
        internal virtual bool IsTopMost
        {
            get { return this.collection.IsTopMost; }
        }

        internal List<OBJRecordBase> ObjRecords
        {
            set { this.objRecords = value; }
            get { return this.objRecords; }
        }

        /// <summary>
        /// Null while the shape is not in a collection.
        /// </summary>
        internal IWorksheetShapeOwner Owner
        {
            get { return this.collection == null ? null : this.collection.Owner; }
        }

        internal ushort Rotation
        {
            set { this.rotation = value; }
            get { return this.rotation; }
        }

        internal virtual uint ShapeId
        {
            get { return this.shapeId; }
            // Only an actual change is stored and forwarded, which keeps the callout rule's id in
            // step with the shape's.
            set
            {
                if (this.shapeId != value)
                {
                    this.shapeId = value;

                    if (this.calloutRule != null)
                        this.calloutRule.ShapeId = value;
                }
            }
        }

        internal abstract ShapeType Type { get; }

        internal ushort TxoOptionFlags
        {
            get { return this.txoOptionFlags; }
            set { this.txoOptionFlags = value; }
        }
        
        /// <summary>
        /// Reading this property always creates a manager. Use
        /// HasExcel2007ShapeSerializationManager to test for data without allocating one.
        /// </summary>
        internal WorksheetShapeSerializationManager Excel2007ShapeSerializationManager
        {
            get
            {
                if ( this.excel2007ShapeSerializationManager == null )
                    this.excel2007ShapeSerializationManager = new WorksheetShapeSerializationManager();

                return this.excel2007ShapeSerializationManager;
            }
        }

        internal bool HasExcel2007ShapeSerializationManager
        {
            // False when no manager exists, and also when a manager exists but holds no elements.
            get { return excel2007ShapeSerializationManager != null && excel2007ShapeSerializationManager.Elements.Count > 0; }
        }

        #endregion //Internal
        #endregion //Properties

        #region Methods
        #region Internal/Private
        /// <summary>
        /// Drops the callout rule, all three drawing property lists and the OBJ records, but keeps
        /// the Excel 2007 manager. Because objRecords becomes null, a later PopulateObjRecords
        /// builds the default record list again.
        /// </summary>
        public virtual void ClearUnknownData()
        {
            this.calloutRule = null;
            this.drawingProperties1 = null;
            this.drawingProperties2 = null;
            this.drawingProperties3 = null;
            this.objRecords = null;
        }

        /// <summary>
        /// Column widths come from the columns enumerated by worksheet.Columns. Any index skipped
        /// between two enumerated columns counts at the default width, GetColumnWidthInTwips(-1).
        /// left sums the widths of every column before the top-left column and right does the same
        /// for the bottom-right column; each then adds its partial cell. Example with a default
        /// width of 1000, one enumerated column 2 of width 1500 and top-left column 4: the gap at 0
        /// to 1 adds 2000, column 2 adds 1500, the trailing default column 3 adds 1000, and X = 50
        /// in column 4 adds 500, so left is 5000.
        /// </summary>
        internal static Rectangle GetBoundsInTwips(WorksheetCell topLeftCornerCell, PointF topLeftCornerPosition,
            WorksheetCell bottomRightCornerCell, PointF bottomRightCornerPosition)
        {
            Worksheet worksheet = topLeftCornerCell.Worksheet;

            int left = 0;
            int right = 0;

            int previousColumnIndex = -1;
            int defaultWidth = worksheet.GetColumnWidthInTwips(-1);
            foreach (WorksheetColumn column in worksheet.Columns)
            {
                // Counts the column indices between the previous enumerated column and this one
                // that have no column object of their own.
                int indicesCovered = column.Index - previousColumnIndex - 1;
                if (indicesCovered > 0)
                {
                    if (previousColumnIndex < topLeftCornerCell.ColumnIndex)
                    {
                        // The Min caps the gap at the columns that lie before the corner's column,
                        // so a gap that runs past the corner only adds the part to its left. With
                        // previous -1, a gap of 2 and corner column 1, only one default width is
                        // added.
                        int staggeredNumberOfIndicesToScan = Math.Min(
                            indicesCovered,
                            topLeftCornerCell.ColumnIndex - previousColumnIndex - 1);

                        left += staggeredNumberOfIndicesToScan * defaultWidth;
                    }

                    if (previousColumnIndex < bottomRightCornerCell.ColumnIndex)
                    {
                        int staggeredNumberOfIndicesToScan = Math.Min(
                            indicesCovered,
                            bottomRightCornerCell.ColumnIndex - previousColumnIndex - 1);

                        right += staggeredNumberOfIndicesToScan * defaultWidth;
                    }
                }

                int columnWidthInTwips = worksheet.GetColumnWidthInTwips(column.Index);
                bool anyCornerBelowThisPosition = false;

                if (column.Index < topLeftCornerCell.ColumnIndex)
                {
                    left += columnWidthInTwips;
                    anyCornerBelowThisPosition = true;
                }

                if (column.Index < bottomRightCornerCell.ColumnIndex)
                {
                    right += columnWidthInTwips;
                    anyCornerBelowThisPosition = true;
                }

                previousColumnIndex = column.Index;

                // Once this column is at or beyond both corner columns, no further widths are
                // needed, so the scan stops early.
                if (anyCornerBelowThisPosition == false)
                    break;
            }

            // Adds default widths for columns between the last enumerated column and each corner.
            // When no columns are enumerated, previousColumnIndex stays -1 and every column before
            // the corner counts at the default width.
            if (previousColumnIndex < topLeftCornerCell.ColumnIndex)
                left += (topLeftCornerCell.ColumnIndex - previousColumnIndex - 1) * defaultWidth;

            if (previousColumnIndex < bottomRightCornerCell.ColumnIndex)
                right += (bottomRightCornerCell.ColumnIndex - previousColumnIndex - 1) * defaultWidth;

            // The corner's X percentage is applied to its own column's width and rounded away from
            // zero. For example, width 1125 at X = 50 gives 562.5, which becomes 563.
            float partialLeftColumn = worksheet.GetColumnWidthInTwips(topLeftCornerCell.ColumnIndex) *
                topLeftCornerPosition.X / 100;
            left += (int)Math.Round(partialLeftColumn, MidpointRounding.AwayFromZero);

            float partialRightColumn = worksheet.GetColumnWidthInTwips(bottomRightCornerCell.ColumnIndex) *
                bottomRightCornerPosition.X / 100;
            right += (int)Math.Round(partialRightColumn, MidpointRounding.AwayFromZero);

            // Rows repeat the column scheme, using row heights, the default height from
            // GetRowHeightInTwips(-1), and the Y percentages.
            int top = 0;
            int bottom = 0;

            int previousRowIndex = -1;
            int defaultHeight = worksheet.GetRowHeightInTwips(-1);
            foreach (WorksheetRow row in worksheet.Rows)
            {
                int indicesCovered = row.Index - previousRowIndex - 1;
                if (indicesCovered > 0)
                {
                    if (previousRowIndex < topLeftCornerCell.RowIndex)
                    {
                        int staggeredNumberOfIndicesToScan = Math.Min(
                            indicesCovered,
                            topLeftCornerCell.RowIndex - previousRowIndex - 1);

                        top += staggeredNumberOfIndicesToScan * defaultHeight;
                    }

                    if (previousRowIndex < bottomRightCornerCell.RowIndex)
                    {
                        int staggeredNumberOfIndicesToScan = Math.Min(
                            indicesCovered,
                            bottomRightCornerCell.RowIndex - previousRowIndex - 1);

                        bottom += staggeredNumberOfIndicesToScan * defaultHeight;
                    }
                }

                int rowHeightInTwips = worksheet.GetRowHeightInTwips(row.Index);
                bool anyCornerBelowThisPosition = false;

                if (row.Index < topLeftCornerCell.RowIndex)
                {
                    top += rowHeightInTwips;
                    anyCornerBelowThisPosition = true;
                }

                if (row.Index < bottomRightCornerCell.RowIndex)
                {
                    bottom += rowHeightInTwips;
                    anyCornerBelowThisPosition = true;
                }

                previousRowIndex = row.Index;

                if (anyCornerBelowThisPosition == false)
                    break;
            }

            if (previousRowIndex < topLeftCornerCell.RowIndex)
                top += (topLeftCornerCell.RowIndex - previousRowIndex - 1) * defaultHeight;

            if (previousRowIndex < bottomRightCornerCell.RowIndex)
                bottom += (bottomRightCornerCell.RowIndex - previousRowIndex - 1) * defaultHeight;

            float partialTopRow = worksheet.GetRowHeightInTwips(topLeftCornerCell.RowIndex) *
                topLeftCornerPosition.Y / 100;
            top += (int)Math.Round(partialTopRow, MidpointRounding.AwayFromZero);

            float partialBottomRow = worksheet.GetRowHeightInTwips(bottomRightCornerCell.RowIndex) *
                bottomRightCornerPosition.Y / 100;
            bottom += (int)Math.Round(partialBottomRow, MidpointRounding.AwayFromZero);

            // FromLTRB takes the two right and bottom sums as edges, so width and height are their
            // differences from left and top.
            return Rectangle.FromLTRB(left, top, right, bottom);
        }
        
        /// <summary>
        /// Hook for subclasses to prepare state before saving; the base does nothing.
        /// </summary>
        internal virtual void InitSerializationCache(WorkbookSerializationManager serializationManager)
        { }

        /// <summary>
        /// Checks run in a fixed order. First, a shape already in another collection is rejected.
        /// Next, both anchors are required unless the target collection's owner is a
        /// WorksheetShapeGroup that is loading. Then, when the collection has a worksheet, the
        /// anchors are checked against it. The collection is assigned last, so any exception leaves
        /// the shape unsited.
        /// </summary>
        internal virtual void OnAddingToCollection(WorksheetShapeCollection collection)
        {
            if (this.collection != null)
            {
                throw new InvalidOperationException(SR.GetString(
                    "LE_InvalidOperationException_ShapeInAnotherCollection"));
            }

            if (this.IsLoading(collection) == false)
            {
                if (this.topLeftCornerCell == null || this.bottomRightCornerCell == null)
                {
                    throw new InvalidOperationException(SR.GetString(
                        "LE_InvalidOperationException_AnchorShapeBeforeAddingToCollection"));
                }
            }

            Worksheet worksheet = collection.Worksheet;
            if (worksheet != null)
                this.OnSitedOnWorksheet(worksheet);

            this.collection = collection;
        }

        /// <summary>
        /// The old anchor values are unused here and exist for overrides. The base only forwards
        /// the change to the owner, and only while the shape is in a collection.
        /// </summary>
        internal virtual void OnBoundsChanged(
            WorksheetCell oldTopLeftCornerCell, PointF oldTopLeftCornerPosition,
            WorksheetCell oldBottomRightCornerCell, PointF oldBottomRightCornerPosition)
        {
            if (this.collection != null)
                this.collection.Owner.OnChildShapeBoundsChanged(this);
        }

        /// <summary>
        /// Called from the DrawingProperties1 setter after a new list is stored; the base does
        /// nothing.
        /// </summary>
        internal virtual void OnDrawingProperties1Changed()
        { }

        /// <summary>
        /// Clears only the collection link; the anchors and serialization data stay on the shape.
        /// </summary>
        internal void OnRemovedFromCollection()
        {
            this.collection = null;
        }

        /// <summary>
        /// Dereferences both anchor cells, so both must be set. It throws when either anchor
        /// belongs to a different worksheet from the one the shape is being sited on.
        /// </summary>
        internal virtual void OnSitedOnWorksheet(Worksheet worksheet)
        {
            if (this.topLeftCornerCell.Worksheet != worksheet)
            {
                throw new InvalidOperationException(SR.GetString(
                    "LE_InvalidOperationException_TopLeftAnchorFromOtherWorksheet"));
            }

            if (this.bottomRightCornerCell.Worksheet != worksheet)
            {
                throw new InvalidOperationException(SR.GetString(
                    "LE_InvalidOperationException_BottomRightAnchorFromOtherWorksheet"));
            }
        }

        /// <summary>
        /// Hook for subclasses to fill drawing properties for saving; the base does nothing.
        /// </summary>
        internal virtual void PopuplateDrawingProperties(WorkbookSerializationManager manager)
        { }

        /// <summary>
        /// Builds the default OBJ record list only when none exists, so loaded records are kept as
        /// they are. The list starts with the common object data for a picture and ends with the
        /// End record.
        /// </summary>
        internal virtual void PopulateObjRecords()
        {
            if (this.objRecords != null)
                return;

            this.objRecords = new List<OBJRecordBase>();

            this.objRecords.Add(new CommonObjectData(ObjectType.Picture));
            this.objRecords.Add(new ClipboardFormat());
            this.objRecords.Add(new PictureOptionFlags());
            this.objRecords.Add(new End());
        }

        /// <summary>
        /// Setting the current value again is a no-op and skips validation. verifyIsDefined lets
        /// internal callers skip the enum check, which the public PositioningMode setter always
        /// requests. VerifyPositioningMode runs before the assignment, so a subclass that throws
        /// there leaves the old mode in place.
        /// </summary>
        internal void SetPositioningMode(ShapePositioningMode value, bool verifyIsDefined)
        {
            if (this.positioningMode != value)
            {
                if (verifyIsDefined && Enum.IsDefined(typeof(ShapePositioningMode), value) == false)
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(ShapePositioningMode));

                this.VerifyPositioningMode(value);

                this.positioningMode = value;
            }
        }

        /// <summary>
        /// Hook for subclasses to reject positioning modes they do not support; the base accepts
        /// every value.
        /// </summary>
        internal virtual void VerifyPositioningMode(ShapePositioningMode value)
        { }

        /// <summary>
        /// A null anchor is allowed only while the shape is not in a collection. Once the shape is
        /// sited, a cell must come from the shape's worksheet. Unsited shapes accept cells from any
        /// worksheet, and OnSitedOnWorksheet checks those cells when the shape is added.
        /// </summary>
        private void VerifyAnchorCell(WorksheetCell value)
        {
            if (value == null && this.collection != null)
                throw new ArgumentNullException("value", SR.GetString("LE_ArgumentNullException_AnchorCell"));

            Worksheet worksheet = this.Worksheet;
            if (worksheet != null)
            {
                if (value != null && value.Worksheet != worksheet)
                {
                    throw new ArgumentException(SR.GetString(
                        "LE_ArgumentException_AnchorCellFromOtherWorksheet"), "value");
                }
            }
        }

        /// <summary>
        /// Both bounds are inclusive: (100, 0) is accepted, while (100.5, 0) or (-1, 50) throws.
        /// </summary>
        private static void VerifyAnchorPosition(PointF value)
        {
            if (value.X < 0 || 100 < value.X ||
                value.Y < 0 || 100 < value.Y)
            {
                throw new ArgumentOutOfRangeException("value", value,
                    SR.GetString("LE_ArgumentOutOfRangeException_AnchorPosition"));
            }
        }

        /// <summary>
        /// True only when the collection's owner is a WorksheetShapeGroup whose Loading flag is
        /// set. A null collection or any other owner gives false.
        /// </summary>
        private bool IsLoading(WorksheetShapeCollection collection)
        {
            WorksheetShapeGroup worksheetShapeGroup =
                collection != null ? collection.Owner as WorksheetShapeGroup : null;

            return worksheetShapeGroup == null ? false : worksheetShapeGroup.Loading;
        }
        #endregion //Internal/Private
        #endregion //Methods
        #endregion

        #region Public
        #region Properties

        /// <summary>
        /// Gets or sets the bottom right cell anchor.
        /// </summary>
        public WorksheetCell BottomRightCornerCell
        {
            set
            {
                // Assigning the cell already held returns before validation or notification.
                if (this.bottomRightCornerCell == value)
                    return;

                this.VerifyAnchorCell(value);

                WorksheetCell oldBottomRightCornerCell = this.bottomRightCornerCell;
                this.bottomRightCornerCell = value;

                // Only the bottom-right cell changed, so its old value is passed alongside the
                // current values of the other three anchor parts.
                this.OnBoundsChanged(this.topLeftCornerCell, this.topLeftCornerPosition,
                    oldBottomRightCornerCell, this.bottomRightCornerPosition);
            }
            get { return this.bottomRightCornerCell; }
        }

        /// <summary>
        /// Gets or sets the location of the bottom right corner within its <b>BottomRightCornerCell</b>.
        /// </summary>
        public PointF BottomRightCornerPosition
        {
            set
            {
                // PointF equality compares both X and Y, so an unchanged position raises no
                // notification.
                if (this.bottomRightCornerPosition == value)
                    return;

                VerifyAnchorPosition(value);

                PointF oldBottomRightCornerPosition = this.bottomRightCornerPosition;
                this.bottomRightCornerPosition = value;

                this.OnBoundsChanged(this.topLeftCornerCell, this.topLeftCornerPosition,
                    this.bottomRightCornerCell, oldBottomRightCornerPosition);
            }
            get { return this.bottomRightCornerPosition; }
        }

        /// <summary>
        /// Gets or sets the positioning mode for the shape.
        /// </summary>
        public ShapePositioningMode PositioningMode
        {
            // Always validates that the value is a defined ShapePositioningMode member.
            set { this.SetPositioningMode(value, true); }
            get { return this.positioningMode; }
        }

        /// <summary>
        /// Gets or sets the top left cell anchor.
        /// </summary>
        public WorksheetCell TopLeftCornerCell
        {
            set
            {
                // Assigning the cell already held returns before validation or notification.
                if (this.topLeftCornerCell == value)
                    return;

                this.VerifyAnchorCell(value);

                WorksheetCell oldTopLeftCornerCell = this.topLeftCornerCell;
                this.topLeftCornerCell = value;

                // Only the top-left cell changed, so its old value is passed alongside the current
                // values of the other three anchor parts.
                this.OnBoundsChanged(oldTopLeftCornerCell, this.topLeftCornerPosition,
                    this.bottomRightCornerCell, this.bottomRightCornerPosition);
            }
            get { return this.topLeftCornerCell; }
        }

        /// <summary>
        /// Gets or sets the location of the top left corner within its <b>TopLeftCornerCell</b>.
        /// </summary>
        public PointF TopLeftCornerPosition
        {
            set
            {
                // PointF equality compares both X and Y, so an unchanged position raises no
                // notification.
                if (this.topLeftCornerPosition == value)
                    return;

                VerifyAnchorPosition(value);

                PointF oldTopLeftCornerPosition = this.topLeftCornerPosition;
                this.topLeftCornerPosition = value;

                this.OnBoundsChanged(this.topLeftCornerCell, oldTopLeftCornerPosition,
                    this.bottomRightCornerCell, this.bottomRightCornerPosition);
            }
            get { return this.topLeftCornerPosition; }
        }

        /// <summary>
        /// Gets or sets whether the shape is visible.
        /// </summary>
        public bool Visible
        {
            // Changing visibility raises no notification to the owner.
            set { this.visible = value; }
            get { return this.visible; }
        }

        /// <summary>
        /// Gets the worksheet the shape is sited on.
        /// </summary>
        public virtual Worksheet Worksheet
        {
            // Null while the shape is not in a collection, even if its anchor cells belong to a
            // worksheet.
            get { return this.collection == null ? null : this.collection.Worksheet; }
        }
        #endregion //Properties

        #region Methods
        
        /// <summary>
        /// Returns the bounds of the shape in twips.  The result will be affected by the actual size (bounds in twips) of the columns and rows the shape is anchored at.  
        /// </summary>
        /// <exception cref="InvalidOperationException">TopLeftAnchorCell and BottomRightAnchorCell must both be set before you can call this method.</exception>
        /// <returns>A Rectangle containing the left, top, right, bottom bounds of the shape in twips.</returns>
        public virtual Rectangle GetBoundsInTwips()
        {
            // Both anchors are required because the static overload dereferences them to find the
            // worksheet and the column and row indices.
            if (this.TopLeftCornerCell == null || this.BottomRightCornerCell == null)
                throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_GetBoundsBeforeAnchorsSet"));

            return WorksheetShape.GetBoundsInTwips(
                this.TopLeftCornerCell, this.TopLeftCornerPosition,
                this.BottomRightCornerCell, this.BottomRightCornerPosition);
        }

        /// <summary>
        /// Sets the bounds of the shape in twips.  The result will be affected by the actual size (bounds in twips) of the columns and rows the shape is anchored at.  
        /// </summary>
        /// <remarks>
        /// The height and width of this shape will be constrained to the size in twips of the closest bounding cell of this shape.  GetBoundsInTwips can be used to determine
        /// the actual size of this shape in twips.
        /// </remarks>
        /// <param name="worksheet">Cannot be null.</param>
        /// <param name="bounds">Must be within the bounds of the worksheet.</param>
        /// <exception cref="ArgumentNullException">The worksheet parameter cannot be null.</exception>
        public void SetBoundsInTwips(Worksheet worksheet, Rectangle bounds)
        {
            // Verify the input.
            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            // Width scan: whole column widths are subtracted from left and right until each
            // remainder fits inside a column. The number of columns passed becomes the anchor
            // column index, and the remainder becomes a percentage. Example with every width 1000
            // and no enumerated columns: left 2500 becomes column 2 at 50, and right 4200 becomes
            // column 4 at 20.
            int left = bounds.Left;
            int right = bounds.Right;

            int leftColumnIndex = 0;
            int rightcolumnIndex = 0;
            bool leftFound = false;

            int previousColumnIndex = -1;
            int defaultWidth = worksheet.GetColumnWidthInTwips(-1);
            foreach (WorksheetColumn column in worksheet.Columns)
            {
                int indicesCovered = column.Index - previousColumnIndex - 1;
                if (indicesCovered > 0)
                {
                    // A gap of skipped indices is treated as a single block of default-width
                    // columns. Left and right each consume as many whole default widths from it as
                    // fit.
                    int scanForIndices = indicesCovered * defaultWidth;
                    if (leftFound == false)
                    {
                        int columnsNotIncludedOnTheLeft = Math.Min(scanForIndices, left);
                        int columnIndexesNotIncludedLeft = columnsNotIncludedOnTheLeft / defaultWidth;
                        int widthUsed = columnIndexesNotIncludedLeft * defaultWidth;

                        left -= widthUsed;
                        leftColumnIndex += columnIndexesNotIncludedLeft;

                        // If left stopped before the end of the gap, its column lies inside the
                        // gap and its search is finished.
                        if (columnIndexesNotIncludedLeft < indicesCovered)
                            leftFound = true;
                    }

                    // Right has no found flag; each gap and each column reduces it as long as a
                    // whole width fits.
                    int columnsNotIncludedOnTheRight = Math.Min(scanForIndices, right);
                    int columnIndexesNotIncludedRight = columnsNotIncludedOnTheRight / defaultWidth;
                    int widthNotUsed = columnIndexesNotIncludedRight * defaultWidth;

                    right -= widthNotUsed;
                    rightcolumnIndex += columnIndexesNotIncludedRight;
                }

                int columnWidthInTwips = worksheet.GetColumnWidthInTwips(column.Index);
                // The left edge lands in this column when the remainder is smaller than the
                // column's width.
                if (leftFound == false && left < columnWidthInTwips)
                    leftFound = true;

                // Both edges have been placed, so neither index advances further.
                if (leftFound && right < columnWidthInTwips)
                    break;

                // Otherwise the whole column lies to the left of the edge, so its width is
                // consumed and the index advances.
                if (leftFound == false && columnWidthInTwips <= left)
                {
                    left -= columnWidthInTwips;
                    leftColumnIndex++;
                }

                if (columnWidthInTwips <= right)
                {
                    right -= columnWidthInTwips;
                    rightcolumnIndex++;
                }

                previousColumnIndex = column.Index;
            }

            // After the scan, a remainder wider than the anchor column's width is consumed in
            // whole default widths beyond the enumerated columns.
            int leftWidth = worksheet.GetColumnWidthInTwips(leftColumnIndex);
            int rightWidth = worksheet.GetColumnWidthInTwips(rightcolumnIndex);

            if (leftWidth < left)
            {
                int currentColumnIndex = left / defaultWidth;
                int widthUsed = currentColumnIndex * defaultWidth;
                left -= widthUsed;
                leftColumnIndex += currentColumnIndex;
            }

            if (rightWidth < right)
            {
                int currentColumnIndex = right / defaultWidth;
                int widthUsed = currentColumnIndex * defaultWidth;
                right -= widthUsed;
                rightcolumnIndex += currentColumnIndex;
            }

            // Converts each remainder into a percentage of the anchor column's width; for example,
            // a remainder of 500 in a 1000-twip column gives 50.
            float columnPositionAtLeft = left * 100f / leftWidth;
            float columnPositionAtRight = right * 100f / rightWidth;

            // Rows repeat the column scheme, using row heights and the default height, to find the
            // top and bottom rows and their Y percentages.
            int top = bounds.Top;
            int bottom = bounds.Bottom;

            int topRowIndex = 0;
            int bottomRowIndex = 0;
            bool topFound = false;

            int previousRowIndex = -1;
            int defaultHeight = worksheet.GetRowHeightInTwips(-1);
            foreach (WorksheetRow row in worksheet.Rows)
            {
                int indicesCovered = row.Index - previousRowIndex - 1;
                if (indicesCovered > 0)
                {
                    int scanForIndices = indicesCovered * defaultHeight;
                    if (topFound == false)
                    {
                        int rowsNotIncludedOnTheTop = Math.Min(scanForIndices, top);
                        int rowIndexesNotIncludedTop = rowsNotIncludedOnTheTop / defaultHeight;
                        int heightUsed = rowIndexesNotIncludedTop * defaultHeight;

                        top -= heightUsed;
                        topRowIndex += rowIndexesNotIncludedTop;

                        if (rowIndexesNotIncludedTop < indicesCovered)
                            topFound = true;
                    }

                    int rowsNotIncludedOnTheBottom = Math.Min(scanForIndices, bottom);
                    int rowIndexesNotIncludedBottom = rowsNotIncludedOnTheBottom / defaultHeight;
                    int widthNotUsed = rowIndexesNotIncludedBottom * defaultHeight;

                    bottom -= widthNotUsed;
                    bottomRowIndex += rowIndexesNotIncludedBottom;
                }

                int rowHeightInTwips = worksheet.GetRowHeightInTwips(row.Index);
                if (topFound == false && top < rowHeightInTwips)
                    topFound = true;

                if (topFound && bottom < rowHeightInTwips)
                    break;

                if (topFound == false && rowHeightInTwips <= top)
                {
                    top -= rowHeightInTwips;
                    topRowIndex++;
                }

                if (rowHeightInTwips <= bottom)
                {
                    bottom -= rowHeightInTwips;
                    bottomRowIndex++;
                }

                previousRowIndex = row.Index;
            }

            int topHeight = worksheet.GetRowHeightInTwips(topRowIndex);
            int bottomHeight = worksheet.GetRowHeightInTwips(bottomRowIndex);

            if (topHeight < top)
            {
                int currentRowIndex = top / defaultHeight;
                int heightUsed = currentRowIndex * defaultHeight;
                top -= heightUsed;
                topRowIndex += currentRowIndex;
            }

            if (bottomHeight < bottom)
            {
                int currentRowIndex = bottom / defaultHeight;
                int heightUsed = currentRowIndex * defaultHeight;
                bottom -= heightUsed;
                bottomRowIndex += currentRowIndex;
            }

            float rowPositionAtTop = top * 100f / topHeight;
            float rowPositionAtBottom = bottom * 100f / bottomHeight;

            // The previous anchors are captured so that OnBoundsChanged receives them after the
            // fields are overwritten.
            PointF oldtopLeftCornerPosition = this.topLeftCornerPosition;
            PointF oldBottomRightCornerPosition = this.bottomRightCornerPosition;
            WorksheetCell oldTopLeftCornerCell = this.topLeftCornerCell;
            WorksheetCell oldBottomRightCornerCell = this.bottomRightCornerCell;

            // The new values are written straight to the fields, bypassing the property setters.
            // This skips their validation and per-setter notifications, so only the single call to
            // OnBoundsChanged at the end fires.
            this.topLeftCornerPosition = new PointF(
                   columnPositionAtLeft,
                   rowPositionAtTop);

            this.bottomRightCornerPosition = new PointF(
                 columnPositionAtRight,
                 rowPositionAtBottom);

            // The anchor cells are looked up on the worksheet argument from the computed row and
            // column indices.
            this.topLeftCornerCell = worksheet.Rows[topRowIndex].Cells[leftColumnIndex];
            this.bottomRightCornerCell = worksheet.Rows[bottomRowIndex].Cells[rightcolumnIndex];

            this.OnBoundsChanged(oldTopLeftCornerCell, oldtopLeftCornerPosition, oldBottomRightCornerCell,
                oldBottomRightCornerPosition);
        }
        #endregion //Methods
        #endregion //Public
        #endregion //WorksheetShape
    }
}
