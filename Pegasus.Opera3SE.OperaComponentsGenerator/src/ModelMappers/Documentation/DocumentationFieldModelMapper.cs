/*
 * Copies a field's raw name, friendly name and caption into a documentation field model, with no
 * literal conversion.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.Documentation
{
    using Pegasus.Opera3SE.DataDictionaryHelper.Models;
    using Pegasus.Opera3SE.OperaComponentsGenerator.Models.Documentation;

    public class DocumentationFieldModelMapper
    {
        public DocumentationFieldModel BuildModel(DDFieldModel field)
        {
            var model = new DocumentationFieldModel();

            model.OperaFieldName = field[FieldElement.FieldName].Value;
            model.FriendlyFieldName = field[FieldElement.FriendlyFieldName].Value;
            model.Caption = field[FieldElement.Caption].Value;

            return model;
        }
    }
}
