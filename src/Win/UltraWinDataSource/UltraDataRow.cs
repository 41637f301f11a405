#region Using directives

using System;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

#endregion // // Using directives

namespace Infragistics.Win.UltraWinDataSource
{
	#region UltraDataRow

	/// <summary>
	/// Represents a record in an UltraDataBand.
	/// </summary>
	[ComVisible(true)]
    [ TypeConverter( typeof( UltraDataRow.UltraDataRowTypeConverter ) ) ]
	[Serializable]
	public class UltraDataRow : System.ComponentModel.IEditableObject, System.Runtime.Serialization.ISerializable
	{
		#region Member Variables

		private const string COLUMNKEY_SERIALIZATION_PREFIX = "Column_Key_";
		private const string CHILDROWS_SERIALIZATION_PREFIX = "Child_Band_";

		private UltraDataRowsCollection parentCollection;
		private object tag;
		internal object sparseArrayOwnerData;
		private RowStatusFlags bitFlags;

		#endregion // Member Variables

		#region Constructors

		internal UltraDataRow( UltraDataRowsCollection parentCollection )
		{
			this.SetBackwardPointers( parentCollection );
		}

		/// <summary>
		/// Constructor used for designer serialization of the row's values, child rows and tag.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public UltraDataRow( object[] rowData, object[] childIslands, object tag )
		{
			DataRowDeserializationData data = new DataRowDeserializationData();
			data.Tag = tag;
			data.rowData = rowData;

			// A one-element array holding only null is treated as no child rows, so both forms
			// deserialize alike.
			if ( null != childIslands && 1 == childIslands.Length && null == childIslands[0] )
				childIslands = null;

			data.childIslands = childIslands;
			// The pending data is parked in tag until OnDeserializationComplete supplies a parent;
			// Band and ParentCollection cannot be used before then because parentCollection is
			// null.
			this.tag = data;
		}

		/// <summary>
		/// Constructor used for designer serialization of the row's values and child rows.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public UltraDataRow( object[] rowData, object[] childIslands ) : this( rowData, childIslands, (object)null )
		{
		}

		/// <summary>
		/// Constructor used for designer serialization of the row's values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public UltraDataRow( object[] rowData ) : this( rowData, (object[])null, (object)null )
		{
		}

		/// <summary>
		/// Constructor used for designer serialization of the row's values and tag.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public UltraDataRow( object[] rowData, object tag ) : this( rowData, (object[])null, tag )
		{
		}

		#endregion // Constructors

		#region Public Properties

	/// <summary>
	/// Returns the band the row belongs to.
	/// </summary>
	public UltraDataBand Band
	{
		get
		{
			return this.ParentCollection.Band;
		}
	}

	/// <summary>
	/// Returns the collection containing the row.
	/// </summary>
	public UltraDataRowsCollection ParentCollection
	{
		get
		{
			return this.parentCollection;
		}
	}

	/// <summary>
	/// Returns the parent row of the row.
	/// </summary>
	public UltraDataRow ParentRow
	{
		get
		{
			return this.ParentCollection.ParentRow;
		}
	}

	/// <summary>
	/// Returns the data source the row belongs to.
	/// </summary>
	public UltraDataSource DataSource
	{
		get
		{
			return this.ParentCollection.DataSource;
		}
	}

	/// <summary>
	/// Gets or sets an object associated with the row.
	/// </summary>
	public object Tag
	{
		get
		{
			return tag;
		}
		set {
            tag = value;
        }
	}

	/// <summary>
	/// Empty strings and tags the serialization helper rejects are left out of both runtime and
	/// designer serialization.
	/// </summary>
	[
	EditorBrowsable( EditorBrowsableState.Advanced )
	]
	public bool ShouldSerializeTag( )
	{
        if ( null == this.tag )
            return false;
        else if ( this.tag is string )
            return ((string)this.tag).Length > 0;
        else
            return Infragistics.Shared.Serialization.Utils.IsSafelySerializable( this.tag );
    }

	/// <summary>
	/// Returns the index of the row on its containing <see cref="UltraDataRowsCollection"/>.
	/// </summary>
	public int Index
	{
		get
		{
            return this.ParentCollection.IndexOf(this);
        }
	}

	/// <summary>
	/// Gets or sets an object in the row by column index.
	/// </summary>
	public object this[int columnIndex]
	{
		get
		{
			return this[ this.Band.Columns[columnIndex] ];
		}
		set
		{
            this[this.Band.Columns[columnIndex]] = value;
        }
	}

	/// <summary>
	/// Gets or sets an object in the row by column key.
	/// </summary>
	public object this[string columnKey]
	{
		get
		{
			return this[ this.Band.Columns[columnKey] ];
		}
		set
		{
            this[this.Band.Columns[columnKey]] = value;
        }
	}

	/// <summary>
	/// Gets or sets an object in the row by column.
	/// </summary>
	public object this[UltraDataColumn column]
	{
		get
		{
            return GetCellValue(column, true, false);
        }
		set
		{
            SetCellValue(column, value, true, false);
        }
	}

		#endregion // Public Properties

		#region Public methods

	/// <summary>
	/// Returns the value associated with the specified column for the row.
	/// </summary>
	public object GetCellValue(int columnIndex)
	{
		return GetCellValue(columnIndex, false);
	}

	/// <summary>
	/// Returns the value associated with the specified column for the row.
	/// </summary>
	public object GetCellValue(string columnKey)
	{

		return GetCellValue(columnKey, false);
	}

	/// <summary>
	/// Returns the value associated with the specified column for the row.
	/// </summary>
	public object GetCellValue(UltraDataColumn column)
	{
		return GetCellValue(column, false);
	}

	/// <summary>
	/// Returns the value associated with the specified column for the row.
	/// </summary>
	public object GetCellValue(int columnIndex, bool raiseCellDataRequestedEvent)
	{
		return this.GetCellValue(this.Band.Columns[columnIndex], raiseCellDataRequestedEvent);
	}

	/// <summary>
	/// Returns the value associated with the specified column for the row.
	/// </summary>
	public object GetCellValue(string columnKey, bool raiseCellDataRequestedEvent)
	{
        return this.GetCellValue(this.Band.Columns[columnKey], raiseCellDataRequestedEvent);
    }

	/// <summary>
	/// Returns the value associated with the specified column for the row.
	/// </summary>
	public object GetCellValue(UltraDataColumn column, bool raiseCellDataRequestedEvent)
	{
        return GetCellValue(column, true, raiseCellDataRequestedEvent);
	}

	/// <summary>
	/// Sets the value associated with the specified column for the row.
	/// </summary>
	public void SetCellValue(int columnIndex, object value)
	{
		SetCellValue(columnIndex, value, false);
	}

	/// <summary>
	/// Sets the value associated with the specified column for the row.
	/// </summary>
	public void SetCellValue(string columnKey, object value)
	{
		SetCellValue(columnKey, value, false);
	}

	/// <summary>
	/// Sets the value associated with the specified column for the row.
	/// </summary>
	public void SetCellValue(UltraDataColumn column, object value)
	{
		SetCellValue(column, value, false);
	}

	/// <summary>
	/// Sets the value associated with the specified column for the row.
	/// </summary>
	public void SetCellValue(int columnIndex, object value, bool raiseCellUpdateEvents)
	{
        this.SetCellValue(this.Band.Columns[columnIndex], value, raiseCellUpdateEvents);
	}

	/// <summary>
	/// Sets the value associated with the specified column for the row.
	/// </summary>
	public void SetCellValue(string columnKey, object value, bool raiseCellUpdateEvents)
	{
        this.SetCellValue(this.Band.Columns[columnKey], value, raiseCellUpdateEvents);
    }

	/// <summary>
	/// Sets the value associated with the specified column for the row.
	/// </summary>
	public void SetCellValue(UltraDataColumn column, object value, bool raiseCellUpdateEvents)
	{
        SetCellValue(column, value, true, raiseCellUpdateEvents);
    }

	/// <summary>
	/// Returns a collection of UltraDataRow objects.
	/// </summary>
	public UltraDataRowsCollection GetChildRows( string childBandKey )
	{
		return this.GetChildRows( this.Band.ChildBands[ childBandKey ] );
	}

	/// <summary>
	/// Returns a collection of UltraDataRow objects.
	/// </summary>
	public UltraDataRowsCollection GetChildRows( int childBandIndex )
	{
		return this.GetChildRows( this.Band.ChildBands[ childBandIndex ] );
	}

	/// <summary>
	/// Returns a collection of UltraDataRow objects.
	/// </summary>
	public UltraDataRowsCollection GetChildRows( UltraDataBand childBand )
	{
        return GetChildRows(childBand, true, true);
	}

	/// <summary>
	/// Clears the value cached in a row for the specified column.  The value will be re-pulled from the <see cref="UltraDataSource.CellDataRequested"/> event.
	/// </summary>
	public void ResetCachedValue(int columnIndex)
	{
        this.ResetCachedValue(this.Band.Columns[columnIndex]);
	}

	/// <summary>
	/// Clears the value cached in a row for the specified column.  The value will be re-pulled from the <see cref="UltraDataSource.CellDataRequested"/> event.
	/// </summary>
	public void ResetCachedValue(string columnKey)
	{
        this.ResetCachedValue(this.Band.Columns[columnKey]);
    }

	/// <summary>
	/// Clears the value cached in a row for the specified column.  The value will be re-pulled from the <see cref="UltraDataSource.CellDataRequested"/> event.
	/// </summary>
	public void ResetCachedValue(UltraDataColumn column)
	{
		this.ClearCellValue(column);
	}
	/// <summary>
	/// Clears all the values cached in a row for the specified band. All theses cleared values will be re-pulled from the <see cref="UltraDataSource.CellDataRequested"/> event.
	/// </summary>
	public void ResetCachedValues()
	{
        if ( null != this.parentCollection )
            this.parentCollection.ClearCellValues( this );
	}
		#endregion // // Public methods

		#region Indernal Properties

		internal bool IsStillValid
		{
			get
			{
                // Index is read last because it needs a non-null ParentCollection; -1 means the
                // row has been removed from its collection.
                return null != this.ParentCollection && this.ParentCollection.IsStillValid && this.Index > -1;
            }
		}

		internal bool ItemChangedNotificationSuspended
		{
			get
			{
                // Bit 2 of bitFlags is the ItemChanged suspension flag; bit 1 is IsInEdit, so each
                // setter must mask only its own bit.
                return 0 != ( 2 & (byte)this.bitFlags );
            }
			set
			{
                if ( value )
                    this.bitFlags = (RowStatusFlags)( ( byte )this.bitFlags | 2 );
                else
                    this.bitFlags = (RowStatusFlags)( ( byte )this.bitFlags & ~2 );
            }
		}

		#endregion Internal properties

		#region Methods

        private void SetBackwardPointers(UltraDataRowsCollection parentCollection)
        {
            if (null == parentCollection)
                throw new ArgumentNullException("parentCollection");

            this.parentCollection = parentCollection;
        }

        internal void OnDeserializationComplete(UltraDataRowsCollection parentCollection)
        {
            // The parent must be set before the loops below, since Band and GetChildRows go
            // through ParentCollection.
            this.SetBackwardPointers(parentCollection);

            // Until this runs, tag holds the pending DataRowDeserializationData and not the user's
            // tag; the user tag is put back first.
            if (this.tag is DataRowDeserializationData)
            {
                DataRowDeserializationData data = (DataRowDeserializationData)this.tag;

                this.tag = data.Tag;

                // rowData holds flat key/value pairs: index 0 is a column key, 1 its value, 2 the
                // next key, and so on; an odd length throws IndexOutOfRange on the last key.
                for (int i = 0; i < data.rowData.Length; i += 2)
                {
                    string columnKey = data.rowData[i].ToString();
                    object val = data.rowData[i + 1];
                    // Written with events off, so restoring values raises no CellDataUpdating,
                    // CellDataUpdated or CellDataRequested; ItemChanged still fires unless
                    // suspended.
                    this.SetCellValue(this.Band.Columns[columnKey], val, false, false);
                }

                if (null != data.childIslands)
                {
                    // childIslands uses the same pairs layout: a child band key followed by the
                    // deserialized UltraDataRowsCollection for that band.
                    for (int i = 0; i < data.childIslands.Length; i += 2)
                    {
                        string childBandKey = data.childIslands[i].ToString();
                        UltraDataRowsCollection childRowsBackup = (UltraDataRowsCollection)data.childIslands[i + 1];
                        // The live child collection is allocated through the normal path and then
                        // filled from the deserialized copy, which is used only as a data holder.
                        UltraDataRowsCollection childRows = this.GetChildRows(childBandKey);
                        childRows.OnDeserializationComplete(this.Band.ChildBands[childBandKey], this, childRowsBackup);
                    }
                }
            }
        }

        internal UltraDataRowsCollection GetChildRows(UltraDataBand childBand, bool allocateIfNecessary, bool throwException)
        {
            bool valid = this.Band.ValidateChildBand(childBand, throwException);

            if (valid)
                return this.ParentCollection.GetChildRows(this, childBand, allocateIfNecessary);

            return null;
        }

        internal object GetCellValue(UltraDataColumn column, bool throwInvalidColumnException, bool fireCellDataRequestedEvent)
        {
            return this.GetCellValue(column, throwInvalidColumnException, fireCellDataRequestedEvent, true);
        }

		private object GetCellValue( UltraDataColumn column, bool throwInvalidColumnException, bool fireCellDataRequestedEvent, bool validateColumn )
		{
			// With no parent collection the row is detached or still holding deserialization data,
			// so there is nothing to read and null is returned rather than the column default.
			if ( null == this.parentCollection || validateColumn && !this.Band.ValidateColumn( column, throwInvalidColumnException ) )
				return null;
			object val = this.ParentCollection.GetCellValue(this, column);

			// A cached non-null value wins; the CellDataRequested event is raised only on a cache
			// miss, so a cached null is never distinguished from an uncached cell.
			if ( null != val )
				return val;

			if ( fireCellDataRequestedEvent )
			{
                UltraDataSource dataSource = this.DataSource;

				if ( null != dataSource )
				{
					CellDataRequestedEventArgs cellDataArgs = new CellDataRequestedEventArgs(this, column);
                    dataSource.FireEvent(DataSourceEventIds.CellDataRequested, cellDataArgs);

                    // When the handler asks for caching, a null Data clears the slot instead of
                    // storing null, so the next read raises the event again.
                    if (cellDataArgs.CacheData)
                    {
                        if (null != cellDataArgs.Data)
                        {
                            this.ParentCollection.SetCellValue(this, column, cellDataArgs.Data);
                        }
                        else
                        {
                            this.ClearCellValue(column);
                        }
                    }

					if ( null != cellDataArgs.Data )
						return cellDataArgs.Data;
				}
			}

			// Reached when nothing is cached and the event supplied no data or was not raised, so
			// callers see the column's DefaultValue rather than null.
			return column.DefaultValue;
        }

        internal void ClearCellValue(UltraDataColumn column)
        {
            if ( null != this.parentCollection )
                this.parentCollection.ClearCellValue(this, column);
        }

        internal void SetCellValue(UltraDataColumn column, object value, bool throwInvalidColumnException, bool fireCellUpdateEvents)
        {
            if (!this.Band.ValidateColumn(column, throwInvalidColumnException))
                return;

            object convertedValue = column.ConvertToDataType(value);

            // Don't allow redundant changes -- it messes up bindings and also causes rows to be marked as dirty.
            // 
            object oldValue = this.GetCellValue(column, false, false, false);
            // The early return needs both values non-null, of the same runtime type, equal, and
            // actually cached; a value equal only to the column default still gets stored so the
            // cell becomes cached.
            if (null != oldValue &&
                null != convertedValue && oldValue.GetType() == convertedValue.GetType() &&
                oldValue.Equals(convertedValue) && this.IsCellValueCached(column))
            {
                return;
            }

			bool cacheData = true;

            if (fireCellUpdateEvents && null != this.DataSource)
            {
                CellDataUpdatingEventArgs e = new CellDataUpdatingEventArgs(this, column, convertedValue);
                this.DataSource.FireEvent(DataSourceEventIds.CellDataUpdating, e);

				// A cancelled CellDataUpdating leaves the cache untouched and raises neither
				// CellDataUpdated nor the binding list change.
				if ( e.Cancel )
					return;

                // The handler may replace the value; the replacement is stored as given, without
                // another ConvertToDataType call.
                convertedValue = e.NewValue;
                cacheData = e.CacheData;
            }

			// Null is never stored; assigning null, or a handler turning caching off, clears the
			// cached value so reads fall back to CellDataRequested or the default.
			if ( cacheData && null != convertedValue )
				this.ParentCollection.SetCellValue(this, column, convertedValue);
			else
				this.ClearCellValue(column);

			if ( fireCellUpdateEvents && null != this.DataSource )
				this.DataSource.FireEvent(DataSourceEventIds.CellDataUpdated, new CellDataUpdatedEventArgs(this, column, convertedValue));

			// The binding list notification runs after CellDataUpdated and is skipped while the
			// suspended flag is set, even if the value changed.
			if ( !this.ItemChangedNotificationSuspended )
				this.ParentCollection.FireBindingList_ItemChanged( this, column );
		}

		internal bool IsCellValueCached( UltraDataColumn column )
		{
			if ( null != this.ParentCollection )
				return this.ParentCollection.IsCellValueCached( this, column );

			return false;
		}

		internal void FireInitializeDataRow()
		{
            UltraDataSource dataSource = this.DataSource;
            // Rows in the data source's dummy collection never raise InitializeDataRow; the edit
            // events below skip them by the same test.
            if (null != dataSource && !object.ReferenceEquals(dataSource.dummyRowsCollection, this.parentCollection))
                dataSource.FireEvent(DataSourceEventIds.InitializeDataRow, new InitializeDataRowEventArgs(this));
        }

        internal bool IsInEdit
        {
            get
            {
                return 0 != ((byte)this.bitFlags & 0x1);
            }
            set
            {
                if (value)
                    this.bitFlags = (RowStatusFlags)((byte)this.bitFlags | 0x1);
                else
                    this.bitFlags = (RowStatusFlags)((byte)this.bitFlags & ~0x1);
            }
        }

		internal bool IsAddRow
		{
			get
			{
				if ( null != this.parentCollection )
					return this == this.parentCollection.lastAddedRow;

				return false;
			}
		}


		#endregion // Methods

		#region IEditableObject Members

		void IEditableObject.BeginEdit( )
		{	
			// A repeated BeginEdit while already editing does nothing, so the first backup of cell
			// values is kept.
			if ( !this.IsInEdit )
			{
				try
				{
					UltraDataSource dataSource = this.DataSource;
                    if ( null != dataSource && !object.ReferenceEquals(dataSource.dummyRowsCollection, this.parentCollection))
						dataSource.FireEvent(DataSourceEventIds.RowBeginEdit, new RowBeginEditEventArgs(this));
				}
				finally
				{
					// In finally so the row enters edit mode and the values are backed up even if
					// a RowBeginEdit handler throws.
					this.IsInEdit = true;

					if ( null != this.ParentCollection )
						this.ParentCollection.BackupCellValues( this );
				}
			}
		}

		void IEditableObject.CancelEdit( )
		{
			if ( this.IsInEdit )
			{
				// Captured before the values are restored, since restoring may change what the
				// collection considers the add row.
				bool isAddRow = this.IsAddRow;

				this.IsInEdit = false;

				if ( null != this.ParentCollection )
				{
					// Restore then clear: the backup is dropped once copied back, so a later
					// CancelEdit without a BeginEdit finds nothing to restore.
					this.ParentCollection.RestoreBackupCellValues( this );

					this.ParentCollection.ClearBackupCellValues( this );
				}

                UltraDataSource dataSource = this.DataSource;

                if (null != dataSource && !object.ReferenceEquals(dataSource.dummyRowsCollection, this.parentCollection))
					dataSource.FireEvent( DataSourceEventIds.RowCancelEdit,
						new RowCancelEditEventArgs( this ) );

				if ( isAddRow )
				{
					// When the cancelled add row is the only row, weak references to its existing
					// child collections are kept on each child band before removal; GetChildRows
					// is called without allocating so none are created here.
					if ( this.ParentCollection.Count <= 1 && null != this.Band )
					{
						foreach( UltraDataBand childBand in this.Band.ChildBands )
						{
							UltraDataRowsCollection childRows = this.GetChildRows( childBand, false, false );
							if ( null != childRows )
								childBand.tempNotificationRowsCollection = new WeakReference( childRows );
						}
					}

					((IList)this.parentCollection).Remove( this );
				}
			}
		}

		void IEditableObject.EndEdit( )
		{	
			if ( this.IsInEdit )
			{
				// set is IsInEdit to false before firing the events since the user
				// could do things such as loop the child rows etc.
				//
				this.IsInEdit = false;

				if ( null != this.ParentCollection )
					this.ParentCollection.ClearBackupCellValues( this );

				// Done before RowEndEdit so handlers see the row as committed rather than as the
				// pending add row.
				if ( null != this.ParentCollection )
				    this.ParentCollection.ClearIfAddRow( this );


                UltraDataSource dataSource = this.DataSource;

                if (null != dataSource && !object.ReferenceEquals(dataSource.dummyRowsCollection, this.parentCollection))
					dataSource.FireEvent( DataSourceEventIds.RowEndEdit,
										  new RowEndEditEventArgs(this) );
			}

            
		}

		#endregion // IEditableObject Members

        #region ISerializable Members
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			foreach ( UltraDataColumn column in this.Band.Columns )
			{
				// Only cached cells are written, each under the prefix plus the column key;
				// defaults and values supplied only by events are not persisted.
				if ( this.IsCellValueCached( column ) )
					Infragistics.Shared.Serialization.Utils.SerializeObjectProperty(info,
						COLUMNKEY_SERIALIZATION_PREFIX + column.Key,
						this.GetCellValue( column, false, false ) );
			}

            foreach (UltraDataBand childBand in this.Band.ChildBands)
			{
				// Every child band is written, so GetChildRows allocates an empty collection for
				// bands that had none.
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info,
					CHILDROWS_SERIALIZATION_PREFIX + childBand.Key,
					this.GetChildRows( childBand.Key ) );
			}
            if (this.ShouldSerializeTag())
                Infragistics.Shared.Serialization.Utils.SerializeObjectProperty(info, "Tag", tag);


            // Called last so a derived class can add its own entries after the row's.
            this.GetObjectData(info, context);
		}

        protected UltraDataRow(SerializationInfo info, StreamingContext context)
		{
			DataRowDeserializationData data = new DataRowDeserializationData();

			System.Collections.ArrayList rowData = new ArrayList();
			System.Collections.ArrayList childIslands = new System.Collections.ArrayList();
			
			// Entries are sorted only by name prefix, so a column key or band key that begins with
			// the other prefix is routed by whichever test matches first.
			SerializationInfoEnumerator e = info.GetEnumerator();

			while (e.MoveNext())
			{
				SerializationEntry datum = e.Current;

				object val = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(datum);

				// The length test needs at least one character after the prefix; a bare prefix
				// name is ignored.
				if ( datum.Name.Length > COLUMNKEY_SERIALIZATION_PREFIX.Length &&
					( datum.Name.Substring( 0, COLUMNKEY_SERIALIZATION_PREFIX.Length ) == COLUMNKEY_SERIALIZATION_PREFIX ) )
				{
					string columnKey = datum.Name.Substring( COLUMNKEY_SERIALIZATION_PREFIX.Length );
					rowData.Add( columnKey );
					rowData.Add( val );
				}
				else if ( datum.Name.Length > CHILDROWS_SERIALIZATION_PREFIX.Length &&
					( datum.Name.Substring( 0, CHILDROWS_SERIALIZATION_PREFIX.Length ) == CHILDROWS_SERIALIZATION_PREFIX ) )
				{
					string childBandKey = datum.Name.Substring( CHILDROWS_SERIALIZATION_PREFIX.Length );
					childIslands.Add( childBandKey );
					childIslands.Add( val );
				}
				else switch (datum.Name)
				{
					case "Tag":
						tag = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(datum);
						data.Tag = this.tag;
						break;
				}
			}

			data.rowData = rowData.ToArray();
			data.childIslands = childIslands.ToArray();

			// As in the designer constructor, tag holds the pending data until
			// OnDeserializationComplete assigns a parent.
			tag = data;


		}

		private static readonly object BEGINEDIT_BACKUP_ENTRY_KEY = new object();

        #endregion // ISerializable Members

		#region UltraDataRowTypeConverter Class


		/// <summary>
		/// Provide a TypeConverter for the UltraDataRow class that persists the UltraDataRow object using InstanceDescriptor.
		/// </summary>
		public sealed class UltraDataRowTypeConverter : TypeConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (null == destinationType)
                    throw new ArgumentNullException("destinationType");

                if (destinationType == typeof(InstanceDescriptor) && value is UltraDataRow)
				{
					UltraDataRow dataRow = value as UltraDataRow;

                    // The constructor chosen must match the argument list built below: tag and
                    // child rows each pick a two- or one-argument overload.
                    bool containsChildRows = dataRow.Band.ChildBands.Count > 0;
					ConstructorInfo ctor = null;

					if ( dataRow.ShouldSerializeTag() )
					{
                        if (containsChildRows)
                            ctor = typeof(UltraDataRow).GetConstructor(new Type[] { typeof(object[]), typeof(object[]), typeof(object) });
                        else
                            ctor = typeof(UltraDataRow).GetConstructor(new Type[] { typeof(object[]), typeof(object) });
                    }
					else
					{
                        if (containsChildRows)
                            ctor = typeof(UltraDataRow).GetConstructor(new Type[] { typeof(object[]), typeof(object[]) }); 
                        else
                            ctor = typeof(UltraDataRow).GetConstructor(new Type[] { typeof(object[]) });
                    }

					if (null != ctor)
					{
						ArrayList rowValues = new ArrayList();

						foreach ( UltraDataColumn dataColumn in dataRow.Band.Columns )
						{
							if ( dataRow.IsCellValueCached( dataColumn ) )
							{
								// Same flat key/value layout that OnDeserializationComplete reads
								// back; uncached columns are left out.
								rowValues.Add( dataColumn.Key );
								rowValues.Add( dataRow.GetCellValue( dataColumn, false, false ) );
							}
						}

						object[] childValues = null;
                        if (containsChildRows)
                        {
                            // Two slots per child band, e.g. 3 child bands give a 6-element array
                            // of key, rows, key, rows, key, rows.
                            childValues = new object[dataRow.Band.ChildBands.Count * 2];
                            for (int i = 0; i < childValues.Length; i += 2)
                            {
                                string childKey = dataRow.Band.ChildBands[i / 2].Key;
                                childValues[i] = childKey;
                                childValues[i + 1] = dataRow.GetChildRows(childKey);
                            }
                        }
						if ( dataRow.ShouldSerializeTag() )
						{
							if ( containsChildRows )
								return new InstanceDescriptor( ctor, new object[] { rowValues.ToArray( ), childValues, dataRow.Tag }, true );
							else
                                return new InstanceDescriptor( ctor, new object[] { rowValues.ToArray( ), dataRow.Tag }, true );
						}
						else
						{
                            if (containsChildRows)
                                return new InstanceDescriptor(ctor, new object[] { rowValues.ToArray(), childValues }, true);
                            else
                                return new InstanceDescriptor(ctor, new object[] { rowValues.ToArray() }, true);
                        }
					}
				}

				return base.ConvertTo (context, culture, value, destinationType);
	        }
        }
		#endregion UltraDataRowTypeConverter Class

        private class DataRowDeserializationData
        {
            public object[] rowData;
            public object[] childIslands;
            public object Tag;
        }
    }
	#endregion // UltraDataRow
}
