namespace Infragistics.Excel
{
	using System;
	using System.IO;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Infragistics.Shared;

	#region BIFF8Writer

	/// <summary>
	/// Helper class for writing Workbook to streams.
	/// </summary>
	/// <remarks>
	/// <p>Instances of this class cannot be created. The only usage of this class is calling 
	/// its WriteWorkbook() static methods.
	/// This class will be obsoleted soon. Use Workbook.Save() method instead.</p>
	/// </remarks>
	[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
	[System.Obsolete("Deprecated. The BIFF8Writer class has been replaced by the Save instance methods of Workbook.", false)]
	[ComVisible(true)]
	public class BIFF8Writer
	{
		// hide the constructor
		private BIFF8Writer()
		{
		}

		/// <summary>
		/// Writes Workbook instance as a file
		/// </summary>
		/// <param name="workbook">Workbook instance to be serialized.</param>
		/// <param name="fileName">A file name.</param>
		/// <remarks>
		/// <p class="body">This method will serialize the Workbook instance in a
		/// file in Excel 97 Xls format (BIFF8 record sequence) with all contents and formats.</p>
		/// <p class="body">Written file is complient with Microsoft Excel, so it can be loaded in Excel application.</p>
		/// </remarks>
		/// <exception cref="System.ArgumentNullException">Thrown when argument workbook is null.</exception>
		/// <exception cref="System.IO.IOException">Thrown if an I/O error occurs.</exception>
		public static void WriteWorkbookToFile(Workbook workbook, string fileName)
		{
			// Checked here so callers get ArgumentNullException naming the parameter, not a
			// failure inside Save.
			if (workbook == null)
				throw new ArgumentNullException("workbook", SR.GetString("LE_ArgumentNullException_Workbook"));

            // All writing is done by Workbook.Save; this method adds only the null check.
            workbook.Save(fileName);
		}

		/// <summary>
		/// Iteratively writes workbook contents (BIFF8 record sequence) to the stream passed in.
		/// </summary>
		/// <param name="workbook">Workbook instance to be serialized.</param>
		/// <param name="outStream">Stream where BIFF8 record sequence will be written.</param>
		/// <remarks>
		/// <p class="body">The workbook BIFF8 record sequence includes:</p>
		/// <ul compact="True">
		///		<li class="unindentedlist">BOF + one record with workbook global data (REFERENCE, 
		///	fonts, number formats along with their cell formats, the SST object, etc.);</li>
		///		<li class="unindentedlist">a collection of worksheets subsequence, each containing: BOF 
		///	+ one record with worksheet contents (cell and column data, etc.) + EOF subsequence;</li>
		///		<li class="unindentedlist">EOF record marking the end of workbook data.</li>
		/// </ul>
		/// </remarks>
		/// <exception cref="System.ArgumentNullException">Thrown when argument workbook is null.</exception>
		/// <exception cref="System.IO.IOException">Thrown if an I/O error occurs.</exception>
		public static void WriteWorkbookToStream(Workbook workbook, Stream outStream)
		{
			if (workbook == null)
				throw new ArgumentNullException("workbook", SR.GetString("LE_ArgumentNullException_Workbook"));

			workbook.Save(outStream);
		}


		/// <summary>
		/// Same body as WriteWorkbookToStream; both only check for null and call Save on the
		/// stream.
		/// </summary>
		public static void WriteWorkbookToStreamEx(Workbook workbook, Stream outStream)
		{
			if (workbook == null)
				throw new ArgumentNullException("workbook", SR.GetString("LE_ArgumentNullException_Workbook"));

			workbook.Save(outStream);
		}
	}
	
	#endregion  // BIFF8Writer

	#region CustomViewDisplayOptions Class

    /// <summary>
	/// Specifies display settings for a customized view of the worksheet
	/// </summary>
	[ComVisible(true)]
	public class CustomViewDisplayOptions : DisplayOptions
	{
		#region Private Variables and Constructor

		// Variables for storing different settings
		private int magnificationInCurrentView = 100;

		/// <summary>
		/// Internal, so instances are created only inside this library for a given worksheet.
		/// </summary>
		internal CustomViewDisplayOptions(Worksheet worksheet)
			: base(worksheet)
		{
		}

		#endregion // Private Variables and Constructor

		#region Base Class Overrides

		internal override void InitializeFrom(DisplayOptions displayOptions)
		{
			// Base settings are copied first; only the magnification is handled here.
			base.InitializeFrom(displayOptions);

			WorksheetDisplayOptions worksheetDisplayOptions = displayOptions as WorksheetDisplayOptions;

			if (worksheetDisplayOptions != null)
			{
				WorksheetView view = worksheetDisplayOptions.View;
				// A view outside these three cases leaves the current magnification unchanged.
				switch(view)
				{
					case WorksheetView.Normal:
						magnificationInCurrentView = worksheetDisplayOptions.MagnificationInNormalView;
						break;
					case WorksheetView.PageLayout:
						magnificationInCurrentView = worksheetDisplayOptions.MagnificationInPageLayoutView;
						break;
					case WorksheetView.PageBreakPreview:
						magnificationInCurrentView = worksheetDisplayOptions.MagnificationInPageBreakView;
						break;
				}
			}
			else
			{
				// Another custom view passes its single value straight across; any other source
				// type keeps the current value.
				CustomViewDisplayOptions customViewDisplayOptions = displayOptions as CustomViewDisplayOptions;

				if (customViewDisplayOptions != null)
					magnificationInCurrentView = customViewDisplayOptions.magnificationInCurrentView;
			}
		}

		/// <summary>
		/// Resets display options of the worksheet to their default value.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// 100 matches the field initializer, so Reset returns the value to its state after
			// construction.
			magnificationInCurrentView = 100;
		}

		#endregion // Base Class Overrides

		#region Public Properties

		/// <summary>
		/// Returns or sets the magnification of the worksheet in its current view.
		/// </summary>
		public int MagnificationInCurrentView
		{
			get 
			{ 
				return this.magnificationInCurrentView ; 
			}
			set 
			{
				// Assigning the value already held returns before the range check, so it never
				// throws.
				if ( magnificationInCurrentView != value )
				{
					// valid values are between 10 and 400
					if (value < 10 || 400 < value)
						throw new ArgumentOutOfRangeException("value", value, SR.GetString("LE_ArgumentOutOfRangeException_MagnificationLevel"));

					// Bounds are inclusive: 10 and 400 are accepted, while 9 and 401 throw
					// ArgumentOutOfRangeException.
					magnificationInCurrentView = value; 
				}
			}
		}

		#endregion // Public Properties
	}

	#endregion CustomViewDisplayOptions Class
}
