using System;
using System.Drawing;

using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007.XLSX;

namespace Infragistics.Excel.Serialization.Excel2007
{
	/// <summary>
	/// Colour as stored in the package: theme, palette index, or explicit RGB, with an optional
	/// tint.
	/// </summary>
	internal class ColorInfo
	{
		private ExcelDefaultableBoolean auto;
		private uint? indexed;
		private Color rgb;
		private uint? theme;
		private double tint;

		#region API

		/// <summary>
		/// Gets/sets whether the cell color is automatic.
		/// </summary>
		public ExcelDefaultableBoolean Auto
		{
			get
			{
				return this.auto;
			}
			set
			{
				this.auto = value;
			}
		}

		/// <summary>
		/// Gets/sets the color index.
		/// </summary>
		public uint? Indexed
		{
			get
			{
				return this.indexed;
			}
			set
			{
				this.indexed = value;
			}
		}

		/// <summary>
		/// Gets/sets the color rgb value.
		/// </summary>
		public Color RGB
		{
			get
			{
				return this.rgb;
			}
			set
			{
				this.rgb = value;
			}
		}

		/// <summary>
		/// Gets/sets the theme color index.
		/// </summary>
		public uint? Theme
		{
			get
			{
				return this.theme;
			}
			set
			{
				this.theme = value;
			}
		}

		/// <summary>
		/// Gets/sets the tint to apply to the resolved color.
		/// </summary>
		public double Tint
		{
			get
			{
				return this.tint;
			}
			set
			{
				this.tint = value;
			}
		}

		#endregion

		/// <summary>
		/// Returns true if all the values are the same as the default values of the class.
		/// </summary>
		public bool IsDefault
		{
			// All five values must be at their defaults. Tint is compared exactly against 0.
			get
			{
				return auto == ExcelDefaultableBoolean.Default
				&& indexed == null
				&& rgb == Color.Empty
				&& theme == null
				&& tint == 0;
			}
		}

		/// <summary>
		/// A default instance is treated as null first, so a default colour equals a missing one.
		/// </summary>
		internal static bool HasSameData(ColorInfo color1, ColorInfo color2)
		{
			if (color1 != null && color1.IsDefault)
				color1 = null;

			if (color2 != null && color2.IsDefault)
				color2 = null;

			if (object.ReferenceEquals(color1, null) && object.ReferenceEquals(color2, null))
				return true;

			if (object.ReferenceEquals(color1, null) || object.ReferenceEquals(color2, null))
				return false;

			return color1.auto == color2.auto && color1.indexed == color2.indexed && color1.rgb == color2.rgb && color1.theme == color2.theme && color1.tint == color2.tint;
		}

		internal Color ResolveColor(Excel2007WorkbookSerializationManager manager)
		{
			return this.ResolveColor(manager, false);
		}

		/// <summary>
		/// Precedence is theme, then palette index, then RGB. With no manager the colour stays
		/// Empty, but the tint is still applied to it.
		/// </summary>
		internal Color ResolveColor(Excel2007WorkbookSerializationManager manager, bool isForFont)
		{
			Color resolvedColor = Color.Empty;
			if (manager != null)
			{
				if (this.theme != null && this.theme < manager.ThemeColors.Count)
				{
					resolvedColor = manager.ThemeColors[(int)this.theme];

					// Font colors flip Window and WindowText.
					if (isForFont)
					{
						if (resolvedColor == SystemColors.Window)
							resolvedColor = SystemColors.WindowText;
						else if (resolvedColor == SystemColors.WindowText)
							resolvedColor = SystemColors.Window;
					}
				}
				else if (this.indexed != null)
					resolvedColor = manager.Workbook.Palette[(int)this.indexed];
				else
					resolvedColor = this.rgb;
			}

			// A zero tint returns the colour unchanged and skips the tint calculation.
			if (this.tint == 0)
				return resolvedColor;

			return Utilities.ApplyTint(resolvedColor, this.tint);
		}
	}
}
