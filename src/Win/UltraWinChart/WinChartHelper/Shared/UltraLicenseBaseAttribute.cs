using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinChart.WinChartHelper.Shared
{
	/// <summary>
	/// UltraLicenseBaseAttribute is the base for attributes which describe what licenses
	/// would license the current component.
	/// </summary>
	[AttributeUsageAttribute( AttributeTargets.Class )]
	[ComVisibleAttribute(true)]

	[ EditorBrowsable(EditorBrowsableState.Never) ]
	public abstract class UltraLicenseBaseAttribute : Attribute
	{
		/// <summary>
		/// Filled on first use of AllProducts and not rebuilt afterwards.
		/// </summary>
		private string componentName;
		private System.Collections.ArrayList products;
		
		/// <summary>
		/// Constructor for UltraLicenseAttribute.  componentName is the name of the component who is requesting
		/// a license.
		/// </summary>
		/// <param name="componentName">Name of the component requesting the Ultra License</param>
		protected UltraLicenseBaseAttribute( string componentName )
		{
            // Only subclasses that pass HasSamePublicKey may be built; any other type throws
            // NotSupportedException.
            if (false == global::Infragistics.Win.UltraWinChart.WinChartHelper.DisposableObject.HasSamePublicKey(this.GetType()))
                throw new NotSupportedException(global::Infragistics.UltraChart.Resources.SR.GetString("LE_NotSupportedException_17"));

			this.componentName = componentName;
		}
		
        /// <summary>
		/// Returns the Component Name portion of the Product Name (for License Checking)
		/// </summary>
		public string ComponentName
		{
			get
			{
				return componentName;
			}
		}

        /// <summary>
        /// LicensedWithProducts returns an array of UltraLibraryInfo structures which control licensing.
        /// </summary>
        public abstract UltraProductInfoBase[] LicensedWithProducts
        {
            get;
        }

		/// <summary>
		/// Returns a new array on each call, built from the list that is filled on the first call.
		/// </summary>
		internal UltraProductInfoBase[] AllProducts
		{
			get
			{
				if ( null == products )
				{
					products = new ArrayList( 3 );
					this.LoadProductArray();
				}

				return (UltraProductInfoBase[])products.ToArray( typeof( UltraProductInfoBase ) );
			}

		}


		/// <summary>
		/// Creates an array of UltraLibaryProductInfo objects in respect to the base license within LicensedWithProducts + NewerVersion.
		/// </summary>
		private void LoadProductArray()
		{
			// first add the base list, all base items must have
			// NewerVersion support

			UltraProductInfoBase[] ourProducts = this.LicensedWithProducts;

			if ( null == ourProducts || ourProducts.Length == 0 )
				return;

			// iterate over tools
			foreach ( UltraProductInfoBase p in ourProducts )
			{
				// if it is not supported, goodie, just add and skip
				if ( !( p is UltraProductInfo ) )
				{
					products.Add( p );
					continue;
				}

                // otherwise handle it
                UltraProductInfo productInfo = (UltraProductInfo)p;

                //Cast and add
                products.Add(productInfo);

                //If we have newer products, add them too.
                UltraProductInfoBase[] newerProducts = productInfo.AllNewerProducts;

                if (null != newerProducts && newerProducts.Length > 0)
                    products.AddRange(newerProducts);
            }
		} 

	}
}
