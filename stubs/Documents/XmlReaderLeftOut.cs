// Stands in for the XML report reader (src/Documents/Report/IO/XML/Reader*.cs), which is left out
// of the build: its pieces look elements up in about 110 name-to-symbol tables, read with a Next()
// helper and call some twenty loader methods that are not in the tree, so they cannot be compiled
// without inventing the report XML vocabulary. Report.Load and Container.Load keep compiling
// against this class and say plainly that loading is not available.
using System;
using System.Xml;

namespace Infragistics.Documents.Report.IO.XML
{
	internal class Reader
	{
		public Reader(Report report)
		{
		}

		public Reader(Report report, Container container)
			: this(report)
		{
		}

		public void Read(XmlTextReader reader)
		{
			throw new NotSupportedException("Loading a report from XML is not available: the XML reader is left out of this build.");
		}
	}
}
