using System;
using Infragistics.Documents.Report.Flow;
namespace Infragistics.Documents.Report.Flow {
	
	/// <summary>
	/// Provides access to the pattern of the column.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ColumnPattern {
		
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
		/// Constructs a empty patterns.
		/// </summary>
		public ColumnPattern() {
			// Alignment and borders start non-null and their setters reject null, so Apply always
			// hands the column a real object for these two.
			this._alignment = new ContentAlignment();
			this._borders = new Borders();
		}
		
		/// <summary>
		/// Gets or sets the content <see cref="Alignment"/> pattern.
		/// </summary>
		public ContentAlignment Alignment {
			get {
				return this._alignment;
			}
			// Null is refused here because the constructor promises a value that Apply passes on
			// unchecked.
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
			// Created lazily on first read; until then the field stays null and Apply passes null
			// to the column.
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
		/// Gets access to total <see cref="Paddings"/>.
		/// </summary>
		public Paddings Paddings {
			// Lazy like Background: a pattern whose paddings were never read or set applies null
			// paddings.
			get {
				if (this._paddings == null) {
					this._paddings = new Paddings();
				}
				return this._paddings;
			}
			// Unlike Alignment and Borders, null is accepted here and resets the lazy state.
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
		/// Applies the pattern to the column.
		/// </summary>
		public void Apply(IFlowColumn column) {
			if (column == null) {
				throw new System.ArgumentNullException("column");
			}
			// The same instances are assigned, not copies, so one pattern applied to many columns
			// shares these objects with all of them.
			column.Alignment = this._alignment;
			column.Borders = this._borders;
			column.Margins = this._margins;
			column.Paddings = this._paddings;
			column.Background = this._background;
		}
	}
}
