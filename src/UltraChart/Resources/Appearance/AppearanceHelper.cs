/*
 * Base for appearance objects that live in a named property of a parent appearance.
 * UpdateParentProperty writes the helper back into that property by reflection or, with no parent,
 * invalidates the chart component. The parent and property name come from a constructor,
 * Initialize or the setters, and must be in place before an update.
 */
using System;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using System.Reflection;
using System.Runtime.InteropServices;
namespace Infragistics.UltraChart.Resources.Appearance
{
	[ComVisible(true)]
	public abstract class AppearanceHelper : ChartAppearance
	{
		protected ChartAppearance parentAppearance;
		protected string appearanceProperty;

		#region ParentAppearance

		public ChartAppearance GetParentAppearance()
		{
			return this.parentAppearance;
		}

		#endregion ParentAppearance

		#region Constructor

		// constructor
		public AppearanceHelper()
		{
			this.Initialize( null, "" );
		}

		/// <summary>
		/// Every constructor routes through here; the parameterless one leaves a null parent and an
		/// empty property name.
		/// </summary>
		public void Initialize( ChartAppearance parent, string propertyName )
		{
			this.parentAppearance = parent;
			this.appearanceProperty = propertyName;
		}

		public AppearanceHelper( ChartAppearance parent, string propertyName )
		{
			this.Initialize( parent, propertyName );
		}

		public AppearanceHelper( ChartAppearance parent, string propertyName, IChartComponent component )
			:base( component )
		{
			this.Initialize( parent, propertyName );
		}

		#endregion Constructor

		public void SetParentAppearance( ChartAppearance parent )
		{
			this.parentAppearance = parent;
		}

		public void SetParentProperty( string propertyName )
		{
			// Null is rejected with a localized message, while an empty name is accepted.
			if ( !( propertyName == null) )
			{
				this.appearanceProperty = propertyName;
				return;
			}
			throw new ArgumentNullException( "propertyName", string.Format( SR.GetString( "SR_203" ), "SetParentProperty" ) );
		}
		
		/// <summary>
		/// Returns true when noUpdate is set (nothing is written) or when the parent's property was
		/// found and set. Returns false when the parent has no property of that name, or when there
		/// is no parent, after invalidating the component if one exists. A null name, an ambiguous
		/// property match, or a SetValue that rejects this helper are rethrown with localized
		/// messages.
		/// </summary>
		internal bool UpdateParentProperty()
		{
			if (this.noUpdate)
				return true;
			if ( this.parentAppearance != null )
			{
				PropertyInfo propInfo = null;
				try
				{
					propInfo = this.parentAppearance.GetType().GetProperty( this.appearanceProperty );
				}
				catch ( ArgumentNullException )
				{
					throw new ArgumentNullException( "appearanceProperty", SR.GetString( "SR_204" ) );
				}
				catch ( AmbiguousMatchException exc )
				{
					throw new AmbiguousMatchException( string.Format( SR.GetString( "SR_205" ), this.appearanceProperty, this.parentAppearance.GetType().Name ), exc );
				}
				if ( propInfo != null )
				{
					try
					{
						propInfo.SetValue( this.parentAppearance, this, null );
					}
					catch ( ArgumentException )
					{
						throw new ArgumentException( string.Format( SR.GetString( "SR_206" ), this.appearanceProperty ), "appearanceProperty" );
					}
					return true;
				}
			}
			else if ( this.ChartComponent != null )
			{
				this.ChartComponent.Invalidate( CacheLevel.LayerLevelCache );
			}
			return false;
		}
	}
}
