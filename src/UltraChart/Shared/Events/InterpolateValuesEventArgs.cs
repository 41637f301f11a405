using System;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Summary description for InterpolateValuesEventArgs.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class InterpolateValuesEventArgs : EventArgs 
	{
		#region  member variables

		/// <summary>
		/// The values and the null indices are separate, so handlers must keep the indices within
		/// the values array.
		/// </summary>
		private Array _values;
		private int[] _nullValueIndices;
		private System.Type _type;
        
		#endregion  member variables


		#region  properties

		/// <summary>
		/// Gets or sets the data to be used to fill the scale
		/// </summary>
		public Array Values
		{
			get 
			{
				return _values;
			}
            set
            {
                _values = value;
            }
		}

		/// <summary>
		/// Gets or sets the indices of the null values in the data
		/// </summary>
		public int[] NullValueIndices
		{
			get 
			{
				return _nullValueIndices;
			}
            set 
            {
                _nullValueIndices = value;
            }
		}

		/// <summary>
		/// Gets or sets the type of the grid item being processed
		/// </summary>
		/// <value>The type.</value>
		public Type Type
		{
			get
			{
				return _type;
			}
            set 
            {
                // Type of the grid item; it stays null until it is set.
                _type = value;
            }
		}
		#endregion  properties


		/// <summary>
		/// Initializes a new instance of the <see cref="InterpolateValuesEventArgs"/> class.
		/// </summary>
		public InterpolateValuesEventArgs()
		{
		}
	}
}
