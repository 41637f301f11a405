using System;
using System.Collections.Generic;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Collectors
{
	/// <summary>
	/// Numbers the items of one kind registered on the report (1, 2, ...) so the XML writer can
	/// save each once and refer to it by its number.
	/// </summary>
	internal abstract class LocalCollector<T> : Visitor where T : class
	{
		private Dictionary<T, int> _items = new Dictionary<T, int>();

		protected Dictionary<T, int> Items
		{
			get { return _items; }
		}

		protected abstract List<T> GetItems(Report report);

		public override void Process(Report report)
		{
			foreach (T item in GetItems(report))
			{
				if (item != null && !_items.ContainsKey(item))
					_items.Add(item, _items.Count + 1);
			}
		}
	}

	/// <summary>
	/// Numbers the brushes registered on the report for "#BrushN" references.
	/// </summary>
	internal class BrushCollector : LocalCollector<Brush>
	{
		public Dictionary<Brush, int> Brushes
		{
			get { return Items; }
		}

		protected override List<Brush> GetItems(Report report)
		{
			return report.Brushes;
		}
	}

	/// <summary>
	/// Numbers the pens registered on the report for "#PenN" references.
	/// </summary>
	internal class PenCollector : LocalCollector<Pen>
	{
		public Dictionary<Pen, int> Pens
		{
			get { return Items; }
		}

		protected override List<Pen> GetItems(Report report)
		{
			return report.Pens;
		}
	}

	/// <summary>
	/// Numbers the fonts registered on the report for "#FontN" references.
	/// </summary>
	internal class FontCollector : LocalCollector<Font>
	{
		public Dictionary<Font, int> Fonts
		{
			get { return Items; }
		}

		protected override List<Font> GetItems(Report report)
		{
			return report.Fonts;
		}
	}
}
