/*
 * Looks up localized text and bitmaps through one shared ResourceManager and supplies that text to
 * the category and description attributes. Each public lookup first gets the lazily created
 * loader, then asks its manager for the named entry. Overloads without a culture pass null, which
 * makes the manager use the current UI culture. Both attributes hold a resource key as their text
 * and replace it with the looked-up string when first read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Loads localized strings and bitmaps from the chart resources.
	/// </summary>
	internal sealed class SR
	{
		/// <summary>
		/// Created on the first lookup and shared by all callers afterwards.
		/// </summary>
		private static SR loader;
		private ResourceManager resources;

		private SR()
		{
			string baseName = "Infragistics.Win.UltraWinChart.ChartCore.Strings";
			this.resources = new ResourceManager(baseName, this.GetType().Assembly);
		}

		private static SR GetLoader()
		{
			if (loader == null)
			{
				lock (typeof(SR))
				{
					// Checked again inside the lock so that two threads passing the first test
					// together build only one loader.
					if (loader == null)
					{
						loader = new SR();
					}
				}
			}
			return loader;
		}

		public static string GetString(string name)
		{
			return GetString((CultureInfo)null, name);
		}

		public static string GetString(string name, params object[] args)
		{
			return GetString((CultureInfo)null, name, args);
		}

		public static string GetString(CultureInfo culture, string name)
		{
			return GetString(culture, name, (object[])null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			SR sr = GetLoader();
			if (sr == null)
			{
				return null;
			}

			string value = sr.resources.GetString(name, culture);
			// Formatting runs only when arguments are supplied, so text containing braces is
			// returned unchanged by the plain overloads.
			if (args != null && args.Length > 0)
			{
				value = string.Format(value, args);
			}
			return value;
		}

		public static Bitmap GetBitmap(string name)
		{
			SR sr = GetLoader();
			if (sr == null)
			{
				return null;
			}

			// A resource of any other type makes this cast throw.
			Bitmap bitmap = (Bitmap)sr.resources.GetObject(name);
			return bitmap;
		}
	}

	/// <summary>
	/// Category attribute whose text is looked up in the resources.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}

	/// <summary>
	/// Description attribute whose text is looked up in the resources.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded;

		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}

		public override string Description
		{
			get
			{
				if (!this.loaded)
				{
					// Set before the lookup so the key is resolved once; DescriptionValue then
					// holds translated text, which must not be looked up again as a key.
					this.loaded = true;
					this.DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
}
