/*
 * Unit that carries a Destination, using the default text style and no hyperlink, and reports
 * UnitType.Target.
 */
using System;

using Infragistics.Documents.Report.Projection;

namespace Infragistics.Documents.Report.Text.Blocks
{
	class Target : Unit
	{
		#region Private Members

		private Destination _destination;

		#endregion

		#region Ctor

		public Target( Destination destination )
			:
			base( Text.DefaultStyle, null )
		{
			_destination = destination;
		}

		#endregion

		#region Public Properties

		#region Destination

		/// <summary>
		/// Returns the destination given to the constructor.
		/// </summary>
		public Destination Destination
		{
			get { return _destination; }
		}

		#endregion

		#region Type

		public override UnitType Type
		{
			get { return UnitType.Target; }
		}

		#endregion

		#endregion
	}
}
