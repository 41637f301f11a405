/*
 * Describes text labels placed on a chart and keeps them in a list that the chart's appearance
 * objects and the Windows Forms designer can edit and persist. Each ChartTextAppearance picks a
 * data point by row and column, where -2 matches any value, and carries font, color, alignment,
 * format string and radial position. Every one of its property setters calls UpdateAll.
 * ChartTextCollection owns an ArrayList of these items and gives its ChartAppearance's component
 * to items added without one. After adds, removals and clears it refreshes that owner and, in
 * design mode, raises a component-changed notification. ChartTextAppearanceConverter lets the
 * designer write an item as a parameterless constructor call followed by property assignments.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{


	[TypeConverter(typeof(ChartTextAppearanceConverter))]
	[ComVisible(true)]
	public class ChartTextAppearance : ChartTypeAppearance, IComparable
	{
		#region Private Variables

		/// <summary>
		/// Never assigned, so it holds false. ResetVisible uses it, which matches
		/// ShouldSerializeVisible persisting only a true value.
		/// </summary>
		private static readonly bool defaultVisibility;
		private int row;
		private int column;
		private bool visibility;
		private Font chartTextFont = DefaultConstants.D_ChartTextFont;
		private Color fontColor = Color.Black;
		/// <summary>
		/// The same literal is the default in ShouldSerializeItemFormatString and
		/// ResetItemFormatString, so the three must be changed together.
		/// </summary>
		private string itemFormatString = "<DATA_VALUE:00.##>";
		/// <summary>
		/// Default 50. The PositionFromRadius setter checks it against 0 to 100, and
		/// ShouldSerializePositionFromRadius and ResetPositionFromRadius use the same default.
		/// </summary>
		private int positionFromRadius = 50;
		private StringAlignment vertAlign = StringAlignment.Center, horzAlign = StringAlignment.Center;

		#endregion Private Variables

		#region Constructors
		public ChartTextAppearance() 
		{
			chartTextFont = DefaultConstants.D_ChartTextFont;
			// Replaces the Black set by the field initializer. ShouldSerializeFontColor and
			// ResetFontColor treat this axis-label color as the default, so a new item does not
			// persist its color.
			fontColor = DefaultConstants.D_AxisXLabelStyle.FontColor;
		}
		
		/// <summary>
		/// Assigns the fields directly, so none of these values goes through the property setters:
		/// PositionFromRadius is not checked against its range here and UpdateAll is not called.
		/// </summary>
		public ChartTextAppearance( IChartComponent component,
			int rowPara,
			int colPara,
			bool visiblePara,
			Font chartTextFontPara,
			Color fontColorPara,
			string itemFormatStringPara,
			StringAlignment vertAlignPara,
			StringAlignment horzAlignPara,
			int positionFromRadiusPara) : base( component )
		{
			row = rowPara; column = colPara;visibility = visiblePara;
			chartTextFont = chartTextFontPara;
			fontColor = fontColorPara; itemFormatString = itemFormatStringPara;
			vertAlign = vertAlignPara;
			horzAlign = horzAlignPara;
			positionFromRadius = positionFromRadiusPara;
		}
		#endregion Constructors

		#region Methods

		/// <summary>
		/// Copies all nine properties through their setters, so each assignment calls UpdateAll on
		/// the new item and PositionFromRadius is checked again. Font is a reference type, so the
		/// clone shares the same Font instance, and component is copied as a reference too.
		/// </summary>
		public ChartTextAppearance Clone()
		{
			ChartTextAppearance clone = new ChartTextAppearance();
			clone.ChartTextFont = this.ChartTextFont;
			clone.Column = this.Column;
			clone.component = this.component;
			clone.FontColor = this.FontColor;
			clone.HorizontalAlign = this.HorizontalAlign;
			clone.ItemFormatString = this.ItemFormatString;
			clone.PositionFromRadius = this.PositionFromRadius;
			clone.Row = this.Row;
			clone.VerticalAlign = this.VerticalAlign;
			clone.Visible = this.Visible;

			return clone;
		}

		/// <summary>
		/// For Row 2 and Column 3 the id is 512 | 3 = 515, and a hidden item becomes 515 |
		/// 0x40000000. CompareTo uses this value for ordering.
		/// </summary>
		public override int GetHashCode()
		{
			// unique# based on Row and Col numbers
			int id = ( row << 8 ) | column;

			// flag row/col with "is visible" bit
			if ( ! this.visibility )
				id |= (int)0x40000000;

			return id;
		}

		/// <summary>
		/// True when both coordinates agree, with -2 on either side matching anything. For an item
		/// with Row -2 and Column 1, Match(5, 1) is true and Match(5, 2) is false. Match(-2, -2) is
		/// true for any item.
		/// </summary>
		public bool Match( int IRow, int IColumn )
		{
			//Handle si Row: we use -2 as a visual reminder of the special 'All Other' Value.
			if( Row == IRow || Row == -2 || IRow == -2 )
			{
				if( Column == IColumn || Column == -2 || IColumn == -2)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Orders items by the difference of their hash codes. For small non-negative coordinates
		/// the row decides first and then the column, and the 0x40000000 flag places hidden items
		/// after visible ones. other must not be null, since GetHashCode is called on it.
		/// </summary>
		public int CompareTo( Object other )
		{
			return this.GetHashCode() - other.GetHashCode();
		}
		#endregion Methods

		#region Properties
		#region Row
		[LocalizedDescription("SR_207")]
		[NotifyParentProperty(true)]
		public int Row
		{
			set
			{
				row = value;
				UpdateAll(true, true );
			}
			get
			{
				return (row);
			}
		}
		/// <summary>
		/// Returns true, so Row is written even when it is 0. ShouldSerializeColumn and
		/// ShouldSerializeChartTextFont do the same.
		/// </summary>
		protected bool ShouldSerializeRow()
		{
			return true;
		}
		/// <summary>
		/// Writes the field directly, without UpdateAll, unlike the Row setter. ResetHingeColumn
		/// and all the other Reset methods except ResetChartTextFont work the same way.
		/// </summary>
		public void ResetHingeRow()
		{
			this.row = 0;
		}
		#endregion Row

		#region Column
		[LocalizedDescription("SR_208")]
		[NotifyParentProperty(true)]
		public int Column
		{
			set
			{
				column = value;
				UpdateAll(true, true );
			}
			get
			{
				return (column);
			}
		}
		protected bool ShouldSerializeColumn()
		{
			return true;
		}
		public void ResetHingeColumn()
		{
			this.column = 0;
		}
		#endregion Column

		#region Visible
		[LocalizedDescription("SR_380")]
		[NotifyParentProperty(true)]
		public bool Visible
		{
			set
			{
				visibility = value;
				UpdateAll(true, true );
			}
			get
			{
				return (visibility);
			}
		}
		protected bool ShouldSerializeVisible()
		{
			return this.visibility;
		}
		public void ResetVisible()
		{
			this.visibility=  defaultVisibility;
		}
		#endregion Visible

		#region ChartTextFont
		[LocalizedDescription("SR_137")]
		[NotifyParentProperty(true)]
		public Font ChartTextFont
		{
			set
			{
				chartTextFont = value;
				UpdateAll(true, true );
			}
			get
			{
				return (chartTextFont);
			}
		}
		protected bool ShouldSerializeChartTextFont()
		{
			return true;
		}
		public void ResetChartTextFont()
		{
			// Goes through the property, so unlike the other Reset methods this one triggers
			// UpdateAll.
			ChartTextFont = DefaultConstants.D_ChartTextFont;
		}
		#endregion ChartTextFont

		#region Font Color
		[LocalizedDescription("SR_138")]
		[NotifyParentProperty(true)]
		public Color FontColor
		{
			set
			{
				fontColor = value;
				UpdateAll(true, true );
			}
			get
			{
				return (fontColor);
			}
		}
		protected bool ShouldSerializeFontColor()
		{
			return ( FontColor != DefaultConstants.D_AxisXLabelStyle.FontColor);
		}
		public void ResetFontColor()
		{
			fontColor = DefaultConstants.D_AxisXLabelStyle.FontColor;
		}
		#endregion Font Color

		#region ItemFormatString
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_116")]
		public string ItemFormatString
		{
			set
			{
				itemFormatString = value;
				UpdateAll(true, true );
			}
			get
			{
				return itemFormatString;
			}
		}
		protected bool ShouldSerializeItemFormatString()
		{
			return this.ItemFormatString != "<DATA_VALUE:00.##>" ;
		}
		public void ResetItemFormatString()
		{
			itemFormatString = "<DATA_VALUE:00.##>";
		}
		#endregion ItemFormatString

		#region HorizontalAlign
		[LocalizedDescription("SR_140")]
		[NotifyParentProperty(true)]
		public StringAlignment HorizontalAlign
		{
			set
			{
				horzAlign = value;
				UpdateAll(true, true );
			}
			get
			{
				return (horzAlign);
			}
		}
		protected bool ShouldSerializeHorizontalAlign()
		{
			return (	HorizontalAlign != StringAlignment.Center );		
		}
		public void ResetHorizontalAlign()
		{
			horzAlign = StringAlignment.Center;
		}
		#endregion HorizontalAlign

		#region VertiaclAlign
		[LocalizedDescription("SR_141")]
		[NotifyParentProperty(true)]
		public StringAlignment VerticalAlign
		{
			set
			{
				vertAlign = value;
				UpdateAll(true, true );
			}
			get
			{
				return (vertAlign);
			}
		}
		protected bool ShouldSerializeVerticalAlign()
		{
			return (	VerticalAlign != StringAlignment.Center );		
		}
		public void ResetVerticalAlign()
		{
			vertAlign = StringAlignment.Center;
		}
		#endregion VertiaclAlign

		#region PositionFromRadius
		public int PositionFromRadius
		{
			set
			{
				// Verify the radii
				this.ValidatePropertyInt("PositionFromRadius", value, 0, 100);

				// Stored only after the 0 to 100 check. ResetPositionFromRadius writes 50
				// directly, which lies inside that range.
				positionFromRadius = value;
				UpdateAll( true, true );
			}
			get
			{
				return positionFromRadius;
			}
		}
		protected bool ShouldSerializePositionFromRadius()
		{
			return (PositionFromRadius != 50);
		}
		public void ResetPositionFromRadius()
		{
			positionFromRadius = 50;
		}
		#endregion
		#endregion Properties

		/// <summary>
		/// ORs the per-property checks. Because ShouldSerializeColumn, ShouldSerializeRow and
		/// ShouldSerializeChartTextFont return true, the result is true for every item.
		/// </summary>
		public override bool ShouldSerialize()
		{	
			return (			this.ShouldSerializeColumn() 
				||				this.ShouldSerializeRow() 
				||				this.ShouldSerializeVisible() 
				||				this.ShouldSerializeChartTextFont() 
				||				this.ShouldSerializeFontColor() 
				||				this.ShouldSerializeItemFormatString() 
				||				this.ShouldSerializeVerticalAlign()
				||				this.ShouldSerializeHorizontalAlign()
				||				ShouldSerializePositionFromRadius() );
		}
	}

	/// <summary>
	/// Turns an item into an InstanceDescriptor for the parameterless constructor with no
	/// arguments. Passing false as isComplete tells the code serializer the description is partial,
	/// so it also writes the item's serializable properties as assignments.
	/// </summary>
	[ComVisible(true)]
	public class ChartTextAppearanceConverter: ExpandableObjectConverter 
	{
		#region Converter Overrides

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}
 
		 
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object chartText, Type destinationType) 
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
			{
				ConstructorInfo ci = typeof(ChartTextAppearance).GetConstructor(new Type[] {} );
				return new InstanceDescriptor(ci, new object[] {  }, false);
			}
			return base.ConvertTo(context, culture, chartText, destinationType);
		}
		#endregion Converter Overrides

	}



	#region ChartTextCollection
	/// <summary>
	/// A collection is either stand-alone, built with only a component, or owned by a
	/// ChartAppearance held in cApp. Refreshes and design-time notifications happen only in the
	/// owned case, because the private UpdateAll returns when cApp is null.
	/// </summary>
	[Editor("Infragistics.UltraChart.Resources.Editor.ChartTextCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	[ComVisible(true)]
	public class ChartTextCollection : IChartCollection,IProvideChartComponent, IList, IEnumerable , ICloneable
	{

		#region Private Variables
		private IChartComponent _ChartComponent;
		#endregion Private Variables

		#region Constructor

		public ChartTextCollection(IChartComponent chartComponent) 
		{
			chartTextAppearances = new ArrayList();
			this.ChartComponent = chartComponent;
		}
		#endregion Constructor

		#region Properties
		public IChartComponent ChartComponent
		{
			get
			{
				//optimization:when a palette or number of data is changed,the ShouldSerializeXXXX is invoked multiple times.
				//To avoid the 2-levels of indirection everytime ShouldSerizalizeXXX is called,cache the value in _ChartComponent
				//after it is retrieved from cApp.component the first time the object state changes 
				if(_ChartComponent == null && this.cApp != null)
					_ChartComponent = cApp.component;

				return _ChartComponent;
			}
			set{ _ChartComponent = value;}
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// Sets the collection's component and pushes the same component to every item, so items
		/// added earlier with another component, or none, follow along.
		/// </summary>
		public virtual void SetComponent( IChartComponent chartComponent )
		{
			this.ChartComponent = chartComponent;
			foreach (ChartTextAppearance element in this)
			{
				element.SetComponent( chartComponent );
			}
		}

		/// <summary>
		/// Builds the copy through the internal constructor and copies cApp before adding items, so
		/// each Add refreshes the shared owner. Items are cloned through ChartTextAppearance.Clone,
		/// while the owner and the component are shared references.
		/// </summary>
		public ChartTextCollection Clone()
		{
			ChartTextCollection clone = new ChartTextCollection();
			clone.ChartComponent = this.ChartComponent;
			clone.cApp = this.cApp;
			foreach( ChartTextAppearance element in this )
			{
				clone.Add( element.Clone() );
			}
			return clone;
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		#endregion Methods

		internal ChartTextCollection() 
		{
			chartTextAppearances = new ArrayList();
		}

		#region Attributes

		/// <summary>
		/// Owning appearance. While it is null the collection neither refreshes a chart nor
		/// notifies the designer, and Add leaves an item's missing component unset.
		/// </summary>
		internal ChartAppearance cApp;
		private ArrayList chartTextAppearances;
		#endregion Attributes

		/// <summary>
		/// Used by an owning ChartAppearance. displayedChartAppearance must not be null, since its
		/// component is read right away.
		/// </summary>
		internal ChartTextCollection(ChartAppearance displayedChartAppearance) 
		{
			chartTextAppearances = new ArrayList();
			this.cApp = displayedChartAppearance;
			this.ChartComponent = cApp.component ; // since we don't have setter for cApp.component
		}

		#region Indexed Propery

		public ChartTextAppearance this[int index]
		{
			get
			{
				return (ChartTextAppearance) chartTextAppearances[index];
			}
		}
		#endregion Indexed Propery

		/// <summary>
		/// Throws ArgumentNullException for a null item and otherwise returns false. Callers use it
		/// only for the throw.
		/// </summary>
		bool isNullArgumentGiven( ChartTextAppearance item )
		{
			if( item == null )
				throw new ArgumentNullException( "item", SR.GetString( "SR_209" ) );

			return false;
		}
		object System.Collections.IList.this[int index]
		{
			get{ return chartTextAppearances[ index ]; }
			// The setter casts the value, so a wrong type throws InvalidCastException. It calls
			// cApp.UpdateAll directly, so the design-time notification made by the private
			// UpdateAll is not raised.
			set{ chartTextAppearances[ index ] = (ChartTextAppearance) value; if( this.cApp != null ) cApp.UpdateAll(true, true ); }
		}

		#region Add, Clear, Remove, Contains...
		/// <summary>
		/// Gives the item the owner's component when it has none, appends it, refreshes, and
		/// returns the new Count, for example 1 after adding to an empty collection.
		/// </summary>
		public int Add(ChartTextAppearance item)
		{
			isNullArgumentGiven( item );

			//need a valid parent item in the cApp member otherwise cannot pass component info
			//to the designers
			if( item.component == null && this.cApp != null )
				item.component = cApp.component;

			chartTextAppearances.Add( item );
			UpdateAll(true, true );
			return chartTextAppearances.Count;
		}


		public void Clear()
		{
			chartTextAppearances.Clear();
			UpdateAll(true, true ); 
		}


		public bool Contains(ChartTextAppearance item)
		{
			if( item == null )
				return false;
			return chartTextAppearances.Contains( item );
		}


		public int IndexOf(ChartTextAppearance item)
		{
			if( item == null )
				return -1;
			return chartTextAppearances.IndexOf( item );
		}


		public void Insert(int index, ChartTextAppearance item)
		{
			isNullArgumentGiven( item );

			// Accepts index 0 at any Count and otherwise only an index below Count. With three
			// items, 0, 1 and 2 pass and 3 throws. With none, only 0 passes.
			if( index < 0 || !(index == 0 || index < chartTextAppearances.Count))
				throw new IndexOutOfRangeException( string.Format( SR.GetString( "SR_210" ), 0, chartTextAppearances.Count ) );

			chartTextAppearances.Insert( index, item );
		}


		public void RemoveAt(int index)
		{
			// Valid range is 0 to Count - 1. The message is formatted with 0 and Count as its
			// bounds.
			if( index < 0 || index >= chartTextAppearances.Count )
				throw new IndexOutOfRangeException( string.Format( SR.GetString( "SR_210" ), 0, chartTextAppearances.Count ) );

			chartTextAppearances.RemoveAt( index );
			UpdateAll(true, true );
		}


		public void Remove(ChartTextAppearance item)
		{
			// A null item throws, but an item not in the list is ignored. Removal goes through
			// RemoveAt, so the refresh happens there.
			isNullArgumentGiven( item );

			int index;
			index = IndexOf( item );
			if( index >= 0 )
				RemoveAt( index );
		}
		#endregion Add, Clear, Remove, Contains...

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return chartTextAppearances.GetEnumerator();
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Count
		{
			get
			{
				return chartTextAppearances.Count;
			}
		}

		public void CopyTo(System.Array array, int index) 
		{
			chartTextAppearances.CopyTo(array, index);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsSynchronized 
		{
			get { return false; }
		}

		[Browsable(false)] 
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object SyncRoot 
		{
			get { return this; }
		}
		#endregion IEnumerable Members



		#region IList Members

		bool System.Collections.IList.IsFixedSize
		{
			get{ return false; }
		}

		bool System.Collections.IList.IsReadOnly
		{
			get{ return false; }
		}

		int System.Collections.IList.Add(object item)
		{
			int index = 0;
			// Wraps the typed Add and turns a failed cast into ArgumentException. A null item
			// casts without error and then fails with ArgumentNullException in the typed Add.
			try{ index = this.Add( (ChartTextAppearance)item ); }
			catch(InvalidCastException) 
			{ 
				throw new ArgumentException(
					string.Format( SR.GetString( "SR_211" ), "ChartTextAppearance", item.GetType( ).Name ), "item" );
			}
			return index;
		}

		void System.Collections.IList.Clear()
		{
			this.Clear( );
		}

		bool System.Collections.IList.Contains(object item)
		{
			bool ret;
			// The as cast yields null for a foreign type, and the typed Contains returns false for
			// null, so any object that is not an item answers false.
			try{ ret = this.Contains( item as ChartTextAppearance ); }
			catch( InvalidCastException ) { ret = false; }
			catch( NullReferenceException ) { ret = false; }
			return ret;
		}

		int System.Collections.IList.IndexOf(object item)
		{
			int ret;
			try{ ret = this.IndexOf( (ChartTextAppearance)item ); }
			catch(InvalidCastException) 
			{ 
				throw new ArgumentException(
					string.Format( SR.GetString( "SR_211" ), "ChartTextAppearance", item.GetType( ).Name ), "item" );
			}
			return ret;
		}

		void System.Collections.IList.Insert(int index, object item)
		{
			try{ this.Insert( index, (ChartTextAppearance)item ); }
			catch(InvalidCastException) 
			{ 
				throw new ArgumentException(
					string.Format( SR.GetString( "SR_211" ), "ChartTextAppearance", item.GetType( ).Name ), "item" );
			}
		}

		void System.Collections.IList.Remove(object item)
		{
			try{ this.Remove( (ChartTextAppearance)item ); }
			catch(InvalidCastException) 
			{ 
				throw new ArgumentException(
					string.Format( SR.GetString( "SR_211" ), "ChartTextAppearance", item.GetType( ).Name ), "item" );
			}
		}

		void System.Collections.IList.RemoveAt(int index)
		{
			this.RemoveAt( index );
		}

		/// <summary>
		/// Refreshes the owning ChartAppearance. In design mode it then raises OnComponentChanged
		/// on the component, naming the component's first property whose type derives from
		/// ChartTypeAppearance, with null as the old value and cApp as the new one. Without an
		/// owner nothing happens. Without a site, design mode or change service only the refresh
		/// runs.
		/// </summary>
		void UpdateAll(bool resize, bool invalidate)
		{
			if( this.cApp == null )
				return;

			this.cApp.UpdateAll( resize, invalidate );
			//notify the parent that this collection was changed - useful at design-time
			

			if( cApp.component != null && cApp.component.Site != null && cApp.component.Site.DesignMode )
			{
				IComponentChangeService csc = cApp.component.Site.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
				if( csc != null )
				{
					PropertyDescriptorCollection _pdc = TypeDescriptor.GetProperties( cApp.component );
                    if (_pdc != null)
                    {
                        foreach (PropertyDescriptor pd in _pdc)
                        {
                            if (typeof(ChartTypeAppearance).IsAssignableFrom(pd.PropertyType))
                            {
                                csc.OnComponentChanged(cApp.component, pd, null, cApp);
                                // Stops at the first matching property, so one update raises at
                                // most one change notification.
                                break;
                            }
                        }
                    }
				}
			}
		}
		#endregion IList Members
	} 
	#endregion ChartTextCollection
}
