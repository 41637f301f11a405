/*
 * Draws three stacked histogram panels for the red, green and blue arrays of a HistValues, each
 * framed by a light and a dark line and separated by a GradientBarHeight gap. The caller assigns
 * HistogramValue, and each repaint scales every channel's bars to that channel's largest count.
 * The appearance properties rebuild their pens and invalidate the control. HistValues is a
 * serializable holder for the arrays that can write and read itself as XML at a fixed file path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace NorvaVio
{
	[System.Runtime.InteropServices.ComVisible(true)]
	public class HistogramCtl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Starts as an empty HistValues whose arrays are null, so only the frames are painted
		/// until data is assigned.
		/// </summary>
		private HistValues HISTOGRAM;
		private System.ComponentModel.Container components = null;

		private Color darkPen = Color.Black;
		private Color lightPen = Color.WhiteSmoke;
		private Color graphPen = Color.DimGray;

		/// <summary>
		/// Pens mirror the color fields and are rebuilt by the color setters, so their initial
		/// colors must match.
		/// </summary>
		private Pen linePenDark = new Pen(Color.Black, 0.5F);
		private Pen linePenLight = new Pen(Color.WhiteSmoke, 0.5F);
		private Pen linePenGraph = new Pen(Color.DimGray, 0.5F);

		/// <summary>
		/// Margins in pixels around the panels.
		/// </summary>
		private int xOffset = 5;
		private int yOffset = 5;
		private int yGradBarHeight = 18;
	
		public HistogramCtl()
		{
			InitializeComponent();
			
			// Allows BackColor to be set to Transparent in OnPaint; without this style that
			// assignment throws.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			this.HISTOGRAM = new HistValues();
		}

		/// <summary>
		/// Write-only; assigning stores the reference and does not itself trigger a repaint.
		/// </summary>
		public HistValues HistogramValue
		{
			set	
			{
				this.HISTOGRAM = value;
			}
		}

		/// <summary>
		/// DefaultValue must match the field initializer so the designer omits unchanged values.
		/// </summary>
		[DefaultValue(typeof(Color), "System.Drawing.Color.Black"), Category("Appearance"), Bindable(true),
		Description("Dark line pen")]
		public Color DarkPen
		{
			get
			{
				return darkPen;
			}

			set
			{
				darkPen = value;
				linePenDark = new Pen(darkPen, 0.5F);
				Invalidate();
			}
		}

		[DefaultValue(typeof(Color), "System.Drawing.Color.WhiteSmoke"), Category("Appearance"), Bindable(true),
		Description("Light line pen")]
		public Color LightPen
		{
			get
			{
				return lightPen;
			}

			set
			{
				lightPen = value;
				linePenLight = new Pen(lightPen, 0.5F);
				Invalidate();
			}
		}

		[DefaultValue(typeof(Color), "System.Drawing.Color.DimGray"), Category("Appearance"), Bindable(true),
		Description("Graph pen")]
		public Color GraphPen
		{
			get
			{
				return graphPen;
			}

			set
			{
				graphPen = value;
				linePenGraph = new Pen(graphPen, 0.5F);
				Invalidate();
			}
		}

		[DefaultValue(18), Category("Appearance"), Bindable(true),
		Description("Gradient bar height")]
		public int GradientBarHeight
		{
			get
			{
				return yGradBarHeight;
			}

			set
			{
				// The gap is reserved three times when panel height is computed.
				yGradBarHeight = value;
				Invalidate();
			}
		}

		[DefaultValue(5), Category("Appearance"), Bindable(true),
		Description("Histogram graps X offset")]
		public int XOffset
		{
			get
			{
				return xOffset;
			}

			set
			{
				xOffset = value;
				Invalidate();
			}
		}

		[DefaultValue(5), Category("Appearance"), Bindable(true),
		Description("Histogram graps Y offset")]
		public int YOffset
		{
			get
			{
				return yOffset;
			}

			set
			{
				yOffset = value;
				Invalidate();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			ExtendedGraphics eg = new ExtendedGraphics(e.Graphics);
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			this.BackColor = Color.Transparent;
			base.OnPaint(e);

			int dispWidth = this.ClientRectangle.Width;
			int dispHeight = this.ClientRectangle.Height;

			// calculate display area values
			int dispXDim = dispWidth - 2 * this.xOffset;
			// Horizontal step per bin, assuming 256 bins; width 344 with offset 5 gives 334 / 256
			// ≈ 1.30.
			float dispX = (float) dispXDim / 256;
			// Height left after the top offset and three gaps, split three ways with integer
			// division; at 195 high: (195 - 5 - 54) / 3 = 45.
			int dispYDim = (dispHeight -  this.yOffset - 3 * this.yGradBarHeight) / 3;
			// Overwritten per channel with a scale based on that channel's maximum.
			float dispY = (float) dispYDim / 256;

			int currYPos = this.yOffset;

			// create histogram bounding rectangles
			for (int i = 0; i < 3; i++)
			{
				// draw outer histogram rectangle
				e.Graphics.DrawLine(linePenLight, xOffset, currYPos, xOffset, currYPos + dispYDim);
				// Dark line offset one pixel left and up from the light one gives a bevelled edge.
				e.Graphics.DrawLine(linePenDark, xOffset - 1, currYPos -1, xOffset - 1, currYPos + dispYDim - 1);

				e.Graphics.DrawLine(linePenLight, xOffset, currYPos + dispYDim, dispWidth - xOffset, currYPos + dispYDim);
				e.Graphics.DrawLine(linePenDark, xOffset, currYPos + dispYDim - 1, dispWidth - xOffset, currYPos + dispYDim - 1);

				// Panel tops with the defaults: 5, 68, 131.
				currYPos += (dispYDim + this.yGradBarHeight);
			}

			// Many one-pixel bar lines follow, so antialiasing is turned off.
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

			currYPos = this.yOffset;

			// draw red graph
			if (HISTOGRAM.redHhistogramValues != null)
			{
				float maxValue = 0;

				foreach (int rPixel in HISTOGRAM.redHhistogramValues)
				{
					if (rPixel > maxValue)
						maxValue = rPixel;
				}

				// Scales so the tallest bin reaches the full panel height.
				dispY = (float) dispYDim / maxValue;

				float lastX = this.xOffset;
				int lastXI = this.xOffset;
				// X is accumulated as a float and truncated per bin, so rounding does not drift;
				// with step 1.30 bins land at 5, 6, 7, 8, 10.
				foreach (int rPixel in HISTOGRAM.redHhistogramValues)
				{
					int drawValue = (int) (rPixel * dispY);
					// Bars rise from two pixels above the panel's bottom frame line.
					e.Graphics.DrawLine(this.linePenGraph, lastXI, currYPos + dispYDim - 2, lastXI, currYPos + dispYDim-2 - drawValue);
					lastX += dispX;
					lastXI = (int) lastX;
				}
			}

			// Advances even when red is null, so green and blue keep their panel positions.
			currYPos += (dispYDim + this.yGradBarHeight);

			// draw green graph
			if (HISTOGRAM.greenHhistogramValues != null)
			{
				float maxValue = 0;

				foreach (int gPixel in HISTOGRAM.greenHhistogramValues)
				{
					if (gPixel > maxValue)
						maxValue = gPixel;
				}

				// Green uses its own maximum, so panels are not comparable in absolute height.
				dispY = (float) dispYDim / maxValue;

				float lastX = this.xOffset;
				int lastXI = this.xOffset;
				foreach (int gPixel in HISTOGRAM.greenHhistogramValues)
				{
					int drawValue = (int) (gPixel * dispY);
					e.Graphics.DrawLine(this.linePenGraph, lastXI, currYPos + dispYDim - 2, lastXI, currYPos + dispYDim-2- drawValue);
					lastX += dispX;
					lastXI = (int) lastX;
				}
			}

			currYPos += (dispYDim + this.yGradBarHeight);

			// draw blue graph
			if (HISTOGRAM.blueHhistogramValues != null)
			{
				float maxValue = 0;

				foreach (int bPixel in HISTOGRAM.blueHhistogramValues)
				{
					if (bPixel > maxValue)
						maxValue = bPixel;
				}

				// Same per-channel scaling for blue.
				dispY = (float) dispYDim / maxValue;

				float lastX = this.xOffset;
				int lastXI = this.xOffset;
				foreach (int bPixel in HISTOGRAM.blueHhistogramValues)
				{
					int drawValue = (int) (bPixel * dispY);
					e.Graphics.DrawLine(this.linePenGraph, lastXI, currYPos + dispYDim - 2, lastXI, currYPos + dispYDim -2- drawValue);
					lastX += dispX;
					lastXI = (int) lastX;
				}
			}
}

		/// <summary>
		/// Default size is 344 by 195.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "HistogramCtl";
			this.Size = new System.Drawing.Size(344, 195);
		}
	}

	/// <summary>
	/// Public array fields let XmlSerializer write all four channels.
	/// </summary>
	[Serializable()]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class HistValues
	{
		public int[]  redHhistogramValues;
		public int[]  blueHhistogramValues;
		public int[]  greenHhistogramValues;
		public int[]  combinedHhistogramValues;

		public HistValues()
		{
		}

		/// <summary>
		/// Serializes this object to a fixed path; exceptions are swallowed and the writer is
		/// closed in finally.
		/// </summary>
		public void WriteIt()
		{
			System.IO.TextWriter writer = null;
			try 
			{
				writer = new System.IO.StreamWriter("C:\\test.xml");
				System.Xml.Serialization.XmlSerializer serializer = new XmlSerializer(typeof(HistValues));
				System.IO.StringWriter output = new System.IO.StringWriter();
				serializer.Serialize(writer, this);
			}
			catch{}
			finally 
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}

		/// <summary>
		/// Reads a HistValues back from the same fixed path written by WriteIt.
		/// </summary>
		public static HistValues Deserialize()
		{
			System.IO.TextReader reader = null;
			try 
			{
				reader = new System.IO.StreamReader("C:\\test.xml");
				System.Xml.Serialization.XmlSerializer serializer = new XmlSerializer(typeof(HistValues));
				HistValues mySettings = (HistValues) serializer.Deserialize(reader);

				return mySettings;
			}
			catch{}
			finally 
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
			// Reached only when the try block threw, such as on a missing file or bad XML.
			return null;
		}
	}
}
