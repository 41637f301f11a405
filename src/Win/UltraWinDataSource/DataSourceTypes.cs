namespace Infragistics.Win.UltraWinDataSource
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	/// <summary>
	/// A delegate used when cell data is requested.
	/// </summary>
	[ComVisible(true)]
	public delegate void CellDataRequestedEventHandler(object sender, CellDataRequestedEventArgs e);

	/// <summary>
	/// A delegate used after cell data has been updated.
	/// </summary>
	[ComVisible(true)]
	public delegate void CellDataUpdatedEventHandler(object sender, CellDataUpdatedEventArgs e);

	/// <summary>
	/// A delegate used before cell data is updated.
	/// </summary>
	[ComVisible(true)]
	public delegate void CellDataUpdatingEventHandler(object sender, CellDataUpdatingEventArgs e);

	/// <summary>
	/// Identifies groups of events of the data source.
	/// </summary>
	[ComVisible(true)]
	public enum DataSourceEventGroups
	{
		/// <summary>
		/// All events.
		/// </summary>
		AllEvents = 0,
		/// <summary>
		/// Events that occur before an action.
		/// </summary>
		BeforeEvents = 1,
		/// <summary>
		/// Events that occur after an action.
		/// </summary>
		AfterEvents = 2,
	}

	/// <summary>
	/// Identifies the events of the data source.
	/// </summary>
	[ComVisible(true)]
	public enum DataSourceEventIds
	{
		/// <summary>
		/// The CellDataRequested event.
		/// </summary>
		CellDataRequested = 0,
		/// <summary>
		/// The CellDataUpdated event.
		/// </summary>
		CellDataUpdated = 1,
		/// <summary>
		/// The CellDataUpdating event.
		/// </summary>
		CellDataUpdating = 2,
		/// <summary>
		/// The InitializeDataRow event.
		/// </summary>
		InitializeDataRow = 3,
		/// <summary>
		/// The InitializeRowsCollection event.
		/// </summary>
		InitializeRowsCollection = 4,
		/// <summary>
		/// The RowAdded event.
		/// </summary>
		RowAdded = 5,
		/// <summary>
		/// The RowAdding event.
		/// </summary>
		RowAdding = 6,
		/// <summary>
		/// The RowDeleted event.
		/// </summary>
		RowDeleted = 7,
		/// <summary>
		/// The RowDeleting event.
		/// </summary>
		RowDeleting = 8,
		/// <summary>
		/// The RowBeginEdit event.
		/// </summary>
		RowBeginEdit = 9,
		/// <summary>
		/// The RowEndEdit event.
		/// </summary>
		RowEndEdit = 10,
		/// <summary>
		/// The RowCancelEdit event.
		/// </summary>
		RowCancelEdit = 11,
		/// <summary>
		/// A convenience value indicating the last event Id in this enumeration.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		LastEventId = 11,
	}

	/// <summary>
	/// A callback that is run for each rows collection during a walk through the data source.
	/// </summary>
	internal interface IRowsCollectionCallback
	{
		/// <summary>
		/// The bool result can tell the caller whether to continue the walk.
		/// </summary>
		bool ProcessRowsCollection(UltraDataRowsCollection rows);
	}

	/// <summary>
	/// Exposes information about a data column.
	/// </summary>
	[ComVisible(true)]
	public interface IUltraDataColumn
	{
		/// <summary>
		/// Whether the column allows null values.
		/// </summary>
		bool AllowDBNull { get; }
	}

	/// <summary>
	/// A delegate used when a data row is initialized.
	/// </summary>
	[ComVisible(true)]
	public delegate void InitializeDataRowEventHandler(object sender, InitializeDataRowEventArgs e);

	/// <summary>
	/// A delegate used when a rows collection is initialized.
	/// </summary>
	[ComVisible(true)]
	public delegate void InitializeRowsCollectionEventHandler(object sender, InitializeRowsCollectionEventArgs e);

	/// <summary>
	/// Identifies the properties of the data source.
	/// </summary>
	[ComVisible(true)]
	public enum PropertyIds
	{
		/// <summary>
		/// Whether rows may be added.
		/// </summary>
		AllowAdd = 0,
		/// <summary>
		/// Whether rows may be deleted.
		/// </summary>
		AllowDelete = 1,
		/// <summary>
		/// Whether the data is read-only.
		/// </summary>
		ReadOnly = 2,
		/// <summary>
		/// An item was added.
		/// </summary>
		Added = 3,
		/// <summary>
		/// An item was removed.
		/// </summary>
		Removed = 4,
		/// <summary>
		/// A collection was cleared.
		/// </summary>
		Cleared = 5,
		/// <summary>
		/// The data type.
		/// </summary>
		DataType = 6,
		/// <summary>
		/// The default value.
		/// </summary>
		DefaultValue = 7,
		/// <summary>
		/// A column.
		/// </summary>
		Column = 8,
		/// <summary>
		/// The columns collection.
		/// </summary>
		Columns = 9,
		/// <summary>
		/// A band.
		/// </summary>
		Band = 10,
		/// <summary>
		/// The bands collection.
		/// </summary>
		Bands = 11,
		/// <summary>
		/// Whether null values are allowed.
		/// </summary>
		AllowDBNull = 12,
	}

	/// <summary>
	/// A delegate used after a row has been added.
	/// </summary>
	[ComVisible(true)]
	public delegate void RowAddedEventHandler(object sender, RowAddedEventArgs e);

	/// <summary>
	/// A delegate used before a row is added.
	/// </summary>
	[ComVisible(true)]
	public delegate void RowAddingEventHandler(object sender, RowAddingEventArgs e);

	/// <summary>
	/// A delegate used when a row enters edit mode.
	/// </summary>
	[ComVisible(true)]
	public delegate void RowBeginEditEventHandler(object sender, RowBeginEditEventArgs e);

	/// <summary>
	/// A delegate used when a row edit is cancelled.
	/// </summary>
	[ComVisible(true)]
	public delegate void RowCancelEditEventHandler(object sender, RowCancelEditEventArgs e);

	/// <summary>
	/// A delegate used after a row has been deleted.
	/// </summary>
	[ComVisible(true)]
	public delegate void RowDeletedEventHandler(object sender, RowDeletedEventArgs e);

	/// <summary>
	/// A delegate used before a row is deleted.
	/// </summary>
	[ComVisible(true)]
	public delegate void RowDeletingEventHandler(object sender, RowDeletingEventArgs e);

	/// <summary>
	/// A delegate used when a row edit is ended.
	/// </summary>
	[ComVisible(true)]
	public delegate void RowEndEditEventHandler(object sender, RowEndEditEventArgs e);

	/// <summary>
	/// Per-row status bits. The byte backing keeps the per-row storage small, and at most eight
	/// flags fit.
	/// </summary>
	[Flags]
	internal enum RowStatusFlags : byte
	{
		/// <summary>
		/// Set while the row is in an edit that has been begun but not yet ended or cancelled.
		/// </summary>
		IsInEdit = 1,
		/// <summary>
		/// While set, change notifications for the row's items are held back. This stops a burst of
		/// updates from raising one event per change.
		/// </summary>
		ItemChangedNotificationSuspended = 2,
	}
}
