/*
 * Holds the symbol drawn at a data point: icon shape, icon size, and a character with its font for
 * character symbols. Every setter stores the value and calls UpdateParentProperty, so each change
 * is reported to the owning appearance. The defaults X, Medium, 'A' and
 * DefaultConstants.D_TextFont are repeated in the field initializers, the per-property
 * ShouldSerialize and Reset methods, and Reset, and must be changed together. ShouldSerialize
 * reports whether any property differs from them.
 */
namespace Infragistics.UltraChart.Resources.Appearance {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Runtime.InteropServices;

	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.Win.UltraWinChart;

	/// <summary>
	/// Appearance settings for the symbol drawn at a data point.
	/// </summary>
	[ComVisible(true)]
	public class PointStyle : AppearanceHelper {

		#region Member Variables

		private SymbolIcon _icon = SymbolIcon.X;
		private SymbolIconSize _iconSize = SymbolIconSize.Medium;
		private char _character = 'A';
		/// <summary>
		/// Holds the shared D_TextFont instance itself, not a clone; ShouldSerializeCharacterFont
		/// depends on that, since it compares references.
		/// </summary>
		private Font _characterFont = DefaultConstants.D_TextFont;

		#endregion //Member Variables

		#region Constructors
		public PointStyle() {
		}

		public PointStyle(ChartAppearance parent, string propertyName, IChartComponent component) : base(parent, propertyName, component) {
		}

		#endregion //Constructors

		#region Methods

		/// <summary>
		/// Gets or sets the icon.
		/// </summary>
		[LocalizedDescription("SR_1063")]
        [NotifyParentProperty(true)]
		[DefaultValue(SymbolIcon.X)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public SymbolIcon Icon {
			get {
				return _icon;
			}
			set {
				_icon = value;
                this.UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeIcon() {
			return !(Icon == SymbolIcon.X);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetIcon() {
			Icon = SymbolIcon.X;
		}

		/// <summary>
		/// Gets or sets the size of the icon.
		/// </summary>
		[LocalizedDescription("SR_1064")]
		[DefaultValue(SymbolIconSize.Medium)]
		[PersistenceMode(PersistenceMode.Attribute)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [NotifyParentProperty(true)]
		public SymbolIconSize IconSize {
			get {
				return _iconSize;
			}
			set {
				_iconSize = value;
                this.UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeIconSize() {
			return !(IconSize == SymbolIconSize.Medium);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetIconSize() {
			IconSize = SymbolIconSize.Medium;
		}

		/// <summary>
		/// Gets or sets the character to use when the icon style is set to SymbolIcon.Character.
		/// </summary>
		[LocalizedDescription("SR_1065")]
		[DefaultValue('A')]
		[PersistenceMode(PersistenceMode.Attribute)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [NotifyParentProperty(true)]
		public char Character {
			get {
				return _character;
			}
			set {
				// Stored and reported regardless of the current Icon value; this setter neither
				// checks nor changes Icon.
				_character = value;
                this.UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCharacter() {
			return !(Character == 'A');
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCharacter() {
			Character = 'A';
		}

		/// <summary>
		/// Gets or sets the character font to use when the Infragistics.UltraChart.Shared.Styles.SymbolIcon is set to Character.
		/// </summary>
		[LocalizedDescription("SR_1066")]
		[DefaultValue(typeof(Font), "Microsoft Sans Serif, 7.8pt")]
		[PersistenceMode(PersistenceMode.Attribute)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [NotifyParentProperty(true)]
		public Font CharacterFont {
			get {
				return _characterFont;
			}
			set {
				_characterFont = value;
                this.UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCharacterFont() {
			// Font does not overload ==, so this is a reference comparison: only the very
			// D_TextFont instance counts as the default, and a separately created Font with the
			// same family and size still returns true and is persisted.
			return !(CharacterFont == DefaultConstants.D_TextFont);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCharacterFont() {
			CharacterFont = DefaultConstants.D_TextFont;
		}

		#endregion //Methods

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize() {
			// Short-circuits on the first changed property; with all four at their defaults, as in
			// a freshly constructed PointStyle, it returns false.
			if (ShouldSerializeCharacter() || ShouldSerializeCharacterFont() || ShouldSerializeIcon() || ShouldSerializeIconSize())
				return true;
			return false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Reset() {
			Character = 'A';
			CharacterFont = DefaultConstants.D_TextFont;
			Icon = SymbolIcon.X;
			IconSize = SymbolIconSize.Medium;
		}
	}
}
