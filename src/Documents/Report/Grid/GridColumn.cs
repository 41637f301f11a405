/*
 * A grid column element that carries a width rule (maximum width by default), optional horizontal
 * margins and an active width assigned from outside. It has no children, so Process only enters
 * and exits it, and Reset clears only the active width.
 */
using System;

namespace Infragistics.Documents.Report.Grid
{
	internal class GridColumn : Element, IGridColumn
	{
		/// <summary>
		/// The grid passed here is kept as Grid, separate from Parent, which only InitializeParent
		/// sets.
		/// </summary>
		public GridColumn(Report report, Grid grid)
			: base(report)
		{
			this._grid = grid;
			this._width = MaxWidth.Instance;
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
		public Grid Grid
		{
			get
			{
				return this._grid;
			}
		}
		public IGrid Parent
		{
			get
			{
				return this.parent;
			}
		}
		public HorizontalMargins Margins
		{
			get
			{
				if (this._margins == null)
				{
					this._margins = new HorizontalMargins();
				}
				return this._margins;
			}
			set
			{
				this._margins = value;
			}
		}
		/// <summary>
		/// Returns one static default shared by all columns when no margins were set, without
		/// allocating.
		/// </summary>
		internal HorizontalMargins MarginsResolved
		{
			get
			{
				if (this._margins == null)
				{
					return GridColumn.DefaultMargins;
				}
				return this._margins;
			}
		}
		public Width Width
		{
			get
			{
				return this._width;
			}
			// Rejects null so a width rule is always present.
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException();
				}
				this._width = value;
			}
		}
		public void InitializeParent(IGrid parent)
		{
			if (parent == null)
			{
				throw new System.ArgumentNullException("parent");
			}
			this.parent = parent;
		}

		public override void Process(Visitor visitor)
		{
			visitor.Process(this);
			visitor.Exit(this);
		}
		/// <summary>
		/// Clears only the active width; the width rule and margins stay.
		/// </summary>
		public override void Reset()
		{
			this._activeWidth = 0f;
		}
		public override ElementType Type
		{
			get
			{
				return ElementType.GridColumn;
			}
		}
		private static HorizontalMargins DefaultMargins = new HorizontalMargins();
		private Grid _grid;
		private Width _width;
		private HorizontalMargins _margins;
		private float _activeWidth;
		private IGrid parent;
	}
}
