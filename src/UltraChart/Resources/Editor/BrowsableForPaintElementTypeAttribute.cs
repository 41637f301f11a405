using System;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// <p class="body"> BrowsableForPaintElementTypeAttribute is used to determine if a field is exposed 
	/// in a property via the <seealso cref="Infragistics.UltraChart.Shared.Styles.PaintElementType">PaintElementType</seealso> enumeration (for .NET environments). </p>
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	[ComVisible(true)]
	public class BrowsableForPaintElementTypeAttribute : ConditionallyBrowsableAttributeBitwise
	{
		#region [public] BrowsableForPaintElementTypeAttribute(PaintElementType paintElementType): Constructor
		/// <summary>
		///  <p class="body"> This method is used to specify what bitwise values to use. </p>
		/// </summary>
		/// <param name="paintElementType"> Specifies at which locations bitwise values </param>
		public BrowsableForPaintElementTypeAttribute(PaintElementType paintElementType)
		{
			// The enum is boxed into Value; BitWiseValue later unboxes it as int.
			this.Value = (object) paintElementType;
		}
		#endregion

		/// <summary>
		/// The default allows all six paint element types, so an attribute that allows any of them
		/// overlaps it.
		/// </summary>
		private static BrowsableForPaintElementTypeAttribute _Default = new BrowsableForPaintElementTypeAttribute(PaintElementType.SolidFill | PaintElementType.Image | PaintElementType.Hatch | PaintElementType.Gradient | PaintElementType.CustomBrush | PaintElementType.Texture);

		#region DefaultValue OVERRIDE
		/// <summary>
		/// <p class="body"> Provides member level access for the representation of a ConditionallyBrowsableAttribute's default value. In this case:
		/// 
		///    <p class=indented>PaintElementType.SolidFill</p>
		///    <p class=indented>| PaintElementType.Image</p>
		///    <p class=indented>| PaintElementType.Hatch</p>
		///    <p class=indented>| PaintElementType.Gradient</p>
		///    <p class=indented>| PaintElementType.CustomBrush</p>
		///    <p class=indented>| PaintElementType.Texture</p>
		/// </p>
		/// </summary>
		public override ConditionallyBrowsableAttribute DefaultValue
		{
			get
			{
				return BrowsableForPaintElementTypeAttribute.Default;
			}
		}
		#endregion

		#region Static Default Fields
		/// <summary>
		/// <p class="body">This property is used to provide default values for the PaintElementType enumeration. </p>
		/// </summary>
		public static BrowsableForPaintElementTypeAttribute Default
		{
			get
			{
				return _Default;
			}
		}
		#endregion
	}
}
