using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Shared;

namespace Infragistics.Excel
{
	#region BuiltInStyleType

	/// <summary>The built-in cell styles.</summary>
	internal enum BuiltInStyleType : byte
	{
		Normal = 0,
		RowLevelX = 1,
		ColLevelX = 2,
		Comma = 3,
		Currency = 4,
		Percent = 5,
		Comma0 = 6,
		Currency0 = 7,
		Hyperlink = 8,
		FollowedHyperlink = 9,
	}

	#endregion // BuiltInStyleType

	#region WorkbookStyleCollection

	/// <summary>
	/// The cell styles of a workbook.
	/// </summary>
	[ComVisible( true )]
	public class WorkbookStyleCollection : IEnumerable<WorkbookStyle>, IEnumerable
	{
		private Workbook workbook;
		private List<WorkbookStyle> styles = new List<WorkbookStyle>();

		internal WorkbookStyleCollection( Workbook workbook )
		{
			this.workbook = workbook;
		}

		internal void Add( WorkbookStyle style )
		{
			this.styles.Add( style );
		}

		/// <summary>Gets the number of styles.</summary>
		public int Count
		{
			get { return this.styles.Count; }
		}

		/// <summary>Gets the style at an index.</summary>
		public WorkbookStyle this[ int index ]
		{
			get { return this.styles[ index ]; }
		}

		/// <summary>Gets an enumerator over the styles.</summary>
		public IEnumerator<WorkbookStyle> GetEnumerator()
		{
			return this.styles.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.styles.GetEnumerator();
		}
	}

	#endregion // WorkbookStyleCollection

	#region WorkbookColorCollection

	/// <summary>
	/// The color palette of a workbook: 56 colors at indexes 8 to 63, as the .xls format keeps them.
	/// Colors that are not in the palette are written as the nearest palette color.
	/// </summary>
	[ComVisible( true )]
	public class WorkbookColorCollection : IEnumerable<Color>, IEnumerable
	{
		private static readonly int[] standardColors = new int[]
		{
			0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
			0x800000, 0x008000, 0x000080, 0x808000, 0x800080, 0x008080, 0xC0C0C0, 0x808080,
			0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF,
			0x000080, 0xFF00FF, 0xFFFF00, 0x00FFFF, 0x800080, 0x800000, 0x008080, 0x0000FF,
			0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99, 0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99,
			0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600, 0x666699, 0x969696,
			0x003366, 0x339966, 0x003300, 0x333300, 0x993300, 0x993366, 0x333399, 0x333333,
		};

		internal const int FirstIndex = 8;

		private Workbook workbook;
		private Color[] colors;
		private WorkbookPaletteMode paletteMode = WorkbookPaletteMode.CustomPalette;

		internal WorkbookColorCollection( Workbook workbook )
		{
			this.workbook = workbook;
			this.Reset();
		}

		/// <summary>Gets the number of palette colors.</summary>
		public int Count
		{
			get { return this.colors.Length; }
		}

		/// <summary>Gets or sets a palette color by its position (0 to 55).</summary>
		public Color this[ int index ]
		{
			get { return this.colors[ index ]; }
			set { this.colors[ index ] = value; }
		}

		/// <summary>Gets or sets how colors are mapped to the palette.</summary>
		public WorkbookPaletteMode PaletteMode
		{
			get { return this.paletteMode; }
			set { this.paletteMode = value; }
		}

		internal void AddInternal( int index, Color color )
		{
			if ( index >= 0 && index < this.colors.Length )
				this.colors[ index ] = color;
		}

		/// <summary>Gets an enumerator over the palette colors.</summary>
		public IEnumerator<Color> GetEnumerator()
		{
			return ( (IEnumerable<Color>)this.colors ).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.colors.GetEnumerator();
		}

		/// <summary>Puts the standard colors back.</summary>
		public void Reset()
		{
			this.colors = new Color[ standardColors.Length ];
			for ( int i = 0; i < standardColors.Length; i++ )
				this.colors[ i ] = Color.FromArgb( 255, Color.FromArgb( standardColors[ i ] ) );
		}

		/// <summary>
		/// Gets the color of a palette index as the format numbers them: 0-7 are the first eight
		/// colors again, 8-63 the palette; other indexes are system colors and give no color.
		/// </summary>
		internal Color GetColor( int index )
		{
			if ( index >= 0 && index < FirstIndex )
				return Color.FromArgb( 255, Color.FromArgb( standardColors[ index ] ) );

			index -= FirstIndex;
			if ( index >= 0 && index < this.colors.Length )
				return this.colors[ index ];

			return Color.Empty;
		}

		/// <summary>Gets the palette index of the color nearest to a color.</summary>
		internal int GetIndex( Color color )
		{
			int best = 0;
			int bestDistance = int.MaxValue;
			for ( int i = 0; i < this.colors.Length; i++ )
			{
				Color candidate = this.colors[ i ];
				int dr = candidate.R - color.R;
				int dg = candidate.G - color.G;
				int db = candidate.B - color.B;
				int distance = dr * dr + dg * dg + db * db;
				if ( distance < bestDistance )
				{
					bestDistance = distance;
					best = i;
					if ( distance == 0 )
						break;
				}
			}
			return best + FirstIndex;
		}
	}

	#endregion // WorkbookColorCollection

	#region CustomView

	/// <summary>
	/// A named set of display, print and window settings of the workbook.
	/// </summary>
	[ComVisible( true )]
	public class CustomView
	{
		private Workbook workbook;
		private string name;
		private Guid id = Guid.NewGuid();
		private bool savePrintOptions;
		private bool saveHiddenRowsAndColumns;
		private WorkbookWindowOptions windowOptions;
		private Dictionary<Worksheet, CustomViewDisplayOptions> displayOptions = new Dictionary<Worksheet, CustomViewDisplayOptions>();
		private Dictionary<Worksheet, PrintOptions> printOptions = new Dictionary<Worksheet, PrintOptions>();
		private Dictionary<Worksheet, HiddenRowCollection> hiddenRows = new Dictionary<Worksheet, HiddenRowCollection>();
		private Dictionary<Worksheet, HiddenColumnCollection> hiddenColumns = new Dictionary<Worksheet, HiddenColumnCollection>();

		internal CustomView( Workbook workbook, string name, bool savePrintOptions, bool saveHiddenRowsAndColumns )
		{
			this.workbook = workbook;
			this.name = name;
			this.savePrintOptions = savePrintOptions;
			this.saveHiddenRowsAndColumns = saveHiddenRowsAndColumns;
			this.windowOptions = new WorkbookWindowOptions( workbook );
		}

		/// <summary>Gets the name.</summary>
		public string Name { get { return this.name; } }

		/// <summary>Gets whether print options are part of the view.</summary>
		public bool SavePrintOptions { get { return this.savePrintOptions; } }

		/// <summary>Gets whether hidden rows and columns are part of the view.</summary>
		public bool SaveHiddenRowsAndColumns { get { return this.saveHiddenRowsAndColumns; } }

		/// <summary>Gets the window options of the view.</summary>
		public WorkbookWindowOptions WindowOptions { get { return this.windowOptions; } }

		internal Guid Id
		{
			get { return this.id; }
			set { this.id = value; }
		}

		/// <summary>Gets the display options of a worksheet in this view.</summary>
		public CustomViewDisplayOptions GetDisplayOptions( Worksheet worksheet )
		{
			CustomViewDisplayOptions options;
			if ( this.displayOptions.TryGetValue( worksheet, out options ) == false )
			{
				options = new CustomViewDisplayOptions( worksheet );
				options.InitializeFrom( worksheet.DisplayOptions );
				this.displayOptions.Add( worksheet, options );
			}
			return options;
		}

		/// <summary>Gets the print options of a worksheet in this view.</summary>
		public PrintOptions GetPrintOptions( Worksheet worksheet )
		{
			if ( this.savePrintOptions == false )
				return null;

			PrintOptions options;
			if ( this.printOptions.TryGetValue( worksheet, out options ) == false )
			{
				options = new PrintOptions();
				this.printOptions.Add( worksheet, options );
			}
			return options;
		}

		/// <summary>Gets the rows of a worksheet hidden in this view.</summary>
		public HiddenRowCollection GetHiddenRows( Worksheet worksheet )
		{
			if ( this.saveHiddenRowsAndColumns == false )
				return null;

			HiddenRowCollection rows;
			if ( this.hiddenRows.TryGetValue( worksheet, out rows ) == false )
			{
				rows = new HiddenRowCollection();
				this.hiddenRows.Add( worksheet, rows );
			}
			return rows;
		}

		/// <summary>Gets the columns of a worksheet hidden in this view.</summary>
		public HiddenColumnCollection GetHiddenColumns( Worksheet worksheet )
		{
			if ( this.saveHiddenRowsAndColumns == false )
				return null;

			HiddenColumnCollection columns;
			if ( this.hiddenColumns.TryGetValue( worksheet, out columns ) == false )
			{
				columns = new HiddenColumnCollection();
				this.hiddenColumns.Add( worksheet, columns );
			}
			return columns;
		}
	}

	#endregion // CustomView

	#region CustomViewCollection

	/// <summary>
	/// The custom views of a workbook.
	/// </summary>
	[ComVisible( true )]
	public class CustomViewCollection : IEnumerable<CustomView>, IEnumerable
	{
		private Workbook workbook;
		private List<CustomView> views = new List<CustomView>();

		internal CustomViewCollection( Workbook workbook )
		{
			this.workbook = workbook;
		}

		/// <summary>Adds a custom view with the current settings.</summary>
		public CustomView Add( string name, bool savePrintOptions, bool saveHiddenRowsAndColumns )
		{
			CustomView view = new CustomView( this.workbook, name, savePrintOptions, saveHiddenRowsAndColumns );
			this.views.Add( view );
			return view;
		}

		/// <summary>Gets the number of views.</summary>
		public int Count
		{
			get { return this.views.Count; }
		}

		/// <summary>Gets the view with an id, or null.</summary>
		internal CustomView this[ Guid id ]
		{
			get
			{
				foreach ( CustomView view in this.views )
				{
					if ( view.Id == id )
						return view;
				}
				return null;
			}
		}

		/// <summary>Gets the view at an index.</summary>
		public CustomView this[ int index ]
		{
			get { return this.views[ index ]; }
		}

		/// <summary>Gets an enumerator over the views.</summary>
		public IEnumerator<CustomView> GetEnumerator()
		{
			return this.views.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.views.GetEnumerator();
		}
	}

	#endregion // CustomViewCollection
}
