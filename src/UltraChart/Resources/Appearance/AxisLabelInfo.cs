using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Holds the text primitive of an axis label and the data value it represents.
	/// </summary>
	[ComVisible(true)]	
	public class AxisLabelInfo : System.ICloneable
	{
		#region TextPrimitive

		private Infragistics.UltraChart.Core.Primitives.Text _TextPrimitive;

		/// <summary>
		/// Returns/sets the Text that the label represents.
		/// </summary>
		public virtual Infragistics.UltraChart.Core.Primitives.Text TextPrimitive
		{
			get
			{
				return this._TextPrimitive;
			}
			set
			{
				this._TextPrimitive = value;
			}
		}
        #endregion //TextPrimitive
		
        #region ValueToMap

		private object _ValueToMap;

        /// <summary>
        /// Returns/sets the data value the label represents.
        /// </summary>
        public virtual object ValueToMap
		{
			get
			{
				return this._ValueToMap;
			}
			set
			{
				this._ValueToMap = value;
			}
		}
        #endregion //ValueToMap

        #region ICloneable

		object ICloneable.Clone()
		{
			return this.Clone();
		}
        #endregion //ICloneable

        #region Clone
		/// <summary>
		/// Creates a deep copy of the current <see cref="AxisLabelInfo"/> instance.
		/// </summary>
		public virtual AxisLabelInfo Clone()
		{
			AxisLabelInfo newLI = new AxisLabelInfo();
			// The text primitive is cloned only when present; the copy otherwise keeps null.
			if (this.TextPrimitive != null)
				newLI.TextPrimitive = this.TextPrimitive.Clone();

			// ValueToMap is assigned by reference, so a mutable data object is shared between the
			// original and the copy.
			newLI.ValueToMap = this.ValueToMap;

			return newLI;
		}


        #endregion //Clone
	}
}
