/*
 * Panel used as per-page stationery. Repeat, true by default, makes AddPage append it to the page
 * sequence again so it recurs. Process visits the panel, then each of its elements, then exits.
 */
using System;

namespace Infragistics.Documents.Report.Section
{
	internal class Stationery : Panel, IStationery
	{
		private bool _repeat;
		public Stationery(Report report)
			: base(report)
		{
			_repeat = true;
		}

		public bool Repeat
		{
			get { return _repeat; }
			set { _repeat = value; }
		}

		public override void Process(Visitor visitor)
		{
			visitor.Process(this);
			foreach (Element element in _content)
			{
				element.Process(visitor);
			}
			visitor.Exit(this);
		}

		public override ElementType Type
		{
			get { return ElementType.Stationery; }
		}
	}
}
