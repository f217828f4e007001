/*
 * Holds one field's name, captions, creation method and data type, plus its list of permitted
 * shortlist values. ValueShortlist starts as an empty list, so callers can add to it without a
 * null check, unlike the string properties.
 */
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant
{
    class DataDictionaryAssistantFieldModel
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public string ShortCaption { get; set; }
        public string FieldCreateMethod { get; set; }
        public string DataType { get; set; }
        public List<DataDictionaryAssistantFieldShortlistValueModel> ValueShortlist { get; set; } = new List<DataDictionaryAssistantFieldShortlistValueModel>();
    }
}
