/*
 * A flow element with no settings whose only distinguishing feature is its type, FlowColumnBreak;
 * a visitor handles it as a leaf, calling Process and then Exit.
 */
namespace Infragistics.Documents.Report.Flow
{
    using System;

    internal class FlowColumnBreak : Element
    {
        public FlowColumnBreak(Report report)
            : base(report)
        {
        }

        public override void Process(Visitor visitor)
        {
            visitor.Process(this);
            visitor.Exit(this);
        }

        public override ElementType Type
        {
            get
            {
                return ElementType.FlowColumnBreak;
            }
        }
    }
}
