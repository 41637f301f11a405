/*
 * A width given as an absolute amount, accepted only when not negative and fixed after
 * construction because Value has no setter.
 */
namespace Infragistics.Documents.Report
{
	#region Using directives

	using System;
	using System.Runtime.InteropServices;
	
	using Infragistics.Documents;
	using Infragistics.Documents.Utils;

	#endregion Using directives

	[ComVisible( true )]
	public class FixedWidth : Width
	{
		#region Members

		private float _value;

		#endregion Members

		#region Constructors

		public FixedWidth( float value )
		{
			if ( value < 0 )
			{
				throw new ArgumentOutOfRangeException( "value", "[0.0, ...]" );
			}
			_value = value;
		}
		#endregion Constructors

		#region Properties

		#region Public

		public float Value
		{
			get
			{
				return _value;
			}
		}

		#endregion Public

		#region Internal

		/// <summary>
		/// Reports Fixed so Image.GetBounds and Image.Measure can switch on the type and cast to
		/// FixedWidth to read Value.
		/// </summary>
		internal override WidthType Type
		{
			get
			{
				return WidthType.Fixed;
			}
		}

		#endregion Internal
		#endregion Properties
	}
}
