/*
 * Marks a forced page break in the report's element tree. Measuring it in Normal mode returns
 * PageBreak, and in the flush modes it returns Ok and adds nothing; visiting it calls Process and
 * then Exit.
 */
using System;

using Infragistics.Documents.Report.Projection;

namespace Infragistics.Documents.Report
{
    class PageBreak : Element
    {
        public PageBreak(Report report)
            : base(report)
        {
        }

        public override MeasureResult Measure(Composition composition, Infragistics.Documents.Graphics.IGraphics graphics, MeasureMode mode)
        {
            _state = MeasureState.End;

            if (mode == MeasureMode.Normal)
            {
                return MeasureResult.PageBreak;
            }
            else
            {
                return MeasureResult.Ok;
            }
        }

        public override void Process(Visitor visitor)
        {
            // It has no children, so Exit follows Process directly, keeping the same enter and
            // exit pairing that container elements use.
            visitor.Process( this );
            visitor.Exit( this );
        }

        public override ElementType Type
        {
            get { return ElementType.PageBreak; }
        }
    }
}
