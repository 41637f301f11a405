#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.Win.UltraWinChart.WinChartHelper;
using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;

#endregion


namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// Windows Forms chart control.
	/// </summary>
	public partial class UltraChart : System.Windows.Forms.UserControl, IChartComponent, ISupportInitialize, ISupportPresetSerialization, IUltraLicensedComponent
	{
		/// <summary>
		/// Maps an appearance category to the object that holds its settings. Per-chart-type
		/// settings are read from chartTypeAppearance by fixed slot, so any type sharing that array
		/// must keep the same index. Categories with no settings object here, and any value not
		/// listed, return null, so callers must handle null.
		/// </summary>
		ChartAppearance IChartComponent.GetChartAppearance(ChartAppearanceTypes appearanceType)
		{
			switch (appearanceType)
			{
				case ChartAppearanceTypes.Axis:
					return gridAppearance;
				case ChartAppearanceTypes.AxisX:
					return gridAppearance.X;
				case ChartAppearanceTypes.AxisX2:
					return gridAppearance.X2;
				case ChartAppearanceTypes.AxisY:
					return gridAppearance.Y;
				case ChartAppearanceTypes.AxisY2:
					return gridAppearance.Y2;
				case ChartAppearanceTypes.AxisZ:
					return gridAppearance.Z;
				case ChartAppearanceTypes.AxisZ2:
					return gridAppearance.Z2;
				case ChartAppearanceTypes.Background:
					// Background, HeatMap3D, Pie3D, TimeAxis and Section508 all return null on
					// purpose rather than falling through to the final return.
					return null;
				case ChartAppearanceTypes.Area:
					return chartTypeAppearance[2];
				case ChartAppearanceTypes.Bar:
					return chartTypeAppearance[1];
				case ChartAppearanceTypes.Bar3D:
					return chartTypeAppearance[8];
				case ChartAppearanceTypes.Border:
					return borderAppearance;
				case ChartAppearanceTypes.BoxChart:
					return BoxChart;
				case ChartAppearanceTypes.Bubble:
					return chartTypeAppearance[5];
				case ChartAppearanceTypes.Candle:
					return chartTypeAppearance[14];
				case ChartAppearanceTypes.Color:
					return colorAppearance;
				case ChartAppearanceTypes.Column:
					return chartTypeAppearance[0];
				case ChartAppearanceTypes.Column3D:
					return chartTypeAppearance[9];
				case ChartAppearanceTypes.ColumnLine:
					return chartTypeAppearance[23];
				case ChartAppearanceTypes.Data:
					return dataAppearance;
				case ChartAppearanceTypes.Gantt:
					return chartTypeAppearance[27];
				case ChartAppearanceTypes.HeatMap:
					return chartTypeAppearance[7];
				case ChartAppearanceTypes.HeatMap3D:
					return null;
				case ChartAppearanceTypes.Legend:
					return legendAppearance;
				case ChartAppearanceTypes.Line:
					return chartTypeAppearance[3];
				case ChartAppearanceTypes.Override:
					return Override;
				case ChartAppearanceTypes.Doughnut:
					return chartTypeAppearance[20];
				case ChartAppearanceTypes.Pareto:
					return chartTypeAppearance[29];
				case ChartAppearanceTypes.Pie:
					return chartTypeAppearance[4];
				case ChartAppearanceTypes.Pie3D:
					return null;
				case ChartAppearanceTypes.Radar:
					return chartTypeAppearance[19];
				case ChartAppearanceTypes.Polar:
					return chartTypeAppearance[28];
				case ChartAppearanceTypes.Scatter:
					return chartTypeAppearance[6];
				case ChartAppearanceTypes.ScatterLine:
					return chartTypeAppearance[24];
				case ChartAppearanceTypes.Series:
					return Series;
				case ChartAppearanceTypes.Skin:
					return colorAppearance.Skin;
				case ChartAppearanceTypes.Spline:
					return chartTypeAppearance[21];
				case ChartAppearanceTypes.SplineArea:
					return chartTypeAppearance[22];
				case ChartAppearanceTypes.Stack:
					return stackAppearance;
				case ChartAppearanceTypes.TimeAxis:
					return null;
				case ChartAppearanceTypes.View3D:
					return view3dAppearance;
				case ChartAppearanceTypes.TitleBottom:
					return titleAppearance[3];
				case ChartAppearanceTypes.TitleLeft:
					return titleAppearance[1];
				case ChartAppearanceTypes.TitleRight:
					return titleAppearance[2];
				case ChartAppearanceTypes.TitleTop:
					return titleAppearance[0];
				case ChartAppearanceTypes.Tooltip:
					return tooltipAppearance;
				case ChartAppearanceTypes.Annotations:
					return Annotations;
				case ChartAppearanceTypes.Effects:
					return Effects;
				case ChartAppearanceTypes.Drill:
					return drillDownAppearance;
				case ChartAppearanceTypes.Section508:
					return null;
				case ChartAppearanceTypes.Empty:
					return Data.EmptyStyle;
				case ChartAppearanceTypes.Composite:
					return CompositeChart;
				case ChartAppearanceTypes.Probability:
					return chartTypeAppearance[41];
				case ChartAppearanceTypes.Point3D:
					return PointChart3D;
				case ChartAppearanceTypes.Funnel:
					return FunnelChart;
				case ChartAppearanceTypes.Funnel3D:
					return FunnelChart3D;
				case ChartAppearanceTypes.Pyramid:
					return PyramidChart;
				case ChartAppearanceTypes.Pyramid3D:
					return PyramidChart3D;
				case ChartAppearanceTypes.Cone3D:
					return ConeChart3D;
				case ChartAppearanceTypes.SplineArea3D:
					return SplineAreaChart3D;
				case ChartAppearanceTypes.Spline3D:
					return SplineChart3D;
				case ChartAppearanceTypes.Histogram:
					return HistogramChart;
                case ChartAppearanceTypes.TreeMap:
                    return TreeMapChart;
			}
			return null;
		}


		/// <summary>
		/// Tells the designer the component changed so the form is marked modified and
		/// re-serialized. At run time no service is asked for and nothing happens.
		/// </summary>
		void IChartComponent.OnAppearanceChanged()
		{
			if (DesignMode)
			{
				IComponentChangeService svc = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				if (svc != null)
					svc.OnComponentChanged(this, null, null, null);
			}
		}


		public bool IsDesignMode()
		{
			return DesignMode;
		}


		object IChartComponent.GetComponentInfo()
		{
            return propsToRemove;
		}


        /// <summary>
        /// The first character picks the action: "+" adds the handler and "-" removes it. Only
        /// ChartTypeChanged is recognised, and any other name is ignored without error.
        /// </summary>
        void IChartComponent.Subscribe(string evtName, EventHandler handler)
        {
            if (evtName.StartsWith("+"))
            {
                switch (evtName)
                {
                    case "+ChartTypeChanged": 
                        ChartTypeChanged += handler;
                        break;
                }
            }
            else if (evtName.StartsWith("-"))
            {
                switch (evtName)
                {
                    case "-ChartTypeChanged": 
                        ChartTypeChanged -= handler;
                        break;
                }
            }
        }


		WinChartHelper.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return license; }
		}


		/// <summary>
		/// Shows the about dialog at design time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DesignOnly(true)]
		[LocalizedDescription("Win_SR_32")]
		[LocalizedCategory("Win_SR_1")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		public object About
		{
			// The value itself is unused. The attached editor shows the dialog in the property
			// grid.
			get { return null; }
		}

        
        #region Private Methods



        /// <summary>
        /// Returns the primitive under the point. Outside the adornment layer's inner bounds,
        /// primitives that carry a data value are dropped. Primitives with a null Value are still
        /// returned, so items outside the plot area can be hit but never report as data.
        /// </summary>
        internal Primitive HitTest(Point p)
		{
			Primitive prim = ChartCore.GetChartPrimitiveFromPoint(p);

			if (!IsInsideRect(p.X, p.Y, adornmentLayer.GetInnerBounds()))
			{
				if (prim != null && prim.Value != null)
					prim = null;
			}

			return prim;
		}


		// just a simple hookup and caller to tunnel the event protected yet visible to chart plugins.
		internal void RaiseDrilledDown(ChartDataEventArgs e)
		{
			OnDrilledDown(e);
		}


		// just a simple hookup and caller to tunnel the event protected yet visible to chart plugins.
		internal void RaiseChart3DTransformed(ChartTransform3DEventArgs e)
		{
			OnChart3DTransformed( e );
		}


		// just a simple hookup and caller to tunnel the event protected yet visible to chart plugins.
		internal void RaiseDataItemOver(ChartDataEventArgs e)
		{
			OnDataItemOver( e );
		}

		
		// just a simple hookup and caller to tunnel the event protected yet visible to chart plugins.
		internal void RaiseDataItemOut(ChartDataEventArgs e)
		{
			OnDataItemOut( e );
		}


		internal void RaiseScrollbarScroll(ChartScrollScaleEventArgs scrollArgs)
		{
			// The handler is read from Events at raise time, so subscribers added or removed
			// before this point are respected.
			ChartScrollScaleEventHandler scrollEvent = (ChartScrollScaleEventHandler)Events[UltraChart.EVENT_SCROLLING];
			if (scrollEvent != null)
				scrollEvent(this, scrollArgs);
		}


		internal void RaiseScrollbarScale(ChartScrollScaleEventArgs scrollArgs)
		{
			ChartScrollScaleEventHandler scaleEvent = (ChartScrollScaleEventHandler)Events[UltraChart.EVENT_SCALING];
			if (scaleEvent != null)
				scaleEvent(this, scrollArgs);
		}


		// just a simple hookup and caller to tunnel the events protected
		internal void SendEvents(Primitive p, MouseEventArgs e)
		{
				// Here we will attempt to see if we should even send the single click event
				ChartDataClickedEventHandler singleClickEvent = (ChartDataClickedEventHandler)Events[UltraChart.EVENT_CHARTDATACLICKED];

				// Only single and double clicks raise events, and a third click in a series raises
				// nothing. Chart info is looked up only when a handler is attached. If no data
				// info is found for the primitive, no event is raised.
				if (e.Clicks == 1)
				{
					if (singleClickEvent != null && singleClickEvent.GetInvocationList().Length > 0)
					{
						ChartDataEventArgs singleClickInfo = this.chartCore.GetChartInfoFromPrimitive( p );

						if ( null != singleClickInfo )
							// instead of the primitive, now pass the ChartDataEventArgs, which
							// stores the Value
							this.OnChartDataClicked( singleClickInfo );
					}
				}
				else if (e.Clicks == 2)
				{
					// Here we will attempt to see if we should even send the double click event
					ChartDataClickedEventHandler doubleClickEvent = (ChartDataClickedEventHandler)Events[UltraChart.EVENT_CHARTDATADOUBLECLICKED];

					if (doubleClickEvent != null && doubleClickEvent.GetInvocationList().Length > 0)
					{
						ChartDataEventArgs doubleClickInfo = this.chartCore.GetChartInfoFromPrimitive( p );

						if ( null != doubleClickInfo )
							this.OnChartDataDoubleClicked( doubleClickInfo );
					}
				}
		}


		/// <summary>
		/// If focus is refused for lack of permission, GotFocus is still raised by hand, so
		/// focus-dependent behaviour keeps working.
		/// </summary>
		private void RequestFocus()
		{
			try
			{
				this.Focus();
			}
			catch (System.Security.VerificationException)
			{
				// The control does not have the same full trust permissions as the project and can not request focus.
				// This is not a big deal, just allow the control to continue on.
				this.OnGotFocus(EventArgs.Empty);
			}
			catch (System.Security.SecurityException)
			{
				// The control does not have the necessary permissions to request focus.
				// This is not a big deal, just allow the control to continue on.
				this.OnGotFocus(EventArgs.Empty);
			}

		}



		#endregion private methods


		#region Interaction Tools

		internal IInteractionTool Tool
		{
			get { return tool; }
			// Setting the same tool again does nothing, so it is never restarted. The old tool is
			// always stopped before the new one starts. Null means "go back to the default tool",
			// so Tool stays non-null as long as defaultTool is set.
			set
			{
				if (tool != value)
				{
					if (tool != null)
						tool.Stop();

					if (value == null)
						tool = defaultTool;
					else
						tool = value;

					if (tool != null)
						tool.Start();
				}
			}
		}


		internal System.Collections.ArrayList MouseDownTools
		{
			get { return mouseDownTools; }
		}


		internal System.Collections.ArrayList MouseMoveTools
		{
			get { return mouseMoveTools; }
		}


		/// <summary>
		/// Returns information about the last input event.
		/// </summary>
		internal InputContext LastInput
		{
			get { return lastInput; }
		}


		/// <summary>
		/// Registers a tool to receive mouse-down notifications.
		/// </summary>
		public void AddMouseDownTool(IInteractionTool tool)
		{
			// New tools go to the front, so the most recently added tool comes first when the list
			// is walked.
			mouseDownTools.Insert(0, tool);
		}


		/// <summary>
		/// Unregisters a tool from receiving mouse-down notifications.
		/// </summary>
		public void RemoveMouseDownTool(IInteractionTool tool)
		{
			mouseDownTools.Remove(tool);
		}


		/// <summary>
		/// Registers a tool to receive mouse-move notifications.
		/// </summary>
		public void AddMouseMoveTool(IInteractionTool tool)
		{
			// Same ordering as mouse-down tools: the most recent registration is first in the
			// list.
			mouseMoveTools.Insert(0, tool);
		}


		/// <summary>
		/// Unregisters a tool from receiving mouse-move notifications.
		/// </summary>
		public void RemoveMouseMoveTool(IInteractionTool tool)
		{
			mouseMoveTools.Remove(tool);
		}

		#endregion // Interaction Tools – Root

		#region Input Hooks

		/// <summary>
		/// Called when the mouse goes down on this control.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs evt)
		{
			// lastInput is filled before the tool runs, because tools read the event through
			// LastInput rather than through a parameter.
			this.lastInput.ViewPoint = new Point(evt.X, evt.Y);
			this.lastInput.Buttons = evt.Button;
			this.lastInput.Modifiers = ModifierKeys;
			this.lastInput.MouseEventArgs = evt;

			// Without AcceptsFocus, neither the public MouseDown event nor the tool sees the
			// press, though lastInput is still updated.
			if (AcceptsFocus)    
			{
                base.OnMouseDown( evt ); // notify consumers that the mouse went down.
				this.Tool.MouseDown();
			}

			// The event args are cleared afterwards so a later reader of LastInput cannot mistake
			// them for a live event.
			this.lastInput.MouseEventArgs = null;
		}


		/// <summary>
		/// Called when the mouse enters this control area.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);

			// EventArgs has no position, so the cursor is read from the screen and converted to
			// client coordinates.
			Point mousePosition = Control.MousePosition;
			this.lastInput.ViewPoint = this.PointToClient(mousePosition);
			this.lastInput.Buttons = Control.MouseButtons;
			this.lastInput.Modifiers = ModifierKeys;
			this.lastInput.MouseEventArgs = null;

			// Uses the field directly, so Start is called again on the current tool without a Stop
			// first.
			tool.Start();
		}

		/// <summary>
		/// Called when the mouse leaves this control area.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			// Going through the setter stops the active tool and falls back to the default one.
			this.Tool = null;
			base.OnMouseLeave( e );
		}


		/// <summary>
		/// Called when the mouse moves over this control area.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs evt)
		{
			Point pt = new Point(evt.X, evt.Y);

			this.lastInput.ViewPoint = pt;
			this.lastInput.Buttons = evt.Button;
			this.lastInput.Modifiers = ModifierKeys;
			this.lastInput.MouseEventArgs = evt;

			// Here the tool sees the move before consumers do, which is the opposite of
			// mouse-down, where consumers are notified first.
			this.Tool.MouseMove();
            base.OnMouseMove( evt ); // notify consumers that the mouse moved.

			this.lastInput.MouseEventArgs = null;
		}


		/// <summary>
		/// Called when the mouse comes up on this control.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs evt)
		{
			this.lastInput.ViewPoint = new Point(evt.X, evt.Y);
			this.lastInput.Buttons = evt.Button;
			this.lastInput.Modifiers = ModifierKeys;
			this.lastInput.MouseEventArgs = evt;

			this.Tool.MouseUp();
            base.OnMouseUp( evt ); // notify consumers that the mouse came up.

			this.lastInput.MouseEventArgs = null;
		}


		/// <summary>
		/// Called when the mouse wheel is rolled over this control.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs evt)
		{
			this.lastInput.ViewPoint = new Point(evt.X, evt.Y);
			this.lastInput.Buttons = evt.Button;
			this.lastInput.Modifiers = ModifierKeys;
			this.lastInput.MouseEventArgs = evt;

			this.Tool.MouseWheel();
			base.OnMouseWheel( evt ); // notify consumers that the mouse wheel rolled.

			this.lastInput.MouseEventArgs = null;
		}
		

		/// <summary>
		/// Called when a key goes down on this control.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs evt)
		{
			// A key press carries no mouse data, so buttons are cleared. ViewPoint keeps the
			// position from the last mouse event.
			this.lastInput.Buttons = MouseButtons.None;
			this.lastInput.Modifiers = evt.Modifiers;
			// KeyEventArgs is set only for the length of this call and cleared afterwards.
			this.lastInput.KeyEventArgs = evt;

			this.Tool.KeyDown();
            base.OnKeyDown( evt ); // notify consumers that a key went down.

			this.lastInput.KeyEventArgs = null;
		}	
		
		#endregion Input Hooks

		#region Events

		/// <summary>
		/// This event is raised when a chart data item is clicked.
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_2")]
		public event ChartDataClickedEventHandler ChartDataClicked
		{
			// Handlers live in the control's shared Events list under a key, so they must be read
			// back from Events with the same key when raising.
			add { Events.AddHandler(EVENT_CHARTDATACLICKED, value); }
			remove { Events.RemoveHandler(EVENT_CHARTDATACLICKED, value); }
		}


		/// <summary>
		/// This event is raised when a chart data item is double-clicked.
		/// </summary>
		public event ChartDataClickedEventHandler ChartDataDoubleClicked
		{
			add { Events.AddHandler(EVENT_CHARTDATADOUBLECLICKED, value); }
			remove { Events.RemoveHandler(EVENT_CHARTDATADOUBLECLICKED, value); }
		}


		/// <summary>
		/// This event is raised when the chart is scrolled.
		/// </summary>
		public event ChartScrollScaleEventHandler Scrolling
		{
			add { Events.AddHandler(EVENT_SCROLLING, value); }
			remove { Events.RemoveHandler(EVENT_SCROLLING, value); }
		}


		/// <summary>
		/// This event is raised when the chart is scaled.
		/// </summary>
		public event ChartScrollScaleEventHandler Scaling
		{
			add { Events.AddHandler(EVENT_SCALING, value); }
			remove { Events.RemoveHandler(EVENT_SCALING, value); }
		}


		/// <summary>
		/// This event is raised anytime user clicks on a data point while the drill down
		/// factor is not 0%.
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_2")]
		public event DrillDownEventHandler DrilledDown
		{
			add { Events.AddHandler(EVENT_DRILLEDDOWN, value); }
			remove { Events.RemoveHandler(EVENT_DRILLEDDOWN, value); }
		}


		/// <summary>
		/// This event is raised anytime mouse pointer moves over a data point.
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_2")]
		public event DataItemOverEventHandler DataItemOver
		{
			add { Events.AddHandler(EVENT_DATAITEMOVER, value); }
			remove { Events.RemoveHandler(EVENT_DATAITEMOVER, value); }
		}


		/// <summary>
		/// This event is raised anytime mouse pointer moves out of the data point
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_2")]
		public event DataItemOutEventHandler DataItemOut
		{
			add { Events.AddHandler(EVENT_DATAITEMOUT, value); }
			remove { Events.RemoveHandler(EVENT_DATAITEMOUT, value); }
		}


		/// <summary>
		/// This event is raised anytime the chart gets transformed in 3d.
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		public event ChartTransform3DEventHandler Chart3DTransformed
		{
			add { Events.AddHandler(EVENT_CHART3DTRANSFORMED, value); }
			remove { Events.RemoveHandler(EVENT_CHART3DTRANSFORMED, value); }
		}

		/// <summary>
		/// This event is raised when the chart requires values to be interpolated.
		/// </summary>
		public event InterpolateValuesEventHandler InterpolateValues
		{
			add { Events.AddHandler(EVENT_INTERPOLATEVALUES, value); }
			remove { Events.RemoveHandler(EVENT_INTERPOLATEVALUES, value); }
		}


		/// <summary>
		/// This event is raised anytime automatic invalid data reporting is turned
		/// off and data is received by the data engine which can not be formatted
		/// into the current chart display.  This should be used in place of
		/// handling the InvalidData event.
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		public event ChartDataInvalidEventHandler InvalidDataReceived
		{
			add { Events.AddHandler(EVENT_INVALIDDATARECEIVED, value); }
			remove { Events.RemoveHandler(EVENT_INVALIDDATARECEIVED, value); }
		}


		/// <summary>
		/// This event is raised anytime the ChartType property of the
		/// chart is changed.
		/// </summary>
		event EventHandler ChartTypeChanged
		{
			// Not public. Outside code reaches it through IChartComponent.Subscribe.
			add { Events.AddHandler(EVENT_CHARTTYPECHANGED, value); }
			remove { Events.RemoveHandler(EVENT_CHARTTYPECHANGED, value); }
		}

		/// <summary>
		/// Raises the ChartDataClicked event.
		/// </summary>
		protected void OnChartDataClicked(ChartDataEventArgs e)
		{
			ChartDataClickedEventHandler singleClickEvent = (ChartDataClickedEventHandler)Events[UltraChart.EVENT_CHARTDATACLICKED];
			if (singleClickEvent != null)
				singleClickEvent(this, e);
		}

		/// <summary>
		/// Raises the ChartDataDoubleClicked event.
		/// </summary>
		protected void OnChartDataDoubleClicked(ChartDataEventArgs e)
		{
			ChartDataClickedEventHandler doubleClickEvent = (ChartDataClickedEventHandler)Events[UltraChart.EVENT_CHARTDATADOUBLECLICKED];
			if (doubleClickEvent != null)
				doubleClickEvent(this, e);
		}

		/// <summary>
		/// Raises the DataItemOver event.
		/// </summary>
		protected void OnDataItemOver(ChartDataEventArgs e)
		{
			DataItemOverEventHandler dataItemOver = (DataItemOverEventHandler)Events[UltraChart.EVENT_DATAITEMOVER];
			if (dataItemOver != null)
				dataItemOver(this, e);
		}

		/// <summary>
		/// Raises the DataItemOut event.
		/// </summary>
		protected void OnDataItemOut(ChartDataEventArgs e)
		{
			DataItemOutEventHandler dataItemOut = (DataItemOutEventHandler)Events[UltraChart.EVENT_DATAITEMOUT];
			if (dataItemOut != null)
				dataItemOut(this, e);
		}


		/// <summary>
		/// Raises the InvalidData event.
		/// </summary>
		[Obsolete("OnInvalidData is obsolete.  Please use OnInvalidDataReceived instead.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		protected void OnInvalidData( string info )
		{
			// Raises the old-style handler field rather than the Events list.
			if (invalidDataHandler != null)
				invalidDataHandler(this, info);
		}

		/// <summary>
		/// Raises the DrilledDown event.
		/// </summary>
		protected void OnDrilledDown(ChartDataEventArgs e)
		{
			DrillDownEventHandler dde = (DrillDownEventHandler)Events[UltraChart.EVENT_DRILLEDDOWN];
			if (dde != null)
				dde(this, e);
		}

		/// <summary>
		/// Raises the InvalidDataReceived event.
		/// </summary>
		protected void OnInvalidDataReceived(ChartDataInvalidEventArgs e)
		{
			ChartDataInvalidEventHandler invalidEvent = (ChartDataInvalidEventHandler)Events[UltraChart.EVENT_INVALIDDATARECEIVED];
			if (invalidEvent != null)
				invalidEvent(this, e);
		}	

		/// <summary>
		/// Raises the Chart3DTransformed event.
		/// </summary>
		protected void OnChart3DTransformed(ChartTransform3DEventArgs e)
		{
			ChartTransform3DEventHandler transEvent = (ChartTransform3DEventHandler)Events[UltraChart.EVENT_CHART3DTRANSFORMED];
			if (transEvent != null)
				transEvent(this, e);
		}	

		/// <summary>
		/// Interpolation has no default, so at run time a missing handler is an error. In design
		/// mode the request is quietly ignored so the designer can still draw.
		/// </summary>
		void IChartComponent.OnInterpolateValues(InterpolateValuesEventArgs e)
		{
			InterpolateValuesEventHandler handler = (InterpolateValuesEventHandler) this.Events[EVENT_INTERPOLATEVALUES];
			
			if (handler == null)
			{				
				if (! IsDesignMode())
					throw new InvalidOperationException(SR.GetString("SR_2001"));
			}
			else
				handler(this, e);
		}



		/// <summary>
		/// This event is fired to allow the client to add 3d scene primitive
		/// </summary>
		public event FillSceneGraphEventHandler FillSceneGraph 
		{ 
			add { Events.AddHandler(EVENT_FILLSCENEGRAPH, value); }
			remove { Events.RemoveHandler(EVENT_FILLSCENEGRAPH, value); }
		}

		/// <summary>
		/// Optional hook. With no handler the scene is left unchanged.
		/// </summary>
		void IChartComponent.OnFillSceneGraph(FillSceneGraphEventArgs e)
		{
			FillSceneGraphEventHandler handler = (FillSceneGraphEventHandler) Events[EVENT_FILLSCENEGRAPH];

			if (handler != null)
				handler(this, e);
		}

		#endregion // Events


		#region Serialization

        System.Xml.XmlDocument ISupportPresetSerialization.FilterDocument
        {
            get
            {
                // The mask is loaded once and cached. A missing resource or a failed load leaves
                // the cache null, so the next call tries again.
                if (filterDoc != null)
                    return filterDoc;
                else
                {
                    XmlDocument doc = null;
                    System.IO.Stream stream = null;
                    XmlTextReader xtr = null;

                    try
                    {
                        stream = typeof(UltraChart).Assembly.GetManifestResourceStream(
                            "Infragistics.Win.UltraWinChart.UltraWinChartPresetMask.xml");

                        if (stream == null)
                            return null;

                        xtr = new XmlTextReader(stream);
                        // Setting the resolver to null stops the reader from fetching external
                        // entities or DTDs while parsing the embedded mask.
                        xtr.XmlResolver = null;

                        if (xtr != null)
                        {
                            doc = new XmlDocument();
                            doc.Load(xtr);
                        }

                        filterDoc = doc;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // The reader is closed before the stream it wraps.
                        if (xtr != null)
                            xtr.Close();
                        xtr = null;

                        if (stream != null)
                            stream.Close();
                        stream = null;
                    }

                    return filterDoc;
                }
            }
        }

        private bool IsSavingPreset
        {
            get
            { 
                return _IsSavingPreset; 
            }
            set
            {
                _IsSavingPreset = value;
            }
        }

        bool IChartComponent.IsSavingPreset
        {
            get {  return IsSavingPreset; }
        }

        /// <summary>
        /// IsSavingPreset is true only while Serializer runs, so that components queried through
        /// IChartComponent can tell a preset save from ordinary serialization.
        /// </summary>
        public void SavePreset(string filePath, string name, string desc, PresetType presetType)
        {
            IsSavingPreset = true;
            Serializer.SavePreset(this, filePath, name, desc, presetType);
            IsSavingPreset = false;
        }

        public void SavePreset(System.IO.TextWriter xtw, string name, string desc, PresetType presetType)
        {
            IsSavingPreset = true;
            Serializer.SavePreset(this, xtw, name, desc, presetType);
            IsSavingPreset = false;
        }

        public void SavePreset(System.IO.Stream stream, string name, string desc, PresetType presetType)
        {
            IsSavingPreset = true;
            Serializer.SavePreset(this, stream, name, desc, presetType);
            IsSavingPreset = false;
        }

        public void LoadPreset(string filePath, bool reset)
        {
            // Wrapping the load in BeginInit/EndInit groups the property changes so the chart
            // handles them once at EndInit, not on each change.
            BeginInit();
            try
            {
                Serializer.LoadPreset(this, filePath, reset);
            }
            finally
            {
                EndInit();
            }
        }        

        #endregion  //Serialization


    }
}
