/*
 * Decides whether a property needs an explicit default value in generated code, and returns null
 * when it does not. A literal from the field's DefaultValue is used only when it differs from the
 * default for its system type. A GeneratedDefaultValue overrides that literal with a method call.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers
{
    public class DefaultValueModelMapper
    {
        public DefaultValueModel BuildModel(string propertyName, DDFieldModel field)
        {
            DefaultValueModel model = new DefaultValueModel();

            // Generated default names that also set NewIdValue. LINQ Contains here is an exact,
            // case-sensitive match.
            string[] NEW_ID_VALUES = new string[] { "NewId" };

            // Build a constructor value if the default differs from the type's default or a GeneratedDefaultValue is set
            bool isNullable = field.IsNullable();
            string defaultValue = field[FieldElement.SystemDefaultValue].Value.ToDotNetDefaultValue(isNullable);
            string defaultLiteralValue = field[FieldElement.DefaultValue].Value.ToDotNetLiteralValue(field[FieldElement.SystemDefaultValue].Value, isNullable, false);
            // Equal strings mean the declared default already matches the type's own default, so
            // nothing is set.
            if (defaultLiteralValue != defaultValue)
            {
                model.PropertyName = propertyName;
                model.Value = defaultLiteralValue;
            }
            if (!string.IsNullOrEmpty(field[FieldElement.GeneratedDefaultValue].Value))
            {
                model.PropertyName = propertyName;
                // Example: a GeneratedDefaultValue of NewId becomes the value NewId() and sets
                // NewIdValue.
                model.Value = field[FieldElement.GeneratedDefaultValue].Value + "()";

                if (NEW_ID_VALUES.Contains(field[FieldElement.GeneratedDefaultValue].Value))
                {
                    model.NewIdValue = true;
                }
            }

            // Neither branch set a value, so callers get null rather than an empty model.
            if (string.IsNullOrEmpty(model.Value))
            {
                model = null;
            }

            return model;
        }
    }
}
