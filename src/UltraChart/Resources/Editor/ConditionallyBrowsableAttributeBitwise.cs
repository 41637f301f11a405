using System;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Extends the abstract base class, <seealso cref="Infragistics.UltraChart.Resources.Editor.ConditionallyBrowsableAttribute">ConditionallyBrowsableAttribute</seealso>, to 
	/// provide bitwise versions of the Equals() and GetHashCode() methods. 
	/// </summary>
	[ComVisible(true)]
	public abstract class ConditionallyBrowsableAttributeBitwise : ConditionallyBrowsableAttribute
	{
		#region Overrides
		
		#region Equals -OVERRIDE

		/// <summary>
		/// <p class="body"> Provides member level access for defining bitwise checks between a compared
		/// class and its default class. IF bitwise value == 0, returns false.
		/// </p>
		/// </summary>
		/// <param name="obj">Object to perform comparison against.</param>
		/// <returns> True if the compared objects are equal, false otherwise. </returns>
		public override bool Equals(object obj)
		{
			if (obj == this) 
			{
				return true;
			}

			ConditionallyBrowsableAttributeBitwise attr = obj as ConditionallyBrowsableAttributeBitwise;
			if (attr != null)
			{
				if (attr == DefaultValue)
				{
					return true;
				}
				// Equal means at least one flag is shared; for example 0b0101 and 0b0100 share bit
				// 2 and are equal, while 0b0001 and 0b0100 are not. A value of 0 is never equal to
				// anything except through the default or identity checks.
				return ((this.BitWiseValue & attr.BitWiseValue) > 0);
			}

			return false; 
		}
		#endregion
		
		#region GetHashCode -OVERRIDE
		/// <summary>
		/// <p class="body"> Provides member level access for creating hash codes for the current instance. </p>
		/// </summary>
		/// <returns> The hash code of the current instance's value. </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion

		#endregion

		#region BitWiseValue
		/// <summary>
		/// <p class="body"> Returns the attribute value as an integer for bitwise comparisons. </p>
		/// </summary>
		public int BitWiseValue
		{
			get
			{
				// This unboxes directly to int, so it throws if Value is null or an enum with a
				// different underlying type.
				return (int)Value;
			}
		}
		#endregion
	}
}
