/*
 * Maps data-dictionary definitions to SQL Server view script models. One overload lists the
 * non-admin SQL Server roles. The other turns a data query into a view: a script file name, a view
 * name, a SELECT statement and the roles allowed to read it. The SELECT statement is built from
 * separate SELECT, FROM, WHERE and ORDER BY clause builders. Each builder resolves query fields
 * against the primary table loaded from the data dictionary. Problems are sent through the
 * ReportError and ReportWarning calls inherited from CoreMapper rather than thrown, so a broken
 * query can still yield a model whose select text is empty.
 */
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.SchemaUpdater
{
    class SqlServerViewModelMapper : CoreMapper
    {
        #region "User Roles"

        public SqlServerViewModel BuildModel(List<DDUserRoleModel> userRoles)
        {
            SqlServerViewModel model = new SqlServerViewModel()
            {
                UserRoles = userRoles
                    .Where(r => r[UserRoleElement.IsAdmin].Value != "Yes" && r[UserRoleElement.IsSQLServerRole].Value == "Yes")
                    .Select(r => r.GetSqlServerRoleName()).ToList()
            };
            return model;
        }

        #endregion

        #region "Data Queries"

        public SqlServerViewModel BuildModel(DDDataQueryModel dataQuery, List<DDUserRoleModel> sqlServerUserRoles)
        {
            SqlServerViewModel model = new SqlServerViewModel()
            {
                ScriptFilename = dataQuery[DataQueryElement.QueryGroup].Value.ToLower() + "_" + dataQuery.ParentDatabase[DatabaseElement.CompanyCode].Value + "_CreateView.sql",
                ViewName = dataQuery.GetSqlServerViewName(),
                ViewSelectCommand = GetViewSelectStatement(dataQuery),
                UserRoles = GetAccessibleRolesList(dataQuery, sqlServerUserRoles),
            };
            return model;
        }

        #region "Main Select Statement"

        private string GetViewSelectStatement(DDDataQueryModel dataQuery)
        {
            string sql = string.Empty;
            // The table definition is looked up by the parent database's company code and the
            // query's main table name.
            DDTableModel primaryTable = DataDictHelper.LoadTableDefinition(dataQuery.ParentDatabase[DatabaseElement.CompanyCode].Value, dataQuery[DataQueryElement.MainTableName].Value);
            if (primaryTable != null)
            {
                if (primaryTable[TableElement.IsExcluded].Value != "Yes")
                {
                    string[] clauses = new string[] { GetSelectClause(dataQuery, primaryTable), GetFromClause(dataQuery, primaryTable), GetWhereClause(dataQuery, primaryTable), GetOrderByClause(dataQuery, primaryTable) };
                    // Clause builders that return an empty string are dropped before joining, so
                    // the statement holds only the clauses that apply, one per line.
                    sql = string.Join("\n", clauses.Where(p => !string.IsNullOrEmpty(p)));
                }
                else
                {
                    // An excluded table is a warning, not an error. The method still returns an
                    // empty string, so the view has no select text.
                    ReportWarning($"Data query '{dataQuery[DataQueryElement.QueryName].Value}': Table '{dataQuery[DataQueryElement.MainTableName].Value}' has been excluded. This data query has been ignored as a result.");
                }
            }
            else
            {
                ReportError($"Data query '{dataQuery[DataQueryElement.QueryName].Value}': Cannot find table '{dataQuery[DataQueryElement.MainTableName].Value}'");
            }
            return sql;
        }

        #region "Select Clause"

        private string GetSelectClause(DDDataQueryModel dataQuery, DDTableModel primaryTable)
        {
            // Fields are sorted by their Sequence value parsed as a number, and locked fields are
            // skipped. Entries that resolve to an empty expression are dropped: function entries,
            // excluded fields and fields that can't be found.
            string[] selectedFieldExpressions = dataQuery.Fields
                .OrderBy(f => f[DataQueryFieldElement.Sequence].Value.ToInt())
                .Where(f => f[DataQueryFieldElement.IsLocked].Value != "Yes").Select(f => GetSelectedFieldExpression(f, primaryTable))
                .Where(f => !string.IsNullOrEmpty(f)).ToArray();

            if (selectedFieldExpressions.Length == 0)
            {
                // The error is reported, but the clause is still built. It then holds only the
                // SELECT keyword and any prefixes.
                ReportError($"Data query '{dataQuery[DataQueryElement.QueryName].Value}': No fields have been selected");
            }

            // The prefixes are chained TOP, then DISTINCT, then SELECT. For example, a distinct
            // query limited to 50 rows reads "SELECT DISTINCT TOP 50 ...".
            return string.Join(", ", selectedFieldExpressions).WithPrefix(GetTopClause(dataQuery)).WithPrefix(GetDistinctClause(dataQuery)).WithPrefix("SELECT ");
        }

        private string GetTopClause(DDDataQueryModel dataQuery)
        {
            string topClause = string.Empty;
            long counter = -1;
            if (!string.IsNullOrEmpty(dataQuery[DataQueryElement.TopClause].Value))
            {
                // An explicit TopClause value always wins, even when sort fields exist.
                counter = dataQuery[DataQueryElement.TopClause].Value.ToInt();
            }
            else if (dataQuery.SequenceFields.Where(f => f[DataQuerySequenceFieldElement.IsLocked].Value != "Yes").Count() > 0)
            {
                // SQL Server rejects ORDER BY in a view definition without TOP. A very large TOP
                // is therefore added whenever any unlocked sort field will produce an ORDER BY
                // clause.
                counter = 1000000000000;
            }

            if (counter != -1)
            {
                topClause = string.Format("TOP {0} ", counter);
            }

            return topClause;
        }

        private string GetDistinctClause(DDDataQueryModel dataQuery)
        {
            string distinct = string.Empty;
            if (dataQuery[DataQueryElement.IsDistinct].Value == "Yes")
            {
                distinct = "DISTINCT ";
            }

            return distinct;
        }

        private string GetSelectedFieldExpression(DDDataQueryFieldModel dataQueryField, DDTableModel table)
        {
            string fieldExpression = string.Empty;
            // Only entries marked "Field" become column expressions. Any other kind returns an
            // empty string and is filtered out by the caller.
            if (dataQueryField[DataQueryFieldElement.FieldOrFunction].Value == "Field")
            {
                // Matching is an exact comparison of the field's name against the query field's
                // Value.
                DDFieldModel tableField = table.Fields.FirstOrDefault(f => f[FieldElement.Name].Value == dataQueryField[DataQueryFieldElement.Value].Value);
                if (tableField != null)
                {
                    // An excluded field is skipped without any error, unlike a field that can't be
                    // found.
                    if (tableField[FieldElement.IsExcluded].Value != "Yes")
                    {
                        // The alias is lowercased inside brackets, so alias "CustName" becomes
                        // "[custname]".
                        fieldExpression = $"{tableField[FieldElement.Name].Value.ToSqlFieldName(table[TableElement.Name].Value)} AS [{dataQueryField[DataQueryFieldElement.Alias].Value.ToLower()}]";
                    }
                }
                else
                {
                    ReportError($"Data query '{dataQueryField.ParentDataQuery[DataQueryElement.QueryName].Value}': Cannot find field '{dataQueryField[DataQueryFieldElement.Value].Value}' in table '{table[TableElement.Name].Value}'");
                }
            }
            return fieldExpression;
        }

        #endregion

        #region "From Clause"

        private string GetFromClause(DDDataQueryModel dataQuery, DDTableModel primaryTable)
        {
            return $"FROM " + primaryTable[TableElement.Name].Value.ToSqlTableName();
        }

        #endregion

        #region "Where Clause"

        private string GetWhereClause(DDDataQueryModel dataQuery, DDTableModel primaryTable)
        {
            string whereClauses = string.Empty;
            // The filter is added only when the flag is exactly "No". Any other value, including
            // empty, adds no WHERE condition.
            if (dataQuery[DataQueryElement.IncludeDeletedRecords].Value == "No")
            {
                // This filters out rows whose state column equals 2, with the literal typed as a
                // small integer.
                whereClauses = "state".ToSqlFieldName(primaryTable[TableElement.Name].Value).ToSqlNotEqualsCondition("2".ToSqlLiteralValue("Small integer"));
            }
            return whereClauses.WithPrefix("WHERE ");
        }

        #endregion

        #region "Order By Clause"

        private string GetOrderByClause(DDDataQueryModel dataQuery, DDTableModel primaryTable)
        {
            // Uses the same ordering and lock filtering as the select fields, but over the query's
            // sequence fields.
            string[] sequenceFieldsExpressions = dataQuery.SequenceFields
                .OrderBy(f => f[DataQuerySequenceFieldElement.Sequence].Value.ToInt())
                .Where(f => f[DataQuerySequenceFieldElement.IsLocked].Value != "Yes").Select(f => GetOrderByFieldExpression(f, primaryTable))
                .Where(f => !string.IsNullOrEmpty(f)).ToArray();
            return string.Join(", ", sequenceFieldsExpressions).WithPrefix("ORDER BY ");
        }

        private string GetOrderByFieldExpression(DDDataQuerySequenceFieldModel dataQueryField, DDTableModel table)
        {
            string sequenceFieldExpression = string.Empty;
            if (dataQueryField[DataQuerySequenceFieldElement.IsLocked].Value != "Yes")
            {
                // Only "Field" entries are resolved to a column here. Other kinds get no column
                // expression from this method.
                if (dataQueryField[DataQuerySequenceFieldElement.FieldOrIndex].Value == "Field")
                {
                    DDFieldModel tableField = table.Fields.FirstOrDefault(f => f[FieldElement.Name].Value == dataQueryField[DataQuerySequenceFieldElement.FieldName].Value);
                    if (tableField != null)
                    {
                        if (tableField[FieldElement.IsExcluded].Value != "Yes")
                        {
                            sequenceFieldExpression = $"{tableField[FieldElement.Name].Value.ToSqlFieldName(table[TableElement.Name].Value)}";
                        }
                    }
                    else
                    {
                        ReportError($"Data query '{dataQueryField.ParentDataQuery[DataQueryElement.QueryName].Value}': Cannot find field '{dataQueryField[DataQuerySequenceFieldElement.FieldName].Value}' in table '{table[TableElement.Name].Value}'");
                    }
                }

                // A descending sort appends " DESC". An ascending sort leaves the column bare,
                // relying on SQL's default ascending order.
                if (dataQueryField[DataQuerySequenceFieldElement.AscendingOrDescending].Value == "Descending")
                {
                    sequenceFieldExpression = sequenceFieldExpression.WithSuffix(" DESC");
                }
            }
            return sequenceFieldExpression;
        }


        #endregion

        #endregion

        #region "User Roles"

        private List<string> GetAccessibleRolesList(DDDataQueryModel dataQuery, List<DDUserRoleModel> allSqlServerUserRoles)
        {
            List<string> accessibleRoleList = new List<string>();
            // PermissionsHelper combines the SQL Server roles, the query's own permissions and its
            // default permission setting into one resolved access value per role.
            IEnumerable<PermissionsHelper.ModelPermission> allPermissions = PermissionsHelper.GetAllModelPermissions(allSqlServerUserRoles, dataQuery.Permissions, dataQuery[DataQueryElement.DefaultPermissions].Value);
            foreach(PermissionsHelper.ModelPermission permission in allPermissions)
            {
                // Only roles whose resolved access is "Visible" are included. Every other access
                // value leaves the role out of the view's grant list.
                if (permission.CurrentAccess == "Visible")
                {
                    accessibleRoleList.Add(permission.SqlServerRoleName);
                }
            }
            return accessibleRoleList;
        }

        #endregion

        #endregion

    }
}
