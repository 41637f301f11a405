using System;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// CompositeChartBrowsableAttribute is used at design-time to determine if a field is visible in grids such as the Property Grid (for .NET environments)
	/// </summary>
	[AttributeUsage(System.AttributeTargets.All)]
	[ComVisible(true)]
	public class CompositeChartBrowsableAttribute : Attribute
	{
		private bool browsable = true;

		/// <summary>
		/// Returns a value as to whether a field is visible or not
		/// </summary>
		/// <param name="browsable">True if the field is visible, otherwise false</param>
		public CompositeChartBrowsableAttribute(bool browsable)
		{
			this.browsable = browsable;
		}

		#region Default, Yes, No

		private static CompositeChartBrowsableAttribute _Default;
		private static CompositeChartBrowsableAttribute _No;
		private static CompositeChartBrowsableAttribute _Yes;


		/// <summary>
		/// _Yes and _No must exist before _Default reads Yes.
		/// </summary>
		static CompositeChartBrowsableAttribute()
		{
			_Yes = new CompositeChartBrowsableAttribute(true);
			_No = new CompositeChartBrowsableAttribute(false);

			_Default = Yes;
		}

		/// <summary>
		/// Returns the default attribute value.
		/// </summary>
		public static CompositeChartBrowsableAttribute Default
		{
			get
			{
				return _Default;
			}
		}

		/// <summary>
		/// Returns an attribute marking a field as not browsable.
		/// </summary>
		public static CompositeChartBrowsableAttribute No
		{
			get
			{
				return _No;
			}
		}

		/// <summary>
		/// Returns an attribute marking a field as browsable.
		/// </summary>
		public static CompositeChartBrowsableAttribute Yes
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
		/// <param name="obj">Object to Compare Equality to.</param>
		/// <returns>True if the compared objects are equal, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			if (obj == this) 
			{
				return true;
			}

			CompositeChartBrowsableAttribute attr = obj as CompositeChartBrowsableAttribute;
			if (attr != null)
			{
				// Only the flag is compared, which matches GetHashCode, so equal attributes hash
				// alike.
				return attr.Browsable == browsable;
			}

			return false; 
		}

		/// <summary>
		/// Overrides the Object.GetHashCode() to create a HashCode value for the object.
		/// </summary>
		/// <returns>Returns the HashCode of the object.</returns>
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
			// Default is Yes, so a browsable attribute counts as default and a non-browsable one
			// does not.
			return Equals(CompositeChartBrowsableAttribute.Default);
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
