using System;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// WinBrowsableAttribute is used at design-time to determine if a field is visible in grids such as the Property Grid (for .NET environments)
	/// </summary>
	[AttributeUsage(System.AttributeTargets.All)]
	[ComVisible(true)]
	public class WinBrowsableAttribute : Attribute
	{
		private bool browsable = true;

		/// <summary>
		/// Returns a value as to whether a field is visible or not
		/// </summary>
		/// <param name="browsable">True if the field is visible, otherwise false</param>
		public WinBrowsableAttribute(bool browsable)
		{
			this.browsable = browsable;
		}

		#region Default, Yes, No

		private static WinBrowsableAttribute _Default;
		private static WinBrowsableAttribute _No;
		private static WinBrowsableAttribute _Yes;


		static WinBrowsableAttribute()
		{
			_Yes = new WinBrowsableAttribute(true);
			_No = new WinBrowsableAttribute(false);

			_Default = Yes;
		}

		/// <summary>
		/// Returns the default attribute value.
		/// </summary>
		public static WinBrowsableAttribute Default
		{
			get
			{
				return _Default;
			}
		}

		/// <summary>
		/// Returns an attribute marking a field as not browsable.
		/// </summary>
		public static WinBrowsableAttribute No
		{
			get
			{
				return _No;
			}
		}

		/// <summary>
		/// Returns an attribute marking a field as browsable.
		/// </summary>
		public static WinBrowsableAttribute Yes
		{
			get
			{
				return _Yes;
			}
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Overrides the Object.Equals() method to test for Equality of Default filed.
		/// </summary>
		/// <param name="obj">Object to Compare Equality to.</param>
		/// <returns>True if the compared objects are equal, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			if (obj == this) 
			{
				return true;
			}
            
			WinBrowsableAttribute attr = obj as WinBrowsableAttribute;
			if (attr != null)
			{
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
			return Equals(WinBrowsableAttribute.Default);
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
