/*
 * Abstract unit whose Type is UnitType.Separator for every subclass that does not override it. The
 * kind of separator is exposed separately through ISeparator.
 */
using System;


using Infragistics.Documents.Report.Text;

namespace Infragistics.Documents.Report.Text.Blocks
{
	#region Separator Class

	internal abstract class Separator : Unit
	{
		#region Constructor

		public Separator( Style style, Hyperlink hyperlink )
			: base( style, hyperlink )
		{
		}

		#endregion Constructor

		#region Type

		public override UnitType Type
		{
			get { return UnitType.Separator; }
		}

		#endregion Type
	} 

	#endregion Separator Class
}
