/*
 * Reads one value from the XML file named in cfgFile. A relative name is resolved against the
 * application's base directory. The file is loaded again on every call. Any exception, such as
 * malformed XML or a bad XPath, returns null, just like a missing file or node.
 */
using System;
using System.IO;
using System.Xml;

namespace NWApp
{
    /// <summary>
    /// Reads a value from an XML config file by XPath. A missing file or node gives null.
    /// </summary>
    public class AnyConfig
    {
        public string cfgFile;

        public string GetValue(string xpath)
        {
            try
            {
                string path = cfgFile;
                if (!Path.IsPathRooted(path))
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
                if (!File.Exists(path))
                    return null;

                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                XmlNode node = doc.SelectSingleNode(xpath);
                if (node == null)
                    return null;
                // A value attribute wins over the text. For example, <Key value="5">x</Key> gives
                // "5" and <Key>x</Key> gives "x".
                XmlAttribute value = node.Attributes != null ? node.Attributes["value"] : null;
                return value != null ? value.Value : node.InnerText;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
