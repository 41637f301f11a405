using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Collections;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.ColorModel;
using System.ComponentModel.Design;
using System.Drawing.Design;


namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// This class describes the behaviors necessary for a layer object.
	/// </summary>
	[ComVisible(true)] 
	public abstract class Layer : ILayer
	{
        /// <summary>
        /// Property that contains the internal location for the layer
        /// </summary>
        public virtual string Path
        {
            get
            {
                return this._Path;
            }
            set
            {
                this._Path = value;
            }
        }
        private string _Path;

		#region Class Level Declarations
		protected Infragistics.UltraChart.Resources.IChartComponent component;
		protected ChartCore Core;

		private ChartAppearance _Appearance;

		protected bool dataIsValid;

		protected IChartData data;
		protected IChartData [] optionalDataArray;


		protected Rectangle outerBounds;
		protected Rectangle innerBounds;

		private bool visible;

		private string layerid="";

		protected IColorModel colorModel;
		#endregion

		#region Constructor
		/// <summary>
		/// Both bounds start empty until SetBounds or OuterBound is given a rectangle.
		/// </summary>
		public Layer(IChartComponent component, ChartCore chartCore)
		{
			this.component = component;
            this.Core = chartCore;				

			outerBounds = new Rectangle(0,0,0,0);
			innerBounds = new Rectangle(0,0,0,0);
		}
		#endregion
		
		#region Appearance
		public virtual ChartAppearance GetAppearance()
		{
			return this._Appearance;
		}

		public virtual void SetAppearance(ChartAppearance appearance)
		{
			this._Appearance = appearance;
		}
		#endregion 
		

		/// <summary>
		/// Creates the primitives and populates the scene graph
		/// </summary>
		/// <param name="scene">Scene Graph to add primitives to</param>
		public virtual void FillSceneGraph(SceneGraph scene)
		{
		}




		/// <summary>
		/// Checks the data for validity and records the result.
		/// </summary>
		protected virtual void ValidateDataForChart()
		{
			// Needs data to be set first, or the call throws NullReferenceException. A table with
			// no rows or no columns is marked invalid.
			if( this.data.GetColumnCount() < 1 || this.data.GetRowCount() < 1 )
			{
				this.dataIsValid = false;
				return;
			}

			this.dataIsValid = true;
		}

		#region Object Helpers

		#region Bounds
		/// <summary>
		/// Sets the bounds for this layer
		/// </summary>
		/// <param name="bounds">Rect Representing the region reserved for the Layer</param>
		public virtual void SetBounds( Rectangle bounds)
		{
			this.outerBounds = bounds;
			// Inner bounds come from the outer bounds, so they must be recalculated on every
			// change to outerBounds.
			CalculateInnerBounds();
		}
        		
		public virtual void SetBounds( int x, int y, int width, int height)
		{
			this.SetBounds( new Rectangle(x,y,width,height) );
		}

		public virtual Rectangle GetOuterBounds()
		{
			return this.outerBounds;
		}
		public Rectangle GetInnerBounds()
		{
			return this.innerBounds;
		}

		/// <summary>
		/// Designed to be overridden to customize how the inner bounds are calculated
		/// from the outerBounds.
		/// (i.e. offset axes to accomidate long labels, or remove stuff for a title)
		/// </summary>
		protected virtual void CalculateInnerBounds()
		{			
			// By default the inner area equals the outer area. Subclasses shrink it.
			this.innerBounds = new Rectangle( this.outerBounds.X, this.outerBounds.Y, this.outerBounds.Width, this.outerBounds.Height );
		}
		#endregion Bounds

	
		#region Datasource
		public virtual IChartData GetData()
		{
			return this.data;
		}

		public virtual IChartData [] GetOptionalData()
		{
			return this.optionalDataArray;
		}

		public virtual void SetData(IChartData data)
		{
			this.data = data;
		}

		public virtual void SetOptionalData(IChartData [] data)
		{
			this.optionalDataArray = data;
		}
		#endregion 

		#region Appearance
		/// <summary>
		/// Sets up data filter. Override this to provide dataAppearance specific options.
		/// </summary>
		/// <param name="dataApp">The source of the filter settings.</param>
        public virtual void SetupDataFilter(DataAppearance dataApp)
		{
			// Only filtering data is set up. Other data leaves the layer unchanged.
			IChartDataFilter dataFilter = this.data as IChartDataFilter;
			if (dataFilter == null) return;
			// The column list is reset first, so inclusions from earlier calls do not carry over.
			dataFilter.ResetColumnList();
			IChartData rawData = dataFilter.GetRawData();

			int col_cnt = rawData.GetColumnCount();
			bool foundPrimaryKey = false;

			for (int i=0; i<col_cnt; i++)
			{
				// A row-label column chosen explicitly wins over the string and date guesses
				// below.
				if (this.data.GetUseRowLabels() && this.data.GetRowLabelsColumn() == i)
				{
					// the RowLabelsColumn always takes precendence
					rawData.SetRowLabelsColumn(i);
					rawData.SetUseRowLabels(true);
					foundPrimaryKey = true;
				}
					// If we have a string, it should be the primary key, and
					// excluded from inclusion - so if we don't already have
					// a primary key, then we can assume that the first
					// string is also the 'primary key'
					//
				else if (rawData.IsColumnString(i))
				{
					// The first string column becomes the label only if no label was chosen
					// explicitly. Later string columns are neither labels nor included.
					if(!foundPrimaryKey && !this.data.GetUseRowLabels())
					{
						rawData.SetRowLabelsColumn(i);
						rawData.SetUseRowLabels(true);
						foundPrimaryKey = true;
					}
				}
				else if (rawData.IsColumnDateTime(i) && !foundPrimaryKey)
				{
					rawData.SetRowLabelsColumn(i);
					rawData.SetUseRowLabels(true);
					foundPrimaryKey = true;
				}
				else if (rawData.IsColumnNumeric(i))
				{
					// Only numeric columns are included or excluded as plotted series.
					if(dataApp.IsColumnExcluded(i))
					{
						dataFilter.IncludeColumn(i, false);
					}
					else
					{
						dataFilter.IncludeColumn(i, true);
					}
				}
			}
			
		}


		/// <summary>
		/// Sets up data filter. Override this to provide dataAppearance specific options.
		/// </summary>
        public virtual void SetupDataFilter()
		{
            SetupDataFilter((DataAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.Data));
		}
		#endregion


		/// <summary>
		/// Returns the error message to show the user in the Image buffer, if there is
		/// something wrong with the data.
		/// </summary>
		/// <returns></returns>
		public virtual string GetDataInvalidMessage()
		{
			return SR.GetString("SR_1011");
		}
		#endregion


		#region Visible

		public virtual bool IsVisible()
		{
			return visible;
		}
		
		public virtual void SetVisible(bool visible)
		{
			this.visible = visible;
		}

		public virtual bool Visible
		{
			get{return this.visible;}
			set{this.visible=value;}
		}
		#endregion Visible

		#region Properties
		public virtual Infragistics.UltraChart.Resources.IChartComponent ChartComponent
		{
			get
			{
				return this.component;
			}
			set
			{
				this.component = value;
			}
		}

		public virtual Rectangle OuterBound
		{
			get
			{			
				return this.outerBounds;
			}
			set
			{
				this.outerBounds = value;
				this.CalculateInnerBounds();				
			}
		}

		public virtual Infragistics.UltraChart.Data.IChartData ChartData
		{
			get
			{
				return this.data;
			}
			set
			{
				this.data = value;
			}
		}
		public virtual ChartCore ChartCore
		{
			get
			{
				return this.Core;
			}
			set
			{
				this.Core = value;
			}
		}
		public virtual IColorModel ChartColorModel
		{
			get
			{
				// A lazy setup: marking the colour appearance dirty and calling SetupColorModel is
				// relied on to fill colorModel. If the component or core is missing, it can still
				// return null.
				if (this.colorModel == null)
				{
					if (this.ChartComponent != null && this.ChartCore != null)
					{
						// Making sure the color model is up to date
						// whenever we get the component.
                        ColorAppearance ca=this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Color) as ColorAppearance;
						if(ca!=null)
						{
							ca.SetDirty(true);
						}
						this.ChartCore.SetupColorModel();
					}
				}

				return this.colorModel;
			}
			set{this.colorModel=value;}
		}	
		public virtual string LayerID
		{
			get{return this.layerid;}
			set{this.layerid=value;}
		}
		/// <summary>
		/// Each layer gets its own empty table, which the setter can replace.
		/// </summary>
		System.Collections.Hashtable grid = new System.Collections.Hashtable(); 

		public System.Collections.Hashtable Grid{get{return this.grid;}set{this.grid=value;}}
		#endregion 

	}
    
	

	
}
