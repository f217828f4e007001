/*
 * Turns data dictionary models into SQL Server and FoxPro text: table and index DDL, column
 * definitions with default constraints, seed-data INSERT statements, and client index expressions.
 * Table creation builds each column through ToCreateSql/ToAlterSql, and they map dictionary data
 * types through the private ToSqlDataType switch. Default constraints come from DefaultValueSql.
 * Index DDL combines ToCreateSql for indexes with FullSqlIndexName and IndexSettingsSql. Seed
 * INSERTs share a caller-owned nextId counter that each generated id advances. Field, table and
 * index properties are read as strings through element indexers and compared against literals such
 * as "Yes".
 */
using System.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods
{
    public static class DDElementExtensionMethods
    {
        /// <summary>
        /// Builds one CREATE TABLE statement from the non-system fields, sorted by Posn and then by
        /// name. Virtual foreign key columns are appended after them. Union also drops any column
        /// definition string that exactly repeats an earlier one. When includeIndexes is true,
        /// CREATE INDEX or primary key statements follow for server indexes that are not flagged as
        /// existing and have at least one field. Statements are separated by ";\n".
        /// </summary>
        public static string ToCreateSql(this DDTableModel table, bool includeIndexes = true)
        {
            // Get a string of the fields in the table
            string fieldsString = string.Join(",", table.Fields
                // Only include non-SYSTEM fields
                .Where(f => f[FieldElement.SystemField].Value != "Yes")
                // Get the ordinal value
                .OrderBy(f => f[FieldElement.Posn].Value.ToInt())
                .ThenBy(f => f[FieldElement.FieldName].Value)
                // Convert to a string
                .Select(f => ToCreateSql(f)).Union(DDModelExtensionMethods.GetVirtualForeignKeyFields(table)
                // Convert to a string
                .Select(f => ToCreateSql(f))));

            // Build the sql for creating the table
            string createTableSql = $"CREATE TABLE [{table[TableElement.TableName].Value}] ({fieldsString})";

            string indexCreateSql = string.Empty;
            if (includeIndexes)
            {
                indexCreateSql = string.Join(";\n", table.ServerIndexes
                    // Only get indexes from the DataDictionary explorer that don't already exist on the server
                    .Where(i => i[IndexElement.Exists].Value != "Yes" && i.Fields.Count > 0)
                    .Select(i => ToCreateSql(i)));
            }

            // The index part is joined even when it is empty, so a table with no new indexes still
            // yields the CREATE TABLE text followed by ";\n".
            return string.Join(";\n", new[] { createTableSql, indexCreateSql });
        }

        /// <summary>
        /// A full column definition for CREATE TABLE is the ALTER-style column text plus the
        /// default constraint. When DefaultValueSql returns empty, only a trailing space is added.
        /// </summary>
        public static string ToCreateSql(this DDFieldModel field)
        {
            return ToAlterSql(field) + ' ' + field.DefaultValueSql();
        }

        /// <summary>
        /// Virtual foreign key columns never get a default constraint.
        /// </summary>
        public static string ToCreateSql(this VirtualForeignKeyField field)
        {
            return ToAlterSql(field);
        }

        public static string ToAlterSql(this DDFieldModel field)
        {
            // Nullability is taken from IsNullable, and the result is written out explicitly as
            // "null" or "not null".
            string nullability = field.IsNullable() ? "null" : "not null";
            return $"[{field[FieldElement.FieldName].Value}] {field.ToSqlDataType()} {nullability}";
        }

        public static string ToAlterSql(this VirtualForeignKeyField field)
        {
            // Virtual foreign key columns are always nullable, whatever their data type.
            return $"[{field.FieldName}] {field.ToSqlDataType()} null ";
        }

        /// <summary>
        /// Returns an empty string for an index with no fields. Otherwise it returns a CREATE
        /// [UNIQUE] CLUSTERED/NONCLUSTERED INDEX statement. For a primary key index, that text is
        /// replaced by an ALTER TABLE ... ADD CONSTRAINT PRIMARY KEY statement.
        /// </summary>
        public static string ToCreateSql(this DDServerIndexModel index)
        {
            string result = string.Empty;

            if (index.Fields.Count > 0)
            {
                string tableName = index.ParentTable[TableElement.TableName].Value;
                string clustered = index[IndexElement.Clustered].Value == "Yes" ? "CLUSTERED" : "NONCLUSTERED";
                string padIndexSetting = index[IndexElement.PadIndex].Value == "Yes" ? "ON" : "OFF";
                string ignoreDupKeySetting = index[IndexElement.IgnoreDuplicates].Value == "Yes" ? "ON" : "OFF";
                // FILLFACTOR is emitted only for a positive value, with its leading comma. For
                // example, 80 gives ", FILLFACTOR = 80", appended after ALLOW_PAGE_LOCKS = ON.
                // Zero or a non-numeric value leaves it out.
                string fillFactorSetting = index[IndexElement.FillFactor].Value.ToInt() > 0 ? $", FILLFACTOR = {index[IndexElement.FillFactor].Value}" : string.Empty;
                string unique = index[IndexElement.Unique].Value == "Yes" ? "UNIQUE" : string.Empty;
                // The primary key constraint is named after the index field with the lowest field
                // number. For example, table "stock" with first field "code" gives PK_stock_code.
                // If there are no fields this would be null, but the Count check above rules that
                // out.
                string firstFieldName = index.Fields.OrderBy(f => f[IndexFieldElement.FieldNumber].Value.ToInt()).FirstOrDefault()?[IndexFieldElement.FieldName].Value;
                string fieldNamesSql = $"{string.Join(", ", index.Fields.OrderBy(f => f[IndexFieldElement.FieldNumber].Value).Select(f => f.ToSql()))}";

                result = $"CREATE {unique} {clustered} INDEX [{index.FullSqlIndexName()}] ON [{tableName}] ({fieldNamesSql}) WITH {index.IndexSettingsSql()}";

                if (index[IndexElement.IsPrimaryKey].Value == "Yes")
                {
                    // The primary key form builds its WITH options inline, so IGNORE_DUP_KEY
                    // appears here and not in the CREATE INDEX form.
                    result = $"ALTER TABLE [{tableName}] ADD  CONSTRAINT [PK_{tableName}_{firstFieldName}] PRIMARY KEY {clustered} ({fieldNamesSql}) WITH (PAD_INDEX = {padIndexSetting}, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = {ignoreDupKeySetting}, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON {fillFactorSetting})";
                }
            }

            return result;
        }

        /// <summary>
        /// Produces the WITH option list used by CREATE INDEX. Only PAD_INDEX and FILLFACTOR vary,
        /// and every other option is fixed.
        /// </summary>
        private static string IndexSettingsSql(this DDServerIndexModel index)
        {
            string tableName = index.ParentTable[TableElement.TableName].Value;
            string indexName = index[IndexElement.IndexShortName].Value;
            string padIndexSetting = index[IndexElement.PadIndex].Value == "Yes" ? "ON" : "OFF";
            string fillFactorSetting = index[IndexElement.FillFactor].Value.ToInt() > 0 ? $", FILLFACTOR = {index[IndexElement.FillFactor].Value}" : string.Empty;
            string fieldNamesSql = $"{string.Join(", ", index.Fields.OrderBy(f => f[IndexFieldElement.FieldNumber].Value).Select(f => f.ToSql()))}";
            return $"(PAD_INDEX = {padIndexSetting}, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON {fillFactorSetting})";
        }

        /// <summary>
        /// The name is PK_ or IX_, then the table name, then the index short name. For example, a
        /// non-primary index "byname" on "stock" becomes IX_stock_byname.
        /// </summary>
        public static string FullSqlIndexName(this DDServerIndexModel index)
        {
            string prefix = index[IndexElement.IsPrimaryKey].Value == "Yes" ? "PK" : "IX";
            string tableName = index.ParentTable[TableElement.TableName].Value;
            string indexName = index[IndexElement.IndexShortName].Value;
            return $"{prefix}_{tableName}_{indexName}";
        }

        private static string ToSql(this DDServerIndexFieldModel indexField)
        {
            string fieldName = indexField[IndexFieldElement.FieldName].Value;
            // Only the exact value "Descending" gives DESC. Any other value, including empty,
            // sorts ascending.
            string sortOrder = indexField[IndexFieldElement.SortOrder].Value == "Descending" ? "DESC" : "ASC";
            return $"[{fieldName}] {sortOrder}";
        }

        /// <summary>
        /// Convenience overload that discards the type name, length and decimals worked out by the
        /// full overload.
        /// </summary>
        public static string ToSqlDataType(this DDFieldModel field)
        {
            string dataTypeName = string.Empty;
            int fieldLength = 0;
            int fieldDecimals = 0;
            return ToSqlDataType(field, ref dataTypeName, ref fieldLength, ref fieldDecimals);
        }

        /// <summary>
        /// Reads length and decimals from the field before mapping. The ref parameters then hand
        /// the SQL type name, length and decimals back to the caller. For example, Numeric with
        /// length 10 and decimals 2 returns "[decimal](10,2)" and sets dataTypeName to "decimal".
        /// </summary>
        public static string ToSqlDataType(this DDFieldModel field, ref string dataTypeName, ref int fieldLength, ref int fieldDecimals)
        {
            fieldLength = field[FieldElement.FieldLength].Value.ToInt();
            fieldDecimals = field[FieldElement.FieldDecimals].Value.ToInt();
            dataTypeName = string.Empty;
            return ToSqlDataType(field[FieldElement.DataType].Value, ref dataTypeName, ref fieldLength, ref fieldDecimals);
        }

        public static string ToSqlDataType(this VirtualForeignKeyField field)
        {
            string dataTypeName = string.Empty;
            int fieldLength = 0;
            int fieldDecimals = 0;
            return ToSqlDataType(field, ref dataTypeName, ref fieldLength, ref fieldDecimals);
        }

        /// <summary>
        /// Same as the field-model overload, except that length, decimals and type come from the
        /// virtual foreign key field's own properties.
        /// </summary>
        public static string ToSqlDataType(this VirtualForeignKeyField field, ref string dataTypeName, ref int fieldLength, ref int fieldDecimals)
        {
            fieldLength = field.FieldLength;
            fieldDecimals = field.FieldDecimals;
            return ToSqlDataType(field.DataType, ref dataTypeName, ref fieldLength, ref fieldDecimals);
        }

        /// <summary>
        /// Maps a dictionary type name to bracketed SQL type text. Length and decimals are used
        /// only for Numeric and Text. Memo sets fieldLength to -1 to stand for max. Any
        /// unrecognised type, including empty, falls back to varchar(100), and fieldLength is
        /// forced to 100 so callers see a consistent length.
        /// </summary>
        private static string ToSqlDataType(string dataType, ref string dataTypeName, ref int fieldLength, ref int fieldDecimals)
        {
            switch (dataType)
            {
                case "Date":
                    dataTypeName = "datetime";
                    return "[datetime]";
                case "Integer":
                    dataTypeName = "int";
                    return "[int]";
                case "Logical":
                    dataTypeName = "bit";
                    return "[bit]";
                case "Memo":
                    dataTypeName = "varchar";
                    fieldLength = -1;
                    return "[varchar](max)";
                case "Numeric":
                    dataTypeName = "decimal";
                    return $"[decimal]({fieldLength},{fieldDecimals})";
                case "Small integer":
                    dataTypeName = "smallint";
                    return "[smallint]";
                case "Text":
                    dataTypeName = "char";
                    return $"[char]({fieldLength})";
                case "Time":
                    dataTypeName = "datetime";
                    return "[datetime]";
                default:
                    dataTypeName = "varchar";
                    fieldLength = 100;
                    return "[varchar](100)";
            }
        }

        public static string DefaultValueSql(this DDFieldModel field)
        {
            string sqlDefaultValue = string.Empty;
            return field.DefaultValueSql(ref sqlDefaultValue);
        }

        /// <summary>
        /// A user default is converted to a literal only when the field is not nullable or a user
        /// default is present. A recognised system default then overrides it. For example, "Now"
        /// always becomes getdate(), even if a user default was set. The result is a named DEFAULT
        /// constraint, or an empty string when no value came out. sqlDefaultValue returns the bare
        /// expression to the caller.
        /// </summary>
        public static string DefaultValueSql(this DDFieldModel field, ref string sqlDefaultValue)
        {
            string dataType = field[FieldElement.DataType].Value;
            string userDefaultValue = field[FieldElement.UserDefaultValue].Value;
            string systemDefaultValue = field[FieldElement.SystemDefaultValue].Value;
            string fieldName = field[FieldElement.FieldName].Value;

            sqlDefaultValue = string.Empty;
            if (!field.IsNullable() || !string.IsNullOrEmpty(userDefaultValue))
            {
                sqlDefaultValue = userDefaultValue.ToSqlLiteralValue(dataType, false);
            }

            switch (systemDefaultValue)
            {
                case "JxNewId":
                    sqlDefaultValue = "(0)";
                    break;
                case "GetPwxGuid":
                    sqlDefaultValue = "''";
                    break;
                case "NewId":
                    sqlDefaultValue = "(0)";
                    break;
                case "Now":
                    sqlDefaultValue = "getdate()";
                    break;
            }

            string fieldDefault = string.Empty;
            if (!string.IsNullOrEmpty(sqlDefaultValue))
            {
                fieldDefault = $"CONSTRAINT [{field.DefaultValueConstraintName()}]  DEFAULT ({sqlDefaultValue})";
            }

            return fieldDefault;
        }

        /// <summary>
        /// For example, field "price" on table "stock" gives DF_stock_price. The same name is used
        /// in the constraint text built by DefaultValueSql.
        /// </summary>
        public static string DefaultValueConstraintName(this DDFieldModel field)
        {
            return $"DF_{field.ParentTable[TableElement.TableName].Value}_{field[FieldElement.FieldName].Value}";
        }

        /// <summary>
        /// Builds one INSERT per seeding row not marked Ignore and joins them with newlines. Rows
        /// that yield no statement are left out. The field-type map is built once here and passed
        /// to every row, so the per-row overload does not rebuild it. nextId carries across all
        /// rows.
        /// </summary>
        public static string ToInsertSql(this DDSeedingTableModel seedTableModel, ref int nextId, ref string errorMessage)
        {
            List<string> insertStatements = new List<string>();

            // Build a list of all the field data types
            Dictionary<string, string> allFieldDataTypes = new Dictionary<string, string>();
            foreach (DDFieldModel field in seedTableModel.ParentTable.Fields.Where(f => f[FieldElement.SystemField].Value != "Yes"))
            {
                // Dictionary.Add throws if two non-system fields share a name. The map therefore
                // assumes field names are unique within the table.
                allFieldDataTypes.Add(field[FieldElement.FieldName].Value, field[FieldElement.DataType].Value);
            }

            // Construct a insert statement for each row
            foreach (DDSeedingRowModel row in seedTableModel.Rows)
            {
                if (row[SeedingRowElement.Ignore].Value != "Yes")
                {
                    string insertStatement = row.ToInsertSql(ref nextId, ref errorMessage, allFieldDataTypes);
                    if (!string.IsNullOrEmpty(insertStatement))
                    {
                        insertStatements.Add(insertStatement);
                    }
                }
            }

            return string.Join("\n", insertStatements);
        }

        /// <summary>
        /// When no type map is passed, it is built from the parent table's non-system fields, the
        /// same way as the table-level overload. Seeded cells whose field is not in that map are
        /// skipped. Values are converted with the field's data type.
        /// </summary>
        public static string ToInsertSql(this DDSeedingRowModel row, ref int nextId, ref string errorMessage, Dictionary<string, string> allFieldDataTypes = null)
        {
            List<string> fieldNames = new List<string>();
            List<string> fieldValues = new List<string>();

            if (allFieldDataTypes == null)
            {
                allFieldDataTypes = new Dictionary<string, string>();
                foreach (DDFieldModel field in row.ParentSeedTable.ParentTable.Fields.Where(f => f[FieldElement.SystemField].Value != "Yes"))
                {
                    allFieldDataTypes.Add(field[FieldElement.FieldName].Value, field[FieldElement.DataType].Value);
                }
            }

            // Add the fields and values ignoring the Id field if the database automatically increments this field
            foreach (DDSeedingRowModelCell cell in row.CellValueCollection.Cells.Values.Where(c => c.Field != "id" || row.ParentSeedTable.ParentTable[TableElement.AutoIncrement].Value == "No"))
            {
                // Ignore cells that are in the seeding that are not fields on the table
                if (allFieldDataTypes.ContainsKey(cell.Field))
                {
                    fieldNames.Add($"[{cell.Field}]");
                    fieldValues.Add(cell.Value.ToSqlLiteralValue(allFieldDataTypes[cell.Field], true));
                }
            }

            // Add the state field if the row is valid for all companies
            if (row[SeedingRowElement.ValidForAllCompanies].Value == "Yes")
            {
                fieldNames.Add("[state]");
                // Rows valid for all companies get a state column with the fixed value 2, added
                // after the seeded cells.
                fieldValues.Add("2");
            }


            // Add the id field if the row doesn't have an id field set
            if ((!row.CellValueCollection.Cells.ContainsKey("id") || row.ParentSeedTable.ParentTable[TableElement.AutoIncrement].Value == "Yes") && row.ParentSeedTable.ParentTable.Fields.Any(f => f[FieldElement.FieldName].Value == "id"))
            {
                nextId += 1;
                // The generated id is inserted at position 0 in both lists, so names and values
                // stay aligned.
                fieldNames.Insert(0, "[id]");
                fieldValues.Insert(0, nextId.ToString().ToSqlLiteralValue("Integer", false));
            }

            // Convert the name and values into the sql insert statement
            if (fieldNames.Count > 0 && fieldValues.Count > 0)
            {
                return $"Insert into [{row.ParentSeedTable.ParentTable[TableElement.TableName].Value}] ({string.Join(",", fieldNames)}) Values ({string.Join(",", fieldValues)});";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds a FoxPro INDEX ON command. The tag name is upper-cased, a FOR clause is added
        /// when there is a condition, and " Descending" is added for descending sort. For example,
        /// expression "code", name "stock1" and no condition give "Index On code Tag STOCK1".
        /// </summary>
        public static string ToFoxproCreateIndexExpression(this DDClientIndexModel index)
        {
            string indexStatement = $"Index On {index[ClientIndexElement.IndexExpression].Value} Tag {index[ClientIndexElement.IndexName].Value.ToUpper()}";

            if (!string.IsNullOrEmpty(index[ClientIndexElement.IndexCondition].Value))
            {
                indexStatement += $" For {index[ClientIndexElement.IndexCondition].Value}";
            }

            if (index[ClientIndexElement.SortOrder].Value == "Descending")
            {
                indexStatement += " Descending";
            }

            return indexStatement;
        }

        /// <summary>
        /// The expression is lower-cased. Only an exact "Ascending" gives Asc, and any other value,
        /// including empty, gives Desc.
        /// </summary>
        public static string ToFoxproOrderByExpression(this DDClientIndexModel index)
        {
            return $"Order By {index[ClientIndexElement.IndexExpression].Value.ToLower()} {(index[ClientIndexElement.SortOrder].Value == "Ascending" ? "Asc" : "Desc")}";
        }

        /// <summary>
        /// Looks for the client index named after the table plus "1", comparing case-insensitively
        /// by lower-casing both sides. For example, table "Stock" matches an index named "STOCK1".
        /// Returns null when there is no match.
        /// </summary>
        public static DDClientIndexModel GetClientIndex1(this DDTableModel table)
        {
            string firstIndexName = table[TableElement.TableName].Value.ToLower() + "1";
            return table.ClientIndexes.FirstOrDefault(i => i[ClientIndexElement.IndexName].Value.ToLower() == firstIndexName);
        }

        public static DDClientIndexModel GetClientIndexForPrimaryKey(this DDTableModel table)
        {
            // Returns the first client index whose type is exactly "Primary key", or null if there
            // is none.
            return table.ClientIndexes.FirstOrDefault(i => i[ClientIndexElement.IndexType].Value == "Primary key");
        }

        public static DDClientIndexModel GetFirstClientIndex(this DDTableModel table)
        {
            // Indexes with an empty IndexOrder sort as 9999, so any index with an explicit order
            // comes first. Returns null when the table has no client indexes.
            return table.ClientIndexes.OrderBy(i => string.IsNullOrEmpty(i[ClientIndexElement.IndexOrder].Value) ? 9999 : i[ClientIndexElement.IndexOrder].Value.ToInt()).FirstOrDefault();
        }

        public static int GetClientDataDictionaryFieldLength(this DDFieldModel field)
        {
            switch (field[FieldElement.DataType].Value)
            {
                case "Numeric":
                    // The client length for a Numeric field excludes the decimal places. For
                    // example, length 10 with 2 decimals gives 8.
                    return field[FieldElement.FieldLength].Value.ToInt() - field[FieldElement.FieldDecimals].Value.ToInt();
                case "Integer":
                    // Integer fields always report a length of 4, whatever length is stored in the
                    // dictionary.
                    return 4;
                default:
                    return field[FieldElement.FieldLength].Value.ToInt();
            }
        }

        /// <summary>
        /// Returns the single-letter client field type code. Integer and Small integer both map to
        /// "I". Unknown types return an empty string.
        /// </summary>
        public static string GetClientDataDictionaryFieldType(this DDFieldModel field)
        {
            switch (field[FieldElement.DataType].Value)
            {
                case "Date":
                    return "D";
                case "Integer":
                    return "I";
                case "Logical":
                    return "L";
                case "Memo":
                    return "M";
                case "Numeric":
                    return "N";
                case "Small integer":
                    return "I";
                case "Text":
                    return "C";
                case "Time":
                    return "T";
                default:
                    return string.Empty;
            }
        }

    }
}
