/*
 * Keeps one Entry per slot, each holding a cell, an area and a skip counter, and lets the caller
 * save and restore that state. Mark takes a snapshot by copying each entry into a new object. Next
 * counts every pending skip down by one. Rollback puts the snapshot entries back into the buffer.
 * The BreakAhead and FreshBreak flags are only stored here for callers to use.
 */
namespace Infragistics.Documents.Report.Grid
{
    using Infragistics.Documents.Report.Projection;

    internal class SpanManager
    {
        private Entry[] _buffer;
        private Entry[] _marker;
        private bool _breakAhead;
        private bool _freshBreak;

        public SpanManager(int capacity)
        {
            // Every buffer slot gets its own Entry, so indexes 0 to capacity-1 can be read at
            // once; the marker array stays empty until Mark runs.
            _buffer = new Entry[capacity];

            for (int i = 0; i < capacity; i++)
            {
                _buffer[i] = new Entry();
            }

            _marker = new Entry[capacity];
        }

        public bool BreakAhead
        {
            get
            {
                return _breakAhead;
            }
            set
            {
                _breakAhead = value;
            }
        }

        public bool FreshBreak
        {
            get
            {
                return _freshBreak;
            }
            set
            {
                _freshBreak = value;
            }
        }

        public Entry this[int index]
        {
            get
            {
                return _buffer[index];
            }
            set
            {
                _buffer[index] = value;
            }
        }

        public void Mark()
        {
            int index = 0;

            foreach (Entry entry in _buffer)
            {
                // New Entry objects are needed because Next changes SkipCounter in place. The cell
                // and area references are copied, not the objects they point to.
                _marker[index] = new Entry(entry.SkipCounter, entry.Cell, entry.Area);
                index++;
            }
        }

        public void Next()
        {
            foreach (Entry entry in _buffer)
            {
                // Counters stop at zero: a counter of 2 reads 1 after one Next, 0 after two, and
                // stays 0 after that.
                if (entry.SkipCounter > 0)
                {
                    entry.SkipCounter--;
                }
            }
        }

        public void Rollback()
        {
            int index = 0;

            foreach (Entry entry in _marker)
            {
                // The snapshot entries themselves go into the buffer, so later Next calls change
                // them as well.
                _buffer[index] = entry;
                index++;
            }
        }

        public class Entry
        {
            private int _skipCounter;
            private GridCell _cell;
            private Area _area;

            public Entry()
            {
            }

            public Entry(int skipCounter, GridCell cell, Area area)
            {
                _skipCounter = skipCounter;
                _cell = cell;
                _area = area;
            }

            public Area Area
            {
                get
                {
                    return _area;
                }
                set
                {
                    _area = value;
                }
            }

            public GridCell Cell
            {
                get
                {
                    return _cell;
                }
            }

            public int SkipCounter
            {
                get
                {
                    return _skipCounter;
                }
                set
                {
                    _skipCounter = value;
                }
            }
        }
    }
}
