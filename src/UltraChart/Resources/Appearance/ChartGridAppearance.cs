namespace Infragistics.UltraChart.Resources.Appearance
{
	using System;
	using System.ComponentModel;
	using Infragistics.UltraChart.Shared.Styles; 
	using Infragistics.Shared.Serialization;
	using System.Drawing;
	using System.Drawing.Design;
	using EBOR = Infragistics.Win.UltraWinChart.PersistenceModeAttribute;
	using UPM = Infragistics.Win.UltraWinChart.PersistenceMode;

	/// <summary>
	/// <p class=body>The ChartGridAppearance class allows you to set grid information for a given type of chart. It 
	/// also exposes <B>Axis</B> objects.
	/// </p>
	/// <p class=body>Specifically ChartGridAppearance allows you to set appearance (say color) for the grid that is drawn in the plotting area.
	/// This grid allows you to see the data better. It also exposes axis elements that allow you to see how far your data
	/// is from the axis.
	/// </p>
	/// </summary>	
	[
	TypeConverter(typeof(ExpandableObjectConverter)),
	System.Runtime.InteropServices.ComVisible(true)
	]
	public class ChartGridAppearance : ChartTypeAppearance
	{
		static readonly PaintElement DEFAULT_PE;

		private PaintElement _PE;

		/// <summary>
		/// Elements that determine the Grid appearance.
		/// </summary>
		[LocalizedDescription("SR_20063_17")]
		[EBOR(UPM.InnerProperty),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual PaintElement PE
		{
			get
			{
				return this._PE;
			}

			set
			{
				this._PE = value;
				// A null value is stored as given; only a non-null element is attached to the
				// chart component.
				if (value != null)
					value.SetComponent(this.ChartComponent);
				// Every assignment refreshes the chart, even when the same element is assigned
				// again.
				this.UpdateAll(false, true);
			}
		}

		/// <summary>Returns true if the property has been changed since it was created or initialized from the component.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializePE()
		{
			// PE is written to designer code only when it differs from the default fill and
			// element type.
			return this.PE != null && !this.PE.Match(DEFAULT_PE);
		}

		/// <summary>
		/// Resets the PE property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetPE()
		{
			// Assigns a clone through the PE setter, which attaches the component and refreshes
			// the chart; the shared DEFAULT_PE is never handed out.
			this.PE = DEFAULT_PE.Clone();
		}

		/// <summary>
		/// Builds the shared default grid fill once for all instances; it is only ever read or
		/// cloned.
		/// </summary>
		static ChartGridAppearance()
		{
			DEFAULT_PE = new PaintElement();
			DEFAULT_PE.Fill = DefaultConstants.D_Grid3DXYPlaneColor;
			DEFAULT_PE.ElementType = PaintElementType.None;
		}

		public ChartGridAppearance():this(null){}

		/// <summary>
		/// Constructor.
		/// </summary>
		public ChartGridAppearance(IChartComponent component):base(component)
		{
			this.cafs = new ChartAxisFormatSource();
			this.chartTypeChangedHandler = new EventHandler(this.handleChartTypeChanged);
			// The axes are built before subscribing, so a chart type change raised by the
			// component always finds all six axes in place.
			this.initialize(component);

			// subscribe for chart changes
			if (null != component)
				component.Subscribe("+ChartTypeChanged", this.chartTypeChangedHandler);

			// The grid fill starts as a copy of DEFAULT_PE, so later edits change this instance
			// and never the shared default.
			this._PE = DEFAULT_PE.Clone();
			this._PE.ChartComponent = component;
		}

		/// <summary>Called by the control when initializing.</summary>
		public override void SetComponent(IChartComponent component)
		{
			// unsubscribe from the current component chart changes
			if (null != this.component)
				this.component.Subscribe("-ChartTypeChanged", this.chartTypeChangedHandler);

			// The base call replaces this.component, so the subscription below goes to the new
			// component.
			base.SetComponent(component);

			// subscribe for chart changes of the new component
			if (null != component)
			{
				// subscribe for chart changes
				this.component.Subscribe("+ChartTypeChanged", this.chartTypeChangedHandler);

				// forward the chart component
				this.axisX.SetComponent(component);
				this.axisX2.SetComponent(component);
				this.axisY.SetComponent(component);
				this.axisY2.SetComponent(component);
				this.axisZ.SetComponent(component);
				this.axisZ2.SetComponent(component);
			}

		}

		private void initialize(IChartComponent component)
		{
			this.axisX = this.initAxis(new AxisAppearance(component, AxisNumber.X_Axis), component);
			this.axisY = this.initAxis(new AxisAppearance(component, AxisNumber.Y_Axis), component);
			this.axisX2 = this.initAxis(new AxisAppearance(component, AxisNumber.X2_Axis), component);
			this.axisY2 = this.initAxis(new AxisAppearance(component, AxisNumber.Y2_Axis), component);
			this.axisZ = this.initAxis(new AxisAppearance(component, AxisNumber.Z_Axis), component);
			this.axisZ2 = this.initAxis(new AxisAppearance(component, AxisNumber.Z2_Axis), component);
			// All six axes are flagged as base chart axes here, and every axis setter sets the
			// flag again, so any axis this grid holds always carries it.
			this.axisX.BaseChartAxis =
				this.axisY.BaseChartAxis =
				this.axisZ.BaseChartAxis =
				this.axisX2.BaseChartAxis =
				this.axisY2.BaseChartAxis =
				this.axisZ2.BaseChartAxis = true;

			// SetNoUpdate(true) holds back change notification while several label settings are
			// applied together; each suspended block is re-enabled in reverse order, so
			// SeriesLabels is released before its parent Labels.
			this.X.Labels.SetNoUpdate(true);
			this.X.Labels.Orientation = TextOrientation.VerticalLeftFacing;
			this.X.Labels.SeriesLabels.SetNoUpdate(true);
			this.X.Labels.SeriesLabels.Orientation = TextOrientation.Horizontal;
			this.X.Labels.SeriesLabels.Format = AxisSeriesLabelFormat.SeriesLabel;
			this.X.Labels.SeriesLabels.SetNoUpdate(false);
			this.X.Labels.SetNoUpdate(false);

			this.Y.Labels.SetNoUpdate(true);
			this.Y.Labels.LabelStyle.HorizontalAlign = StringAlignment.Far;
			this.Y.Labels.Orientation = TextOrientation.Horizontal;
			this.Y.Labels.SeriesLabels.SetNoUpdate(true);
			this.Y.Labels.SeriesLabels.Orientation = TextOrientation.VerticalLeftFacing;
			this.Y.Labels.SeriesLabels.Format = AxisSeriesLabelFormat.SeriesLabel;
			this.Y.Labels.SeriesLabels.SetNoUpdate(false);
			this.Y.Labels.SetNoUpdate(false);

			this.X2.Labels.SetNoUpdate(true);
			// Secondary axis labels follow their axis's visibility, which initAxis has already
			// derived from the chart type; an axis that starts hidden therefore starts with hidden
			// labels too.
			this.X2.Labels.Visible = this.X2.Visible;
			this.X2.Labels.Orientation = TextOrientation.VerticalLeftFacing;
			this.X2.Labels.SeriesLabels.SetNoUpdate(true);
			this.X2.Labels.SeriesLabels.Orientation = TextOrientation.Horizontal;
			this.X2.Labels.SeriesLabels.Format = AxisSeriesLabelFormat.SeriesLabel;
			this.X2.Labels.SeriesLabels.SetNoUpdate(false);
			this.X2.Labels.LabelStyle.HorizontalAlign = StringAlignment.Far;
			this.X2.Labels.SetNoUpdate(false);

			this.Y2.Labels.SetNoUpdate(true);
			this.Y2.Labels.Visible = this.Y2.Visible;
			this.Y2.Labels.LabelStyle.HorizontalAlign = StringAlignment.Near;
			this.Y2.Labels.Orientation = TextOrientation.Horizontal;
			this.Y2.Labels.SeriesLabels.SetNoUpdate(true);
			this.Y2.Labels.SeriesLabels.Orientation = TextOrientation.VerticalLeftFacing;
			this.Y2.Labels.SeriesLabels.Format = AxisSeriesLabelFormat.SeriesLabel;
			this.Y2.Labels.SeriesLabels.SetNoUpdate(false);
			this.Y2.Labels.SetNoUpdate(false);

			this.Z2.Labels.SetNoUpdate(true);
			this.Z2.Labels.Visible = this.Z2.Visible;
			this.Z2.Labels.SetNoUpdate(false);
		}

		ChartAxisFormatSource cafs;
		private EventHandler chartTypeChangedHandler;

		private void handleChartTypeChanged(object sender, System.EventArgs e)
		{
			// Called through the "+ChartTypeChanged" subscription with the chart component as
			// sender. Visibility, orientation, alignment and series label format are all derived
			// again from the new chart type, so earlier changes to these values are replaced.
			ChartType ct = (sender as IChartComponent).ChartType;
			this.axisX.Visible = this.cafs.IsVisible(ct, AxisNumber.X_Axis);
			this.axisY.Visible = this.cafs.IsVisible(ct, AxisNumber.Y_Axis);
			this.axisZ.Visible = this.cafs.IsVisible(ct, AxisNumber.Z_Axis);
			this.axisX2.Visible = this.cafs.IsVisible(ct, AxisNumber.X2_Axis);
			this.axisY2.Visible = this.cafs.IsVisible(ct, AxisNumber.Y2_Axis);
			this.axisZ2.Visible = this.cafs.IsVisible(ct, AxisNumber.Z2_Axis);
			// Only the secondary axes tie label visibility to axis visibility here; primary axis
			// labels keep their own Visible setting.
			this.axisX2.Labels.Visible = this.axisX2.Visible;
			this.axisY2.Labels.Visible = this.axisY2.Visible;
			this.axisZ2.Labels.Visible = this.axisZ2.Visible;
			this.axisX.Labels.Orientation = this.cafs.LabelOrientation(ct, AxisNumber.X_Axis);
			this.axisX.Labels.SeriesLabels.Orientation = ChartAxisFormatSource.GroupLabelOrientation(ct, AxisNumber.X_Axis);
			this.axisY.Labels.Orientation = this.cafs.LabelOrientation(ct, AxisNumber.Y_Axis);
			this.axisY.Labels.SeriesLabels.Orientation = ChartAxisFormatSource.GroupLabelOrientation(ct, AxisNumber.Y_Axis);
			this.axisZ.Labels.Orientation = this.cafs.LabelOrientation(ct, AxisNumber.Z_Axis);
			this.axisZ.Labels.SeriesLabels.Orientation = ChartAxisFormatSource.GroupLabelOrientation(ct, AxisNumber.Z_Axis);
			this.axisX2.Labels.Orientation = this.cafs.LabelOrientation(ct, AxisNumber.X2_Axis);
			this.axisX2.Labels.SeriesLabels.Orientation = ChartAxisFormatSource.GroupLabelOrientation(ct, AxisNumber.X2_Axis);
			this.axisY2.Labels.Orientation = this.cafs.LabelOrientation(ct, AxisNumber.Y2_Axis);
			this.axisY2.Labels.SeriesLabels.Orientation = ChartAxisFormatSource.GroupLabelOrientation(ct, AxisNumber.Y2_Axis);
			this.axisZ2.Labels.Orientation = this.cafs.LabelOrientation(ct, AxisNumber.Z2_Axis);
			this.axisZ2.Labels.SeriesLabels.Orientation = ChartAxisFormatSource.GroupLabelOrientation(ct, AxisNumber.Z2_Axis);

			this.axisX.Labels.SeriesLabels.HorizontalAlign = this.cafs.SeriesLabelHorizontalAlign(ct, AxisNumber.X_Axis);
			this.axisX.Labels.HorizontalAlign = this.cafs.HorizontalAlign(ct, AxisNumber.X_Axis);
			this.axisY.Labels.SeriesLabels.HorizontalAlign = this.cafs.SeriesLabelHorizontalAlign(ct, AxisNumber.Y_Axis);
			this.axisY.Labels.HorizontalAlign = this.cafs.HorizontalAlign(ct, AxisNumber.Y_Axis);
			this.axisZ.Labels.SeriesLabels.HorizontalAlign = this.cafs.SeriesLabelHorizontalAlign(ct, AxisNumber.Z_Axis);
			this.axisZ.Labels.HorizontalAlign = this.cafs.HorizontalAlign(ct, AxisNumber.Z_Axis);
			this.axisX2.Labels.SeriesLabels.HorizontalAlign = this.cafs.SeriesLabelHorizontalAlign(ct, AxisNumber.X2_Axis);
			this.axisX2.Labels.HorizontalAlign = this.cafs.HorizontalAlign(ct, AxisNumber.X2_Axis);
			this.axisY2.Labels.SeriesLabels.HorizontalAlign = this.cafs.SeriesLabelHorizontalAlign(ct, AxisNumber.Y2_Axis);
			this.axisY2.Labels.HorizontalAlign = this.cafs.HorizontalAlign(ct, AxisNumber.Y2_Axis);
			this.axisZ2.Labels.SeriesLabels.HorizontalAlign = this.cafs.SeriesLabelHorizontalAlign(ct, AxisNumber.Z2_Axis);
			this.axisZ2.Labels.HorizontalAlign = this.cafs.HorizontalAlign(ct, AxisNumber.Z2_Axis);

			this.axisX.Labels.SeriesLabels.Format = ChartAxisFormatSource.SeriesLabelFormat(ct, AxisNumber.X_Axis);
			this.axisY.Labels.SeriesLabels.Format = ChartAxisFormatSource.SeriesLabelFormat(ct, AxisNumber.Y_Axis);
			// The secondary axes take their series label format from SecondarySeriesLabelFormat,
			// keyed by the matching primary axis number.
			this.axisX2.Labels.SeriesLabels.Format = ChartAxisFormatSource.SecondarySeriesLabelFormat(ct, AxisNumber.X_Axis);
			this.axisY2.Labels.SeriesLabels.Format = ChartAxisFormatSource.SecondarySeriesLabelFormat(ct, AxisNumber.Y_Axis);
		}

		private AxisAppearance initAxis(AxisAppearance axis, IChartComponent component)
		{
			// With no component there is no chart type to look up, so the axis keeps the
			// visibility its own constructor gave it.
			if (component != null)
			{
				// The caller's NoUpdate state is saved and restored instead of being forced to
				// false, so calling this inside a suspended block does not end the suspension
				// early.
				bool wasNoUpdate = axis.GetNoUpdate(); 
				axis.SetNoUpdate(true);
				axis.Visible = this.cafs.IsVisible(component.ChartType, axis.axisNumber);
				axis.SetNoUpdate(wasNoUpdate);
			}
			return axis;
		}


		private AxisAppearance axisX, axisX2, axisY,
			axisY2, axisZ, axisZ2;

	/// <summary>
	/// <p class="body">Determines the properites (such as labels, ticks, etc.) for the X axis.</p>
	/// </summary>
	[
	LocalizedDescription("SR_58"), 
	DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
	NotifyParentProperty(true),
	EBOR( UPM.InnerProperty),
	TypeConverter(typeof(ExpandableObjectConverter))
	]
	public AxisAppearance X
	{
		get{return this.axisX;}

		set
		{
			// A null assignment is replaced by a new X axis whose visibility comes from the
			// current chart type, so the getter never returns null after a set.
			if (value == null)
				value = this.axisX = this.initAxis(new AxisAppearance(this.component, AxisNumber.X_Axis), this.component);
			else
			{
				this.axisX = value;
				// An axis object taken from elsewhere is renumbered and attached to this grid's
				// component, so its axis number always matches the property it is stored under.
				this.axisX.SetAxisNumber (AxisNumber.X_Axis);
				this.axisX.SetComponent(this.component);
			}
			value.BaseChartAxis = true;
			UpdateAll(false, true);
		}
	}

		/// <summary>Returns true if the property has been changed since it was created or initialized from the component.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeX()
		{
			return this.axisX.ShouldSerialize();
		}

		/// <summary>
		/// Resets the X property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetX()
		{
			// Resets the existing axis object in place, so any reference held elsewhere to X stays
			// in use.
			this.X.Reset();
		}

	/// <summary>
	/// <p class="body">Determines the properites (such as labels, ticks, etc.) for the X2 axis.</p>
	/// </summary>
		[LocalizedDescription("SR_58"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		EBOR( UPM.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter))]
		public AxisAppearance X2
		{
			get{return this.axisX2;}
			set
			{
				// A null assignment builds a new X2 axis; a given axis is renumbered to X2 and
				// attached to this component.
				if (value == null)
					value = this.axisX2 = this.initAxis(new AxisAppearance(this.component, AxisNumber.X2_Axis), this.component);
				else
				{
					this.axisX2 = value;
					this.axisX2.SetAxisNumber (AxisNumber.X2_Axis);
					this.axisX2.SetComponent(this.component);
				}
				value.BaseChartAxis = true;
				UpdateAll(false, true);
			}
		}

		/// <summary>Returns true if the property has been changed since it was created or initialized from the component.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeX2()
		{
			return this.axisX2.ShouldSerialize();
		}

		/// <summary>
		/// Resets the X2 property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetX2()
		{
			this.X2.Reset();
		}

	/// <summary>
	/// <p class="body">Determines the properites (such as labels, ticks, etc.) for the Y2 axis.</p>
	/// </summary>

	[LocalizedDescription("SR_59"),
	DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
	NotifyParentProperty(true),
	EBOR( UPM.InnerProperty),
	TypeConverter(typeof(ExpandableObjectConverter))]
	public AxisAppearance Y2
	{
		get
		{
			return this.axisY2;
		}
		set
		{
			// A null assignment builds a new Y2 axis; a given axis is renumbered to Y2 and
			// attached to this component.
			if (value == null)
				value = this.axisY2 = this.initAxis(new AxisAppearance(this.component, AxisNumber.Y2_Axis), this.component);
			else
			{
				this.axisY2 = value;
				this.axisY2.SetAxisNumber (AxisNumber.Y2_Axis);
				this.axisY2.SetComponent(this.component);
			}
			value.BaseChartAxis = true;
			this.UpdateAll(false, true);
		}
	}

		/// <summary>Returns true if the property has been changed since it was created or initialized from the component.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeY2()
		{
			return this.axisY2.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Y2 property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetY2()
		{
			this.Y2.Reset();
		}

	/// <summary>
	/// <p class="body">Determines the properites (such as labels, ticks, etc.) for the Y axis.</p>
	/// </summary>
	[
	LocalizedDescription("SR_59"),
	DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
	NotifyParentProperty(true),
	EBOR( UPM.InnerProperty),
	TypeConverter(typeof(ExpandableObjectConverter))
	]
	public AxisAppearance Y
	{
		get
		{
			return this.axisY;
		}
		set
		{
			// A null assignment builds a new Y axis; a given axis is renumbered to Y and attached
			// to this component.
			if (value == null)
				value = this.axisY = this.initAxis(new AxisAppearance(this.component, AxisNumber.Y_Axis), this.component);
			else
			{
				this.axisY = value;
				this.axisY.SetAxisNumber (AxisNumber.Y_Axis);
				this.axisY.SetComponent(this.component);
			}
			value.BaseChartAxis = true;
			this.UpdateAll(false, true);
		}
	}

		/// <summary>Returns true if the property has been changed since it was created or initialized from the component.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeY()
		{
			return this.axisY.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Y property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetY()
		{
			this.Y.Reset();
		}

	/// <summary>
	/// <p class="body">Determines the properites (such as labels, ticks, etc.) for the Z2 axis.</p>
	/// </summary>
	[LocalizedDescription("SR_60"),
	DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
	NotifyParentProperty(true),
	EBOR( UPM.InnerProperty),
	TypeConverter(typeof(ExpandableObjectConverter))]
	public AxisAppearance Z2
	{
		get
		{
			return this.axisZ2;
		}
		set
		{
			// A null assignment builds a new Z2 axis; a given axis is renumbered to Z2 and
			// attached to this component.
			if (value == null)
				value = this.axisZ2 = this.initAxis(new AxisAppearance(this.component, AxisNumber.Z2_Axis), this.component);
			else
			{
				this.axisZ2 = value;
				this.axisZ2.SetAxisNumber (AxisNumber.Z2_Axis);
				this.axisZ2.SetComponent(this.component);
			}
			value.BaseChartAxis = true;
			UpdateAll(false, true);
		}
	}

		/// <summary>Returns true if the property has been changed since it was created or initialized from the component.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeZ2()
		{
			return this.axisZ2.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Z2 property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetZ2()
		{
			this.Z2.Reset();
		}

	/// <summary>
	/// <p class="body">Determines the properites (such as labels, ticks, etc.) for the Z axis.</p>
	/// </summary>
	[LocalizedDescription("SR_60"), 
	DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
	NotifyParentProperty(true),
	EBOR( UPM.InnerProperty),
	TypeConverter(typeof(ExpandableObjectConverter))]
	public AxisAppearance Z
	{
		get{		return this.axisZ;}

		set
		{
			// A null assignment builds a new Z axis; a given axis is renumbered to Z and attached
			// to this component.
			if (value == null)
				value = this.axisZ = this.initAxis(new AxisAppearance(this.component, AxisNumber.Z_Axis), this.component);
			else
			{
				this.axisZ = value;
				this.axisZ.SetAxisNumber (AxisNumber.Z_Axis);
				this.axisZ.SetComponent(this.component);
			}
			value.BaseChartAxis = true;
			this.UpdateAll(false, true);
		}
	}

		/// <summary>Returns true if the property has been changed since it was created or initialized from the component.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeZ()
		{
			return this.axisZ.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Z property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetZ()
		{
			this.Z.Reset();
		}

		/// <summary>Returns true if the property has been changed since it was created or initialized from the component.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			// The grid is serialized when the fill or any one of the six axes differs from its
			// default; the checks stop at the first one that does.
			return
				this.ShouldSerializePE() ||
				this.ShouldSerializeX()	||
				this.ShouldSerializeY() ||
				this.ShouldSerializeZ() ||
				this.ShouldSerializeX2() ||
				this.ShouldSerializeY2() ||
				this.ShouldSerializeZ2();
		}

		/// <summary>Returns a string representation of the object.</summary>
		public override string ToString()
		{
			return SR.GetString("SR_57");
		}

		#region Obsolete
		
		/// <summary>Determines the background color of all faces of the grid.</summary>
		[LocalizedDescription("SR_186")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(System.Drawing.Color), "Cornsilk")]
		public Color BackColor
		{
			get
			{
				// A null PE is replaced by a copy of the default before it is read, so this getter
				// also assigns PE.
				if (null == PE)
					PE = DEFAULT_PE.Clone();
				// The color's alpha comes from FillOpacity, not from the alpha of Fill; for
				// example FillOpacity 128 with an opaque Fill gives a color with A = 128.
				return Color.FromArgb((int)PE.FillOpacity, PE.Fill);
			}
			set
			{
				if (null == PE)
					PE = DEFAULT_PE.Clone();
				PE.Fill = value;
				// The alpha of the assigned color is stored separately as FillOpacity, which the
				// getter combines with Fill again.
				PE.FillOpacity = value.A;
				UpdateAll(false, true);
			}
		}

		/// <summary>Returns true if the property has been changed since it was created or initialized from the component.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBackColor()
		{
			// BackColor is never written to designer code; its value is kept through PE.
			return false;
		}

		/// <summary>
		/// Resets the BackColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackColor()
		{
			// Goes through the BackColor setter, so the default color's alpha also becomes
			// FillOpacity.
			this.BackColor = DefaultConstants.D_Grid3DXYPlaneColor;
		}

		#endregion

		/// <summary>Resets the properties of this ChartGridAppearance to their default values.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Reset()
		{
			// Resets the fill and all six axes; each axis is reset in place and keeps its object.
			this.ResetPE();
			this.ResetX();
			this.ResetX2();
			this.ResetY();
			this.ResetY2();
			this.ResetZ();
			this.ResetZ2();
		}
	}
}
