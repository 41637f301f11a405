namespace Infragistics.Win.UltraWinDock.Menus.Design
{
	using System;
	using System.Security.Permissions;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Windows.Forms.ComponentModel;
	using System.Resources;
    using System.Drawing.Design;

	/// <summary>
    /// This class is obsolete. The Infragistics.Win.IGContextMenu class is now used to provide office style context menus.
    /// </summary>
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    [PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust")]
    [ComVisible(true)]
    [Obsolete("This class is obsolete. The Infragistics.Win.IGContextMenu class is now used to provide office style context menus.")]
	public class UltraMenuItemCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		# region Private variables

		/// <summary>
		/// Null until the first form is created; only read for its Visible state.
		/// </summary>
		private CollectionForm internalCollectionEditor;

		# endregion //Private variables

		# region Constructor

		/// <summary>
		/// Constructs a new MenuItemCollectionEditor.
		/// </summary>
		public UltraMenuItemCollectionEditor()
			: base(typeof(Menu.MenuItemCollection))
		{
		}

		# endregion //Constructor 

		# region CreateCollectionItemType
		
		/// <summary>
		/// Creates a UI Item type among available list.
		/// </summary>
		protected override Type CreateCollectionItemType()
		{
			// Items added through the editor are always UltraMenuItem instances, even though the
			// edited collection is Menu.MenuItemCollection.
			return typeof(UltraMenuItem);
		}
		
		#endregion //CreateCollectionItemType

		#region EditValue

		/// <summary>
		/// Allows subcollection editors by checking context
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// A CollectionEditor reuses one form, so editing a nested item's sub-items while that
			// form is showing would reopen the same form; a visible form means a nested edit is in
			// progress.
			if (this.internalCollectionEditor != null && this.internalCollectionEditor.Visible)
			{
				// A separate editor gets its own form, so the outer dialog keeps its state while
				// the nested collection is edited.
				UltraMenuItemCollectionEditor newEditor = new UltraMenuItemCollectionEditor();
				return newEditor.EditValue(context, provider, value);
			}
			else
				return base.EditValue(context, provider, value);		
		}


		#endregion
		
		#region CreateCollectionForm

		/// <summary>
		/// Overridden. Called when the editor needs to display the collection editor.
		/// </summary>
		/// <returns>A CollectionForm that is used when editing the collection.</returns>
		/// <seealso cref="CollectionEditor.CreateCollectionForm"/>
		protected override CollectionForm CreateCollectionForm()
		{
			// The form is kept so EditValue can tell whether this editor's dialog is currently
			// open.
			this.internalCollectionEditor = base.CreateCollectionForm();

			return this.internalCollectionEditor;
		}		
		#endregion //CreateCollectionForm
	}
}
