/*
 * One entry of a field's value shortlist, pairing the field and shortlist values with long and
 * short display texts.
 */
namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    public interface IDataDictionaryFieldShortlistValue
    {
        string FieldValue { get; }
        
        string ShortlistValue { get; }

        string DisplayText { get; }

        string ShortDisplayText { get; }
    }
}
