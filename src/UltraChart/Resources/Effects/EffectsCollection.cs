using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Resources.Appearance;


namespace Infragistics.UltraChart.Resources.Effects
{
	/// <summary>
	/// A collection of effects used to apply visual enhancements to a chart.
	/// </summary>
	[ListBindable(false)]
	[ComVisible(true)]
	public class EffectsCollection: CollectionBase, IChartCollection, IProvideChartComponent, System.ICloneable
	{
		/// <summary>
		/// Creates an instance of an EffectsCollection object.
		/// </summary>
		/// <param name="component">A chart component.</param>
		public EffectsCollection(Infragistics.UltraChart.Resources.IChartComponent component)
		{
			// The component may be null; every mutator checks for null before invalidating.
			this.Component = component;
		}

		#region IProvideChartComponent Members

		Infragistics.UltraChart.Resources.IChartComponent Infragistics.UltraChart.Resources.IProvideChartComponent.ChartComponent
		{
			get { return this.Component; }
			set { this.Component = value; }
		}

		#endregion
        
		#region Component
		private IChartComponent _component;
		/// <summary>
		/// Gets sets a component indicating what chart component collection the collection exists within.
		/// </summary>
		internal IChartComponent Component
		{
			get
			{
				return this._component;
			}
			set
			{
				this._component = value;
			}
		}
		#endregion

		/// <summary>
		/// Gets or sets the effect at the specified index. In VB.NET, this property is the Item property.
		/// </summary>
		/// <returns>The Effect at the specified index.</returns>
		public IEffect this[int index]
		{
			get
			{
				return (IEffect)this.List[index];
			}
			set
			{
				// Assigning by index does not bind the new effect's Component, unlike Add.
				this.List[index] = value;
				if (this.Component != null)
					this.Component.Invalidate(Shared.Styles.CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Adds an effect to the Collection.
		/// </summary>
		/// <param name="effect">The Effect to add to the Collection.</param>
		/// <returns>Returns the index in the Collection where the effect was added.</returns>
		/// <seealso cref="Infragistics.UltraChart.Resources.Effects.EffectsCollection.Remove"/>
		/// <seealso cref="Infragistics.UltraChart.Resources.Effects.EffectsCollection.Insert">EffectsCollection.Insert(int index, IEffect efect)</seealso>
		public int Add(IEffect effect)
		{
			// The item is added to the list before binding and invalidation, so the returned index
			// is valid even when there is no component.
			int index =  List.Add(effect);
			if (this.Component != null)
			{
				// Only Effect subclasses are bound to the component; other IEffect implementations
				// are stored unchanged, and binding happens only when this collection has a
				// component.
				Effect e = effect as Effect;
				if (e != null) e.Component = this.Component;
				this.Component.Invalidate(Shared.Styles.CacheLevel.LayerLevelCache);
			}
			return index;
		}
        
		/// <summary>
		/// Gets the index of the specified effect.
		/// </summary>
		/// <param name="effect">The Effect to search for.</param>
		/// <returns>The index in the collection of the Effect.</returns>
		public virtual int IndexOf(Effect effect)
		{
			return List.IndexOf(effect);
		}
        
		/// <summary>
		/// Removes a specified Effect from the Collection.
		/// </summary>
		/// <param name="effect">The Effect to remove from the collection.</param>
		/// <seealso cref="Infragistics.UltraChart.Resources.Effects.EffectsCollection.Add"/>
		public void Remove(IEffect effect)
		{
			// Removing an effect that is not present changes nothing but still invalidates the
			// cache.
			List.Remove(effect);
			if (this.Component != null)
				this.Component.Invalidate(Shared.Styles.CacheLevel.LayerLevelCache);
		}
        
		/// <summary>
		/// Copies the collection to a specified one-dimensional array, 
		/// starting at the specified index in the target array.
		/// </summary>
		/// <param name="array">The array that receives the effects.</param>
		/// <param name="index">The zero-based index in the array at which copying begins.</param>
		public virtual void CopyTo(Effect[] array, int index)
		{
			List.CopyTo(array, index);
		}
        
		/// <summary>
		/// Inserts the specified Effect into the collection at the 
		/// specified index.
		/// </summary>
		/// <param name="index">The zero-based index where the Effect should be inserted.</param>
		/// <param name="effect">The applicable effect from the collection.</param>
		/// <seealso cref="Infragistics.UltraChart.Resources.Effects.EffectsCollection.Add"/>
		/// <seealso cref="Infragistics.UltraChart.Resources.Effects.EffectsCollection.IndexOf"/>
		public void Insert(int index, IEffect effect)
		{
			// Insert does not bind the effect's Component, unlike Add.
			List.Insert(index, effect);
			if (this.Component != null)
				this.Component.Invalidate(Shared.Styles.CacheLevel.LayerLevelCache);
		}
        
		/// <summary>
		/// Overrides the System.ICloneable.Clone method to perform a deep clone on the effects in the collection
		/// </summary>
		/// <returns>Returns a cloned object</returns>
		object System.ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a clone of the collection.
		/// </summary>
		/// <returns>A clone of the collection.</returns>
		public EffectsCollection Clone()
		{
			// The clone shares the same component, and Add rebinds each cloned Effect to it.
			EffectsCollection clonedCollection = new EffectsCollection(this.Component);
			foreach (IEffect f in this)
			{
				Effect e = f as Effect;
				// Effect items are deep-cloned. Other IEffect items are added by reference, so
				// both collections share them.
				if (e != null)
					clonedCollection.Add(e.Clone());
				else 
					clonedCollection.Add(f);
			}

			return clonedCollection;
		}
	}
}
