/*
 * Provides one shared width value whose Type is WidthType.Auto; the constructor is private and
 * only the static initializer calls it, so every caller gets the same Instance.
 */
using System;

namespace Infragistics.Documents.Report
{
	#region AutoWidth Class
	[ System.Runtime.InteropServices.ComVisible( true ) ]
	public sealed class AutoWidth : Width
	{
		#region Constructors
		static AutoWidth()
		{
			instance = new AutoWidth();
		}

		private AutoWidth()
		{}
		#endregion Constructors

		#region Properties
		public static AutoWidth Instance
		{
			get
			{
				return instance;
			}
		}

		internal override WidthType Type
		{
			get
			{
				return WidthType.Auto;
			}
		}
		#endregion Properties

		#region Member Vars
		private static readonly AutoWidth instance;
		#endregion Member Vars
	}
	#endregion AutoWidth Class
}
