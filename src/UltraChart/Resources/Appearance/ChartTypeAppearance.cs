/*
 * Abstract base for chart-type appearance settings. Its type converter lets designer code
 * serialization rebuild an instance through an InstanceDescriptor built from the parameterless
 * constructor. Subclasses report through ShouldSerialize whether they differ from their defaults,
 * and extend CopyProperties to copy their own settings.
 */
using System;
using System.Security.Permissions;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using System.Drawing.Text;
using System.Drawing.Design;
using Infragistics.UltraChart.Shared.Styles;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Resources;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Appearance
{
	#region ChartTypeAppearance Abstract Class
	[TypeConverter(typeof(ChartTypeAppearanceConverter))]
	[ComVisible(true)]
	public abstract class ChartTypeAppearance : ChartAppearance
	{
		public abstract bool ShouldSerialize();

		public ChartTypeAppearance()
		{
			
		}
		public ChartTypeAppearance(IChartComponent component)
			:base(component)
		{
		}

		/// <summary>
		/// Copies all properties into the parameter object
		/// </summary>
		public virtual void CopyProperties( ChartTypeAppearance copyTo )
		{
			// Copies only the base state shared by all appearances; subclasses add their own
			// fields on top of this.
			copyTo.component = this.component;
			copyTo.dirty = this.dirty;
			copyTo.noUpdate = this.noUpdate;
		}

		public override string ToString()
		{
			return SR.GetString( "SR_61" );
		}

		#region CreateInstanceDescriptor

		protected virtual InstanceDescriptor CreateInstanceDescriptor()
		{
			// An empty type array selects the public parameterless constructor. Passing false
			// marks the descriptor incomplete, so the serializer also emits property assignments
			// after construction.
			System.Reflection.ConstructorInfo constructorInfo = this.GetType().GetConstructor(new Type[0]);
			return new InstanceDescriptor(constructorInfo , new ArrayList().ToArray(), false);
		}

		#endregion CreateInstanceDescriptor

		#region ChartTypeAppearanceConverter

		internal class ChartTypeAppearanceConverter : ExpandableObjectConverter
		{
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
				if (destinationType == typeof(InstanceDescriptor)) {

					return true;
				}
				return base.CanConvertTo(context, destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
				if (destinationType == typeof(InstanceDescriptor))
				{
					return (value as ChartTypeAppearance).CreateInstanceDescriptor();
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}

			/// <summary>
			/// Accepts every source type; the actual conversion is left to the base
			/// ExpandableObjectConverter.
			/// </summary>
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
				return true;
			}
		} //ChartTypeAppearanceConverter
		#endregion ChartTypeAppearanceConverter
	}
	#endregion ChartTypeAppearance Abstract Class
}
