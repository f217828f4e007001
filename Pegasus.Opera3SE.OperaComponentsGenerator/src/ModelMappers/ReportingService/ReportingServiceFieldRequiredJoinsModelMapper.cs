/*
 * Collects, per source join text, the calculated fields that need that join and the SQL LEFT JOIN
 * clauses that reach it. BuildModel is called once per complex method parameter against a shared
 * list. The first parameter with a given verbose text adds a new entry, and later ones only append
 * their calculated field name to it. GetJoinExpressions walks the parameter's chain of join names
 * starting at the calculated field's table, and each step moves the current table and alias to the
 * joined side. A join name that cannot be found is reported through ReportError and skipped.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService
{
    internal class ReportingServiceFieldRequiredJoinsModelMapper : CoreMapper
    {
        public void BuildModel(DDComplexMethodParameterModel methodParameter, List<ReportingServiceFieldRequiredJoinsModel> existingModels)
        {
            // A parameter whose verbose text is null or empty is ignored and adds nothing to the
            // list.
            if (!string.IsNullOrEmpty(methodParameter[ComplexMethodParameterElement.VerboseText].Value))
            {
                // Entries are matched on the exact verbose text, so each distinct text gets at
                // most one entry.
                var model = existingModels.FirstOrDefault(j => j.SourceJoin == methodParameter[ComplexMethodParameterElement.VerboseText].Value);
                if (model == null)
                {
                    existingModels.Add(this.GetNewModel(methodParameter));
                }
                else
                {
                    // A repeat source join only adds the calculated field name. The join clauses
                    // built for the first parameter are kept as they are.
                    model.CalculatedFieldNames.Add(methodParameter.ParentMethod.GetComplexCalculatedFieldName(), CollectionAddOptions.None);
                }
            }
        }

        private ReportingServiceFieldRequiredJoinsModel GetNewModel(DDComplexMethodParameterModel methodParameter)
        {
            return new ReportingServiceFieldRequiredJoinsModel
            {
                SourceJoin = methodParameter[ComplexMethodParameterElement.VerboseText].Value,
                CalculatedFieldTable = methodParameter.ParentMethod.ParentComplexFieldValue.ParentField.ParentTable[TableElement.TableName].Value,
                CalculatedFieldNames = { methodParameter.ParentMethod.GetComplexCalculatedFieldName() },
                JoinExpressions = this.GetJoinExpressions(methodParameter)
            };
        }

        /// <summary>
        /// This method gets a list of parameterised SQL queries that will expand the primary table with the required
        /// joins to adequately search for the calculated field value to which it belongs.
        /// </summary>
        /// <param name="methodParameter"><see cref="DDComplexMethodParameterModel"/></param>
        /// <returns><see cref="List{String}"/></returns>
        private List<string> GetJoinExpressions(DDComplexMethodParameterModel methodParameter)
        {
            // Each resolved join adds one clause, in chain order. Later clauses refer to aliases
            // created by earlier ones, so the order must be kept.
            var joinExpressions = new List<string>();
            var table = methodParameter.ParentMethod.ParentComplexFieldValue.ParentField.ParentTable;
            string tableName = methodParameter.ParentMethod.ParentComplexFieldValue.ParentField.ParentTable[TableElement.TableName].Value;
            // The walk starts from this literal alias token. Each hop appends "." and the join's
            // verbose name, so two hops give "<<alias>>.A" and then "<<alias>>.A.B".
            string alias = "<<alias>>";
            foreach (string sourceJoin in methodParameter.SourceJoinNames())
            {
                // The join name is looked up only among the current table's joins, so names in the
                // chain must follow each other from table to table.
                var join = table.Joins
                    .FirstOrDefault(j => j[TableJoinElement.JoinName].Value == sourceJoin);
                if (join != null)
                {
                    string foreignAlias = alias + "." + join.GetVerboseNameFrom(tableName);
                    joinExpressions.Add(
                        this.GetRelationshipExpression(
                            primaryTable: tableName,
                            primaryAlias: alias,
                            foreignAlias: foreignAlias,
                            join: join
                        )
                    );
                    // The walk advances to the table on the far side of the join, so the next name
                    // is resolved there and the next clause joins from this alias.
                    table = join.GetJoinedTableFrom(tableName);
                    tableName = join.GetJoinedTableFrom(tableName)[TableElement.TableName].Value;
                    alias = foreignAlias;
                }
                else
                {
                    // On a missing join, the table, name and alias stay unchanged, so the next
                    // name in the chain is looked up on the same table.
                    ReportError($"Complex calculated field '{methodParameter.ParentMethod.ParentComplexFieldValue[ComplexFieldValueElement.Name].Value}' - Cannot find table join '{sourceJoin}'");
                }
            }
            return joinExpressions;
        }

        private string GetRelationshipExpression(string primaryTable, string primaryAlias, string foreignAlias, DDTableJoinModel join)
        {
            // This produces "LEFT JOIN <table> AS <alias> ON <cond1> AND <cond2>". A left join
            // keeps the primary rows even when the joined table has no match.
            return string.Format(
                format: "LEFT JOIN {0} AS {1} ON {2}"
                , arg0: join.GetJoinedTableFrom(primaryTable)[TableElement.TableName].Value.ToSqlTableName()
                , arg1: foreignAlias.ToSqlTableName()
                , arg2: string.Join(" AND ", join.Fields.Select(f => this.GetRelationshipExpression(primaryTable, primaryAlias, foreignAlias, f)))
            );
        }

        private string GetRelationshipExpression(string primaryTable, string primaryAlias, string foreignAlias, DDFieldJoinModel join)
        {
            // Each field pair becomes one equality: the primary-side value is qualified with the
            // current alias and the foreign-side value with the new alias.
            return string.Format(
                format: "{0} = {1}"
                , arg0: join.GetPrimaryValue(primaryTable).ToSqlValue(primaryAlias)
                , arg1: join.GetForeignValue(primaryTable).ToSqlValue(foreignAlias)
            );
        }
    }
}
