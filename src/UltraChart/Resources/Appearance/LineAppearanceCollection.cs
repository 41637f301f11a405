using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Defines a collection of <see cref="LineAppearance"/> objects.  The Array is contained by a <see cref="LineAppearanceCollection"/> object
	/// </summary>
	[Editor( "Infragistics.UltraChart.Resources.Editor.LineAppearanceCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor) )]
	[ComVisible(true)]
	public class LineAppearanceCollection : ChartCollectionBase
	{
		/// <summary>
		/// Creates a new instance of the LineAppearanceCollection class.
		/// </summary>
		public LineAppearanceCollection() : this( null )
		{
		}

		/// <summary>
		/// Creates a new instance of the LineAppearanceCollection class.
		/// </summary>
		/// <param name="chartComponent">The chart component instance to which this collection belongs.</param>
		public LineAppearanceCollection( IChartComponent chartComponent )
			: base( chartComponent )
		{
		}

		/// <summary>
		/// Add the given line appearance to the end of the collection.
		/// </summary>
		/// <param name="item">The line appearance.</param>
		/// <returns>The zero based index of the line appearance just added</returns>
		public int Add( LineAppearance item )
		{
			// Returns the zero-based index that AddItem assigns.
			return AddItem( item );
		}

		/// <summary>
		/// Property accessor for the line appearance at the given index.  
		/// </summary>
		public LineAppearance this[int index]
		{
			// The "as" cast returns null for an item that is not a LineAppearance.
			get { return this.GetItem(index) as LineAppearance; }
			set { this.SetItem(index, value ); }
		}

		/// <summary>
		/// Returns a the LineAppearance from the given key.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public virtual LineAppearance FromKey( string key )
		{
			// A linear scan where the first match wins. Duplicate keys hide the later items.
			foreach ( LineAppearance appearance in this )
			{
				// String equality is ordinal and case-sensitive. A null key matches the first item
				// whose Key is null.
				if ( appearance.Key == key )
					return appearance;
			}
			// Null means no item has this key.
			return null;
		}
	}
}
