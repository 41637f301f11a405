using System;
using Infragistics.Documents.Graphics;
using Infragistics.Documents.Report.Projection;

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Element with outer margins; MarginsResolved gives zero margins while none are set.
	/// </summary>
	internal abstract class Block : Element, IBlock
	{
		private static readonly Margins _noMargins = new Margins();

		protected Margins _margins;

		protected Block(Report report)
			: base(report)
		{
		}

		public virtual Margins Margins
		{
			get { return _margins; }
			set { _margins = value; }
		}

		public Margins MarginsResolved
		{
			get { return _margins ?? _noMargins; }
		}
	}
}
