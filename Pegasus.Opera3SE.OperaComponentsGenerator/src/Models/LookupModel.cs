using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models
{
    /// <summary>
    /// The lookup (enumerated values) of a field: the enum and constants class written for it and its display text property.
    /// </summary>
    public class LookupModel
    {
        public string EnumeratorName { get; set; }
        public string ConstantsClassName { get; set; }
        public string FieldDataType { get; set; }
        public string BasePropertyName { get; set; }
        public bool BasePropertyTrimRequired { get; set; }
        public string PropertyName { get; set; }
        public string FieldComment { get; set; }
        public string OperaFieldName { get; set; }
        public string EnumeratorDefaultValue { get; set; }
        public string EnumeratorCaption { get; set; }
        public string DisplayTextPropertyName { get; set; }
        public string DisplayTextCaption { get; set; }
        public string DisplayTextComments { get; set; }
        public string DisplayTextDefaultValue { get; set; }
        public List<LookupItemModel> LookupValues { get; set; } = new List<LookupItemModel>();
    }
}
