using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DataDictionaryAssistant
{
    class DataDictionaryAssistantFieldShortlistValueModelMapper
    {
        public DataDictionaryAssistantFieldShortlistValueModel BuildModel(DDEnumeratorModel enumerator)
        {
            var newModel = new DataDictionaryAssistantFieldShortlistValueModel();
            newModel.FieldValue = enumerator[EnumeratorElement.Value].Value
                .ToDotNetLiteralValue("Text", false, true);

            newModel.ShortlistValue = enumerator[EnumeratorElement.ShortlistValue].Value
                .ToDotNetLiteralValue("Text");

            newModel.DisplayText = enumerator[EnumeratorElement.Translation].Value
                .ToDotNetLiteralValue("Text");

            // A missing or empty short translation reuses DisplayText, which has already been
            // converted, so it is not converted a second time.
            if (!string.IsNullOrEmpty(enumerator[EnumeratorElement.ShortTranslation].Value))
            {
                newModel.ShortDisplayText = enumerator[EnumeratorElement.ShortTranslation].Value
                    .ToDotNetLiteralValue("Text");
            }
            else
            {
                newModel.ShortDisplayText = newModel.DisplayText;
            }

            return newModel;
        }
    }
}
