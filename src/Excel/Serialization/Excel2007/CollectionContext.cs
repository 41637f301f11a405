/*
 * Lets serialization code fill and walk a collection by position. CollectionContext keeps a read
 * position that ConsumeCurrentItem returns and then advances. ArrayContext adapts an array,
 * writing items in order through AddItem.
 */
using System;

namespace Infragistics.Excel.Serialization.Excel2007
{
    #region CollectionContext Class

    internal abstract class CollectionContext
    {
        #region Member Variables

        private int currentIndex;

        #endregion Member Variables

        #region Methods

        internal abstract void AddItem(object item);

        /// <summary>
        /// Returns the item at the read position and then moves on. After Count items, the next
        /// call asks GetItem for an index past the end.
        /// </summary>
        internal object ConsumeCurrentItem()
        {
            object result = this.CurrentItem;
            this.currentIndex++;

            return result;
        }

        internal abstract object GetItem(int index);

        #endregion Methods

        #region Properties

        internal object CurrentItem
        {
            get { return this.GetItem(this.currentIndex); }
        }

        internal abstract int Count { get; }

        #endregion Properties
    }

    #endregion CollectionContext Class

    #region ArrayContext Class

    internal class ArrayContext : CollectionContext
    {
        #region Member Variables

        private Array array;
        /// <summary>
        /// Write position for AddItem, separate from the base class's private read position;
        /// starting at 0, the third AddItem writes index 2.
        /// </summary>
        private int currentIndex;

        #endregion Member Variables

        #region Constructor

        public ArrayContext(Array array)
        {
            this.array = array;
        }

        #endregion Constructor

        #region Methods

        #region AddItem

        internal override void AddItem(object item)
        {
            this.array.SetValue(item, currentIndex++);
        }

        #endregion AddItem

        #region Properties

        internal override int Count
        {
            get
            {
                // Only the first dimension's length is counted, e.g. 5 for a five-element array.
                return this.array.GetLength(0);
            }
        }

        #endregion Properties

        #region GetItem

        internal override object GetItem(int index)
        {
            return this.array.GetValue(index);
        }

        #endregion GetItem

        #endregion Methods
    }

    #endregion ArrayContext Class
}
