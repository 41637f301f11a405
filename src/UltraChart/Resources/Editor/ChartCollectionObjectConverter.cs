/*
 * Turns chart collection objects into an InstanceDescriptor for design-time code serialization,
 * and leaves every other target type to the base TypeConverter. CanConvertTo reports
 * InstanceDescriptor as a supported target, and ConvertTo hands that case to the overridable
 * CreateInstanceDescriptor.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.ComponentModel.Design.Serialization;


namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// <p class="body"> This class is used to provide conversion types for collection objects. </p>
	/// </summary>
	internal class ChartCollectionObjectConverter : TypeConverter
	{
		#region ConvertTo
		public override System.Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
			{
				return(true);
			}
			return(base.CanConvertTo(context,destinationType));
		}
		protected virtual System.ComponentModel.Design.Serialization.InstanceDescriptor CreateInstanceDescriptor(Object value)
		{		   
			// An empty type array selects the public parameterless constructor.
			ConstructorInfo cons = value.GetType().GetConstructor(new System.Type[]{});
			// Passing false marks the descriptor as incomplete, so the serializer must also write
			// the object's properties after constructing it.
			return new InstanceDescriptor(cons,new object[]{},false);
		}
		public override System.Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
		{

			if (destinationType == typeof(InstanceDescriptor))
			{
				return (CreateInstanceDescriptor(value));
			}
            
			return(base.ConvertTo(context, culture, value, destinationType));
		}
		#endregion
	}
}
