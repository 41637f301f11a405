/*
 * Holds the state for writing a chart as a single-frame Flash file and for attaching a script link
 * and a tooltip to each primitive as it is drawn. CreateFile must come first, because it records
 * the chart control and the script function name and starts the document. During rendering,
 * SetPrimitiveValues derives link and tooltip text for one primitive, and ClosePrimitiveValues
 * clears them afterwards. CloseFile finishes the open button, appends the closing tags, packs the
 * whole document and writes it to the stream with the total byte count patched into the header.
 */
using System;
using System.Collections;
using System.IO;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Render.Flash;
using Infragistics.UltraChart.Shared.Styles;
namespace Infragistics.UltraChart.Render
{
	internal class FlashContainer 
	{
		/// <summary>
		/// Set by CreateFile; SetPrimitiveValues reads chart data and tooltip settings from it, so
		/// it must be assigned before rendering.
		/// </summary>
		internal Infragistics.Win.UltraWinChart.UltraChart		chartControl;
		internal GradientStyle	GradientStyle
		{
			get
			{
				return this.gradientStyle;
			}
			set
			{
				this.gradientStyle = value;
			}
		}
		internal ArrayList		DefineButtons
		{
			get
			{
				return this.defineButtons;
			}
			set
			{
				this.defineButtons = value; 
			}
		}
		internal ArrayList		Urls
		{
			get
			{
				return this.urls;
			}
			set
			{
				this.urls = value; 
			}
		}
		internal ArrayList		Clips
		{
			get
			{
				return this.clips;
			}
			set
			{
				this.clips = value; 
			}
		}
		internal BasicFlashDrawing		BasicFlashDrawing
		{
			get
			{
				return this.drawing;
			}
			set
			{
				this.drawing = value;
			}
		}

        internal string UrlString
        {
            get
            {
                return this.urlString;
            }
        }

        internal ArrayList programPrimitive = new ArrayList();


		private FlashDocument flashDocument = new FlashDocument ();

		/// <summary>
		/// An empty name turns off script links in SetPrimitiveValues.
		/// </summary>
		private	string			eventFunctionName				=	"";
		private	GradientStyle	gradientStyle					= GradientStyle.None;
		private	string			urlString				= "";
		/// <summary>
		/// Tooltip text for the current primitive, reset by ClosePrimitiveValues.
		/// </summary>
		internal	string			toolTipsText			= ""; 
		private BasicFlashDrawing drawing						= new BasicFlashDrawing ();
		private ArrayList		defineButtons				= new ArrayList ();
		private ArrayList		urls						= new ArrayList ();
		private	ArrayList		clips							= new ArrayList ();

		internal FlashDocument FlashDocument
		{
			get
			{
				// The getter sets the document's back-reference to this container on every read.
				this.flashDocument.FlashContainer = this;
				return flashDocument;
			}

			set
			{
				this.flashDocument = value;
			}
		}


		
		internal void	CreateFile ( string SECU_KEY, Infragistics.Win.UltraWinChart.UltraChart chartControl, int width, int height, string eventName )
		{
			this.chartControl = chartControl;
			this.eventFunctionName  = eventName;

			this.flashDocument.Set ( width, height );
		}

		internal void	CloseFile ( Stream stream, Infragistics.Win.UltraWinChart.UltraChart chartControl )
		{

			this.BasicFlashDrawing.CloseButton ();
			
			ArrayList array			= new ArrayList ();

			ShowFrame showFrame		= new ShowFrame ();

			showFrame.Set ();
			flashDocument.Set ( showFrame );

			EndTag endTag			= new EndTag ();

			endTag.Set ();
			flashDocument.Set ( endTag );

			// The size is measured only after the last tag is added; keeping the packed bytes lets
			// Add below reuse them instead of packing again.
			int flashSize			= this.flashDocument.GetSize ( true );

			BasicType sizeBasicType = new BasicType ();

			sizeBasicType.Set ( FT.UI32, flashSize );

			int		position = 0;

			this.flashDocument.Add ( array, ref position );

			// Bytes 4 to 7 hold the header's 32-bit size, replacing the 0 written when the
			// document was started.
			array [ 4 ] = (byte)sizeBasicType.ByteArray[0];
			array [ 5 ] = (byte)sizeBasicType.ByteArray[1];
			array [ 6 ] = (byte)sizeBasicType.ByteArray[2];
			array [ 7 ] = (byte)sizeBasicType.ByteArray[3];

			stream.Write ( (byte[])array.ToArray ( typeof(byte) ), 0, array.Count );
			
		}
		

		internal static string SetSwfExtension ( string fileName )
		{
			return System.IO.Path.ChangeExtension(fileName, "swf" );
		}


		internal void SetPrimitiveValues ( Primitive primitive )
		{
			ChartDataEventArgs dateEventObject = null;

			try
			{
				// Any failure while looking up chart data leaves the info null, which suppresses
				// the link and empties the tooltip.
				dateEventObject = chartControl.ChartCore.GetChartInfoFromPrimitive ( primitive );
			}
			catch
			{
			}

			if ( this.eventFunctionName != "" && dateEventObject != null )
			{
				if ( ( (int)primitive.Caps & 1 ) > 0 || ( (int)primitive.Caps & 4 ) > 0 )	// 1, 4 mouse hit detection is enabled.
				{
					try
					{
						// Builds a call of the form fn( null, row, column, value, 'row label',
						// 'column label', 'MOUSE_CLICKED' , 'layer' ), formatting the value in
						// invariant culture so a decimal comma cannot split the arguments.
						this.urlString					= "javascript:"+this.eventFunctionName+
														"( null, "+
														dateEventObject.DataRow+ ", "+dateEventObject.DataColumn+ ", "+ dateEventObject.DataValue.ToString ( System.Globalization.CultureInfo.InvariantCulture ) + ", '"+
														EscapeScriptText ( dateEventObject.RowLabel ) + "', '"+EscapeScriptText ( dateEventObject.ColumnLabel ) + "', 'MOUSE_CLICKED' , '"+EscapeScriptText ( dateEventObject.LayerID )+
														"' )"; 

						this.BasicFlashDrawing.OpenButton ();

					}
					catch
					{
					}
				}

			}

			if ( dateEventObject != null )
			{
				try
				{
					this.toolTipsText = LabelFormatter.replaceKeywords( chartControl.ChartCore.Environment, TooltipLayer.GetTooltipFormat( this.chartControl.ChartType, primitive , this.chartControl.Tooltips, chartControl.ChartCore) );

				}
				catch
				{
					// If the formatted tooltip fails, the raw data value is used instead.
					this.toolTipsText = dateEventObject.DataValue.ToString ( System.Globalization.CultureInfo.InvariantCulture );
				}
			}
			else
			{
				this.toolTipsText = "";
			}
		}

		// makes a value safe to place inside a single-quoted script string
		private static string EscapeScriptText ( object value )
		{
			if ( value == null )
				return "";

			// Backslashes are doubled before quotes are escaped, because the other order would
			// double the backslash just added; for example, it's would become it\\'s and end the
			// string early.
			return value.ToString ().Replace ( "\\", "\\\\" ).Replace ( "'", "\\'" );
		}

		internal void ClosePrimitiveValues ()
		{
			// The renderer calls this after each primitive, so a link or tooltip does not leak
			// into the next one.
			this.toolTipsText = "";
			this.urlString	= "";
		}
	}
}
