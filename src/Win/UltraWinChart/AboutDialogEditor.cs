using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// The property-grid editor of the chart's About property: clicking it shows the chart's
	/// name and version.
	/// </summary>
	internal class AboutDialogEditor : UITypeEditor
	{
		/// <summary>
		/// The editor opens a modal dialog.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Shows the name and version of the chart assembly and returns the value unchanged.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			System.Reflection.AssemblyName name = typeof(UltraChart).Assembly.GetName();
			MessageBox.Show(name.Name + " " + name.Version, "About");
			return value;
		}
	}
}
