/*
 * Holds a chart's annotation collection and a visibility flag. Add, remove and indexed access are
 * forwarded to a collection created on first use and bound to the owning component. Changing
 * Visible asks the component to redraw at layer cache level, and the ShouldSerialize methods let
 * designer serialization skip the defaults, which are an empty collection and Visible true.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Annotations;
using Infragistics.UltraChart.Resources;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Appearance
{
	[ComVisible(true)]
	public class AnnotationsAppearance : ChartAppearance
	{
		private AnnotationCollection _annotations;
		private bool _visible = true;

		public AnnotationsAppearance(Infragistics.UltraChart.Resources.IChartComponent component):base(component)
		{
		}

		#region Properties

		[LocalizedDescription("SR_289"), NotifyParentProperty(true),
			Editor("Infragistics.UltraChart.Resources.Editor.AnnotationCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		public AnnotationCollection Annotations
		{
			get
			{
				// Created on first access, so Annotations never returns null, and
				// ShouldSerializeAnnotations may create an empty collection just to count it.
				if (_annotations == null)
				{
					_annotations = new AnnotationCollection( this.component );
				}
				return _annotations;
			}
		}

		/// <summary>
		/// Index range checks are left to the collection.
		/// </summary>
		public IAnnotation this[ int index ]
		{
			get{ return this.Annotations[ index ]; }
			set{ this.Annotations[ index ] = value; }
		}

		[DefaultValue( true ), LocalizedDescription("SR_290"), NotifyParentProperty(true),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		public bool Visible
		{
			get{ return this._visible; }
			set
			{
				this._visible = value;
				// Without a component only the flag changes and nothing is redrawn.
				if( this.component != null ) this.component.Invalidate( Shared.Styles.CacheLevel.LayerLevelCache );
			}
		}
		#endregion

		#region Methods

		public int Add( IAnnotation annotation )
		{
			return this.Annotations.Add( annotation );
		}

		public void Remove( IAnnotation annotation )
		{
			this.Annotations.Remove( annotation );
		}

		public void RemoveAt( int index )
		{
			this.Annotations.RemoveAt( index );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize() { return this.ShouldSerializeAnnotations() || this.ShouldSerializeVisible(); }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAnnotations() { return this.Annotations.Count > 0; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeVisible() { return this.Visible == false; }

		#endregion  // Methods
	}
}
