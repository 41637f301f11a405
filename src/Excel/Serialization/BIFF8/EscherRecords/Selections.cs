/*
 * Represents a selections Escher record that is recognized in the BIFF8 drawing stream but brings
 * no data into the object model. Load does nothing with the record's contents, and Save writes
 * only what the base record writes.
 */
using System;

#region Infragistics Source Cleanup Region

using Infragistics.Excel.Serialization.BIFF8.EscherRecords;


#endregion Infragistics Source Cleanup Region

#region Infragistics Source Cleanup Region


namespace Infragistics.Excel.Serialization.BIFF8.EscherRecords
{
	internal class Selections : EscherRecordBase
	{
        #region Base Class Overrides
        #region EscherRecordBase
        public Selections(byte version,
                ushort instance,
                uint recordLength)
            : base(version, instance, recordLength)
        {
        }

        #region Load
        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
        }
        #endregion Load

        #region Save
/// <summary>
/// Nothing is written beyond what EscherRecordBase.Save produces, which matches Load reading
/// nothing into the model.
/// </summary>
public override void Save(BIFF8WorkbookSerializationManager manager)
        {
                base.Save(manager);
            
        }



        #endregion Save
        #endregion EscherRecordBase
        #endregion Base Class Overrides


        #region Type
        public override EscherRecordType Type
        {
            get
            {
                return EscherRecordType.Selections;
            }
        }
        #endregion Type

		
	}		
}
#endregion Infragistics Source Cleanup Region
