#region Using directives

using System;
using System.Drawing;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;

using System.Windows.Forms;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Layers;
using System.Runtime.InteropServices;

#endregion

namespace Infragistics.Win.UltraWinChart
{
	#region InteractionTool
	/// <summary>
	/// Base class for all interaction tools.
	/// </summary>
    [ComVisible(true)]
	public abstract class InteractionTool : IInteractionTool
	{
        private UltraChart ultraChart;
        protected InteractionTool(UltraChart ultraChart)
        {
            this.ultraChart = ultraChart;
        }

        public virtual bool CanStart()
        {
            return true;
        }

        public virtual void Start() 
        {
        }

        public virtual void KeyDown () 
        {
            // stop action on pressing escape
            if (this.LastInput.Key == Keys.Escape)
            {
                this.StopTool ();
                return;
            }
        }

        public virtual void MouseDown()
        {
        }

        public virtual void MouseMove()
        {
        }

        public virtual void MouseUp()
        {
            this.StopTool();
        }

        public virtual void MouseWheel()
        {
        }
	
        public virtual void Stop ()
        {
        }
        #region Public Properties

        /// <summary>
        /// Sets or gets the active ultraChart
        /// </summary>
        public UltraChart UltraChart
        {
            get
            {
                return this.ultraChart;
            }
            set
            {
                this.ultraChart = value;
            }
        }

		/// <summary>
		/// Gets a reference to the last recorded
		/// input context object such as mouse move,
		/// mouse wheel etc...
		/// </summary>
		public InputContext LastInput
        {
            get 
            {
                return this.ultraChart.LastInput;
            }
        }

        /// <summary>
        /// Gets the current scene graph
        /// </summary>
        public SceneGraph SceneGraph
        {
            get
            {
                return this.ultraChart.Scene;
            }
        }

        public ChartCore ChartCore
        {
            get
            {
                return this.ultraChart.ChartCore;
            }
        }

		#endregion Public Properties
		#region Public Methods

		public Primitive HitTest(System.Drawing.Point pt)
		{
			return this.ultraChart.HitTest(pt);
		}
		/// <summary>
		/// Sets the Tool object of the view to null.
		/// </summary>
		public void StopTool () 
		{
            // Clears the chart's tool only if this tool is still the active one.
            if (this.UltraChart.Tool == this)
                this.UltraChart.Tool = null;
		}


		/// <summary>
		/// Invalidates the current view at the
		/// cache level specified.
		/// </summary>
		/// <param name="cacheLevel"></param>
		public void InvalidateView(CacheLevel cacheLevel)
		{
            ((IChartComponent)this.ultraChart).Invalidate(cacheLevel);
		}
		#endregion Public Methods
	} // InteractionTool
	#endregion InteractionTool

	#region AxisDraggingTool
	/// <summary>
	/// tool for dragging axis through margin
	/// </summary>
    [ComVisible(true)]
	public class AxisDraggingTool : InteractionTool
	{
		#region Private Members
		private const string scaleScroller = "Scroll.Scroller";

		// mouse point
		Point lastPoint;

		// we need also box
		Box box;
		// reference to axis appearance
		AxisAppearance axisApp;

		// we need axis
		Axis axis;

		// distance dragged beyond the scroll range
		double outDistance = 0;
		#endregion // Private Members	
	
		#region Constructor

		/// <summary>
		/// Constructs new instance
		/// </summary>
		public AxisDraggingTool(UltraChart view) : base (view)
		{
		}
		#endregion // Constructor

		#region Base class overrides

		#region CanStart

		public override bool CanStart()
		{
			// get the primitive we are hit
			Primitive p = this.UltraChart.HitTest(this.LastInput.ViewPoint);

			if (p != null)
			{
				// prims must be interaction to use the scrollbar tools
				if ((p.Caps & PCaps.InteractionPrimitive) > 0)
				{
					// also the boxprim must be for scale scroller
					if (p.Path.IndexOf(scaleScroller) > -1)
					{
						this.box = p as Box;
						if (this.box == null) return false;						
						return true;
					}
				}
			}
			return false;
		}
		#endregion // CanStart

		#region Start

		public override void Start()
		{
			// get axis from the box
			this.axis = this.box.Layer as Axis;
			// get apperance
			this.axisApp = this.axis.GetAppearance() as AxisAppearance;
			
			// initialized last mouse point
			this.lastPoint = this.LastInput.ViewPoint;

			this.outDistance = 0;
		}
		#endregion // Start

		#region MouseMove

		public override void MouseMove() 
		{
            // At scale 1 the whole range is visible, so there is nothing to scroll and the
            // division below would be by zero.
            if (this.axis.Scale == 1) return;
			// current mouse point
			Point currentMouse = this.LastInput.ViewPoint;
			// distance points
			double distX = 0;

			double scaleVal = 0;

			switch (this.axisApp.axisNumber) 
			{
				case AxisNumber.X_Axis :
				case AxisNumber.X2_Axis :
					distX = currentMouse.X - this.lastPoint.X;
					// The 64 px is taken off the map range for X and added for Y, giving the pixel
					// travel that maps to a full 0-1 scroll; Z leaves distX at 0.
					scaleVal = -64;
					break;
				case AxisNumber.Y_Axis :
				case AxisNumber.Y2_Axis :
					distX = currentMouse.Y - this.lastPoint.Y;
					scaleVal = 64;
					break;
				case AxisNumber.Z_Axis :
					break;
			} // switch (axisApp.axisNumber)

			// Drag beyond either end is carried into the next move, so the thumb does not jump
			// when the mouse comes back.
			if (outDistance != 0.0)
			{
				distX += outDistance;
			}

			// Example: map range 464, X axis, scale 0.5 gives (464 - 64) * 0.5 = 200 px, so a 20
			// px drag scrolls by 0.1.
			double appron = (axis.MapRange + scaleVal) * (1.0d - this.axis.Scale);

			// div length of box and distance
			double percent = distX / appron; // distance in 0-1
			
			if (System.Double.IsNaN(percent)) return;

			// get current position
			double cur = axisApp.ScrollScale.Scroll + percent;
			
			// remember how far we are out of the 0-1 range
			outDistance = 0.0;

			if (cur < 0)
			{
				outDistance = distX;
				cur = 0;
			}
			if (cur > 1)
			{
				outDistance = distX;
				cur = 1;
			}

			// Fire event to let the host know that something is happening...
			ChartScrollScaleEventArgs eventArgs = new ChartScrollScaleEventArgs(axisApp.ScrollScale.Scroll,
				cur,
				ScrollScaleEventType.Scrolling,
				this.axis);

			// Fire the event.
			this.UltraChart.RaiseScrollbarScroll(eventArgs);

			// The host may cancel the scroll; the mouse point is still updated so the next move is
			// relative.
			if (!eventArgs.Cancel)
			{
				// set new position
				axisApp.ScrollScale.Scroll = cur;

				// redraw
				this.InvalidateView(CacheLevel.LayerLevelCache);
			}

			// reset to current mouse position
			this.lastPoint = currentMouse;
		}

		#endregion // MouseMove

		#endregion Base class overrides
	} //AxisDraggingTool
	#endregion AxisDraggingTool

	#region AxisTool
	/// <summary>
	/// Tool responsible for taking care of Chart2D
	/// element interactions based on AxisInteractionPrimitives
	/// placed around the Chart.
	/// </summary>
    [ComVisible(true)]
	public class AxisTool : InteractionTool, System.IDisposable
	{
		#region Private Members
		#region Constants
		private const string scalePlus = "Scale.Plus";
		private const string scaleMinus = "Scale.Minus";
		private const string scrollTopLeft = "Scroll.BoxTopLeft";
		private const string scrollBottomRight = "Scroll.BoxBottomRight";
		#endregion // Constants
		
		// A time repeater for repeating some commands until 
		// mouse button is release.
		private Repeater repeater;
		
		// a reference to the current primitive
		// we are hit
		private Primitive hitPrimitive;

		// A reference of the Axis we are hitting
		private Layer axis;
		private AxisAppearance axisApp;

		// indicate what our hit primitive is
		AxisAction axisAction;
		#endregion // Private Members	

		#region Constructor

		/// <summary>
		/// Constructs a new instance of <see cref="AxisTool"/>.
		/// </summary>
		public AxisTool(UltraChart view) : base (view)
		{
			this.repeater = new Repeater();
			// Repeats start at 100 ms and speed up to 10 ms while the button stays down.
			this.repeater.DelayClass = new ExpDecay();
			this.repeater.Repeating = false;
			this.repeater.Function = new RepeaterHandler(this.Repeat);
		}
		#endregion // Constructor
		
		#region Base class overrides

		#region CanStart

		public override bool CanStart()
		{
			this.hitPrimitive = this.UltraChart.HitTest(this.LastInput.ViewPoint);

			// hitting inside
			if (this.hitPrimitive == null)
			{
				//stop current tool
				return false;
			}
			// make sure we are hitting an 
			// interaction primitive
			if ((this.hitPrimitive.Caps & PCaps.InteractionPrimitive) > 0)
			{
				// determine action started by given the primitive
				if (this.InitAction())
				{
					// get the axis and its appearance for the hit primitive
					this.axis = this.hitPrimitive.Layer as Axis;
					this.axisApp = this.axis.GetAppearance() as AxisAppearance;
					return true;
				}
			}
			return false;
		}

		#endregion // CanStart

		#region MouseDown

		public override void MouseDown()
		{
			// One action runs at once on press; the repeater then continues it.
			this.DoAction();
			this.repeater.Repeating = true;
		}
		#endregion // MouseDown

		#region MouseUp

		public override void MouseUp()
		{
			this.repeater.Repeating = false;
		}
		#endregion // MouseUp

		#region MouseMove

		public override void MouseMove()
		{
			this.hitPrimitive = this.UltraChart.HitTest(this.LastInput.ViewPoint);

			// move inside
			if (this.hitPrimitive == null || (this.hitPrimitive.Caps & PCaps.InteractionPrimitive) == 0)
			{
				this.StopTool();
				return;
			}
				
			// OK, stil inside
			else
			{
				// get the sequence and current seq
				this.axis = this.hitPrimitive.Layer as Axis;
				this.axisApp = this.axis.GetAppearance() as AxisAppearance;

				// determine action started by given the primitive
				if (!InitAction())
				{
					this.StopTool();
				}
				return;
			}
		}
		#endregion // MouseMove

		#region MouseWheel

		public override void MouseWheel()
		{
			if (this.axisAction == AxisAction.ScaleMinus ||
				this.axisAction == AxisAction.ScalePlus)
			{
				// Wheel back (negative delta) zooms in, wheel forward zooms out; wheel only works
				// over the scale buttons.
				this.Scale (this.LastInput.Delta < 0);
				this.InvalidateView(CacheLevel.LayerLevelCache);
				return;
			}
		}
		#endregion // MouseWheel

		#region Stop

		public override void Stop ()
		{
			this.repeater.Repeating = false;
		}
		#endregion // Stop

		#endregion Base class overrides

		#region Methods
		#region InitAction

		private bool InitAction ()
		{
			string path = this.hitPrimitive.Path;

			// scale action
			if (path.IndexOf(scalePlus) > -1)
			{
				this.axisAction = AxisAction.ScalePlus;
				return true;
			}
			else if (path.IndexOf(scaleMinus) > -1)
			{
				this.axisAction = AxisAction.ScaleMinus;
				return true;
			}
			else if (path.IndexOf(scrollTopLeft) > -1)
			{
				this.axisAction = AxisAction.MoveTopLeft;
				return true;
			}
			else if (path.IndexOf(scrollBottomRight) > -1)
			{
				this.axisAction= AxisAction.MoveBottomRight;
				return true;
			}
			return false;
		}
		#endregion // InitAction

		#region Repeater
		private void Repeat() 
		{
			this.DoAction();
		}
		#endregion // Repeater

		#region Scale
		/// <summary>
		/// positive divides by 1.05, narrowing the visible fraction; scale stays within [0.01, 1].
		/// </summary>
		private void Scale(bool positive)
		{
			if (this.axisApp != null && 
				this.axisApp.ScrollScale != null)
			{
				// get current scale
				double axisScale = this.axisApp.ScrollScale.Scale;

				// decrease or increase the value
				double newScale = positive ? 
					axisScale / 1.05 : 
					axisScale * 1.05;

				// round to three decimals
				if (positive)
				{
					// Zooming in rounds to three decimals, zooming out rounds up, so the value
					// keeps moving; e.g. 0.1 * 1.05 = 0.105 exactly.
					newScale = System.Math.Round( System.Math.Round (newScale * 1000.0)) / 1000.0;
				}
				else
				{
					newScale = System.Math.Round( System.Math.Ceiling (newScale * 1000.0)) / 1000.0;
				}

				// clip to 0.01 lower threshold
				if (newScale < 0.01) newScale = 0.01;

				// clip the upper limit
				if (newScale >= 1.0) newScale = 1.0;

				// Fire event to let the host know that something is happening...
				ChartScrollScaleEventArgs eventArgs = new ChartScrollScaleEventArgs(axisScale,
					newScale,
					ScrollScaleEventType.Scaling,
					this.axis as Axis);

				// Fire the event.
				this.UltraChart.RaiseScrollbarScale(eventArgs);

				if (!eventArgs.Cancel)
				{
					// set new scale
					this.axisApp.ScrollScale.Scale = newScale;
				}
			}
		}
		#endregion // Scale

		#region Scroll
		private void Scroll(bool positive)
		{
			if (this.axisApp != null && 
				this.axisApp.ScrollScale != null)
			{
				// get current scroll position
				double axisScroll = this.axisApp.ScrollScale.Scroll;

				// determine direction and delta
				double delta = 0.05;
				int dir = positive ? 1 : -1;
								
				double newScroll = axisScroll + delta * dir;

				// clip in the range of [0..1]
				if (newScroll < 0) newScroll = 0;
				if (newScroll > 1) newScroll = 1;

				// Fire event to let the host know that something is happening...
				ChartScrollScaleEventArgs eventArgs = new ChartScrollScaleEventArgs(this.axisApp.ScrollScale.Scroll,
					newScroll,
					ScrollScaleEventType.Scrolling,
					this.axis as Axis);

				// Fire the event.
				this.UltraChart.RaiseScrollbarScroll(eventArgs);

				if (!eventArgs.Cancel)
				{
					// set new position
					this.axisApp.ScrollScale.Scroll = newScroll;
				}
			}
		}
		#endregion // Scroll

		#region DoAction
		private void DoAction()
		{
			string path = this.hitPrimitive.Path;
			// action depending if it's a center or scroll button
			switch (axisAction)
			{
				case AxisAction.ScalePlus:
				case AxisAction.ScaleMinus:
					bool inc = axisAction == AxisAction.ScalePlus;
					this.Scale(inc);
					break;
						
				case AxisAction.MoveTopLeft:
				case AxisAction.MoveBottomRight:
					bool pos = axisAction == AxisAction.MoveBottomRight;
					this.Scroll(pos);
					break;
			}
			// redraw axis level
			this.InvalidateView(CacheLevel.LayerLevelCache);
		}
		#endregion
		#endregion // Methods

		#region IDisposable
        bool disposed = false;
        
		/// <summary>
		/// Disposes of the instance.
		/// </summary>
		/// <param name="disposing"></param>
        private void Dispose(bool disposing) 
		{
            // Note: Not Thread-safe.  If dispose is called 
            // asychronously then it may be possible to Dispose twice.
            if(!this.disposed) 
			{
                if(disposing) 
				{
                    // Dispose managed resources.
					this.repeater.Dispose();
                }
                this.disposed = true;
            }
        }
        
		/// <summary>
		/// Disposes of the instance.
		/// </summary>
		public void Dispose() 
		{
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
		/// <summary>
		/// Invokes <see cref="Dispose()"/> to clear out the instance.
		/// </summary>
		~AxisTool() 
		{
            // Only the flag is set here; the repeater is disposed only on an explicit Dispose.
            Dispose(false);
        }
		#endregion

		#region Action enumeration
		private enum AxisAction 
		{
			ScalePlus,
			ScaleMinus,
			MoveTopLeft,
			MoveBottomRight
		}
		#endregion // Action enumeration
	} // AxisTool
	#endregion AxisTool

	#region Rotate3DTool
	/// <summary>
	/// tool for rotating 3d chart with mouse
	/// </summary>
    [ComVisible(true)]
    public class Rotate3DTool : InteractionTool
	{
		// mouse point
		Point lastPoint;

		/// <summary>
		/// Constructs new instance
		/// </summary>
        public Rotate3DTool(UltraChart view) : base(view)
		{
		}

		public override bool CanStart()
		{
			if (this.LastInput.Alt && this.UltraChart.ChartCore.Is3D) return true;
			return false;
		}

		public override void Start()
		{
			this.lastPoint = this.LastInput.ViewPoint;
		}

		public override void MouseMove() 
		{
			if (this.LastInput.Buttons == MouseButtons.Left) 
			{
				float xRotation = this.UltraChart.Transform3D.XRotation;
				float yRotation = this.UltraChart.Transform3D.YRotation;
				// A drag across the full width turns 360 degrees about X; vertical drag uses width
				// and horizontal uses height.
				xRotation += (this.lastPoint.Y - LastInput.ViewPoint.Y) * 360f / this.UltraChart.Width;
				yRotation += (this.lastPoint.X - LastInput.ViewPoint.X) * 360f / this.UltraChart.Height;
				this.UltraChart.Transform3D.XRotation = xRotation;
				this.UltraChart.Transform3D.YRotation = yRotation;
				this.InvalidateView(CacheLevel.LayerLevelCache);

				this.UltraChart.RaiseChart3DTransformed(new ChartTransform3DEventArgs(this.UltraChart.Transform3D));

			}
			// Updated even without the left button so a later drag starts from the current point.
			this.lastPoint = this.LastInput.ViewPoint;
		}
	} // Rotate3DTool
	#endregion Rotate3DTool
} // namespace Infragistics.Win.UltraWinChart
