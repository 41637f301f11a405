using System;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// <p class="body"> ConditionallyBrowsableAttribute is an abstract base class used hand designating 
	/// design-time browsability via enumeration bitwise checks (for .NET enviornments). </p>
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	[ComVisible(true)]
	public abstract class ConditionallyBrowsableAttribute : Attribute
	{
		#region Constructors
		protected ConditionallyBrowsableAttribute() 
		{
		}
		#endregion

		#region Overrides
		/// <summary>
		/// <p class="body"> Provides member level access for overridability of the Object.Equals method. </p>
		/// </summary>
		/// <param name="obj">Object to perform comparison against.</param>
		/// <returns>True if the compared objects are equal, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			if (obj == this) 
			{
				return true;
			}

			ConditionallyBrowsableAttribute attr = obj as ConditionallyBrowsableAttribute;
			if (attr != null)
			{
				// Comparing against the subclass's DefaultValue instance short-circuits to equal.
				if (attr == DefaultValue)
				{
					return true;
				}
				return (this.Value == attr.Value);
			}

			return false; 
		}
		#endregion

		#region Value Property

		/// <summary>
		/// Subclasses set this in their constructors; it stays null until they do.
		/// </summary>
		private object _value;
		/// <summary>
		/// <p class="body"> Provides access for the value that is completely determined in classes that base from this class. </p>
		/// </summary>
		public object Value
		{
			get {return _value;}
			set {_value = value;}
		}
		#endregion

		#region GetHashCode OVERRIDE
		/// <summary>
		/// <p class="body"> This method is used to obtain an index context for comparing two objects since this class is an abstract one. </p>
		/// </summary>
		public override int GetHashCode()
		{
			// Value must be non-null here, or this throws NullReferenceException.
			return this.Value.GetHashCode();
		}
		#endregion

		#region IsDefaultAttribute OVERRIDE
		/// <summary>
		/// <p class="body"> Determines whether the value of an object is equal or not equal to its default state. </p>
		/// </summary>
		/// <returns> True if the attribute value is its defaulted one, false otherwise. </returns>
		public override bool IsDefaultAttribute()
		{
			// The result depends on the subclass's Equals, which for bitwise attributes means any
			// flag overlap.
			return Equals(this.DefaultValue);
		}
		#endregion

		#region DefaultValue
		public abstract ConditionallyBrowsableAttribute DefaultValue {get;}
		#endregion
	}
}
