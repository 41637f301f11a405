using System;
using System.Collections.Generic;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// The named colours (the web colour names known to System.Drawing), looked up by name or
	/// by value.
	/// </summary>
	public static class Colors
	{
		private static Dictionary<string, Color> _byName;
		private static Dictionary<uint, string> _byValue;

		static Colors()
		{
			_byName = new Dictionary<string, Color>(StringComparer.OrdinalIgnoreCase);
			_byValue = new Dictionary<uint, string>();
			foreach (System.Drawing.KnownColor known in Enum.GetValues(typeof(System.Drawing.KnownColor)))
			{
				System.Drawing.Color color = System.Drawing.Color.FromKnownColor(known);
				if (color.IsSystemColor || _byName.ContainsKey(color.Name))
					continue;
				Color value = new Color(color.A, color.R, color.G, color.B);
				_byName.Add(color.Name, value);
				if (!_byValue.ContainsKey(value.ToARGB()))
					_byValue.Add(value.ToARGB(), color.Name);
			}
		}

		public static Color Black
		{
			get { return new Color(0, 0, 0); }
		}

		public static Color White
		{
			get { return new Color(255, 255, 255); }
		}

		public static Color Transparent
		{
			get { return new Color(0, 255, 255, 255); }
		}

		/// <summary>
		/// The colour of that name (case does not matter), or null for an unknown name.
		/// </summary>
		public static Color GetColor(string name)
		{
			Color color;
			if (name != null && _byName.TryGetValue(name.Trim(), out color))
				return new Color(color.A, color.R, color.G, color.B);
			return null;
		}

		/// <summary>
		/// The name of a named colour with exactly this value, or null.
		/// </summary>
		public static string GetName(Color color)
		{
			string name;
			if (color != null && _byValue.TryGetValue(color.ToARGB(), out name))
				return name;
			return null;
		}
	}

	/// <summary>
	/// Shared, sealed solid brushes of the named colours.
	/// </summary>
	public static class Brushes
	{
		private static Dictionary<string, SolidColorBrush> _brushes = new Dictionary<string, SolidColorBrush>(StringComparer.OrdinalIgnoreCase);

		public static SolidColorBrush Black
		{
			get { return GetBrush("Black"); }
		}

		public static SolidColorBrush White
		{
			get { return GetBrush("White"); }
		}

		public static SolidColorBrush Gray
		{
			get { return GetBrush("Gray"); }
		}

		public static SolidColorBrush LightGray
		{
			get { return GetBrush("LightGray"); }
		}

		public static SolidColorBrush DarkGray
		{
			get { return GetBrush("DarkGray"); }
		}

		/// <summary>
		/// The sealed brush of the named colour, or null for an unknown name.
		/// </summary>
		public static SolidColorBrush GetBrush(string name)
		{
			if (name == null)
				return null;
			lock (_brushes)
			{
				SolidColorBrush brush;
				if (!_brushes.TryGetValue(name, out brush))
				{
					Color color = Colors.GetColor(name);
					if (color == null)
						return null;
					brush = new SolidColorBrush(color);
					brush.Seal();
					_brushes.Add(name, brush);
				}
				return brush;
			}
		}
	}

	/// <summary>
	/// Shared, sealed one-point pens of a few named colours.
	/// </summary>
	public static class Pens
	{
		private static Dictionary<string, Pen> _pens = new Dictionary<string, Pen>();

		public static Pen Black
		{
			get { return GetPen("Black"); }
		}

		public static Pen Gray
		{
			get { return GetPen("Gray"); }
		}

		public static Pen LightGray
		{
			get { return GetPen("LightGray"); }
		}

		public static Pen White
		{
			get { return GetPen("White"); }
		}

		private static Pen GetPen(string name)
		{
			lock (_pens)
			{
				Pen pen;
				if (!_pens.TryGetValue(name, out pen))
				{
					pen = new Pen(Colors.GetColor(name));
					pen.Seal();
					_pens.Add(name, pen);
				}
				return pen;
			}
		}
	}
}
