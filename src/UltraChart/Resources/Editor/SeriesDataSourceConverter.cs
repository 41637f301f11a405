using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;


namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// <p class="body"> SeriesDataSourceConverter is an extension of the .NET Framework ReferenceConverter class to provide 
	/// data source lists that contain DataTables that are applicable for data binding.</p>
	/// </summary>
    [ComVisible(true)]
	public class SeriesDataSourceConverter : ReferenceConverter
	{
		#region Constructor
		/// <summary>
		/// <p class="body"> Creates an instance of the SeriesDataSourceConverter class </p>
		/// </summary>
		public SeriesDataSourceConverter(): base(typeof(IListSource))
		{
		}
		#endregion

		#region Overrides

		/// <summary>
		/// <p class="body"> <a name="GetStandardValues" href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfSystemComponentModelTypeConverterMemberTopic.htm"><font color=#ffffff>Get Standard Values</font></a></p>
		/// </summary>
		/// <param name="context">The context of the design time environment.</param>
		/// <returns> Data table standard values.</returns>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			StandardValuesCollection existing = base.GetStandardValues(context);
			ArrayList dataTables = new ArrayList();
			// enumerate existing source lists and filter out datatables
			foreach (object dataObject in existing)
			{
				// Only DataTable instances are kept, so other list sources such as a DataSet are
				// not offered.
				if (dataObject is DataTable)
				{
					dataTables.Add(dataObject);
				}
			}
			// An empty collection is returned when no DataTable is present.
			return new StandardValuesCollection(dataTables);
		}

		/// <summary>
		/// <p class="body"> <a name="GetStandardValuesExclusive" href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfSystemComponentModelTypeConverterMemberTopic.htm"><font color=#ffffff>Get Standard Values Exclusive</font></a></p>
		/// </summary>
		/// <param name="context">The context of the design time environment.</param>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// user cannot enter their own sources
			return true;
		}

		/// <summary>
		/// <p class="body"> <a name="GetStandardValuesSupported" href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfSystemComponentModelTypeConverterMemberTopic.htm"><font color=#ffffff>Get Standard Values Supported</font></a></p>
		/// </summary>
		/// <param name="context">The context of the design time environment.</param>
		/// <returns> True </returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			// supports picking a source from a generated enumeration
			return true;
		}
		#endregion
    }
}
