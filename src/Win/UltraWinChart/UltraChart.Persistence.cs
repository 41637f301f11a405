using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Data;
using System.Drawing;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Render;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared.Exceptions;
using System.Drawing.Imaging;
using System.IO;
using Infragistics.Win.UltraWinChart.WinChartHelper;
using System.Xml;

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// UltraChart is a Windows Forms user control designed to render highly interactive and customizable data visualization charts in WinForms Applications.
	/// </summary>
	/// <remarks>
	/// <para class="body">With UltraChart you can display OHLC charts, surface and wireframe 3D charts, gantt 
	/// charts and various other 3D charts such as cylinder, cone, bubble etc. UltraChart supports 
	/// panning, zooming, scaling and scrolling in order to view different views of the same data set. 
	/// Serialization support allows chart appearances to be saved in xml format which can then be used to 
	/// quickly reset the charts appearances to those of a previously loaded state.</para>
	/// <para class="body">You can very easily 
	/// incorporate an UltraChart control UI component in you application, via the IDE, at design time. 
	/// Simply draw it on a Windows Form as you would a label or button control and bind it to a data set – 
	/// no code required. Additionally, like any other standard Windows Forms control, it can be created 
	/// programmatically at run time.
	/// </para> 
	/// </remarks>
	/// <seealso cref="UltraChart.DataSource"/>
	/// <seealso cref="UltraChart.DataMember"/>
	/// <seealso cref="UltraChart.ChartType"/>
	/// <seealso cref="UltraChart.LoadPreset(Stream stream, bool reset)"/>
	/// <seealso cref="UltraChart.LoadPreset(TextReader textReader, bool reset)"/>
	/// <seealso cref="UltraChart.PrintDocument"/> 
    /// <seealso cref="UltraChart.PrintPreviewDialog"/> 
    /// <seealso cref="UltraChart.PageSetupDialog"/> 
    /// <seealso cref="UltraChart.Layer"/> 
    /// <seealso cref="UltraChart.ForeColor"/> 
    /// <seealso cref="UltraChart.ChartDataRowSkipped"/> 
    /// <seealso cref="UltraChart.ChartDataColumnSkipped"/> 
    /// <seealso cref="UltraChart.ChartDataRow"/> 
    /// <seealso cref="UltraChart.ChartDataColumn"/> 
    /// <seealso cref="UltraChart.ChartDataChecked"/> 
    /// <seealso cref="UltraChart.ChartDataClicked"/> 
    /// <seealso cref="UltraChart.ChartArea"/> 
    /// <seealso cref="UltraChart.ChartAreaBackground"/> 
    /// <seealso cref="UltraChart.ChartAreaAlphaLevel"/> 
    /// <seealso cref="UltraChart.ChartAreaBackgroundGradientStyle"/> 
    /// <seealso cref="UltraChart.ChartAreaMarginAppearance"/> 
    /// <seealso cref="UltraChart.ChartAreaPlotAreaMargin"/> 
    /// <seealso cref="UltraChart.ChartBorder"/> 
    /// <seealso cref="UltraChart.Header"/> 
    /// <seealso cref="UltraChart.HeaderFontAppearance"/> 
    /// <seealso cref="UltraChart.HeaderLabelStyle"/> 
    /// <seealso cref="UltraChart.Footer"/> 
    /// <seealso cref="UltraChart.FooterLabelStyle"/> 
    /// <seealso cref="UltraChart.FooterFontAppearance"/> 
    /// <seealso cref="UltraChart.FooterPadding"/> 
    /// <seealso cref="UltraChart.AreaColors"/> 
    /// <seealso cref="UltraChart.BarColors"/> 
    /// <seealso cref="UltraChart.ColorModel"/> 
    /// <seealso cref="UltraChart.GradientBars"/> 
    /// <seealso cref="UltraChart.GradientBarsStyle"/> 
	/// <seealso cref="UltraChart.ScrollBarImage"/>
    /// <seealso cref="UltraChart.ChartType"/> 
    /// <seealso cref="UltraChart.LineMarkers"/> 
    /// <seealso cref="UltraChart.LineStyle"/> 
    /// <seealso cref="UltraChart.NegativeBarColors"/> 
    /// <seealso cref="UltraChart.ScatterFitLine"/> 
    /// <seealso cref="UltraChart.PrintingOptions"/> 
	public partial class UltraChart : System.Windows.Forms.UserControl, IChartComponent, System.ComponentModel.ISupportInitialize, ISupportPresetSerialization, WinChartHelper.Shared.IUltraLicensedComponent
	{

		#region LoadPreset

		/// <summary>
		/// Loads a previously saved chart layout(preset) from a Stream.
		/// </summary>
		/// <param name="xtw">
		/// Represents a Stream
		/// that contains the saved layout to load. The stream is created
		/// via using the SavePreset(Stream stream) method.
		/// </param>
		/// <param name="reset">
		/// True to reset the chart settings before loading from
		/// the stream.
		/// </param>
		/// <remarks>
		/// <p>
		/// This method allows you to save preset chart settings in xml format
		/// to a stream. Saved chart settings can be loaded from a file in preset format.
		/// </p> 
		/// <p region="VB.NET Sample Code">
		/// ในส่วนนี้คือตัวอย่างโค้ด VB.NET
		/// 'Create a writable stream
		/// Dim someStream As Stream = new FileStream( "chart.xml", FileMode.Create, FileAccess.Write )
		/// 'Save the chart preset to the Stream
		/// ux1.SavePreset( someStream )
		/// 'Close the Stream
		/// someStream.Close()
		/// ?
		/// 'Create a readable Stream
		/// Dim someStream As Stream = new FileStream( "chart.xml", FileMode.Open, FileAccess.ReadWrite )
		/// 'Load a saved preset into the chart            
		/// ux1.LoadPreset(someStream, true);
		/// 'Close the Stream
		/// someStream.Close()
		/// ?
		/// ?
		/// </p>
		/// <p regien="CS.NET Sample Code">
		/// ในส่วนนี้คือตัวอย่างโค้ด C# .NET
		/// // create a writable stream
		/// Stream someStream =new FileStream( "chart.xml", FileMode.Create, FileAccess.Write );
		/// // save the chart preset
		/// ux1.SavePreset( someStream );
		/// // Close the Stream
		/// someStream.Close();
		/// ?
		/// // create a readable Stream
		/// someStream = new FileStream( "chart.xml", FileMode.Open, FileAccess.ReadWrite );
		/// // load a saved preset into the chart			
		/// ux1.LoadPreset(someStream, true);
		/// // Close the Stream
		/// someStream.Close();
		/// ?
		/// </p>
		/// </remarks>
		/// <seealso cref="SavePreset(Stream)"/>
		/// <seealso cref="LoadPreset(TextReader, bool)"/>
		public void LoadPreset(System.IO.Stream xtw, bool reset) 
		{
            // The load is bracketed by BeginInit and EndInit, following the ISupportInitialize
            // pattern. The serializer's property writes then form one initialization batch instead
            // of a series of separate changes.
            BeginInit();
            try
            {
                Serializer.LoadPreset(this, xtw, reset);
            }
            finally
            {
                EndInit();
            }
		}

		/// <summary>
		/// Loads a previously saved chart layout(preset) from a TextReader.
		/// </summary>
		/// <param name="xtw">
		/// Represents a TextReader
		/// that contains the serialized settings. The TextReader is created
		/// via using the SavePreset method.
		/// </param>
		/// <param name="reset">
		/// True to reset the chart settings before the textReader is loaded
		/// </param>
		/// <remarks>
		/// <p>
		/// This method allows you to save preset chart settings in xml format
		/// to a TextWriter or a stream. The textreader created
		/// using the TextWriter can be loaded. This is useful for quickly 
		/// saving and loading preset chart settings.
		/// </p> 
		/// <p regien="VB.NET Sample Code">
		/// ในส่วนนี้คือตัวอย่างโค้ด VB.NET
		/// 'Create a writable stream
		/// Dim someStream As Stream = new FileStream( "chart.xml", FileMode.Create, FileAccess.Write )
		/// 'Save the chart preset to the Stream
		/// Me.UltraChart1.SavePreset(someStream)
		/// 'Close the Stream
		/// someStream.Close()
		/// ?
		/// 'Create a readable Stream
		/// Dim someStream As Stream = new FileStream( "chart.xml", FileMode.Open, FileAccess.ReadWrite )
		/// 'Load a saved preset into the chart 
		/// Me.UltraChart1.LoadPreset(someStream,True)
		/// ?
		/// 'Create a textwriter to use as a serialization medium
		/// Dim writer As New StringWriter()
		/// 'Serialize the chart object to TextWriter
		/// Me.UltraChart1.SavePreset(writer)
		/// 'Load the current chart settings from a TextReader.
		/// Me.UltraChart1.LoadPreset(New StringReader(writer.ToString()), True)
		/// </p>
		/// <p regien="CS.NET Sample Code">
		/// ในส่วนนี้คือตัวอย่างโค้ด C# .NET
		/// // create a writable stream
		/// Stream someStream =new FileStream( "chart.xml", FileMode.Create, FileAccess.Write );
		/// // save the chart preset
		/// this.ultraChart1.SavePreset(someStream);
		/// // Close the Stream
		/// someStream.Close();
		/// ?
		/// // create a readable Stream
		/// Stream someStream = new FileStream( "chart.xml", FileMode.Open, FileAccess.ReadWrite )
		/// // load a saved preset into the chart 
		/// this.ultraChart1.LoadPreset(someStream,true);
		/// ?
		/// // create a textwriter to use as a serialization medium
		/// StringWriter writer = new StringWriter();
		/// // serialize the chart object to TextWriter
		/// this.ultraChart1.SavePreset(writer);
		/// // load the current chart settings from a TextReader.
		/// this.ultraChart1.LoadPreset(new StringReader(writer.ToString()), true);
		/// </p>
		/// </remarks>
		/// <seealso cref="SavePreset(TextWriter)"/>
		/// <seealso cref="LoadPreset(Stream, bool)"/>
		public void LoadPreset(System.IO.TextReader xtw, bool reset) 
		{
            // This overload uses the same BeginInit and EndInit bracket as the Stream overload, so
            // both kinds of input load the same way.
            BeginInit();
            try
            {
                Serializer.LoadPreset(this, xtw, reset);
            }
            finally
            {
                EndInit();
            }
		}
		#endregion
		#region Save with image format

        /// <summary>
        /// Saves UltraChart object to a file using an image format.
        /// </summary>
        /// <param name="filePath">Path where the image will be saved in file</param>
        /// <param name="imageType">Image format</param>
        /// <remarks>
        /// <p> 
        /// This method is helpful in saving the Images rendered by the chart control to a file. 
        /// ?
        /// Various file formats supported by this method are 
        /// ?
        /// BMP ImageFormat.Bmp  
        /// GIF ImageFormat.Gif 
        /// JPEG ImageFormat.Jpeg 
        /// TIFF ImageFormat.Tiff 
        /// PNG ImageFormat.Png 
        /// ?
        /// </p>
        /// <example>
        /// The example below shows the code to save the chart image to files
        /// in several image formats.
        /// ?
        /// <p regien="VB.NET Sample Code">
        /// ในส่วนนี้คือตัวอย่างโค้ด VB.NET
        /// 'save as BMP file
        /// Me.UltraChart1.SaveTo("c:\image.bmp", ImageFormat.Bmp)
        /// 'save as tiff file
        /// Me.UltraChart1.SaveTo("c:\image.tiff", ImageFormat.Tiff)
        /// 'save as gif file
        /// Me.UltraChart1.SaveTo("c:\image.gif", ImageFormat.Gif)
        /// 'save as jpeg file
        /// Me.UltraChart1.SaveTo("c:\image.jpeg", ImageFormat.Jpeg)
        /// 'save as png file
        /// Me.UltraChart1.SaveTo("c:\image.png", ImageFormat.Png)
        /// </p>
        /// 
        /// <p regien="CS.NET Sample Code">
        /// ในส่วนนี้คือตัวอย่างโค้ด C# .NET
        /// // save as BMP file
        /// UltraChart1.SaveTo(@"c:\image.bmp", ImageFormat.Bmp);
        /// // save as tiff file
        /// UltraChart1.SaveTo(@"c:\image.tiff", ImageFormat.Tiff);
        /// // save as gif file
        /// UltraChart1.SaveTo(@"c:\image.gif", ImageFormat.Gif);
        /// // save as jpeg file
        /// UltraChart1.SaveTo(@"c:\image.jpeg", ImageFormat.Jpeg);
        /// // save as png file
        /// UltraChart1.SaveTo(@"c:\image.png", ImageFormat.Png);
        /// </p>
        /// 
        /// </example>
        /// 
        /// <seealso cref="PrintDocument"/>
        /// <seealso cref="SaveTo(Stream, ImageFormat)"/>
        public virtual void SaveTo
            (string filePath, ImageFormat imageType)
        {
            // Errors from creating the file, rendering or encoding all reach the caller. Nothing
            // is swallowed or replaced here.
            try
            {
                // File.Create overwrites an existing file at filePath, truncating it to zero
                // length before the image is written.
                FileStream fs = File.Create(filePath);
                // Rendering and encoding happen in the stream overload, so a file export always
                // matches a stream export of the same chart.
                SaveTo( fs, imageType );
                // The file handle is released only after the image has been fully written to it.
                fs.Close();
            }
            catch (PathInvalidException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
		#region DataValidity
		/// <summary>
		/// Obsolete. This overload has no effect; use the overload of DataValidity
		/// which takes ChartDataInvalidEventArgs.
		/// </summary>
		/// <param name="validity">Represents a boolean value.</param>
		/// <param name="invalidMessage">Represents the relevant error message in case data is invalid.</param>
		/// <seealso cref="SetLegendLabels(String[] )"/> 
		/// <seealso cref="GetLegendLabels()"/>
		[Obsolete("This method is obsolete.  Please use the overload of DataValidity which uses ChartDataInvalidEventArgs.")]
		public void DataValidity(bool validity, string invalidMessage)
		{
		}

		/// <summary>
		/// This method accepts the specified values as validations and error message. 
		/// </summary>
		/// <param name="validity">Represents a boolean value.</param>
		/// <param name="invalidArgs">Represents the relevant error message in case data is invalid.</param>
		/// <remarks>
		/// <p> 
		/// IMPORTANT NOTE: 
		/// When deserializing a DBNull returned from the database, be sure to invoke the DataValidity(false) 
		/// method and subdue the data processing logic that populates the chart.
		/// The following example demonstrates how to serialize DBNull to the chart using this method.
		/// ?
		/// <p regien="VB.NET Sample Code">
		/// ในส่วนนี้คือตัวอย่างโค้ด VB.NET
		/// Me.UltraChart1.DataSource = Me.GetDataTable()
		/// Me.UltraChart1.DataBind()
		/// '>>>> Notice that we explicitly invoke DataValidity(false) here. >>>>
		/// Me.UltraChart1.DataValidity(False, New ChartDataInvalidEventArgs("A DataSource could not be derived for specified values in the DataTable"))
		/// Me.UltraChart1.Tooltips.Format = "Series Label: <SERIES_LABEL>\n Category Label: <CATEGORY_LABEL>"
		/// Me.UltraChart1.ColorModel.ColorBegin = System.Drawing.Color.Pink
		/// Me.UltraChart1.ColorModel.ColorEnd = System.Drawing.Color.DarkRed
		/// Me.UltraChart1.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear
		/// Me.UltraChart1.Axis.Y.Labels.ItemFormatString = "NOK #,##0.###"
		/// </p>
		/// <p regien="CS.NET Sample Code">
		/// ในส่วนนี้คือตัวอย่างโค้ด C# .Net
		/// this.UltraChart1.DataSource = this.GetDataTable();
		/// this.UltraChart1.DataBind();
		/// // >>>>>>>>>>>>>>
		/// // Notice that we are explicitly invoking the DataValidity(false) method here.
		/// UltraChart1.DataValidity(false, new ChartDataInvalidEventArgs("A DataSource could not be derived for specified values in the DataTable"));
		/// // <<<<<<<<<<<<<<
		/// this.UltraChart1.Tooltips.Format="Series Label: <SERIES_LABEL>\n Category Label: <CATEGORY_LABEL>";
		/// this.UltraChart1.ColorModel.ColorBegin =Color.Pink;
		/// this.UltraChart1.ColorModel.ColorEnd = Color.DarkRed; 
		/// this.UltraChart1.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
		/// this.UltraChart1.Axis.Y.Labels.ItemFormatString = "NOK #,##0.###";
		/// </p>
		/// </p>
		/// </remarks>
		/// <seealso cref="SetLegendLabels(String[] )"/> 
		/// <seealso cref="GetLegendLabels()"/>
		public void DataValidity(bool validity, Infragistics.UltraChart.Shared.Events.ChartDataInvalidEventArgs invalidArgs)
		{ 
			// Only a false validity raises InvalidDataReceived. A true value does nothing, since
			// there is no event for valid data. invalidArgs is passed on unchanged.
			if (!validity) 
			{ 
				this.OnInvalidDataReceived(invalidArgs); 
			} 
		} 
		#endregion
		#region public methods
		/// <summary>
		/// Exports UltraChart image to stream.  The image is saved to the stream using
		/// the specified image format.
		/// </summary>
		/// <param name="stream">Stream to which the image has to be saved in specified <b>imageType</b> format.</param>
		/// <param name="imageType">Image format</param>
		/// <remarks>The chart is rendered at the control's current size before the image
		/// is saved to the stream using the specified image format.</remarks>
		/// <example>
		/// <p regien="VB.NET Sample Code">
		/// ในส่วนนี้คือตัวอย่างโค้ด VB.NET
		/// ' Save the chart as a GIF image to a file stream
		/// Dim stream As Stream = New FileStream("Image.gif", FileMode.Create)
		/// Me.UltraChart1.SaveTo(stream, ImageFormat.Gif)
		/// 'close the stream
		/// stream.Close()
		/// </p>
		/// <p regien="CS.NET Sample Code">
		/// ในส่วนนี้คือตัวอย่างโค้ด C# .NET
		/// // Save the chart as GIF image to a file stream
		/// Stream stream = new FileStream(@"c:\Image.gif", FileMode.Create);
		/// this.ultraChart1.SaveTo(stream, ImageFormat.Gif);
		/// // close the stream
		/// stream.Close();
		/// </p>
		/// </example>
		public virtual void SaveTo(Stream stream, ImageFormat imageType)
		{
			// The size is set before DrawChart so the scene graph is laid out for the control's
			// current Width and Height. RenderChart then draws that same graph at the same size.
			// Changing this order would export the layout from the previous size.
			chartCore.SetSize(this.Width, this.Height);
			chartCore.DrawChart();
			renderCS.RenderChart(chartCore.SceneGraph, this.Width, this.Height);
			
			// Only the encoding step is inside the try. Errors from sizing, drawing or rendering
			// reach the caller directly, and the handlers below only pass exceptions on.
			try
			{
				// The image is written to the stream at its current position, so the stream must
				// be writable. It is never closed here: the caller owns the stream and must close
				// it.
				renderCS.GetImage().Save(stream, imageType);
			}
			catch (PathInvalidException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw ex; 
			}
		}

		#endregion

        /// <summary> 
        /// CausesValidation Hidden 
        /// </summary> 
        [ 
            EditorBrowsable(EditorBrowsableState.Never), 
            Browsable(false) 
        ] 
        public new bool CausesValidation 
        { 
            // The attributes only hide this property from the designer and IntelliSense. Values
            // still reach the base control and change its behaviour. Because the property is
            // declared new, a Control reference bypasses this wrapper.
            get 
            { 
                return base.CausesValidation; 
            } 
            set 
            { 
                base.CausesValidation = value; 
            } 
        } 
        
        /// <summary> 
        /// Font Hidden 
        /// </summary> 
        [ 
            EditorBrowsable(EditorBrowsableState.Never), 
            Browsable(false) 
        ] 
        public override Font Font 
        { 
            // Font is overridden rather than hidden, so this accessor runs even when the chart is
            // used as a Control. It still stores the value in the base class.
            get 
            { 
                return base.Font; 
            } 
            set 
            { 
                base.Font = value; 
            } 
        } 

		#region Layer
		/// <summary>
		/// Gets or sets the HashTable representing resource layers.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// A layer is an object similar to an array. You must reference the layer index to 
		/// work with its contents. For stacked bar and directional stacked bar charts, each layer 
		/// index corresponds to a "stack."  For all other chart types, each layer corresponds to a 
		/// <b>ChartDataLayer</b> or simply, a "layer".    
		/// </p>
		/// </remarks>
        /// <seealso cref="UltraChart.ChartType"/> 
		[
		Infragistics.UltraChart.Resources.LocalizedCategory("Win_SR_1"),
		Browsable(false),
		Infragistics.UltraChart.Resources.LocalizedDescription("Win_SR_43"),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
        EditorBrowsable( EditorBrowsableState.Advanced )
		]
		public System.Collections.Hashtable Layer
		{
			get
			{
				// Browsable(false) and DesignerSerializationVisibility.Hidden keep the layer table
				// out of the property grid and designer code. It can only be changed at run time.
				return chartCore.LayerHash;
			}

			set
			{
				// The setter replaces the whole layer table in chartCore, not individual entries.
				chartCore.LayerHash = value;
			}
		}
		#endregion

		#region Visual Properties UserControl hiding stubs Part II

		/// <summary> 
		/// ForeColor Hidden 
		/// </summary> 
        [ 
			EditorBrowsable(EditorBrowsableState.Never),
			Browsable(false)
        ] 
        public override Color ForeColor 
        { 
            get 
            { 
                return base.ForeColor; 
            } 
            set 
            { 
                base.ForeColor = value; 
            } 
        } 

		/// <summary>
		/// This property is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override bool AutoScroll
		{
			// AutoScroll is an override, so it applies through any reference to the control, while
			// the designer no longer offers it.
			get
			{
				return base.AutoScroll;
			}
			set
			{
				base.AutoScroll = value;
			}
		}

		/// <summary>
		/// This property is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public new Size AutoScrollMargin
		{
			// Declared new, so this wrapper applies only through an UltraChart reference. The
			// value still reaches the base ScrollableControl.
			get
			{
				return base.AutoScrollMargin;
			}
			set
			{
				base.AutoScrollMargin = value;
			}
		}
		/// <summary>
		/// ShouldSerialize Stub
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAutoScrollMargin()
		{
			// Returning false keeps the designer from ever writing AutoScrollMargin into generated
			// form code.
			return false;
		}

		/// <summary>
		/// This property is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public new Point AutoScrollPosition
		{
			get
			{
				return base.AutoScrollPosition;
			}
			set
			{
				base.AutoScrollPosition = value;
			}
		}

		/// <summary>
		/// This property is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public new Size AutoScrollMinSize
		{
			get
			{
				return base.AutoScrollMinSize;
			}
			set
			{
				base.AutoScrollMinSize = value;
			}
		}

		/// <summary>
		/// ShouldSerialize stub
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAutoScrollMinSize()
		{
			// Returning false keeps AutoScrollMinSize out of designer-generated code, whatever its
			// value.
			return false;
		}

		/// <summary>
		/// Specifies the layers that are to overlay this instance.
		/// </summary>
		///<remarks>
		/// <p class="body">
		/// The layers refer to layers of data that you can bind to the layers in the chart.
		/// This must be a valid layer index specified in the <see cref="Layer "/> property.
		/// </p>
		/// </remarks>
		[Infragistics.UltraChart.Resources.LocalizedCategory("Win_SR_1"),
		Infragistics.UltraChart.Resources.LocalizedDescription("Win_SR_44"),
		Browsable(false)]
		public string[] UserLayerIndex
		{
			get
			{
				return userLayerIndex;
			}

			set
			{
				// Assigning null is ignored, so the previous array is kept. An empty array is
				// accepted and stored.
				if (value != null)
				{
					userLayerIndex = value;
				}
			}
		}

		/// <summary>
		/// ShouldSerialize stub
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeUserLayerIndex()
		{
			// Null and empty arrays are both left out of designer serialization. Only an array
			// with at least one entry is written.
			if (userLayerIndex != null)
				return userLayerIndex.Length > 0;
			return false;
		}

		/// <summary>
		///This property is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public new int TabIndex
		{
			get
			{
				return base.TabIndex;
			}
			set
			{
				base.TabIndex = value;
			}
		}

		/// <summary>
		/// This property is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

		/// <summary>
		/// This event is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
				new public event EventHandler TabIndexChanged
				{
					// Handlers added through this accessor go to tabIndexChangedHandler, not to the base Control
					// event. This applies only when the chart is used through the UltraChart type;
					// a Control reference still reaches the base event, because new hides rather
					// than overrides.
					add { tabIndexChangedHandler += value; }
					remove { tabIndexChangedHandler -= value; }
				}

		/// <summary>
		/// This event is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
				new public event EventHandler TabStopChanged
				{
					// Handlers are kept in tabStopChangedHandler. A Control reference still reaches the base
					// TabStopChanged event, because this declaration hides it rather than
					// overriding it.
					add { tabStopChangedHandler += value; }
					remove { tabStopChangedHandler -= value; }
				}

		/// <summary>
		/// This event is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
				new public event EventHandler Enter
				{
					// Handlers are kept in enterHandler. Code that subscribes through a Control reference
					// still uses the base Enter event.
					add { enterHandler += value; }
					remove { enterHandler -= value; }
				}

		/// <summary>
		/// This event is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
				new public event EventHandler Leave
				{
					// Handlers are kept in leaveHandler. Code that subscribes through a Control reference
					// still uses the base Leave event.
					add { leaveHandler += value; }
					remove { leaveHandler -= value; }
				}

		/// <summary>
		/// This event is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
				new public event CancelEventHandler Validating
				{
					// Handlers are kept in validatingHandler. Code that subscribes through a Control reference
					// still uses the base Validating event.
					add { validatingHandler += value; }
					remove { validatingHandler -= value; }
				}
		
		/// <summary>
		/// This event is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
				new public event EventHandler Validated
				{
					// Handlers are kept in validatedHandler. Code that subscribes through a Control reference
					// still uses the base Validated event.
					add { validatedHandler += value; }
					remove { validatedHandler -= value; }
				}
		
		/// <summary>
		/// This event is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
				new public event EventHandler CausesValidationChanged
				{
					// Handlers are kept in causesValidationChangedHandler. Code that subscribes through a Control reference
					// still uses the base CausesValidationChanged event.
					add { causesValidationChangedHandler += value; }
					remove { causesValidationChangedHandler -= value; }
				}

		/// <summary>
		/// This event is not visible at design-time and is disabled for UIElement controls.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), 
		Browsable(false)]
				new public event EventHandler TextChanged
				{
					// Handlers are kept in textChangedHandler. Code that subscribes through a Control reference
					// still uses the base TextChanged event.
					add { textChangedHandler += value; }
					remove { textChangedHandler -= value; }
				}
		#endregion

		#region Appearance
		/// <summary>
		/// Gets or sets the global data element appearance attributes.
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedCategory("Win_SR_1")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Infragistics.UltraChart.Resources.LocalizedDescription("Win_SR_51")]
		public OverrideAppearance Override 
		{ 
			get 
			{ 
				// The Override object is created on first access, so the getter never returns null
				// and needs no setter.
				if (_override == null) 
				{ 
					_override = new OverrideAppearance(this); 
				}
				return _override;
			}
		}

		/// <summary>
		/// ShouldSerializeOverride
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOverride()
		{
			// This goes through the getter, which creates the object if needed, so the check never
			// sees a null Override.
			return Override.ShouldSerialize();
		}

		/// <summary>
		/// ResetOverride
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOverride()
		{
			// Reset builds a new object instead of clearing the old one. A reference a caller kept
			// to the previous OverrideAppearance is no longer the one this property returns.
			_override = new OverrideAppearance(this); 
		}

		/// <summary>
		/// Gets or sets the effects appearance attributes.
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedCategory("Win_SR_1")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Infragistics.UltraChart.Resources.LocalizedDescription("Win_SR_50")]
		public EffectsAppearance Effects 
		{ 
			get 
			{ 
				if (_effects == null) 
				{ 
					_effects = new EffectsAppearance(this); 
				}
				return _effects;
			}
		}

		/// <summary>
		/// ShouldSerializeEffects
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeEffects()
		{
			// This goes through the lazy getter, so Effects is never null here.
			return Effects.ShouldSerialize();
		}

		/// <summary>
		/// ResetEffects
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetEffects()
		{
			// As with ResetOverride, a new EffectsAppearance replaces the old instance. Earlier
			// references to it become detached from the Effects property.
			_effects = new EffectsAppearance(this); 
		}

		/// <summary>
		/// Gets or sets the chart annotation attributes.
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedCategory("Win_SR_1")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Infragistics.UltraChart.Resources.LocalizedDescription("Win_SR_49")]
		public AnnotationsAppearance Annotations 
		{ 
			get 
			{ 
				// Unlike Override and Effects, Annotations has no lazy creation. It returns
				// whatever was last assigned.
				return _annotations; 
			}
			set
			{
				// The value is stored as given, with no null substitution and no invalidation,
				// unlike the chart-type appearance setters below.
				_annotations = value;
			}
		}

		/// <summary>
		/// ShouldSerializeAnnotations
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAnnotations()
		{
			return Annotations.ShouldSerialize();
		}

		/// <summary>
		/// ResetAnnotations
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAnnotations()
		{
			// Reset assigns through the setter, so it replaces the instance in the same way a
			// caller's assignment would.
			Annotations = new AnnotationsAppearance(this); 
		}
		#endregion
        #region Scene

        /// <summary>
        /// Provides the generated chart primitives and their locations.
        /// </summary>
        [ 
            Browsable( false ), 
            DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
            EditorBrowsable( EditorBrowsableState.Advanced )
        ]
        public IProvidePrimitives Primitives
        {
            get
            {
                // Unlike Scene and Image, this getter does not redraw. It returns the scene graph
                // from the last draw, which can lag behind recent property changes.
                return chartCore.SceneGraph;
            }
        }

        /// <summary>
        /// Provides the generated chart primitives and their locations.
        /// </summary>
        [ 
            Browsable( false ),
            DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
        ]
        internal SceneGraph Scene
        {
            get
            {
                // Every read of Scene sizes, draws and renders the chart again at the control's
                // current size. Reading it in a loop repeats the full layout each time.
                this.ChartCore.SetSize(  this.Width, this.Height );
                this.ChartCore.DrawChart();
                renderCS.RenderChart( this.ChartCore.SceneGraph, this.Width, this.Height );
                return this.ChartCore.SceneGraph;
            }
        }


        /// <summary>
        /// Exports UltraChart image.
        /// </summary>
        [Browsable(false)]
        public Image Image
        {
            get
            {
                // Like Scene, every read of Image redraws and renders the chart at the current
                // Width and Height before returning the rendered image.
                this.ChartCore.SetSize(  this.Width, this.Height );
                this.ChartCore.DrawChart();
                renderCS.RenderChart( this.ChartCore.SceneGraph, this.Width, this.Height );
                return renderCS.chartImage;
            }
        }
        #endregion

        #region IChartComponent implementation
        bool Infragistics.UltraChart.Resources.IChartComponent.DataBindMe
        {
            get
            {
                // The getter always reports false, and the setter ignores the value assigned to
                // it.
                return false;
            }
            set
            {
            }
        }

        #endregion
        #region SaveLayout
        /// <summary>
        /// SaveLayout to a file lets you save your current layout for future use using the LoadLayout method
        ///Use the following line of code to persist the layout to a file.
        /// </summary>
        /// <param name="component">Take the instance of UltraChart control</param>
        /// <param name="filePath">Complete path of the file in which the layout will be saved.</param>

        [Obsolete("Please use SavePreset instead.")]
        public void SaveLayout(object component, string filePath)
        {
            // This obsolete method persists the object passed as component, which need not be this
            // chart. The chart's own state is saved only when it is passed in.
            XmlPersist.Persist(component, filePath);
        }

        /// <summary>
        /// SaveLayout using a TextWriter for the serialization medium lets you quickly save your 
        /// current layout for future use with a TextReader via the LoadLayout method.
        /// </summary>
        /// <param name="component">Take the instance of UltraChart control</param>
        /// <param name="textWriter">Represents a stream writer that allows you to serialize the data to the required target.</param>
        [Obsolete("Please use SavePreset instead.")]
        public void SaveLayout(object component, TextWriter textWriter)
        {
            XmlPersist.Persist(component, textWriter);
        }

        /// <summary>
        /// SaveLayout using a TextWriter for the serialization medium lets you 
        /// quickly save your current layout for future use with a TextReader 
        /// via the LoadLayout method.
        /// </summary>
        /// <param name="component">UltraChart control</param>
        /// <param name="xmlW">XmlTextWriter object</param>
        [Obsolete("Please use SavePreset instead.")]
        public void SaveLayout(object component, XmlTextWriter xmlW)
        {
            XmlPersist.Persist(component, xmlW);
        }

        #endregion
        #region LoadLayout
        /// <summary>
        /// LoadLayout creates a file to deserialize the Chart control's (for example like UltraChart) state  
        /// after it was serialized using the SaveLayout method. 
        /// Use the following line of code to unpersist the layout to a file.
        /// </summary>
        /// <param name="component">Take the instance of UltraChart control</param>
        /// <param name="filePath">Complete path of the file from which the settings are to be loaded.</param>

        [Obsolete("Please use LoadPreset instead.")]
        public void LoadLayout(object component, string filePath)
        {
            // This obsolete method restores into the object passed as component, not necessarily
            // this chart. Unlike LoadPreset, it is not wrapped in BeginInit and EndInit.
            XmlPersist.UnPersist(component, filePath);
        }

        /// <summary>
        /// LoadLayout method loads saved layouts from a StreamReader into the Chart control.
        /// </summary>
        /// <param name="component">takes an instance of the Chart control</param>
        /// <param name="streamReader">an instance of the Streamreader</param>
        [Obsolete("Please use LoadPreset instead.")]
        public void LoadLayout(object component, StreamReader streamReader)
        {
            XmlPersist.UnPersist(component, streamReader);
        }

        /// <summary>
        /// LoadLayout method loads saved layouts from a XmlTextReader into the UltraChart control.
        /// </summary>
        /// <param name="component">takes an instance of UltraChart</param>
        /// <param name="xmlW">an XmlTextReader</param>
        [Obsolete("Please use LoadPreset instead.")]
        public void LoadLayout(object component, XmlTextReader xmlW)
        {
            XmlPersist.UnPersist(component, xmlW);
        }
        #endregion
        #region ScrollBarSettings - Skin support

        /// <summary>
        /// Skinning (.bmp) image for the scrollbar for the chart control.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Basically, a skinning image(.bmp) file of any color/direction + any relative size
        /// can be specified to define the scroll bar interface
        /// Specify the location of a valid bitmap file used to render the scrollbar elements of the chart. 
        /// Any rectangular bitmap based skin of any size can be passed via this method to the UltraChart API. 
        /// </p>
        /// </remarks>
        [Infragistics.UltraChart.Resources.LocalizedCategory("Win_SR_1")]
        [Infragistics.UltraChart.Resources.LocalizedDescription("Win_SR_41")]
        [ TypeConverter( typeof( System.Drawing.ImageConverter ) ) ]
        public Bitmap ScrollBarImage 
        {
            get 
            {
                return  chartCore.SkinImage;
            }
            set 
            {
                // The invalidation comes after the new image is stored, so the redraw it triggers
                // uses the new image.
                chartCore.SkinImage = value;
                ((IChartComponent )this).Invalidate( CacheLevel.LayerLevelCache );
            }
        }

        /// <summary>
        /// Occurs when the chart has been updated.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler Updated
        {
            add
            {
                // Handlers are stored in the component's Events list under the EVENT_UPDATED key,
                // not in a delegate field.
                Events.AddHandler(EVENT_UPDATED, value);
            }
            remove
            {
                Events.RemoveHandler(EVENT_UPDATED, value );
            }
        }

		/// <summary>
		/// The interface member forwards to a private method. IChartComponent callers can raise
		/// Updated this way without a public raise method on the control.
		/// </summary>
		void Infragistics.UltraChart.Resources.IChartComponent.OnUpdated()
		{
			OnUpdated();
		}


		private void OnUpdated() 
		{
			// The delegate is read once from the Events list, so the null check and the call use
			// the same handler chain.
			EventHandler updated = (EventHandler)this.Events[EVENT_UPDATED];
			if (updated!=null)
			{
				// The sender is always this chart, and the arguments carry no data.
				updated(this, new EventArgs());
			}
		}


        /// <summary>
        /// Determines whether the ScrollBarImage property should be persisted or not
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeScrollBarImage()
        {
            // ScrollBarImage is persisted only while an image is set. Null is treated as the
            // default.
            return ( chartCore.SkinImage != null );
        }
        
        /// <summary>
        /// Resets the value of the ScrollBarImage property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetScrollBarImage()
        {
            // Reset assigns null through the property setter, so the chart is invalidated just as
            // it is for any other change.
            ScrollBarImage = null;
        }

        #endregion

        #region BoxChart

		/// <summary>
		/// Gets or sets the specific attributes to Box Charts.
		/// </summary>
		/// <remarks>
        /// <p class="body">A BoxChart is a special chart used for visualizing data items for an
        /// interactive decision making process. A BoxChart consists of Box and Whiskers which 
        /// carried the meaning and sole purpose of the entire UI. The Box is used to visualize
        /// all important statistical attributes for a set of variable column values. This is the
        /// only panel in the chart on which variable values are plotted. The Whiskers popping out
        /// of the Box on the vertical extreme is a single variable Value Axis. It can be clearly
        /// noticed that the point where the Whisker and Box meet is the OriginMark. Similarly,
        /// the Value Axis also has a Range limitation X1 and X2 which is comparable with tha 
        /// UpperQuartilePositionValue and LowerQuartilePositionValue respectively. All
        /// variable Value(s) from the perspective of the Variable Column representing the Value Axis 
        /// which lie beneath LowerQuartilePositionValue or   beyond  
        /// UpperQuartilePositionValue are considered UnMatchedValues, what remains within
        /// the cohesive hold of the Box and Whisker range spot are Matched
        /// Values.</p>
		/// <p class="body">Assistive Bar Axis, is a linear display unit in our BoxChart which ranges from Xs value to Xb value.</p> 
		/// <p class="body">Value Axis, also aliased as Variable Axis, is a linear display unit. The range of this axis 
		/// spans from X1 to X2 values provided. These values have to be in ascending order.</p>
		/// <p class="body">OriginMark is a special axis-mark like the '0' in cartesian coordinate space.
		/// This value represent the point where the whisker and the box meet and also intersects
		/// the Assistive Bar Axis. The intersection of OriginMark Value Mark is mapped to OriginMark.
		/// </p>
		/// <p class="body">OutlierBars are those unmatched set of values which lie beyond UpperQuartilePositionValue 
		/// and UnMatchedValues: These are the set of values which lie beyond the range limit of lower quartile 
		/// position value.</p>
		///  
		/// </remarks>
        [Infragistics.UltraChart.Resources.LocalizedCategory("Win_SR_1")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter( typeof( ExpandableObjectConverter ) )]
        [Infragistics.UltraChart.Resources.LocalizedDescription("SR_20061_2")]
        public BoxChartAppearance BoxChart
        {
            get
            {
                // Each chart type has its own slot in chartTypeAppearance, indexed by the
                // ChartType value cast to int. An empty slot makes the getter return null.
                return (BoxChartAppearance) this.chartTypeAppearance[ (int)ChartType.BoxChart ];
            }
            set
            {
				// Assigning null stores a fresh default BoxChartAppearance instead, so this setter
				// never leaves the slot empty.
				if ( null == value )
					value = new BoxChartAppearance( this );
                this.chartTypeAppearance[(int)ChartType.BoxChart] = value;
                // SetComponent(this) is called on every assignment, including the default made
                // above. Any appearance stored in the slot is therefore attached to this chart
                // before the chart is invalidated.
                this.chartTypeAppearance[(int)ChartType.BoxChart].SetComponent( this );
                ((IChartComponent )this).Invalidate( CacheLevel.LayerLevelCache );
            }
        }

        /// <summary>
        /// ShouldSerialize Stub
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public bool ShouldSerializeBoxChart()
        { return BoxChart.ShouldSerialize(); }

        /// <summary>
        /// Reset Stub
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetBoxChart()
        { BoxChart.Reset(); }
        #endregion

        #region PolarChart

        /// <summary>
        /// Gets or sets the behavior of the PolarChart element in our control
        /// </summary>
		[Infragistics.UltraChart.Resources.LocalizedCategory("Win_SR_1")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter( typeof( ExpandableObjectConverter ) )]
        [Infragistics.UltraChart.Resources.LocalizedDescription("Win_SR_53")]
        public PolarChartAppearance PolarChart
        {
            get
            {
                return (PolarChartAppearance) this.chartTypeAppearance[ (int)ChartType.PolarChart ];
            }
            set
            {
				// As with BoxChart, null is replaced by a fresh default appearance, so the slot is
				// never emptied through this setter.
				if ( null == value )
					value = new PolarChartAppearance( this );
                this.chartTypeAppearance[ (int)ChartType.PolarChart ] = value;
                // The new appearance is attached to this chart before the chart is invalidated.
                this.chartTypeAppearance[ (int)ChartType.PolarChart ].SetComponent( this );
                ((IChartComponent )this).Invalidate( CacheLevel.LayerLevelCache );
            }
        }

        /// <summary>
        /// ShouldSerialize Stub
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public bool ShouldSerializePolarChart()
        { return PolarChart.ShouldSerialize(); }

        /// <summary>
        /// Reset Stub
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetPolarChart()
        { PolarChart.Reset(); }
        #endregion

        #region ParetoChart
        
        /// <summary>
        /// Gets or sets the behavior of the ParetoChart element in our control
        /// </summary>
		[Infragistics.UltraChart.Resources.LocalizedCategory("Win_SR_1")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter( typeof( ExpandableObjectConverter ) )]
        [Infragistics.UltraChart.Resources.LocalizedDescription("Win_SR_54")]
        public ParetoChartAppearance ParetoChart
        {
            get
            {
                return (ParetoChartAppearance) this.chartTypeAppearance[ (int)ChartType.ParetoChart ];
            }
            set
            {
				// As with BoxChart, null is replaced by a fresh default appearance, so the slot is
				// never emptied through this setter.
				if ( null == value )
					value = new ParetoChartAppearance( this );
                this.chartTypeAppearance[ (int)ChartType.ParetoChart ] = value;
                // The new appearance is attached to this chart before the chart is invalidated.
                this.chartTypeAppearance[ (int)ChartType.ParetoChart ].SetComponent( this );
                ((IChartComponent )this).Invalidate( CacheLevel.LayerLevelCache );
            }
        }
        
        /// <summary>
        /// ShouldSerialize Stub
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public bool ShouldSerializeParetoChart()
        { return ParetoChart.ShouldSerialize(); }

        /// <summary>
        /// Reset Stub
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetParetoChart()
        { ParetoChart.Reset(); }
        #endregion

		#region HitTest
		#region Hitting Primitives
		/// <summary>
		/// Returns a ReverseHitTest that describes what Primitives exist in the cell of the given primitive.
		/// </summary>
		/// <param name="primitive">The primitive whose row, column and value are searched for.</param>
		/// <seealso cref="ReverseHitTest"/>
		public ReverseHitTest HitTest(Primitive primitive)
		{
			// The primitive must not be null. Its own Row, Column and Value become the search
			// keys, and the primitive itself is passed along as well.
			return this.HitTest(primitive.Row, primitive.Column, primitive, primitive.Value);
		}
		#endregion

		#region Hitting Cells

		/// <summary>
		/// Returns a ReverseHitTest that describes what Primitives exist under a the given cell.
		/// </summary>
		/// <param name="row1">The row by data value index.</param>
		/// <param name="column1">The column by the data value index.</param>
		/// <returns>The first result of a zOrder-down iteration of primitives in the chart corresponding to the cell and the Primitive type provided.</returns>
		/// <seealso cref="ReverseHitTest"/>
		[Browsable(false)]
		public ReverseHitTest HitTest(int row1, int column1)
		{
			// With no primitive and no value, the search is by row and column alone.
			return this.HitTest(row1, column1, null, null);
		}

		/// <summary>
		/// Returns a ReverseHitTest that describes what Primitives exist under a the given cell.
		/// </summary>
		/// <param name="row1">The row by data value index.</param>
		/// <param name="column1">The column by the data value index.</param>
		/// <param name="val">The object value by which to search for the Primitive instance in the chart. Can be null.</param>
		/// <returns>The first result of a zOrder-down iteration of primitives in the chart corresponding to the cell and the Primitive type provided.</returns>
		/// <seealso cref="ReverseHitTest"/>
		public ReverseHitTest HitTest(int row1, int column1, object val)
		{ 
			// val may be null. This then matches the behaviour of the row-and-column overload.
			return this.HitTest(row1, column1, null, val);
		}

		/// <summary>
		/// Returns a ReverseHitTest that describes what Primitives exist under a the given cell.
		/// </summary>
		/// <param name="row1">The row by data value index.</param>
		/// <param name="column1">The column by the data value index.</param>
		/// <param name="prim">The object value by which to search for the Primitive instance in the chart. Can not be null, and by default is used to look for its Values object instance.</param>
		/// <returns>The first result of a zOrder-down iteration of primitives in the chart corresponding to the cell and the Primitive type provided.</returns>
		/// <seealso cref="ReverseHitTest"/>
		public ReverseHitTest HitTest(int row1, int column1, Primitive prim)
		{
			// prim is dereferenced for its Value, so a null prim throws NullReferenceException
			// before any search.
			return this.HitTest(row1, column1, prim, prim.Value);
		}

		/// <summary>
		/// Returns a ReverseHitTest that describes what Primitives exist under a the given cell.
		/// </summary>
		/// <param name="row1">The row by data value index.</param>
		/// <param name="column1">The column by the data value index.</param>
		/// <param name="primitiveType">The type of to search by in the chart, such as typeof( Marker ).</param>
		/// <returns>The first result of a zOrder-down iteration of primitives in the chart corresponding to the cell and the Primitive type provided.</returns>
		/// <seealso cref="ReverseHitTest"/>
		public ReverseHitTest HitTest(int row1, int column1, Type primitiveType)
		{
			// No primitive or value is given here. The search is narrowed only by cell and by
			// primitiveType.
			return this.HitTest(row1, column1, null, null, primitiveType);
		}

		#endregion

		#region HitTest by row, column, objVal, prim, primType
		/// <summary>
		/// Returns a ReverseHitTest that describes what Primitives exist under a the given cell.
		/// This function is used by the other public methods.  Whenever possible, any call to a HitTest function will
		/// eventually end up here.
		/// </summary>
		/// <param name="row1">The row by data value index.</param>
		/// <param name="column1">The column by the data value index.</param>
		/// <param name="prim">The object value by which to search for the Primitive instance in the chart.</param>
		/// <param name="val">The value of the object value by which to search for the Primitive instance in the chart. Typically a string.</param>
		/// <returns>The first result of a zOrder-down iteration of primitives in the chart corresponding to the cell and the Primitive type provided.</returns>
		/// <seealso cref="ReverseHitTest"/>
		private ReverseHitTest HitTest(int row1, int column1, Primitive prim, object val)
		{
			// Every overload without an explicit type ends here and searches with
			// typeof(Primitive) as the type.
			return this.HitTest(row1, column1, prim, val, typeof(Primitive));
		}
		#endregion
		#endregion
	}
}
