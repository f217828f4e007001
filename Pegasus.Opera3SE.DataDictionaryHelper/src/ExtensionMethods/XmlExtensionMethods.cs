/*
 * Helpers for building and reading XmlDocument metadata. The AppendChild overloads create an
 * element through the owning document and attach it, AppendAttribute adds an attribute, and
 * InnerTextOf and AttributeValueOf read values back, with a default when nothing is found.
 * SaveAsMetadata writes the document to disk, or deletes the file when IsMetadataXmlEmpty finds
 * nothing under the root.
 */
using System.IO;
using System.Xml;

namespace Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods
{

    public static class XmlExtensionMethods
    {
        /// <summary>
        /// An XmlDocument accepts only one element child, so calling this on a document that
        /// already has a root element throws InvalidOperationException.
        /// </summary>
        public static XmlNode AppendChild(this XmlDocument document, string name)
        {
            var node = document.CreateNode(XmlNodeType.Element, name, string.Empty);
            document.AppendChild(node);
            return node;
        }

        /// <summary>
        /// The parent must belong to a document, because the element is created through
        /// OwnerDocument; an XmlDocument has no OwnerDocument, so the document overload above is
        /// the one for the root. With removeNamespace the element takes the root's namespace URI
        /// and is written without an xmlns attribute of its own. Otherwise it has no namespace,
        /// which under a root with a default namespace is written out with xmlns="".
        /// </summary>
        public static XmlNode AppendChild(this XmlNode parentNode, string name, bool removeNamespace = false, bool doAppendIfEmpty = true)
        {
            XmlNode newNode = null;

            if (removeNamespace)
            {
                newNode = parentNode.OwnerDocument.CreateElement(name, parentNode.OwnerDocument.DocumentElement.NamespaceURI);
            }
            else
            {
                newNode = parentNode.OwnerDocument.CreateNode(XmlNodeType.Element, name, string.Empty);
            }

            parentNode.AppendChild(newNode);
            return newNode;
        }

        /// <summary>
        /// Creates the element the same way as the overload above, and sets the text before
        /// attaching the element to the parent.
        /// </summary>
        public static XmlNode AppendChild(this XmlNode parentNode, string name, string text, bool removeNamespace = false, bool doAppendIfEmpty = true)
        {
            XmlNode newNode = null;

            if (removeNamespace)
            {
                newNode = parentNode.OwnerDocument.CreateElement(name, parentNode.OwnerDocument.DocumentElement.NamespaceURI);
            }
            else
            {
                newNode = parentNode.OwnerDocument.CreateNode(XmlNodeType.Element, name, string.Empty);
            }

            // An empty text adds no node when doAppendIfEmpty is false.
            if (!doAppendIfEmpty && string.IsNullOrEmpty(text))
                return null;

            newNode.InnerText = text;
            parentNode.AppendChild(newNode);
            return newNode;
        }

        /// <summary>
        /// XmlAttributeCollection.Append replaces an attribute that has the same name, so calling
        /// this twice with one name leaves a single attribute holding the last text.
        /// </summary>
        public static void AppendAttribute(this XmlNode parentNode, string name, string text)
        {
            XmlAttribute newAttribute = parentNode.OwnerDocument.CreateAttribute(name);
            newAttribute.Value = text;
            parentNode.Attributes.Append(newAttribute);
        }

        public static string InnerTextOf(this XmlNode parentNode, string childNodeName)
        {
            return InnerTextOf(parentNode, childNodeName, string.Empty);
        }

        /// <summary>
        /// childNodeName is an XPath expression evaluated relative to parentNode, and only the
        /// first match is read. The default is returned only when nothing matches, so an element
        /// that is present but empty gives an empty string.
        /// </summary>
        public static string InnerTextOf(this XmlNode parentNode, string childNodeName, string defaultValue)
        {
            string returnValue = defaultValue;
            var node = parentNode.SelectSingleNode(childNodeName);
            if (node != null)
                returnValue = node.InnerText;
            return returnValue;
        }

        public static string AttributeValueOf(this XmlNode parentNode, string attributeName)
        {
            return AttributeValueOf(parentNode, attributeName, string.Empty);
        }

        /// <summary>
        /// Attributes is null for nodes that can't carry attributes, such as text nodes, and then
        /// the default is returned. An attribute that is present with an empty value returns an
        /// empty string.
        /// </summary>
        public static string AttributeValueOf(this XmlNode parentNode, string attributeName, string defaultValue)
        {
            string returnValue = defaultValue;
            if (parentNode.Attributes != null)
            {
                var nameNode = parentNode.Attributes[attributeName];
                if (nameNode != null)
                    returnValue = nameNode.Value;
            }
            return returnValue;
        }

        internal static bool IsMetadataXmlEmpty(this XmlDocument document)
        {
            // Only the first child node is checked, and attributes aren't child nodes, so a root
            // element with attributes but no children counts as empty.
            return document.ChildNodes.Count == 0 || document.FirstChild.ChildNodes.Count == 0;
        }

        /// <summary>
        /// An empty document deletes any existing file instead of writing one. Otherwise the folder
        /// is created first, because Save does not create missing directories.
        /// </summary>
        internal static void SaveAsMetadata(this XmlDocument document, string filename)
        {
            if (document.IsMetadataXmlEmpty())
            {
                if (File.Exists(filename))
                    File.Delete(filename);
            }
            else
            {
                var folder = Path.GetDirectoryName(filename);
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                document.Save(filename);
            }
        }
    }
}
