using System;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared.Events;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// 	<para>Class WinTooltipAppearance. </para>
	/// </summary>
	/// <remarks>
	///		<para class="body">Specifies the chart tooltip attributes; a chart tooltip can display the data label, data value or data column entry on the chart when a point is chosen.</para>
	///		<para></para>
	///	</remarks>
	[ComVisible(true)]
    public class WinTooltipAppearance : ChartAppearance
	{
		#region Private Data

		Infragistics.UltraChart.Shared.Styles.TooltipDisplay display;
		Infragistics.UltraChart.Shared.Styles.LineDrawStyle borderStyle;
		PaintElement mPE;
		Control mTooltipControl = null;
		Boolean mUserControl = false;

		private TooltipStyle format = TooltipStyle.DataValue;
		private string formatString = "<DATA_VALUE:00.##>";
		private Font font = DefaultConstants.D_LabelFont;
		private Color fontColor = DefaultConstants.D_TextColor;
		private int borderThickness = 1;
		private Color backColor = Color.FromArgb(150, DefaultConstants.D_TooltipBackColor);
		private byte alpha = 150;
		private bool highlightData = true;
		private Color highlightFillColor = DefaultConstants.D_TooltipHighlightFillColor;
		private Color highlightOutlineColor = DefaultConstants.D_TooltipHighlightOutlineColor;
		private ArrayList highlightRowsCols = new ArrayList();

		Infragistics.UltraChart.Shared.Styles.TooltipOverflow _Overflow;
		#endregion

		#region Public properties
		/// <summary>
		/// 	<para>Gets or sets the tooltip display type.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A <see cref="TooltipDisplay" /> value. The default value is <b>TooltipDisplay.MouseMove</b>.</para>
		///	</value>
		/// <remarks>
		/// 	<para class="body">This setting determines when a chart tooltip appear on the chart. It can appear when the chart is clicked or when the cursor passes over the chart.</para>
		/// </remarks>
		/// <seealso cref="TooltipDisplay"/>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_148")]
		public TooltipDisplay Display
		{
			get { return this.display; }
			set { this.display = value; UpdateAll(false, true); }
		}

		/// <summary>
		/// 	<para>Determines whether the <b>TooltipDisplay</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>TooltipDisplay</b> property is not set to the default value of <b>TooltipDisplay.MouseMove</b>.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDisplay()
		{
			return (this.Display != TooltipDisplay.MouseMove);
		}

		/// <summary>
		/// 	<para>Resets the <b>TooltipDisplay</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDisplay()
		{
			this.Display = TooltipDisplay.MouseMove;
		}

		/// <summary>
		/// 	<para>Gets or sets whether the current highlight on a chart tooltip is turned on.</para>
		/// </summary>
		/// <value>
		/// <para class="body">A boolean value. The default value is true.</para>
		///	</value>
		/// <remarks>
		/// 	<para class="body">Sets this property to false to turn off the highlight on a chart tooltip.</para>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_157")]
		public bool HighlightDataPoint
		{
			get { return this.highlightData; }
			set { this.highlightData = value; UpdateAll(false, true); }
		}

		/// <summary>
		/// 	<para>Determines whether the <b>HighlightDataPoint</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>HighlightDataPoint</b> property is not set to the default value of true.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHighlightDataPoint()
		{
			return !this.highlightData;
		}

		/// <summary>
		/// 	<para>Resets the <b>HighlightDataPoint</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHighlightDataPoint()
		{
			this.HighlightDataPoint = true;
		}

		/// <summary>
		/// 	<para>Gets or sets the display format of the data columns in a chart tooltip.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A <see cref="TooltipStyle" /> value. The default value is <b>TooltipStyle.DataValue</b>.</para>
		///	</value>
		/// <remarks>
		/// 	<para class="body">This setting determines the display format of the chart tooltip. A chart tooltip can display the data label, data value or data column entry DataValue, LabelPlusDataValue, RowColumnPlusDataValue or Custom formats).</para>
		/// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_149")]
		public TooltipStyle Format
		{
			get { return this.format; }
			set 
			{ 
				this.format = value; 
				// The format string is regenerated before the update so the chart redraws with the
				// text matching the new style; Custom has no case and keeps the current string.
				GenerateFormatString();
				UpdateAll(false, true); 
			}
		}

		/// <summary>
		/// 	<para>Determines whether the <b>TooltipStyle</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>TooltipStyle</b> property is not set to the default value of <b>TooltipStyle.DataValue</b>.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFormat()
		{
			// The format style is never persisted on its own; it is carried by FormatString, whose
			// setter switches the style back to Custom when the designer restores it.
			return false;
		}

		/// <summary>
		/// 	<para>Resets the <b>TooltipStyle</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFormat()
		{
			this.Format = TooltipStyle.DataValue;
		}

		/// <summary>
		/// 	<para>Gets or sets the properties of the data columns to appear in a chart tooltip.</para>
		/// </summary>
		/// <value>
		/// <para class="body">A string value. The default value is "&lt;DATA_VALUE:00.##&gt;".</para>
		///	</value>
		/// <remarks>
		/// <para class="body">Set this setting to specify the format of the data columns , you may choose DataValue, LabelPlusDataValue or RowColumnPlusDataValue.</para></remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_150")]
		public string FormatString
		{
			get { return this.formatString; }
			set
			{ 
				this.formatString = value;
				// Assigning any format string, even one of the generated ones, switches the style
				// to Custom, and the field is written directly so GenerateFormatString is not run
				// again.
				this.format = TooltipStyle.Custom;
				UpdateAll(false, true); 
			}
		}

		/// <summary>
		/// 	<para>Determines whether the <b>FormatString</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>FormatString</b> property is not set to the default value of "&lt;DATA_VALUE:00.##&gt;".</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFormatString()
		{
			return (this.FormatString != "<DATA_VALUE:00.##>");
		}

		/// <summary>
		/// 	<para>Resets the <b>FormatString</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFormatString()
		{
			// Resetting the format string goes through the format style, which regenerates the
			// default string and sets the style back to DataValue.
			this.ResetFormat();
		}

		/// <summary>
		/// 	<para>Gets or sets the Font properties of a chart tooltip.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A <see cref="System.Drawing.Font">Font</see> value.</para>
		///	</value>
		/// <seealso cref="System.Drawing.Font"/>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_151")]
		public Font Font
		{
			get { return this.font; }
			set { this.font = value; UpdateAll(false, true); }
		}

		/// <summary>
		/// 	<para>Determines whether the <b>Font</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>Font</b> property is not set to the default font.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFont()
		{
			// This compares Font references, so an equal font that is a different instance still
			// counts as changed and is persisted.
			return (this.Font != DefaultConstants.D_LabelFont);
		}

		/// <summary>
		/// 	<para>Resets the <b>Font</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFont()
		{
			this.Font = DefaultConstants.D_LabelFont;
		}

		/// <summary>
		/// 	<para>Gets or sets the color of the texts that appear in a chart tooltip.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A <see cref="System.Drawing.Color">Color</see> value. The default value is <b>Black</b>.</para>
		///	</value>
		/// <seealso cref="System.Drawing.Color"/>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_152")]
		public Color FontColor
		{
			get { return this.fontColor; }
			set { this.fontColor = value; UpdateAll(false, true); }
		}

		/// <summary>
		/// 	<para>Determines whether the <b>FontColor</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>FontColor</b> property is not set to the default color of <b>Black</b>.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFontColor()
		{
			return (this.FontColor != DefaultConstants.D_TextColor);
		}

		/// <summary>
		/// 	<para>Resets the <b>FontColor</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFontColor()
		{
			this.FontColor = DefaultConstants.D_TextColor;
		}

		/// <summary>
		/// 	<para>Gets or sets the alpha level of a chart tooltip.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A byte value. The default value is <b>150</b>.</para>
		///	</value>
		[NotifyParentProperty(true), LocalizedDescription("SR_67")]
		[Editor("Infragistics.UltraChart.Resources.Editor.OpacityEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public byte AlphaLevel
		{
			get { return this.alpha; }
			set 
			{ 
				this.alpha = value;
				// Changing the alpha rebuilds the cached back colour with the new alpha and its
				// old RGB, e.g. alpha 200 over the default keeps the colour and makes it less
				// transparent; the paint element's fill opacity is not changed here.
				this.backColor = System.Drawing.Color.FromArgb(this.alpha, this.backColor);
				this.dirty = true;
				UpdateAll(false, true); 
			}
		}

		/// <summary>
		/// 	<para>Determines whether the <b>AlphaLevel</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>AlphaLevel</b> property is not set to the default level of 150.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAlphaLevel()
		{
			return (this.AlphaLevel != 150);
		}

		/// <summary>
		/// 	<para>Resets the <b>AlphaLevel</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAlphaLevel()
		{
			// This writes the field directly, so unlike the setter it neither refreshes the cached
			// back colour nor triggers a chart update.
			this.alpha = 150;
		}

		/// <summary>
		/// 	<para>Gets or sets the border outline style of a chart tooltip.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A <see cref="LineDrawStyle" /> value. The default value is <b>LineDrawStyle.Solid</b>.</para>
		///	</value>
		/// <seealso cref="LineDrawStyle"/>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_158")]
		[Editor("Infragistics.UltraChart.Resources.Editor.LineStyleEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public LineDrawStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; UpdateAll(false, true); }
		}

		/// <summary>
		/// 	<para>Determines whether the <b>BorderStyle</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>BorderStyle</b> property is not set to the default style of <b>LineDrawStyle.Solid</b>.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderStyle()
		{
			return (this.BorderStyle != LineDrawStyle.Solid);
		}

		/// <summary>
		/// 	<para>Resets the <b>BorderStyle</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderStyle()
		{
			this.BorderStyle = LineDrawStyle.Solid;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOverflow()
		{
			this.Overflow = TooltipOverflow.None;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOverflow()
		{
			return this.Overflow != Infragistics.UltraChart.Shared.Styles.TooltipOverflow.None; 
		}

		/// <summary>
		/// 	<para>Gets or sets the border outline thickness of a chart tooltip.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A integer value.</para>
		///	</value>
		/// <remarks>
		/// 	<para class="body">This setting must be a value greater than 0.</para>
		/// </remarks>
		[Editor("Infragistics.UltraChart.Resources.Editor.LineThicknessEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("SR_154")]
		[NotifyParentProperty(true)]
		public int BorderThickness
		{
			get { return this.borderThickness; }
			set 
			{ 
				this.borderThickness = value;
				// The thickness is also pushed to the paint element's stroke width when one
				// exists, keeping the two in step.
				if(mPE != null)
					mPE.StrokeWidth = value;

				UpdateAll(false, true); 
			}
		}

		/// <summary>
		/// 	<para>Determines whether the <b>BorderThickness</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>BorderThickness</b> property is not set to the default size of 1.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderThickness()
		{
			return (this.BorderThickness != 1);
		}

		/// <summary>
		/// 	<para>Resets the <b>BorderThickness</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderThickness()
		{
			this.BorderThickness = 1;
		}

		/// <summary>
		/// 	<para>Gets or sets the border outline color of a chart tooltip.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A <see cref="Color" /> value. The default value is <b>Black</b>.</para>
		///	</value>
		/// <seealso cref="System.Drawing.Color"/>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_155")]
		public Color BorderColor
		{
			get 
			{
				// Border and back colours live on the paint element, which is created on demand if
				// PE was set to null, so these accessors never dereference null.
				if(PE == null)
					PE = new PaintElement();

				return this.PE.Stroke;
			}
			set 
			{ 				
				if(PE == null)
					PE = new PaintElement();

				PE.Stroke = value; 
				UpdateAll(false, true); 
			}
		}

		/// <summary>
		/// 	<para>Determines whether the <b>BorderColor</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>BorderColor</b> property is not set to the default color of <b>Black</b>.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderColor()
		{
			return false;
		}

		/// <summary>
		/// 	<para>Resets the <b>BorderColor</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderColor()
		{
			this.BorderColor = DefaultConstants.D_BorderColor;
		}

		/// <summary>
		/// 	<para>Gets or sets the background color for a chart tooltip.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A <see cref="Color" /> value. The default value is <b>White</b>.</para>
		///	</value>
		/// <seealso cref="System.Drawing.Color"/>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_156")]
		public Color BackColor
		{
			get 
			{
				if(PE == null)
					PE = new PaintElement();

				// The colour read back combines the paint element's fill opacity with its fill
				// RGB, so the alpha seen here follows FillOpacity rather than the alpha stored in
				// Fill.
				return Color.FromArgb(this.PE.FillOpacity, PE.Fill);
			}
			set	
			{ 				
				if(PE == null)
					PE = new PaintElement();

				PE.Fill = value;
				PE.FillOpacity = value.A;
				UpdateAll(false, true);
				// The back colour is written to the paint element and the cached backColor field,
				// and AlphaLevel is then set from the alpha of the value passed in.
				this.backColor = value;
				AlphaLevel = this.backColor.A;
			}
		}

		/// <summary>
		/// 	<para>Determines whether the <b>BackColor</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>BackColor</b> property is not set to the default color of <b>White</b>.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBackColor()
		{
			return	false;
		}

		/// <summary>
		/// 	<para>Resets the <b>BackColor</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackColor()
		{
			this.BackColor = Color.FromArgb(150, DefaultConstants.D_TooltipBackColor);
		}

		/// <summary>
		/// 	<para>Gets or sets the highlight color of the data point on a chart tooltip.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A <see cref="System.Drawing.Color">Color</see> value. The default value is <b>Yellow</b>.</para>
		///	</value>
		/// <seealso cref="System.Drawing.Color"/>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_159")]
		[DefaultValue(typeof(Color), "Yellow")]
		public Color HighlightFillColor
		{
			get { return this.highlightFillColor; }
			set { this.highlightFillColor = value; UpdateAll(false, true); }
		}

		/// <summary>
		/// 	<para>Determines whether the <b>HighlightFillColor</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>HighlightFillColor</b> property is not set to the default color of <b>Yellow</b>.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHighlightFillColor()
		{
			return	this.highlightFillColor != DefaultConstants.D_TooltipHighlightFillColor;
		}

		/// <summary>
		/// 	<para>Resets the <b>HighlightFillColor</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHighlightFillColor()
		{
			this.HighlightFillColor = DefaultConstants.D_TooltipHighlightFillColor;
		}

		/// <summary>
		/// 	<para>Gets or sets the highlight color of the outline on a chart tooltip.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A <see cref="System.Drawing.Color">Color</see> value. The default value is <b>Black</b>.</para>
		///	</value>
		/// <seealso cref="System.Drawing.Color"/>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_160")]
		[DefaultValue(typeof(Color), "Black")]
		public Color HighlightOutlineColor
		{
			get { return this.highlightOutlineColor; }
			set { this.highlightOutlineColor = value; UpdateAll(false, true); }
		}

		/// <summary>
		/// 	<para>Determines whether the <b>HighlightOutlineColor</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>HighlightOutlineColor</b> property is not set to the default color of <b>Black</b>.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHighlightOutlineColor()
		{
			return	this.highlightOutlineColor != DefaultConstants.D_TooltipHighlightOutlineColor;
		}

		/// <summary>
		/// 	<para>Resets the <b>HighlightOutlineColor</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHighlightOutlineColor()
		{
			this.HighlightOutlineColor = DefaultConstants.D_TooltipHighlightOutlineColor;
		}

		/// <summary>
		/// 	<para>Specifies the data point to be highlighted when a chart tooltip is triggered.</para>
		/// </summary>
		/// <param name="row">
		/// 	<para class="body">The row number of the data point.</para>
		/// </param>
		/// <param name="column">
		/// 	<para class="body">The column number of the data point.</para>
		/// </param>
		public void SetHighlightDataPoint(int row, int column)
		{
			// Points are appended without a duplicate check, so highlighting the same row and
			// column twice stores it twice until the list is cleared.
			highlightRowsCols.Add(new Point(row, column));
			UpdateAll(false, true);
		}

		/// <summary>
		/// 	<para>Clears all the highlight on the chart tooltip.</para>
		/// </summary>
		public void SetHighlightClearAll()
		{
			highlightRowsCols.Clear();
			UpdateAll(false, true);
		}

		/// <summary>
		/// 	<para>Determines the row and column location from the specified x and y-coordinates.</para>
		/// </summary>
		/// <param name="x">
		/// 	<para class="body">The x-coordinate of the data point.</para>
		/// </param>
		/// <param name="y">
		/// 	<para class="body">The y-coordinate of the data point.</para>
		/// </param>
		/// <returns>
		/// 	<para class="body">A <see cref="ChartDataEventArgs"/> value.</para>
		/// </returns>
		public ChartDataEventArgs GetChartInfoFromPoint(int x, int y)
		{
			// Without a chart component no hit test is possible and null is returned, so callers
			// must handle a null result.
			if(component != null)
				return component.GetChartInfoFromPoint(new Point(x,y));

			return null;
		}
		#endregion 

		#region Constructors
		/// <summary>
		///		<para>Initializes a new instance of the WinTooltipAppearance class.</para>
		/// </summary>
		public WinTooltipAppearance():this(null)
		{		
		}

		/// <summary>
		/// 	<para>Initializes a new instance of the <b>WinTooltipAppearance</b> class.</para>
		/// </summary>
		/// <param name="component">
		///		<para class="short">Required <see cref="IChartComponent"/> interface.</para>
		///	</param>
		public WinTooltipAppearance(IChartComponent component) : base(component)
		{
			// The display default is set here to match the default of MouseMove used by
			// ShouldSerializeDisplay and ResetDisplay.
			display = TooltipDisplay.MouseMove;
			// The paint element is created with this instance as its owner and the property name
			// PE, so ShouldSerializePE and ResetPE can use mPE without a null check unless PE is
			// later set to null.
			mPE = new PaintElement(this,"PE");
		}
		#endregion 

		#region Methods
		/// <summary>
		/// Convenience method for generating the FormatString for you.  Used by the property grid.
		/// </summary>
		protected void GenerateFormatString()
		{
			switch (this.format)
			{
				case TooltipStyle.None:
				{
					// The None style leaves an empty format string, so the tooltip carries no
					// text.
					this.formatString = "";
					break;
				}	
				case TooltipStyle.DataValue:
				{
					this.formatString = "<DATA_VALUE:00.##>";
					break;
				}
				case TooltipStyle.LabelPlusDataValue:
				{
					this.formatString = "<ITEM_LABEL>: <DATA_VALUE:00.##>";
					break;
				}
				case TooltipStyle.RowColumnPlusDataValue:
				{
					this.formatString = "<DATA_ROW>,<DATA_COLUMN>: <DATA_VALUE:00.##>";
					break;
				}
			}
		}

		/// <summary>
		/// 	<para>Determines whether to persist all the properties in <b>WinTooltipAppearance</b>.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if any of the properties in <b>WinTooltipAppearance</b> is not set to its default value.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// Any one non-default setting makes the whole tooltip appearance persist; back colour,
			// border colour and format always return false here and are carried by the paint
			// element and the format string instead.
			return	ShouldSerializeAlphaLevel() 
				|| ShouldSerializeBackColor()
				|| ShouldSerializeBorderColor() 
				|| ShouldSerializeBorderStyle()
				|| ShouldSerializeBorderThickness()
				|| ShouldSerializeDisplay()
				|| ShouldSerializeFont()
				|| ShouldSerializeFontColor()
				|| ShouldSerializeFormat()
				|| ShouldSerializeFormatString()
				|| ShouldSerializeHighlightDataPoint()
				|| ShouldSerializeHighlightFillColor()
				|| ShouldSerializeHighlightOutlineColor()
				|| ShouldSerializePE()
				|| ShouldSerializeOverflow();
		}

		/// <summary>
		/// 	<para>String representation of the object.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A string representation of the object.</para>
		/// </returns>
		public override string ToString() 
		{
			// When display is None the text comes from a resource string; otherwise it is the enum
			// name of the display mode.
			if(this.display == TooltipDisplay.None)
				return SR.GetString("SR_18"); //$NON-NLS-1$
			else
				return this.display.ToString(); 
		}

		#endregion

		#region PaintElement
		/// <summary>
		/// 	<para>Gets or sets the paint element of a chart tooltip.</para>
		/// </summary>
		/// <value>
		/// 	<para class="body">A <see cref="Infragistics.UltraChart.Shared.PaintElement" /> value.</para>
		///	</value>
		/// <seealso cref="Infragistics.UltraChart.Shared.PaintElement" />
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_220")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public PaintElement PE 
		{
			get
			{
				return mPE;
			}
			set
			{
				mPE = value;

				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// 	<para>Determines whether the <b>PE</b> property should be persisted.</para>
		/// </summary>
		/// <returns>
		/// 	<para class="body">A boolean value.</para>
		///	</returns>
		/// <remarks>
		/// 	<para class="body">This method returns true if <b>PE</b> property is set.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected	bool ShouldSerializePE()
		{
			// This dereferences mPE directly, so setting PE to null makes it throw, unlike the
			// colour accessors that recreate it.
			return mPE.ShouldSerialize();
		}

		/// <summary>
		/// 	<para>Resets the <b>PE</b> property to its default value.</para>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPE()
		{
			mPE.ResetAll();

			UpdateAll(false, true);
		}
		#endregion PaintElement

		[EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		public Control TooltipControl
		{
			get{return mTooltipControl;}
			// The tooltip control and the UseControl flag are plain stored values with no update
			// call and are never persisted, as they are hidden from the designer.
			set{mTooltipControl = value;}
		}
		
		// <summary>
		// <para>Gets or sets weather to use a user control to display the tooltip instead of a chart.</para>
		// </summary>
		// <value>
		// <para class="body">A boolean value.</para>
		// </value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(false)]
		[Browsable(false)]
		public Boolean UseControl
		{
			get{return mUserControl;}
			set{mUserControl = value;}
		}		

		/// <summary>
		/// Gets or sets how the tool tip handles strings that are too long to fit as text.
		/// </summary>
		/// <remarks>
		/// <para class="body">If the overflow is set to <b>TextOverflow.Clip</b>, text beyond the limits of the tooltip will be clipped, but if the overflow is set to <b>TextOverflow.Ellipsis</b>, then the text will be truncated to fit the remaining space and three ellipsis dots will be displayed to show that the text has been truncated.</para>
		/// </remarks>
		[LocalizedDescription("SR_276")]
		public Infragistics.UltraChart.Shared.Styles.TooltipOverflow Overflow
		{
			get { return _Overflow; }
			// Unlike the other setters, this one does not trigger a chart update, so a change
			// shows only on the next redraw.
			set { _Overflow = value; }
		}
	}
}
