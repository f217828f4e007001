/*
 * Builds the assistant model for one table field. Caption values are converted as Text literals,
 * the data type name is normalised, and a create-method name is derived. Enumerator values from
 * the field's enumerated fields are mapped by the shortlist value mapper.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DataDictionaryAssistant
{
    using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
    using Pegasus.Opera3SE.DataDictionaryHelper.Models;
    using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant;

    using System.Linq;

    internal class DataDictionaryAssistantFieldModelMapper
    {
        public DataDictionaryAssistantFieldModel BuildModel(DDFieldModel field)
        {
            var model = new DataDictionaryAssistantFieldModel();

            model.FieldName = field[FieldElement.FieldName].Value.ToDotNetLiteralValue("Text");
            model.Caption = field[FieldElement.Caption].Value.ToDotNetLiteralValue("Text");

            // A null or empty short description falls back to the Caption value already converted
            // above, so that value is not converted a second time.
            if (string.IsNullOrEmpty(field[FieldElement.ShortDescription].Value))
            {
                model.ShortCaption = model.Caption;
            }
            else
            {
                model.ShortCaption = field[FieldElement.ShortDescription].Value.ToDotNetLiteralValue("Text");
            }

            model.DataType = GetDataType(field[FieldElement.DataType].Value);
            // This uses the raw field name, not the converted literal, so a field "ACCOUNT" gives
            // "Field_ACCOUNT".
            model.FieldCreateMethod = "Field_" + field[FieldElement.FieldName].Value;

            var fieldShortlistValueModelMapper = new DataDictionaryAssistantFieldShortlistValueModelMapper();
            // Enumerators from every enumerated field are flattened into one list in source order.
            // The list is empty when the field has no enumerated fields.
            model.ValueShortlist = field.EnumeratedFields.SelectMany(e => e.Enumerators).Select(ev => fieldShortlistValueModelMapper.BuildModel(ev)).ToList();

            return model;
        }

        /// <summary>
        /// Only "Small integer" is renamed, to "SmallInteger". Every other data type name passes
        /// through unchanged, including any that contain spaces.
        /// </summary>
        private string GetDataType(string dataType)
        {
            if (dataType == "Small integer")
            {
                return "SmallInteger";
            }

            return dataType;
        }
    }
}
