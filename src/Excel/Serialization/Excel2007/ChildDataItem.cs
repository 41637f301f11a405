namespace Infragistics.Excel.Serialization.Excel2007
{
    #region ChildDataItem Class

    /// <summary>
    /// Holds a single value. The parameterless constructor leaves Data null until it is set.
    /// </summary>
    internal class ChildDataItem
    {
        #region Member Variables

        private object data;
        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="ChildDataItem"/> instance
        /// </summary>
        public ChildDataItem()
        {
        }

        /// <summary>
        /// Initializes a new <see cref="ChildDataItem"/> instance
        /// </summary>
        /// <param name="data">The data</param>
        public ChildDataItem(object data)
        {
            this.data = data;
        }
        #endregion Constructors

        #region Properties

        #region Data

        public object Data
        {
            get { return this.data; }
            set { this.data = value; }
        }
        #endregion Data

        #endregion Properties
    }
    #endregion ChildDataItem Class
}
