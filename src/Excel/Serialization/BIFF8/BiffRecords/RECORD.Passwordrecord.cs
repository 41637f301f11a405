using System;


using Infragistics.Excel.Serialization.BIFF8.BiffRecords;


namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    /// <summary>
    /// Holds a password hash. On load the hash is discarded, and on save 0 is always written, so a
    /// hash read from a file never survives a round trip.
    /// </summary>
    internal class PASSWORDRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            // Skip over the password hash; it is not applied.
            manager.CurrentRecordStream.ReadUInt16();
        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            //Always Save a 0 because we no longer use HashPassword to store the password          
            manager.CurrentRecordStream.Write((ushort)0);
        }
        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.PASSWORD; }
        }
        #endregion Type
    }
}
