/*
 * Identifies a row by one key field, its name, display caption and value, and writes or reads it
 * as a RowKey element with Name, Caption and Value children. HealthCheckerException calls ToXml
 * and FromXml for each entry in its RowKeys list.
 */
using System.Xml;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces
{
    public class HealthCheckerRowKey
    {
        /// <summary>
        /// Needed by the object initializer in FromXml, which sets the three properties after
        /// construction.
        /// </summary>
        public HealthCheckerRowKey()
        { }

        public HealthCheckerRowKey(string field, string caption, string value)
        {
            FieldName = field;
            FieldCaption = caption;
            FieldValue = value;
        }

        public string FieldName { get; set; }
        public string FieldCaption { get; set; }
        public string FieldValue { get; set; }

        internal XmlNode ToXml(XmlNode parent)
        {
            var rowKeyRoot = parent.AppendChild(OutputXmlElements.RootTag);
            rowKeyRoot.AppendChild(OutputXmlElements.FieldName, FieldName);
            rowKeyRoot.AppendChild(OutputXmlElements.FieldCaption, FieldCaption);
            rowKeyRoot.AppendChild(OutputXmlElements.FieldValue, FieldValue);
            return rowKeyRoot;

        }

        internal static HealthCheckerRowKey FromXml(XmlNode rootNode)
        {
            // Name, Caption and Value are each read on their own, so the three fields come back as
            // ToXml wrote them.
            return new HealthCheckerRowKey()
                {
                    FieldName = rootNode.InnerTextOf(OutputXmlElements.FieldName),
                    FieldCaption = rootNode.InnerTextOf(OutputXmlElements.FieldCaption),
                    FieldValue = rootNode.InnerTextOf(OutputXmlElements.FieldValue)
                };
        }

        private static class OutputXmlElements
        {
            public const string RootTag = "RowKey";
            public const string FieldName = "Name";
            public const string FieldCaption = "Caption";
            public const string FieldValue = "Value";
        }
    }
}
