#region Using directives

using System;
using System.Text;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Excel
{
	/// <summary>
	/// Proxy over a cached WorksheetCellFormatData element. Every setter compares against the
	/// current element value first, so assigning the value already held never reaches
	/// BeforeSet/AfterSet.
	/// </summary>
	internal class WorksheetCellFormatProxy : GenericCacheElementProxy<WorksheetCellFormatData>, IWorksheetCellFormat
	{
		/// <summary>
		/// Null until Font is first read, then the same accessor is returned on later reads.
		/// </summary>
		private WorkbookFontOwnerAccessor					fontAccessor;

		#region Constructor

		/// <summary>
		/// The other overload starts the proxy on the collection's DefaultElement.
		/// </summary>
		public WorksheetCellFormatProxy( WorksheetCellFormatData target, GenericCachedCollection<WorksheetCellFormatData> parentCollection, Workbook workbook )
			:
			base( target, parentCollection, workbook )
		{
		}

		/// <param name="parentCollection">The collection this format will be a member of.</param>
		/// <param name="workbook">The parent workbook.</param>
		public WorksheetCellFormatProxy( GenericCachedCollection<WorksheetCellFormatData> parentCollection, Workbook workbook )
			:
			this( parentCollection.DefaultElement, parentCollection, workbook )
		{
		}

		#endregion // Constructor

		#region IWorksheetCellFormat Members

		#region SetFormatting
		/// <summary>
		/// Copies the source formatting properties and applies them to this instance.
		/// </summary>
		public void SetFormatting( IWorksheetCellFormat source )
		{
			// A null source is rejected before any type check.
			if( source == null )
				throw new ArgumentNullException( "source", SR.GetString( "LE_ArgumentNullException_SourceFormatting" ) );

			// A data element from the same workbook is adopted directly through SetToElement
			// instead of being copied property by property. One from another workbook throws
			// ArgumentException.
			WorksheetCellFormatData sourceData = source as WorksheetCellFormatData;
			if ( sourceData != null )
			{
				if ( sourceData.Workbook != this.Workbook )
					throw new ArgumentException( SR.GetString( "LE_ArgumentException_FormatFromOtherWorkbook" ), "source" );

				SetToElement(sourceData);

				// Returns before the BeforeSet/AfterSet path, which is only for sources that are
				// neither data elements nor proxies.
				return;
			}

			// A proxy source is handled like a data element, using the element it wraps. The same
			// workbook check applies.
			WorksheetCellFormatProxy sourceProxy = source as WorksheetCellFormatProxy;
			if ( sourceProxy != null )
			{
				if ( sourceProxy.Workbook != this.Workbook )
					throw new ArgumentException( SR.GetString( "LE_ArgumentException_FormatFromOtherWorkbook" ), "source" );

				SetToElement( sourceProxy.Element );

				return;
			}

			// Any other IWorksheetCellFormat is copied into Element. Element is only modified
			// between BeforeSet and AfterSet, the same bracketing every setter below uses.
			this.BeforeSet();

			this.Element.SetFormatting( source );

			this.AfterSet();
		}
		#endregion //SetFormatting

		#region InterfaceProperties
		/// <summary>
		/// Gets/Sets the alignment of text in the cell.
		/// </summary>
		public HorizontalCellAlignment Alignment
		{
			get
			{
				return this.element.Alignment;
			}
			set
			{
				// Skipping equal values means assigning the current alignment changes nothing.
				if ( this.element.Alignment != value )
				{
					this.BeforeSet( );

					this.element.Alignment = value;

					this.AfterSet( );
				}
			}
		}

		/// <summary>
		/// Gets/Sets the color of the bottom border of the cell.
		/// </summary>
		public System.Drawing.Color BottomBorderColor
		{
			get
			{
				return this.element.BottomBorderColor;
			}
			set
			{
				if( this.element.BottomBorderColor != value )
				{
					this.BeforeSet();

					this.element.BottomBorderColor = value;

					this.AfterSet();
				}
			}
		}

		/// <summary>
		/// Gets/Sets the line style of the bottom border of the cell.
		/// </summary>
		public CellBorderLineStyle BottomBorderStyle
		{
			get
			{
				return this.element.BottomBorderStyle;
			}
			set
			{
				if ( this.element.BottomBorderStyle != value )
				{
					this.BeforeSet( );

					this.element.BottomBorderStyle = value;

					this.AfterSet( );
				}
			}
		}

		/// <summary>
		/// Gets or sets the background fill pattern.
		/// </summary>
		public FillPatternStyle FillPattern
		{
			get
			{
				return this.element.FillPattern;
			}
			set
			{
				if( this.element.FillPattern != value )
				{
					this.BeforeSet();

					this.element.FillPattern = value;

					this.AfterSet();
				}
			}
		}

		/// <summary>
		/// Gets or sets the fill pattern background color.
		/// </summary>
		public System.Drawing.Color FillPatternBackgroundColor
		{
			get
			{
				return this.element.FillPatternBackgroundColor;
			}
			set
			{
				if( this.element.FillPatternBackgroundColor != value )
				{
					this.BeforeSet();

					this.element.FillPatternBackgroundColor = value;

					this.AfterSet();
				}
			}
		}

		/// <summary>
		/// Gets or sets the fill pattern foreground color.
		/// </summary>
		public System.Drawing.Color FillPatternForegroundColor
		{
			get
			{
				return this.element.FillPatternForegroundColor;
			}
			set
			{
				if( this.element.FillPatternForegroundColor != value )
				{
					this.BeforeSet();

					this.element.FillPatternForegroundColor = value;

					this.AfterSet();
				}
			}
		}

		/// <summary>
		/// Gets the font information for the cell.
		/// </summary>
		public IWorkbookFont Font
		{
			get
			{
				if ( fontAccessor == null )
				{
					fontAccessor = new WorkbookFontOwnerAccessor( this );
				}

				return fontAccessor;
			}
		}
		
		/// <summary>
		/// Gets/Sets the format string on the item.
		/// </summary>
		public string FormatString
		{
			get
			{
				return this.element.FormatString;
			}
			set
			{
				// String inequality compares by value, and null differs from "". Setting "" over a
				// null format string therefore goes through BeforeSet/AfterSet.
				if ( this.element.FormatString != value )
				{
					this.BeforeSet( );

					this.element.FormatString = value;

					this.AfterSet( );
				}
			}
		}

		/// <summary>
		/// Gets/Sets the indention to use for the text in the cell.
		/// </summary>
		public int Indent
		{
			get
			{
				return this.element.Indent;
			}
			set
			{
				if ( this.element.Indent != value )
				{
					this.BeforeSet( );

					this.element.Indent = value;

					this.AfterSet( );
				}
			}
		}

		/// <summary>
		/// Gets/Sets the color of the left border of the cell.
		/// </summary>
		public System.Drawing.Color LeftBorderColor
		{
			get
			{
				return this.element.LeftBorderColor;
			}
			set
			{
				if( this.element.LeftBorderColor != value )
				{
					this.BeforeSet();

					this.element.LeftBorderColor = value;

					this.AfterSet();
				}
			}
		}

		/// <summary>
		/// Gets/Sets the line style of the left border of the cell.
		/// </summary>
		public CellBorderLineStyle LeftBorderStyle
		{
			get
			{
				return this.element.LeftBorderStyle;
			}
			set
			{
				if ( this.element.LeftBorderStyle != value )
				{
					this.BeforeSet( );

					this.element.LeftBorderStyle = value;

					this.AfterSet( );
				}
			}
		}

		/// <summary>
		/// Gets/Sets the locking values for the cell.
		/// </summary>
		public ExcelDefaultableBoolean Locked
		{
			get
			{
				return this.element.Locked;
			}
			set
			{
				if ( this.element.Locked != value )
				{
					this.BeforeSet( );

					this.element.Locked = value;

					this.AfterSet( );
				}
			}
		}

		/// <summary>
		/// Gets/Sets the color of the right border of the cell.
		/// </summary>
		public System.Drawing.Color RightBorderColor
		{
			get
			{
				return this.element.RightBorderColor;
			}
			set
			{
				if( this.element.RightBorderColor != value )
				{
					this.BeforeSet();

					this.element.RightBorderColor = value;

					this.AfterSet();
				}
			}
		}

		/// <summary>
		/// Gets/Sets the line style of the right border of the cell.
		/// </summary>
		public CellBorderLineStyle RightBorderStyle
		{
			get
			{
				return this.element.RightBorderStyle;
			}
			set
			{
				if ( this.element.RightBorderStyle != value )
				{
					this.BeforeSet( );

					this.element.RightBorderStyle = value;

					this.AfterSet( );
				}
			}
		}

		/// <summary>
		/// Gets/Sets the rotation for text in the cell.
		/// </summary>
		public int Rotation
		{
			get
			{
				return this.element.Rotation;
			}
			set
			{
				if ( this.element.Rotation != value )
				{
					this.BeforeSet( );

					this.element.Rotation = value;

					this.AfterSet( );
				}
			}
		}

		/// <summary>
		/// Gets/Sets the shrink-to-fit settings.
		/// </summary>
		public ExcelDefaultableBoolean ShrinkToFit
		{
			get
			{
				return element.ShrinkToFit;
			}
			set
			{
				// Same element field as the other setters, written without the this qualifier.
				if ( element.ShrinkToFit != value )
				{
					BeforeSet( );

					element.ShrinkToFit = value;

					AfterSet( );
				}
			}
		}

		/// <summary>
		/// Sets if the format is a style.
		/// </summary>
		public bool Style
		{
			set
			{
				// Style is write-only; it has no getter.
				if ( this.element.Style != value )
				{
					this.BeforeSet( );

					this.element.Style = value;

					this.AfterSet( );
				}
			}
		}

		/// <summary>
		/// Gets/Sets the color of the top border of the cell.
		/// </summary>
		public System.Drawing.Color TopBorderColor
		{
			get
			{
				return this.element.TopBorderColor;
			}
			set
			{
				if( this.element.TopBorderColor != value )
				{
					this.BeforeSet();

					this.element.TopBorderColor = value;

					this.AfterSet();
				}
			}
		}

		/// <summary>
		/// Gets/Sets the line style of the top border of the cell.
		/// </summary>
		public CellBorderLineStyle TopBorderStyle
		{
			get
			{
				return this.element.TopBorderStyle;
			}
			set
			{
				if ( this.element.TopBorderStyle != value )
				{
					this.BeforeSet( );

					this.element.TopBorderStyle = value;

					this.AfterSet( );
				}
			}
		}

		/// <summary>
		/// Gets/Sets the vertical alignment of text in the cell.
		/// </summary>
		public VerticalCellAlignment VerticalAlignment
		{
			get
			{
				return this.element.VerticalAlignment;
			}
			set
			{
				if ( this.element.VerticalAlignment != value )
				{
					this.BeforeSet( );

					this.element.VerticalAlignment = value;

					this.AfterSet( );
				}
			}
		}

		/// <summary>
		/// Gets/Sets the word wrapping settings.
		/// </summary>
		public ExcelDefaultableBoolean WrapText
		{
			get
			{
				return element.WrapText;
			}
			set
			{
				if ( element.WrapText != value )
				{
					BeforeSet( );

					element.WrapText = value;

					AfterSet( );
				}
			}
		} 
		#endregion //InterfaceProperties

		#endregion //IWorksheetCellFormat Members
	}
}
