/*
 * Maps the content type strings of an Excel 2007 package to the objects that load and save each
 * kind of part. GetContentType looks a string up in a per-thread cache. On a miss it asks
 * CreateContentType for a part object and caches the result, so on one thread every part of a
 * given content type is handled by the same instance. Subclasses supply Load and Save for their
 * part, the content type and relationship type they answer to, and optionally a relationship load
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Infragistics.Excel.Serialization.Excel2007.XLSX.ContentTypes;
using Infragistics.Excel.Serialization.Excel2007.SharedContentTypes;

namespace Infragistics.Excel.Serialization.Excel2007
{
    #region ContentTypeBase Class

    internal abstract class ContentTypeBase
    {
        #region Member Variables

        /// <summary>
        /// ThreadStatic gives each thread its own cache. The field has no initializer because such
        /// an initializer would run only for the first thread, so the ContentTypes property creates
        /// the cache lazily instead.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<string, ContentTypeBase> contentTypes;

        #endregion Member Variables

        #region Abstract Methods

        public abstract object Load(Excel2007WorkbookSerializationManager manager, Stream contentTypeStream);
        public abstract void Save(Excel2007WorkbookSerializationManager manager, Stream contentTypeStream);
        #endregion Abstract Methods

        #region Properties

        public abstract string ContentType { get; }
        public abstract string RelationshipType { get; }

        /// <summary>
        /// Returns the load order mappings for relationships.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property/method should be overriden in containing parts that need particular sub-parts to be loaded before other sub-parts. Any relationship types that aren't returned will be loaded after these sub-parts but the relationship types specified here will be loaded in the orderd specified.</p>
        /// <p class="body">If null is returned from the overriden method then the relationship types will be loaded in the order they were specified in the relationships directory.</p>
        /// </remarks>
        public virtual Dictionary<string, int> RelationshipLoadPriorityDictionary
        {
            get { return null; }
        }
        #endregion Properties

        #region Methods

        #region GetContentType

        private static Dictionary<string, ContentTypeBase> ContentTypes
        {
            get
            {
                if (ContentTypeBase.contentTypes == null)
                    ContentTypeBase.contentTypes = new Dictionary<string, ContentTypeBase>(StringComparer.InvariantCultureIgnoreCase);

                return ContentTypeBase.contentTypes;
            }
        }

        /// <summary>
        /// A null string makes TryGetValue throw ArgumentNullException. Results are cached even
        /// when they are null, so an unrecognized content type goes through the switch only once
        /// per thread and afterwards returns null from the cache.
        /// </summary>
        public static ContentTypeBase GetContentType(string contentTypeValue)
        {
            ContentTypeBase contentType;
            if (ContentTypeBase.ContentTypes.TryGetValue(contentTypeValue, out contentType))
                return contentType;

            contentType = CreateContentType(contentTypeValue);
            ContentTypeBase.ContentTypes.Add(contentTypeValue, contentType);

            return contentType;
        }

        private static ContentTypeBase CreateContentType(string contentTypeValue)
        {
            // Unlike the cache, the switch matches strings exactly and case-sensitively. Whatever
            // result the first spelling seen on a thread produces is then returned for every other
            // casing of that string.
            switch (contentTypeValue)
            {
                case ExcelStreamInfo.CalculationChainContentType:
                    return new CalculationChainPart();

                case ExcelStreamInfo.CommentContentType:
                    return new CommentsPart();

                case ExcelStreamInfo.CorePropertiesContentType:
                    return new CorePropertiesPart();

                case ExcelStreamInfo.DrawingContentType:
                    return new DrawingsPart();

                case ExcelStreamInfo.ExtendedPropertiesContentType:
                    return new ExtendedPropertiesPart();

                case ExcelStreamInfo.ExternalLinkContentType:
                    return new ExternalWorkbookPart();

                #region Image Formats
                // Image formats are matched by their literal MIME type strings instead of
                // ExcelStreamInfo constants.
                case "image/gif":
                    return new GifImagePart();

                case "image/jpeg":
                    return new JpegImagePart();

                case "application/vnd.openxmlformats-officedocument.vmlDrawing":
                    return new LegacyDrawingsPart();

                case ExcelStreamInfo.MacroEnabledWorkbookContentType:
                    return new MacroEnabledWorkbookPart();

                case "image/png":
                    return new PngImagePart();
                #endregion Image Formats

                case ExcelStreamInfo.SharedStringsContentType:
                    return new SharedStringTablePart();

                case ExcelStreamInfo.ThemeContentType:
                    return new ThemePart();

                case "image/tiff":
                    return new TiffImagePart();

                case ExcelStreamInfo.WorkbookContentType:
                    return new WorkbookPart();

                case ExcelStreamInfo.WorkbookStylesContentType:
                    return new WorkbookStylesPart();

                case ExcelStreamInfo.WorksheetContentType:
                    return new WorksheetPart();

                case ExcelStreamInfo.VBAProjectContentType:
                    return new VBAProjectPart();

                // Printer settings and custom properties are recognized but get no part object,
                // which is the same result as any unlisted content type.
                case ExcelStreamInfo.PrinterSettingsContentType:
                case ExcelStreamInfo.CustomPropertiesContentType:
                    return null;
            }

            return null;
        }
        #endregion GetContentType

        #endregion Methods
    }

    #endregion ContentTypeBase Class
}
