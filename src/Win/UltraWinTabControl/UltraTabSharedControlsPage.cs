/*
 * Redeclares the inherited Enabled property of this tab page type so it stays hidden from the
 * property grid, designer serialization and IntelliSense, while still reading and writing the base
 * value.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The class that represents the page control for <see cref="UltraTabSharedControlsPage"/>.
	/// </summary>
	[ ToolboxItem( false ), System.Runtime.InteropServices.ComVisible(true)]
	public class UltraTabSharedControlsPage : UltraTabPageControl
	{
		#region Enabled

		/// <summary>
		/// Because new hides rather than overrides, these attributes only apply when code uses this
		/// type; a reference typed as the base class still reaches the inherited Enabled member.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public new bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		#endregion Enabled
	}
}
