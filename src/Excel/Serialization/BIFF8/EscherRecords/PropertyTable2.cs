/*
 * Carries a shape's second set of drawing properties through the BIFF8 Escher stream. When saving,
 * the table is built from the shape's DrawingProperties2. When loading, the base class parses the
 * properties and Load then hands them back to the shape found on the serialization manager's
 * context stack.
 */
using System;
using Infragistics.Excel.Serialization.BIFF8.EscherRecords;




#region Infragistics Source Cleanup Region

namespace Infragistics.Excel.Serialization.BIFF8.EscherRecords
{
	/// <remarks>
	/// <p class="body">Defines a table of properties.</p>
	/// </remarks>
	internal class PropertyTable2 : PropertyTableBase
	{
        #region Constructor

        public PropertyTable2(WorksheetShape shape)
            : base(shape.DrawingProperties2)
        {
        }

        #endregion Constructor


        #region Base Class Overrides

    
        #region PropertyTableBase

        public PropertyTable2(byte version,
                             ushort instance,
                             uint recordLength)
            : base(version, instance, recordLength)
        {
        }

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            base.Load(manager);

            // The shape is looked up on the context stack by its type. If no shape is on the
            // stack, the parsed properties stay only on this record.
            WorksheetShape shape = (WorksheetShape)manager.ContextStack[typeof(WorksheetShape)];
            if (shape != null)
                shape.DrawingProperties2 = this.Properties;
        }

        #endregion PropertyTableBase	

	    #endregion Base Class Overrides


        #region Type

        public override EscherRecordType Type
        {
            get
            {
                return EscherRecordType.PropertyTable2;
            }
        }
        #endregion Type 
    }				
}
#endregion Infragistics Source Cleanup Region
