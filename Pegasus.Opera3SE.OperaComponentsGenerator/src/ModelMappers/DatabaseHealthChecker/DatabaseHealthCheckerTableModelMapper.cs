/*
 * Builds the health-check model for one data-dictionary table. The model lists numeric and integer
 * fields, date fields, per-field rule checks, unique-key expressions and orphan-record checks. It
 * decides whether the table's "id" field counts as migrated by looking at every join in the parent
 * database, and it caches that list in static state. The cache is shared by all instances and is
 * rebuilt only when the database name changes between calls. GetOrphanSuspects passes each join in
 * the same database to DatabaseHealthCheckerOrphanValidationModelMapper.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DatabaseHealthChecker;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DatabaseHealthChecker
{
    internal class DatabaseHealthCheckerTableModelMapper
    {
        /// <summary>
        /// Static, so together with AllTablesWithIdJoins it acts as a cache across all instances
        /// and calls, keyed by the database name only.
        /// </summary>
        private static string _previousDatabase = string.Empty;

        private static List<string> AllTablesWithIdJoins { get; set; }

        public DatabaseHealthCheckerTableModel BuildModel(DDTableModel table)
        {
            var result = new DatabaseHealthCheckerTableModel();

            result.TableName = table[TableElement.TableName].Value;
            result.TableCaption = table[TableElement.Description].Value;
            result.LongModuleName = table[TableElement.ModuleName].Value;
            // A table with no module name is grouped under "System" before its short module code
            // is looked up.
            if (string.IsNullOrEmpty(result.LongModuleName))
            {
                result.LongModuleName = "System";
            }
            result.ShortModuleName = Modules.GetModuleCodeFromName(result.LongModuleName);

            result.TableKeyFields = table[TableElement.TableRowKeyFields].Value;
            // Captions come out pipe-delimited and line up slot for slot with the key field list.
            // For example, key fields "a|b" give "Caption A|Caption B".
            result.TableKeyCaptions = GetFieldCaptions(table, result.TableKeyFields);

            result.DecimalPlaceSuspects = table.Fields.Where(f => f[FieldElement.DataType].Value == "Numeric" 
                                                                     || f[FieldElement.DataType].Value == "Integer")
                                                      .Select(f => f[FieldElement.FieldName].Value).ToList();

            result.InvalidDateSuspects = table.Fields.Where(f => f[FieldElement.DataType].Value == "Date")
                                                     .Select(f => f[FieldElement.FieldName].Value).ToList();

            // The first call fills the cache. Later calls for tables in the same database reuse
            // it, and a call for a table in a database with a different name rebuilds it.
            if (AllTablesWithIdJoins == null || _previousDatabase != table.ParentDatabase[DatabaseElement.DatabaseName].Value)
            {
                // Lists the parent tables of joins whose "to" side is the field "id", then adds
                // the child tables of joins whose "from" side is "id". A table can appear more
                // than once, which Contains below does not mind.
                AllTablesWithIdJoins = table.ParentDatabase.TableJoins.Where(j => j.Fields.Any(jf => jf[FieldJoinElement.ToType].Value == "Field" && jf[FieldJoinElement.ToField].Value == "id"))
                                                       .Select(j => j[TableJoinElement.ParentTable].Value).ToList();
                table.ParentDatabase.TableJoins.Where(j => j.Fields.Any(jf => jf[FieldJoinElement.FromType].Value == "Field" && jf[FieldJoinElement.FromField].Value == "id"))
                                                       .Select(j => j[TableJoinElement.ChildTable].Value).ToList().ForEach(c => AllTablesWithIdJoins.Add(c));
                _previousDatabase = table.ParentDatabase[DatabaseElement.DatabaseName].Value;
            }
            var idIsMigrated = AllTablesWithIdJoins.Contains(table[TableElement.TableName].Value);

            var fieldRuleMapper = new DatabaseHealthCheckerFieldRuleModelMapper();
            // Every field is passed to the field-rule mapper. The flag is false only for the "id"
            // field of a table that takes part in no id join. Null results from the mapper are
            // dropped.
            result.FieldRuleSuspects = table.Fields.Select(f => fieldRuleMapper.BuildModel(f, (idIsMigrated || f[FieldElement.FieldName].Value != "id")))
                                                   .Where(fs => fs != null)
                                                   .ToList();

            // The table's row key, which may be a composite such as "a|b", becomes the first
            // unique expression. Its fields are flagged as not migrated only when the whole key is
            // exactly "id" and the table has no id join.
            if (!string.IsNullOrEmpty(table[TableElement.TableRowKeyFields].Value))
            {
                result.UniqueExpressions.Add(new DatabaseHealthCheckerFieldSetModel
                {
                    FieldList = table[TableElement.TableRowKeyFields].Value,
                    CaptionList = GetFieldCaptions(table, table[TableElement.TableRowKeyFields].Value),
                    AreFieldsMigrated = (table[TableElement.TableRowKeyFields].Value != "id" || idIsMigrated)
                });
            }
            // Adds each field marked unique, skipping it only when its name equals the whole row
            // key string. A unique field that is one part of a composite key is therefore still
            // added on its own.
            foreach (var field in table.Fields.Where(f => f[FieldElement.IsUnique].Value == "Yes" && table[TableElement.TableRowKeyFields].Value != f[FieldElement.FieldName].Value))
            {
                result.UniqueExpressions.Add(new DatabaseHealthCheckerFieldSetModel
                {
                    FieldList = field[FieldElement.FieldName].Value,
                    CaptionList = GetFieldCaptions(table, field[FieldElement.FieldName].Value),
                    AreFieldsMigrated = (field[FieldElement.FieldName].Value != "id" || idIsMigrated)
                });
            }
            result.OrphanRecordSuspects = GetOrphanSuspects(table,
                                                            result.TableKeyFields,
                                                            result.TableKeyCaptions);
            return result;
        }

        private string GetFieldCaptions(DDTableModel table, string keyFields)
        {
            // An empty string or a name with no match still gives one slot each. For example,
            // "a|b" with no field "b" gives "Caption A|", so the slot count always matches the key
            // list.
            var fields = keyFields.Split('|');
            var result = string.Join("|", fields.Select(f => GetFieldCaption(table, f)));
            return result;
        }

        private string GetFieldCaption(DDTableModel table, string fieldName)
        {
            var result = string.Empty;
            var field = table.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == fieldName);
            if (field != null)
            {
                // A pipe inside a description is replaced with "&pipe;" so it cannot be mistaken
                // for the separator between captions.
                result = field[FieldElement.Description].Value.Replace("|", "&pipe;");
            }
            return result;
        }

        private List<DatabaseHealthCheckerOrphanValidationModel> GetOrphanSuspects(DDTableModel table,
                                                                                   string keyFields,
                                                                                   string keyFieldCaptions)
        {
            var result = new List<DatabaseHealthCheckerOrphanValidationModel>();

            var mapper = new DatabaseHealthCheckerOrphanValidationModelMapper();

            // Joins to other databases are skipped. Each remaining join adds at most one check.
            foreach(var join in table.Joins.Where(j => !j.IsInterDatabaseJoin()))
            {
                // When this table is the join's child and the cardinality is "One to Many", "One
                // to One" or "One to Zero/One", its rows are checked for a missing parent.
                if (join.ChildTable[TableElement.TableName].Value == table[TableElement.TableName].Value)
                {
                    if (join[TableJoinElement.Cardinality].Value == "One to Many"
                        || join[TableJoinElement.Cardinality].Value == "One to One" 
                        || join[TableJoinElement.Cardinality].Value == "One to Zero/One")
                    {
                        var orphanCheck = mapper.BuildModelChildToParent(table, join, keyFields, keyFieldCaptions);
                        result.Add(orphanCheck);
                    }
                }
                else if (join[TableJoinElement.Cardinality].Value == "One to One")
                {
                    var orphanCheck = mapper.BuildModelParentToChild(table, join, keyFields, keyFieldCaptions);
                    result.Add(orphanCheck);
                }
            }

            return result;
        }
    }
}
