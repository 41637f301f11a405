namespace Infragistics.Documents.Report.Collectors
{
    using System;
    using System.Collections.Generic;

    using Infragistics.Documents.Report;
    using Infragistics.Documents.Report.List;
    using Infragistics.Documents.Report.Flow;
    using Infragistics.Documents.Report.Grid;
    using Infragistics.Documents.Report.Table;
    using Infragistics.Documents.Report.Text;
    using Infragistics.Documents.Report.TOC;
    using Infragistics.Documents.Report.Tree;

    /// <summary>
    /// Gathers the distinct pattern of each text, table, grid, flow, list and tree element met
    /// during a visit, keeping one list per kind so each kind numbers its patterns from 1 on its
    /// own.
    /// </summary>
    internal class PatternCollector : Visitor
    {
        private TextPatternCollection  _textPatterns;
        private TablePatternCollection _tablePatterns;
        private GridPatternCollection  _gridPatterns;
        private FlowPatternCollection  _flowPatterns;
        private ListPatternCollection  _listPatterns;
        private TreePatternCollection  _treePatterns;  

        /// <summary>
        /// Each map holds the 1-based position of a pattern in the matching collection; the two
        /// must only be filled together so an id always points at the entry it was given for.
        /// </summary>
        private Dictionary<TextPattern , int>	_textPatternIds;
        private Dictionary<TablePattern, int>	_tablePatternIds;
        private Dictionary<GridPattern ,int>	_gridPatternIds;
        private Dictionary<FlowPattern ,int>	_flowPatternIds;
        private Dictionary<ListPattern ,int>	_listPatternIds;
        private Dictionary<TreePattern ,int>	_treePatternIds;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternCollector" /> class.
        /// </summary> 
        public PatternCollector()
        {
            this._textPatterns  = new TextPatternCollection();
            this._tablePatterns = new TablePatternCollection();
            this._gridPatterns  = new GridPatternCollection();
            this._flowPatterns  = new FlowPatternCollection();
            this._listPatterns  = new ListPatternCollection();
            this._treePatterns  = new TreePatternCollection();

            // The capacity of 25 is only an initial size; the dictionaries grow past it as more
            // distinct patterns are found.
            this._textPatternIds  = new Dictionary<TextPattern ,int>(25);
            this._tablePatternIds = new Dictionary<TablePattern, int>(25);
            this._gridPatternIds  = new Dictionary<GridPattern ,int>(25);
            this._flowPatternIds  = new Dictionary<FlowPattern ,int>(25);
            this._listPatternIds  = new Dictionary<ListPattern ,int>(25);
            this._treePatternIds  = new Dictionary<TreePattern ,int>(25);
        }

        /// <summary>
        /// Gets the flow pattern collection.
        /// </summary> 
        public FlowPatternCollection FlowPatterns 
        {
            get
            {
                return this._flowPatterns;
            }
        }

        /// <summary>
        /// Gets the grid pattern collection.
        /// </summary> 
        public GridPatternCollection GridPatterns 
        {
            get
            {
                return this._gridPatterns;
            }
        }

        /// <summary>
        /// Gets the list pattern collection.
        /// </summary> 
        public ListPatternCollection ListPatterns 
        {
            get
            {
                return this._listPatterns;
            }
        }

        /// <summary>
        /// Gets the table pattern collection.
        /// </summary> 
        public TablePatternCollection TablePatterns 
        {
            get
            {
                return this._tablePatterns;
            }
        }

        /// <summary>
        /// Gets the text pattern collection.
        /// </summary> 
        public TextPatternCollection TextPatterns 
        {
            get
            {
                return this._textPatterns;
            }
        }

        /// <summary>
        /// Gets the tree pattern collection.
        /// </summary>                   
        public TreePatternCollection TreePatterns 
        {
            get
            {
                return this._treePatterns;
            }
        }

        #region Visitor Members
            
        /// <summary>
        /// Processes with the specified <paramref name="text"/>.
        /// </summary>
        /// <param name="text">The text.</param> 
        public override void Process(Infragistics.Documents.Report.Text.Text text)
        {
            // A null pattern is skipped, so elements without a pattern get no id and GetId later
            // returns -1 for them.
            TextPattern pattern = text.Pattern;
            // Patterns are matched by the dictionary's key equality, so an instance shared by
            // several elements is stored once and keeps the id from its first visit.
            if ((pattern != null) && (!this._textPatternIds.ContainsKey(pattern)))
            {
                this._textPatterns.Add(pattern);
                // Count is read after Add, which makes the id 1-based: the first pattern gets 1,
                // the third distinct one gets 3. Swapping these two lines would shift every id
                // down by one.
                this._textPatternIds.Add(pattern, this._textPatterns.Count);
            }
        }

        /// <summary>
        /// Processes with the specified <paramref name="table"/>.
        /// </summary>
        /// <param name="table">The table.</param> 
        public override void Process(Infragistics.Documents.Report.Table.Table table)
        {
            TablePattern pattern = table.Pattern;
            if ((pattern != null) && (!this._tablePatternIds.ContainsKey(pattern)))
            {
                this._tablePatterns.Add(pattern);
                this._tablePatternIds.Add(pattern, this._tablePatterns.Count);
            }
        }
             
        /// <summary>
        /// Processes with the specified <paramref name="grid"/>.
        /// </summary>
        /// <param name="grid">The grid.</param> 
        public override void Process(Infragistics.Documents.Report.Grid.Grid grid)
        {
            GridPattern pattern = grid.Pattern;
            if ((pattern != null) && (!this._gridPatternIds.ContainsKey(pattern)))
            {
                this._gridPatterns.Add(pattern);
                this._gridPatternIds.Add(pattern, this._gridPatterns.Count);
            }
        }
         
        /// <summary>
        /// Processes with the specified <paramref name="flow"/>.
        /// </summary>
        /// <param name="flow">The flow.</param> 
        public override void Process(Infragistics.Documents.Report.Flow.Flow flow)
        {
            FlowPattern pattern = flow.Pattern;
            if ((pattern != null) && (!this._flowPatternIds.ContainsKey(pattern)))
            {
                this._flowPatterns.Add(pattern);
                this._flowPatternIds.Add(pattern, this._flowPatterns.Count);
            }
        }

        /// <summary>
        /// Processes with the specified <paramref name="list"/>.
        /// </summary>
        /// <param name="list">The list.</param> 
        public override void Process(Infragistics.Documents.Report.List.List list)
        {
            ListPattern pattern = list.Pattern;
            if ((pattern != null) && (!this._listPatternIds.ContainsKey(pattern)))
            {
                this._listPatterns.Add(pattern);
                this._listPatternIds.Add(pattern, this._listPatterns.Count);
            }
        }

        /// <summary>
        /// Processes with the specified <paramref name="tree"/>.
        /// </summary>
        /// <param name="tree">The tree.</param> 
        public override void Process(Infragistics.Documents.Report.Tree.Tree tree)
        {
            TreePattern pattern = tree.Pattern;
            if ((pattern != null) && (!this._treePatternIds.ContainsKey(pattern)))
            {
                this._treePatterns.Add(pattern);
                this._treePatternIds.Add(pattern, this._treePatterns.Count);
            }
        }

        #endregion

        /// <summary>
        /// Gets the one based id for the specified <paramref name="pattern" />.
        /// </summary>
        /// <param name="pattern">The text pattern.</param> 
        public int GetId(TextPattern pattern)
        {
            // -1 marks both a null pattern and one never seen during the visit; callers cannot
            // tell the two apart, and 0 is never a valid id.
            if (pattern == null)       
                return -1;
            if (this._textPatternIds.ContainsKey(pattern))
                return this._textPatternIds[pattern];
            return -1;
        }

        /// <summary>
        /// Gets the one based id for the specified <paramref name="pattern" />.
        /// </summary>
        /// <param name="pattern">The table pattern.</param> 
        public int GetId(TablePattern pattern)
        {
            if (pattern == null)
                return -1;
            if (this._tablePatternIds.ContainsKey(pattern))
                return this._tablePatternIds[pattern];
            return -1;
        }

        /// <summary>
        /// Gets the one based id for the specified <paramref name="pattern" />.
        /// </summary>
        /// <param name="pattern">The grid pattern.</param> 
        public int GetId(GridPattern pattern)
        {
            if (pattern == null)
                return -1;
            if (this._gridPatternIds.ContainsKey(pattern))
                return this._gridPatternIds[pattern];
            return -1;
        }

        /// <summary>
        /// Gets the one based id for the specified <paramref name="pattern" />.
        /// </summary>
        /// <param name="pattern">The flow pattern.</param> 
        public int GetId(FlowPattern pattern)
        {
            if (pattern == null)
                return -1;
            if (this._flowPatternIds.ContainsKey(pattern))
                return this._flowPatternIds[pattern];
            return -1;
        }

        /// <summary>
        /// Gets the one based id for the specified <paramref name="pattern" />.
        /// </summary>
        /// <param name="pattern">The list pattern.</param> 
        public int GetId(ListPattern pattern)
        {
            if (pattern == null)
                return -1;
            if (this._listPatternIds.ContainsKey(pattern))
                return this._listPatternIds[pattern];
            return -1;
        }

        /// <summary>
        /// Gets the one based id for the specified <paramref name="pattern" />.
        /// </summary>
        /// <param name="pattern">The tree pattern.</param> 
        public int GetId(TreePattern pattern)
        {
            if (pattern == null)
                return -1;
            if (this._treePatternIds.ContainsKey(pattern))
                return this._treePatternIds[pattern];
            return -1;
        }
    }
}
