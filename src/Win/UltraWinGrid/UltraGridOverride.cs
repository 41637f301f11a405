using System;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.Versioning;
using System.ComponentModel.Design;
using Infragistics.Win.UltraWinGrid.Design;
using System.Data;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Provides customized display override properties that can be
    /// supplied at various different levels.
    /// </summary>
	public partial class UltraGridOverride : Infragistics.Shared.KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable, ISupportPresets
	{
		#region Appearance properties

		#region RowAppearance

		/// <summary>
		/// Determines the properties of the GridAppearance object used for rows.
		/// </summary>
		/// <seealso cref="FilteredOutRowAppearance"/>
		/// <seealso cref="FilteredInRowAppearance"/>
		[ LocalizedDescription("LD_UltraGridOverride_P_RowAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase RowAppearance
		{
			get
			{
				// All appearance properties share one index-keyed store. The getter and setter
				// must use the same OverrideAppearanceIndex member, or Get, Has, ShouldSerialize
				// and Reset would disagree about which slot is meant.
				return this.GetAppearance( OverrideAppearanceIndex.Row );
			}
			set
			{
				this.SetAppearance( OverrideAppearanceIndex.Row, value );
			}
		}

		
		/// <summary>
		/// Used to determine if the RowAppearance property has been set to a non-default value
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasRowAppearance
		{
			get
			{
				// Has reports whether an appearance has been assigned to this slot. Callers can
				// test it without reading the property, which would go through GetAppearance.
				return this.HasAppearance( OverrideAppearanceIndex.Row );
			}
		}

		/// <summary>
		/// Indicates if the RowAppearance should be persisted.
		/// </summary>
		protected internal bool ShouldSerializeRowAppearance()
		{
			// Persistence is decided by the shared appearance helper for this index, not by
			// comparing a field against Default as the enum properties do.
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.Row );
		}

		/// <summary>
		/// Resets RowAppearance to its default value.
		/// </summary>
		public void ResetRowAppearance()
		{
			// Reset clears the slot through the shared helper. Afterwards
			// ShouldSerializeRowAppearance and HasRowAppearance follow whatever that helper leaves
			// in the slot.
			this.ResetAppearance( OverrideAppearanceIndex.Row );
		} 

		#endregion

		#region RowPreviewAppearance

		/// <summary> 
		/// Determines the properties of the GridAppearance object used for row previews.  
		/// </summary> 
		[ LocalizedDescription("LD_UltraGridOverride_P_RowPreviewAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase RowPreviewAppearance
		{
			get
			{
				// This uses the RowPreview slot, which is separate from Row, so preview styling
				// can differ from the row styling.
				return this.GetAppearance( OverrideAppearanceIndex.RowPreview );
			}
			set
			{
				this.SetAppearance( OverrideAppearanceIndex.RowPreview, value );
			}
		}

		/// <summary>
		/// Used to determine if the RowPreviewAppearance property has been set to a non-default value
		/// </summary> 
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ] 
		[ Browsable( false ) ] 
		public bool HasRowPreviewAppearance
		{ 
			get
			{
				return this.HasAppearance( OverrideAppearanceIndex.RowPreview ); 
			} 
		}
		
		/// <summary>
		/// Indicates if the RowPreviewAppearance should be persisted.
		/// </summary>
		protected internal bool ShouldSerializeRowPreviewAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.RowPreview );
		}

		/// <summary>
		/// Resets RowPreviewAppearance to its default value.
		/// </summary>
		public void ResetRowPreviewAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.RowPreview );
		} 

		#endregion

		#region BorderStyleSummaryFooterCaption

		/// <summary>
		/// Style of the SummaryFooterCaption's border.
		/// </summary>
		/// <seealso cref="BorderStyleSummaryFooterCaption"/>
		/// <seealso cref="BorderStyleSummaryValue"/>	
		/// <seealso cref="BorderStyleSummaryFooter"/>	
		/// <seealso cref="UltraGridBand.SummaryFooterCaptionAppearance"/>
		[ LocalizedDescription("LD_UltraGridOverride_P_BorderStyleSummaryFooterCaption") ]
		[ LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.UIElementBorderStyle BorderStyleSummaryFooterCaption
		{
			get
			{
				return this.borderStyleSummaryFooterCaption;
			}

			set
			{
				if ( value != this.borderStyleSummaryFooterCaption )
				{
					// The equality test runs before validation, so assigning the value already
					// held returns without checking it or raising a change notification. Only a
					// real change is validated and announced.
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UIElementBorderStyle), value ) )
						throw new System.ArgumentException( SR.GetString("LE_V2_ArgumentException_338") );

					this.borderStyleSummaryFooterCaption = value;
					// This notification is raised only after the field holds the new value, so
					// listeners that read the property see the updated style.
					this.NotifyPropChange( PropertyIds.BorderStyleSummaryFooterCaption, null );
				}
			}				
		}

		/// <summary>
		/// Indicates if the BorderStyleSummaryFooterCaption property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeBorderStyleSummaryFooterCaption()
		{
			// Default is the "not set at this level" state. Any other member, even one that looks
			// equal to what is inherited, is written out.
			return this.borderStyleSummaryFooterCaption != UIElementBorderStyle.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetBorderStyleSummaryFooterCaption() 
		{			
			// Reset goes through the property setter rather than the field. A reset that changes
			// the value therefore raises the same notification as any other assignment, and a
			// reset on a property already at Default does nothing.
			this.BorderStyleSummaryFooterCaption = UIElementBorderStyle.Default;
		}

		#endregion BorderStyleSummaryFooterCaption

		#region AllowAddNew

		/// <summary>
		/// Determines if new rows can be added by the user.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_AllowAddNew") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.UltraWinGrid.AllowAddNew AllowAddNew
		{
			get
			{
				return this.allowAddNew;
			}

			set
			{
				// The check for an unchanged value comes first, so re-assigning the current value
				// never throws and never notifies.
				if ( value != this.allowAddNew )
				{
					// Only named AllowAddNew members pass. An out-of-range integer throws
					// ArgumentException and leaves the old value in place.
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UltraWinGrid.AllowAddNew), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_193") );

					this.allowAddNew = value;
					this.NotifyPropChange( PropertyIds.AllowAddNew, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the AllowAddNew property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeAllowAddNew()
		{
			// ShouldSerializeAllowAddNew writes the property out only when it differs from
			// Default. Reset returns it to Default, so after a reset nothing is persisted.
			return this.allowAddNew != Infragistics.Win.UltraWinGrid.AllowAddNew.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetAllowAddNew() 
		{			
			// This assignment goes through the setter, so it validates and notifies like any other
			// change.
			this.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Default;
		}

		#endregion AllowAddNew
	
		#region AllowColMoving

		/// <summary>
		/// Determines if columns can be moved the locations of other columns.
		/// </summary>
		/// <seealso cref="AllowGroupMoving"/>	
		[ LocalizedDescription("LD_UltraGridOverride_P_AllowColMoving") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.UltraWinGrid.AllowColMoving AllowColMoving
		{
			get
			{
				return this.allowColMoving;
			}

			set
			{
				// The same pattern applies here: compare, validate, store, then notify. Validation
				// is skipped when the value does not change.
				if ( value != this.allowColMoving )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UltraWinGrid.AllowColMoving), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_194") );

					this.allowColMoving = value;
					this.NotifyPropChange( PropertyIds.AllowColMoving, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the AllowColMoving property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeAllowColMoving()
		{
			return this.allowColMoving != Infragistics.Win.UltraWinGrid.AllowColMoving.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetAllowColMoving() 
		{			
			this.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.Default;
		}

		#endregion AllowColMoving

		#region AllowColSizing

		/// <summary>
		/// Determines if columns can be resized by the user within UltraGrid.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_AllowColSizing") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.UltraWinGrid.AllowColSizing AllowColSizing
		{
			get
			{
				return this.allowColSizing;
			}

			set
			{
				// A resize mode is validated only when it differs from the value currently stored.
				if ( value != this.allowColSizing )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UltraWinGrid.AllowColSizing), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_195") );

					this.allowColSizing = value;
					this.NotifyPropChange( PropertyIds.AllowColSizing, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the AllowColSizing property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeAllowColSizing()
		{
			return this.allowColSizing != Infragistics.Win.UltraWinGrid.AllowColSizing.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetAllowColSizing() 
		{			
			this.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Default;
		}

		#endregion AllowColSizing

		#region AllowColSwapping

		/// <summary>
		/// Determines if columns can be swapped by dragging them to each others location.
		/// </summary>
		/// <seealso cref="AllowGroupSwapping"/>
		[ LocalizedDescription("LD_UltraGridOverride_P_AllowColSwapping") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.UltraWinGrid.AllowColSwapping AllowColSwapping
		{
			get
			{
				return this.allowColSwapping;
			}

			set
			{
				// Swapping is validated and stored only on a real change, and the notification
				// follows the store.
				if ( value != this.allowColSwapping )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UltraWinGrid.AllowColSwapping), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_196") );

					this.allowColSwapping = value;
					this.NotifyPropChange( PropertyIds.AllowColSwapping, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the AllowColSwapping property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeAllowColSwapping()
		{
			return this.allowColSwapping != Infragistics.Win.UltraWinGrid.AllowColSwapping.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetAllowColSwapping() 
		{			
			this.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.Default;
		}

		#endregion AllowColSwapping

		#region AllowDelete

		/// <summary>
		/// Determines if rows in the datasource may be deleted by user input using a delete key.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_AllowDelete") ]		
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.DefaultableBoolean AllowDelete
		{
			get
			{
				return this.allowDelete;
			}

			set
			{
				// DefaultableBoolean has three states. Default means this level does not decide,
				// while True and False set the behaviour explicitly.
				if ( value != this.allowDelete )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.DefaultableBoolean), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_197") );

					this.allowDelete = value;

					// The notification comes after the assignment, so handlers observe the new
					// AllowDelete value.
					this.NotifyPropChange( PropertyIds.AllowDelete, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the AllowDelete property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeAllowDelete()
		{
			// Only explicit True or False is persisted. Default is treated as unset.
			return this.allowDelete != DefaultableBoolean.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetAllowDelete() 
		{			
			this.AllowDelete = DefaultableBoolean.Default;
		}

		#endregion AllowDelete

		#region AllowGroupBy

		/// <summary>
		/// Used to determine if columns can be dragged to the grouping area.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_AllowGroupBy") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.DefaultableBoolean AllowGroupBy
		{
			get
			{
				return this.allowGroupBy;
			}

			set
			{
				// An invalid DefaultableBoolean throws only when it differs from the current
				// value.
				if ( value != this.allowGroupBy )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.DefaultableBoolean), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_98") );

					this.allowGroupBy = value;
					this.NotifyPropChange( PropertyIds.AllowGroupBy, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the AllowGroupBy property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeAllowGroupBy()
		{
			return this.allowGroupBy != DefaultableBoolean.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetAllowGroupBy() 
		{			
			this.AllowGroupBy = DefaultableBoolean.Default;
		}

		#endregion AllowGroupBy

		#region AllowGroupMoving

		/// <summary>
		/// Determines if groups may be moved by dragging the group header.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_AllowGroupMoving") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.UltraWinGrid.AllowGroupMoving AllowGroupMoving
		{
			get
			{
				return this.allowGroupMoving;
			}

			set
			{
				// Group moving follows the same compare-validate-store-notify order as column
				// moving.
				if ( value != this.allowGroupMoving )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UltraWinGrid.AllowGroupMoving), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_198") );

					this.allowGroupMoving = value;
					this.NotifyPropChange( PropertyIds.AllowGroupMoving, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the AllowGroupMoving property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeAllowGroupMoving()
		{
			return this.allowGroupMoving != Infragistics.Win.UltraWinGrid.AllowGroupMoving.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetAllowGroupMoving() 
		{			
			this.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.Default;
		}

		#endregion AllowGroupMoving

		#region AllowGroupSwapping

		/// <summary>
		/// Determines if groups can be swapped by dragging them to each others location.
		/// </summary>
		/// <seealso cref="AllowColSwapping"/>
		/// <seealso cref="AllowGroupMoving"/>	
		[ LocalizedDescription("LD_UltraGridOverride_P_AllowGroupSwapping") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.UltraWinGrid.AllowGroupSwapping AllowGroupSwapping
		{
			get
			{
				return this.allowGroupSwapping;
			}

			set
			{
				// Validation runs only on a real change, and the field is left untouched when it
				// throws.
				if ( value != this.allowGroupSwapping )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UltraWinGrid.AllowGroupSwapping), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_199") );

					this.allowGroupSwapping = value;
					this.NotifyPropChange( PropertyIds.AllowGroupSwapping, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the AllowGroupSwapping property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeAllowGroupSwapping()
		{
			return this.allowGroupSwapping != Infragistics.Win.UltraWinGrid.AllowGroupSwapping.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetAllowGroupSwapping() 
		{			
			this.AllowGroupSwapping = Infragistics.Win.UltraWinGrid.AllowGroupSwapping.Default;
		}

		#endregion AllowGroupSwapping

		#region AllowRowFiltering

		/// <summary>
		/// Determines whether row filtering is allowed.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_AllowRowFiltering") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.DefaultableBoolean AllowRowFiltering
		{
			get
			{
				return this.allowRowFiltering;
			}

			set
			{
				// Row filtering is a tri-state value. Default defers the decision and is never
				// persisted.
				if ( value != this.allowRowFiltering )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.DefaultableBoolean), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_201") );

					this.allowRowFiltering = value;
					this.NotifyPropChange( PropertyIds.AllowRowFiltering, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the AllowRowFiltering property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeAllowRowFiltering()
		{
			return this.allowRowFiltering != DefaultableBoolean.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetAllowRowFiltering() 
		{			
			this.AllowRowFiltering = DefaultableBoolean.Default;
		}

		#endregion AllowRowFiltering

		#region RowFilterAction

		/// <summary>
		/// Determines the action that will be taken when a row fails the filter criteria
		/// </summary>
		[ LocalizedDescription("LDR_UltraGridOverride_P_RowFilterAction") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.UltraWinGrid.RowFilterAction RowFilterAction
		{
			get
			{
				return this.rowFilterAction;
			}

			set
			{
				if ( value != this.rowFilterAction )
				{
					// Unlike most setters in this class, this one throws
					// InvalidEnumArgumentException and carries the bad integer and the enum type.
					// Code that catches ArgumentException still catches it, because
					// InvalidEnumArgumentException derives from ArgumentException.
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UltraWinGrid.RowFilterAction), value ) )
						throw new InvalidEnumArgumentException( "RowFilterAction", (int)value, typeof(Infragistics.Win.UltraWinGrid.RowFilterAction ) );

					this.rowFilterAction = value;
					// This uses the overload without the second argument, unlike most setters
					// here.
					this.NotifyPropChange( PropertyIds.RowFilterAction );
				}
			}
		}

		/// <summary>
		/// Indicates if the RowFilterAction property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeRowFilterAction()
		{
			// Persisted only when not Default.
			return Infragistics.Win.UltraWinGrid.RowFilterAction.Default != this.rowFilterAction;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetRowFilterAction() 
		{			
			this.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.Default;
		}

		#endregion RowFilterAction

		#region FilteredOutRowAppearance

		/// <summary>
		/// Determines the properties of the GridAppearance object used for rows that 
		/// do not pass the current filter criteria.
		/// </summary>
		/// <seealso cref="FilteredInRowAppearance"/>
		[ LocalizedDescription("LDR_UltraGridOverride_P_FilteredOutRowAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase FilteredOutRowAppearance
		{
			get
			{
				// The filtered-out appearance has its own slot, separate from Row and
				// FilteredInRowAppearance, so both filter states can be styled independently.
				return this.GetAppearance( OverrideAppearanceIndex.FilteredOutRowAppearance );
			}
			set
			{
				this.SetAppearance( OverrideAppearanceIndex.FilteredOutRowAppearance, value );
			}
		}

		/// <summary>
		/// Indicates if the FilteredOutRowAppearance should be persisted.
		/// </summary>
		protected bool ShouldSerializeFilteredOutRowAppearance()
		{
			// This method is protected, not protected internal like the other ShouldSerialize
			// methods in this class, so only this class and its subclasses can call it directly.
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.FilteredOutRowAppearance );
		}

		/// <summary>
		/// Resets FilteredOutRowAppearance to its default value.
		/// </summary>
		public void ResetFilteredOutRowAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.FilteredOutRowAppearance );
		} 

		#endregion

		#region FilteredOutCellAppearance

		/// <summary>
		/// Determines the properties of the GridAppearance object used for cells that 
		/// do not pass the current filter criteria.
		/// </summary>
		/// <seealso cref="FilteredInCellAppearance"/>
		/// <seealso cref="FilteredInRowAppearance"/>
		/// <seealso cref="FilteredOutRowAppearance"/>
		[ LocalizedDescription("LDR_UltraGridOverride_P_FilteredOutCellAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase FilteredOutCellAppearance
		{
			get
			{
				// Cell-level filter appearance uses its own slot, separate from the row-level one.
				return this.GetAppearance( OverrideAppearanceIndex.FilteredOutCellAppearance );
			}
			set
			{
				this.SetAppearance( OverrideAppearanceIndex.FilteredOutCellAppearance, value );
			}
		}

		/// <summary>
		/// Indicates if the FilteredOutCellAppearance should be persisted.
		/// </summary>
		protected bool ShouldSerializeFilteredOutCellAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.FilteredOutCellAppearance );
		}

		/// <summary>
		/// Resets FilteredOutCellAppearance to its default value.
		/// </summary>
		public void ResetFilteredOutCellAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.FilteredOutCellAppearance );
		} 

		#endregion

		#region FilteredInRowAppearance

		/// <summary>
		/// Determines the properties of the GridAppearance object used for rows that 
		/// pass the current filter criteria.
		/// </summary>
		/// <seealso cref="FilteredOutRowAppearance"/>
		[ LocalizedDescription("LDR_UltraGridOverride_P_FilteredInRowAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase FilteredInRowAppearance
		{
			get
			{
				// Rows that pass the filter use this slot. It is independent of RowAppearance.
				return this.GetAppearance( OverrideAppearanceIndex.FilteredInRowAppearance );
			}
			set
			{
				this.SetAppearance( OverrideAppearanceIndex.FilteredInRowAppearance, value );
			}
		}

		/// <summary>
		/// Indicates if the FilteredInRowAppearance should be persisted.
		/// </summary>
		protected bool ShouldSerializeFilteredInRowAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.FilteredInRowAppearance );
		}

		/// <summary>
		/// Resets FilteredInRowAppearance to its default value.
		/// </summary>
		public void ResetFilteredInRowAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.FilteredInRowAppearance );
		} 

		#endregion

		#region FilteredInCellAppearance

		/// <summary>
		/// Determines the properties of the GridAppearance object used for cells that 
		/// pass the current filter criteria.
		/// </summary>
		/// <seealso cref="FilteredOutCellAppearance"/>
		/// <seealso cref="FilteredInRowAppearance"/>
		/// <seealso cref="FilteredOutRowAppearance"/>
		[ LocalizedDescription("LDR_UltraGridOverride_P_FilteredInCellAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase FilteredInCellAppearance
		{
			get
			{
				// Cells that pass the filter use this slot, separate from FilteredInRowAppearance.
				return this.GetAppearance( OverrideAppearanceIndex.FilteredInCellAppearance );
			}
			set
			{
				this.SetAppearance( OverrideAppearanceIndex.FilteredInCellAppearance, value );
			}
		}

		/// <summary>
		/// Indicates if the FilteredInCellAppearance should be persisted.
		/// </summary>
		protected bool ShouldSerializeFilteredInCellAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.FilteredInCellAppearance );
		}

		/// <summary>
		/// Resets FilteredInCellAppearance to its default value.
		/// </summary>
		public void ResetFilteredInCellAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.FilteredInCellAppearance );
		} 

		#endregion

		#region AllowRowSummaries

		/// <summary>
		///  Used to determine if user can add summaries to rows.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_AllowRowSummaries") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.UltraWinGrid.AllowRowSummaries AllowRowSummaries
		{
			get
			{
				return this.allowRowSummaries;
			}

			set
			{
				if ( value != this.allowRowSummaries )
				{
					// Throws InvalidEnumArgumentException with a localized argument name and the
					// rejected integer. It is still an ArgumentException to callers.
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UltraWinGrid.AllowRowSummaries), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_ArgumentException_314"), (int)value, typeof( Infragistics.Win.UltraWinGrid.AllowRowSummaries ) );

					this.allowRowSummaries = value;
					this.NotifyPropChange( PropertyIds.AllowRowSummaries, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the AllowRowSummaries property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeAllowRowSummaries()
		{
			return this.allowRowSummaries != Infragistics.Win.UltraWinGrid.AllowRowSummaries.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetAllowRowSummaries() 
		{			
			this.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.Default;
		}

		#endregion AllowRowSummaries

		#region SummaryFooterCaptionVisible

		/// <summary>
		/// Used to determine if caption for the summary footer is visible.  
		/// </summary>
		[ LocalizedDescription("LDR_SummaryFooterCaptionVisible") ]
		public Infragistics.Win.DefaultableBoolean SummaryFooterCaptionVisible
		{
			get
			{
				return this.summaryFooterCaptionVisible;
			}

			set
			{
				// The comparison order is reversed here, but the rule is the same: an unchanged
				// value skips both validation and notification.
				if ( this.summaryFooterCaptionVisible != value )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.DefaultableBoolean), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LER_Exception_342"), (int)value, typeof( Infragistics.Win.DefaultableBoolean ) );

					this.summaryFooterCaptionVisible = value;
					this.NotifyPropChange( PropertyIds.SummaryFooterCaptionVisible );
				}
			}
		}

		/// <summary>
		/// Returns true if the property is not in its default state.
		/// </summary>
		protected internal bool ShouldSerializeSummaryFooterCaptionVisible()
		{
			// Default means the caption visibility is decided elsewhere, so only True or False is
			// written out.
			return Infragistics.Win.DefaultableBoolean.Default != this.summaryFooterCaptionVisible;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		public void ResetSummaryFooterCaptionVisible()
		{
			// Goes through the setter, so resetting to Default notifies only when the value was
			// not already Default.
			this.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.Default;
		}

		#endregion SummaryFooterCaptionVisible

		#region SummaryFooterAppearance

		/// <summary>
		/// Determines the various appearance properties of the footer of the summary
		/// </summary> 
		[ LocalizedDescription("LD_UltraGridOverride_P_SummaryFooterAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase SummaryFooterAppearance
		{
			get
			{
				// The footer, its caption and the summary value each have a separate appearance
				// slot.
				return this.GetAppearance( OverrideAppearanceIndex.SummaryFooterAppearance );
			}
			set
			{
				this.SetAppearance( OverrideAppearanceIndex.SummaryFooterAppearance, value );
			}
		}

		/// <summary>
		/// Used to determine if the SummaryFooterAppearance property has been set to a non-default value
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasSummaryFooterAppearance
		{
		   get
		   {
			  // Reports whether the footer slot has an appearance assigned, without reading it
			  // through the property.
			  return this.HasAppearance( OverrideAppearanceIndex.SummaryFooterAppearance );
		   }
		}

		/// <summary>
		/// Indicates if the SummaryFooterAppearance should be persisted.
		/// </summary>
		protected internal bool ShouldSerializeSummaryFooterAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.SummaryFooterAppearance );
		}

		/// <summary>
		/// Resets SummaryFooterAppearance to its default value.
		/// </summary>
		public void ResetSummaryFooterAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.SummaryFooterAppearance );
		} 

		#endregion SummaryFooterAppearance

		#region SummaryFooterCaptionAppearance

		/// <summary> 
		/// Determines the various appearances of  caption that appears at the end of the summary row.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_SummaryFooterCaptionAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase SummaryFooterCaptionAppearance
		{
			get
			{
				// The caption slot is distinct from the SummaryFooterAppearance slot.
				return this.GetAppearance( OverrideAppearanceIndex.SummaryFooterCaptionAppearance );
			}

			set
			{
				this.SetAppearance( OverrideAppearanceIndex.SummaryFooterCaptionAppearance, value );
			}
		}

		/// <summary>
		/// Used to determine if the SummaryFooterCaptionAppearance property has been set to a non-default value
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasSummaryFooterCaptionAppearance
		{
			get
			{
				return this.HasAppearance( OverrideAppearanceIndex.SummaryFooterCaptionAppearance );
			}
		}

		/// <summary>
		/// Indicates if the SummaryFooterCaptionAppearance should be persisted.
		/// </summary>
		protected internal bool ShouldSerializeSummaryFooterCaptionAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.SummaryFooterCaptionAppearance );
		}

		/// <summary>
		/// Resets SummaryFooterCaptionAppearance to its default value.
		/// </summary>
		public void ResetSummaryFooterCaptionAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.SummaryFooterCaptionAppearance );
		} 

		#endregion SummaryFooterCaptionAppearance

		#region SummaryValueAppearance

		/// <summary>
		/// Determines the various appearance properties of the value of the summary
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_SummaryValueAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase SummaryValueAppearance
		{
			get
			{
				// The summary value has its own slot, separate from the footer and caption slots.
				return this.GetAppearance( OverrideAppearanceIndex.SummaryValueAppearance );
			}
			set
			{
				this.SetAppearance( OverrideAppearanceIndex.SummaryValueAppearance, value );
			}
		}

		/// <summary>
		/// Used to determine if the SummaryValueAppearance property has been set to a non-default value
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasSummaryValueAppearance
		{
		   get
		   {
			  return this.HasAppearance( OverrideAppearanceIndex.SummaryValueAppearance );
		   }
		}

		/// <summary>
		/// Indicates if the SummaryValueAppearance should be persisted.
		/// </summary>
		protected internal bool ShouldSerializeSummaryValueAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.SummaryValueAppearance );
		}

		/// <summary>
		/// Resets SummaryValueAppearance to its default value.
		/// </summary>
		public void ResetSummaryValueAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.SummaryValueAppearance );
		} 

		#endregion SummaryValueAppearance
		
		#endregion //Appearance properties

		#region AllowUpdate

		/// <summary>
		/// Determines if datasources can be updated from the UltraGrid.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_AllowUpdate") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.DefaultableBoolean AllowUpdate
		{
			get
			{
				return this.allowUpdate;
			}

			set
			{
				// Re-assigning the current AllowUpdate value does nothing, not even validation.
				if ( value != this.allowUpdate )
				{

					// Named DefaultableBoolean members only. Anything else throws
					// ArgumentException.
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.DefaultableBoolean), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_203") );

					this.allowUpdate = value;
					this.NotifyPropChange( PropertyIds.AllowUpdate, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the AllowUpdate property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeAllowUpdate()
		{
			return this.allowUpdate != DefaultableBoolean.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetAllowUpdate() 
		{			
			this.AllowUpdate = DefaultableBoolean.Default;
		}

		#endregion AllowUpdate

		#region BorderStyleRow
		/// <summary>
		/// Style of the border surrounding rows.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_BorderStyleRow") ]
		[ LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.UIElementBorderStyle BorderStyleRow
		{
			get
			{
				return this.borderStyleRow;
			}

			set
			{
				// Row border style is validated only when it changes.
				if ( value != this.borderStyleRow )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UIElementBorderStyle), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_204") );

					this.borderStyleRow = value;
					this.NotifyPropChange( PropertyIds.BorderStyleRow, null );
				}
			}						
		}

		/// <summary>
		/// Indicates if the BorderStyleRow property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeBorderStyleRow()
		{
			return this.borderStyleRow != UIElementBorderStyle.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetBorderStyleRow() 
		{			
			this.BorderStyleRow = UIElementBorderStyle.Default;
		}

		#endregion BorderStyleRow

		#region BorderStyleSummaryFooter

		/// <summary>
		/// Style of the border surrounding the summary footer
		/// </summary>
		/// <seealso cref="BorderStyleSummaryFooter"/>
		/// <seealso cref="BorderStyleSummaryValue"/>	
		/// <seealso cref="BorderStyleSummaryFooterCaption"/>	
		/// <seealso cref="UltraGridBand.SummaryFooterCaptionAppearance"/>
		[ LocalizedDescription("LD_UltraGridOverride_P_BorderStyleSummaryFooter") ]
		[ LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.UIElementBorderStyle BorderStyleSummaryFooter
		{
			get
			{
				return this.borderStyleSummaryFooter;
			}

			set
			{
				// The summary footer border is independent of the caption and value borders, each
				// of which has its own field and notification id.
				if ( value != this.borderStyleSummaryFooter )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UIElementBorderStyle), value ) )
						throw new System.ArgumentException( SR.GetString("LE_V2_ArgumentException_336") );

					this.borderStyleSummaryFooter = value;
					this.NotifyPropChange( PropertyIds.BorderStyleSummaryFooter, null );
				}
			}				
		}

		/// <summary>
		/// Indicates if the BorderStyleSummaryFooter property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeBorderStyleSummaryFooter()
		{
			return this.borderStyleSummaryFooter != UIElementBorderStyle.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetBorderStyleSummaryFooter() 
		{			
			this.BorderStyleSummaryFooter = UIElementBorderStyle.Default;
		}

		#endregion //BorderStyleSummaryFooter

		#region BorderStyleSummaryValue		

		/// <summary>
		/// Style of the SummaryValue's border.
		/// </summary>
		/// <seealso cref="BorderStyleSummaryFooter"/>
		/// <seealso cref="BorderStyleSummaryValue"/>	
		/// <seealso cref="BorderStyleSummaryFooterCaption"/>	
		/// <seealso cref="UltraGridBand.SummaryFooterCaptionAppearance"/>
		[ LocalizedDescription("LD_UltraGridOverride_P_BorderStyleSummaryValue") ]
		[ LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.UIElementBorderStyle BorderStyleSummaryValue
		{
			get
			{
				return this.borderStyleSummaryValue;
			}

			set
			{
				// The summary value border is stored separately from the footer and caption
				// borders.
				if ( value != this.borderStyleSummaryValue )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UIElementBorderStyle), value ) )
						throw new System.ArgumentException( SR.GetString("LE_V2_ArgumentException_337") );

					this.borderStyleSummaryValue = value;
					this.NotifyPropChange( PropertyIds.BorderStyleSummaryValue, null );
				}
			}				
		}

		/// <summary>
		/// Indicates if the BorderStyleSummaryValue property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeBorderStyleSummaryValue()
		{
			return this.borderStyleSummaryValue != UIElementBorderStyle.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetBorderStyleSummaryValue() 
		{			
			this.BorderStyleSummaryValue = UIElementBorderStyle.Default;
		}

		#endregion //BorderStyleSummaryValue	

		#region BorderStyleCell

		/// <summary>
		/// Style of the border surrounding cells
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_BorderStyleCell") ]
		[ LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.UIElementBorderStyle BorderStyleCell
		{
			get
			{
				return this.borderStyleCell;
			}

			set
			{
				// The cell border is validated only when a new value differs from the stored one.
				if ( value != this.borderStyleCell )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UIElementBorderStyle), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_205") );

					this.borderStyleCell = value;
					this.NotifyPropChange( PropertyIds.BorderStyleCell, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the BorderStyleCell property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeBorderStyleCell()
		{
			return this.borderStyleCell != UIElementBorderStyle.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetBorderStyleCell() 
		{			
			this.BorderStyleCell = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleCell

		#region BorderStyleCardArea

		/// <summary>
		/// Style of the border surrounding the card area.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_BorderStyleCard") ]
		[ LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.UIElementBorderStyle BorderStyleCardArea
		{
			get
			{
				return this.borderStyleCardArea;
			}

			set
			{
				// The card area border follows the same compare, validate, store, notify order.
				if ( value != this.borderStyleCardArea )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UIElementBorderStyle), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_206") );

					this.borderStyleCardArea = value;
					this.NotifyPropChange( PropertyIds.BorderStyleCardArea, null );
				}
			}							
		}

		/// <summary>
		/// Indicates if the BorderStyleCardArea property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeBorderStyleCardArea()
		{
			return this.borderStyleCardArea != UIElementBorderStyle.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetBorderStyleCardArea() 
		{			
			this.BorderStyleCardArea = UIElementBorderStyle.Default;
		}

		#endregion BorderStyleCardArea

		#region GroupByColumnsHidden

		/// <summary>
		/// Determines if columns that have become part of the group by rows become hidden? Applicable only when AllowGroupBy is True.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_GroupByColumnsHidden") ]
		[ LocalizedCategory("LC_Display") ]
		public Infragistics.Win.DefaultableBoolean GroupByColumnsHidden
		{
			get
			{
				return this.groupByColumnsHidden;
			}

			set
			{
				// This tri-state value is validated only on change. Default leaves the decision to
				// another level.
				if ( value != this.groupByColumnsHidden )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.DefaultableBoolean), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_202") );

					this.groupByColumnsHidden = value;
					this.NotifyPropChange( PropertyIds.GroupByColumnsHidden, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the GroupByColumnsHidden property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeGroupByColumnsHidden()
		{
			return this.groupByColumnsHidden != DefaultableBoolean.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetGroupByColumnsHidden() 
		{			
			this.GroupByColumnsHidden = DefaultableBoolean.Default;
		}

		#endregion GroupByColumnsHidden

		#region RowFilterMode

		/// <summary>
		/// Determines the <see cref="Infragistics.Win.UltraWinGrid.RowFilterMode"/> used to filter the row display.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridOverride_P_RowFilterMode") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.UltraWinGrid.RowFilterMode RowFilterMode
		{
			get
			{
				return this.rowFilterMode;
			}

			set
			{
				// Only named RowFilterMode members pass. An undefined value throws
				// ArgumentException before the field changes.
				if ( value != this.rowFilterMode )
				{
					if ( !System.Enum.IsDefined( typeof(Infragistics.Win.UltraWinGrid.RowFilterMode), value ) )
						throw new System.ArgumentException( SR.GetString("LE_ArgumentException_200") );

					this.rowFilterMode = value;
					this.NotifyPropChange( PropertyIds.RowFilterMode, null );
				}
			}
		}

		/// <summary>
		/// Indicates if the RowFilterMode property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeRowFilterMode()
		{
			// Persisted only when not Default. ResetRowFilterMode restores Default through the
			// setter.
			return this.rowFilterMode != Infragistics.Win.UltraWinGrid.RowFilterMode.Default;
		}

		/// <summary> 
		/// Resets the property.
		/// </summary>
		public void ResetRowFilterMode() 
		{			
			this.RowFilterMode = Infragistics.Win.UltraWinGrid.RowFilterMode.Default;
		}

		#endregion RowFilterMode
	}
}
