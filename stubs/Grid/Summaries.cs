// Stand-in for the summary values of the absent UltraWinGrid control: SummaryValue, SummaryValuesCollection and
// SummaryDisplayAreaContext. A band's SummarySettings are computed over the rows of each rows collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Infragistics.Win.UltraWinGrid
{
	public class SummaryValue
	{
		private readonly SummarySettings settings;
		private readonly RowsCollection rows;

		internal SummaryValue(SummarySettings settings, RowsCollection rows)
		{
			this.settings = settings;
			this.rows = rows;
		}

		public SummarySettings SummarySettings { get { return this.settings; } }

		/// <summary>The summary computed over the data rows of the collection (through its group-by rows).</summary>
		public object Value
		{
			get
			{
				UltraGridColumn col = this.settings.SourceColumn;
				int count = 0;
				decimal sum = 0;
				object min = null, max = null;
				foreach (UltraGridRow r in this.rows.GetAllDataRows(this.settings.Band))
				{
					object v = col == null ? null : r.GetCellValue(col);
					if (this.settings.SummaryType == SummaryType.Count) { count++; continue; }
					if (v == null || v is DBNull) continue;
					count++;
					if (min == null || RowsCollection.CompareValues(v, min) < 0) min = v;
					if (max == null || RowsCollection.CompareValues(v, max) > 0) max = v;
					if (v is IConvertible && !(v is string) && !(v is DateTime) && !(v is bool))
						sum += Convert.ToDecimal(v, CultureInfo.InvariantCulture);
				}
				// Only count, sum, average, minimum and maximum are computed; any other summary
				// type, such as a custom one, gives null here, while the library computes it.
				switch (this.settings.SummaryType)
				{
					case SummaryType.Count: return count;
					case SummaryType.Sum: return sum;
					case SummaryType.Average: return count == 0 ? (object)null : sum / count;
					case SummaryType.Minimum: return min;
					case SummaryType.Maximum: return max;
					default: return null;
				}
			}
		}

		/// <summary>The value formatted with the settings' DisplayFormat.</summary>
		public string SummaryText
		{
			get
			{
				object v = this.Value;
				return string.Format(CultureInfo.CurrentCulture, this.settings.DisplayFormat ?? "{0}", v);
			}
		}

		public void ResolveAppearance(UltraGridSummaryRow summaryRow, ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			if (this.settings.Appearance != null)
				this.settings.Appearance.MergeData(ref appData, ref flags);
			UltraGridLayout layout = this.settings.Band.Layout;
			if (layout != null && layout.HasOverrideInternal && layout.Override.HasSummaryValueAppearance)
				layout.Override.SummaryValueAppearance.MergeData(ref appData, ref flags);
			GridAppearance.MergeHeaderDefaults(ref appData, ref flags, layout == null ? null : layout.Grid);
		}
	}

	public class SummaryValuesCollection : IEnumerable<SummaryValue>, IEnumerable
	{
		private readonly RowsCollection rows;
		private readonly List<SummaryValue> items = new List<SummaryValue>();

		internal SummaryValuesCollection(RowsCollection rows)
		{
			this.rows = rows;
			if (rows.Band != null)
				foreach (SummarySettings s in rows.Band.Summaries)
					this.items.Add(new SummaryValue(s, rows));
		}

		public int Count { get { return this.items.Count; } }
		public SummaryValue this[int index] { get { return this.items[index]; } }

		/// <summary>The index-th summary shown under the column (UseSummaryPositionColumn) or at a fixed position.</summary>
		public SummaryValue GetSummaryValueFromPosition(SummaryPosition position, UltraGridColumn column, int index)
		{
			return this.GetSummaryValueFromPosition(position, column, index, null);
		}

		public SummaryValue GetSummaryValueFromPosition(SummaryPosition position, UltraGridColumn column, int index, UltraGridSummaryRow summaryRow)
		{
			int n = 0;
			foreach (SummaryValue v in this.items)
			{
				// Only column-bound summaries are found: a fixed position such as left, centre or
				// right never matches and returns null, and the summary row argument is ignored,
				// while the library returns the summaries placed at that position.
				bool match = position == SummaryPosition.UseSummaryPositionColumn ? v.SummarySettings.SourceColumn == column : false;
				if (!match) continue;
				if (n++ == index) return v;
			}
			return null;
		}

		/// <summary>The height of the footer's summary lines: one line per summary, as many as the column holding most.</summary>
		public int GetFixedFooterAreaHeight(UltraGridSummaryRow summaryRow)
		{
			Dictionary<UltraGridColumn, int> perColumn = new Dictionary<UltraGridColumn, int>();
			int lines = 0;
			foreach (SummaryValue v in this.items)
			{
				UltraGridColumn c = v.SummarySettings.SourceColumn;
				if (c == null) continue;
				int n;
				perColumn.TryGetValue(c, out n);
				perColumn[c] = ++n;
				lines = Math.Max(lines, n);
			}
			return lines * this.GetFixedSummaryLineHeight(0, summaryRow);
		}

		/// <summary>The footer shows one line per summary a column holds, no caption line.</summary>
		public int GetCaptionAreaHeight(UltraGridSummaryRow summaryRow) { return 0; }
		public int GetFreeFormFooterAreaHeight(UltraGridSummaryRow summaryRow) { return 0; }
		public int GetFreeFormSummaryLineHeight(int index, UltraGridSummaryRow summaryRow) { return 18; }
		/// <summary>
		/// The footer caption is empty and its area has no height in this stub, where the library
		/// shows a resolved caption above the summaries.
		/// </summary>
		public string SummaryFooterCaptionResolved { get { return string.Empty; } }

		public void ResolveSummaryFooterAppearance(UltraGridSummaryRow summaryRow, ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			UltraGridLayout layout = this.rows.Band != null ? this.rows.Band.Layout : null;
			if (layout != null && layout.HasOverrideInternal && layout.Override.HasSummaryFooterAppearance)
				layout.Override.SummaryFooterAppearance.MergeData(ref appData, ref flags);
			GridAppearance.MergeHeaderDefaults(ref appData, ref flags, layout == null ? null : layout.Grid);
		}

		public void ResolveSummaryFooterCaptionAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			UltraGridLayout layout = this.rows.Band != null ? this.rows.Band.Layout : null;
			if (layout != null && layout.HasOverrideInternal && layout.Override.HasSummaryFooterCaptionAppearance)
				layout.Override.SummaryFooterCaptionAppearance.MergeData(ref appData, ref flags);
			GridAppearance.MergeHeaderDefaults(ref appData, ref flags, layout == null ? null : layout.Grid);
		}
		/// <summary>
		/// Every summary line is a fixed 18 pixels high here; the library sizes the lines from the
		/// summaries' appearance.
		/// </summary>
		public int GetFixedSummaryLineHeight(int index, UltraGridSummaryRow summaryRow) { return 18; }

		public IEnumerator<SummaryValue> GetEnumerator() { return this.items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }
	}

	/// <summary>Where a summary row sits (the stand-in grid shows summaries in a footer below the rows).</summary>
	public class SummaryDisplayAreaContext
	{
		private readonly bool top;
		private readonly UltraGridGroupByRow groupByRow;

		private SummaryDisplayAreaContext(bool top, UltraGridGroupByRow groupByRow) { this.top = top; this.groupByRow = groupByRow; }

		public static readonly SummaryDisplayAreaContext BottomScrollingSummariesContext = new SummaryDisplayAreaContext(false, null);

		internal class EqualityComparerWithoutGroupByRowContext : IEqualityComparer<SummaryDisplayAreaContext>
		{
			public bool Equals(SummaryDisplayAreaContext x, SummaryDisplayAreaContext y) { return x.top == y.top; }
			public int GetHashCode(SummaryDisplayAreaContext obj) { return obj.top ? 1 : 0; }
		}
	}
}
