using System;
using Infragistics.Documents.Report.Flow;
namespace Infragistics.Documents.Report.Flow {
	/// <summary>
	/// Provides access to the pattern of the flow.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FlowPattern {
		
		/// <summary>
		/// Pattern for alignment.
		/// </summary>
		private ContentAlignment _alignment;
		
		/// <summary>
		/// Pattern for the border.
		/// </summary>
		private Borders _borders;
		
		/// <summary>
		/// Pattern for the margin.
		/// </summary>
		private Margins _margins;
		
		/// <summary>
		/// Pattern for the padding.
		/// </summary>
		private Paddings _paddings;
		
		/// <summary>
		/// Pattern for the backgrounds.
		/// </summary>
		private Background _background;
		
		/// <summary>
		/// Pattern for the columns.
		/// </summary>
		private ColumnPattern _column;
		
		/// <summary>
		/// Constructs a empty patterns.
		/// </summary>
		public FlowPattern() {
			// The column pattern is created once and has no setter, so callers configure it in
			// place through Column.
			this._alignment = new ContentAlignment();
			this._borders = new Borders();
			this._column = new ColumnPattern();
		}
		
		/// <summary>
		/// Gets or sets the content <see cref="Alignment"/> pattern.
		/// </summary>
		public ContentAlignment Alignment {
			get {
				return this._alignment;
			}
			set {
				if (value == null) {
					throw new System.ArgumentNullException();
				}
				this._alignment = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <see cref="Background"/> pattern.
		/// </summary>
		public Background Background {
			get {
				if (this._background == null) {
					this._background = new Background();
				}
				return this._background;
			}
			set {
				this._background = value;
			}
		}
		
		/// <summary>
		/// Gets access to <see cref="Borders"/> pattern.
		/// </summary>
		public Borders Borders {
			get {
				return this._borders;
			}
			set {
				if (value == null) {
					throw new System.ArgumentNullException();
				}
				this._borders = value;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="ColumnPattern"/> for initial configuration of columns.
		/// </summary>
		public ColumnPattern Column {
			// Edits made through this pattern reach every column of each flow passed to Apply
			// later.
			get {
				return this._column;
			}
		}
		
		/// <summary>
		/// Gets access to total <see cref="Paddings"/>.
		/// </summary>
		public Paddings Paddings {
			// Lazily created; a never-touched value stays null and is applied to the flow as null.
			get {
				if (this._paddings == null) {
					this._paddings = new Paddings();
				}
				return this._paddings;
			}
			set {
				this._paddings = value;
			}
		}
		
		/// <summary>
		/// Gets access to the <see cref="Margins"/>.
		/// </summary>
		public Margins Margins {
			get {
				if (this._margins == null) {
					this._margins = new Margins();
				}
				return this._margins;
			}
			set {
				this._margins = value;
			}
		}
		
		/// <summary>
		/// Applies the pattern to the flow.
		/// </summary>
		public void Apply(IFlow flow) {
			if (flow == null) {
				throw new System.ArgumentNullException("flow");
			}
			// The flow receives the pattern's own instances, so later edits to the pattern can
			// show through in flows already patterned.
			flow.Alignment = this._alignment;
			flow.Borders = this._borders;
			flow.Margins = this._margins;
			flow.Paddings = this._paddings;
			flow.Background = this._background;
			//Iterates through the columns of the flow...
			foreach	(FlowColumn column in ((Infragistics.Documents.Report.Flow.Flow)(flow)).Columns) {
				// Each column of the flow gets the same column pattern, so all columns end up
				// sharing its objects.
				this._column.Apply(column);
			}
		}
	}
}
