using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    /// <summary>
    /// One field pair of a navigation property's join: each side a field or a literal, the target side possibly a part of its text.
    /// </summary>
    public class NavigationalFieldLinkModel
    {
        public enum FieldType
        {
            IsField,
            IsLiteral
        }

        public KeyValuePair<FieldType, string> FromField { get; set; }
        public KeyValuePair<FieldType, string> ToField { get; set; }
        public bool ToFieldIsPartialUpdate { get; set; }
        public int ToFieldStartPosition { get; set; }
        public int ToFieldLength { get; set; }
        public bool ToFieldIsOnRemoteObject { get; set; }
    }
}
