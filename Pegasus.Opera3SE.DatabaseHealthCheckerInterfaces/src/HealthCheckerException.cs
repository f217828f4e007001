/*
 * Represents one reported problem as a severity, a message and the key fields of the affected row,
 * and converts it to and from an Exception XML element. ToXml nests a Severity element, a Message
 * element and a RowKeys element that holds one child per row key, each written by
 * HealthCheckerRowKey.ToXml. FromXml reads the same layout back and hands each RowKeys child to
 * HealthCheckerRowKey.FromXml.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces
{
    public class HealthCheckerException
    {
        public HealthCheckerException()
        { }
        public enum ExceptionSeverityTypes { Error, Warning };

        public ExceptionSeverityTypes Severity { get; set; }
        public string ExceptionMessage { get; set; }
        /// <summary>
        /// Starts as an empty array, so ToXml can enumerate it and write an empty RowKeys element
        /// when no keys were set.
        /// </summary>
        public HealthCheckerRowKey[] RowKeys { get; set; } = new HealthCheckerRowKey[0];

        internal XmlNode ToXml(XmlNode parent)
        {
            var healthCheckException = parent.AppendChild(OutputXmlElements.RootTag);
            healthCheckException.AppendChild(OutputXmlElements.Severity, Severity.ToString());
            healthCheckException.AppendChild(OutputXmlElements.ExceptionMessage, ExceptionMessage);
            var rowKeysRoot = healthCheckException.AppendChild(OutputXmlElements.RowKeys);
            RowKeys.ToList().ForEach(rk => rk.ToXml(rowKeysRoot));
            return healthCheckException;
        }

        internal static HealthCheckerException FromXml(XmlNode rootNode)
        {
            var result = new HealthCheckerException();
            result.ExceptionMessage = rootNode.InnerTextOf(OutputXmlElements.ExceptionMessage);
            // Error is given to ToEnumValue as the default severity.
            result.Severity = rootNode.InnerTextOf(OutputXmlElements.Severity).ToEnumValue(ExceptionSeverityTypes.Error);
            var rowKeysNode = rootNode.SelectSingleNode(OutputXmlElements.RowKeys);
            var rowKeysResult = new List<HealthCheckerRowKey>();
            // Every child node of RowKeys is treated as a row key, in document order, so the
            // loaded array keeps the order in which the keys were saved.
            foreach (XmlNode rowKeyNode in rowKeysNode.ChildNodes)
            {
                rowKeysResult.Add(HealthCheckerRowKey.FromXml(rowKeyNode));
            }
            result.RowKeys = rowKeysResult.ToArray();
            return result;
        }

        private static class OutputXmlElements
        {
            public const string RootTag = "Exception";
            public const string Severity = "Severity";
            public const string ExceptionMessage = "Message";
            public const string RowKeys = "RowKeys";
        }
    }
}
