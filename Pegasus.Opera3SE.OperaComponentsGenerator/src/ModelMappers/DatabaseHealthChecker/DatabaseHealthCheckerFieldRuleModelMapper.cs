/*
 * Builds the validation rules a generated database health check applies to one data-dictionary
 * field: allowed enumerator values, dictionary minimum and maximum values, the range implied by a
 * whole-number numeric column's width, a mandatory check and a text pattern. BuildModel first asks
 * the Has predicates whether any rule could apply, then lets each Add method fill one shared
 * model, and returns null when no rule was set. Table-range rules must be added before the
 * explicit minimum and maximum rules, which compare against them to drop duplicates.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DatabaseHealthChecker;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DatabaseHealthChecker
{
    class DatabaseHealthCheckerFieldRuleModelMapper
    {
        public DatabaseHealthCheckerFieldRuleModel BuildModel(DDFieldModel field, bool isFieldMigrated)
        {
            // A field with none of these settings gets no model at all, so callers must handle
            // null.
            if (HasEnumeratorRule(field) || 
                HasMinimumValue(field) || HasMaximumValue(field) || 
                HasMandatoryRule(field) || 
                HasTextPatternRule(field) ||
                HasMinimumTableValue(field) || HasMaximumTableValue(field))
            {
                var model = new DatabaseHealthCheckerFieldRuleModel();
                model.FieldName = field[FieldElement.Name].Value;
                model.DataType = field[FieldElement.DataType].Value;
                model.TempVariableName = "fieldValue";
                // For a field that has not been migrated, the condition suffix " &&
                // !IsPreMigrationHealthCheck" is stored so its rule conditions also require that
                // flag to be false. Migrated fields add nothing.
                if (isFieldMigrated)
                {
                    model.RuleConditionSuffix = string.Empty;
                }
                else
                {
                    model.RuleConditionSuffix = " && !IsPreMigrationHealthCheck";
                }
                // Order matters here: each table-range rule is set before its explicit
                // counterpart, and the explicit rule removes itself when its value equals the
                // table range.
                AddEnumeratorRule(field, model);
                AddMininumTableValueRule(field, model);
                AddMininumValueRule(field, model);
                AddMaximumTableValueRule(field, model);
                AddMaximumValueRule(field, model);
                AddMandatoryRule(field, model);
                AddTextPatternRule(field, model);

                // The first check can pass yet leave nothing set, for example when the first
                // enumerated field has no enumerator entries, so the model is checked again.
                if (model.EnumeratorRule != null ||
                    model.MinimumValueRule != null ||
                    model.MaximumValueRule != null ||
                    model.IsMandatory ||
                    model.TextPatternRule != null || 
                    model.MinimumTableValueRule != null ||
                    model.MaximumTableValueRule != null)
                {
                    return model;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        private bool HasEnumeratorRule(DDFieldModel field)
        {
            return field.EnumeratedFields.Count > 0;
        }

        private void AddEnumeratorRule(DDFieldModel field, DatabaseHealthCheckerFieldRuleModel model)
        {
            if (HasEnumeratorRule(field))
            {
                // Only the first enumerated field is used, and any others are ignored.
                var enumerator = field.EnumeratedFields.FirstOrDefault();

                if (enumerator != null && enumerator.Enumerators.Count > 0)
                {
                    model.EnumeratorRule = new DatabaseHealthCheckerFieldRuleModel.DatabaseHealthCheckEnumeratorRule();

                    // Values are converted using the owning field's data type rather than Text.
                    model.EnumeratorRule.EnumeratorValues = enumerator.Enumerators
                        .Select(f =>
                            f[EnumeratorElement.Value].Value
                            .ToDotNetLiteralValue(enumerator.ParentField[FieldElement.DataType].Value, false, true)
                        ).ToArray();

                    // The display list is sorted by the raw value string, so values B and A read
                    // "A, B". The <<Empty>> marker is shown as [Empty].
                    model.EnumeratorRule.ShortlistDisplayValues = string.Join(", ",
                            enumerator.Enumerators.OrderBy(f => f[EnumeratorElement.Value].Value)
                            .Select(f => EnumeratorDisplayValue(f[EnumeratorElement.Value].Value)
                            ));
                } 
            }
        }

        private string EnumeratorDisplayValue(string value)
        {
            var display = string.Empty;

            if (value == "<<Empty>>")
            {
                display = "[Empty]";
            }
            else
            {
                display = value;
            }

            return display;
        }

        private bool HasMinimumValue(DDFieldModel field)
        {
            return !string.IsNullOrEmpty(field[FieldElement.Minimum].Value);
        }

        /// <summary>
        /// Only Numeric fields with zero decimal places get an implied range. HasMaximumTableValue
        /// uses the same test.
        /// </summary>
        private bool HasMinimumTableValue(DDFieldModel field)
        {
            return field[FieldElement.DataType].Value == "Numeric" && 
                field[FieldElement.DecimalPlaces].Value.ToInt() == 0;
        }

        private void AddMininumValueRule(DDFieldModel field, DatabaseHealthCheckerFieldRuleModel model)
        {
            if (HasMinimumValue(field))
            {
                model.MinimumValueRule = new DatabaseHealthCheckerFieldRuleModel.DatabaseHealthCheckMinimumValueRule();
                model.MinimumValueRule.MinimumValue = field[FieldElement.Minimum].Value;

                // The values are compared as text, so a dictionary minimum of "-9999" matches a
                // table minimum of "-9999" and is dropped, but "-9999.0" would be kept.
                if (model.MinimumTableValueRule != null &&
                    model.MinimumValueRule.MinimumValue == model.MinimumTableValueRule.MinimumValue)
                {
                    model.MinimumValueRule = null;
                } 
            }
        }

        private void AddMininumTableValueRule(DDFieldModel field, DatabaseHealthCheckerFieldRuleModel model)
        {
            if (HasMinimumTableValue(field))
            {
                model.MinimumTableValueRule = new DatabaseHealthCheckerFieldRuleModel.DatabaseHealthCheckMinimumValueRule();
                model.MinimumTableValueRule.MinimumValue = GetMinimumTableValue(field);
            }
        }

        /// <summary>
        /// Builds the smallest value that fits the column width. One position is kept for the minus
        /// sign, and one for a decimal point when there are decimal places. Length 5 with no
        /// decimals gives 5 &gt; 1, so "-" plus four nines, "-9999". Length 1 leaves no room for a
        /// sign and gives "0".
        /// </summary>
        private string GetMinimumTableValue(DDFieldModel field)
        {
            var decimalPlaces = field[FieldElement.DecimalPlaces].Value.ToInt();
            var fieldLength = field[FieldElement.Length].Value.ToInt();
            int decimalPointsize = 0;
            if (decimalPlaces > 0)
            {
                decimalPointsize = 1;
            }

            var value = string.Empty;

            if((fieldLength - decimalPointsize) - decimalPlaces > 1)
            {
                // Length 7 with 2 decimals gives 7 - 1 - 2 = 4 > 1, so "-9999" here and "-9999.99"
                // once the fraction is added.
                value = "-" + string.Empty.PadLeft(fieldLength - decimalPlaces - 1, '9');
            }
            else
            {
                value = "0";
            }

            if (decimalPlaces > 0)
            {
                value = value + "." + string.Empty.PadLeft(decimalPlaces, '9');
            }

            return value;
        }

        private bool HasMaximumValue(DDFieldModel field)
        {
            return !string.IsNullOrEmpty(field[FieldElement.Maximum].Value);
        }

        private bool HasMaximumTableValue(DDFieldModel field)
        {
            return field[FieldElement.DataType].Value == "Numeric" && 
                field[FieldElement.DecimalPlaces].Value.ToInt() == 0;
        }

        private void AddMaximumValueRule(DDFieldModel field, DatabaseHealthCheckerFieldRuleModel model)
        {
            if (HasMaximumValue(field))
            {
                model.MaximumValueRule = new DatabaseHealthCheckerFieldRuleModel.DatabaseHealthCheckMaximumValueRule();
                model.MaximumValueRule.MaximumValue = field[FieldElement.Maximum].Value;

                // As with the minimum, an explicit maximum equal to the table maximum as text is
                // dropped.
                if (model.MaximumTableValueRule != null &&
                    model.MaximumValueRule.MaximumValue == model.MaximumTableValueRule.MaximumValue)
                {
                    model.MaximumValueRule = null;
                }
            }
        }

        private void AddMaximumTableValueRule(DDFieldModel field, DatabaseHealthCheckerFieldRuleModel model)
        {
            if (HasMaximumTableValue(field))
            {
                model.MaximumTableValueRule = new DatabaseHealthCheckerFieldRuleModel.DatabaseHealthCheckMaximumValueRule();
                model.MaximumTableValueRule.MaximumValue = GetMaximumTableValue(field);
            }
        }

        /// <summary>
        /// Fills every digit position with 9 and keeps no room for a sign, so length 5 with no
        /// decimals gives "99999", one digit longer than the minimum "-9999".
        /// </summary>
        private string GetMaximumTableValue(DDFieldModel field)
        {
            var decimalPlaces = field[FieldElement.DecimalPlaces].Value.ToInt();
            var fieldLength = field[FieldElement.Length].Value.ToInt();

            // Decimal places must not exceed the length, since PadLeft throws on a negative width.
            var value = string.Empty.PadLeft(fieldLength - decimalPlaces, '9');

            if(decimalPlaces > 0)
            {
                value = value + "." + string.Empty.PadLeft(decimalPlaces, '9');
            }

            return value;
        }



        private bool HasMandatoryRule(DDFieldModel field)
        {
            return field[FieldElement.CannotBeEmpty].Value == "Yes";
        }

        private void AddMandatoryRule(DDFieldModel field, DatabaseHealthCheckerFieldRuleModel model)
        {
            // EmptyLiteralValue is filled even when the field is optional.
            model.IsMandatory = HasMandatoryRule(field);
            model.EmptyLiteralValue = GetEmptyLiteralValue(field);
        }

        private string GetEmptyLiteralValue(DDFieldModel field)
        {
            // Date fields use the name VariantBlankDate as their empty value. Other types take the
            // empty string converted as a literal of the field's data type.
            if (field[FieldElement.DataType].Value == "Date")
            {
                return "VariantBlankDate";
            }
            else
            {
                return string.Empty
                    .ToDotNetLiteralValue(field[FieldElement.DataType].Value);
            }
        }

        private bool HasTextPatternRule(DDFieldModel field)
        {
            return !string.IsNullOrEmpty(field[FieldElement.RegularExpression].Value);
        }

        private void AddTextPatternRule(DDFieldModel field, DatabaseHealthCheckerFieldRuleModel model)
        {
            if (HasTextPatternRule(field))
            {
                model.TextPatternRule = new DatabaseHealthCheckerFieldRuleModel.DatabaseHealthCheckTextPatternRule();
                // The raw dictionary pattern is stored as a Text literal and is not checked or
                // compiled here.
                model.TextPatternRule.RegularExpressionLiteralValue = field[FieldElement.RegularExpression].Value
                    .ToDotNetLiteralValue("Text");
            }
        }
    }
}
