using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// This Appearance Object is a subclass of PaintElement. <see cref="PaintElement"/>
	/// Mostly, this object is used to customize ChartArea and ChartArea3D.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This object allows to specify the customized PaintElements.
	/// A parent's background is a mixture of all the PaintElement.
	/// </para>
	/// <para class="body">
	/// A subclass of Appearance Object should have at least two PaintElements.
	/// </para>
	/// </remarks>
	[ ComVisible(true) ]
	public class SkinAppearance : ChartAppearance, ICloneable
	{
		private PaintElementCollection _PEs = null;
		private bool _ApplyRowWise = true;

		/// <summary>
		/// Starts as an empty array, never null, so ToString reports a count by default.
		/// </summary>
		private PaintElement[] _PaintElement = new PaintElement[0];   

		/// <summary>
		/// SkinAppearance constructor
		/// </summary>
		/// <param name="component">A chart component.</param>
		public SkinAppearance(IChartComponent component) : base(component)
		{
			// The collection is created at once; the PEs getter also rebuilds it lazily if the
			// field is null.
			this._PEs = new PaintElementCollection(component);
		}   


		#region ApplyRowWise
		/// <summary>
		/// Gets or sets a value that determines paint directions when multiple paint elements are present. 
		/// </summary>
		/// <value>The default is true.  When true, the paint elements are painted horizontally; else, when false, the paint elements are painted vertically.</value>
		/// <remarks>
		/// <para class="body">
		/// This property is effected only when there are more than one paint element.
		/// </para>
		/// <para class="code">
		/// ChartArea1.SkinAppearance1.ApplyRowWise = false;<br />
		/// ChartArea1.SkinAppearance1.PEs.Add(pe1);<br />
		/// ChartArea1.SkinAppearance1.PEs.Add(pe2);<br />
		/// ChartArea1.SkinAppearance1.PEs.Add(pe3);<br />
		/// ChartArea1.SkinAppearance1.PEs.Add(pe4);<br />
		/// </para>
		/// </remarks>
		[ DefaultValue (true) ]
		[ LocalizedDescription("SR_268") ]
		public bool ApplyRowWise
		{
			get { return _ApplyRowWise; }
			set	
			{ 
				_ApplyRowWise = value;

				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the ApplyRowWise has to be serialized.
		/// </summary>
		/// <returns>Returns true, if the value of ApplyRowWise is not the same as the default value (true).</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializeApplyRowWise()
		{
			return _ApplyRowWise != true;
		}

		/// <summary>
		/// Resets the ApplyRowWise.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public void ResetApplyRowWise()
		{
			// Writes the field directly, so unlike the setter no redraw is triggered.
			_ApplyRowWise = true;
		}
		#endregion ApplyRowWise

		/// <summary>
		/// SkinAppearance ToString()
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// The count comes from the PEs collection, not from the obsolete array; only a null
			// array gives "none".
			if (_PaintElement != null)
				return this.PEs.Count + " - element(s)";
			else
				return "none";
		}

		#region PEs
		/// <summary>
		/// Gets or sets one or more <see cref="PaintElement"/> objects. 
		/// </summary>
		[ LocalizedDescription("SR_269") ]
		[ NotifyParentProperty(true) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		[ Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty ) ]
		[ Editor( "Infragistics.UltraChart.Resources.Editor.PaintElementCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor) ) ]
		public PaintElementCollection PEs
		{
			get
			{
				// Lazy fallback so the collection is never returned as null.
				if (this._PEs == null)
					this._PEs = new PaintElementCollection(component);

				return this._PEs;
			}
		}

		/// <summary>
		/// Indicates whether the PaintElements has to be serialized.
		/// </summary>
		/// <returns>Returns true, if PaintElements exist in this object.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializePEs() 
		{
			// The collection is written only when it holds at least one element; an empty
			// collection counts as the default.
			return (this.PEs != null && this.PEs.Count > 0);
		}

		/// <summary>
		/// Resets PEs.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public void ResetPEs()
		{				
			this.PEs.Clear();
		}
		#endregion PEs
		#region GetElements

		/// <summary>
		/// This is for internal use, and is obsolete soon.  Please use PEs [PaintElementCollection]'s API instead of [PaintElements].
		/// </summary>
		/// <returns></returns>
		public PaintElementCollection GetElements()
		{
			return PEs;
		}

		#endregion GetElements

		#region PaintElement
		/// <summary>
		/// Gets or sets one or more <see cref="PaintElement"/> objects. 
		/// </summary>
		[ LocalizedDescription("SR_269") ]
		[ Browsable (false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Obsolete("PaintElement [the array] is obsolete.  Please use PEs [the collection] instead.") ]
		public PaintElement[] PaintElement
		{
			get	{ return _PaintElement; }
			set	
			{
				// The old array setter mirrors its elements into PEs. Older code that assigns the
				// array and newer code that reads the collection therefore see the same elements.
				_PaintElement = value;

				// The collection is emptied first, so assigning null or an empty array leaves no
				// paint elements at all.
				PEs.Clear();

				if (value != null && value.Length > 0)
				{
					foreach( PaintElement pe in value )
					{
						PEs.Add( pe );
					}
				}

				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the PaintElementArr has to be serialized.
		/// </summary>
		/// <returns>Returns true, if PaintElements exist in this object.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		protected bool ShouldSerializePaintElement() 
		{
			return (_PaintElement != null && _PaintElement.Length > 0);
		}

		/// <summary>
		/// Resets PaintElement.
		/// </summary>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public void ResetPaintElement()
		{
			// Only the array is reset; elements already copied into PEs stay until ResetPEs is
			// called.
			_PaintElement = new PaintElement[0];
		}
		#endregion PaintElement

		#region ShouldSerialize & Reset

		/// <summary>
		/// Determines if the Appearance object has been changed (that is, if it needs to be serialized).
		/// </summary>
		/// <returns>true if the object has changed from the default settings; otherwise, false.</returns>
		[ EditorBrowsable (EditorBrowsableState.Never) ]
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeApplyRowWise()
				|| this.ShouldSerializePaintElement()
				|| this.ShouldSerializePEs();
		}

		#endregion ShouldSerialize & Reset

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Creates a copy of this Appearance object.
		/// </summary>
		/// <returns>A new object that is a copy of this Appearance object </returns>
		public SkinAppearance Clone() 
		{
			SkinAppearance skin = new SkinAppearance(component);

			// Set through the property, so the new skin runs a redraw right away.
			skin.ApplyRowWise = this.ApplyRowWise;

			// The fresh collection should already be empty, but it is cleared anyway before
			// copying.
			skin.PEs.Clear();

			foreach( PaintElement pe in this.PEs )
			{
				// The PaintElement references are added as they are, so the clone and the original
				// share the same element objects.
				skin.PEs.Add( pe );
			}

			return skin;
		}
		#endregion ICloneable Members    
	}
}
