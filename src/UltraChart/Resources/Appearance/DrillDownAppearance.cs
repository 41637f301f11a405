using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Shared.Events;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Encapsulation of Drill-Down functionality.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DrillDownAppearance : ChartAppearance
	{
		int _enabled;
		bool _showButton;
		DrillElement[] _drillElements;
		DrillDownEventHandler _drillEh;
		private Stack _ancestors;
		static bool[] _lkupEnabledFlags;
		static DrillDownAppearance( )
		{
			// This maps _enabled, which is always 0 or 1, to a bool; the Enabled getter and setter
			// index into it directly.
			DrillDownAppearance._lkupEnabledFlags = new bool[2]{false, true};
		}

		internal Stack Ancestors 
		{
			get { return this._ancestors; }
		}

		public DrillDownAppearance( ) : base( )
		{
			this.init( );
		}

		public DrillDownAppearance(IChartComponent component) : base (component)
		{
			this.init( );
		}

		/// <summary>
		/// A snapshot taken before each drill, so DrillBack can restore the data source, the drill
		/// elements and the chart type.
		/// </summary>
		private class RestorableContext
		{
			#region class rooms

			// we need to store everything that may change during the 
			// course of a drill down activity.
			// those are data source (string), drill hierarchy, and chart type.

			object _dataSource;
			DrillElement[] _drillHierarchy;
			ChartType _parentChartType;

			#endregion

			internal RestorableContext( DrillDownAppearance ddApp )
			{
				// Sized from DrillElements, so creating this snapshot while DrillElements is null
				// throws before the try block is reached.
				this._drillHierarchy 
					= new DrillElement[ ddApp.DrillElements.Length ];
				this._parentChartType 
					= (ChartType)ddApp.component.GetProperty("ChartType");

				// A missing or mistyped data appearance is skipped silently. The snapshot then
				// lacks the data source, and if the copy below also did not run, the hierarchy
				// array is left empty.
				try
				{
					DataAppearance dataApp 
						= (ddApp.component.GetChartAppearance( ChartAppearanceTypes.Data ) as DataAppearance);
					this._dataSource = dataApp.DataSource;

					ddApp.DrillElements.CopyTo( this._drillHierarchy, 0 );
				}
				catch (System.InvalidCastException)
				{
				}
				catch (System.NullReferenceException)
				{
				}
			}

			internal void RestoreTo( DrillDownAppearance ddApp )
			{
				try
				{
					DataAppearance dataApp 
						= (ddApp.component.GetChartAppearance( ChartAppearanceTypes.Data ) as DataAppearance);
					dataApp.DataSource = this._dataSource;
				}
				catch (System.InvalidCastException)
				{
				}
				catch (System.NullReferenceException)
				{
				}

				// Elements and chart type are restored even if the data source could not be
				// restored.
				ddApp.DrillElements = this._drillHierarchy;
				ddApp.component.SetProperty("ChartType", this._parentChartType);
			}
		}

		private void init( )
		{
			this._enabled = 0;
			this._showButton = false;
			// Index 0 does nothing and index 1 drills. The Enabled setter picks _drillEh from this
			// array, so the order must match _lkupEnabledFlags.
			this._lkupEnabledHandlers = new DrillDownEventHandler[2]{
																		new DrillDownEventHandler( this.doNothing ),
																		new DrillDownEventHandler( this.doDrilling )
																	};
			this._drillElements = null;
			this._drillEh = new DrillDownEventHandler( this.doNothing );
			this._ancestors = new Stack( 10 );
		}

		DrillDownEventHandler[] _lkupEnabledHandlers;

		private void doNothing( Object sender, ChartDataEventArgs e )
		{
		}
		private void doDrilling( Object sender, ChartDataEventArgs e )
		{
			// A sender that is not a string turns value into null, so the Equals call below would
			// throw.
			if ( null == e ) return;
			
			string value = String.Empty;
			if ( null != sender )
			{
				value = sender as String;
			}

			// The "Drill.Prev" sender string means go back one level instead of drilling in.
			if ( value.Equals( "Drill.Prev" ) )
			{
				this.DrillBack( );
				return ;
			}
			else
			{
				if ( null != this._drillElements )
				{
					int iterator = 0;
					int count = this.DrillElements.Length;
					while ( iterator < count )
					{
						DrillElement drill = this.DrillElements[ iterator ];
						DrillDownID ddID = drill.ID;

						// if the click is in the row and column of drill-down cell:
						if ( e.DataRow == ddID.Row 
							&& e.DataColumn == ddID.Column )
						{
							// The current state is pushed before anything changes, so DrillBack
							// returns to the view as it was before this click.
							DrillDownAppearance.RestorableContext rCtx 
								= new DrillDownAppearance.RestorableContext( this );
							this.Ancestors.Push( rCtx );

							if ( null != drill.DrillDown )
							{
								drill.DrillDown.Drill( ddID.Row, ddID.Column, 
									drill.ChartType, drill.DataSource );
							}

							if ( drill.DrillDown is IDrillDown2 && ((IDrillDown2) drill.DrillDown).Cancel )
							{
								this.Ancestors.Pop( );
								break;
							}

							(this.component.GetChartAppearance( ChartAppearanceTypes.Data ) as DataAppearance).DataSource = drill.DataSource;
							
							this.component.SetProperty("ChartType", drill.ChartType);

							// Cancel was already checked right after Drill, before the data source
							// and chart type changed.
							if ( drill.DrillDown is IDrillDown2)
							{
								IDrillDown2 drill2 = (IDrillDown2) drill.DrillDown;
								if (drill2.Cancel)
								{
									break;
								}
								drill2.PostDrill( ddID.Row, ddID.Column, 
									drill.ChartType, drill.DataSource );
							}


							// Only the first element that matches both row and column is used.
							break;
						}
						++iterator;
					}
				}
			}
		}

		/// <summary>
		/// textual description of the Drill-Down Hierarchies.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			if ( null == this._drillElements )
				return "none";

			return _drillElements.Length + " - element(s)";
		}

		/// <summary>
		/// Causing a jump up the hierarchy.
		/// </summary>
		/// <returns>false if no higher-level hierarchies exist.</returns>
		public bool DrillBack( )
		{
			// On an empty stack nothing happens and the method returns false.
			if ((this.Ancestors.Count > 0))
			{
				DrillDownAppearance.RestorableContext rCtx 
					= this.Ancestors.Pop( ) as DrillDownAppearance.RestorableContext;

				rCtx.RestoreTo( this );

				return true;
			}
			return false;
		}

		/// <summary>
		/// Access to all hierarchies levels, excluding the control current view.
		/// </summary>
		[Browsable(false), LocalizedDescription("SR_270")]
		public DrillElement[] DrillElements
		{
			get
			{
				return _drillElements;
			}
			set
			{
				_drillElements = value;
				// Non-empty elements turn drill-down on, but null or empty elements never turn it
				// off.
				if (null != value && value.Length > 0)
					Enabled = true;
				UpdateAll(false, true);
			}
		}
		/// <summary>
		/// Retrieves or applies a state of Drill Down to the chart.
		/// </summary>
		[LocalizedDescription("SR_271")]
		public bool Enabled
		{
			get
			{
				return _lkupEnabledFlags[_enabled];
			}
			set
			{
				if (_lkupEnabledFlags[_enabled] == value)
					return;
				// Flips 0 to 1 and 1 to 0. The early return above makes sure it flips only when
				// the requested value actually differs from the current one.
				_enabled = ~_enabled & 1;
				_drillEh = _lkupEnabledHandlers[_enabled];
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Returns a handler to have the drill-down of chart model.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), LocalizedDescription("SR_272")]
		public DrillDownEventHandler DrillDownHandler { get { return this._drillEh; } }

		/// <summary>
		/// Controls the display of a display button of the drill-down interface.
		/// </summary>
		[LocalizedDescription("SR_273")]
		public bool ShowButton
		{
			get
			{
				return _showButton;
			}
			set
			{
				_showButton = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Has the hierarchy depth reach.
		/// </summary>
		[Browsable(false), LocalizedDescription("SR_274")]
		public int Depth { get { return this._ancestors.Count; } }
	}
}
