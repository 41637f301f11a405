using System;
using System.Globalization;
namespace Infragistics.Shared
{
	/// <summary>
	/// Use to specify a property page attribute in a designer class to display as a tab in the grid.
	/// This class cannot be inherited.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	internal sealed class UncustomizedPropertyPageAttribute : UltraPropertyPageAttribute
	{
		#region Constructor

		/// <summary>
		/// Specifies the name of the page and the type of the control that this page belongs to.
		/// </summary>
		/// <param name="tabCaption">This is the caption to use to show in the tab.</param>
		/// <param name="ultraPropControlType">Type of the control.</param>
		public UncustomizedPropertyPageAttribute( string tabCaption, Type ultraPropControlType ) : base( tabCaption, ultraPropControlType )
		{
		}

		/// <summary>
		/// Specifies the name of the page and the type of the control that this page belongs to.
		/// </summary>
		/// <param name="tabCaption">This is the caption to use to show in the tab.</param>
		/// <param name="ultraPropControlType">The string representation of the assembly qualified type name of the control.</param>
		public UncustomizedPropertyPageAttribute( string tabCaption, string ultraPropControlType ) : base( tabCaption, ultraPropControlType )
		{
		}

		#endregion //Constructor

		#region TabCaption

		/// <summary>
		/// Returns the uncustomized caption of the tab.
		/// </summary>
		public override string TabCaption 
		{
			// Overriding only the getter keeps the caption stored by the base constructors; the
			// lookup runs on every read, not once at construction.
			get 
			{ 
				// The null culture is cast to CultureInfo so the call binds to the overload taking
				// a culture rather than another overload with a reference-type first parameter.
				// The base caption is passed through unchanged in meaning, so the tab shows its
				// built-in text instead of any customized replacement.
				return StringResources.GetUncustomizedString( (CultureInfo)null, base.TabCaption );
			}
		}

		#endregion //TabCaption
	}
}
