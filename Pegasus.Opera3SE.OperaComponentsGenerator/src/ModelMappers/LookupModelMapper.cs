/*
 * Assembles a LookupModel for an enumerated field by combining the generated FieldModel (data
 * type, property and Opera field names) with the enumeration's dictionary entries. It then adds
 * one item per enumerator through LookupItemModelMapper. Finally it decides whether the base
 * property needs trimming, based on the underlying field's dictionary data type.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers
{
    using System.Linq;
    using DataDictionaryHelper.ExtensionMethods;
    using DataDictionaryHelper.Models;
    using Models;

    public class LookupModelMapper
    {
        public LookupModel BuildModel(string tableName, FieldModel field, DDEnumeratedFieldModel enumeratedField)
        {
            var model = new LookupModel();
            model.EnumeratorName = enumeratedField[EnumeratedFieldElement.EnumeratorName].Value;
            model.ConstantsClassName = enumeratedField[EnumeratedFieldElement.ConstantsClassName].Value;
            // Removes the nullable marker, so a type such as int? becomes int.
            model.FieldDataType = field.DataType.Replace("?", string.Empty);
            model.BasePropertyName = field.FriendlyFieldName;
            model.PropertyName = enumeratedField[EnumeratedFieldElement.FieldVerboseName].Value;
            model.FieldComment = enumeratedField[EnumeratedFieldElement.FieldComments].Value.ToComment();
            model.OperaFieldName = field.OperaFieldName;
            model.EnumeratorDefaultValue = enumeratedField[EnumeratedFieldElement.EnumeratorDefaultValue].Value;
            model.EnumeratorCaption = enumeratedField[EnumeratedFieldElement.EnumeratorCaption].Value.ToDotNetLiteralValue("Text");
            model.DisplayTextPropertyName = enumeratedField[EnumeratedFieldElement.DisplayPropertyVerboseName].Value;
            model.DisplayTextCaption = enumeratedField[EnumeratedFieldElement.DisplayPropertyCaption].Value.ToDotNetLiteralValue("Text");
            model.DisplayTextComments = enumeratedField[EnumeratedFieldElement.DisplayPropertyComments].Value.ToComment();
            model.DisplayTextDefaultValue = enumeratedField[EnumeratedFieldElement.DisplayPropertyDefaultValue].Value.ToDotNetLiteralValue("Text");
            var lookupMapper = new LookupItemModelMapper();
            enumeratedField.Enumerators.ForEach(e =>
            {
                // Items are added in the order the enumerators are listed.
                model.LookupValues.Add(lookupMapper.BuildModel(e, field.DataType));
            });
            if (enumeratedField.ParentField[FieldElement.FieldDataType].Value == "Text")
            {
                int fieldLength = enumeratedField.ParentField[FieldElement.FieldLength].Value.ToInt();
                // Two is added to the field length before each Code is compared, where Code is the
                // literal string LookupItemModelMapper produced. With a field length of 3, the
                // expected code length is 5, and any code of a different length sets
                // BasePropertyTrimRequired.
                fieldLength = fieldLength + 2;
                if (model.LookupValues.Any(f => f.Code.Length != fieldLength))
                {
                    model.BasePropertyTrimRequired = true;
                }
            }
            // Memo fields are flagged for trimming whatever their codes are.
            if (enumeratedField.ParentField[FieldElement.FieldDataType].Value == "Memo")
            {
                model.BasePropertyTrimRequired = true;
            }
            return model;
        }
    }
}
