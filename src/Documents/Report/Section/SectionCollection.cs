/*
 * List of report sections, adding nothing to List.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Section
{
	class SectionCollection : List<Section>
	{
	}
}
