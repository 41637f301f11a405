/*
 * Writes the workbook's externalReferences list, with one externalReference child per externalLink
 * relationship of the part being written; loading does nothing here.
 */
namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    internal class ExternalReferencesElement : XLSXElementBase
    {
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
        }

        public const string LocalName = "externalReferences";
        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            // With no external references, neither children nor a list context are added.
            if (manager.ExternalReferences.Count != 0)
            {
                List<RelationshipIdHolder> ids = new List<RelationshipIdHolder>(manager.ExternalReferences.Count);
                // Only externalLink relationships count, in the order the active part returns
                // them; e.g. two such links beside one of another type give two children and two
                // ids.
                foreach (IPackageRelationship relationship in manager.ActivePart.GetRelationships())
                {
                    if (relationship.RelationshipType == "http://schemas.openxmlformats.org/officeDocument/2006/relationships/externalLink")
                    {
                        ids.Add(new RelationshipIdHolder(relationship.Id));
                        XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/externalReference");
                    }
                }
                // Pushed after the loop so each externalReference child, written later, takes its
                // relationship id from this list in the same order.
                manager.ContextStack.Push(new ListContext<RelationshipIdHolder>(ids));
            }
        }

        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/externalReferences";
        public override XLSXElementType Type
        {
            get
            {
                return XLSXElementType.externalReferences;
            }
        }
    }
}
