/*
 * Holds the two settings of a 3D point chart, the symbol shape and its size, which default to
 * Sphere and Auto. Each setter stores its value and then calls the base class's UpdateAll(false,
 * true). Each per-property ShouldSerialize method tests its value against the same default.
 * ShouldSerialize combines them, so the appearance is persisted only when at least one of the two
 * was changed.
 */
namespace Infragistics.UltraChart.Resources.Appearance {
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	using Infragistics.UltraChart.Shared.Styles;

	/// <summary>
	/// Appearance settings for a 3D point chart.
	/// </summary>
	[ComVisible(true)]
	public class PointChart3DAppearance : ChartTypeAppearance {

		#region Member Variables

		private SymbolIcon3D icon = SymbolIcon3D.Sphere;
		private SymbolIconSize iconSize = SymbolIconSize.Auto;

		#endregion //Member Variables

		#region Constructors

		public PointChart3DAppearance() : this(null) {}

		public PointChart3DAppearance(IChartComponent component) : base(component) {}

		#endregion //Constructors

		#region Methods

		/// <summary>
		/// Gets or sets the 3d icon.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_127")]
		public SymbolIcon3D Icon {
			get {
				return icon;
			}
			set {
				icon = value;
				UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeIcon() {
			return !(icon == SymbolIcon3D.Sphere);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetIcon() {
			Icon = SymbolIcon3D.Sphere;
		}

		/// <summary>
		/// Gets or sets the 3d icon size.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_128")]
		public SymbolIconSize IconSize {
			get {
				return iconSize;
			}
			set {
				iconSize = value;
				UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeIconSize() {
			return !(iconSize == SymbolIconSize.Auto);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetIconSize() {
			IconSize = SymbolIconSize.Auto;
		}

		#endregion //Methods

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize() {
			if (ShouldSerializeIcon() || ShouldSerializeIconSize()) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reset all properties to default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		virtual new public void Reset() {
			ResetIcon();
			ResetIconSize();
		}
	}
}
