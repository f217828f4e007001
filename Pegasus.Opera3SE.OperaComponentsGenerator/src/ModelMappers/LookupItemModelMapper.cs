/*
 * Builds one LookupItemModel from a single enumerator. The enumerator value becomes a .NET literal
 * using the data type of the field that owns the enumeration, and the display text becomes a text
 * literal.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers
{
    using DataDictionaryHelper.ExtensionMethods;
    using DataDictionaryHelper.Helpers;
    using DataDictionaryHelper.Models;
    using Models;
    public class LookupItemModelMapper
    {
        public LookupItemModel BuildModel(DDEnumeratorModel enumerator, string fieldDataType)
        {
            var lookupItem = new LookupItemModel();
            lookupItem.Code = enumerator[EnumeratorElement.EnumeratorValue].Value.ToDotNetLiteralValue(
                                  enumerator.ParentEnumeratedField.ParentField[FieldElement.FieldDataType].Value, false, true);
            lookupItem.Name = enumerator[EnumeratorElement.EnumeratorConstantName].Value;
            lookupItem.DisplayText = enumerator[EnumeratorElement.DisplayText].Value.ToDotNetLiteralValue("Text");
            // When the enumerator has no comments of its own, the constant name is used instead.
            lookupItem.Comments = CodeTemplatingHelper.FirstNonEmpty(enumerator[EnumeratorElement.EnumeratorComments].Value, enumerator[EnumeratorElement.EnumeratorConstantName].Value);
            return lookupItem;
        }
    }
}
