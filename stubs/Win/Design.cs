// Stand-in for the designer bases of the absent Infragistics.Win.Design namespace. Their host, the Visual
// Studio designer, is absent here; these are the plain System.Windows.Forms.Design designers plus the
// smart-tag (action list) helpers the present designers call.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win.Design
{
	/// <summary>Designer of a control; GetTextBaseLine gives the snap-line baseline.</summary>
	public class UltraControlDesigner : ControlDesigner
	{
		protected virtual DefaultableInteger GetTextBaseLine() { return DefaultableInteger.Default; }
	}

	/// <summary>Designer of a control that holds other controls.</summary>
	public class UltraParentControlDesigner : ParentControlDesigner
	{
		protected virtual bool AddDefaultVerbs { get { return true; } }
		protected virtual DefaultableInteger GetTextBaseLine() { return DefaultableInteger.Default; }
	}

	/// <summary>Designer of a scrollable control.</summary>
	public class UltraScrollableControlDesigner : ScrollableControlDesigner
	{
		public virtual Control TargetControl { get { return this.Control; } }
	}

	/// <summary>Designer of a component that manages controls.</summary>
	public class UltraComponentManagerDesigner : ComponentDesigner
	{
		/// <summary>Shows a dialog through the designer's UI service when there is one, else on its own.</summary>
		protected DialogResult ShowDialog(Form dialog)
		{
			System.Windows.Forms.Design.IUIService ui = this.GetService(typeof(System.Windows.Forms.Design.IUIService)) as System.Windows.Forms.Design.IUIService;
			return ui != null ? ui.ShowDialog(dialog) : dialog.ShowDialog();
		}
	}

	/// <summary>Smart-tag list of a product: items are added in CreateActionItems and read/write the product's properties by name.</summary>
	public abstract class UltraActionListBase<ProductType> : DesignerActionList where ProductType : Component
	{
		private readonly ProductType product;

		protected UltraActionListBase(ProductType product) : base(product) { this.product = product; }

		public ProductType Product { get { return product; } }

		protected abstract void CreateActionItems(DesignerActionItemCollection actionItems);

		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection items = new DesignerActionItemCollection();
			this.CreateActionItems(items);
			return items;
		}

		protected PropertyDescriptor GetPropertyDescriptor(string name) { return TypeDescriptor.GetProperties(product)[name]; }
		protected bool PropertyExists(string name) { return GetPropertyDescriptor(name) != null; }
		protected T GetValueTypeValue<T>(string name) where T : struct { PropertyDescriptor pd = GetPropertyDescriptor(name); return pd == null ? default(T) : (T)pd.GetValue(product); }
		protected T GetReferenceTypeValue<T>(string name) where T : class { PropertyDescriptor pd = GetPropertyDescriptor(name); return pd == null ? null : pd.GetValue(product) as T; }
		protected void SetValue(string name, object value) { PropertyDescriptor pd = GetPropertyDescriptor(name); if (pd != null) pd.SetValue(product, value); }
		protected void SetValue(string name, object value, bool refreshSmartTag) { SetValue(name, value); if (refreshSmartTag) RefreshSmartTagPanel(); }

		/// <summary>Opens the property's type editor; without a designer host there is no editor service, so nothing opens.</summary>
		protected void ShowUITypeEditor(string propertyName)
		{
			PropertyDescriptor pd = GetPropertyDescriptor(propertyName);
			System.Drawing.Design.UITypeEditor editor = pd == null ? null : pd.GetEditor(typeof(System.Drawing.Design.UITypeEditor)) as System.Drawing.Design.UITypeEditor;
			IServiceProvider sp = this.Component == null ? null : this.Component.Site;
			if (editor == null || sp == null || sp.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) == null) return;
			pd.SetValue(product, editor.EditValue(null, sp, pd.GetValue(product)));
		}
		protected virtual string GetCategory(string name) { return name; }

		protected void AddActionPropertyItem(DesignerActionItemCollection items, string memberName, string displayName, string category)
		{ items.Add(new DesignerActionPropertyItem(memberName, displayName ?? memberName, category)); }
		protected void AddActionPropertyItem(DesignerActionItemCollection items, string memberName, string displayName, string category, string description)
		{ items.Add(new DesignerActionPropertyItem(memberName, displayName ?? memberName, category, description)); }
		protected void AddActionMethodItem(DesignerActionItemCollection items, DesignerActionList list, string memberName, string displayName)
		{ items.Add(new DesignerActionMethodItem(list, memberName, displayName ?? memberName)); }
		protected void AddActionMethodItem(DesignerActionItemCollection items, DesignerActionList list, string memberName, string displayName, string category, string description)
		{ items.Add(new DesignerActionMethodItem(list, memberName, displayName ?? memberName, category, description)); }

		protected void RefreshSmartTagPanel()
		{
			DesignerActionUIService svc = this.GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
			if (svc != null) svc.Refresh(product);
		}
	}
}

namespace Infragistics.Win.Misc.Design
{
	/// <summary>Designer of the auto-sizing Misc controls.</summary>
	public class AutoSizeControlBaseDesigner : Infragistics.Win.Design.UltraControlDesigner
	{
	}
}
