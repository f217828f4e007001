/*
 * Builds the insert item for the "tabledefaults" row of one data dictionary table. Its memo holds
 * an Update statement that assigns defaults to the fields that need one. The <<USER_CHAR>> and
 * <<USER_NUMB>> markers are left in that text as they are. When no field needs a default, the memo
 * is empty.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using System;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    public class TableDefaultsMapper : CoreClientSupportFileMapper
    {
        #region Field Name Declarations

        private static class Fields
        {
            public const string TableNameId = "tableid";
            public const string UpdateDefaults = "updatedefaults";
            public const string Comments = "comments";
        }

        #endregion Field Name Declarations
        /// <summary>
        /// tableNameId is written to the "tableid" column as an Integer, and the comment is always
        /// "Update Defaults".
        /// </summary>
        public string BuildInsertStatement(int tableNameId, DDTableModel model)
        {
            return GetInsertItem("tabledefaults", new Field(Fields.TableNameId, tableNameId, DAOFieldTypes.Integer),
                                                new Field(Fields.UpdateDefaults, GetUpdateDefaults(model), DAOFieldTypes.Memo),
                                                new Field(Fields.Comments, "Update Defaults", DAOFieldTypes.Text));
        }

        /// <summary>
        /// A field is kept only if it is not primary, not auto-added, persistent, and needs a
        /// default. Example: NAME as Text with default "abc", ACTIVE as Logical with "false", and
        /// QTY as Integer with "5" give "Update &lt;&lt;USER_CHAR&gt;&gt; Set NAME = …, QTY = …
        /// Where RecNo() = &lt;&lt;USER_NUMB&gt;&gt;", with each literal produced by
        /// ToFoxproLiteralValue.
        /// </summary>
        private string GetUpdateDefaults(DDTableModel model)
        {
            var toUpdateFields = model.Fields.Where(f => f[FieldElement.Primary].Value != "Yes"
                                                         && IsDefaultRequired(f)
                                                         && !f.IsAutoAddedField
                                                         && f[FieldElement.Persistent].Value == "Yes").Select(f => GetFieldDefaultExpression(f)).ToList();
            if (toUpdateFields.Count > 0)
            {
                return "Update <<USER_CHAR>> Set " + string.Join(", ", toUpdateFields) + " Where RecNo() = <<USER_NUMB>>";
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// The GetPwxGuid expression takes precedence over any default value, and the field name is
        /// always upper-cased.
        /// </summary>
        private string GetFieldDefaultExpression(DDFieldModel field)
        {
            if (field[FieldElement.Expression].Value == "GetPwxGuid")
            {
                return field[FieldElement.Name].Value.ToUpper() + " = " + ("GetPWXGuid()");
            }
            else
            {
                return field[FieldElement.Name].Value.ToUpper() + " = " + (field[FieldElement.Default].Value.ToFoxproLiteralValue(field[FieldElement.DataType].Value, true));
            }
        }

        /// <summary>
        /// A "false" Logical default in any letter case, or a numeric default that parses to zero,
        /// such as "0" or "0.00", needs no default. A numeric default that does not parse stays
        /// required. A zero or false default also cancels the GetPwxGuid case, because the switch
        /// overwrites the earlier result.
        /// </summary>
        private bool IsDefaultRequired(DDFieldModel field)
        {
            var defaultRequired = !String.IsNullOrEmpty(field[FieldElement.Default].Value) ||
                                      field[FieldElement.Expression].Value == "GetPwxGuid";

            if (!String.IsNullOrEmpty(field[FieldElement.Default].Value))
            {
                //if the default is set, and the type is logical - check that the value is not False.
                switch (field[FieldElement.DataType].Value)
                {
                    case "Logical":
                        if (field[FieldElement.Default].Value.ToLower() == "false") defaultRequired = false;
                        break;
                    case "Integer":
                    case "Numeric":
                    case "Small integer":
                        decimal defaultNumber;
                        // The number is parsed with the current culture's format.
                        if (decimal.TryParse(field[FieldElement.Default].Value, out defaultNumber))
                        {
                            defaultRequired = defaultNumber != 0;
                        }
                        break;
                }
            }

            return defaultRequired;
        }
    }
}
