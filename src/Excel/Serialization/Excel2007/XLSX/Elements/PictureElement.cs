using System;
using System.Xml;
using Infragistics.Shared;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	/// <summary>
	/// Class for C# XML element named picture in the namespace http://schemas.openxmlformats.org/spreadsheetml/2006/main.
	/// </summary>
	internal class PictureElement : XLSXElementBase
	{
		#region Constants

		/// <summary>
		/// Local name of this element.  This is the original name before any adjustments were made.
		/// </summary>
		public new const string LocalName = "picture";

		/// <summary>
		/// The qualified name for the namespace http://schemas.openxmlformats.org/spreadsheetml/2006/main and the local name of this element. This is the original name before any adjustments were made. 
		/// </summary>
		public new const string QualifiedName = @"http://schemas.openxmlformats.org/spreadsheetml/2006/main/picture";

		/// <summary>
		/// The qualified name for the namespace http://schemas.openxmlformats.org/officeDocument/2006/relationships and the local name attribute 'id'. This is the original name before any adjustments were made. 
		/// </summary>
		private const string RelationshipIdAttributeName = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/id";

		#endregion // Constants

		#region Base class overrides

		#region Type
		/// <summary>
		/// Returns XLSXElementType.picture
		/// </summary>
		public override XLSXElementType Type
		{ 
			get
			{
				return XLSXElementType.picture;
			}
		} 
		#endregion //Type

		#region Load
		/// <summary>
		/// Loads the element into the model.
		/// </summary>
		/// <param name="manager">The serialization manager.</param>
		/// <param name="element">The element being loaded.</param>
		/// <param name="value">The value that was found in an attribute.</param>
		protected override void Load(Excel2007WorkbookSerializationManager manager, System.Xml.XmlElement element, string value)
		{
			// Background pictures belong to a worksheet. When none is on the context stack, the
			// element is skipped without error.
			Worksheet worksheet = Utilities.GetWorksheet(manager.ContextStack);
			if (worksheet == null)
				return;

			#region Load attributes

			// Only the relationship id attribute is read, and any other attribute is ignored.
			foreach (XmlAttribute attribute in element.Attributes)
			{
				string attributeQualifiedName = GetQualifiedAttributeName(attribute);
				switch (attributeQualifiedName)
				{
					case RelationshipIdAttributeName:
						{
							string id = (string)GetValue(attribute.Value, DataType.String, string.Empty);

							// The id names a relationship of the part being read. Only an
							// ImageHolder is used, so an unknown id or a target that is not an
							// image leaves the background unchanged.
							ImageHolder holder = manager.GetRelationshipDataFromActivePart(id) as ImageHolder;

							if (null != holder)
							{
								worksheet.ImageBackground = holder.Image;
								// The preferred format is taken from the same holder as the image,
								// so the two always come from one relationship target.
								worksheet.PreferredImageBackgroundFormat = holder.PreferredFormat;
							}
							break;
						}
				}
			}

			#endregion //Load attributes
		} 
		#endregion //Load

		#region Save
		/// <summary>
		/// Saves the element to an element.
		/// </summary>
		/// <param name="manager">The serialization manager.</param>
		/// <param name="element">The element being loaded.</param>
		/// <param name="value">The value that was found in an attribute.</param>
		protected override void Save(Excel2007WorkbookSerializationManager manager, System.Xml.XmlElement element, ref string value)
		{
			Worksheet worksheet = manager.ContextStack[typeof(Worksheet)] as Worksheet;
			if (null == worksheet)
				return;

			// The stored background relationship id is written as the r:id attribute. On loading,
			// that same attribute is resolved back to an image through the part's relationships.
			string imageBackgroundId = GetXmlString(worksheet.imageBackgroundId, DataType.String);

			AddAttribute(element, RelationshipIdAttributeName, imageBackgroundId);

		} 
		#endregion //Save

		#endregion //Base class overrides
	}
}
