/*
 * Keeps a fixed-size array of Entry records, each holding a cell, a min and max value and a skip
 * counter. The constructor fills every slot, so the indexer always returns an existing Entry that
 * callers change in place. Next lowers each positive SkipCounter by one and never below zero, so a
 * counter of 3 reaches 0 after three calls; Reset sets every counter to 0 and every cell to null
 * but leaves Min and Max as they are.
 */
namespace Infragistics.Documents.Report.Grid
{
   internal class BoundsManager
   {
      #region Member Variables

      private Entry[] _buffer;

      #endregion Member Variables

      #region Constructor

      public BoundsManager(int capacity)
      {
         _buffer = new Entry[capacity];

         // Every slot gets its own Entry, so indexer results are never null; a capacity of 0 gives
         // an empty buffer.
         for (int i = 0; i < capacity; ++i)
            _buffer[i] = new Entry();
      }

      #endregion Constructor

      #region Indexers

      public Entry this[int index]
      {
         get
         {
            return _buffer[index];
         }
      }

      #endregion Indexers

      #region Methods

      public void Next()
      {
         foreach (Entry entry in _buffer)
         {
            if (entry.SkipCounter > 0)
               --entry.SkipCounter;
         }
      }

      public void Reset()
      {
         foreach (Entry entry in this._buffer)
         {
            entry.SkipCounter = 0;
            entry.Cell = null;
         }
      }

      #endregion Methods

      #region Entry

      /// <summary>
      /// Mutable record shared by reference through the indexer, so changes made by callers persist
      /// in the buffer.
      /// </summary>
      public class Entry
      {
         #region Member Variables

         private int _skipCounter;
         private GridCell _cell;
         private float _min;
         private float _max;

         #endregion Member Variables

         #region Properties

         public GridCell Cell
         {
            get
            {
               return _cell;
            }
            set
            {
               _cell = value;
            }
         }

         public float Max
         {
            get
            {
               return _max;
            }
            set
            {
               _max = value;
            }
         }

         public float Min
         {
            get
            {
               return _min;
            }
            set
            {
               _min = value;
            }
         }

         public int SkipCounter
         {
            get
            {
               return this._skipCounter;
            }
            set
            {
               this._skipCounter = value;
            }
         }

         #endregion Properties
      }

      #endregion Entry
   }
}
