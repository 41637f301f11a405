using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using System.CodeDom.Compiler;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Shared.Serialization;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Override
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[TypeConverter(typeof(ChartCollectionObjectConverter))]
	public class Override : ICloneable {

		/// <summary>
		/// PaintElement exposes the base properties needed for rendering this item.
		/// </summary>
		[LocalizedDescription( "SR_358" )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[NotifyParentProperty( true )]
		[TypeConverter( typeof( PaintElementConverter ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public PaintElement PE
		{
			get
			{
				return _pE;
			}
			set 
			{
				_pE = value;
			}
		}

		/// <summary>
		/// Determines whether the PaintElement needs to be serialized
		/// </summary>
		protected bool ShouldSerializePE() 
		{
			// Throws if PE was set to null.
			return this.PE.ShouldSerialize();
		}

		/// <summary>
		/// Resets the PaintElement to its default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPE() 
		{
			this.PE.ResetAll();
		}


		/// <summary>
		/// Gets or sets the row the override will apply to  
		/// </summary>
		/// <remarks>
		/// The -1 is an invalid row, -2 is the wildcard row, which means all rows are targeted.
		/// </remarks>
		[PersistenceMode( PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[DefaultValue( -1 )]
		[LocalizedDescription( "SR_359" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public int Row
		{
			get
			{
				return _row;
			}
			set 
			{
				_row = value;
			}
		}

		/// <summary>
		/// Gets or sets the column the override will apply to  
		/// </summary>
		/// <remarks>
		/// The -1 is an invalid column, -2 is the wildcard column, which means all columns are targeted.
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[PersistenceMode( PersistenceMode.Attribute )]
		[DefaultValue( -1 )]
		[LocalizedDescription( "SR_360" )]
		[NotifyParentProperty( true )]
		public int Column
		{
			get
			{
				return _column;
			}
			set
			{
				_column = value;
			}
		}

		/// <summary>
		/// Gets or sets whether this override should be applied
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[PersistenceMode( PersistenceMode.Attribute )]
		[LocalizedDescription( "SR_361" )]
		[DefaultValue( true )]
		[NotifyParentProperty( true )]
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set 
			{
				_enabled = value;
			}
		}

		#region implementation

		/// <summary>
		/// Apply the override to a scene graph
		/// </summary>
		/// <param name="scene">the scene graph to apply the effect to</param>
		internal void Apply ( SceneGraph scene ) {

			// Each primitive gets the override's PE when its row and column match.
			foreach( Primitive p in scene ) {

				// apply the paint element
				if( Match(p) ) {
					// Legend items get a copy with their own stroke width kept, so legend outlines
					// keep their width; legend text is left untouched.
					if (p.Path != null && p.Path.IndexOf("Legend") >= 0) {
						if (p is Text) continue;
						PaintElement pe = p.PE;
						p.PE = this.PE.Clone();
                        p.PE.StrokeWidth = pe.StrokeWidth; //preserver the original stroke width
					} else {
						// Other matched primitives share this same PaintElement instance, so later
						// edits to PE reach all of them.
						p.PE = this.PE;
					}
				}

				// in case primitive has points
				DataPoint[] pts = null;
				if ( p is PointSet )
					pts = ((PointSet)p).points;
				else if ( p is Polyline )
					pts = ((Polyline)p).points;

				// apply point PE in case all points in the primitive matches
				if ( pts != null && pts.Length > 0 ) {
					// The primitive itself takes the PE only when every one of its points matches;
					// a partial match styles just those points.
					bool applied = true;
					foreach( DataPoint pt in pts ) {
						if ( Match( pt ) ) {
							pt.PE = this.PE;
						} else {
							applied = false;
						}
					}
					if ( applied )
						p.PE = this.PE;
				}
			}
		}

		private bool Match( Primitive primitive ) 
		{
			// An undefined row or column on either side never matches.
			if (primitive != null
				&& this.Row != CoreResources.ROW_COLUMN_UNDEFINED
				&& this.Column != CoreResources.ROW_COLUMN_UNDEFINED
				&& primitive.Row != CoreResources.ROW_COLUMN_UNDEFINED
				&& primitive.Column != CoreResources.ROW_COLUMN_UNDEFINED)
			{
				// The wildcard on either the override or the primitive matches any row, and the
				// same holds for columns.
				if (Row == primitive.Row || Row == CoreResources.ROW_COLUMN_ALL || primitive.Row == CoreResources.ROW_COLUMN_ALL) {
					if (Column == primitive.Column || Column == CoreResources.ROW_COLUMN_ALL || primitive.Column == CoreResources.ROW_COLUMN_ALL)
                    {
                        // Candle chart primitives are never overridden even when row and column
                        // match.
                        return primitive.Chart != ChartType.CandleChart;
                    }
				}
			}
			return false;
		}

		#endregion implementation

		#region ICloneable implementation

		object ICloneable.Clone () 
		{
			return this.Clone();
		}

		/// <summary>
		/// Clone this override class
		/// </summary>
		/// <returns>a deep copy</returns>
		public Override Clone () 
		{
			// The PaintElement is cloned so the copy does not share it.
			Override newObj = new Override();
			newObj.Row = Row;
			newObj.Column = Column;
			newObj.PE = PE == null ? null : PE.Clone();
			newObj.Enabled = Enabled;
			return newObj;
		}

		#endregion ICloneable implementation

		public override string ToString() 
		{
			// For row 2 and column -2 this gives "Override {2,-2}".
			return "Override {"+Row+","+Column+"}";
		}

		#region implementation

		/// <summary>
		/// Defaults give an enabled override whose row and column are undefined, so it matches
		/// nothing until both are set.
		/// </summary>
		private PaintElement _pE = new PaintElement();
		private int _row = CoreResources.ROW_COLUMN_UNDEFINED;
		private int _column = CoreResources.ROW_COLUMN_UNDEFINED;
		private bool _enabled = true;

		#endregion implementation
    }
}
