using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Override collection
	/// </summary>
	[ListBindable(false)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class OverrideCollection : System.Collections.CollectionBase, IChartCollection {

		#region IProvideChartComponent implementation

		IChartComponent IProvideChartComponent.ChartComponent 
		{
			get 
			{ 
				return this.Component; 
			}
			set
			{
				this.Component = value;
			}
		}

		#endregion IProvideChartComponent implementation

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="component"></param>
		public OverrideCollection( IChartComponent component ) 
		{
			// The component may be null; Add checks for that before invalidating.
			this.Component = component;
		}

		/// <summary>
		/// Get/Set the associated ChartComponent
		/// </summary>
		internal IChartComponent Component
		{
			get 
			{
				return _component;
			}
			set
			{
				_component = value;
			}
		}

		/// <summary>
		/// Gets or sets the Override at the given index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public Override this[int index] {
			get {
				return (Override)base.List[index];
			}
			set {
				base.List[index] = value;
			}
		}

		/// <summary>
		/// Add an override
		/// </summary>
		/// <param name="ov"></param>
		/// <returns></returns>
		public int Add(Override ov) {
			// Only Add invalidates the layer cache; Remove, Insert and the indexer setter do not.
			int index = base.List.Add(ov);
			if( this.Component != null )
				this.Component.Invalidate( CacheLevel.LayerLevelCache );
			return index;
		}

		/// <summary>
		/// Remove an override
		/// </summary>
		/// <param name="ov"></param>
		public void Remove(Override ov) {
			base.List.Remove(ov);
		}

		/// <summary>
		/// Insert something in the collection
		/// </summary>
		/// <param name="index"></param>
		/// <param name="ov"></param>
		public void Insert(int index, Override ov) {
			base.List.Insert(index, ov);
		}

		/// <summary>
		/// Clone
		/// </summary>
		/// <returns></returns>
		object ICloneable.Clone() 
		{
			return this.Clone();
		}

		/// <summary>
		/// Clone this Override collection
		/// </summary>
		/// <returns>a deep copy</returns>
		public OverrideCollection Clone() 
		{
			// The copy keeps the same chart component.
			OverrideCollection newObj = new OverrideCollection(Component);

			foreach( Override ov in this ) 
			{
				Override c = ov;
				// Null entries are carried over as null; others are cloned, though each clone
				// still shares its PaintElement.
				if (c != null) 
				{
					newObj.Add(c.Clone());
				}
				else 
				{
					newObj.Add(ov);
				}
			}
			
			return newObj;
		}

		#region implementation

		private IChartComponent _component;

		#endregion implementation

	}
}
