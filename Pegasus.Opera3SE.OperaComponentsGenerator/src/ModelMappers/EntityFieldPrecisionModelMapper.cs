/*
 * Turns a field into a precision entry for a generated entity. The field's length becomes the
 * precision and its decimal count becomes the scale, both as text.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers
{
    public class EntityFieldPrecisionModelMapper
    {
        public EntityFieldPrecisionModel BuildModel(FieldModel field)
        {
            return new EntityFieldPrecisionModel()
            {
                PropertyName = field.FriendlyFieldName,
                Precision = field.FieldLength.ToString(),
                Scale = field.FieldDecimals.ToString()
            };
        }
    }
}
