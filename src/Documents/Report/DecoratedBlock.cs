using System;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Projection;

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Element with a size, borders, margins, paddings and a background.
	/// </summary>
	internal abstract class DecoratedBlock : Block
	{
		protected Width _width;
		protected Height _height;
		protected Borders _borders;
		protected Paddings _paddings;
		protected Background _background;

		private static readonly Borders _noBorders = new Borders();

		protected DecoratedBlock(Report report)
			: base(report)
		{
			_width = new RelativeWidth(100);
			_height = AutoHeight.Instance;
		}

		public virtual Width Width
		{
			get { return _width; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				_width = value;
			}
		}

		public virtual Height Height
		{
			get { return _height; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				_height = value;
			}
		}

		public virtual Borders Borders
		{
			get
			{
				// Created on first read, as areas do, so callers can set single sides.
				if (_borders == null)
					_borders = new Borders();
				return _borders;
			}
			set { _borders = value; }
		}

		/// <summary>
		/// The borders, or no borders while none are set.
		/// </summary>
		public Borders BordersResolved
		{
			get { return _borders ?? _noBorders; }
		}

		public virtual Paddings Paddings
		{
			get
			{
				// Created on first read, as areas do, so callers can set single sides.
				if (_paddings == null)
					_paddings = new Paddings();
				return _paddings;
			}
			set { _paddings = value; }
		}

		/// <summary>
		/// The size the block needs for its content when laid out alone, without page breaks: it
		/// is measured, in the width the report's last section leaves between its page margins
		/// (no limit when there is no section yet), into an unlimited composition and then reset.
		/// </summary>
		public Size Measure()
		{
			float available = Area.MaxHeight;
			if (_report.Sections.Count > 0)
			{
				Section.Section section = _report.Sections[_report.Sections.Count - 1];
				available = section.PageOrientation == PageOrientation.Landscape ? section.PageSize.Height : section.PageSize.Width;
				available -= section.PageMarginsResolved.Left + section.PageMarginsResolved.Right;
			}

			IGraphics graphics = new VirtualGraphics(_report.TTFonts);
			Composition composition = new Composition();
			composition.Width = available;
			composition.Height = Area.MaxHeight;
			composition.ResetScene();
			float natural = GetBounds(composition, graphics).Fit(available);
			composition.Width = natural;
			composition.ResetScene();

			Reset();
			Measure(composition, graphics, MeasureMode.MasterFlush);
			Reset();

			float width = 0;
			float height = composition.ActiveHeight;
			foreach (Area area in composition.Content)
			{
				width = Math.Max(width, area.Left + area.Width + area.MarginsResolved.Right);
				height = Math.Max(height, area.Top + area.Height + area.MarginsResolved.Bottom);
			}
			return new Size(width, height);
		}

		public virtual Background Background
		{
			get
			{
				// Created on first read, as areas do, so callers can set single sides.
				if (_background == null)
					_background = new Background();
				return _background;
			}
			set { _background = value; }
		}
	}
}
