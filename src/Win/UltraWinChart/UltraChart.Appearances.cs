#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel.Design.Serialization;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

using Infragistics.Win.UltraWinChart.WinChartHelper;
using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;

#endregion Using directives
namespace Infragistics.Win.UltraWinChart
{
    #region UltraChart
    /// <summary>
    /// Summary description for UltraChart.
    /// </summary>
    public partial class UltraChart : UserControl, IChartComponent, ISupportInitialize, ISupportPresetSerialization, IUltraLicensedComponent
    {
        #region Component Properties

		#region Appearances
        /// <summary>
        /// Used for specifying the appearance of the chart control's legend.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("Win_SR_12")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [LocalizedCategory("Win_SR_1")]
        public LegendAppearance Legend
        {
            get
            {
                return legendAppearance;
            }
            set
            {
                // Null means default: a fresh LegendAppearance is installed, so once set the
                // property never holds null.
                if (value == null)
                {
                    value = new LegendAppearance(this);
                }
                legendAppearance = value;
                // Attaches the appearance to this chart on every assignment, including the default
                // created above.
                this.legendAppearance.SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Resets the <see cref="Legend"/> property to its default state.
        /// </summary>  
        public void ResetLegend()
        {
            // Writes the field directly instead of going through Legend, so the setter's
            // SetComponent call is not made here. The new instance gets this control through its
            // constructor instead.
            legendAppearance = new LegendAppearance(this);
            ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
        }
        /// <summary>
        /// Returns true if <see cref="Legend"/> should be persisted, otherwise false.
        /// </summary>    
        protected bool ShouldSerializeLegend()
        {
            // The legend decides for itself whether it differs enough to be persisted.
            return this.legendAppearance.ShouldSerialize();
        }

        /// <summary>
        /// Used for specifying the appearance of the chart control's datapoints.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [LocalizedDescription("Win_SR_13")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [LocalizedCategory("Win_SR_1")]
        public DataAppearance Data
        {
            get
            {
                return dataAppearance;
            }
            set
            {
                // Null is replaced by a default DataAppearance. This is how ResetData clears every
                // data setting at once.
                if (value == null)
                {
                    value = new DataAppearance(this);
                }
                dataAppearance = value;
                // Attaches before the dirty flag is set, so the flag is raised on an appearance
                // already linked to this chart.
                dataAppearance.SetComponent(this);
                // Only the Data setter flags its appearance dirty. The other appearance setters
                // just attach the value and invalidate.
                dataAppearance.SetDirty(true);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="Data"/> should be persisted, otherwise false.
        /// </summary>
        protected bool ShouldSerializeData()
        {
            // The DataAppearance decides whether it should be persisted. DataSource and DataMember
            // also have their own ShouldSerialize methods.
            return this.dataAppearance.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="Data"/> to its default state.
        /// </summary>
        public void ResetData()
        {
            // Goes through the setter, so null becomes a new DataAppearance. DataSource and
            // DataMember are stored in that object, so resetting Data replaces the data source and
            // member along with every other data setting.
            this.Data = null;
        }

        #region DataSource/DataMember, DataBind

        #region DataSource
        /// <summary>
		/// Returns or sets the object that serves as the data source for this cahrt.
        /// </summary>
		/// <remarks>
		/// <p class="body">You can bind the chart control to a DataTable, DataView, DataSet, DataViewManager, 
		/// Array, XmlDataDocument, or object that implements IListSource or IList</p>
		/// </remarks>
		[LocalizedDescription("SR_20053CLR2_24")]
		[Bindable(true)]
		[DefaultValue((String)null)]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design")]
        public Object DataSource
		{
			get
			{
                return this.dataAppearance.DataSource;
			}
			set
			{
				// The value is stored on dataAppearance, so a null field is first filled by
				// assigning Data = null. That installs a default instance, which the assignment
				// below then uses.
				if ( dataAppearance == null )
				{
					Data = null;
				}

                // The source is held by the DataAppearance, not by the control. Replacing Data
                // later swaps it out with the rest of the data settings.
                dataAppearance.DataSource = value;
			}
        }
		/// <summary>
		/// Returns true if <see cref="DataSource"/> should be persisted, otherwise false.
		/// </summary>
		protected bool ShouldSerializeDataSource()
		{
			// Persisted only when a source is set, matching the null DefaultValue. The cast to
			// Object makes this a reference check, so an == overload on the source's own type is
			// not used.
			return null != (Object)dataAppearance.DataSource;
        }
		/// <summary>
		/// Resets DataSource to its default value.
		/// </summary>
		public void ResetDataSource()
		{
			// Goes through the setter, so a missing DataAppearance is created before null is
			// stored.
			DataSource = null;
        }

        #endregion //DataSource

        #region DataMember

        /// <summary>
		/// Returns or sets the specific list in a multi-member data source to which the chart is bound.
        /// </summary>
		/// <remarks>
		/// <p class="body">Set this property to the name of a collection of relations. For example, if 
		/// DataSource is a DataSet, the DataMember property will contain a collection of 
		/// relations (DataRelationCollection). To bind to a table, create a 
		/// relation to the table and assign the relation name to the DataMember property. 
		/// See the ADO.NET Overview in the .NET Framework documentation for more information.</p>
		/// <p class="note"><b>Note:</b> Use the <see cref="DataSource"/> property of the 
		/// chart control to specify the data source, for example the DataSet. Use the <b>DataMember</b> 
		/// property to specify the table in the data source, for example the DataTable or DataView.</p>
		/// </remarks>
		/// <seealso cref="DataSource"/>
		[Bindable(true)]
		[LocalizedCategory("Win_SR_1")]
		[DefaultValue("")]
        [LocalizedDescription("LD_DataMember")]
		[Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", typeof(UITypeEditor))]
        public String DataMember
		{
			get
			{
                return this.dataAppearance.DataMember;
			}
			set
			{
				// Same guard as in DataSource: a default DataAppearance is installed first, so the
				// member name has somewhere to be stored.
				if ( null == dataAppearance )
				{
					Data = null;
				}

                dataAppearance.DataMember = value;
			}
        }

		/// <summary>
		/// Returns true if <see cref="DataMember"/> should be persisted, otherwise false.
		/// </summary>
		protected bool ShouldSerializeDataMember()
		{
            // Null and empty both count as the default, matching DefaultValue(""). Only a name of
            // at least one character is persisted.
            if (null != dataAppearance.DataMember)
                return dataAppearance.DataMember.Length > 0;
            else
                return false;
        }
		/// <summary>
		/// Resets DataMember to its default value.
		/// </summary>
		public void ResetDataMember()
		{
			// Writes String.Empty, the value that DefaultValue and ShouldSerializeDataMember treat
			// as the default. Only the member name is cleared; DataSource and the other data
			// settings stay.
			this.dataAppearance.DataMember = String.Empty;
		}

        #endregion //DataMember

		/// <summary>
		/// Binds the chart to the data of its <see cref="DataSource"/> and <see cref="DataMember"/>.
		/// </summary>
		public void           DataBind()
		{
            // Binding is done by the DataAppearance, using the DataSource and DataMember it
            // currently holds.
            this.dataAppearance.DataBind();
      }
        #endregion // DataSource/DataMember, DataBind

		/// <summary>
        /// Used for specifying the appearance of the chart control's title.
        /// </summary>
		/// <remarks>
		/// <p class="body">This is the top title of the grid. This sample code demonstrates setting a custom top label text.</p>
		/// <div class="code">
		/// <span class="cs">// set the text to display on the title label at the top</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleTop.Text = "Default TitleTop";</span>
		/// <br/>
		/// <span class="cs">// set the background color to red</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleTop.Background.Color = Color.Red;</span>
		/// <br/>
		/// <span class="cs">// set the font type to italics</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleTop.Font = new Font("Verdana", 18, FontStyle.Italic);</span>
		/// <br/>
		/// <span class="cs">// set the font color to black so it still shows up</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleTop.FontColor = Color.Black;</span>
		/// <br/>
		/// <span class="cs">// set the label style to fit the text</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleTop.FitStyle = LabelFitStyle.FitText;</span>
		/// </div>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("Win_SR_14")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TitleAppearance TitleTop
        {
            get
            {
                // The titleAppearance slots are fixed: 0 top, 1 left, 2 right, 3 bottom. Each
                // title property, its reset and its ShouldSerialize method use only that slot.
                return this.titleAppearance[0];
            }
            set
            {
                if (value == null)
                {
                    // The default top title is horizontal. ResetTitleTop relies on this branch, so
                    // this line defines the reset state.
                    value = new TitleAppearance(this, TitleLocation.Top, TextOrientation.Horizontal);
                }
                this.titleAppearance[0] = value;
                this.titleAppearance[0].SetComponent(this);
                // Forces the top location even on an assigned appearance, so an instance built for
                // another side is set to Top here. If one instance is assigned to two title
                // properties, it is a single object, and the location from the last assignment
                // wins.
                this.titleAppearance[0].SetTitleLocation(Infragistics.UltraChart.Shared.Styles.TitleLocation.Top);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="TitleTop"/> should be persisted, otherwsie false.
        /// </summary>
        protected bool ShouldSerializeTitleTop()
        {
            // Reads through the getter, so it reflects whatever instance sits in slot 0 at the
            // time.
            return this.TitleTop.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="TitleTop"/> to its default state.
        /// </summary>
        public void ResetTitleTop()
        {
            // Null is turned by the setter into a new top title with its default orientation and
            // location.
            this.TitleTop = null;
        }
        /// <summary>
        /// Used for specifying the appearance of the chart control's title.
        /// </summary>
		/// <remarks>
		/// <p class="body">This is the left title of the grid. This sample code demonstrates setting a custom left label text.</p>
		/// <div class="code">
		/// <span class="cs">// set the text to display on the title label at the left</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleLeft.Text = "Default TitleLeft";</span>
		/// <br/>
		/// <span class="cs">// set the background color to pink</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleLeft.Background.Color = Color.Pink;</span>
		/// <br/>
		/// <span class="cs">// set the font type to italics</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleLeft.Font = new Font("Verdana", 18, FontStyle.Italic);</span>
		/// <br/>
		/// <span class="cs">// set the font color to black so it still shows up</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleLeft.FontColor = Color.Black;</span>
		/// <br/>
		/// <span class="cs">// set the label style to fit the text</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleLeft.FitStyle = LabelFitStyle.FitText;</span>
		/// </div>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("Win_SR_14")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TitleAppearance TitleLeft
        {
            get
            {
                return this.titleAppearance[1];
            }
            set
            {
                if (value == null)
                {
                    // The default left title is VerticalLeftFacing. ResetTitleLeft gets its
                    // default from this branch.
                    value = new TitleAppearance(this, TitleLocation.Left, TextOrientation.VerticalLeftFacing);
                }

                this.titleAppearance[1] = value;
                this.titleAppearance[1].SetComponent(this);
                // Forces the left location on whatever instance was assigned, as the other title
                // setters do for their sides.
                this.titleAppearance[1].SetTitleLocation(Infragistics.UltraChart.Shared.Styles.TitleLocation.Left);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="TitleLeft"/> should be persisted, otherwsie false.
        /// </summary>
        protected bool ShouldSerializeTitleLeft()
        {
            return this.TitleLeft.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="TitleLeft"/> to its default state.
        /// </summary>
        public void ResetTitleLeft()
        {
            this.TitleLeft = null;
        }
        /// <summary>
        /// Used for specifying the appearance of the chart control's title.
        /// </summary>
		/// <remarks>
		/// <p class="body">This is the right title of the grid. This sample code demonstrates setting a custom right label text.</p>
		/// <div class="code">
		/// <span class="cs">// set the text to display on the title label at the right</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleRight.Text = "Default TitleRight";</span>
		/// <br/>
		/// <span class="cs">// set the background color to yellow</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleRight.Background.Color = Color.Yellow;</span>
		/// <br/>
		/// <span class="cs">// set the font type to italics</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleRight.Font = new Font("Verdana", 18, FontStyle.Italic);</span>
		/// <br/>
		/// <span class="cs">// set the font color to black so it still shows up</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleRight.FontColor = Color.Black;</span>
		/// <br/>
		/// <span class="cs">// set the label style to fit the text</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleRight.FitStyle = LabelFitStyle.FitText;</span>
		/// </div>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("Win_SR_14")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TitleAppearance TitleRight
        {
            get
            {
                return this.titleAppearance[2];
            }
            set
            {
                if (value == null)
                {
                    // The default right title is VerticalRightFacing, the mirror of the left
                    // title.
                    value = new TitleAppearance(this, TitleLocation.Right, TextOrientation.VerticalRightFacing);
                }

                this.titleAppearance[2] = value;
                this.titleAppearance[2].SetComponent(this);
                // Forces the right location on the assigned instance. A title shared with another
                // slot ends up with the location of the last setter run.
                this.titleAppearance[2].SetTitleLocation(Infragistics.UltraChart.Shared.Styles.TitleLocation.Right);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="TitleRight"/> should be persisted, otherwsie false.
        /// </summary>
        protected bool ShouldSerializeTitleRight()
        {
            return this.TitleRight.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="TitleRight"/> to its default state.
        /// </summary>
        public void ResetTitleRight()
        {
            this.TitleRight = null;
        }
        /// <summary>
        /// Used for specifying the appearance of the chart control's title.
        /// </summary>
		/// <remarks>
		/// <p class="body">This is the bottom title of the grid. This sample code demonstrates setting a custom bottom label text.</p>
		/// <div class="code">
		/// <span class="cs">// set the text to display on the title label at the bottom</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleBottom.Text = "Default TitleBottom";</span>
		/// <br/>
		/// <span class="cs">// set the background color to blue</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleBottom.Background.Color = Color.Blue;</span>
		/// <br/>
		/// <span class="cs">// set the font type to italics</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleBottom.Font = new Font("Verdana", 18, FontStyle.Italic);</span>
		/// <br/>
		/// <span class="cs">// set the font color to black so it still shows up</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleBottom.FontColor = Color.Black;</span>
		/// <br/>
		/// <span class="cs">// set the label style to fit the text</span>
		/// <br/>
		/// <span class="cs">ultraChart1.TitleBottom.FitStyle = LabelFitStyle.FitText;</span>
		/// </div>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("Win_SR_14")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Browsable(true)]
        public TitleAppearance TitleBottom
        {
            get
            {
                return this.titleAppearance[3];
            }
            set
            {
                if (value == null)
                {
                    // The default bottom title is horizontal, like the top one. ResetTitleBottom
                    // gets its default from here.
                    value = new TitleAppearance(this, TitleLocation.Bottom, TextOrientation.Horizontal);
                }

                this.titleAppearance[3] = value;
                this.titleAppearance[3].SetComponent(this);                
                // Forces the bottom location on the assigned instance, as TitleTop does for slot
                // 0.
                this.titleAppearance[3].SetTitleLocation(Infragistics.UltraChart.Shared.Styles.TitleLocation.Bottom);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="TitleBottom"/> should be persisted, otherwsie false.
        /// </summary>
        protected bool ShouldSerializeTitleBottom()
        {
            return this.TitleBottom.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="TitleBottom"/> to its default state.
        /// </summary>
        public void ResetTitleBottom()
        {
            this.TitleBottom = null;
        }

        /// <summary>
		/// Used for specifying a chart's colormodel.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("Win_SR_15")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ColorAppearance ColorModel
		{
			get
			{
				return this.colorAppearance;
			}
			set
			{
				// Null installs a default ColorAppearance. ResetColorModel relies on this.
				if ( value == null )
				{
					value = new ColorAppearance(this);
				}

				this.colorAppearance   = value;

				// Attaches the colour model on every assignment, including the default created
				// above.
				this.colorAppearance.SetComponent(this);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}
        /// <summary>
		/// Returns true if <see cref="ColorModel"/> should be persisted, otherwise false.
        /// </summary>    
		protected bool ShouldSerializeColorModel()
		{
            return this.colorAppearance.ShouldSerialize();
		}
        /// <summary>
        /// Resets <see cref="ColorModel"/> to its default state.
        /// </summary>
		public void ResetColorModel()
        {
            // Uses the setter's null branch, so the colour model is replaced, not reset in place
            // as Axis is.
            ColorModel = null;
        }

		/// <summary>
        /// Used for specifying the appearance of the chart control's axis.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("Win_SR_16")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Editor("Infragistics.UltraChart.Resources.Editor.GridEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public ChartGridAppearance Axis
        {
            get
            {
                return gridAppearance;
            }
            set
            {
                // Null installs a default ChartGridAppearance. ResetAxis does not use this branch;
                // it resets in place.
                if (value == null)
                {
                    value = new ChartGridAppearance(this);
                }

                // Detaches the outgoing instance only when a different one is assigned.
                // Reassigning the current instance skips this and is simply attached again below.
                // This line reads gridAppearance before it is replaced, so the field must already
                // hold an instance when the setter runs, or a NullReferenceException is thrown.
                if (gridAppearance != value)
                {
                    // Passing null unhooks the old appearance from this chart before the new one
                    // takes its place.
                    gridAppearance.SetComponent(null);
                }

                gridAppearance = value;

                // Attaches the new value after the old one was detached, so at most one grid
                // appearance points at this chart through this setter.
                gridAppearance.SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="Axis"/> should be persisted, otherwise false.
        /// </summary> 
        protected bool ShouldSerializeAxis()
        {
            return this.gridAppearance.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="Axis"/> to its default state.
        /// </summary>
        public void ResetAxis()
        {
            // Unlike the other resets, this resets the current instance in place instead of
            // assigning a new one. References to Axis held elsewhere keep pointing at the live
            // object, and the setter's detach and attach steps are not run.
            this.Axis.Reset();
        }

        /// <summary>
        /// Used for specifying the appearance of a hi-lo-open-close/stock chart type.
        /// </summary>
		/// <remarks>
		/// <seealso cref="ChartControlBase.ChartType"/>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("StackChart")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public StackAppearance StackChart
        {
            // The chart-kind appearances use DesignerSerializationVisibility.Visible. The designer
            // writes the property value itself, not its inner properties as it does for the
            // Content ones: Legend, Data, the titles, ColorModel and Axis.
            get
            {
                return this.stackAppearance;
            }
            set
            {
                // Null installs a default StackAppearance. ResetStackChart relies on this branch.
                if (value == null)
                {
                    value = new StackAppearance(this);
                }
                this.stackAppearance = value;
                this.stackAppearance.SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="StackChart"/> should be persisted, otherwise false.
        /// </summary>    
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		protected bool ShouldSerializeStackChart()
        {
            // This method and ResetStackChart are hidden from the code editor and the property
            // grid by their attributes. The designer still finds them by name.
            return this.stackAppearance.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="StackChart"/> to its default state.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public void ResetStackChart()
        {
            this.StackChart = null;
        }

        /// <summary>
        /// Used for specifying the appearance of a line chart type.
        /// </summary>
		/// <remarks>
		/// <seealso cref="ChartControlBase.ChartType"/>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("Win_SR_17")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public LineChartAppearance LineChart
        {
            get
            {                
                // chartTypeAppearance is indexed by the ChartType value. The cast assumes the slot
                // holds a LineChartAppearance, which this setter keeps true by storing only values
                // of that type.
                return (LineChartAppearance)this.chartTypeAppearance[(int)ChartType.LineChart];
            }
            set
            {
                // Null installs a default LineChartAppearance of the exact type the getter casts
                // to.
                if (value == null)
                {
                    value = new LineChartAppearance(this);
                }

				// The slot is overwritten, and then the value in it is attached. Reading back
				// through the index attaches exactly the instance just stored.
				this.chartTypeAppearance[ (int)ChartType.LineChart ]  = value;
				this.chartTypeAppearance[ (int)ChartType.LineChart ].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="LineChart"/> should be persisted, otherwise false.
        /// </summary>    
		protected bool ShouldSerializeLineChart()
        {
            return this.LineChart.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="LineChart"/> to its default state.
        /// </summary>
		public void ResetLineChart()
        {
            this.LineChart = null;
        }

        /// <summary>
        /// Used for specifying the appearance of a probability chart type.
        /// </summary>
		/// <remarks>
		/// <seealso cref="ChartControlBase.ChartType"/>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("ProbabilityChartAppearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ProbabilityChartAppearance ProbabilityChart
        {
            get
            {                
                // Same indexing rule: the ProbabilityChart slot must hold a
                // ProbabilityChartAppearance for this cast to succeed.
                return (ProbabilityChartAppearance)this.chartTypeAppearance[(int)ChartType.ProbabilityChart];
            }
            set
            {
                if (value == null)
                {
                    value = new ProbabilityChartAppearance(this);
                }

				this.chartTypeAppearance[ (int)ChartType.ProbabilityChart ]  = value;
				this.chartTypeAppearance[ (int)ChartType.ProbabilityChart ].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="ProbabilityChart"/> should be persisted, otherwise false.
        /// </summary>    
		protected bool ShouldSerializeProbabilityChart()
        {
            return this.ProbabilityChart.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="ProbabilityChart"/> to its default state.
        /// </summary>
		public void ResetProbabilityChart()
        {
            this.ProbabilityChart = null;
        }

        /// <summary>
        /// Used for specifying the appearance of a scatter chart type.
        /// </summary>
		/// <remarks>
		/// <seealso cref="ChartControlBase.ChartType"/>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("Win_SR_18")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ScatterChartAppearance ScatterChart
        {
            get
            {                
                // The ScatterChart slot must hold a ScatterChartAppearance for this cast to
                // succeed.
                return (ScatterChartAppearance)this.chartTypeAppearance[(int)ChartType.ScatterChart];
            }
            set
            {
                if (value == null)
                {
                    value = new ScatterChartAppearance(this);
                }

				this.chartTypeAppearance[ (int)ChartType.ScatterChart ]  = value;
				this.chartTypeAppearance[ (int)ChartType.ScatterChart ].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="ScatterChart"/> should be persisted, otherwise false.
        /// </summary>    
		protected bool ShouldSerializeScatterChart()
        {
            return this.ScatterChart.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="ScatterChart"/> to its default state.
        /// </summary>
		public void ResetScatterChart()
        {
            this.ScatterChart = null;
        }

        /// <summary>
        /// Used for specifying the appearance of a pie chart type.
        /// </summary>
		/// <remarks>
		/// <seealso cref="ChartControlBase.ChartType"/>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("Win_SR_20")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public PieChartAppearance PieChart
        {
            get
            {
                // The PieChart slot is also read by PieChart3D, so this returns the same object.
                return (PieChartAppearance)this.chartTypeAppearance[(int)ChartType.PieChart];
            }
            set
            {
                if (value == null)
                {
                    // Null installs a default PieChartAppearance. This default is shared with
                    // PieChart3D.
                    value = new PieChartAppearance(this);
                }

				// Also replaces what PieChart3D returns, since both properties use this slot.
				this.chartTypeAppearance[ (int)ChartType.PieChart ]  = value;
				this.chartTypeAppearance[ (int)ChartType.PieChart ].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="PieChart"/> should be persisted, otherwise false.
        /// </summary>    
		protected bool ShouldSerializePieChart()
        {
            return this.PieChart.ShouldSerialize();
        }

        /// <summary>
        /// Resets <see cref="PieChart"/> to its default state.
        /// </summary>
		public void ResetPieChart()
        {
            // Resets the shared pie slot, so PieChart3D returns the new default too.
            this.PieChart = null;
        }

        /// <summary>
        /// Used for specifying the appearance of a doughnut chart type.
        /// </summary>
		/// <remarks>
		/// <seealso cref="ChartControlBase.ChartType"/>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("DoughnutChartAppearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public DoughnutChartAppearance DoughnutChart
        {
            get
            {                
                // The DoughnutChart slot is also read by DoughnutChart3D, so this returns the same
                // object.
                return (DoughnutChartAppearance)this.chartTypeAppearance[(int)ChartType.DoughnutChart];
            }
            set
            {
                if (value == null)
                {
                    value = new DoughnutChartAppearance(this);
                }

				// Also replaces what DoughnutChart3D returns, since both properties use this slot.
				this.chartTypeAppearance[ (int)ChartType.DoughnutChart ]  = value;
				this.chartTypeAppearance[ (int)ChartType.DoughnutChart ].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }

        /// <summary>
		/// Returns true if <see cref="DoughnutChart"/> should be persisted, otherwise false.
        /// </summary>    
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDoughnutChart()
        {
            // Hidden from the code editor by its attribute. It is still found by name for
            // persistence.
            return this.DoughnutChart.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="DoughnutChart"/> to its default state.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDoughnutChart()
        {
            // Resets the shared doughnut slot, so DoughnutChart3D returns the new default too.
            this.DoughnutChart = null;
        }

        /// <summary>
        /// Used for specifying the appearance of a spline chart type.
        /// </summary>
		/// <remarks>
		/// <seealso cref="ChartControlBase.ChartType"/>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("SplineChartAppearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SplineChartAppearance SplineChart
        {
            get
            {
                return (SplineChartAppearance)this.chartTypeAppearance[(int)ChartType.SplineChart];
            }
            set
            {
                if (value == null)
                {
                    value = new SplineChartAppearance(this);
                }

				this.chartTypeAppearance[ (int)ChartType.SplineChart ]  = value;
				this.chartTypeAppearance[ (int)ChartType.SplineChart ].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="SplineChart"/> should be persisted, otherwise false.
        /// </summary>    
		protected bool ShouldSerializeSplineChart()
        {
            return this.SplineChart.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="SplineChart"/> to its default state.
        /// </summary>
		public void ResetSplineChart()
        {
            this.SplineChart = null;
        }

        /// <summary>
        /// Used for specifying the appearance of a spline area chart type.
        /// </summary>
		/// <remarks>
		/// <seealso cref="ChartControlBase.ChartType"/>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("SplineAreaChartAppearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SplineAreaChartAppearance SplineAreaChart
        {
            get
            {
                return (SplineAreaChartAppearance)this.chartTypeAppearance[(int)ChartType.SplineAreaChart];
            }
            set
            {
                if (value == null)
                {
                    value = new SplineAreaChartAppearance(this);
                }

				this.chartTypeAppearance[ (int)ChartType.SplineAreaChart ]  = value;
				this.chartTypeAppearance[ (int)ChartType.SplineAreaChart ].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="SplineAreaChart"/> should be persisted, otherwise false.
        /// </summary>    
		protected bool ShouldSerializeSplineAreaChart()
        {
            return this.SplineAreaChart.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="SplineAreaChart"/> to its default state.
        /// </summary>
		public void ResetSplineAreaChart()
        {
            this.SplineAreaChart = null;
        }

        /// <summary>
        /// Used for specifying the appearance of a radar chart type.
        /// </summary>
		/// <remarks>
		/// <seealso cref="ChartControlBase.ChartType"/>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("RadarChartAppearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadarChartAppearance RadarChart
        {
            get
            {
                return (RadarChartAppearance)this.chartTypeAppearance[(int)ChartType.RadarChart];
            }
            set
            {
                if (value == null)
                {
                    value = new RadarChartAppearance(this);
                }
				this.chartTypeAppearance[ (int)ChartType.RadarChart ]  = value;
				this.chartTypeAppearance[ (int)ChartType.RadarChart ].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="RadarChart"/> should be persisted, otherwise false.
        /// </summary>    
		protected bool ShouldSerializeRadarChart()
        {
            return this.RadarChart.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="RadarChart"/> to its default state.
        /// </summary>
		public void ResetRadarChart()
        {
            this.RadarChart = null;
        }

        /// <summary>
        /// Used for specifying the appearance of a pie 3D chart type.
        /// </summary>
		/// <remarks>
		/// <seealso cref="ChartControlBase.ChartType"/>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("Web_SR_18")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public PieChartAppearance PieChart3D
        {
            get
            {
                // Reads the same slot as PieChart, so PieChart3D and PieChart are one object. A
                // setting made through either name shows up through the other.
                return (PieChartAppearance)this.chartTypeAppearance[(int)ChartType.PieChart];
            }
            set
            {
                if (value == null)
                {
                    // Null installs a default PieChartAppearance in the shared pie slot, so
                    // ResetPieChart3D also resets PieChart.
                    value = new PieChartAppearance(this);
                }

				// Writes the PieChart slot, so assigning here also replaces what PieChart returns.
				// Assigning PieChart likewise replaces what this property returns.
				this.chartTypeAppearance[ (int)ChartType.PieChart ]  = value;
				this.chartTypeAppearance[ (int)ChartType.PieChart ].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
		/// Returns true if <see cref="PieChart3D"/> should be persisted, otherwise false.
        /// </summary>    
		protected bool ShouldSerializePieChart3D()
        {
            // Gives the same answer as ShouldSerializePieChart because both read one object. When
            // it is true, the same settings are persisted under both property names.
            return this.PieChart3D.ShouldSerialize();
        }
        /// <summary>
        /// Resets <see cref="PieChart3D"/> to its default state.
        /// </summary>
		public void ResetPieChart3D()
        {
            // Resets the shared pie slot, so PieChart returns the new default too.
            this.PieChart3D = null;
        }

        /// <summary>
        /// Used for specifying the appearance of a doughnut 3D chart type.
        /// </summary>
		/// <remarks>
		/// <seealso cref="ChartControlBase.ChartType"/>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("Doughnut3DAppearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public DoughnutChartAppearance DoughnutChart3D
        {
            get
            {
                // Reads the DoughnutChart slot, so DoughnutChart3D and DoughnutChart are one
                // object.
                return (DoughnutChartAppearance)this.chartTypeAppearance[(int)ChartType.DoughnutChart];
            }
            set
            {
                if (value == null)
                {
                    // Null installs a default DoughnutChartAppearance in the shared doughnut slot,
                    // so DoughnutChart is reset as well.
                    value = new DoughnutChartAppearance(this);
                }
				// Replaces the shared doughnut slot, so the value DoughnutChart returns changes
				// too.
				this.chartTypeAppearance[ (int)ChartType.DoughnutChart ]  = value;
				this.chartTypeAppearance[ (int)ChartType.DoughnutChart ].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }

        #endregion // Appearances
        #endregion // Component Properties

    }
    #endregion // UltraChart
}
