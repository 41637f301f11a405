using Infragistics.Shared;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace Infragistics.Excel
{
	#region PaneSettingsBase

	/// <summary>
	/// Provides properties which are used to retrieve information about a pane.
	/// </summary>
	[ComVisible(true)]
	public abstract class PaneSettingsBase
	{
		#region Private Variables

		private DisplayOptions displayOptions;
		private int firstColumnInRightPane = 0;
		private int firstRowInBottomPane = 0;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Both setters reach the workbook through these options. They must therefore have a
		/// worksheet before a changed value is assigned.
		/// </summary>
		internal PaneSettingsBase(DisplayOptions displayOptions)
		{
			this.displayOptions = displayOptions;
		}

		#endregion // Constructor

		#region Internal/Abstract/Virtual Methods
		
		#region HasHorizontalSplit

		internal abstract bool HasHorizontalSplit
		{
			get;
		}
		#endregion //HasHorizontalSplit

		#region HasVerticalSplit

		internal abstract bool HasVerticalSplit
		{
			get;
		}
		#endregion //HasVerticalSplit

		#region InitializeFrom

		/// <summary>
		/// Copies only the split indexes. Subclasses override this to copy their own fields after
		/// calling this base version.
		/// </summary>
		internal virtual void InitializeFrom(PaneSettingsBase paneSettings)
		{
			this.firstColumnInRightPane = paneSettings.firstColumnInRightPane;
			this.firstRowInBottomPane = paneSettings.firstRowInBottomPane;
		}
		#endregion //InitializeFrom

		#region Reset

		/// <summary>
		/// Resets the settings to their default values.
		/// </summary>
		public virtual void Reset()
		{
			this.firstColumnInRightPane = 0;
			this.firstRowInBottomPane = 0;
		}
		#endregion // Reset
		
		#endregion // Internal/Abstract/Virtual Methods

		#region Public Methods and Properties

		#region FirstColumnInRightPane

		/// <summary>
		/// Specifies the index of the first column in the right pane when the window is split.
		/// </summary>
		public int FirstColumnInRightPane
		{
			get
			{
				return firstColumnInRightPane;
			}
			set
			{
				// Validation runs only when the value changes, so assigning the current value
				// never touches the workbook.
				if (firstColumnInRightPane != value)
				{
					Utilities.VerifyColumnIndex(displayOptions.Worksheet.Workbook, value, "value");
					
					firstColumnInRightPane = value;
				}
			}
		}

		#endregion // FirstColumnInRightPane

		#region FirstRowInBottomPane

		/// <summary>
		/// Specifies the index of the first row in the bottom pane when the window is split.
		/// </summary>
		public int FirstRowInBottomPane
		{
			get
			{
				return firstRowInBottomPane;
			}
			set
			{
				if (firstRowInBottomPane != value)
				{
					Utilities.VerifyRowIndex(displayOptions.Worksheet.Workbook, value, "value");
					
					firstRowInBottomPane = value;
				}
			}
		}

		#endregion // FirstRowInBottomPane

		#endregion // Public Methods and Properties

		#region Internal Properties
		#region DisplayOptions

		internal DisplayOptions DisplayOptions
		{
			get
			{
				return this.displayOptions;
			}
		}

		#endregion // DisplayOptions
		#endregion // Internal Properties

		#region Internal Methods

		#region ShouldSerialize

		/// <summary>
		/// True when either split index is nonzero.
		/// </summary>
		internal virtual bool ShouldSerialize()
		{
			return this.firstColumnInRightPane != 0 || this.firstRowInBottomPane != 0;
		}

		#endregion // ShouldSerialize

		#endregion // Internal Methods
	}

	#endregion // PaneSettingsBase

	#region FrozenPaneSettings

	/// <summary>
	/// Provides properties which are used to retrieve information about a frozen pane.
	/// </summary>
	[ComVisible(true)]
	public class FrozenPaneSettings : PaneSettingsBase
	{
		#region Private Variables

		private int frozenColumns = 0;
		private int frozenRows = 0;

		#endregion // Private Variables

		#region Constructor

		internal FrozenPaneSettings(DisplayOptions displayOptions)
			: base(displayOptions)
		{
		}
		#endregion // Constructor

		#region Overrides

		/// <summary>
		/// A frozen pane counts as split on an axis as soon as at least one row or column on it is
		/// frozen. The first-row and first-column indexes do not affect this.
		/// </summary>
		internal override bool HasHorizontalSplit
		{
			get
			{
				return this.frozenRows > 0;
			}
		}

		internal override bool HasVerticalSplit
		{
			get
			{
				return this.frozenColumns > 0;
			}
		}

		/// <summary>
		/// The base call copies the split indexes first. The cast then throws InvalidCastException
		/// unless the source is also a FrozenPaneSettings.
		/// </summary>
		internal override void InitializeFrom(PaneSettingsBase paneSettings)
		{
			base.InitializeFrom(paneSettings);

			FrozenPaneSettings ps = (FrozenPaneSettings)paneSettings;
			this.frozenColumns = ps.frozenColumns;
			this.frozenRows = ps.frozenRows;
		}

		/// <summary>
		/// Resets the settings to their default values.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method resets the <see cref="FrozenColumns"/>, <see cref="FrozenRows"/>, <see cref="PaneSettingsBase.FirstColumnInRightPane"/>
		/// and <see cref="PaneSettingsBase.FirstRowInBottomPane"/> properties to 0.</p>
		/// </remarks>
		public override void Reset()
		{
			// Afterwards, all four values (both split indexes and both frozen counts) are 0.
			base.Reset();

			this.frozenColumns = 0;
			this.frozenRows = 0;
		}
		
		#endregion // Overrides

		#region Public Methods and Properties

		#region FrozenColumns

		/// <summary>
		/// Returns or sets the value which indicates the number of columns which should remain visible when the view is scrolled.
		/// </summary>
		public int FrozenColumns
		{
			get
			{
				return frozenColumns;
			}
			set
			{
				if (frozenColumns != value)
				{
					// Checked against the owning workbook as a count, not as an index like
					// FirstColumnInRightPane.
					Utilities.VerifyColumnCount(this.DisplayOptions.Worksheet.Workbook, value, "value");
					
					frozenColumns = value;
				}
			}
		}

		#endregion // FrozenColumns

		#region FrozenRows

		/// <summary>
		/// Returns or sets the value which indicates the number of rows which should remain visible when the view is scrolled.
		/// </summary>
		public int FrozenRows
		{
			get
			{
				return frozenRows;
			}
			set
			{
				if (frozenRows != value)
				{
					// Checked against the owning workbook as a count, not as an index like
					// FirstRowInBottomPane.
					Utilities.VerifyRowCount(this.DisplayOptions.Worksheet.Workbook, value, "value");
					
					frozenRows = value;
				}
			}
		}

		#endregion // FrozenRows

		#endregion // Public Methods and Properties

		#region Internal Methods

		#region ShouldSerialize

		/// <summary>
		/// Any one condition suffices: frozen rows, frozen columns or a base split index
		/// nonzero.
		/// </summary>
		internal override bool ShouldSerialize()
		{
			return this.frozenRows != 0 || 
					this.frozenColumns != 0 || 
					base.ShouldSerialize();
		}

		#endregion // ShouldSerialize

		#endregion // Internal Methods
	}

	#endregion // FrozenPaneSettings
}
