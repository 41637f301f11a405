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
	/// Appearance of polar charts: the scatter settings plus the angle unit, label flipping and area fill.
	/// </summary>
	[ComVisible(true)]
	public class PolarChartAppearance : ScatterChartAppearance
	{
		private AngleUnit _AngleUnit = AngleUnit.Degrees;
		private bool _EnableLabelFlipping = false;
		private double _LabelFlippingStartAngle = 90.0;
		private double _LabelFlippingEndAngle = 270.0;
		private bool _FillArea = false;
		private bool _FreeStandingAxis = false;

		/// <summary>
		/// Creates the appearance with default settings and no chart.
		/// </summary>
		public PolarChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance with default settings for the given chart.
		/// </summary>
		public PolarChartAppearance(IChartComponent component) : base(component)
		{
		}

		/// <summary>
		/// Unit of the angle values.
		/// </summary>
		[NotifyParentProperty(true)]
		public AngleUnit AngleUnit
		{
			get { return this._AngleUnit; }
			set
			{
				this._AngleUnit = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether AngleUnit differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAngleUnit()
		{
			return !object.Equals(this._AngleUnit, AngleUnit.Degrees);
		}

		/// <summary>
		/// Restores the default AngleUnit.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAngleUnit()
		{
			this._AngleUnit = AngleUnit.Degrees;
		}

		/// <summary>
		/// Whether labels between the flipping angles are turned upside down to stay readable.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool EnableLabelFlipping
		{
			get { return this._EnableLabelFlipping; }
			set
			{
				this._EnableLabelFlipping = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether EnableLabelFlipping differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeEnableLabelFlipping()
		{
			return !object.Equals(this._EnableLabelFlipping, false);
		}

		/// <summary>
		/// Restores the default EnableLabelFlipping.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetEnableLabelFlipping()
		{
			this._EnableLabelFlipping = false;
		}

		/// <summary>
		/// Start of the angle range whose labels are flipped.
		/// </summary>
		[NotifyParentProperty(true)]
		public double LabelFlippingStartAngle
		{
			get { return this._LabelFlippingStartAngle; }
			set
			{
				this._LabelFlippingStartAngle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether LabelFlippingStartAngle differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLabelFlippingStartAngle()
		{
			return !object.Equals(this._LabelFlippingStartAngle, 90.0);
		}

		/// <summary>
		/// Restores the default LabelFlippingStartAngle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLabelFlippingStartAngle()
		{
			this._LabelFlippingStartAngle = 90.0;
		}

		/// <summary>
		/// End of the angle range whose labels are flipped.
		/// </summary>
		[NotifyParentProperty(true)]
		public double LabelFlippingEndAngle
		{
			get { return this._LabelFlippingEndAngle; }
			set
			{
				this._LabelFlippingEndAngle = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether LabelFlippingEndAngle differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLabelFlippingEndAngle()
		{
			return !object.Equals(this._LabelFlippingEndAngle, 270.0);
		}

		/// <summary>
		/// Restores the default LabelFlippingEndAngle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLabelFlippingEndAngle()
		{
			this._LabelFlippingEndAngle = 270.0;
		}

		/// <summary>
		/// Whether the area enclosed by each series is filled.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool FillArea
		{
			get { return this._FillArea; }
			set
			{
				this._FillArea = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether FillArea differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFillArea()
		{
			return !object.Equals(this._FillArea, false);
		}

		/// <summary>
		/// Restores the default FillArea.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFillArea()
		{
			this._FillArea = false;
		}

		/// <summary>
		/// Whether the radial axis is drawn apart from the chart.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool FreeStandingAxis
		{
			get { return this._FreeStandingAxis; }
			set
			{
				this._FreeStandingAxis = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Whether FreeStandingAxis differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFreeStandingAxis()
		{
			return !object.Equals(this._FreeStandingAxis, false);
		}

		/// <summary>
		/// Restores the default FreeStandingAxis.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFreeStandingAxis()
		{
			this._FreeStandingAxis = false;
		}

		/// <summary>
		/// Whether any property differs from its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				this.ShouldSerializeAngleUnit() ||
				this.ShouldSerializeEnableLabelFlipping() ||
				this.ShouldSerializeLabelFlippingStartAngle() ||
				this.ShouldSerializeLabelFlippingEndAngle() ||
				this.ShouldSerializeFillArea() ||
				this.ShouldSerializeFreeStandingAxis();
		}

		/// <summary>
		/// Restores every default.
		/// </summary>
		public new void Reset()
		{
			base.Reset();
			this.ResetAngleUnit();
			this.ResetEnableLabelFlipping();
			this.ResetLabelFlippingStartAngle();
			this.ResetLabelFlippingEndAngle();
			this.ResetFillArea();
			this.ResetFreeStandingAxis();
		}
	}
}
