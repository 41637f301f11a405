/*
 * Writes a chart as an SVG document through an XmlTextWriter. Drawn primitives are wrapped in
 * link, transform and clip groups, and a tooltip overlay with its script is added at the end.
 * CreateFile must run first: it stores the chart control and event function name and opens the
 * root svg element. Drawing code then calls SetPrimitiveValues before a primitive and
 * ClosePrimitiveValues after it, with OpenSection and CloseSection around its output. OpenSection
 * reads the URL that SetPrimitiveValues set, and sectionLevel counts the elements it left open.
 * CloseFile closes any open section, writes the tooltip group and script, and ends the document.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Globalization;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Xml;
using Infragistics.UltraChart.Shared.Styles;
namespace Infragistics.UltraChart.Render
{
	internal class SvgContainer
	{
		private const string XMLNS_SVG = "http://www.w3.org/2000/svg";
		private const string XMLNS_XLINK = "http://www.w3.org/1999/xlink";
		private const string XMLNS_IGCHART = "http://www.infragistics.com/2006/chartSvg";
		/// <summary>
		/// Created in CreateFile; every writing method goes through it, so none of them may run
		/// before CreateFile.
		/// </summary>
		private XmlTextWriter svgTextWriter;
		private GradientStyle gradientStyle = GradientStyle.None;
		/// <summary>
		/// Javascript link for the current primitive. OpenSection wraps the output in an a element
		/// only while this is non-empty.
		/// </summary>
		private string urlString = "";
		private string _ToolTipString = "";
		/// <summary>
		/// Number of elements opened by OpenSection and not yet ended; CloseSection ends exactly
		/// that many.
		/// </summary>
		private int sectionLevel;
		/// <summary>
		/// Incremented for each clip path, so ids ClipRegion1, ClipRegion2 and so on stay unique
		/// within one instance's output.
		/// </summary>
		private int regionID;
		private Infragistics.UltraChart.Shared.Events.ChartDataEventArgs _Args;
		private Infragistics.UltraChart.Core.Primitives.Primitive _Primitive;
		private Infragistics.Win.UltraWinChart.UltraChart chartControl;
		private string eventFunctionName;
		internal ArrayList programPrimitive = new ArrayList();

		#region properties
		internal string TooltipString
		{
			get { return	_ToolTipString; }
			set	{ _ToolTipString = value; }
		}

		internal Infragistics.UltraChart.Shared.Events.ChartDataEventArgs Args
		{
			get { return _Args; }
			set { _Args = value; }
		}

		internal Infragistics.UltraChart.Core.Primitives.Primitive Primitive 
		{
			get { return _Primitive; }
			set { _Primitive = value; }
		}

		internal XmlTextWriter TextWriter
		{
			get { return svgTextWriter; }
			set { svgTextWriter = value; }
		}

		internal GradientStyle GradientStyle
		{
			get { return gradientStyle; }
			set { gradientStyle = value; }
		}
		#endregion

		#region constructors
		internal SvgContainer()
		{
		}
		#endregion

		#region methods
		/// <summary>
		/// Event data is gathered only when the primitive's Caps include the Events flag; otherwise
		/// Args and Primitive are cleared so the previous primitive's data is not reused.
		/// </summary>
		internal void SetPrimitiveValues( Infragistics.UltraChart.Core.Primitives.Primitive primitive )
		{
			if ( (primitive.Caps & Infragistics.UltraChart.Core.Primitives.CapFlags.Events) > 0 )
			{
				Args = chartControl.ChartCore.GetChartInfoFromPrimitive( primitive );
				Primitive = primitive;
			}
			else
			{
				Args = null;
				Primitive = null;
			}

			// urlString is left unchanged when this fails, so ClosePrimitiveValues must clear it
			// between primitives. Example: function OnClick, row 2, column 3, value 1.5 and labels
			// "A b" and "X" give javascript:top.OnClick( null, 2, 3, 1.5, 'A b', 'X',
			// 'MOUSE_CLICKED' , '<layer id>' ).
			if ( eventFunctionName != null && eventFunctionName.Length > 0 && Args != null )
			{
				urlString = "javascript:top." + eventFunctionName + "( null, "
					+ Args.DataRow + ", "
					+ Args.DataColumn + ", "
					+ Args.DataValue.ToString( System.Globalization.CultureInfo.InvariantCulture ) + ", '"
					+ EscapeScriptString( Args.RowLabel ) + "', '"
					+ EscapeScriptString( Args.ColumnLabel ) + "', 'MOUSE_CLICKED' , '"
					+ Args.LayerID + "' )";
			}
			// These environment keys are what replaceKeywords substitutes into the tooltip format
			// chosen for this chart type and primitive.
			if ( Args != null )
			{
				chartControl.ChartCore.Environment["ITEM_LABEL"] = Args.ColumnLabel;
				chartControl.ChartCore.Environment["SERIES_LABEL"] = Args.RowLabel;
				chartControl.ChartCore.Environment["DATA_COLUMN"] = Args.DataColumn;
				chartControl.ChartCore.Environment["DATA_ROW"] = Args.DataRow;
				chartControl.ChartCore.Environment["DATA_VALUE"] = Args.DataValue;
				TooltipString = Core.Util.LabelFormatter.replaceKeywords( chartControl.ChartCore.Environment, Core.Layers.TooltipLayer.GetTooltipFormat( chartControl.ChartType, primitive, chartControl.Tooltips, chartControl.ChartCore ) );
			} else
				TooltipString = "";
		}

		/// <summary>
		/// Resets the per-primitive state so a following primitive without event data gets no link
		/// or tooltip text.
		/// </summary>
		internal void ClosePrimitiveValues()
		{
			TooltipString = "";
			urlString = "";
		}

		private static string EscapeScriptString( string value )
		{
			if ( value == null )
				return "";
			StringBuilder sb = new StringBuilder();
			foreach ( char c in value )
			{
				if ( char.IsLetterOrDigit( c ) || c == ' ' )
					sb.Append( c );
				else
					sb.Append( "\\u" ).Append( ((int)c).ToString( "x4", CultureInfo.InvariantCulture ) );
			}
			return sb.ToString();
		}

		/// <summary>
		/// Path.ChangeExtension replaces an existing extension or appends one, so chart.png and
		/// chart both become chart.svg.
		/// </summary>
		internal static string SetSvgExtension( string fileName )
		{
			return Path.ChangeExtension( fileName, "svg" );
		}

		/// <summary>
		/// Leaves the svg element open for the drawing calls; CloseFile ends it. The viewBox takes
		/// the pixel size while width and height are 100% with preserveAspectRatio none, so the
		/// drawing stretches to fill its host.
		/// </summary>
		internal void CreateFile(  Stream stream, string SECU_KEY, Infragistics.Win.UltraWinChart.UltraChart chartControl, int width, int height, string eventName )
		{
			this.chartControl = chartControl;
			this.eventFunctionName = eventName;
			svgTextWriter = new XmlTextWriter( stream, Encoding.UTF8 );
			svgTextWriter.Formatting = Formatting.Indented;
			svgTextWriter.WriteStartDocument();
			svgTextWriter.WriteStartElement( "svg" );
			svgTextWriter.WriteAttributeString( "xmlns", XMLNS_SVG );
			svgTextWriter.WriteAttributeString( "xmlns:xlink", XMLNS_XLINK );
			svgTextWriter.WriteAttributeString( "xmlns:igchart", XMLNS_IGCHART );
			svgTextWriter.WriteAttributeString( "id", chartControl.Name );
			svgTextWriter.WriteAttributeString( "width", "100%" );
			svgTextWriter.WriteAttributeString( "height", "100%" );
			svgTextWriter.WriteAttributeString( "viewBox", "0 0 " + width.ToString() + " " +  height.ToString() );
			svgTextWriter.WriteAttributeString( "preserveAspectRatio", "none" );
		}

		internal void CloseFile()
		{
			CloseFile( true );
		}

		/// <summary>
		/// Open sections must end first so the tooltip group lands directly under svg. With
		/// closeStream false the writer is only flushed, leaving the stream open for the caller.
		/// </summary>
		internal void CloseFile( bool closeStream )
		{
			CloseSection();
			CreateTooltipsScript();
			svgTextWriter.WriteEndElement();
			svgTextWriter.WriteEndDocument();
			svgTextWriter.Flush();
			if ( closeStream )
			{
				svgTextWriter.Close();
			}
		}

		/// <summary>
		/// The hidden group holds a background rect and a text whose tref starts at #active; the
		/// script later points that tref at the hovered element's id. The group is always written,
		/// but the script only when Display is not Never.
		/// </summary>
		private void CreateTooltipsScript()
		{
			svgTextWriter.WriteStartElement( "g" );
			svgTextWriter.WriteAttributeString( "id", "tooltips" );
			svgTextWriter.WriteAttributeString( "display", "none" );

			svgTextWriter.WriteStartElement( "rect" );
			svgTextWriter.WriteAttributeString( "id", "tooltipsBackground" );
			GraphicsSvg.SetAttribute( "fill", this.chartControl.Tooltips.BackColor, svgTextWriter );
			GraphicsSvg.SetAttribute( "stroke", this.chartControl.Tooltips.BorderColor, svgTextWriter );
			svgTextWriter.WriteAttributeString( "y", "-17" );
			svgTextWriter.WriteAttributeString( "height", "17" );
			svgTextWriter.WriteAttributeString( "width", "80" );
			svgTextWriter.WriteAttributeString("shape-rendering", "crispEdges");
			svgTextWriter.WriteEndElement();
			
			svgTextWriter.WriteStartElement( "text" );
			svgTextWriter.WriteAttributeString( "id", "tooltipsText" );
			GraphicsSvg.SetAttribute( "fill", this.chartControl.Tooltips.FontColor, svgTextWriter );
			svgTextWriter.WriteAttributeString( "y", "-4" );
			svgTextWriter.WriteAttributeString( "x", "4" );
			svgTextWriter.WriteAttributeString( "font-size", "12" );
			svgTextWriter.WriteAttributeString("text-rendering", "optimizeLegibility");
			svgTextWriter.WriteStartElement( "tref" );
			svgTextWriter.WriteAttributeString( "id", "tooltipsHref" );
			svgTextWriter.WriteAttributeString( "xlink:href", "#active" );
			svgTextWriter.WriteEndElement();
			svgTextWriter.WriteEndElement();
			svgTextWriter.WriteEndElement();
			
			TooltipDisplay display = this.chartControl.Tooltips.Display;
			string mouseEvent;
			// MouseClick maps to the DOM event name click; every other Display value is lowercased
			// and compared with event.type in the script.
			if ( display == TooltipDisplay.MouseClick )
				mouseEvent = "click";
			else
				mouseEvent = this.chartControl.Tooltips.Display.ToString().ToLower();
			if ( this.chartControl.Tooltips.Display != TooltipDisplay.Never )
			{
				// OnAllEvent handles mousemove, click and mouseout. It ignores a repeat on the
				// same target and position, hides any tooltip, remembers the target when the event
				// type matches, stores the position offset by +4 and -1, and schedules
				// ShowTooltips.
				string script =
@"				if( document.rootElement != null )
				{
					function OnAllEvent(event)
					{
						var xPosition = event.clientX + 4;
						var yPosition = event.clientY - 1;

						if( target == event.target && xCoordinate == xPosition && yCoordinate == yPosition )
						{
							return;
						}
                        HideTooltips();
                        if (event.type == tooltipEvent)
                        {
                            target = event.target;
						}
						if(event.target.id)
						{
                            var dataArgs = event.target.getElementsByTagName('igchart:DataArgs');
                            if (dataArgs && (dataArgs = dataArgs.item(0)))
                            {
                                var tmpA = new Object();
                                tmpA.dataRow = dataArgs.getAttribute('datarow');
                                tmpA.dataColumn = dataArgs.getAttribute('datacolumn');
                                tmpA.rowLabel = dataArgs.getAttribute('rowlabel');
                                tmpA.columnLabel = dataArgs.getAttribute('columnlabel');
                                tmpA.layerId = dataArgs.getAttribute('layerid');
                                tmpA.dataValue = dataArgs.getAttribute('dataValue');
                                dataArgs = tmpA;
                            }
							xCoordinate = xPosition;
							yCoordinate = yPosition;
                            if (event.type == tooltipEvent)
                            {
							    timeout = setTimeout('ShowTooltips()', ";
				// The show delay is 1 ms for click tooltips and 500 ms for all other modes.
				switch ( this.chartControl.Tooltips.Display )
				{
					case TooltipDisplay.MouseClick:
						script += "1";
						break;
					default:
						script += "500";
						break;
				}

				script += @");
                            }
                            if (dataArgs)
                            {
                                switch (event.type)
                                {
";
				// Registers the handler on the root element and declares the shared variables; the
				// tref is looked up by tag name when the id lookup finds nothing.
				script += @"                              }
                            }
						}
					}
					document.rootElement.addEventListener( 'mousemove', OnAllEvent, false );
                    document.rootElement.addEventListener( 'click', OnAllEvent, false );
					document.rootElement.addEventListener( 'mouseout', OnAllEvent, false );
                    var tooltipEvent = '" + mouseEvent + @"';
					var xCoordinate;
					var yCoordinate;
					var target;
					var tooltipsBackground = document.getElementById( 'tooltipsBackground' );
					var tooltips = document.getElementById( 'tooltips' );
					var tooltipsHref = document.getElementById( 'tooltipsHref' );
					var tooltipsText = document.getElementById( 'tooltipsText' );
					if (!tooltipsHref && tooltipsText.getElementsByTagName)
					{
						tooltipsHref = tooltipsText.getElementsByTagName('tref')[0];
					}
					var timeout;
                    
                    function GetDescText(el)
                    {
                        var descNode = el.getElementsByTagName('desc');
                        if (descNode && (descNode = descNode.item(0)) && descNode.childNodes && (textContent = descNode.childNodes.item(0)))
                        {
                            return textContent.data;     
                        }
                        return '';
                    }
					function HideTooltips()
					{
						clearTimeout(timeout);
						timeout = null;
						tooltips.setAttribute( 'display', 'none' );
";
				// In click mode hiding also forgets the target, so a second click at the same spot
				// is not swallowed by the repeat check in OnAllEvent.
				if ( mouseEvent == "click" )
				{
					script += @"						target = null;
";
				}
				
				// ShowTooltips converts client pixels into viewBox units by dividing viewBox size
				// by the host element's client size and adjusting for the current zoom and pan.
				// For example, a 400-unit viewBox shown 800 px wide gives xScale 0.5, so a pointer
				// at x 200 (stored as 204) maps to 102. Firefox copies the target's text; other
				// browsers read its desc child.
				script +=
@"					}
					function ShowTooltips()
					{
						timeout = null;
						tooltips.setAttribute( 'display', 'inline' );
						
						var xTranslate = xCoordinate;
						var yTranslate = yCoordinate;
                        var xScale, yScale;
						if (tooltips && tooltips.viewportElement)
						{
							var viewBox = tooltips.viewportElement.getAttribute('viewBox');
							var svgHtmlElement = this.parent && this.parent.document ? this.parent.document.getElementById(document.documentElement.id) : null;

							if (viewBox && svgHtmlElement)
							{
								var viewBoxTokens = viewBox.split(' ');
								var viewBoxWidth  = viewBoxTokens[2];
								var viewBoxHeight = viewBoxTokens[3];
								var pixelWidth    = svgHtmlElement.clientWidth;
								var pixelHeight   = svgHtmlElement.clientHeight;

								xScale = viewBoxWidth / pixelWidth;
								yScale = viewBoxHeight / pixelHeight;
                                if (document && document.documentElement && document.documentElement.getCurrentScale && document.documentElement.getCurrentTranslate)
                                {
                                    var scale = document.documentElement.getCurrentScale();
                                    var translate = document.documentElement.getCurrentTranslate();
                                    if (translate && translate.getX && translate.getY && scale)
                                    {
                                        xScale *= 1 / scale;
                                        yScale *= 1 / scale;
                                        xTranslate -= translate.getX();
                                        yTranslate -= translate.getY();
                                    }
                                }
                                xTranslate *= xScale;
								yTranslate *= yScale;
							}

						}
                        tooltips.setAttribute( 'transform', 'translate(' + xTranslate + ',' + yTranslate + ') scale(' + xScale + ',' + yScale + ')');
						tooltipsHref.setAttribute( 'xlink:href', '#' + target.id );
                        var textContent;
						if (navigator.userAgent && navigator.userAgent.toLowerCase().indexOf('firefox') != -1)
						{
						    textContent = tooltipsText.textContent = target.textContent;
                           setTimeout('SetTooltipWidth(' + xTranslate + ', ' + yTranslate + ', ' + viewBoxWidth + ', ' + viewBoxHeight + ', ' + xScale + ', ' + yScale + ')', 10);
						}
						else
						{
                            textContent = GetDescText(target);
							if (typeof(tooltipsText.getComputedTextLength) != ""unknown"")
							{
                                SetTooltipWidth(xTranslate, yTranslate, viewBoxWidth, viewBoxHeight, xScale, yScale);
							}
						}
";
				// In click mode the tooltip hides itself 2000 ms after it appears.
				if ( mouseEvent == "click" )
				{
					script += @"						setTimeout(""HideTooltips()"", 2000);";
				}
				// SetTooltipWidth pads the measured text by 8 units and shifts left when it would
				// pass the viewBox edge. For example, xTranslate 380 with text length 40 gives
				// width 48 and overflow 28, so the tooltip moves to 347.
				script +=
@"					}
                    function SetTooltipWidth(xTranslate, yTranslate, viewBoxWidth, viewBoxHeight, xScale, yScale)
                    {
                        var textBoxWidth = tooltipsText.getComputedTextLength() + 8;
                        var xOverflow = xTranslate + textBoxWidth - viewBoxWidth;
                        if (xOverflow > 0)
                        {   
                            xTranslate -= xOverflow + 5;
                            tooltips.setAttribute('transform', 'translate(' + xTranslate + ',' + yTranslate + ') scale(' + xScale + ',' + yScale + ')');
                        }
                        var yOverflow = -yTranslate;
                        tooltipsBackground.setAttribute('width', textBoxWidth);
                    }
				}";



				// Written as CDATA so the script's < and && are not parsed as markup.
				this.svgTextWriter.WriteStartElement( "script" );
				this.svgTextWriter.WriteCData( script );
				this.svgTextWriter.WriteEndElement();
			}
		}

		/// <summary>
		/// Opens up to three nested elements in this order: a link when urlString is set, a
		/// transform group when the Graphics transform is not identity, and a clip group. Each one
		/// is counted in sectionLevel for CloseSection.
		/// </summary>
		internal void OpenSection( Graphics graphics )
		{
			if ( urlString != "" )
			{
				this.svgTextWriter.WriteStartElement( "a" );
				this.svgTextWriter.WriteAttributeString( "xlink:href", urlString );
				sectionLevel++;
			}

			if ( !graphics.Transform.IsIdentity )
			{
				// Matrix.Elements gives m11 m12 m21 m22 dx dy, the same order as SVG matrix(a b c
				// d e f). Invariant culture keeps dots as decimal separators.
				float[] matrix = graphics.Transform.Elements;
				string matrixString = string.Format( CultureInfo.InvariantCulture, "matrix({0} {1} {2} {3} {4} {5})", matrix[0], matrix[1], matrix[2], matrix[3], matrix[4], matrix[5] );
				this.svgTextWriter.WriteStartElement( "g" );
				this.svgTextWriter.WriteAttributeString( "transform", matrixString );
				sectionLevel++;
			}

			RectangleF clipRect = graphics.ClipBounds;
			if ( clipRect.X != -4194304.0f ) // value returned if no clipping change...
			{
				// The clipPath is defined and ended immediately without being counted; only the g
				// that references it by id stays open.
				this.svgTextWriter.WriteStartElement( "clipPath" );
				regionID++;
				this.svgTextWriter.WriteAttributeString( "id", "ClipRegion" + regionID );
				this.svgTextWriter.WriteAttributeString( "clipPathUnits", "userSpaceOnUse" );
				this.svgTextWriter.WriteStartElement( "rect" );
                this.svgTextWriter.WriteAttributeString("x", clipRect.X.ToString(CultureInfo.InvariantCulture));
                this.svgTextWriter.WriteAttributeString("y", clipRect.Y.ToString(CultureInfo.InvariantCulture));
                this.svgTextWriter.WriteAttributeString("width", clipRect.Width.ToString(CultureInfo.InvariantCulture));
                this.svgTextWriter.WriteAttributeString("height", clipRect.Height.ToString(CultureInfo.InvariantCulture));
				this.svgTextWriter.WriteEndElement();
				this.svgTextWriter.WriteEndElement();
				this.svgTextWriter.WriteStartElement( "g" );
				this.svgTextWriter.WriteAttributeString( "clip-path", "url(#ClipRegion" + regionID + ")" );
				sectionLevel++;
			}
		}

		/// <summary>
		/// Ends as many elements as OpenSection opened; with a count of zero it writes nothing.
		/// </summary>
		internal void CloseSection()
		{
			for ( int index = sectionLevel; index > 0; index-- )
			{
				this.svgTextWriter.WriteEndElement();
			}
			sectionLevel = 0;
		}
		#endregion

	}
}
