namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Globalization;
	using System.Reflection;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The type converter of the panes: expandable in the property grid, and written by the
	/// designer as a call to the pane's id constructor (internalId, floatingParentId, floatingIndex,
	/// dockedParentId, dockedIndex), so the pane keeps its id and its parents.
	/// </summary>
	[ComVisible(true)]
	public class PaneBaseConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == null)
				throw new ArgumentNullException("destinationType");

			DockablePaneBase pane = value as DockablePaneBase;
			if (destinationType == typeof(InstanceDescriptor) && pane != null)
			{
				ConstructorInfo ctorInfo = value.GetType().GetConstructor(new Type[] { typeof(Guid), typeof(Guid), typeof(int), typeof(Guid), typeof(int) });
				if (ctorInfo != null)
				{
					DockableGroupPane floatingParent = pane.ParentFloating;
					DockableGroupPane dockedParent = pane.ParentDocked;
					return new InstanceDescriptor(ctorInfo, new object[] {
						pane.InternalId,
						floatingParent == null ? Guid.Empty : floatingParent.InternalId,
						floatingParent == null ? -1 : floatingParent.Panes.IndexOf(pane),
						dockedParent == null ? Guid.Empty : dockedParent.InternalId,
						dockedParent == null ? -1 : dockedParent.Panes.IndexOf(pane) }, false);
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
