using System;
using Infragistics.UltraChart.Core.Util;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Resources.Appearance
{
	#region AxisLabelLayoutBehaviorCollection

	/// <summary>
	/// Collection of AxisLabelLayoutBehavior objects.
	/// </summary>
	/// <remarks>
	/// <p class="body">In general, it is wise to clear the collection before adding new items, since that is how the loading of the collection will happen.</p>
	/// <p class="body">The order of items in the collection determine the loading order for the UI.</p>
	/// </remarks>
	[ Editor( "Infragistics.UltraChart.Resources.Editor.AxisLabelLayoutBehaviorCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) ) ]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class AxisLabelLayoutBehaviorCollection : ChartCollectionBase
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
        public AxisLabelLayoutBehaviorCollection()
            : this(null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="chartComponent">a reference to the UltraChart control</param>
		public AxisLabelLayoutBehaviorCollection( IChartComponent chartComponent )
			: base( chartComponent )
		{
		}
		#endregion //Constructor

		#region Methods

		#region Public
        
		/// <summary>
		/// Axes the given array of items to the collection.
		/// </summary>
		/// <param name="items">The items to be added.</param>
		public virtual void AddRange( AxisLabelLayoutBehavior[] items )
		{
			// Each behavior is added separately, so the chart updates once per item.
			this.AddItems( items );
		}

		/// <summary>
		/// Accesses the collection by index.
		/// </summary>
		/// <param name="index">The index of the item to retrieve.</param>
		/// <returns>Returns the index of the item to retrieve.</returns>
		public virtual AxisLabelLayoutBehavior this[ int index ]
		{
			get
			{
				return this.GetItem( index ) as AxisLabelLayoutBehavior;
			}
			set
			{
				this.SetItem( index, value );
			}
		}
		#endregion //Public

		#region Protected

		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		/// <param name="Behavior">The object to be added.</param>
		/// <returns>Returns the index of the added item.</returns>
		public virtual int Add( AxisLabelLayoutBehavior Behavior )
		{
			return this.AddItem( Behavior );
		}

		#endregion //Protected
        
        #region Infragistics Methods

		private static AxisLabelLayoutBehavior[] GetRepeatingDefaultEffectsPart( )
		{
			// New instances are made on each call. The default collection contains this trio
			// twice, so the two runs must not share objects.
			WrapTextAxisLabelLayoutBehavior wrapBeh = new WrapTextAxisLabelLayoutBehavior( );
			StaggerAxisLabelLayoutBehavior staggerBeh = new StaggerAxisLabelLayoutBehavior( );
			RotateAxisLabelLayoutBehavior rotateBeh = new RotateAxisLabelLayoutBehavior( );
			return new AxisLabelLayoutBehavior[ ] { wrapBeh, staggerBeh, rotateBeh };
		}

        /// <summary>
        /// Returns a collection of label layout behaviors that can be used as a sensible default.
        /// </summary>
        /// <returns></returns>
        public static AxisLabelLayoutBehaviorCollection GetDefaultCollection()
        {
            return GetDefaultCollection(null);
        }

        /// <summary>
        /// Returns a collection of label layout behaviors that can be used as a sensible default.
        /// </summary>
        /// <param name="labelsApp">Allows for considering the text orientiation for fine tuning.</param>
        /// <returns></returns>
        public static AxisLabelLayoutBehaviorCollection GetDefaultCollection(AxisLabelAppearanceBase labelsApp)
		{
            AxisLabelLayoutBehaviorCollection output = new AxisLabelLayoutBehaviorCollection();

            FontScalingAxisLabelLayoutBehavior behavior = new FontScalingAxisLabelLayoutBehavior();
            // Rollback is turned off so the scaled font stays in place while the following
            // behaviors run on top of it.
            behavior.EnableRollback = false;

			output.Add( behavior );

			output.AddRange( GetRepeatingDefaultEffectsPart( ) );

			behavior = new FontScalingAxisLabelLayoutBehavior( );
			behavior.EnableRollback = false;
            // The second scaling pass allows smaller fonts, down to 5.9, before wrap, stagger and
            // rotate are tried again.
            behavior.MinimumSize = 5.9f;
            
			output.Add( behavior );

			output.AddRange( GetRepeatingDefaultEffectsPart( ) );

			ClipTextAxisLabelLayoutBehavior clipLastBehavior = new ClipTextAxisLabelLayoutBehavior();
            // With a custom orientation, text is clipped only when the angle is a multiple of 90.
            // Other orientations always clip. Example: 45 is not clipped, 180 is.
            clipLastBehavior.ClipText = labelsApp != null && labelsApp.Orientation == TextOrientation.Custom ? labelsApp.OrientationAngle % 90 == 0 : true;

		    output.Add( clipLastBehavior );

			return output;
		}

		#endregion //Infragistics Methods

		#endregion //Methods
	
    }
	#endregion //AxisLabelLayoutBehaviorCollection
}
