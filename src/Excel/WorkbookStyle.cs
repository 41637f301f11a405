using System;
using System.Runtime.InteropServices;
using Infragistics.Excel;

namespace Infragistics.Excel
{
	#region WorkbookStyle

	/// <summary>
	/// Represents a workbook style.
	/// </summary>
	/// <remarks>
	/// <p class="body">An instance of this class can represent a built-in style or a user-defined one.
	/// A style can apply any number of different formatting properties, e.g. it can impose a number 
	/// format or that the header text should be bold and uppercase.</p>
	/// </remarks>
	[ComVisible(true)]
	public abstract class WorkbookStyle
	{
		#region Private Members

		private WorksheetCellFormatProxy styleFormat;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Accepts a raw format data element, a proxy (whose element is used) or anything else. A
		/// null or unrecognised format falls back to the workbook's default cell format element,
		/// because both "as" casts yield null.
		/// </summary>
		internal WorkbookStyle( Workbook workbook, IWorksheetCellFormat styleFormat, bool resolveFormat )
		{
			WorksheetCellFormatData aux = styleFormat as WorksheetCellFormatData;
			if ( aux == null )
			{
				WorksheetCellFormatProxy proxy = styleFormat as WorksheetCellFormatProxy;
				if ( proxy != null )
					aux = proxy.Element;
				else
					aux = workbook.CellFormats.DefaultElement;
			}

            // Only a resolving style passes the workbook's CellFormats collection to the new
            // proxy; otherwise the proxy gets null for it.
            if (resolveFormat)
                this.styleFormat = new WorksheetCellFormatProxy(aux, workbook.CellFormats, workbook);
            else
                this.styleFormat = new WorksheetCellFormatProxy(aux, null, workbook);

			// Every style's proxy is flagged as a style format, whichever constructor path created
			// it.
			this.styleFormat.Style = true;
		}


		#endregion //Constructor

		#region Public Properties

		/// <summary>
		/// Returns the name of the style.
		/// </summary>
		public abstract string Name { get; }

		#endregion //Public Properties

		#region Public Methods

        /// <summary>
        /// Returns the object that controls this style's cell format properties.
        /// </summary>
		public IWorksheetCellFormat StyleFormat
		{
			get
			{
				return this.StyleFormatInternal;
			}
		}

        #endregion //Public Methods

        #region Internal Properties

        internal WorksheetCellFormatProxy StyleFormatInternal
		{
			get
			{
				return this.styleFormat;
			}
		}

		#endregion // Internal Properties

        #region Methods

        /// <summary>
        /// Called when the style leaves its collection, so that its format proxy is unrooted along
        /// with it.
        /// </summary>
        internal void OnRemovedFromCollection()
        {
            this.styleFormat.OnUnrooted();
        }

        #endregion // Methods
    }

	#endregion //WorkbookStyle

	#region WorkbookBuiltInStyle

	/// <summary>
	/// Represents a built-in workbook style.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("Built in style: {Name,nq}")]
	internal class WorkbookBuiltInStyle : WorkbookStyle
	{
		#region Private Members

		private BuiltInStyleType type;
		private byte outlineLevel;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// This overload always resolves the format against the workbook's CellFormats collection.
		/// </summary>
		internal WorkbookBuiltInStyle( Workbook workbook, IWorksheetCellFormat styleFormat, 
			BuiltInStyleType type, byte  outlineLevel )
			: this( workbook, styleFormat, type, outlineLevel, true )
		{
		}

		internal WorkbookBuiltInStyle( Workbook workbook, IWorksheetCellFormat styleFormat, 
			BuiltInStyleType type, byte  outlineLevel, bool resolveFormat )
			: base(workbook, styleFormat, resolveFormat)
		{
			this.type = type;
			this.outlineLevel = outlineLevel;
		}
		#endregion //Constructor

		#region Base class overrides

		#region Name

		/// <summary>
		/// Returns the name of the style.
		/// </summary>
		public override string Name
		{
			get
			{
				// Outline-level styles build their name from the type and the level. For example,
				// RowLevelX with level 2 gives "RowLevel 2". Every other type uses its enum member
				// name.
				if ( this.type == BuiltInStyleType.RowLevelX )
					return "RowLevel " + this.outlineLevel;

				if ( this.type == BuiltInStyleType.ColLevelX )
					return "ColLevel " + this.outlineLevel;
                
				return this.type.ToString();
			}
		}

		#endregion //Name

		#endregion //Base class overrides

		#region Public Properties

		#region OutlineLevel

		/// <summary>
		/// Returns the outline level associated with this built-in workbook style.
		/// </summary>
		/// <remarks>
		/// <p class="body">This value will always be greater than or equal to zero and less than seven. It
		/// is used to represent the row level or column at which this style should be applied if its
		/// <see cref="Type"/> is <see cref="BuiltInStyleType.RowLevelX"/> or <see cref="BuiltInStyleType.ColLevelX"/>.</p>
		/// </remarks>
		/// <seealso cref="Type"/>
		/// <seealso cref="BuiltInStyleType"/>
		/// <seealso cref="WorkbookRowProperties.OutlineLevel"/>
		public byte OutlineLevel
		{
			get
			{
				return this.outlineLevel;
			}
		}

		#endregion //OutlineLevel 

		#region Type

		/// <summary>
		/// Returns the type of built-in style this instance represents.
		/// </summary>
		/// <seealso cref="OutlineLevel"/>
		internal BuiltInStyleType Type
		{
			get
			{
				return this.type;
			}
		}

		#endregion //Type
		#endregion //Public Properties
	}

	#endregion //WorkbookBuiltInStyle

	#region WorkbookUserDefinedStyle

	/// <summary>
	/// Represents a user-defined style.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("User defined style: {Name,nq}")]
	internal class WorkbookUserDefinedStyle : WorkbookStyle
	{
		#region Private Members

		private string name;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// User-defined styles always resolve their format. The name is stored as given, without
		/// any check.
		/// </summary>
		internal WorkbookUserDefinedStyle( Workbook workbook, IWorksheetCellFormat styleFormat, string name )
			: base( workbook, styleFormat, true )
		{
			this.name = name;
		}

		#endregion //Constructor

		#region Public Properties

		#region Name

		/// <summary>
		/// Returns the name of the style.
		/// </summary>
		public override string Name
		{
			get
			{
				return this.name;
			}
		}

		#endregion //Name

		#endregion //Public Properties
	}

	#endregion //WorkbookUserDefinedStyle
}
