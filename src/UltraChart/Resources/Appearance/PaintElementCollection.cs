using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>
    /// Collection of PaintElement objects
    /// </summary>
    [Editor("Infragistics.UltraChart.Resources.Editor.PaintElementCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class PaintElementCollection : System.Collections.CollectionBase, IChartCollection, System.ICloneable
    {
        /// <summary>
        /// Removes the specified PaintElement object from collection. 
        /// </summary>
        /// <param name="index">Position in the <see cref="PaintElementCollection"/></param>
        /// <param name="value">The <see cref="PaintElement"/> object to be removed.</param>
        protected override void OnRemove(int index, object value)
        {
            // The base call runs first so the element is gone before the chart is asked to redraw;
            // only layer caches are invalidated, so a detached collection (no component) removes
            // silently.
            base.OnRemove(index, value);
            if (ChartComponent != null)
                ChartComponent.Invalidate(CacheLevel.LayerLevelCache);
        }

        /// <summary>
        /// Copies the elements of the collection to an array.
        /// </summary>
        /// <returns>An array of <see cref="PaintElement"/> objects.</returns>
        public virtual PaintElement[] ToArray()
        {
            // Sized from Count at entry; the loop reads Count again, so the array only stays in
            // step if the collection is not changed during the copy.
            PaintElement[] pe = new PaintElement[this.Count];

            for (int i = 0; i < Count; i++)
            {
                // Goes through the typed indexer, so a non-PaintElement slot would come back as
                // null rather than throwing.
                pe[i] = this[i];
            }
            
            return pe;
        }

        /// <summary>
        /// Copies the PaintElements from the current <see cref="PaintElementCollection"/> into the specified array at the specified index.
        /// </summary>
        /// <param name="array">An array of <see cref="PaintElement"/> objects.</param>
        /// <param name="index">An zero-based integer representing the position in the collection to begin copying from.</param>
        public virtual void CopyTo(PaintElement[] array, int index)
        {
            // We pass the call to the underlying List object
            this.List.CopyTo(array, index);
        }

        /// <summary>
        /// Gets or sets the ChartComponent.
        /// </summary>
        public virtual IChartComponent ChartComponent
        {
            get
            {
                // Both ChartComponent and Component read and write the same field, so setting
                // either one changes what Add, Insert and the indexer hand to new elements.
                return this.Component;
            }
            set
            {
                this.Component = value;
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PaintElementCollection() : this(null)
        {
          
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="component"><see cref="IChartComponent"/> object.</param>
        public PaintElementCollection(IChartComponent component)
        {
            // Null is allowed here; Add and OnRemove then skip invalidation, and inserted elements
            // get a null component.
            this.Component = component;
        }

        #region Clone

        /// <summary>
        /// Creates and returns a copy of this object.
        /// </summary>
        /// <returns>Copy of the object.</returns>
        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Creates and returns a copy of this object.
        /// </summary>
        /// <returns>Copy of the object.</returns>
        public PaintElementCollection Clone()
        {
            //create an instance of this object
            PaintElementCollection newPaintElements = new PaintElementCollection(this.Component);

            //clone all the object in the collection
            foreach (PaintElement pe in this.List)
            {
                // Each element is cloned, so the copy shares no PaintElement with this collection,
                // but the chart component is shared, not copied.
                newPaintElements.Add(pe.Clone());
            }

            return newPaintElements;
        }
		#endregion Clone
		
        private IChartComponent _Component;
		/// <summary>
		/// Gets or sets the IChartComponent this collection is attached
		/// to.
		/// </summary>
		public IChartComponent Component {
			get {
				return this._Component;
			}
			set {
				this._Component = value;
			}
		}

		/// <summary>
        /// The PaintElement at the specified index.
		/// </summary>
		/// <value>Index of the appearance to be returned.</value>
		public PaintElement this[int index] {
			get {
				return List[index] as PaintElement;
			}
			set {
			    if (value != null)
                {
                    // The element is attached to this collection's component before it is stored,
                    // so it refers to the same chart as its siblings; null values are stored
                    // without this step.
                    value.component = this._Component;
                }
                // Unlike Add, a replacement through the indexer does not call Invalidate.
                List[index] = value;
			}
		}
        
		
		/// <summary>
		/// Adds a new PaintElement to PaintElementCollection.
		/// </summary>
		/// <param name="value">Value to be added to collection.</param>
		/// <returns>The index where the PaintElement was inserted.</returns>
		public int Add(PaintElement value) {
            // Null is still added to the list and takes an index; only the component assignment is
            // skipped.
            if (value != null)
                value.component = this._Component;

            int index = this.List.Add(value);

            // Invalidation happens after the element is in the list, so a redraw triggered here
            // already sees it.
            if(this.ChartComponent != null)
                this.ChartComponent.Invalidate(CacheLevel.LayerLevelCache);

            return index;
        }

        /// <summary>
        /// Adds an array of PaintElement objects to the collection.
        /// </summary>
        /// <param name="value">An array of <see cref="PaintElement"/> objects.</param>
        /// <returns>How many objects were inserted.</returns>
        public int AddRange(PaintElement[] value)
        {
            // We call the existing implementation of Add for each object in the array
            int count = 0;

            // A null array adds nothing and returns 0; null entries are skipped and not counted,
            // so the return can be smaller than value.Length. Example: {a, null, b} adds two and
            // returns 2.
            if (value != null)
            {
                for (int i = 0; i < value.Length; i++)
                {
                    if (value[i] != null)
                    {
                        // Each element goes through Add, so the chart is invalidated once per
                        // element, not once per range.
                        this.Add(value[i]);
                        count++;
                    }
                }
            }

            return count;
        }

		/// <summary>
		/// Returns the index of the specified PaintElement in the PaintElementCollection.
		/// </summary>
		/// <param name="value">Value to located in collection.</param>
		/// <returns>The zero-based index of the specified PaintElement object in the collection. -1 if the value is not in collection.</returns>
		public int IndexOf(PaintElement value) {
			return List.IndexOf(value);
		}
				
		/// <summary>
		/// Inserts a PaintElement value into the PaintElementCollection at the specified position.
		/// </summary>
		/// <param name="index">The zero-based index where the value should be inserted.</param>
		/// <param name="value">Value to be added to collection.</param>
		public void Insert(int index, PaintElement value) {
            // Insert attaches the component like Add but, unlike Add, does not invalidate the
            // chart.
            if (value != null)
                value.component = this._Component;
			List.Insert(index, value);
		}
				
		/// <summary>
		/// Removes a specific PaintElement from the collection.
		/// </summary>
		/// <param name="value">Value to be removed from collection.</param>
		public void Remove(PaintElement value) {
			// Removal still reaches OnRemove through the base list, which is where the chart gets
			// invalidated.
			List.Remove(value);
		}
				
		/// <summary>
		/// Determines whether a PaintElement object is located in the collection.
		/// </summary>
		/// <param name="value">PaintElement to located in collection.</param>
		/// <returns>True, of the item is found; false, otherwise.</returns>
		public bool Contains(PaintElement value) {
			return List.Contains(value);
		}
    }

    #region DefaultPaintElement


    /// <summary>
    /// Read-only bundle of style defaults; values are fixed at construction and only exposed
    /// through getters.
    /// </summary>
    internal class DefaultPaintElement
    {
        /// <summary>
        /// These initial values are overwritten by the constructor; only ImageFitStyle keeps its
        /// field default, as the constructor takes no argument for it.
        /// </summary>
        private byte _fillStopOpacity=255;
        private byte _fillOpacity=255;
        private byte _strokeOpacity=255;
        private int _strokeWidth=1;
        private Color _stroke=Color.Black;
        private bool _shadow=false;
        private Color _fill=Color.Transparent;
        private Color _fillStopColor=Color.Transparent;
        private WrapMode _imageWrapMode=WrapMode.Clamp;
        private Infragistics.UltraChart.Shared.Styles.FillHatchStyle _hatch = Infragistics.UltraChart.Shared.Styles.FillHatchStyle.None;
        private Infragistics.UltraChart.Shared.Styles.GradientStyle _gradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.None;
        private Infragistics.UltraChart.Shared.Styles.PaintElementType _elementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill;
        private Infragistics.UltraChart.Shared.Styles.ImageFitStyle _ImageFitStyle = Infragistics.UltraChart.Shared.Styles.ImageFitStyle.StretchedFit;
      
        /// <summary>
        /// Gets a value indicating the opacity to use when transitioning from start color to end. 
        /// </summary>
        public byte FillStopOpacity { get { return this._fillStopOpacity; } }

        /// <summary>
        /// Gets a value indicating the body fill opacity.
        /// </summary>
        public byte FillOpacity { get { return this._fillOpacity; } }

        /// <summary>
        /// Gets a value indicating the border opacity.
        /// </summary>
        public byte StrokeOpacity { get { return this._strokeOpacity; } }

        /// <summary>
        /// Gets a value indicating the border width
        /// </summary>
        public int StrokeWidth { get { return this._strokeWidth; } }

        /// <summary>
        /// Gets a value indicating the border fill color.
        /// </summary>
        public Color Stroke { get { return this._stroke; } }

        /// <summary>
        /// Indicates whether to display the shadow effect.
        /// </summary>
        public bool Shadow { get { return this._shadow; } }

        /// <summary>
        /// Gets a value indicating the main fill color.
        /// </summary>
        public Color Fill { get { return this._fill; } }
        /// <summary>
        /// Gets a value indicating the transition color when gradient,hatch fill is selected. 
        /// </summary>   
        public Color FillStopColor { get { return this._fillStopColor; } }

        /// <summary>
        /// Gets a value indicating the way an image fills the target.
        /// </summary>
        public WrapMode ImageWrapMode { get { return this._imageWrapMode; } }

        /// <summary>
        /// Indicates the Grid Hatch Style
        /// </summary>
        public Infragistics.UltraChart.Shared.Styles.FillHatchStyle Hatch { get { return this._hatch; } }

        /// <summary>
        /// Indicates the GridFillGradientStyle
        /// </summary>
        public Infragistics.UltraChart.Shared.Styles.GradientStyle FillGradientStyle { get { return this._gradientStyle; } }

        /// <summary>
        /// Indicates the type of fill for a grid
        /// </summary>
        public Infragistics.UltraChart.Shared.Styles.PaintElementType ElementType { get { return this._elementType; } }

        /// <summary>
        /// Always StretchedFit, since no constructor parameter sets it.
        /// </summary>
        public Infragistics.UltraChart.Shared.Styles.ImageFitStyle ImageFitStyle { get { return this._ImageFitStyle; } }

		/// <summary>
		/// Defualt constructor
		/// </summary>
	    public DefaultPaintElement(byte fillStopOpacity,
						    byte fillOpacity,
						    byte strokeOpacity,
						    int strokeWidth,
						    Color stroke,
						    bool shadow,
						    Color fill,
						    Color fillStopColor,
						    WrapMode imageWrapMode,
						    Infragistics.UltraChart.Shared.Styles.FillHatchStyle hatch,
						    Infragistics.UltraChart.Shared.Styles.GradientStyle gradientStyle,
						    Infragistics.UltraChart.Shared.Styles.PaintElementType elementType)
	    {
		    this._fillStopOpacity=fillStopOpacity;
		    this._fillOpacity=fillOpacity;
		    this._strokeOpacity=strokeOpacity;
		    this._strokeWidth=strokeWidth;
		    this._stroke=stroke;
		    this._shadow=shadow;
		    this._fill=fill;
		    this._fillStopColor=fillStopColor;
		    this._imageWrapMode=imageWrapMode;
		    this._hatch=hatch;
		    this._gradientStyle=gradientStyle;
		    this._elementType=elementType;
	    }
    }



        #endregion DefaultPaintElement

    
    }
