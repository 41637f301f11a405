using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary><b>Class</b> UltraFontNameEditor</summary>
	/// <remarks><para><b>Topic:</b> Introduction</para></remarks>
	[LookupBindingProperties()]
	[DefaultEvent( "ValueChanged" )]
	[LocalizedDescription("LD_UltraFontNameEditor")]
	[ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraFontNameEditor.bmp")]
	[LocalizedDisplayName("UltraFontNameEditor")]
	[DefaultProperty( "Text" )]
	[Designer(typeof(Infragistics.Win.UltraWinEditors.UltraComboEditorDesigner))]
	[LicenseProviderAttribute(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public class UltraFontNameEditor : Infragistics.Win.UltraWinEditors.UltraComboEditor, Infragistics.Win.IProvidesEmbeddableEditor, IUltraLicensedComponent
	{
		#region Private Vars

		// license info
		private Infragistics.Shared.UltraLicense license = null;

		/// <summary>
		/// The defaults are const, so their declaration below these fields does not affect
		/// initialization.
		/// </summary>
		private bool showFontTypeIndicator = UltraFontNameEditor.defaultShowFontTypeIndicator;
		private bool showFontNamesInFont = UltraFontNameEditor.defaultShowFontNamesInFont;

		private const bool defaultShowFontTypeIndicator = true;
		private const bool defaultShowFontNamesInFont = true;

		#endregion
		
		#region UltraFontNameEditor Constructor

		/// <summary><b>Constructor:</b> UltraFontNameEditor</summary>
		public UltraFontNameEditor()
		{
			// The license is validated once and cached. A FileNotFoundException leaves it null and
			// construction continues; any other exception propagates.
			try
			{
				// save the license instance so we dont need to call the
				// GetRuntimeLicense method (inefficient) when we need to
				// verify its validity
				this.license = LicenseManager.Validate(typeof(UltraFontNameEditor), this) as Infragistics.Shared.UltraLicense;
			}
			catch (System.IO.FileNotFoundException )
			{
			}
		}
		#endregion UltraFontNameEditor 

		#region FontNameEditor

		/// <summary>
		/// Provides access to the <see cref="FontNameEditor"/> used to display and edit 
		/// the font names.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is a read-only property.</p>
		/// </remarks>
		internal protected virtual FontNameEditor FontNameEditor
		{
			// The members below dereference this without checking. Editor creation must yield a
			// FontNameEditor, as both CreateEditorWithText overloads do.
			get{ return this.EditorWithCombo as FontNameEditor; }
		}

		/// <summary>
		/// Returns the value list holding the font names.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), EditorBrowsable(EditorBrowsableState.Never)]
		public override ValueList ValueList
		{
			get
			{
				// This always returns the editor's internal font list. The checked-list settings
				// are reapplied on every read.
				ValueList vl = this.FontNameEditor.InternalValueList;

				// initialize the drop down list's checked/radio style props with necessary
				// data from the control
				//
				ApplyCheckedListSettings( vl );

				return vl;
			}
		}

		internal FontNameEditor FontNameEditorCopy
		{
			// This is the editor handed out through IProvidesEmbeddableEditor. The property
			// setters update it alongside FontNameEditor so both render alike.
			get{ return this.ProvidedEditor as FontNameEditor; }
		}
		#endregion //FontNameEditor 
	
		#region Items

		/// <summary>
		/// Collection of formatted items that represent the drop down list items.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the editor's ValueList property is set to a ValueList 
		/// this collection will be ignored even if items are defined.
		/// </p>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public override ValueListItemsCollection Items
		{
			get
			{
				return base.Items; // Return collection of ValueListItems
			}
		}
		#endregion //Items 

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get
			{
				return this.FontNameEditorCopy;
			}
		}

		// license info
		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get
			{ 
				return this.license; 
			} 
		}
		#region Properties

			// PropertyID.ShowFontTypeIndicator
			#region ShowFontTypeIndicatorID

			private const PropertyID PropertyIdShowFontTypeIndicator = PropertyID.ShowFontTypeIndicator;

			#endregion //ShowFontTypeIndicatorID

			#region ShowFontTypeIndicator

		/// <summary>
		/// Specifies whether the font type indicator is to be shown in the drop down list.
		/// </summary>
		[LocalizedDescription("LD_UltraFontNameEditor_P_ShowFontTypeIndicator")]
		[LocalizedCategory("LC_Appearance")]
		public bool ShowFontTypeIndicator 
		{
			get
			{
				return this.showFontTypeIndicator;
			}
			set
			{
				// Both editors are updated and a change is announced only when the value actually
				// changes.
				if( value != this.showFontTypeIndicator )
				{
					this.showFontTypeIndicator = value;
					this.FontNameEditor.ShowFontTypeIndicator = this.showFontTypeIndicator;

					this.FontNameEditorCopy.ShowFontTypeIndicator = this.showFontTypeIndicator;

					this.NotifyPropChange( PropertyIdShowFontTypeIndicator );
				}
			}
		}

			#endregion //ShowFontTypeIndicator

			// PropertyID.ShowFontNamesInFont
			#region ShouldFontNamesInFont

		// PropertyID.ShowFontNamesInFont
		private const PropertyID PropertyIdShouldFontNamesInFont = PropertyID.ShowFontNamesInFont;
		#endregion //ShouldFontNamesInFont 

			#region ShowFontNamesInFont
		/// <summary>
		/// Specifies whether the font names in the drop down list are drawn in their own font.
		/// </summary>
		[LocalizedDescription("LD_UltraFontNameEditor_P_ShowFontNamesInFont")]
		[LocalizedCategory("LC_Appearance")]
		public bool ShowFontNamesInFont 
		{
			get
			{
				return this.showFontNamesInFont;
			}
			set
			{
				if( value != this.showFontNamesInFont )
				{
					this.showFontNamesInFont = value;
					// This mirrors ShowFontTypeIndicator: both editors are kept in step, then the
					// change is announced.
					this.FontNameEditor.ShowFontNamesInFont = this.showFontNamesInFont;

					this.FontNameEditorCopy.ShowFontNamesInFont = this.showFontNamesInFont;

					this.NotifyPropChange( PropertyIdShouldFontNamesInFont );
				}
			}
		}
			#endregion ShowFontNamesInFont

		
		/// <summary>
		/// Fires when a list is being bout into the control, and provdies an opportunity to format its display.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )] 
		new public event InitializeDataItemHandler InitializeDataItem;

		/// <summary>
		/// Not used by this control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		new public string ValueMember
		{
			// The binding members are hidden from the designer and from serialization. They only
			// pass through to the base.
			get { return base.ValueMember; }
			set { base.ValueMember = value; }
		}

		/// <summary>
		/// Not used by this control.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		new public string DisplayMember
		{
			get { return base.DisplayMember; }
			set { base.DisplayMember = value; }
		}

		/// <summary>
		/// Not used by this control.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		new public string DataMember
		{
			get { return base.DataMember; }
			set { base.DataMember = value; }
		}

		/// <summary>
		/// Not used by this control.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		new public object DataSource
		{
			get { return base.DataSource; }
			set { base.DataSource = value; }
		}
		#endregion Properties

		/// <summary>
		/// OnEnter method 
		/// </summary>
		protected override void OnEnter( System.EventArgs e )
		{
			base.OnEnter( e );

			// The base runs first. Then, when always in edit mode, the whole name is selected so
			// typing replaces it.
			if ( this.AlwaysInEditMode )
				this.EditorWithCombo.TextBox.SelectAll( );
		}
		#region Reset

		// Defaults

        internal protected override int DefaultDropDownListWidth
		{
			get
			{
				// We want the list width to be same as the combo width by default. Return -1 which means that.
				//
				return -1;
			}
		}
		
		internal protected override bool DefaultHasMRUList
		{
			get
			{
				// The MRU list is on by default and holds up to 10 names. The drop-down shows 12
				// items at a time.
				return true;
			}
		}
		
		/// <summary>
		/// Indicates how many items there are in the mru list.
		/// </summary>
		internal protected override int DefaultMaxMRUItems
		{
			get
			{
				return 10;
			}
		}
		
		internal protected override int DefaultMaxDropDownItems
		{
			get
			{
				return 12;
			}
		}

		#region ResetItems
		
		/// <summary>
		/// Rebuilds the list of font names.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public override void ResetItems()
		{
			// If ControlEditor is not a FontNameEditor, nothing is rebuilt.
			FontNameEditor fne = this.ControlEditor as FontNameEditor;

			if (fne != null)
				fne.RefreshList();
		}
		#endregion ResetItems 
		#region ResetShowFontTypeIndicator 
		/// <summary>
		/// Resets the ShowFontTypeIndicator property to its default value
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetShowFontTypeIndicator()
		{
			this.ShowFontTypeIndicator = UltraFontNameEditor.defaultShowFontTypeIndicator;
		}
		#endregion ResetShowFontTypeIndicator 
		#region ResetShowFontNamesInFont 
		/// <summary>
		/// Resets the ShowFontNamesInFont property to its default value
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetShowFontNamesInFont()
		{
			this.ShowFontNamesInFont = UltraFontNameEditor.defaultShowFontNamesInFont;
		}
		#endregion ResetShowFontNamesInFont 

		#endregion Reset

		#region Serialize

		#region ShouldSerializeShowFontTypeIndicator

		/// <summary>
		/// Indicates whether the ShowFontTypeIndicator should be serialized
		/// </summary>
		protected bool ShouldSerializeShowFontTypeIndicator()
		{
			// True is the default, so the value is serialized only when it is false.
			return !this.showFontTypeIndicator;
		}
		#endregion ShouldSerializeShowFontTypeIndicator

		#region ShouldSerializeShowFontNamesInFont

		/// <summary>
		/// Indicates whether the ShowFontNamesInFont should be serialized
		/// </summary>
		protected bool ShouldSerializeShowFontNamesInFont()
		{
			return !this.showFontNamesInFont;
		}
		#endregion ShouldSerializeShowFontNamesInFont

		#region ShouldSerializeItems
		/// <summary>
		/// Indicates whether we should persist Items
		/// </summary>
		/// <returns>False, since the items are built from the installed fonts</returns>
		protected override bool ShouldSerializeItems()
		{
			// Items are never persisted. They are rebuilt from the installed fonts.
			return false;
		}
		#endregion //ShouldSerializeItems

		#endregion Serialize

		#region Methods

			#region IsSymbolFont
		/// <summary>
		/// Returns true if the specified font is a symbol font.
		/// </summary>
		/// <param name="fontName">Name of the font.</param>
		/// <returns></returns>
		public bool IsSymbolFont( string fontName )
		{
			return this.FontNameEditor.IsSymbolFont( fontName );
		}


		/// <summary>
		/// Returns true if the specified font is a symbol font.
		/// </summary>
		/// <param name="font"></param>
		/// <returns></returns>
		public bool IsSymbolFont( System.Drawing.Font font )
		{
			// A null font is reported as not a symbol font.
			if ( null == font ) return false;

			return this.FontNameEditor.IsSymbolFont( font.Name );
		}
		#endregion IsSymbolFont 

			#region RefreshList
		/// <summary>
		/// Causes the cached list of fonts to be rebuilt.
		/// </summary>
		public override void RefreshList()
		{
			this.FontNameEditor.RefreshList();	
		}
			#endregion RefreshList 

			#region FindString 

		/// <summary>
		/// Search the items of the combo box and returns the index of the item that begins with the specified string.
		/// </summary>
		/// <param name="s">The string containing the starting characters of the item search.</param>
		/// <returns>The zero-based index of the item that starts with the search string or -1 if no item is found.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public override int FindString( string s )
		{
			// The font list is filled lazily. An empty list is refreshed before the search, so the
			// first search after construction sees the installed fonts.
			if ( 0 == this.FontNameEditor.InternalValueList.ValueListItems.Count )
				this.RefreshList( );

			int index = -1;

			// GetValue writes the matched position into index. Its return value is ignored, so
			// index alone is the result.
			this.FontNameEditor.ValueList.GetValue( s, ref index );

			return index;
		}

		/// <summary>
		/// Find the first item in the combo box that starts with the specified string /// and starts searching forward starting at the specified index.
		/// </summary>
		/// <param name="s">The <see cref="System.String"/> to search for.</param>
		/// <param name="startIndex">The zero-based index of the item _before_ the first item to be searched, setting this index to -1 causes the search to start at the beginning of the list.</param>
		/// <returns>The zero-based index of the item that starts with the specified search string or -1 if no item is found.</returns>
		/// <remarks>
		/// <p class="body">The first item after <paramref name="startIndex"/> is the first item that is searched.</p>
		/// <p class="body">This method performs a wrapped search in that when the end of the collection is reached, the search continues at the first item of the collection.</p>
		/// <p class="body">The search ends if an item is found that begins with the search string, or the end of the collection is reached and the </p>
		/// </remarks>
		public override int FindString( string s, int startIndex )
		{
			// The search starts from startIndex itself, so -1 starts at the beginning of the list.
			if ( 0 == this.FontNameEditor.InternalValueList.ValueListItems.Count )
				this.RefreshList( );

			// Start at the first item. The code below assumes the starting index is the index to start searching from, not the index before that.
			int index = startIndex;

			this.FontNameEditor.ValueList.GetValue( s, ref index );

			return index;
		}
		#endregion FindString 

			#region FindStringExact 
		/// <summary>
		/// Search the items of the combo box and returns the index of the item that is exact the same as the specified string.
		/// </summary>
		/// <param name="s">The string cantaining the starting characters of the item search.</param>
		/// <returns>The zero-based index of the item that starts with the search string or -1 if no item is found.</returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public override int FindStringExact( string s )
		{
			if ( 0 == this.FontNameEditor.InternalValueList.ValueListItems.Count )
				this.RefreshList( );

			int index = -1;

			object val = null;

			val = this.FontNameEditor.ValueList.GetValue( s, ref index );

			// The value list might return a different value if ignorecase is false
			// 
			if ( null == val || -1 == index )
				return -1;

			// String.Equals is ordinal and case-sensitive. If the list matches "arial" against an
			// item shown as "Arial", -1 is returned.
			if (s.Equals(this.FontNameEditor.InternalValueList.ValueListItems[index].DisplayText))
				return index;

			return -1;
		}

		/// <summary>
		/// Find the first item in the combo box that starts with the specified string /// and starts searching forward starting at the specified index.
		/// </summary>
		/// <param name="s">The <see cref="System.String"/> to search for.</param>
		/// <param name="startIndex">The zero-based index of the item _before_ the first item to be searched, setting this index to -1 causes the search to start at the beginning of the list.</param>
		/// <returns>The zero-based index of the item that starts with the specified search string or -1 if no item is found.</returns>
		/// <remarks>
		/// <p class="body">The first item after <paramref name="startIndex"/> is the first item that is searched.</p>
		/// <p class="body">This method performs a wrapped search in that when the end of the collection is reached, the search continues at the first item of the collection.</p>
		/// <p class="body">The search ends if an item is found that begins with the search string, or the end of the collection is reached and the </p>
		/// </remarks>
		public override int FindStringExact( string s, int startIndex )
		{
			if ( 0 == this.FontNameEditor.InternalValueList.ValueListItems.Count )
				this.RefreshList( );

			// Start at the first item. The code below assumes the starting index is the index to start searching from, not the index before that.
			int index = startIndex;

			object val = null;

			val = this.FontNameEditor.ValueList.GetValue( s, ref index );

			// The value list might return a different value if ignorecase is false
			// 
			if ( null == val || -1 == index )
				return -1;

			// This is the same ordinal, case-sensitive check as the single-argument overload.
			if (s.Equals(this.FontNameEditor.InternalValueList.ValueListItems[index].DisplayText))
				return index;

			return -1;
		}
		#endregion FindStringExact 

		#endregion Methods
		#region OnSubObjectPropChanged 
		/// <summary>
		/// OnSubObjectPropChanged
		/// </summary>
		/// <param name="propChangeInfo">PropChangeInfo</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// A font change on a ValueList appearance rebuilds the font list before the base
			// handling runs. Other sub-object changes go straight to the base.
			if ( propChangeInfo.Source is ValueList &&
				null != propChangeInfo.Trigger &&
				(AppearancePropIds)propChangeInfo.Trigger.PropId == AppearancePropIds.FontData )
				this.FontNameEditor.RefreshList( );

			base.OnSubObjectPropChanged( propChangeInfo );
		}
		#endregion OnSubObjectPropChanged 
		#region CreateComponentRole
		/// <summary>
		/// Allows derived classes to return their own instance of a ComponentRole.
		/// </summary>
		/// <returns></returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraFontNameEditor );
		} 
		#endregion //CreateComponentRole

		#region SynchronizeEditorProperties 

		// Overrode SynchronizeEditorProperties so we can sync up the font name editor properties.
		//
		internal protected override void SynchronizeEditorProperties( )
		{
			FontNameEditor fne = this.EditorWithCombo as FontNameEditor;
			FontNameEditor fneCopy = this.EditorWithComboCopy as FontNameEditor;
			// The copy takes the main editor's display settings before the base syncs the rest.
			// Both casts are used unchecked.
			fneCopy.ShowFontNamesInFont = fne.ShowFontNamesInFont;
			fneCopy.ShowFontTypeIndicator = fne.ShowFontTypeIndicator;

			base.SynchronizeEditorProperties( );	
		}

		#endregion // SynchronizeEditorProperties

		#region CreateEditorWithText

		/// <summary>
		/// Allows derived editors to create their own EditorWithText.
		/// </summary>
		/// <returns></returns>
		protected override Infragistics.Win.EditorWithText CreateEditorWithText()
		{
			// Both overloads create a FontNameEditor. The as-casts throughout this class rely on
			// that.
			return new FontNameEditor();
		}

		/// <summary>
		/// Allows derived editors to create their own EditorWithText.
		/// </summary>
		/// <param name="owner"></param>
		/// <returns></returns>
		protected override Infragistics.Win.EditorWithText CreateEditorWithText(Infragistics.Win.EmbeddableEditorOwnerBase owner)
		{
			return new FontNameEditor( owner );
		}

		#endregion // CreateEditorWithText
	}
}
