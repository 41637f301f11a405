using System;
using System.Collections.Generic;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Collectors
{
	/// <summary>
	/// Numbers the brushes registered on the report (1, 2, ...) so the XML writer can save each
	/// once and refer to it as "#BrushN".
	/// </summary>
	internal class BrushCollector : Visitor
	{
		private Dictionary<Brush, int> _brushes = new Dictionary<Brush, int>();

		public Dictionary<Brush, int> Brushes
		{
			get { return _brushes; }
		}

		public override void Process(Report report)
		{
			foreach (Brush brush in report.Brushes)
			{
				if (brush != null && !_brushes.ContainsKey(brush))
					_brushes.Add(brush, _brushes.Count + 1);
			}
		}
	}

	/// <summary>
	/// Numbers the pens registered on the report for "#PenN" references.
	/// </summary>
	internal class PenCollector : Visitor
	{
		private Dictionary<Pen, int> _pens = new Dictionary<Pen, int>();

		public Dictionary<Pen, int> Pens
		{
			get { return _pens; }
		}

		public override void Process(Report report)
		{
			foreach (Pen pen in report.Pens)
			{
				if (pen != null && !_pens.ContainsKey(pen))
					_pens.Add(pen, _pens.Count + 1);
			}
		}
	}

	/// <summary>
	/// Numbers the fonts registered on the report for "#FontN" references.
	/// </summary>
	internal class FontCollector : Visitor
	{
		private Dictionary<Font, int> _fonts = new Dictionary<Font, int>();

		public Dictionary<Font, int> Fonts
		{
			get { return _fonts; }
		}

		public override void Process(Report report)
		{
			foreach (Font font in report.Fonts)
			{
				if (font != null && !_fonts.ContainsKey(font))
					_fonts.Add(font, _fonts.Count + 1);
			}
		}
	}
}
