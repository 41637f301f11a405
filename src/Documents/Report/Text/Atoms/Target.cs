/*
 * Atom that carries a ReportTarget, always with the default text style and no hyperlink, and
 * reports AtomType.Target.
 */
using System;

using Infragistics.Documents.Report.Targets;

namespace Infragistics.Documents.Report.Text.Atoms
{
	class Target : Atom
	{
		#region Private Members

		private ReportTarget _value;

		#endregion

		#region Ctor

		public Target( ReportTarget value )
			:
			base( Text.DefaultStyle, null )
		{
			_value = value;
		}

		#endregion

		#region Public Properties

		#region Type

		public override AtomType Type
		{
			get { return AtomType.Target; }
		}

		#endregion

		#region Value

		/// <summary>
		/// Returns the value passed to the constructor unchanged.
		/// </summary>
		public ReportTarget Value
		{
			get { return _value; }
		}

		#endregion

		#endregion
	}
}
