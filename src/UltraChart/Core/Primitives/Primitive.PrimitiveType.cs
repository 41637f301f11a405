namespace Infragistics.UltraChart.Core.Primitives
{
	public partial class Primitive
	{
		/// <summary>
		/// Capability bits that tell where a primitive came from.
		/// </summary>
		public sealed class PrimitiveType
		{
			private PrimitiveType() { }

			/// <summary>
			/// The primitive was added by user code while the scene graph was filled, not by a
			/// chart layer; effects leave such primitives alone.
			/// </summary>
			public const PCaps UserCreated = (PCaps)64;
		}
	}
}
