using System;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Resources.Appearance
{

	#region AxisLabelLayoutBehaviorGroup

	/// <summary>
	/// Object that eases axis label layout modifications by containing a collection of layout behaviors.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class AxisLabelLayoutBehaviorGroup : AxisLabelLayoutBehavior
	{
		#region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="chartComponent">a reference to the UltraChart control</param>
        public AxisLabelLayoutBehaviorGroup(IChartComponent chartComponent)
            : base(chartComponent)
        {
            this._Behaviors = new AxisLabelLayoutBehaviorCollection(chartComponent);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AxisLabelLayoutBehaviorGroup()
            : this(null)
		{
		}
        #endregion // Constructor

        #region Properties

        #region Behaviors
        /// <summary>
        /// The collection of behaviors comprising the group.
        /// </summary>
        private AxisLabelLayoutBehaviorCollection _Behaviors;

        /// <summary>
        /// The collection of behaviors comprising the group.
        /// </summary>
        public virtual AxisLabelLayoutBehaviorCollection Behaviors
        {
            get
            {
                return _Behaviors;
            }
        }
        #endregion //Behaviors

        #endregion //Properties
        
        #region Methods

        #region Public

        #region Message

        /// <summary>
        /// Applies the effects of the behavior to the axis and the associated labels.
        /// </summary>
        /// <param name="bounds">The grid of the chart.</param>
        /// <param name="axis">The associated axis of the behavior.</param>
        /// <param name="axisApp">The axis' apperance object, which defines axis appearance complexity.</param>
        /// <param name="labels">The labels for which the behavior applies.</param>
        /// <param name="boundsUsed">The resulting bounds that were used from the passed in bounds variable.</param>
        /// <returns>Returns true if the effect was perfectly successfull, else false.</returns>
        public override bool Apply(System.Drawing.Rectangle bounds, Infragistics.UltraChart.Core.IAdvanceAxis axis, AxisAppearance axisApp, AxisLabelInfoCollection labels, out System.Drawing.Rectangle boundsUsed)
        {
            bool success = true;

            // Each behavior overwrites boundsUsed, so only the last behavior's bounds are
            // returned. An empty group returns the input bounds.
            boundsUsed = bounds;

            foreach (AxisLabelLayoutBehavior beh in this.Behaviors)
            {
                // All behaviors run in order, even after one fails; one failure makes the whole
                // group report false. Each one is given the original bounds.
                success &= beh.Apply(bounds, axis, axisApp, labels, out boundsUsed);
            }

            return success;
        }

        #endregion //Message

        #region Infragistics Method

        /// <summary>
        /// Returns the string representation of the behavior.
        /// </summary>
        /// <returns>The string representation of the behavior.</returns>
        public override string ToString()
        {
            return "WrapText Behavior";
        }

		#endregion //Infragistics Method

		#endregion //Public

        #region Protected

        #region Infragistics Methods

        /// <summary>
        /// Returns a cloned object of the object.
        /// </summary>
        /// <returns>The cloned object, a group holding copies of the member behaviors.</returns>
        protected override AxisLabelLayoutBehavior OnClone()
        {
            // The result is a group carrying the settings and copies of the group members.
            AxisLabelLayoutBehaviorGroup group = new AxisLabelLayoutBehaviorGroup(this.ChartComponent);
            group.Enabled = this.Enabled;
            group.EnableRollback = this.EnableRollback;
            group.UseOnlyToPreventCollisions = this.UseOnlyToPreventCollisions;
            foreach (AxisLabelLayoutBehavior beh in this.Behaviors)
            {
                group.Behaviors.Add((AxisLabelLayoutBehavior)((ICloneable)beh).Clone());
            }
            return group;
        }

        #endregion //Infragistics Methods

        #endregion //Protected

        #region Infragistics Method

        /// <summary>
        /// Creates a WrapTextAxisLabelLayoutBehavior carrying the settings of this behavior.
        /// </summary>
        /// <returns>Returns a WrapTextAxisLabelLayoutBehavior object.</returns>
        public virtual WrapTextAxisLabelLayoutBehavior Clone()
        {
            // Only Enabled, EnableRollback and UseOnlyToPreventCollisions are copied onto the new
            // object.
            WrapTextAxisLabelLayoutBehavior behavior = new WrapTextAxisLabelLayoutBehavior(this.ChartComponent);
            behavior.Enabled = this.Enabled;
            behavior.EnableRollback = this.EnableRollback;
            behavior.UseOnlyToPreventCollisions = this.UseOnlyToPreventCollisions;

            return behavior;
        }
		#endregion

		#endregion //Methods
	
    }
	#endregion //AxisLabelLayoutBehaviorGroup
}
