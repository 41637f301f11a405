using System;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources
{
    /// <summary>
    /// A container class for holding the row and column information about a drill data element.
    /// </summary>
    [ComVisible(true)]
    public class DrillDownID
    {
        /// <summary>
        /// Both fields start at -1, the value used to mean "not set" for a row or column.
        /// </summary>
        private int dataRow = -1;
        private int dataCol = -1;

        /// <summary>
        /// Creates a new instance of DrillDownID with a row and column identifier initialized to -1
        /// </summary>
        public DrillDownID()
        {
        }

        /// <summary>
        /// Create a new instance of a DrillDownID with the specified row and column identifiers associated with a data element
        /// </summary>
        /// <param name="row">A row identifier associated with a data element</param>
        /// <param name="col">A column identifier associated with a data element</param>
        public DrillDownID(int row, int col)
        {
            dataRow = row;
            dataCol = col;
        }

        /// <summary>
        /// Sets the row identifier of the data element
        /// </summary>
        public int Row
        {
            get { return dataRow; }
            set
            {
                // Values below -1 are ignored without error, so the old row stays in place.
                if (value >= -1)
                    dataRow = value;
            }
        }

        /// <summary>
        /// Returns the column identifier of the data element
        /// </summary>
        public int Column
        {
            get { return dataCol; }
            set
            {
                // Values below -1 are ignored without error, so the old column stays in place.
                if (value >= -1)
                    dataCol = value;
            }
        }

        /// <summary>
        /// <p class="body">Overrides the Object.GetHashCode() method to insure Equals can evaluate two DrillDownID objects properly.</p>
        /// <p class="body">Hash code is calculated by shifting the row value left by 8 bits and combining it with the column value</p>
        /// </summary>
        public override int GetHashCode()
        {
            // The row is shifted 8 bits and ORed with the column; for example row 2 and column 3
            // give 512 | 3 = 515. Equal ids always give equal hashes, because both use the same
            // two fields.
            return ((dataRow << 8) | dataCol);
        }

        /// <summary>
        /// <p class="body">Overrides the Object.Equals method.</p>
        /// <p class="body">Equality of two DrillDownID struct are determined.</p>
        /// </summary>
        /// <param name="other">object to DrillDownID structs to determine equality</param>
        public override bool Equals(Object other)
        {
            bool rc = false;

            // check to verify we are comparing two drill down ids
            DrillDownID id = other as DrillDownID;
            // A null or non-DrillDownID argument is never equal.
            if (id != null)
            {
                rc = (id.Row == this.dataRow);
                rc &= (id.Column == this.dataCol);
            }
            return rc;
        }
    }
}
