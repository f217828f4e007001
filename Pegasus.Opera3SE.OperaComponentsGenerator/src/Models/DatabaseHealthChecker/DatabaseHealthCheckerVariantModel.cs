/*
 * Gives a code-generation template the variant-specific text for one database's health checker:
 * table and field names, null tests, join and key conditions, duplicate-check guards, .NET type
 * names and a blank-date declaration. Helpers either branch on DatabaseVariant, where only the
 * exact, case-sensitive "Foxpro" selects the Foxpro forms, or pass it to extension methods, so it
 * must be set before any helper runs.
 */
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DatabaseHealthChecker
{
    class DatabaseHealthCheckerVariantModel
    {
        public string CheckerClassName { get; set; }
        public string CheckerFilename { get; set; }
        public string DatabaseVariant { get; set; }
        public string DatabaseName { get; set; }
        public string DataReaderType { get; set; }
        public List<DatabaseHealthCheckerTableModel> Tables { get; set; }
        public List<DatabaseHealthCheckerModuleModel> Modules { get; set; }
        public string SqlSelectTable(string tableName)
        {
            string result;
            if (DatabaseVariant == "Foxpro")
            {
                result = tableName;
            }
            else
            {
                result = tableName.ToSqlTableName();
            }
            return result;
        }
        /// <summary>
        /// Whole-row lists, "*" or an alias form like "t.*", get a record number on Foxpro, so
        /// "t.*" becomes "RecNo() as recno, t.*"; other lists go through ToDbmsSqlFieldList. A null
        /// fieldList throws at EndsWith.
        /// </summary>
        public string SqlSelectFields(string fieldList)
        {
            string result;
            if (fieldList == "*" || fieldList.EndsWith(".*"))
            {
                if (DatabaseVariant == "Foxpro")
                {
                    result = "RecNo() as recno, " + fieldList;
                }
                else
                {
                    result = fieldList;
                }
            }
            else
            {
                result = fieldList.ToDbmsSqlFieldList(DatabaseVariant);
            }
            return result;
        }
        public string AllFieldNamesVariable
        {
            get
            {
                return "allFieldNames";
            }
        }
        /// <summary>
        /// Splits pipe-separated input and drops empty entries, so "A||B|" yields just A and B.
        /// </summary>
        public string FieldExistsExpression(string fieldList, string variableName = "")
        {
            var splitFieldList = fieldList.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            return FieldExistsExpression(splitFieldList, variableName);
        }
        /// <summary>
        /// Joins one Contains test per field with &amp;&amp;, so A and B give
        /// allFieldNames.Contains("A") &amp;&amp; allFieldNames.Contains("B"); an empty list gives
        /// an empty string.
        /// </summary>
        public string FieldExistsExpression(string[] fieldList, string variableName = "")
        {
            if (String.IsNullOrEmpty(variableName))
            {
                variableName = AllFieldNamesVariable;
            }
            return String.Join(" && ", fieldList.Select(f => variableName + ".Contains(\"" + f + "\")"));
        }
        /// <summary>
        /// Converts the bare name first and only then prefixes the alias, so the alias never passes
        /// through the field-list conversion.
        /// </summary>
        public string SqlIsNull(string fieldName, string alias = "")
        {
            fieldName = fieldName.ToDbmsSqlFieldList(DatabaseVariant);
            if (!String.IsNullOrEmpty(alias))
            {
                fieldName = alias + "." + fieldName;
            }

            return fieldName.ToDbmsIsNull(DatabaseVariant);
        }
        public string OrphanSuspectJoinCondition(DatabaseHealthCheckerOrphanValidationModel join, string childAlias, string parentAlias)
        {
            return join.GetJoinExpression(DatabaseVariant, childAlias, parentAlias);
        }
        public string GetForeignKeyNotEmptyCondition(DatabaseHealthCheckerOrphanValidationModel orphanSuspect, string childAlias, string separator = "")
        {
            return orphanSuspect.GetForeignKeyNotEmptyCondition(DatabaseVariant, childAlias, separator);
        }
        public string GetCorrectParentTableCondition(DatabaseHealthCheckerOrphanValidationModel orphanSuspect, string childAlias, string separator = "")
        {
            return orphanSuspect.GetCorrectParentTableCondition(DatabaseVariant, childAlias, separator);
        }

        /// <summary>
        /// Returns condition text, not a bool: "true" for migrated field sets, otherwise
        /// "!IsPreMigrationHealthCheck", so the generated duplicate check is skipped for unmigrated
        /// fields during a pre-migration check.
        /// </summary>
        public string ShouldCheckDuplicatesCondition(DatabaseHealthCheckerFieldSetModel uniqueExpression)
        {
            string result = "true";

            if (!uniqueExpression.AreFieldsMigrated)
            {
                result = "!IsPreMigrationHealthCheck";
            }

            return result;
        }
        /// <summary>
        /// On Foxpro an Integer field maps as Numeric; the next two methods repeat this
        /// substitution, so all three must change together.
        /// </summary>
        public string GetFieldDataTypeName(DatabaseHealthCheckerFieldRuleModel field)
        {
            var dataType = field.DataType;
            if (dataType == "Integer" && DatabaseVariant == "Foxpro")
            {
                dataType = "Numeric";
            }

            return dataType.FromDataTypeToDotNetType();
        }
        public string GetFieldDataReaderCastMethod(DatabaseHealthCheckerFieldRuleModel field)
        {
            var dataType = field.DataType;
            if (dataType == "Integer" && DatabaseVariant == "Foxpro")
            {
                dataType = "Numeric";
            }

            return TemplaterHelper.GetDataReaderCellCastMethodName(dataType);
        }
        public string GetFieldRuleLiteralValue(DatabaseHealthCheckerFieldRuleModel field, string literalValue)
        {
            var dataType = field.DataType;
            if (dataType == "Integer" && DatabaseVariant == "Foxpro")
            {
                dataType = "Numeric";
            }

            return literalValue.ToDotNetLiteralValue(dataType);
        }
        /// <summary>
        /// Only the year, month and day of the Foxpro empty-date constant are emitted, so any time
        /// part is lost; other variants get 1/1/1. The returned text ends without a semicolon.
        /// </summary>
        public string GetVariantEmptyDateExpression()
        {
            if (DatabaseVariant == "Foxpro")
            {
                return $"DateTime VariantBlankDate = new DateTime({DataDictionaryHelper.Constants.Foxpro.EmptyDateValueInOleDb.Year},{DataDictionaryHelper.Constants.Foxpro.EmptyDateValueInOleDb.Month},{DataDictionaryHelper.Constants.Foxpro.EmptyDateValueInOleDb.Day})";
            }
            else
            {
                return "DateTime VariantBlankDate = new DateTime(1,1,1)";
            }
        }
    }
}
