namespace Infragistics.UltraChart.Core.ColorModel
{
	using System;

	using Data;
	using Shared.Styles;
	using _Constants = Resources.DefaultConstants;
	using _Misc = Resources.MiscFunctions;

	using System.Drawing;
	using Infragistics.UltraChart.Resources.Appearance;
	
	/// <summary>
	/// Simple color model. This is the base class 
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class SimpleColorModel : IColorModel
	{
		#region Wide Bar scale factor constant
		
		/// <summary>
		/// Constant for width of bars in chart.
		/// Distance darkened/lightened is a percentage of this.
		/// </summary>
		protected const double scaleFactor = .7;

		#endregion

		#region Private Members

		/// <summary>
		/// Chart data that this color model is working for
		/// </summary>
		private IChartData data = null;
		
		/// <summary>
		/// true if a palette was given
		/// </summary>
		private bool paletteGiven = false;
		
		/// <summary>
		/// Palette of given colors
		/// </summary>
		private Color[] palette = null;
		
		/// <summary>
		/// Start color of linear palette
		/// </summary>
		private Color colorStart = _Constants.D_ColorStart;
		
		/// <summary>
		/// End color of linear palette
		/// </summary>
		private Color colorEnd = _Constants.D_ColorEnd;

		/// <summary>
		/// enum type containing different chart scaling
		/// </summary>
		private ColorScaling colorScaling = ColorScaling.None;

		/// <summary>
		/// true if this color model should gray out the pallette
		/// </summary>
		private bool grayModel = false;
		
		/// <summary>
		/// color distance precalculated
		/// </summary>
		private int colorDistance = 441;
		
		/// <summary>
		/// Is value of color distance still valid
		/// </summary>
		private bool staleDistance = true;
		
		/// <summary>
		/// True if colors should rotate sequentially over the pallette
		/// </summary>
		private bool rotatePalette = false;
		
		/// <summary>
		/// The alpha value for all colors
		/// </summary>
		private byte alphaValue = 200;
		
		/// <summary>
		/// Do colors represent a row (true) or column (false)
		/// </summary>
		private bool colorByRow = false;

		/// <summary>
		/// Is the chart being drawn in Wireframe mode?
		/// </summary>
		private bool wireframe = false;

		#region Brightness Contrast Variables

		private int _Brightness =0;
		private int _Contrast = 0;

		#endregion



		#endregion

		#region Properties

		/// <summary>
		/// Chart data that this color model is working for
		/// </summary>
		protected virtual IChartData Data
		{
			get { return this.data; }
			set { this.data = value; }
		}

		/// <summary>
		/// true if a palette was given
		/// </summary>
		protected virtual bool PaletteGiven
		{
			get { return this.paletteGiven; }
			set { this.paletteGiven = value; }
		}

		/// <summary>
		/// Palette of given colors
		/// </summary>
		protected virtual Color[] Palette
		{
			get { return this.palette; }
			set { this.palette = value; }
		}

		/// <summary>
		/// Start color of linear palette
		/// </summary>
		protected virtual Color ColorStart
		{
			get { return this.colorStart; }
			set { this.colorStart = value; }
		}

		/// <summary>
		/// End color of linear palette
		/// </summary>
		protected virtual Color ColorEnd
		{
			get { return this.colorEnd; }
			set { this.colorEnd = value; }
		}

		/// <summary>
		/// How the color of a data element should scale
		/// </summary>
		protected virtual ColorScaling ColorScaling
		{
			get { return this.colorScaling; }
			set { this.colorScaling = value; }
		}

		/// <summary>
		/// true if this color model should gray out the pallette
		/// </summary>
		protected virtual bool GrayModel
		{
			get { return this.grayModel; }
			set { this.grayModel = value; }
		}

		/// <summary>
		/// color distance precalculated
		/// </summary>
		protected virtual int ColorDistance
		{
			get { return this.colorDistance; }
			set { this.colorDistance = value; }
		}

		/// <summary>
		/// Is value of color distance still valid
		/// </summary>
		protected virtual bool StaleDistance
		{
			get { return this.staleDistance; }
			set { this.staleDistance = value; }
		}

		/// <summary>
		/// True if colors should rotate sequentially over the pallette
		/// </summary>
		protected virtual bool RotatePalette
		{
			get { return this.rotatePalette; }
			set { this.rotatePalette = value; }
		}

		/// <summary>
		/// The alpha value for all colors
		/// </summary>
		protected virtual byte AlphaValue
		{
			get { return this.alphaValue; }
			set { this.alphaValue = value; }
		}

		/// <summary>
		/// Do colors represent a row (true) or column (false)
		/// </summary>
		protected virtual bool ColorByRow
		{
			get { return this.colorByRow; }
			set { this.colorByRow = value; }
		}

		/// <summary>
		/// Is the chart being drawn in Wireframe mode?
		/// </summary>
		protected virtual bool Wireframe
		{
			get { return this.wireframe; }
			set { this.wireframe = value; }
		}

		/// <summary>
		/// Brightness value
		/// </summary>
		protected virtual int Brightness
		{
			get { return this._Brightness; }
			set { this._Brightness = value; }
		}

		/// <summary>
		/// Contrast value
		/// </summary>
		protected virtual int Contrast
		{
			get { return this._Contrast; }
			set { this._Contrast = value; }
		}

		#endregion
		
		#region Constructor(s)
		/// <summary>
		/// Simple Color Model Constructor.
		/// </summary>
		public SimpleColorModel()
		{
			this.calculateDistance();
		}

		/// <summary>
		/// Initialized Constructor
		/// </summary>
		/// <param name="wireframe">default wireframe state</param>
		public SimpleColorModel(bool wireframe)
		{
			this.wireframe = wireframe;
		}

		/// <summary>
		/// Constructor with initial intialization values
		/// </summary>
		/// <param name="colorStart">starting color</param>
		/// <param name="colorEnd">ending color</param>
		/// <param name="alpha">alpha transparency value</param>
		public SimpleColorModel(Color colorStart, Color colorEnd, byte alpha)
		{
			this.colorStart = colorStart;
			this.colorEnd   = colorEnd;
			this.alphaValue = alpha;
		}
		#endregion

		#region IColorModel members
		/// <summary>
		/// returns color for outline based on the passed in values
		/// </summary>
		/// <param name="row">row of item in question</param>
		/// <param name="column">column of item in question</param>
		/// <param name="datavalue">data value of item in question</param>
		/// <returns>color struct</returns>
		public virtual Color getOutlineColor(int row, int column, double datavalue)
		{
			return Color.FromArgb((int)alphaValue, Color.Black);
		}
		/// <summary>
		/// returns color for fill based on the passed in values
		/// </summary>
		/// <param name="row">row of item in question</param>
		/// <param name="column">column of item in question</param>
		/// <param name="dataValue">data value of item in question</param>
		/// <returns>color struct</returns>
		public virtual Color getFillColor(int row, int column, double dataValue)
		{
			return wireframe ? Color.Transparent : Color.White;
		}
		/// <summary>
		/// returns fill pattern based on the passed in values
		/// </summary>
		/// <param name="row">row of item in question</param>
		/// <param name="column">column of item in question</param>
		/// <param name="dataValue">data value of item in question</param>
		/// <returns>pattern enum</returns>
		public virtual int getFillPattern(int row, int column, double dataValue)
		{
			return 1;
		}
		/// <summary>
		/// Set data for the color model
		/// </summary>
		/// <param name="dat">data object to attach</param>
		public virtual void SetData(IChartData dat)
		{
			this.data = dat;
			InitializeColors();
		}
		/// <summary>
		/// Get the attached data object
		/// </summary>
		/// <returns>returns attached data object</returns>
		public IChartData GetData()
		{
			return this.data;
		}
		/// <summary>
		/// Set pallette for this color model
		/// </summary>
		/// <param name="palette">pallette array of colors</param>
		public void SetPalette(Color[] palette)
		{
			this.palette      = palette;
			this.paletteGiven = this.palette != null;
		}
		/// <summary>
		/// Get the attached palette
		/// </summary>
		/// <returns>returns an array of colors corresponding to the attached palette</returns>
		public Color[] GetPalette()
		{
			return this.palette;
		}
		/// <summary>
		/// Get color model alpha transparency value
		/// </summary>
		/// <returns>current alpha value in byte format</returns>
		public byte GetAlpha()
		{
			return this.alphaValue;
		}
		/// <summary>
		/// get linear color model start color
		/// </summary>
		public Color GetStartColor()
		{
			return this.colorStart;
		}
		/// <summary>
		/// get linear color model end color
		/// </summary>
		public Color GetEndColor()
		{
			return this.colorEnd;
		}
		/// <summary>
		/// Color Scaling getter method
		/// </summary>
		/// <returns>enum of how color for data element should scale if at all</returns>
		public ColorScaling GetColorScaling()
		{
			return this.colorScaling;
		}
		/// <summary>
		/// Color Scaling setter method
		/// </summary>
		/// <param name="scaling">enum of how color for data element should scale if at all</param>
		public void SetColorScaling(ColorScaling scaling)
		{
			this.colorScaling = scaling;
		}
		/// <summary>
		/// color model specific method for refreshing/resetting colors within color model (e.g. in the case of random color re-randomizing the pallette)
		/// </summary>
		public virtual void ResetColorModel()
		{
		}
		/// <summary>
		/// Chart models specific method used to setup/format color pallette should be called after either a pallette is given or data is given
		/// </summary>
		protected virtual void InitializeColors()
		{
		}
		/// <summary>
		/// Setter method for how to determine what color an item in a chart relative to a pallette of colors
		/// </summary>
		/// <param name="byRow">set type of color pallete to vertical or horizontal</param>
		public virtual void SetColorByRow(bool byRow)
		{
			this.colorByRow = byRow;
		}
		/// <summary>
		/// Getter method for how to determine what color an item in a chart relative to a pallette of colors
		/// </summary>
		/// <returns>returns list type</returns>
		public virtual bool GetColorByRow()
		{
			return this.colorByRow;
		}
		/// <summary>
		/// Setter method for whether color model should create a grayscale or color pallette
		/// </summary>
		/// <param name="gray">true if grayscale</param>
		public virtual void SetGrayscale(bool gray)
		{
			this.grayModel = gray;
		}
		/// <summary>
		/// Getter method for whether color model is a grayscale or color model
		/// </summary>
		/// <returns>true if grayscale</returns>
		public virtual bool GetGrayscale()
		{
			return this.grayModel;
		}
		/// <summary>
		/// Calculate distance and store it in colorDistance
		/// </summary>
		protected void calculateDistance()
		{
			// Euclidean distance between the two colors in RGB space, floored to an int; black to
			// white is Floor(Sqrt(3 * 255 * 255)) = 441, the field's initial value.
			this.colorDistance = (int) 
				Math.Floor(
				Math.Sqrt((
				(double) 
				(this.colorEnd.R - this.colorStart.R) * (this.colorEnd.R - this.colorStart.R) + 
				(this.colorEnd.G - this.colorStart.G) * (this.colorEnd.G - this.colorStart.G) + 
				(this.colorEnd.B - this.colorStart.B) * (this.colorEnd.B - this.colorStart.B)
				)));
			this.staleDistance = false;
		}
		/// <summary>
		/// takes in a color struct, item number within a data set, and the item count in a given 
		/// data set and {light,dark}ens it based on the color scaling chosen (note the visibility
		/// of this method is changed to protected to assist in 3D color modals
		/// </summary>
		/// <param name="color">struct which is color to change</param>
		/// <param name="itemNumber">item in question</param>
		/// <param name="totalCount">item count of this ITEM SET, not the total count of items</param>
		protected Color ScaleColor(Color color, int itemNumber, int totalCount)
		{
			// no scaling
			if (this.colorScaling == ColorScaling.None)
				return color;

			// if tall
			if (this.colorScaling == ColorScaling.Tall)
				return _Misc.LightenColor(color, (double)itemNumber / totalCount * scaleFactor);
			else if(this.colorScaling == ColorScaling.Wide)
				return _Misc.DarkenColor(color, (double)itemNumber / totalCount * scaleFactor);
			else if(this.colorScaling == ColorScaling.TallAndWide)
			{
				// Even items are passed an amount of 0 and odd items a fixed 2 / totalCount * 0.7,
				// so this mode alternates between two shades; e.g. 7 items darken odd ones by 0.2.
				if ((itemNumber % 2) == 0)
					return _Misc.LightenColor(color, 0d / totalCount * scaleFactor);
				else
					return _Misc.DarkenColor(color, 2d / totalCount * scaleFactor);
			}
			else
				return color;
		}
		/// <summary>
		/// should only called when grayscale flag is turned on; will return a grayscale color based on the color paramater passed          
		/// grayed = (red + blue + green) / 3 in RBGA format thus alpha value is also retained
		/// </summary>
		/// <param name="color"> </param>
		/// <returns> Color in gray scale </returns>
		protected Color GetGrayscaleColor(Color color)
		{
			//the alpha channel value is turned to 255 even if the original couler had opaque value specified.
			//so copied the original alpha value here
			int byteD = (color.R + color.G + color.B) / 3;
			// Plain average of the three channels with the incoming alpha kept; e.g. (30, 60, 90)
			// becomes (60, 60, 60).
			return Color.FromArgb(color.A, byteD, byteD, byteD);
		}
		/// <summary>
		/// allow other derived functions to set wireframe variable; useful in 3D when base classes need complelely flat representations
		/// </summary>
		protected void SetWireframe(bool wire)
		{
			this.wireframe = wire;
		}
		/// <summary>
		/// allow derived classes from color models to get wireframe value
		/// </summary>
		protected bool GetWireframe()
		{
			return this.wireframe;
		}
		protected double GetRangeMultiplier(double dataValue, double dataMax, double dataMin)
		{
			double denominator = dataMax - dataMin;
			// A range narrower than this threshold is treated as zero width and maps every value
			// to 0.0, which avoids dividing by zero when all data values are equal.
			if (Math.Abs(denominator) < 1e-323)
				return 0.0;
			// Yields 0 at dataMin and 1 at dataMax for values inside the range; values outside the
			// range give results below 0 or above 1.
			return (dataValue - dataMin) / (denominator);
		}
		#endregion

		#region IColorModel Members


		public void Init(ColorAppearance colorApp)
		{
			
		}

		public PaintElement GetPE(int row, int column, double dataValue)
		{
			PaintElement pe = new PaintElement();


			return pe;
		}
		#endregion
	} // SimpleColorModel
	
	
	#region ColorModel

	[System.Runtime.InteropServices.ComVisible(true)]
    public class CustomColorModel : SimpleColorModel
	{

		#region Custom Color Array
		/// <summary>
		/// This is the custom color array that is user defined that will serve as the
		/// color pallette for this color model
		/// </summary>
		private Color[] customPalette = null;
		
		/// <summary>
		/// this is the one that we randomize, if colorArrayRandom is true
		/// </summary>
		private Color[] randomizedPalette = null;

		private bool colorArrayRandom = false;
		#endregion

		#region Properties
		protected virtual Color[] CustomPalette
		{
			get
			{
				return this.customPalette;
			}
			set 
			{
				this.customPalette = value;
			}
		}
		#endregion

		#region Constructor

		public CustomColorModel(Color[] colorArray, bool random, byte alpha)
		{
			if(colorArray == null)
				throw new ArgumentNullException("colorArray");
			this.customPalette   = (Color[]) colorArray.Clone();
			this.colorArrayRandom = random;
			AlphaValue = alpha;
		}
		#endregion

		#region Methods

		#region IColorModel members
		
		/// <summary>
		/// returns color for outline based on the passed in values
		/// </summary>
		/// <param name="row">row of item in question</param>
		/// <param name="column">column of item in question</param>
		/// <param name="datavalue">data value of item in question</param>
		/// <returns>color struct</returns>
		public override Color getOutlineColor(int row, int column, double datavalue)
		{
			return Color.FromArgb((int) this.AlphaValue, Color.Black);
		}
		/// <summary>
		/// returns color for fill based on the passed in values
		/// </summary>
		/// <param name="row">row of item in question</param>
		/// <param name="column">column of item in question</param>
		/// <param name="dataValue">data value of item in question</param>
		/// <returns>color struct</returns>
		public override Color getFillColor(int row, int column, double dataValue)
		{
			// ensure that we can do this
			if ( this.customPalette == null || this.customPalette.Length < 1 )
				return Color.White;
			
			// make sure we don't go past the end of the array
			int index; int itemNumber; int totalCount;
			if ( this.ColorByRow )
			{
				// The palette index wraps by modulo so any row or column count reuses the palette
				// colors cyclically.
				index = (row % this.customPalette.Length);
				itemNumber = column;
				totalCount = this.Data.GetColumnCount();
			}
			else
			{
				index = (column % this.customPalette.Length);
				itemNumber = row;
				totalCount = this.Data.GetRowCount();
			} 

			Color color = Color.Blue;
			// randomizedPalette is only filled by InitializeColors, which runs through SetData;
			// before that this read would find a null array.
			if(this.colorArrayRandom)
				color = this.randomizedPalette[index];
			else
				color = this.customPalette[index];

			// (either row or column to determine scaling), 
			// index number within row or column, count of row 
			// or column whichever is used for scaling
			Color fill = ScaleColor(color, itemNumber, totalCount);
			// attempt to gray color if required
			if (base.GrayModel)
				return base.GetGrayscaleColor(fill);

			return Color.FromArgb((int) this.AlphaValue, fill);
		}
		#endregion
		protected override void InitializeColors()
		{
			if(this.colorArrayRandom)
			{
				this.ResetColorModel();
				//	alter pallette
				this.randomizedPalette = new Color[this.customPalette.Length];
				for(int i = 0;i<this.customPalette.Length; i++)
					this.randomizedPalette[i] = this.customPalette[ChartCore.RANDOM.Next(this.customPalette.Length)];
			}
		}
		#endregion
	} // CustomColorModel



	#endregion

	#region DataValueColorModel

	[System.Runtime.InteropServices.ComVisible(true)]
    public class DataValueCustomColorModel : CustomColorModel
	{
		#region Constructor
		public DataValueCustomColorModel(Color[] colorArray, bool random, byte alpha) : base(colorArray, random,alpha)
		{
			// reverse the array data
			Array.Reverse( this.CustomPalette );
		}
		#endregion

		#region Methods

		#region IColorModel members
		/// <summary>
		/// returns color for fill based on the passed in values
		/// </summary>
		/// <param name="row">row of item in question</param>
		/// <param name="column">column of item in question</param>
		/// <param name="dataValue">data value of item in question</param>
		/// <returns>color struct</returns>
		public override Color getFillColor(int row, int column, double dataValue)
		{
			Color fill = Color.Empty;
			// Values below the data minimum take the last color of the reversed palette (the color
			// of the minimum) and values above the maximum take the first (the color of the
			// maximum), so both ends are handled before any index is computed.
			if ( dataValue < this.Data.GetDataMin() )
				fill = Color.FromArgb( (int)this.AlphaValue, this.CustomPalette[this.CustomPalette.Length - 1] );
			else if ( dataValue > this.Data.GetDataMax() )
				fill = Color.FromArgb( (int)this.AlphaValue, this.CustomPalette[0] );
			else
			{
				// Min and max are passed in the order GetRangeMultiplier declares as (dataMax,
				// dataMin), so the subtraction inside yields min - max; callers receive the value
				// as computed from that order.
				double multiplier = this.GetRangeMultiplier( dataValue, this.Data.GetDataMin(), this.Data.GetDataMax() );

				// as the multplier gets closer to 0, it will approach Double.Epsilon
				// and cause an index for the array out of bounds error so catch
				// and default
				if(Math.Abs(multiplier) < 1e-323)
					fill = Color.FromArgb( (int)this.AlphaValue, this.CustomPalette[0] );
				else
				{ 
					// The multiplier lies in (0, 1] here, so Ceiling(Length * multiplier) - 1
					// stays within 0..Length-1; e.g. 4 colors and multiplier 0.3 gives
					// Ceiling(1.2) - 1 = 1, and multiplier 1.0 gives index 3.
					int index = (int)Math.Ceiling( this.CustomPalette.Length * multiplier ) - 1;
					fill = Color.FromArgb( (int)this.AlphaValue, this.CustomPalette[index] );
				}
			}

			// attempt to apply grayscale it will be taken care of
			if(this.GrayModel)
				fill = this.GetGrayscaleColor(fill);
			
			return fill;
		}
		#endregion
		
		#region Custom Color Palette accessors

		/// <summary>
		/// Get the length of the custom color palette
		/// </summary>
		public int CustomPaletteLength
		{
			get{ return this.CustomPalette.Length; }
		}

		#endregion
		#region UltraPyramidShape needs these

		private double GetRangeIncrement()
		{
			double max = this.Data.GetDataMax();
			double min = this.Data.GetDataMin();
			// The data range is split into equal slices, one per palette color; an empty palette
			// divides by zero and gives an infinite or NaN increment.
			return (max-min) / this.CustomPalette.Length;
		}

		/// <summary>
		/// Get the bottom of the range for an item
		/// </summary>
		/// <param name="index"> zero-based index of the item in the color palette</param>
		public double GetItemRangeBottomAt(int index)
		{
			// With min 0, max 100 and 4 colors the increment is 25, so index 2 starts at 50.
			return this.Data.GetDataMin() + this.GetRangeIncrement() * index;
		}

		/// <summary>
		/// Get the top of the range for an item
		/// </summary>
		/// <param name="index"> zero-based index of the item in the color palette</param>
		public double GetItemRangeTopAt(int index)
		{
			// Counts down from the maximum so the top palette slot ends exactly at the data
			// maximum; e.g. min 0, max 100 and 4 colors give a top of 75 for index 2.
			return this.Data.GetDataMax() - this.GetRangeIncrement() * (this.CustomPalette.Length - index - 1);
		}

		/// <summary>
		/// Get the fill color for an item
		/// </summary>
		/// <param name="index"> zero-based index of the item in the color palette</param>
		public Color GetFillColorAtIndex(int index)
		{
			// The palette index is mirrored so that index 0 returns the last stored color, undoing
			// the reversal made in the constructor.
			Color fill = Color.FromArgb( (int)this.AlphaValue, this.CustomPalette[this.CustomPaletteLength-1 - index] );
			return this.GrayModel ? this.GetGrayscaleColor(fill) : fill;
		}
		#endregion // UltraPyramidShape needs these
		#endregion
	}

    #endregion

    #region LinearColorModel

    [System.Runtime.InteropServices.ComVisible(true)]
    public class LinearColorModel : SimpleColorModel
	{
		#region Private Members
		private int _ItemCount = -1;
		#endregion

		#region Constructor 
		/// <summary>
		/// Constructor
		/// </summary>
		public LinearColorModel()
        {
        }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="start">start color for color gradient</param>
		/// <param name="end">end color for color gradient</param>
		/// <param name="alpha">(0-255) alpha tranparency of gradient</param>
		public LinearColorModel(Color start, Color end, byte alpha) : base(start, end, alpha)
		{
		}

		#endregion

		#region IColorModel Members
		/// <summary>
		/// returns color for outline based on the passed in values
		/// </summary>
		/// <param name="row">row of item in question</param>
		/// <param name="column">column of item in question</param>
		/// <param name="datavalue">data value of item in question</param>
		/// <returns>color struct</returns>
		public override Color getOutlineColor(int row, int column, double datavalue)
		{
			return Color.FromArgb((int) this.AlphaValue, Color.Black);
		}
		/// <summary>
		/// returns color for fill based on the passed in values
		/// </summary>
		/// <param name="row">row of item in question</param>
		/// <param name="column">column of item in question</param>
		/// <param name="dataValue">data value of item in question</param>
		/// <returns>color struct</returns>
		public override Color getFillColor(int row, int column, double dataValue)
		{
			//	if start and end colors are the same, use the start color
			if ( this.GetStartColor().Equals( this.GetEndColor() ) )
			{
				return Color.FromArgb((int) this.AlphaValue, this.GetStartColor());
			}
			// otherwise, proceed as normal
			return getColor(row, column);
		}

		#endregion

		#region Properties (abstracted from ultra pie chart needs)
		public int ItemCount
		{
			get
			{
				// -1 means no count was set, so the count is taken from the data per call; it
				// follows ColorByRow opposite to how the index itself is chosen in getColor.
				if(this._ItemCount == -1 && this.Data != null)
				{
					if(this.ColorByRow)
						return this.Data.GetRowCount();
					else
						return this.Data.GetColumnCount();
				}
				return this._ItemCount;
			}
			set
			{
				this._ItemCount = value;
			}
		}
		/// <summary>
		/// private helper method used to determine color to select 
		/// from range of colors
		/// </summary>
		/// <param name="row">function input, applicable for this class, int type</param>
		/// <param name="column">function input, applicable for this class,  int type</param>
		/// <returns>color based on combination colors given and input</returns>
		private Color getColor(int row, int column)
		{
			Color fill = Color.Beige; // in case no data elements of in this chart
			// use the palette given to draw
			if ( this.PaletteGiven && this.Palette != null )
			{
				// Without RotatePalette a column past the palette end keeps the Beige default;
				// with it, the column wraps through the palette.
				if ( column < this.Palette.Length )
					fill = this.Palette[column];

				if ( RotatePalette ) fill = this.Palette[column % this.Palette.Length];
			}
			else // interpolate between the start and end colors
			{
				// if stale, calculate
				if(this.StaleDistance)
					this.calculateDistance();

				int index, itemNumber, totalCount;
				if ( this.ColorByRow )
				{
					index = row;
					itemNumber = column;
					totalCount = this.Data.GetColumnCount();
				}
				else
				{
					index = column;
					itemNumber = row;
					totalCount = this.Data.GetRowCount();
				}

				// ensure we do not have a zero factor
				this.ColorDistance = Math.Max( 1, this.ColorDistance );

				// Spreads the gradient across ItemCount - 1 steps so the last item lands on the
				// end color; with one item the divisor is held at 1.
				double factor = this.ColorDistance / Math.Max( this.ItemCount - 1.0, 1.0 );

				// index * factor / ColorDistance reduces to index / (ItemCount - 1); e.g. 5 items,
				// start R 0, end R 200 and index 2 gives R 100.
				int red   = (int) (this.ColorStart.R + (index * factor) * (this.ColorEnd.R - this.ColorStart.R) / this.ColorDistance);
				int green = (int) (this.ColorStart.G + (index * factor) * (this.ColorEnd.G - this.ColorStart.G) / this.ColorDistance);
				int blue  = (int) (this.ColorStart.B + (index * factor) * (this.ColorEnd.B - this.ColorStart.B) / this.ColorDistance);

				// check for boundaries
				red   = (red   < 0) ? 0 : red;   red   = (red   > 255) ? 255 : red;
				green = (green < 0) ? 0 : green; green = (green > 255) ? 255 : green;
				blue  = (blue  < 0) ? 0 : blue;  blue  = (blue  > 255) ? 255 : blue;
				fill = Color.FromArgb((int)this.AlphaValue, red, green, blue);

				// (either row or column to determine scaling), 
				// index number within row or column, count of row 
				// or column whichever is used for scaling
				Color color = ScaleColor(fill, itemNumber, totalCount);
				// attempt to gray color if required
				if (base.GrayModel)
					return base.GetGrayscaleColor(color);

				return color;
			}

			return fill;
		}
		#endregion
    }
    #endregion

    #region DataValueLinearColorModel implementation

    [System.Runtime.InteropServices.ComVisible(true)]
    public class DataValueLinearColorModel : LinearColorModel
    {
        #region Constructor
        public DataValueLinearColorModel (Color start, Color end, byte alpha) : base (start, end, alpha)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// returns color for fill based on the passed in values
        /// </summary>
        /// <param name="row">row of item in question</param>
        /// <param name="column">column of item in question</param>
        /// <param name="dataValue">data value of item in question</param>
        /// <returns>color struct</returns>
        public override Color getFillColor(int row, int column, double dataValue)
        {
            // The multiplier is not clamped, so values outside the data range produce channel
            // values outside 0..255 before the byte casts wrap them.
            double valueDelta = this.GetRangeMultiplier(dataValue, this.Data.GetDataMin(), this.Data.GetDataMax());
            
            Color fill = Color.FromArgb((int)this.AlphaValue, (int) this.GetDeltaR(valueDelta), (int) this.GetDeltaG(valueDelta), (int) this.GetDeltaB(valueDelta));
            
            if(this.GrayModel)
                return this.GetGrayscaleColor(fill);
            
            return fill;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Get Delta for R based on value Delta
        /// </summary>
        private byte GetDeltaR(double valueDelta)
        {
            // At valueDelta 0 this returns the end color and at 1 the start color; e.g. end R 200,
            // start R 0 and delta 0.25 gives 150.
            return (byte)(ColorEnd.R - valueDelta * (ColorEnd.R - ColorStart.R));
        }
        /// <summary>
        /// Get Delta for G based on value Delta
        /// </summary>
        private byte GetDeltaG(double valueDelta)
        {
            return (byte)(ColorEnd.G - valueDelta * (ColorEnd.G - ColorStart.G));
        }
        /// <summary>
        /// Get Delta for B based on value Delta
        /// </summary>
        private byte GetDeltaB(double valueDelta)
        {
            return (byte)(ColorEnd.B - valueDelta * (ColorEnd.B - ColorStart.B));
        }

        private double GetValueDelta(double dataValue)
        {
            double min = this.Data.GetDataMin();
            double denominator = this.Data.GetDataMax() - min;
            if (Math.Abs(denominator) < 1e-323)
                return 0.0;
            return (dataValue - min)/(denominator);
        }
        #endregion
    } // DataValueLinearColorModel
    #endregion


    #region RandomColorModel
	[System.Runtime.InteropServices.ComVisible(true)]
    public class RandomColorModel : SimpleColorModel
	{
		#region Private Members
		/// <summary>
		/// This is the constant that stores the number of colors in the list
		/// </summary>
		private static int MAX_RANDOM_COLORS = 255; // it's arbitrary

	    /// <summary>
	    /// Array of randomized colors
	    /// </summary>
	    private Color[] RNDcolorArray = new Color[MAX_RANDOM_COLORS];

		/// <summary>
		/// If True, we need to treat the Max() and the Min(), i.e. the MaxSumWithOverlap and
		/// the MinSumWithOverLap in data set, like the beginning and end when randomizing our colors
		/// (use linear)
		/// </summary>
		private bool linearColorPointsModel = false;
		#endregion

		#region Constructors
		public RandomColorModel()
        {
        }
		public RandomColorModel(byte alpha)
		{
			AlphaValue = alpha;
		}
		public RandomColorModel(Color colorStart, Color colorEnd, byte alpha) : base(colorStart, colorEnd, alpha)
		{
			// indicate that we have chosen to model our color distribution
			// according to linear distribution
			this.linearColorPointsModel = true;

			// instantiate color distance table
			ColorDistance = (int) 
				Math.Floor(
				Math.Sqrt(( 
				(double) 
				(colorEnd.R - colorStart.R) * (colorEnd.R - colorStart.R) + 
				(colorEnd.G - colorStart.G) * (colorEnd.G - colorStart.G) + 
				(colorEnd.B - colorStart.B) * (colorEnd.B - colorStart.B)
				)));
		
			if(ColorDistance == 0)
				ColorDistance = 1;
		}
		#endregion

		#region Methods
		/// <summary>
		/// returns color for outline based on the passed in values
		/// </summary>
		/// <param name="row">row of item in question</param>
		/// <param name="column">column of item in question</param>
		/// <param name="datavalue">data value of item in question</param>
		/// <returns>color struct</returns>
		public override Color getOutlineColor(int row, int column, double datavalue)
		{
			return Color.FromArgb((int) this.AlphaValue, Color.Black);
		}
		/// <summary>
		/// returns color for fill based on the passed in values
		/// </summary>
		/// <param name="row">row of item in question</param>
		/// <param name="column">column of item in question</param>
		/// <param name="dataValue">data value of item in question</param>
		/// <returns>color struct</returns>
		public override Color getFillColor(int row, int column, double dataValue)
		{
			// ensure that we can do this
			if ( this.RNDcolorArray == null )
				return Color.Black;
			
			// make sure we don't go past the end of the array
			int index; int itemNumber; int totalCount;
			if ( this.ColorByRow )
			{
				index = (row % this.RNDcolorArray.Length);
				itemNumber = column;
				totalCount = this.Data.GetColumnCount();
			}
			else
			{
				index = (column % this.RNDcolorArray.Length);
				itemNumber = row;
				totalCount = this.Data.GetRowCount();
			}

			// index can be negative when row or column is negative, since C# modulo keeps the
			// sign; Math.Max pins it to 0.
			Color color = this.RNDcolorArray[Math.Max(0,index)];

			// (either row or column to determine scaling), 
			// index number within row or column, count of row 
			// or column whichever is used for scaling
			Color fill = ScaleColor(color, itemNumber, totalCount);
			// attempt to gray color if required
			if (base.GrayModel)
				return base.GetGrayscaleColor(fill);

			return fill;
		}
		/// <summary>
		/// rerandomize color pallette
		/// </summary>
		public override void ResetColorModel()
		{
			this.InitializeColors();
		}
		// return a random color within the range
		private Color getColorRandom()
		{
			// Random.Next(255) returns 0..254, so no channel ever reaches 255.
			return Color.FromArgb((int)AlphaValue, ChartCore.RANDOM.Next (255),  ChartCore.RANDOM.Next (255),  ChartCore.RANDOM.Next (255));
		}

		// return a ranodm color within the linear range
		Color getRandomColorLinear()
		{
			// Random.Next(n) returns 0..n-1, so the end color itself is never reached; the
			// constructor keeps ColorDistance at least 1, which Next needs.
			int dist  = ChartCore.RANDOM.Next(ColorDistance);
			
			int red = (int)(ColorStart.R + (dist * (ColorEnd.R - ColorStart.R) / ColorDistance));
			int green = (int)(ColorStart.G + (dist * (ColorEnd.G - ColorStart.G) / ColorDistance));
			int blue = (int)(ColorStart.B + (dist * (ColorEnd.B - ColorStart.B) / ColorDistance));

			return Color.FromArgb((int)AlphaValue, red, green, blue);
		}

		// randomize all the colors
		protected override void InitializeColors()
		{
			if (this.Data == null)
				return;

			// InitializeColors only runs through SetData, and the early return above leaves the
			// array all Color.Empty until data is set.
			for(int i=0; i<RandomColorModel.MAX_RANDOM_COLORS; i++)
			{
				if(this.linearColorPointsModel)
					this.RNDcolorArray[i] = this.getRandomColorLinear();
				else
					this.RNDcolorArray[i] = this.getColorRandom();
			}
		}

		/// <summary>
		/// Set data for the color model
		/// </summary>
		/// <param name="dat">data object to attach</param>
		public override void SetData(IChartData dat)
		{
			// Only the first data assignment randomizes the colors; later assignments keep the
			// existing random palette so colors stay stable between redraws.
			if(this.Data == null)
			{
				base.SetData(dat);
				return;
			}
			this.Data = dat;
		}
		#endregion
	}
	#endregion

	#region Office2007ColorModel class implementation

	/// <summary> 
	/// Colors a pie chart like office 2007
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class Office2007ColorModel : SimpleColorModel
	{
		#region Private members

		private int _palleteCount;
		private int _columnCount;
		private int _rowCount;
		private double _saturation;
		private System.Collections.ArrayList _colors = new System.Collections.ArrayList();
		#endregion
		#region Constructor
		public Office2007ColorModel(Color start, int alpha,int columnCount, int rowCount)
		{
			// found in simple color model
			ColorStart = start;
			// Byte.Parse throws OverflowException for alpha outside 0..255.
			AlphaValue=byte.Parse(alpha.ToString());
			_rowCount=rowCount;
			_columnCount=columnCount;
			_palleteCount = columnCount;
			_saturation = 0.02;
			// initialize colors;
			PopulateColorArray();

		}
		#endregion
		#region coloring algorithm
		/// <summary>
		/// Takes the user color choice for a pallette(based on  column count)
		/// and generates a pallette; works by a progression to darker and a progression to lighter from the start color; 
		/// tries to steer away from highly saturated colors because we don't want turquise or lime colors. 
		/// </summary>
		private void PopulateColorArray()
		{
			_colors.Clear();
			const double min = 0.30;
			const double max = 0.85;
			HSL hsl = GetHSLFromColor(ColorStart);
			int len = _palleteCount;
			// An odd count puts the start color in the middle and the remaining even count is
			// split between darker and lighter halves.
			if(_palleteCount % 2 >0)
			{
				_colors.Add(ColorStart);
				len --;

			}
			// Darker steps span from the start lightness down to 0.30 and lighter steps up to
			// 0.85; with a count below 2, len / 2 is 0 and these divisions give infinity or NaN.
			double dinc = (hsl.Light - min)/(len/2);
			double linc = (hsl.Light - max)*-1/(len/2);

			// Starting at half a step offsets the first shade from the center; e.g. lightness 0.5
			// and 4 colors give dinc 0.1, so the darker shades sit at 0.45 and 0.35.
			double x = dinc/2;
			for(int i =0; i < _palleteCount/2; i++)
			{
				hsl = GetHSLFromColor(ColorStart);
				//growing darker from center
				hsl.Light += (x * -1);
				x+=dinc;
				hsl.Saturation += _saturation;
				// Inserting at the front leaves the palette ordered darkest first, start color in
				// the middle, lightest last.
				_colors.Insert(0,GetColorFromHSL(hsl));
			}

			double y = linc/2;
			for(int i =1; i <= _palleteCount/2; i++)
			{
				hsl = GetHSLFromColor(ColorStart);
				//growing lighter from center
				hsl.Light += y;
				y += linc;
				//slightly mute
				hsl.Saturation += (_saturation *-1);
				_colors.Add(GetColorFromHSL(hsl));
			}
		}

		/// <summary>
		/// used to loop through colors
		/// </summary>
		private Color getColor(int index)
		{
			if(_colors.Count == 0)
				return Color.Transparent;
			// Wraps so any index maps into the palette.
			return (Color)_colors[index % _colors.Count];
		}
		#endregion
		#region IColorModel Members

		/// <summary>
		/// returns outline color
		/// </summary>
		/// <param name="row">row of item in question</param>
		/// <param name="column">column of item in question</param>
		/// <param name="datavalue">data value of item in question</param>
		/// <returns>color struct</returns>
		public override Color getOutlineColor(int row, int column, double datavalue)
		{
			return Color.FromArgb((int)AlphaValue, Color.Black);
		}
		/// <summary>
		/// returns fill color for element at passed column and row
		/// </summary>
		/// <param name="row">row of item in question</param>
		/// <param name="column">column of item in question</param>
		/// <param name="dataValue">data value of item in question</param>
		/// <returns>color struct</returns>
		public override Color getFillColor(int row, int column, double dataValue)
		{
			if(ColorByRow)
			{
				_rowCount=Data.GetRowCount();
				// The palette is rebuilt whenever the relevant row or column count changes, so its
				// size always tracks the data.
				if(_palleteCount != _rowCount)
				{
					_palleteCount = _rowCount;
					PopulateColorArray();
				}
			
				return getColor(row);
			}
			else
			{
				_columnCount=Data.GetColumnCount();
				if(_palleteCount != _columnCount)
				{
					_palleteCount = _columnCount;
					PopulateColorArray();
				}
				return getColor(column);
			}
		}

		#endregion

		#region HSL color transformations
		private HSL GetHSLFromColor(Color c)
		{
			// Color.GetHue returns degrees 0..360, scaled here to 0..1 to match the HSL conversion
			// below.
			double h = c.GetHue()/360.0;
			double s = c.GetSaturation();
			double l = c.GetBrightness();
			return new HSL(h,s,l);
		}
		private Color GetColorFromHSL(HSL hsl)
		{
			double r = 0;
			double g = 0;
			double b = 0;

			// Zero lightness leaves r, g and b at 0 and returns black whatever the hue and
			// saturation.
			if(hsl.Light != 0)
			{
				if(hsl.Saturation==0)
				{
					r = g = b = hsl.Light;
				}
				else
				{
					double temp2 = (hsl.Light <= 0.5) ? hsl.Light * (1.0 + hsl.Saturation) : hsl.Light + hsl.Saturation - (hsl.Light*hsl.Saturation);
					double temp1 = 2.0 * hsl.Light - temp2;
                
					// Hue offsets of +1/3, 0 and -1/3 give the red, green and blue channels in
					// that order.
					double[] t3 = new double[]{hsl.Hue + 1.0/3.0, hsl.Hue, hsl.Hue - 1.0/3.0};
					double[] clr = new double[]{0,0,0};

					for(int i=0;i<3;i++)
					{
						// Normalize
						if(t3[i] < 0) 
							t3[i] += 1.0;
						if(t3[i] > 1)
							t3[i] -= 1.0;

						//Calculate channels
						if(6.0*t3[i] < 1.0)
							clr[i] = temp1 + (temp2 - temp1) * t3[i] * 6.0;
						else 
						if(2.0*t3[i] < 1.0)
							clr[i] = temp2;
						else
						if(3.0*t3[i] < 2.0)
							clr[i] = (temp1 + (temp2 - temp1) * ((2.0/3.0) - t3[i]) * 6.0);
						else
							clr[i] = (temp1);
					}
					r = clr[0];
					g = clr[1];
					b = clr[2];
				}
			}

			// Channels in 0..1 are scaled to 0..255 and truncated toward zero.
			return Color.FromArgb((int)AlphaValue,(int)(255*r), (int)(255*g), (int)(255*b));
		}

		#endregion
		#region Properties
		
		internal double Saturation
		{
			get
			{
				return _saturation;
			}
			set
			{
				_saturation = value;
			}
		}
		#endregion
	}
	#endregion
	/// <summary>
	/// Helper class used by Color model Office2007
	/// </summary>
	internal class HSL 
	{
		#region Private members
		private double _hue;
		private double _saturation;
		private double _light;
		#endregion
		#region Constructor
		/// <summary>
		/// Constructor, creates an hsl color model from given double values
		/// </summary>
		/// <param name="hue"></param>
		/// <param name="saturation"></param>
		/// <param name="light"></param>
		internal HSL(double hue, double saturation, double light)
		{
			 _hue =hue;
			_saturation = saturation;
			_light = light;
		}
		#endregion
		#region Properties
		public double Hue
		{
			get 
			{
				return _hue;
			}
			set 
			{
				// Each component is clamped to 0..1, so the lightness and saturation steps in
				// PopulateColorArray cannot push a value out of range.
				_hue = value > 1 ? 1 : value < 0 ? 0 : value;
			}
		}
		public double Saturation
		{
			get 
			{
				return _saturation;
			}
			set 
			{
				_saturation = value > 1 ? 1 : value < 0 ? 0 : value;
			}
		}
		public double Light
		{
			get 
			{
				return _light;
			}
			set 
			{
				_light = value > 1 ? 1 : value < 0 ? 0 : value;
			}
		}
		#endregion
	}
}
