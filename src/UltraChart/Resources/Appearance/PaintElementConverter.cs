/*
 * Describes a PaintElement to the designer's code serializer as a call to its parameterless
 * constructor, while every other conversion goes to the expandable-object behaviour of the base
 * class.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// PaintElementConverter.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class PaintElementConverter : System.ComponentModel.ExpandableObjectConverter 
	{
		#region CanConvertTo

		public override bool CanConvertTo (ITypeDescriptorContext context, Type destinationType) 
		{
			 // Reporting InstanceDescriptor support is what lets ConvertTo below receive this
			 // request.
			 if (destinationType == typeof (System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo (context, destinationType);
		}

		#endregion CanConvertTo
		
		#region ConvertTo

		public override object ConvertTo (ITypeDescriptorContext context,
			CultureInfo culture,
			object paintItem,
			Type destinationType)
		{
			if (destinationType != typeof (System.ComponentModel.Design.Serialization.InstanceDescriptor))                        
			{
				 return base.ConvertTo(context, culture, paintItem, destinationType);
			}

            // An empty Type array selects the parameterless constructor, so none of paintItem's
            // values go into the descriptor itself.
            ConstructorInfo ci = typeof (PaintElement).GetConstructor (
					                new Type[] {});
			// No arguments match that constructor; false marks the description incomplete, so the
			// serializer also writes the element's properties.
			InstanceDescriptor id = new InstanceDescriptor(ci,
															new System.Collections.ArrayList(),
															false);
			return id;
			
		}
		#endregion ConvertTo
        }
}
