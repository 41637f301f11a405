/*
 * Records where a drawing object is anchored in a worksheet: a start and an end cell position, a
 * pointer to whichever of the two is being filled, and how the object moves with cells. Each
 * position is a row and column index plus offsets into that cell, and all four start at -1 until
 * assigned.
 */
using Microsoft.VisualBasic;
using System.Drawing;
using Infragistics.Excel;

namespace Infragistics.Excel.Serialization.Excel2007
{
	internal class CellAnchor
	{
		private bool hasBeenAssigned;
		private CellPosition cellPosFrom;
		private CellPosition cellPosTo;
		private CellPosition currentCellPos;
		private ShapePositioningMode positioningMode = ShapePositioningMode.MoveWithCells;

		/// <summary>
		/// The from position has not been created yet, so this copies the field as it stands rather
		/// than forcing creation through CellPosFrom.
		/// </summary>
		public CellAnchor()
		{
			currentCellPos = cellPosFrom;
		}

		#region API

		public bool HasBeenAssigned
		{
			get
			{
				return hasBeenAssigned;
			}
			set
			{
				hasBeenAssigned = value;
			}
		}

		/// <summary>
		/// Created lazily on first read, so callers always get an instance they can fill in.
		/// </summary>
		public CellPosition CellPosFrom
		{
			get
			{
				if (cellPosFrom == null)
				{
					cellPosFrom = new CellPosition();
				}
				return cellPosFrom;
			}
		}

		public CellPosition CellPosTo
		{
			get
			{
				if (cellPosTo == null)
				{
					cellPosTo = new CellPosition();
				}
				return cellPosTo;
			}
		}

		/// <summary>
		/// When nothing has been set, this falls back to the from position's field as it stands,
		/// not through the lazily creating property.
		/// </summary>
		public CellPosition CurrentCellPos
		{
			get
			{
				if (currentCellPos == null)
				{
					currentCellPos = cellPosFrom;
				}
				return currentCellPos;
			}
			set
			{
				currentCellPos = value;
			}
		}

		public ShapePositioningMode PositioningMode
		{
			get { return positioningMode; }
			set { positioningMode = value; }
		}

		#endregion

		internal class CellPosition
		{
			private int row = -1;
			private int col = -1;
			private long rowOffset = -1;
			private long colOffset = -1;

			#region API

			public int Row
			{
				get
				{
					return row;
				}
				set
				{
					row = value;
				}
			}

			public int Col
			{
				get
				{
					return col;
				}
				set
				{
					col = value;
				}
			}

			public long RowOffset
			{
				get
				{
					return rowOffset;
				}
				set
				{
					rowOffset = value;
				}
			}

			public long ColOffset
			{
				get
				{
					return colOffset;
				}
				set
				{
					colOffset = value;
				}
			}

			/// <summary>
			/// A fresh position holds -1 in every field, so this stays false until all four values
			/// have been set to zero or more.
			/// </summary>
			public bool HasValue
			{
				get { return this.col >= 0 && this.colOffset >= 0 && this.row >= 0 && this.rowOffset >= 0; }
			}

			#endregion

			/// <summary>
			/// Treats the point as percentages of the cell's size. For example, X = 50 in a column
			/// 1440 twips wide gives 0.5 × 1440 = 720 twips, which is then converted to the stored
			/// column offset.
			/// </summary>
			public void FromWorksheetCellAndPosition(WorksheetCell cell, PointF position)
			{
				this.col = cell.ColumnIndex;
				this.row = cell.RowIndex;
				Worksheet worksheet = cell.Worksheet;
				int width = worksheet.GetColumnWidthInTwips(col);
				int height = worksheet.GetRowHeightInTwips(row);

				float posAsPcOfColWidth = position.X / 100;
				float posAsPcOfRowHeight = position.Y / 100;

				// The cast to int truncates the fractional twips before the conversion.
				this.colOffset = Utilities.TwipsToEMU((int)(posAsPcOfColWidth * width));
				this.rowOffset = Utilities.TwipsToEMU((int)(posAsPcOfRowHeight * height));
			}
		}
	}
}
