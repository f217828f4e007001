/*
 * Holds one permitted value of a field shortlist: the stored field value, the shortlist value and
 * its long and short display texts.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant
{
    class DataDictionaryAssistantFieldShortlistValueModel
    {
        public string FieldValue { get; set; }
        public string ShortlistValue { get; set; }
        public string DisplayText { get; set; }
        public string ShortDisplayText { get; set; }
    }
}
