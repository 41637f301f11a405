using System;
using System.Collections;
using Infragistics.UltraChart.Core;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Summary description for FillSceneGraphEventArgs.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class FillSceneGraphEventArgs : EventArgs
	{
		private SceneGraph _scene;
		private Hashtable _grid;
		private ChartCore _core;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="scene"></param>
		/// <param name="core"></param>
		public FillSceneGraphEventArgs( SceneGraph scene, ChartCore core )
		{
			_scene = scene;
			// The grid is taken from the core's chart layer at construction; core must not be
			// null.
			_grid = core.GetChartLayer().Grid;
			_core = core;
		}
		
		/// <summary>
		/// Get the scene graph of Primitives that will be rendered for the chart 
		/// </summary>
		public SceneGraph SceneGraph
		{
			get
			{
				return _scene;
			}
		}

		/// <summary>
		/// Get the grid hash table of data areas
		/// </summary>
		public Hashtable Grid
		{
			get
			{
				return _grid;
			}
		}

		/// <summary>
		/// Get the backing ChartCore object
		/// </summary>
		public ChartCore ChartCore
		{
			get
			{
				return _core;
			}
		}


		/// <summary>
		/// exposed so that these values are settable by inherited event handlers
		/// </summary>
		/// <param name="scene"></param>
		internal void SetSceneGraph(SceneGraph scene)
		{
			// Internal setters let code in this assembly swap the scene, grid or core after
			// construction.
			_scene = scene;
		}

		/// <summary>
		/// exposed so that these values are settable by inherited event handlers
		/// </summary>
		/// <param name="grid"></param>
		internal void SetGrid(Hashtable grid)
		{
			_grid = grid;
		}

		/// <summary>
		/// exposed so that these values are settable by inherited event handlers
		/// </summary>
		/// <param name="core"></param>
		internal void SetChartCore(ChartCore core)
		{
			_core = core;
		}
	}
}
