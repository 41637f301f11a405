using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Encapsulates the settings needed to draw an icon.  This object is used to define/change the Icons
	/// in a legend or icons associated with specific lines in a Category or XY series.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	[ComVisible(true)]
	public class IconAppearance : ChartAppearance, ICloneable
	{
		#region Private Variables

		private SymbolIcon _Icon = SymbolIcon.None;
		private SymbolIconSize _IconSize = SymbolIconSize.Auto;
		private char _Character = 'X';
		private Font _CharacterFont = DefaultConstants.D_TextFont;
		private PaintElement _PE;

		#endregion

		#region Constructor

		/// <summary>
		/// Initalizes a new instance of the <see cref="IconAppearance"/>
		/// </summary>
		public IconAppearance()
			: this( (IChartComponent)null )
		{
		}
		
		/// <summary>
		/// Initalizes a new instance of the <see cref="IconAppearance"/>
		/// </summary>
		/// <param name="chartComponent">Chart the apperance is associated with.</param>
		public IconAppearance(IChartComponent chartComponent) : base(chartComponent)
		{
			// PE gets this as parent under "PE". It starts with element type None, so the icon has
			// no fill until one is set.
			this._PE = new PaintElement( this, "PE" );
			this._PE.ElementType = PaintElementType.None;
		}

		#endregion // Constructor

		#region Icon

		/// <summary>
		/// This property sets the shape of the icon used.  
		/// </summary>
		[DefaultValue(SymbolIcon.None)]
		[LocalizedDescription("SR_20063_10")]
		[NotifyParentProperty(true)]
		public virtual SymbolIcon Icon
		{
			get { return this._Icon; }
			set
			{
				this._Icon = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		///  This property determines if the designer needs to serialize this property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeIcon()
		{
			// Only an icon other than None is persisted.
			return this.Icon != SymbolIcon.None;
		}

		/// <summary>
		/// Resets the Icon property to its default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetIcon()
		{
			this.Icon = SymbolIcon.None;
		}		
		#endregion // Icon

		#region IconSize

		/// <summary>
		/// This property determines the size of the icon (based upon the ChartType value, sets internally by the Chart).
		/// Automatically sets to a recommended size depending on the value of the ChartType in the parent Chart. 
		/// </summary>
		[DefaultValue(SymbolIconSize.Auto)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_20063_11")]
		public virtual SymbolIconSize IconSize
		{
			get { return this._IconSize; }
			set
			{
				this._IconSize = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		///  This property determines if the designer needs to serialize this property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeIconSize()
		{
			return this.IconSize != SymbolIconSize.Auto;
		}

		/// <summary>
		/// Resets the IconSize property to its default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetIconSize()
		{
			this.IconSize = SymbolIconSize.Auto;
		}		
		#endregion // IconSize

		#region Character

		/// <summary>
		/// This property sets the character to be used for the icon when the Icon property is set to SymbolType.Character
		/// </summary>
		[LocalizedDescription("SR_20063_12")]
		[DefaultValue('X')]
		[NotifyParentProperty(true)]
		public virtual char Character
		{
			get { return this._Character; }
			set
			{
				this._Character = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		///  This property determines if the designer needs to serialize this property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeCharacter()
		{
			// The character matters only for the character icon shape. Only a value other than 'X'
			// is persisted.
			return this.Character != 'X';
		}

		/// <summary>
		/// Resets the Character property to its default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetCharacter()
		{
			this.Character = 'X';
		}		
		#endregion // Character

		#region CharacterFont

		/// <summary>
		/// This property sets the font settings for the font of the character to be used in the icon when the Icon property is set to SymbolType.Character.
		/// </summary>
		[LocalizedDescription("SR_20063_13")]
		[NotifyParentProperty(true)]
		public virtual Font CharacterFont
		{
			get { return this._CharacterFont; }
			set
			{
				this._CharacterFont = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		///  This property determines if the designer needs to serialize this property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeCharacterFont()
		{
			// Font does not overload !=, so this compares references. Only the shared default font
			// instance counts as unchanged.
			return this.CharacterFont != DefaultConstants.D_TextFont;
		}

		/// <summary>
		/// Resets the CharacterFont property to its default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetCharacterFont()
		{
			this.CharacterFont = DefaultConstants.D_TextFont;
		}		
		#endregion // CharacterFont

		#region PE

		/// <summary>
		/// This property sets the Region to 3D or 2D and sets appropriat parameters to make the icon fade from one color to another using the style specified in FillGradientStyle.
		/// </summary>
		[LocalizedDescription("SR_20063_14")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		public virtual PaintElement PE
		{
			get { return this._PE; }
			set
			{
				this._PE = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		///  This property determines if the designer needs to serialize this property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializePE()
		{
			// A null PE counts as the default and is not written.
			if (this.PE != null)
				return this.PE.ShouldSerialize();
			else
				return false;
		}

		/// <summary>
		/// Resets the PE property to its default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetPE()
		{
			// Replaces PE with a new PaintElement through the setter, so UpdateAll runs. No parent
			// or element type is passed here.
			this.PE = new PaintElement();
		}
		#endregion // PE

		#region ShouldSerialize
		/// <summary>
		/// This method returns true if the property value has been changed from it's default
		/// or if the value has been let by the property grove.
		/// </summary>
		/// <returns>True if value has been changed or set by property grove.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerialize()
		{
			// Any one changed property marks the icon for serialization.
			return (ShouldSerializeCharacter() ||
				ShouldSerializeCharacterFont() ||
				ShouldSerializeIcon() ||
				ShouldSerializeIconSize() ||
				ShouldSerializePE());
		}
		#endregion // ShouldSerialize
		#region Reset
		/// <summary>
		/// Resets all of the properties to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Reset()
		{
			ResetCharacter();
			ResetCharacterFont();
			ResetIcon();
			ResetIconSize();
			ResetPE();
		}
		#endregion // Reset

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Creates a new instance of the <see cref="IconAppearance"/>
		/// </summary>
		/// <returns>New instance of <see cref="IconAppearance"/></returns>
		public virtual IconAppearance Clone()
		{
			IconAppearance ia = new IconAppearance(this.ChartComponent);
			ia.Icon = this.Icon;
			ia.IconSize = this.IconSize;
			// PE is cloned, while CharacterFont is copied as the same Font reference. Both icons
			// then share one font object.
			ia.PE = this.PE.Clone();
			ia.Character = this.Character;
			ia.CharacterFont = this.CharacterFont;
			return ia;
		}

		#endregion // ICloneable Members
	}
}
