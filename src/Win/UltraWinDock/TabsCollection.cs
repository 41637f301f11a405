namespace Infragistics.Win.UltraWinDock
{
	#region Using directives

	using System;

	#endregion Using directives

	#region TabsCollection Class

	/// <summary>
	/// A strongly typed ArrayList for holding Panes and SplitterBarUIElements.
	/// </summary>
	/// <remarks>
	/// <p class="body">This object is a collection of objects that provides strong typing for the contained objects (<see cref="TabBaseUIElement"/> objects). This object inherits from the <b>ArrayList</b> object.</p> 
	/// </remarks>
	[System.Runtime.InteropServices.ComVisible (true)]
	public class TabsCollection : System.Collections.ArrayList
	{
		#region Private Variables

		// Reference to the tab manager element.
		private TabManagerBase tabManager;

		#endregion Private Variables

        #region Constructor

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily", Justification = "Variable is used")]
		internal TabsCollection( TabManagerBase tabManager ) : base()
		{
			this.tabManager	= tabManager;
		}
        #endregion // Constructor	

		#region Properties
		#region TabManager

		internal TabManagerBase TabManager
		{
			get{ return this.tabManager; }
		}
		#endregion TabManager
		#endregion Properties

		#region Methods
		#region SortTabs
		internal void SortTabs( 
			System.Collections.IComparer comparer )		
		{
			// ArrayList.Sort is not stable, so tabs that compare equal may change order. Sorting
			// does not dirty the tab manager.
			this.Sort( comparer );
		}
		#endregion // SortTabs
		#endregion Methods

		#region PublicMethods

		#region Add
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "It possbile that this code won't work for inherited classes.")]
		/// <summary>
		/// Adds an object to the end of the System.Collections.ArrayList.
		/// </summary>
        /// <param name='value'><see cref="Object"/> instance. The value to be added to the end of the System.Collections.ArrayList</param>
		/// <returns>
		/// The <see cref="System.Collections.ArrayList.Count"/> of the <see cref="TabsCollection"/>.
		/// </returns>
		public override int Add( object value )
		{
			try
			{
				// The tab manager is dirtied in finally, so it refreshes even when Add throws.
				return base.Add (value);
			}
			finally
			{
				this.TabManager.Dirty(true, true, false);
			}
		} 
		#endregion // Add

		#region AddRange
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "It possbile that this code won't work for inherited classes.")]
		/// <summary>
		/// Adds the elements of a collection to the end of the <see cref="TabsCollection"/>.
		/// </summary>
		/// <param name='c'><see cref="TabBaseUIElement"/> instances. The collection whose elements should be added to the end of the <see cref="TabsCollection"/>. The collection itself cannot be null, but it can contain elements that are null.</param>
		public override void AddRange(System.Collections.ICollection c)
		{
			// Unlike Add, the range and remove methods dirty the manager only after the base call
			// succeeds.
			base.AddRange (c);
			this.TabManager.Dirty(true, true, false);
		} 
		#endregion // AddRange

		#region Clear
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "It possbile that this code won't work for inherited classes.")]
		/// <summary>
		/// Removes all elements from the <see cref="TabsCollection"/>.
		/// </summary>
		public override void Clear()
		{
			base.Clear ();
			// Every change to the list requests a refresh from the owning tab manager, and a null
			// tab manager would throw here.
			this.TabManager.Dirty(true, true, false);
		} 
		#endregion // Clear

		#region Remove
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "It possbile that this code won't work for inherited classes.")]
		/// <summary>
		/// Removes the first occurrence of a specific object from the <see cref="TabsCollection"/>.
		/// </summary>
        /// <param name='obj'><see cref="Object"/> instance. The Object to remove from the <see cref="TabsCollection"/></param>
		public override void Remove(object obj)
		{
			base.Remove (obj);
			this.TabManager.Dirty(true, true, false);
		} 
		#endregion // Remove

		#region RemoveAt
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "It possbile that this code won't work for inherited classes.")]
		/// <summary>
		/// Removes the element at the specified index of the <see cref="TabsCollection"/>.
		/// </summary>
        /// <param name='index'><see cref="Int32"/> instance. The zero-based index of the element to remove.</param>
		public override void RemoveAt(int index)
		{
			base.RemoveAt (index);
			this.TabManager.Dirty(true, true, false);
		} 
		#endregion // RemoveAt

		#region RemoveRange
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "It possbile that this code won't work for inherited classes.")]
		/// <summary>
		/// Removes a range of elements from the <see cref="TabsCollection"/>.
		/// </summary>
        /// <param name='index'><see cref="Int32"/> instance. The zero-based starting index of the range of elements to remove.</param>
        /// <param name='count'><see cref="Int32"/> instance. The number of elements to remove.</param>
		public override void RemoveRange(int index, int count)
		{
			base.RemoveRange (index, count);
			this.TabManager.Dirty(true, true, false);
		} 
		#endregion // RemoveRange

		#region Insert
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "It possbile that this code won't work for inherited classes.")]
		/// <summary>
		/// Inserts an element into the <see cref="TabsCollection"/> at the specified index.
		/// </summary>
        /// <param name='index'><see cref="Int32"/> instance. The zero-based index at which value should be inserted.</param>
        /// <param name='value'><see cref="Object"/> instance.  The <see cref="Object"/> to insert. The value can be null.</param>
		public override void Insert(int index, object value)
		{
			base.Insert (index, value);
			this.TabManager.Dirty(true, true, false);
		} 
		#endregion // Insert

		#region InsertRange
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "It possbile that this code won't work for inherited classes.")]
		/// <summary>
		/// Inserts the elements of a <see cref="System.Collections.ICollection"/> into the <see cref="TabsCollection"/> at the specified index.
		/// </summary>
		/// <param name='index'><see cref="Int32"/> instance. The zero-based index at which the new elements should be inserted.</param>
		/// <param name='c'><see cref="TabBaseUIElement"/> instances. The <see cref="System.Collections.ICollection"/> whose elements should be inserted into the <see cref="TabsCollection"/>. The <see cref="System.Collections.ICollection"/> it's self cannot be null, but it can contain elements that are null.</param>
		public override void InsertRange(int index, System.Collections.ICollection c)
		{
			base.InsertRange (index, c);
			this.TabManager.Dirty(true, true, false);
		} 
		#endregion // InsertRange

		#endregion PublicMethods
	}
	#endregion TabsCollection Class
}
