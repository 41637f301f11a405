#region Using directives

using System;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Primitives;
using ComVisible = System.Runtime.InteropServices.ComVisibleAttribute;

#endregion

namespace Infragistics.UltraChart.Core.Layers
{
	// CrossHairLayer
	//
	/// <summary>
	/// A CrossHairLayer shows cross hairs
	/// </summary>
	[ComVisible( true )]
	public class CrossHairLayer:ChartLayer
	{
		#region Constructor
		/// <summary>
		/// Constructor for the CrossHairLayer. CrossHairLayer will show cross hairs
		/// </summary>
		/// <param name="component">The UltraChart component that the chart layer is attached to</param>
		/// <param name="core">The core class that is behind the UltraChart</param>
		public CrossHairLayer( IChartComponent component, ChartCore core )
					:
					base( component, core )
		{
		}
		#endregion Constructor

		#region ChartType

		// ChartType
		//
		private ChartType _ChartType;

		/// <summary>
		/// Gets or sets the ChartType that the chart will render.
		/// </summary>
		public ChartType ChartType
		{
			get
			{
				return this._ChartType;
			}

			set
			{
				this._ChartType = value;
			}
		}

		#endregion //ChartType

		#region Center

		// Center
		//
		private Point _Center;

		/// <summary>
		/// Gets or sets center for the polar chart.
		/// </summary>
		public Point Center
		{
			get
			{
				return this._Center;
			}

			set
			{
				this._Center = value;
			}
		}

		#endregion //Center

		#region Radius

		// Radius
		//
		private int _Radius = 200;

		/// <summary>
		/// Gets or sets Radius of the polar chart.
		/// </summary>
		/// <remarks>
		/// <p class="body">Specifies the largest visible radius extended from the center out.</p>
		/// <p class="code">Setting: Positive Integer</p>
		/// <p class="code">Default: 200</p>
		/// </remarks>
		public int Radius
		{
			get
			{
				return this._Radius;
			}

			set
			{
				this._Radius = value;
			}
		}

		#endregion //Radius


		#region FillSceneGraph
		/// <summary>
		/// Returns SceneGraph
		/// </summary>
		/// <param name="scene">SceneGraph to be filled</param>
		public override void FillSceneGraph( SceneGraph scene )
		{
			base.FillSceneGraph( scene );

			// what we want to draw crosshairs based on the type of chart we are drawing...
			if ( this._ChartType == ChartType.PolarChart )
			{
				// .....for polar charts
				Point delta = new Point( this.hairy - this._Center.Y,  this.hairx - this._Center.X );
				// delta holds the vertical offset in X and the horizontal offset in Y, so this is
				// Atan2(dy, dx), the pointer's angle in screen coordinates.
				double angle = Math.Atan2( delta.X, delta.Y);
				// Distance from the centre, e.g. offsets of 30 and 40 give 50.
				double distanceFromCenter =	Math.Sqrt( delta.X * delta.X + delta.Y * delta.Y);

				// Nothing is drawn when the pointer is at or beyond the radius.
				if ( distanceFromCenter < this._Radius )
				{
					// The end point lies on the outer radius along the pointer's angle, not at the
					// pointer. With radius 200 and angle 0 this gives (200, 0) before the offset.
					Point p = new Point( (int)( this._Radius * Math.Cos( angle ) ), (int)( this._Radius * Math.Sin( angle )) );

					// Cos and Sin give a point relative to the origin, so shift it by the centre.
					p.Offset( this._Center.X, this._Center.Y );
					Line line = new Line ( this._Center,  p );

					scene.Add( line );

					
					// The circle is skipped within 5 pixels of the centre.
					if ( distanceFromCenter > 5.0 )
					{
						Ellipse elipse =  new Ellipse ( this._Center , (int)distanceFromCenter );

						// Zero fill opacity draws only the outline, so the chart beneath stays
						// visible.
						elipse.PE.FillOpacity = 0;
						scene.Add( elipse );
					}

				}
			}
			else
			{
				// ....for non polar charts
				Line line1 = new Line( new Point( innerBounds.X, this.hairy ), new Point( innerBounds.Right, this.hairy ) );
				Line line2 = new Line( new Point( this.hairx, innerBounds.Y ), new Point( this.hairx, innerBounds.Bottom ) );

				// Both lines share the layer's Path.
				line1.Path = line2.Path = this.Path;

				scene.Add( line1 );
				scene.Add( line2 );
			}
		}
		#endregion FillSceneGraph
		/// <summary>
		/// The pointer position starts at -1 on both axes until it is set.
		/// </summary>
		public int hairx = -1;
		public int hairy = -1;
	}
}
