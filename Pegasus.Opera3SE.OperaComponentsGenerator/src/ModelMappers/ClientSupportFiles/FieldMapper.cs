/*
 * Builds the insert text for one row of the "field" table, which describes a data dictionary
 * field. The row holds its ids, its order, its upper-cased data item name, its type, length and
 * decimals, and its caption, default, format, mask, rule and comment. The type and length come
 * from extension methods on the model. The default value is chosen by GetDefaultValue from the
 * model's identifier-generation setting and its literal default.
 */
using System;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    using OperaComponentsGenerator.ExtensionMethods;
    using DataDictionaryHelper.ExtensionMethods;

    public class FieldMapper : CoreClientSupportFileMapper
    {
        /// <summary>
        /// Nullable is always written as false and ValidationClass is always empty. Comment is the
        /// only Memo field, so only it can produce an extra replace statement.
        /// </summary>
        public string BuildInsertStatement(int tableId, int fieldId, int fieldOrder, DDFieldModel model)
        {
            return GetInsertItem("field", new[]
            {
                new Field(Fields.FieldId, fieldId.ToString(), "Numeric"),
                new Field(Fields.TableId, tableId.ToString(), "Numeric"),
                new Field(Fields.Name, model[FieldElement.DataItem].Value.ToUpper(), "Text"),
                new Field(Fields.FieldNo, fieldOrder, "Numeric"),
                new Field(Fields.FieldType, GetFieldType(model), "Text"),
                new Field(Fields.FieldLength, GetFieldLength(model), "Numeric"),
                new Field(Fields.FieldDecimals, model[FieldElement.Decimals].Value, "Numeric"),
                new Field(Fields.Caption, model[FieldElement.Heading].Value, "Text"),
                new Field(Fields.Nullable, false, "Logical"),
                new Field(Fields.DefaultValue, this.GetDefaultValue(model), "Text"),
                new Field(Fields.Format, model[FieldElement.DisplayFormat].Value, "Text"),
                new Field(Fields.InputMask, model[FieldElement.InputMask].Value, "Text"),
                new Field(Fields.RuleExpression, model[FieldElement.Rule].Value, "Text"),
                new Field(Fields.RuleText, model[FieldElement.RuleMessage].Value, "Text"),
                new Field(Fields.Comment, model[FieldElement.Notes].Value, "Memo"),
                new Field(Fields.ValidationClass, string.Empty, "Text")
            });
        }

        private string GetFieldType(DDFieldModel model)
        {
            var fieldType = model.GetClientDataDictionaryFieldType();
            // A null or empty type is passed to ReportError, naming the field's data item and its
            // raw Type value. If ReportError returns, the empty type is still written into
            // fieldtype.
            if (string.IsNullOrEmpty(fieldType))
            {
                ReportError("Field '" + model[FieldElement.DataItem].Value + "' - Unknown data type '" + model[FieldElement.Type].Value + "'");
            }

            return fieldType;
        }

        private int GetFieldLength(DDFieldModel model)
        {
            return model.GetClientDataDictionaryFieldLength();
        }

        /// <summary>
        /// The result starts empty, may become an expression from the GenerateGuid setting, and is
        /// then replaced by a literal default if the model has one.
        /// </summary>
        private string GetDefaultValue(DDFieldModel model)
        {
            var defaultValue = string.Empty;

            if (!string.IsNullOrEmpty(model[FieldElement.GenerateGuid].Value))
            {
                // Only these three settings map to expressions; for example, "NewId" gives
                // "NEWID(ALIAS())". Any other non-empty value leaves the default empty.
                switch (model[FieldElement.GenerateGuid].Value)
                {
                    case "JxNewId": defaultValue = "JxNewId()"; 
                        break;
                    case "GetPwxGuid": defaultValue = "GetPWXGuid()"; 
                        break;
                    case "NewId": defaultValue = "NEWID(ALIAS())";
                        break;
                }
            }

            // A non-empty DefaultValue takes precedence over any expression chosen above. It is
            // formatted using the field's own Type from the model, and GetInsertItem then formats
            // the result again as Text.
            if (!string.IsNullOrEmpty(model[FieldElement.DefaultValue].Value))
            {
                defaultValue = model[FieldElement.DefaultValue].Value.ToFoxproLiteralValue(model[FieldElement.Type].Value, true);
            }

            return defaultValue;
        }

        /// <summary>
        /// These are the column names of the field table. The length and decimals columns use the
        /// short names "fieldlen" and "fielddec".
        /// </summary>
        private static class Fields
        {
            public const string FieldId = "fieldid";
            public const string TableId = "tableid";
            public const string Name = "name";
            public const string FieldNo = "fieldno";
            public const string FieldType = "fieldtype";
            public const string FieldLength = "fieldlen";
            public const string FieldDecimals = "fielddec";
            public const string Caption = "caption";
            public const string Nullable = "nullable";
            public const string DefaultValue = "defaultvalue";
            public const string Format = "format";
            public const string InputMask = "inputmask";
            public const string RuleExpression = "ruleexpression";
            public const string RuleText = "ruletext";
            public const string Comment = "comment";
            public const string ValidationClass = "validationclass";
        }
    }
}
