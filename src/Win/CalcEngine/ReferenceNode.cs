namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// Helper class used to represent a node in the references treeview.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( true)]
    public class ReferenceNode
    {
        private IUltraCalcReference reference;
        /// <summary>
        /// Children are held as the given array, not copied, so changing the array changes this
        /// node's children; null means no children.
        /// </summary>
        private ReferenceNode[] childReferences;
        private bool isDataReference;
        private string displayName;
        private ReferenceNodeType referenceNodeType;

        /// <summary>
        /// Source reference.
        /// </summary>
        public IUltraCalcReference Reference
        {
            get { return this.reference; }
            set { this.reference = value; }
        }

        /// <summary>
        /// Reference's children.
        /// </summary>
        public ReferenceNode[] ChildReferences
        {
            get { return this.childReferences; }
            set { this.childReferences = value; }
        }

        /// <summary>
        /// True if the reference represents a 'data reference'.
        /// </summary>
        public bool IsDataReference
        {
            get { return this.isDataReference; }
            set { this.isDataReference = value; }
        }

        /// <summary>
        /// Name to display in the tree view.
        /// </summary>
        public string DisplayName
        {
            get 
            {
                return this.displayName;
            }
            set 
            {
                this.displayName = value; 
            }
        }

        /// <summary>
        /// Will return the 'display name' first, and resorts to the reference name when the display name is not specified.
        /// </summary>
        public string DisplayNameResolved
        {
            get
            {				
                // An empty display name is still returned; only null falls back to the reference's
                // element name.
                if (this.displayName != null)
                    return this.displayName;				
				
                if (this.reference != null)
                    return this.reference.ElementName;				
				
                // Null when neither a display name nor a reference is set.
                return null;
			
            }
        }

        /// <summary>
        /// Specifies if this node represents a Cell or Control ref.
        /// </summary>
        public ReferenceNodeType ReferenceNodeType
        {
            get { return this.referenceNodeType; }
            set { this.referenceNodeType = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ReferenceNode()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ReferenceNode class using the specified parameters.
        /// </summary>
        /// <param name="reference">
        /// The reference to associate with this node.
        /// </param>
        /// <param name="childReferences">
        /// An array of child node of this node.
        /// </param>
        /// <param name="isDataReference">
        /// A value indicating whether this node is associated with a data reference.
        /// </param>
        public ReferenceNode(
            IUltraCalcReference reference, 
            ReferenceNode[] childReferences, 
            bool isDataReference)
            : this(reference, childReferences, isDataReference, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ReferenceNode class using the specified parameters.
        /// </summary>
        /// <param name="reference">
        /// The reference to associate with this node.
        /// </param>
        /// <param name="childReferences">
        /// An array of child node of this node.
        /// </param>
        /// <param name="isDataReference">
        /// A value indicating whether this node is associated with a data reference.
        /// </param>
        /// <param name="displayName">
        /// The text to use as the display name for this node.
        /// </param>
        public ReferenceNode(
            IUltraCalcReference reference, 
            ReferenceNode[] childReferences, 
            bool isDataReference, 
            string displayName)
            : this(reference, childReferences, isDataReference, displayName, ReferenceNodeType.Control)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ReferenceNode class using the specified parameters.
        /// </summary>
        /// <param name="reference">
        /// The reference to associate with this node.
        /// </param>
        /// <param name="childReferences">
        /// An array of child node of this node.
        /// </param>
        /// <param name="isDataReference">
        /// A value indicating whether this node is associated with a data reference.
        /// </param>
        /// <param name="displayName">
        /// The text to use as the display name for this node.
        /// </param>
        /// <param name="referenceNodeType">
        /// A value indicating whether this node is associated with a cell or controls.
        /// </param>
        public ReferenceNode(
            IUltraCalcReference reference, 
            ReferenceNode[] childReferences, 
            bool isDataReference, 
            string displayName,             
            ReferenceNodeType referenceNodeType)
        {
            // Every field is stored as passed; a null reference or null children are allowed.
            this.reference = reference;
            this.childReferences = childReferences;
            this.isDataReference = isDataReference;
            this.displayName = displayName;
            this.referenceNodeType = referenceNodeType;
        }
    }
}
