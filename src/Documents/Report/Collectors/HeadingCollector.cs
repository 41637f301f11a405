/*
 * Walks report elements as a visitor and turns each Text element marked with a heading level from
 * H1 to H9 into a Heading, added to the collection exposed by Headings. The Heading holds the
 * level as a number and a reference to the text. Text with any other heading value adds nothing,
 * so the collection only grows while the visitor runs.
 */
using Infragistics.Documents.Report.Headings;
using Infragistics.Documents.Report.Text;
namespace Infragistics.Documents.Report.Collectors
{
	internal class HeadingCollector : Visitor
	{
		private HeadingCollection _headings;
		public HeadingCollection Headings
		{
			get
			{
				return this._headings;
			}
		}
		public HeadingCollector()
		{
			this._headings = new HeadingCollection();
		}
		public override void Process(Infragistics.Documents.Report.Text.Text text)
		{
            TextHeading textHeading = text.Heading;
            // Each of the nine enum members maps to its own number, so H3 becomes new Heading(3,
            // text); a value outside H1 to H9 matches no case and is ignored.
            switch (textHeading)
            {
                case TextHeading.H1:
                    this._headings.Add(new Heading(1, text));
                    break;
                case TextHeading.H2:
                    this._headings.Add(new Heading(2, text));
                    break;
                case TextHeading.H3:
                    this._headings.Add(new Heading(3, text));
                    break;
                case TextHeading.H4:
                    this._headings.Add(new Heading(4, text));
                    break;
                case TextHeading.H5:
                    this._headings.Add(new Heading(5, text));
                    break;
                case TextHeading.H6:
                    this._headings.Add(new Heading(6, text));
                    break;
                case TextHeading.H7:
                    this._headings.Add(new Heading(7, text));
                    break;
                case TextHeading.H8:
                    this._headings.Add(new Heading(8, text));
                    break;
                case TextHeading.H9:
                    this._headings.Add(new Heading(9, text));
                    break;
            }
		}
	}
}
