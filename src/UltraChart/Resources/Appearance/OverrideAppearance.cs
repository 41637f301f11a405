/*
 * Pairs a collection of Override objects with an Enabled switch for one chart component. The
 * collection is created in the constructor. The Overrides property, the indexer, Add, Remove and
 * RemoveAt all reach it through EnsureOverrides, which recreates it if the field is null. Changing
 * Enabled invalidates the component's layer-level cache when a component is attached.
 * ShouldSerialize reports true when there is at least one override or when Enabled is false.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// This class let's the user specify the Overrides as well as a toggle for whether or not they are enabled.
	/// </summary>
	[ComVisible(true)]
	public class OverrideAppearance : ChartAppearance
	{
		private OverrideCollection _overrides;
		private bool _enabled = true;

		/// <exclude/>
		public OverrideAppearance(IChartComponent component) : base(component)
		{
			this._overrides = new OverrideCollection(this.component);
		}

		/// <summary>
		/// Rebuilds the collection with the current component if the field is null, so callers
		/// never receive null from here.
		/// </summary>
		private OverrideCollection EnsureOverrides()
		{
			if (null == this._overrides)
				this._overrides = new OverrideCollection(this.component);
			return this._overrides;
		}

		/// <summary>
		/// Contains the <see cref="Override"/> objects.
		/// </summary>
		[LocalizedDescription("SR_293")]
		[Editor("Infragistics.UltraChart.Resources.Editor.OverridesCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		public OverrideCollection Overrides
		{
			get
			{
				return this.EnsureOverrides();
			}
		}

		/// <exclude/>
		public Override this[int index]
		{
			// Both accessors go through Overrides, so EnsureOverrides runs before the index is
			// used.
			get	{ return this.Overrides[index]; }
			set	{ this.Overrides[index] = value; }
		}

		/// <summary>
		/// Determines whether or not the overrides are used.
		/// </summary>
		[LocalizedDescription("SR_294")]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Infragistics.Win.UltraWinChart.PersistenceModeAttribute(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		public bool Enabled
		{
			get { return this._enabled; }
			set
			{
				// The value is stored even when no component is attached; only the LayerLevelCache
				// invalidation is skipped in that case.
				this._enabled = value;
				if (null != this.component)
					this.component.Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// DEPRECATED
		/// </summary>
		public int Add(Override ov)
		{
			return this.EnsureOverrides().Add(ov);
		}

		/// <summary>
		/// DEPRECATED
		/// </summary>
		public void Remove(Override ov)
		{
			this.EnsureOverrides().Remove(ov);
		}

		/// <summary>
		/// DEPRECATED
		/// </summary>
		public void RemoveAt(int index)
		{
			this.EnsureOverrides().RemoveAt(index);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// True when either check is true: the collection is not empty, or Enabled has been
			// turned off.
			return (this.ShouldSerializeOverrides() || this.ShouldSerializeEnabled());
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool ShouldSerializeOverrides()
		{
			return (this.Overrides.Count > 0);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool ShouldSerializeEnabled()
		{
			// Enabled defaults to true, as its DefaultValue attribute states, so only false needs
			// persisting.
			return (this.Enabled == false);
		}
	}
}
