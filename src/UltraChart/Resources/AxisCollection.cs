using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// A collection of axes
	/// </summary>
	[Editor("Infragistics.UltraChart.Resources.Editor.AxisCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
	[ComVisible(true)]
	public class AxisCollection : ChartAppearance, IChartCollection, IProvideChartComponent, IList, ICollection, IEnumerable, ICloneable
	{
		public AxisCollection() : this( null )
		{
		}
		/// <summary>
		/// Backing store for every axis. All members reach it through the List property, so a
		/// subclass that swaps the list changes what each member sees.
		/// </summary>
		private ArrayList _List = new ArrayList();

		public AxisCollection( IChartComponent chartComponent ) : base(chartComponent)
		{
		}

        public int IndexOf(Object obj)
        {
            return List.IndexOf(obj);
        }

		public void Remove(AxisItem axis)
		{
			List.Remove(axis);

            // Every mutating call (Add, Insert, Remove, RemoveAt, Clear) ends with this same
            // UpdateAll(false, true) call, so the owning chart is refreshed after each change.
            UpdateAll(false, true); 
		}

		public AxisItem this[int index] 
		{
			get 
			{
				return List[index] as AxisItem;
			}
			set 
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// Linear scan in list order that returns the first axis whose Key equals the given key
		/// under ordinal string equality. It returns null when no axis matches or the collection is
		/// empty.
		/// </summary>
		public AxisItem FromKey( string key )
		{
			foreach( AxisItem item in this )
			{
				if ( item.Key == key )
					return item;
			}

			return null;
		}
        
        public int Add(AxisItem axis)
        {
            // The collection's component is given only to an axis that has none yet, so an axis
            // already bound elsewhere keeps its own component.
            IProvideChartComponent component = axis as IProvideChartComponent;
            if (component != null && component.ChartComponent == null)
                component.ChartComponent = this.component;

			// A null axis fails here with a NullReferenceException, because Key is read without a
			// null check.
			if ( axis.Key == null ||
				axis.Key.Length == 0 )
			{
				// Generated keys start at Count + 1. With two axes the first try is "axis3". If
				// "axis3" is already used, the loop tries "axis4", and so on until FromKey finds
				// no match.
				int index = Count;
				string key = null;

				do
				{
					// start off from 1
					index++;

					key = "axis" + index.ToString();
				}
				// if the key is found in the collection already, keep trying till
				// we find a key that is unique
				while ( FromKey( key ) != null );

				// set the key
				axis.Key = key;
			}

			// This is the position the axis was appended at, as reported by ArrayList.Add.
			int ret = List.Add(axis);

			UpdateAll(false, true);

			return ret;

        }

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// The copy shares this collection's component, but each axis is cloned. Every clone goes
		/// through Add, so it gets a key if it has none and picks up the component if its own is
		/// unset. UpdateAll runs once per axis.
		/// </summary>
		public AxisCollection Clone()
		{
			AxisCollection newAxes = new AxisCollection( this.component );

			for ( int i = 0; i < this.Count; i++ )
			{
				newAxes.Add( this[i].Clone() );
			}

			return newAxes;
		}

		#endregion

		#region Private Vars

		protected ArrayList List
		{
			get {return this._List;}
			set {this._List = value;}
		}

		#endregion Private Vars

		public override void SetComponent(IChartComponent chartComponent)
		{
			base.SetComponent (chartComponent);
			// Unlike Add, this overwrites the component of every axis, including ones that already
			// had one.
			foreach ( AxisItem axis in this )
			{
				axis.SetComponent( chartComponent );
			}
		}

		#region Base Class Overrides

		#region IChartCollection Members

		/// <summary>
		/// Returns the number of items in the collection.
		/// </summary>
		/// <returns>the number of items in the collection</returns>
		public virtual int Count
		{
			get { return this.List.Count; }
		}

		#endregion

		#region ICollection Members

		bool ICollection.IsSynchronized
		{
			get { return this.List.IsSynchronized; }
		}

		object ICollection.SyncRoot
		{
			// The child List is manipulated directly, so lock on its SyncRoot.
			get { return this.List.SyncRoot; }
		}

		#endregion

		#region IEnumerable Members

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return List.GetEnumerator();
		}

		#endregion

		#region IList Members

		int IList.Add(object item)
		{
			// Anything that is not an AxisItem becomes null through the cast and then fails in
			// Add.
			return this.Add(item as AxisItem);
		}

		public virtual void Clear()
		{
			this.List.Clear();
			
			UpdateAll(false, true);
		}

		public bool Contains(ChartLayerAppearance layer)
		{
			return this.List.Contains(layer);
		}

		bool IList.Contains(object item)
		{
			return this.List.Contains(item);
		}

		int IList.IndexOf(object item)
		{
			return this.IndexOf(item);
		}

		/// <summary>
		/// This setter stores any object without a type check. The typed indexer reads a
		/// non-AxisItem entry back as null.
		/// </summary>
		object IList.this[int index]
		{
			get { return this.List[index]; }
			set { this.List[index] = value; }
		}

		bool IList.IsFixedSize
		{
			get { return this.List.IsFixedSize; }
		}

		bool IList.IsReadOnly
		{
			get { return this.List.IsReadOnly; }
		}

		#endregion

		#region IList Members


		public virtual void CopyTo( System.Array array, int index )
		{
			this.List.CopyTo( array, index );
		}

		void IList.Insert( int index, object value )
		{
			// A non-AxisItem value is inserted as null because of the as cast.
			this.Insert( index, value as AxisItem );
		}

		void IList.Remove( object item )
		{
			this.Remove( item as AxisItem );
		}

		public void RemoveAt(int index)
		{
			this.List.RemoveAt(index);
			
            UpdateAll(false, true); 
		}

		#endregion

		public void Insert(int index, AxisItem axis)
		{
			this.List.Insert(index, axis);
			
            UpdateAll(false, true); 
		}

		#endregion Base Class Overrides
	}
}
