namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.ExtensionMethods
{
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Set of extension methods to simplify the creation and access of Xml nodes.
    /// </summary>
    internal static class XmlExtensionMethods
    {
        /// <summary>
        /// Appends a child node to the document.
        /// </summary>
        /// <param name="document">The document to append to.</param>
        /// <param name="name">The name of the child node to append.</param>
        /// <returns>The appended node.</returns>
        public static XmlNode AppendChild(this XmlDocument document, string name)
        {
            // When this library is used from an Add-In the namespace of the root node will be matched upon all child nodes.  This 
            // causes a problem when reading from xml documents that don't have that namespace (for example the design documents
            // when being read from a flat file)
            // To resolve this I create the nodes without a namespace if requested.
            var newNode = document.CreateNode(XmlNodeType.Element, name, string.Empty);

            // An XmlDocument accepts only one root element, so a second call on the same document
            // throws.
            document.AppendChild(newNode);
            return newNode;
        }

        /// <summary>
        /// Appends a child node to the parent.
        /// </summary>
        /// <param name="parentNode">The parent node to append to.</param>
        /// <param name="name">The name of the child node to append.</param>
        /// <param name="removeNamespace">If set to <c>true</c> removes the namespace from the newly appended node.</param>
        /// <returns>The appended node.</returns>
        public static XmlNode AppendChild(this XmlNode parentNode, string name, bool removeNamespace = false)
        {
            XmlNode newNode = null;

            // When this library is used from an Add-In the namespace of the root node will be matched upon all child nodes.  This 
            // causes a problem when reading from xml documents that don't have that namespace (for example the design documents
            // when being read from a flat file)
            // To resolve this I create the nodes without a namespace if requested.
            if (removeNamespace)
            {
                // Copies the namespace of the document root. This throws if the document has no
                // root element yet.
                newNode = parentNode.OwnerDocument.CreateElement(name,
                    parentNode.OwnerDocument.DocumentElement.NamespaceURI);
            }
            else
            {
                // Creating the element with an empty namespace lets the plain element names used
                // in SelectSingleNode match it.
                newNode = parentNode.OwnerDocument.CreateNode(XmlNodeType.Element, name, string.Empty);
            }

            parentNode.AppendChild(newNode);

            return newNode;
        }

        /// <summary>
        /// Appends a child node to the parent with the given text.
        /// </summary>
        /// <param name="parentNode">The parent node to append to.</param>
        /// <param name="name">The name of the child node to append.</param>
        /// <param name="text">The text of the child node to append.</param>
        /// <param name="removeNamespace">If set to <c>true</c> removes the namespace from the newly appended node.</param>
        /// <returns>The appended node.</returns>
        public static XmlNode AppendChild(this XmlNode parentNode, string name, string text, bool removeNamespace = false)
        {
            XmlNode newNode = null;
            if (removeNamespace)
            {
                // Throws when the owner document has no root element yet.
                newNode = parentNode.OwnerDocument.CreateElement(name, 
                    parentNode.OwnerDocument.DocumentElement.NamespaceURI);
            }
            else
            {
                newNode = parentNode.OwnerDocument.CreateNode(XmlNodeType.Element, name, string.Empty);
            }

            // Null text gives an empty element. The XML writer escapes special characters.
            newNode.InnerText = text;
            parentNode.AppendChild(newNode);

            return newNode;
        }

        /// <summary>
        /// Appends an attribute to the parent.
        /// </summary>
        /// <param name="parentNode">The parent node to append to.</param>
        /// <param name="name">The name of the attribute to append.</param>
        /// <param name="text">The text of the attribute.</param>
        public static void AppendAttribute(this XmlNode parentNode, string name, string text)
        {
            // The attribute is created without a namespace. Attributes is null for nodes other
            // than elements, and then this throws.
            var newNode = parentNode.OwnerDocument.CreateAttribute(name);
            newNode.Value = text;
            parentNode.Attributes.Append(newNode);
        }

        /// <summary>
        /// Finds the node with given name and returns its text.  If not found then returns the given default value.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="childNodeName">Name of the child node to search for.</param>
        /// <returns>The text contained within the node.</returns>
        public static string InnerTextOf(this XmlNode parentNode, string childNodeName)
        {
            return InnerTextOf(parentNode, childNodeName, string.Empty);
        }

        /// <summary>
        /// Finds the node with given name and returns its text.  If not found then returns the given default value.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="childNodeName">Name of the child node to search for.</param>
        /// <param name="defaultValue">If not found, returns this default value.</param>
        /// <returns>The text contained within the node.</returns>
        public static string InnerTextOf(this XmlNode parentNode, string childNodeName, string defaultValue)
        {
            string innerText = defaultValue;

            // childNodeName is evaluated as an XPath expression relative to parentNode. A name
            // containing XPath syntax changes what gets matched, and only the first match is used.
            XmlNode childNode = parentNode.SelectSingleNode(childNodeName);
            if (childNode != null)
            {
                // InnerText joins the text of all descendants, so an element that has child
                // elements returns their combined text.
                innerText = childNode.InnerText;
            }

            return innerText;
        }

        /// <summary>
        /// Finds the attribute with given name and returns its string value.  If not found then returns an empty string.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="attributeName">Name of the attribute to search for.</param>
        /// <returns>The text contained within the node.</returns>
        public static string AttributeValueOf(this XmlNode parentNode, string attributeName)
        {
            return AttributeValueOf(parentNode, attributeName, string.Empty);
        }

        /// <summary>
        /// Finds the attribute with given name and returns its string value.  If not found then returns the given default value.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="attributeName">Name of the attribute to search for.</param>
        /// <param name="defaultValue">If not found, returns this default value.</param>
        /// <returns>The text contained within the node.</returns>
        public static string AttributeValueOf(this XmlNode parentNode, string attributeName, string defaultValue)
        {
            string innerText = defaultValue;

            // Attributes is null for nodes other than elements, so such nodes return the default.
            if (parentNode.Attributes != null)
            {
                XmlAttribute attribute = parentNode.Attributes[attributeName];
                if (attribute != null)
                {
                    innerText = attribute.Value;
                }
            }

            return innerText;
        }

        /// <summary>
        /// Saves the current xml document to file if the metadata is valid.
        /// If the metadata is empty then does not overwrite the existing filename.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="filename">The filename.</param>
        internal static void SaveAsMetadata(this XmlDocument document, string filename)
        {
            // If the document metadata is empty then 
            if (document.IsMetadataXmlEmpty())
            {
                // We don't want to save an empty file so delete the file (if it exists).
                // (This will allow comparisons to continue to work, for otherwise they would
                // get an XML format exception :-( )
                if (File.Exists(filename))
                {
                    // Deleting the file, instead of leaving it, means a later read finds no file
                    // rather than an outdated or empty one.
                    File.Delete(filename);
                }
            }
            else
            {
                // Ensure the destination directory exists first.
                var directory = Path.GetDirectoryName(filename);
                // A filename without a directory part gives an empty directory, and
                // Directory.Exists then returns false, so CreateDirectory throws.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                document.Save(filename);
            }
        }


        /// <summary>
        /// Determines whether the given metadata XML document is empty.
        /// </summary>
        /// <param name="document">The document.</param>
        internal static bool IsMetadataXmlEmpty(this XmlDocument document)
        {
            // Only the root element is checked, so a leading XML declaration or comment is ignored.
            return document.DocumentElement == null || document.DocumentElement.ChildNodes.Count == 0;
        }
    }
}
