using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Layers;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Appearance of 3D funnel charts.
	/// </summary>
	[ComVisible(true)]
	public class Funnel3DAppearance : Hierarchical3DAppearance
	{
		private bool _Flat = false;
		private double _RadiusMin = 0.1;
		private double _RadiusMax = 0.5;

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public Funnel3DAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public Funnel3DAppearance(IChartComponent component) : base(component)
		{
		}

		/// <summary>
		/// Whether the funnel is drawn flat instead of round.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool Flat
		{
			get { return this._Flat; }
			set
			{
				this._Flat = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether Flat differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFlat()
		{
			return !object.Equals(this._Flat, false);
		}

		/// <summary>
		/// Restores the default Flat.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFlat()
		{
			this._Flat = false;
		}

		/// <summary>
		/// Radius of the narrow end as a fraction of the width.
		/// </summary>
		[NotifyParentProperty(true)]
		public double RadiusMin
		{
			get { return this._RadiusMin; }
			set
			{
				this.ValidatePropertyDouble("RadiusMin", value, 0, 1);
				this._RadiusMin = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether RadiusMin differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRadiusMin()
		{
			return !object.Equals(this._RadiusMin, 0.1);
		}

		/// <summary>
		/// Restores the default RadiusMin.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetRadiusMin()
		{
			this._RadiusMin = 0.1;
		}

		/// <summary>
		/// Radius of the wide end as a fraction of the width.
		/// </summary>
		[NotifyParentProperty(true)]
		public double RadiusMax
		{
			get { return this._RadiusMax; }
			set
			{
				this.ValidatePropertyDouble("RadiusMax", value, 0, 1);
				this._RadiusMax = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether RadiusMax differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRadiusMax()
		{
			return !object.Equals(this._RadiusMax, 0.5);
		}

		/// <summary>
		/// Restores the default RadiusMax.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetRadiusMax()
		{
			this._RadiusMax = 0.5;
		}

		/// <summary>
		/// Whether any property differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				this.ShouldSerializeFlat() ||
				this.ShouldSerializeRadiusMin() ||
				this.ShouldSerializeRadiusMax();
		}

		/// <summary>
		/// Restores every default.
		/// </summary>
		public new void Reset()
		{
			base.Reset();
			this.ResetFlat();
			this.ResetRadiusMin();
			this.ResetRadiusMax();
		}
	}
}
