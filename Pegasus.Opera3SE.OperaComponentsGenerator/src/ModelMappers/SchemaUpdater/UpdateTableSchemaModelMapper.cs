/*
 * Maps one table definition to its schema update model: four script file names built from the
 * table and database names, the table's create SQL, the SQL of each non-system column, and the SQL
 * of each index still to be created. A failure while building the SQL is passed to ReportError
 * instead of being thrown, and the version is then hashed from whatever SQL was set.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.SchemaUpdater
{
    /// <summary>
    /// Builds a table's schema scripts model. The table's version is a hash of the SQL that defines
    /// it, so it changes exactly when the table's columns or indexes do.
    /// </summary>
    public class UpdateTableSchemaModelMapper : CoreMapper
    {
        public UpdateTableSchemaModel BuildModel(DDTableModel table, MetadataDatabase database)
        {
            var tableName = table[TableElement.TableName].Value;
            // Table ABC in database Data gives ABC_Data_CreateSchema.sql, and so on for the other
            // three scripts.
            var model = new UpdateTableSchemaModel
            {
                TableName = tableName,
                CreateSchemaFilename = $"{tableName}_{database.Name}_CreateSchema.sql",
                UpdateSchemaFilename = $"{tableName}_{database.Name}_UpdateSchema.sql",
                UpdateIndexesFilename = $"{tableName}_{database.Name}_UpdateIndexes.sql",
                UpdateTablePermissionsFilename = $"{tableName}_{database.Name}_UpdatePermissions.sql",
                ScriptsNamespace = database.SchemaUpdateScriptsProjectNamespace
            };

            try
            {
                model.CreateTableSql = table.ToCreateSql();
                // System fields are left out. Columns sort by position as a number and then by
                // name, so fields sharing a position still come out in a fixed order.
                model.ColumnDefinitions = table.Fields
                    .Where(f => f[FieldElement.SystemField].Value != "Yes")
                    .OrderBy(f => f[FieldElement.Posn].Value.ToInt())
                    .ThenBy(f => f[FieldElement.FieldName].Value)
                    .Select(f => new KeyValuePair<string, string>(f[FieldElement.FieldName].Value, f.ToCreateSql()))
                    .ToList();
                // Indexes marked as existing and indexes with no fields are skipped. A primary key
                // is named PK_table_field after its lowest-numbered field, so fields 2 "b" and 1
                // "a" on table T give PK_T_a; other indexes use their full SQL name.
                model.IndexDefinitions = table.ServerIndexes
                    .Where(i => i[IndexElement.Exists].Value != "Yes" && i.Fields.Count > 0)
                    .Select(i => new KeyValuePair<string, string>(i[IndexElement.IsPrimaryKey].Value == "Yes" ? $"PK_{tableName}_{i.Fields.OrderBy(f => f[IndexFieldElement.FieldNumber].Value.ToInt()).First()[IndexFieldElement.FieldName].Value}" : i.FullSqlIndexName(), i.ToCreateSql()))
                    .ToList();
            }
            catch (Exception ex)
            {
                ReportError($"Table '{tableName}': its SQL cannot be built. Reason: {ex.Message}");
            }

            // Only the create SQL and the index SQL, joined with "|", go into the hash. The
            // 20-byte SHA1 value is 28 Base64 characters ending in one "=", which is trimmed to
            // leave 27.
            using (var sha = SHA1.Create())
            {
                var definition = model.CreateTableSql + "|" + string.Join("|", model.IndexDefinitions.Select(i => i.Value));
                model.TableVersion = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(definition))).TrimEnd('=');
            }

            return model;
        }
    }
}
