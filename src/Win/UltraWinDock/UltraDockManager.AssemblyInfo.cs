using System.Collections;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;

namespace Infragistics.Win.UltraWinDock
{
	#region UltraWinDockAssemblyStyleInfo Class

	/// <summary>The <see cref="Infragistics.Win.AppStyling.Definitions.AssemblyStyleInfo"/> object for the assembly.</summary>	
	[System.Runtime.InteropServices.ComVisible(true)]
	public class UltraWinDockAssemblyStyleInfo : Infragistics.Win.AppStyling.Definitions.AssemblyStyleInfo
	{
		#region UltraWinDockAssemblyStyleInfo Constructor
		
		/// <summary>Initializes a new instance of the <see cref="UltraWinDockAssemblyStyleInfo"/> class.</summary>
		public UltraWinDockAssemblyStyleInfo( )
		{
		}

		#endregion	// UltraWinDockAssemblyStyleInfo Constructor

		#region Base Class Override Methods

		#region GetRoles

		/// <summary>Returns an array of <see cref="Infragistics.Win.AppStyling.Definitions.UIRoleDefinition"/> objects defining the set of UIRoles.</summary>
		/// <returns>Returns an array of <see cref="Infragistics.Win.AppStyling.Definitions.UIRoleDefinition"/> objects defining the set of UIRoles.</returns>
		public override Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] GetRoles()
		{
			return StyleUtils.GetRoleDefinitions();
		}

		#endregion //GetRoles

		#region GetComponents

		/// <summary>Returns an array of <see cref="Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition"/> objects defining the set of the Infragistics NetAdvantage for Windows Forms components and the <see cref="Infragistics.Win.AppStyling.UIRoleNames"/> they support.</summary>
		/// <returns>Returns an array of <see cref="Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition"/> objects defining the set of the Infragistics NetAdvantage for Windows Forms components and the <see cref="Infragistics.Win.AppStyling.UIRoleNames"/> they support.</returns>
		public override Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition[] GetComponents()
		{

			Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition ultraDockManager = new Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition( "UltraDockManager", typeof( UltraDockManager ) );
			ArrayList rolesArray = new ArrayList(  StyleUtils.GetRoleNames() );
			rolesArray.Add(Infragistics.Win.AppStyling.UIRoleNames.SpinButton);
			rolesArray.AddRange(Infragistics.Win.AppStyling.UIRoleNames.GetSpinButtonRoles(SpinButtonTypes.NextOrPreviousItem));
			ultraDockManager.RelatedRoles = (string[])rolesArray.ToArray( typeof( string ) );
			ultraDockManager.CustomProperties = StyleUtils.GetCustomProperties();
			ultraDockManager.UsesToolTips = true;
			ultraDockManager.SupportedProperties = Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties.ButtonStyle | Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties.UseOsThemes | Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties.UseFlatMode | Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties.ResolutionOrder;

			return new Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition[] { ultraDockManager };
		}

		#endregion //GetComponents

		#endregion //Base Class Override Methods
	}

	#endregion // UltraWinDockAssemblyStyleInfo Class
}
