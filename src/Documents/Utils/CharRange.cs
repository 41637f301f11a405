using System.Runtime.InteropServices;

namespace Infragistics.Documents.Utils
{
    /// <summary>
    /// Represents a range of Unicode characters.
    /// </summary>
    [ComVisible(true)]
    public class CharRange
    {
        /// <summary>
        /// Start and End are not ordered. If Start is greater than End, no character is contained.
        /// </summary>
        private char _start;
        private char _end;

        /// <summary>
        /// Initializes a new instance of the <see cref="CharRange"/> class.
        /// </summary>
        public CharRange()
            : this('\0', '\0')
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CharRange"/> class.
        /// </summary>
        /// <param name="start">The beginning character in the range.</param>
        /// <param name="end">The ending character in the range.</param>
        public CharRange(char start, char end)
        {
            _start = start;
            _end = end;
        }

        /// <summary>
        /// Gets / sets the ending character in this range.
        /// </summary>
        public char End
        {
            get { return _end; }
            set { _end = value; }
        }

        /// <summary>
        /// Gets / sets the beginning character in this range.
        /// </summary>
        public char Start
        {
            get { return _start; }
            set { _start = value; }
        }

        /// <summary>
        /// Returns a value indicating if a character is contained in this range,
        /// including the start and end characters.
        /// </summary>
        /// <param name="ch">The character to check to see if it's contained in this range.</param>
        public bool Contains(char ch)
        {
            return Contains(ch, true);
        }

        /// <summary>
        /// Returns a value indicating if a character is contained in this range.
        /// </summary>
        /// <param name="ch">The character to check to see if it's contained in this range.</param>
        /// <param name="strong">When true, the start and end characters count as contained; when false, only the characters strictly between them do.</param>
        public bool Contains(char ch, bool strong)
        {
            if (strong)
            {
                if (ch >= _start && ch <= _end)
                    return true;
            }
            else
            {
                if (ch > _start && ch < _end)
                    return true;
            }
            return false;
        }
    }
}
