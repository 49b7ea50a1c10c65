using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;

using ValnoLio;
using ValnoLio.Xml;
using ValnoLio.Log;


namespace ValnoLio.Xml
{
    /// <summary>
    /// Generic utility class for XML related stuff.
    /// </summary>
    public class XmlUtils
    {
        /// <summary>
        /// Create an XML document from an object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static XmlDocument XmlFromObject(Object obj)
        {
            // An object that fails to serialize as valid XML yields an empty document here instead
            // of an exception, because XmlFromString only logs the parse error.
            return XmlFromString(XmlStringFromObject(obj));
        }

        /// <summary>
        /// Create XML string from obj using XmlSerializer
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string XmlStringFromObject(Object obj)
        {
            // Serialization uses the runtime type, so a derived object is written with its own
            // members and root name; a null obj throws on GetType.
            XmlSerializer serializer = new XmlSerializer(obj.GetType());

            string xml = string.Empty;
            using (StringWriter sw = new StringWriter())
            {
                // The XmlWriter is created but the object is serialized straight into the
                // StringWriter, so the writer settings have no effect on the output.
                using (XmlWriter writer = XmlWriter.Create(sw))
                {
                    serializer.Serialize(sw, obj);
                    // A StringWriter reports UTF-16, so the declaration in the result names utf-16
                    // whatever the templates use.
                    xml = sw.ToString();
                }
            }
            return xml;
        }

        /// <summary>
        /// Create XmlDocument from a string. If the string does not comply to a valid xml that xmldocument will turn out empty. 
        /// </summary>
        /// <param name="xmlstring"></param>
        /// <returns></returns>
        public static XmlDocument XmlFromString(string xmlstring)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                // On malformed input the document may be left empty rather than null, so callers
                // must check for content, not for null.
                doc.LoadXml(xmlstring);
            }
            catch (XmlException e)
            {
                // The whole input is logged with the parse error.
                Logger.Warn(e.Message + "\n\n" + xmlstring);
            }
            return doc;
        }

        /// <summary>
        ///  Create a string from the XmlDocument. XmlDocument needs to comply to a valid xml document to work. 
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static string StringFromXml(XmlDocument xml)
        {
            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            XmlTextWriter xtw = null;
            try
            {
                xtw = new XmlTextWriter(sw);
                // Output is indented, so the returned string differs in whitespace from the text
                // the document was loaded from.
                xtw.Formatting = Formatting.Indented;
                xml.WriteTo(xtw);
            }
            finally
            {
                // Closing the writer flushes it into the StringBuilder; reading sb before this
                // would return partial output.
                if (xtw != null)
                    xtw.Close();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the XML contents in the given node. 
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="xpathNodeName"></param>
        /// <returns></returns>
        public static string GetNodeValue(XmlDocument xml, string xpathNodeName)
        {
            // Only the first match is read; a missing node gives an empty string, the same as a
            // node with empty content.
            XmlNode node = xml.SelectSingleNode(xpathNodeName);
            if (node != null)
                return node.InnerText;
            else
                return string.Empty;
        }

        /// <summary>
        /// Sets the value inside the given node.
        /// Called: XmlUtils.SetNodeValue(inxml, "acceptor/name", "Sample Name");
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="xpathNodeName"></param>
        /// <param name="value"></param>
        public static void SetNodeValue(XmlDocument xml, string xpathNodeName, String value)
        {
            // A path with no match changes nothing and reports nothing.
            XmlNode node = xml.SelectSingleNode(xpathNodeName);
            if (node != null)
                node.InnerText = value;
        }

        /// <summary>
        /// Sets the value inside the given node. Nr 2, 3, 4 ... if there are several elements of the same name. Matches are counted from one.
        /// Called: XmlUtils.SetNodeValue(inxml, "acceptor/name", "Sample Name", 2);
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="xpathNodeName"></param>
        /// <param name="value"></param>
        public static void SetNodeValue(XmlDocument xml, string xpathNodeName, String value, int matchNr)
        {
            XmlNodeList nodes = xml.SelectNodes(xpathNodeName);
            // matchNr counts from one, so 1 selects the first match; 0 or a number past the last
            // match gives a null node and leaves the document unchanged.
            XmlNode node = nodes[matchNr - 1];
            if (node != null)
                node.InnerText = value;
        }

        /// <summary>
        /// Sets the value inside the given attribute
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="xpathNodeName"></param>
        /// <param name="value"></param>
        public static void SetNodeAttribute(XmlDocument xml, string xpathNodeName, String attributeName, String value)
        {
            XmlNode node = xml.SelectSingleNode(xpathNodeName);
            if (node != null)
            {
                // Only an existing attribute is changed; a missing attribute name is not added.
                foreach (XmlAttribute attr in node.Attributes)
                    if (attr.Name.CompareTo(attributeName) == 0)
                    {
                        attr.Value = value;
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns an XmlDocument with the default root element, if the document cannot be serialized to XML
        /// </summary>
        /// <returns></returns>
        public static XmlDocument GetDefaultXmlDoc()
        {
            // This literal always parses, so the logging branch in XmlFromString is never reached
            // from here.
            return XmlUtils.XmlFromString("<Default><Dummy/></Default>");
        }


        /// <summary>
        /// Adds a given node at the end of the XML document
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="xpathParentNodeName"></param>
        /// <param name="newNode"></param>
        public static XmlDocument AddNode(XmlDocument xml, string xpathParentNodeName, XmlNode newNode)
        {
            //assume that the first element matched by xpathParentNodeName is the parent
            XmlNode node = xml.SelectSingleNode(xpathParentNodeName);
            // The import is deep, so the node comes with its attributes, children and text.
            XmlNode newNodeImport = xml.ImportNode(newNode, true);
            // Throws when the parent path matches nothing, because node is then null.
            node.AppendChild(newNodeImport);
            return xml;
        }

        /// <summary>
        /// Assume that the first element matched by xpath is the one that should be removed
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="xpathNodeName"></param>
        public static void RemoveNode(XmlDocument xml, string xpathNodeName)
        {
            XmlNode node = xml.SelectSingleNode(xpathNodeName);
            // Throws when the path matches nothing; the document itself cannot be removed because
            // it has no parent.
            node.ParentNode.RemoveChild(node);
        }

        /// <summary>
        /// Removes all empty (in the form <empty/>,<empty></empty>) elements in a XmlDocument
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static XmlDocument RemoveAllEmptyElements(XmlDocument xml)
        {
            // Starting at FirstChild on a template begins with the XML declaration, then walks its
            // siblings, so the root element is reached as well.
            RemoveAllEmptyElements(xml.FirstChild);
            return xml;
        }

        /// <summary>
        /// Recursive removal of empty XmlElements
        /// </summary>
        /// <param name="node"></param>
        private static void RemoveAllEmptyElements(XmlNode node)
        {
            while (node != null)
            {
                XmlNode item = node;
                RemoveAllEmptyElements(node.FirstChild);
                // The next sibling is taken before item may be removed, since a removed node has
                // no siblings to follow.
                node = node.NextSibling;

                // Children are cleared first, so a parent left empty after its children go is
                // removed on the same pass; a node with any attribute is kept even when it has no
                // content, and nodes without an attribute collection, such as comments, are kept.
                if ((item.NodeType != XmlNodeType.Text)
                  && (item.InnerXml == String.Empty)
                  && (item.Attributes != null)
                  && (item.Attributes.Count == 0))
                {
                    item.ParentNode.RemoveChild(item);
                }
            }
        }

        public static string PrettyXml(string xml)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // NUL characters, raw or as the "&#x0;" reference, are removed first because
                // XElement.Parse rejects both.
                xml = xml.Replace(Convert.ToChar(00).ToString(), "").Replace("&#x0;", "");
                XElement root = XElement.Parse(xml);
                XmlWriterSettings settings = new XmlWriterSettings();
                // The declaration is left out of the pretty output, so the result cannot be told
                // apart from a fragment by its first line.
                settings.OmitXmlDeclaration = true;
                settings.Indent = true;
                using (XmlWriter writer = XmlWriter.Create(sb, settings))
                {
                    root.Save(writer);
                }

            }
            catch (XmlException e)
            {
                // Returns the input after NUL removal, not the exact string passed in.
                Logger.Warn(e.Message + "\nAttempted to handle XML:\n" + xml);

                //Return original xml if incorrect. 
                return xml;
            }
            return sb.ToString();
        }

    }
}
