/*
 * A shared base for quick table cells that holds their styling, column span and the width assigned
 * for layout. The public style getters create a per-cell object on first read. The internal
 * Resolved getters instead return a shared static default when nothing is set, so reading them
 * during layout allocates nothing.
 */
namespace Infragistics.Documents.Report.QuickTable
{
	using Infragistics.Documents.Graphics;
	using Infragistics.Documents.Report.Projection;

	internal abstract class QuickTableCell : Element
	{
		private static Margins DefaultMargins = new Margins();

		private static ContentAlignment DefaultAlignment = new ContentAlignment();

		private static Borders DefaultBorders = new Borders();

		protected ContentAlignment _alignment;

		protected Borders _borders;

		private Margins _margins;

		protected Paddings _paddings;

		protected Background _background;

		protected int _colSpan;
		/// <summary>
		/// Width given to the cell for the current layout; subclasses size their content from it,
		/// and Reset sets it back to 0.
		/// </summary>
		protected float _activeWidth;

		public QuickTableCell(Report report) : base(report)
		{
			this._colSpan = 1;
		}

		public float ActiveWidth
		{
			get
			{
				return this._activeWidth;
			}
			set
			{
				this._activeWidth = value;
			}
		}

		public ContentAlignment Alignment
		{
			get
			{
				if (this._alignment == null)
				{
					this._alignment = new ContentAlignment();
				}
				return this._alignment;
			}
			set
			{
				this._alignment = value;
			}
		}

		/// <summary>
		/// Unlike Alignment, reading this creates no instance; changing the shared default it may
		/// return would affect every cell that has no alignment of its own.
		/// </summary>
		internal ContentAlignment AlignmentResolved
		{
			get
			{
				if (this._alignment == null)
				{
					return DefaultAlignment;
				}
				else
				{
					return this._alignment;
				}
			}
		}

		public Background Background
		{
			get
			{
				if (this._background == null)
				{
					this._background = new Background();
				}
				return this._background;
			}
			set
			{
				this._background = value;
			}
		}

		public Borders Borders
		{
			get
			{
				if (this._borders == null)
				{
					this._borders = new Borders();
				}
				return this._borders;
			}
			set
			{
				this._borders = value;
			}
		}

		internal Borders BordersResolved
		{
			get
			{
				if (this._borders == null)
				{
					return DefaultBorders;
				}
				else
				{
					return this._borders;
				}
			}
		}

		public int ColSpan
		{
			get
			{
				return this._colSpan;
			}
			set
			{
				// A span below 1 is rejected; the constructor sets the default of 1.
				if (value < 1)
				{
					throw new System.ArgumentOutOfRangeException(null, "[1, ...]");
				}
				this._colSpan = value;
			}
		}

		public Paddings Paddings
		{
			get
			{
				if (this._paddings == null)
				{
					this._paddings = new Paddings();
				}
				return this._paddings;
			}
			set
			{
				this._paddings = value;
			}
		}

		public Margins Margins
		{
			get
			{
				if (this._margins == null)
				{
					this._margins = new Margins();
				}
				return this._margins;
			}
			set
			{
				this._margins = value;
			}
		}

		internal Margins MarginsResolved
		{
			get
			{
				if (this._margins == null)
				{
					return DefaultMargins;
				}
				else
				{
					return this._margins;
				}
			}
		}

		/// <summary>
		/// Does nothing by default; cells that arrange their content override it.
		/// </summary>
		public virtual void Align(Area area)
		{
		}

		public override void Reset()
		{
			this._activeWidth = 0f;
			base.Reset();
		}
	}
}
