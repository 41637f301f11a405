using System;
using System.Runtime.InteropServices;


namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// BrowsableFieldAttribute is used at design-time to determine if a field is visible in grids such as the Property Grid (for .NET environments)
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	[ComVisible(true)]
	public class BrowsableFieldAttribute : Attribute
	{
		/// <summary>
		/// Returns a value as to whether a field is visible or not
		/// </summary>
		private bool browsable = true;
		/// <summary>
		/// Returns whether a field is browsable or not
		/// </summary>
		/// <param name="browsable">True if the field is visible, otherwise false</param>
		public BrowsableFieldAttribute(bool browsable)
		{
			this.browsable = browsable;
		}

		#region Default, Yes, No

		private static BrowsableFieldAttribute _Default;
		private static BrowsableFieldAttribute _No;
		private static BrowsableFieldAttribute _Yes;


		/// <summary>
		/// _Yes and _No must be created before _Default reads Yes, or Default would be null.
		/// </summary>
		static BrowsableFieldAttribute()
		{
			_Yes = new BrowsableFieldAttribute(true);
			_No = new BrowsableFieldAttribute(false);

			_Default = Yes;
		}

		/// <summary>
		/// Returns the default attribute value.
		/// </summary>
		public static BrowsableFieldAttribute Default
		{
			get
			{
				return _Default;
			}
		}

		/// <summary>
		/// Returns an attribute marking a field as not browsable.
		/// </summary>
		public static BrowsableFieldAttribute No
		{
			get
			{
				return _No;
			}
		}

		/// <summary>
		/// Returns an attribute marking a field as browsable.
		/// </summary>
		public static BrowsableFieldAttribute Yes
		{
			get
			{
				return _Yes;
			}
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Overrides the Object.Equals() method to test for Equality of Default field.
		/// </summary>
		/// <param name="obj">Object to Compare Equality.</param>
		/// <returns>True if the compared objects are equal, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			if (obj == this) 
			{
				return true;
			}

			BrowsableFieldAttribute attr = obj as BrowsableFieldAttribute;
			if (attr != null)
			{
				// Equality depends only on the flag, so any two instances with the same value are
				// equal and hash alike.
				return attr.Browsable == browsable;
			}

			return false; 
		}

		/// <summary>
		/// Overrides the Object.GetHashCode() to create a HashCode value for the object.
		/// </summary>
		/// <returns>Returns the HashCode value of the object.</returns>
		public override int GetHashCode()
		{
			return browsable.GetHashCode();	
		}
		
		/// <summary>
		/// Returns a boolean as whether the object is default.
		/// </summary>
		/// <returns>Returns a boolean as whether the object is default.</returns>
		public override bool IsDefaultAttribute()
		{
			// Default is Yes, so an attribute is default exactly when it marks the field
			// browsable.
			return Equals(BrowsableFieldAttribute.Default);
		}

		#endregion

		#region Properties
		
		/// <summary>
		/// Returns a boolean as whether the field is browsable.
		/// </summary>
		public bool Browsable
		{
			get
			{
				return browsable;
			}
		}
		
		#endregion		
	}
}
