/*
 * Turns a data-dictionary table and one of its joins into a reporting-service join model that
 * carries both tables' names and verbose names and a principal and foreign key expression. The key
 * expressions are lambda source text: BuildModel calls GetJoinExpression once for the parent side
 * and once for the child side. Each call maps every field pair of the join to a member name
 * through GetJoinFieldExpression, then GetKeyExpression formats those names as "i => i.X" or as an
 * anonymous object. The class holds no fields, so calls are independent and can come in any order.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService
{
    public class ReportingServiceDatabaseTableJoinModelMapper
    {
        /// <summary>
        /// This method builds model with properties <see cref="ReportingServiceDatabaseTableJoinModel.ParentTablePluralVerboseName"/>, <see cref="ReportingServiceDatabaseTableJoinModel.ParentTableSingularVerboseName"/>, 
        /// <see cref="ReportingServiceDatabaseTableJoinModel.ChildTableSingularVerboseName"/>, <see cref="ReportingServiceDatabaseTableJoinModel.ChildTablePluralVerboseName"/>, <see cref="ReportingServiceDatabaseTableJoinModel.ParentTableJoinName"/>, <see cref="ReportingServiceDatabaseTableJoinModel.ChildTableJoinName"/>, 
        /// <see cref="ReportingServiceDatabaseTableJoinModel.PrincipalKeyExpression"/>, <see cref="ReportingServiceDatabaseTableJoinModel.ForeignKeyExpression"/>, <see cref="ReportingServiceDatabaseTableJoinModel.IsOneToOneJoin"/>, and more.
        /// </summary>
        /// <param name="parentTable"><see cref="DDTableModel"/></param>
        /// <param name="join"><see cref="DDTableJoinModel"/></param>
        /// <returns><see cref="ReportingServiceDatabaseTableJoinModel"/></returns>
        public ReportingServiceDatabaseTableJoinModel BuildModel(DDTableModel parentTable, DDTableJoinModel join)
        {
            // Every property is read from the two dictionary models passed in, and nothing is
            // stored on the mapper. The child's table name comes from the join's own ChildTable
            // object, while the parent's comes from the table passed in.
            return new ReportingServiceDatabaseTableJoinModel
            {
                ParentTablePluralVerboseName = parentTable[TableElement.PluralVerboseName].Value,
                ParentTableSingularVerboseName = parentTable[TableElement.SingularVerboseName].Value,
                ChildTableSingularVerboseName = join.ChildTable[TableElement.SingularVerboseName].Value,
                ChildTablePluralVerboseName = GetChildVerboseNameFrom(join.ChildTable, join, false),
                ParentTableJoinName = join[TableJoinElement.ParentVerboseName].Value,
                ChildTableJoinName = join[TableJoinElement.ChildVerboseName].Value,
                PrincipalKeyExpression = this.GetJoinExpression(join, JoinEntityTypes.Parent),
                ForeignKeyExpression = this.GetJoinExpression(join, JoinEntityTypes.Child),
                IsOneToOneJoin = join.IsOneToOneJoin(),
                ParentTable = parentTable.TableName,
                ChildTable = join.ChildTable.TableName
            };
        }

        /// <summary>
        /// This method constructs the join expression for either the child or parent table of a join.
        /// </summary>
        /// <param name="join"><see cref="DDTableJoinModel"/></param>
        /// <param name="tableType"><see cref="JoinEntityTypes"/></param>
        /// <returns></returns>
        private string GetJoinExpression(DDTableJoinModel join, JoinEntityTypes tableType)
        {
            // Each field join produces exactly one member name, in field order. For fields whose
            // parent names are AccountCode and Period, the array is ["AccountCode", "Period"].
            var joinExpressions = join.Fields
                .Select(f => this.GetJoinFieldExpression(f, tableType))
                .ToArray();
            // The array is passed as the params argument. A join with no fields gives a
            // zero-length array, which falls to the anonymous-object branch.
            return this.GetKeyExpression(joinExpressions);
        }

        /// <summary>
        /// This method constructs the individual field name of either a child field join or parent field join.
        /// </summary>
        /// <param name="fieldJoin"><see cref="DDFieldJoinModel"/></param>
        /// <param name="tableType"><see cref="JoinEntityTypes"/></param>
        /// <returns>string</returns>
        private string GetJoinFieldExpression(DDFieldJoinModel fieldJoin, JoinEntityTypes tableType)
        {
            string joinExpression = string.Empty;
            // A complex join field takes precedence over both plain cases, so its calculated field
            // name is used on either side instead of the field's verbose name.
            if (fieldJoin.IsEntityFrameworkCoreComplexJoinField(tableType))
            {
                joinExpression = fieldJoin.GetComplexCalculatedFieldName(tableType);
            }
            else if (tableType == JoinEntityTypes.Parent)
            {
                joinExpression = fieldJoin.ParentField[FieldElement.VerboseName].Value;
            }
            else 
            {
                joinExpression = fieldJoin.ChildField[FieldElement.VerboseName].Value;
            }
            return joinExpression;
        }

        /// <summary>
        /// This method gets the child verbose name from the parent or child table if the child table
        /// is the actual child of the join.
        /// </summary>
        /// <param name="childTable"><see cref="DDTableModel"/></param>
        /// <param name="childJoin"><see cref="DDTableJoinModel"/></param>
        /// <param name="plural"><see cref="bool"/></param>
        /// <returns></returns>
        public string GetChildVerboseNameFrom(DDTableModel childTable, DDTableJoinModel childJoin, bool plural)
        {
            string verboseName = string.Empty;

            // The verbose name is returned only when the join's child table name equals the given
            // table's name; any other table gets an empty string.
            if (childJoin[TableJoinElement.ChildTable].Value == childTable[TableElement.TableName].Value)
            {
                // With plural set, the join's child verbose name is passed through Plural();
                // otherwise it is returned as stored.
                verboseName = plural ? childJoin[TableJoinElement.ChildVerboseName].Value.Plural() : childJoin[TableJoinElement.ChildVerboseName].Value;
            }
            return verboseName;
        }

        public string GetParentVerboseNameFrom(DDTableModel parentTable, DDTableJoinModel parentJoin, bool plural)
        {
            string verboseName = string.Empty;

            if (parentJoin[TableJoinElement.ParentTable].Value == parentTable[TableElement.TableName].Value)
            {
                verboseName = plural ? parentJoin[TableJoinElement.ChildVerboseName].Value.Plural() : parentJoin[TableJoinElement.ChildVerboseName].Value;
            }
            return verboseName;
        }

        private void SetComplexJoinProperties(DDTableModel parentTable, DDTableJoinModel join, ReportingServiceDatabaseTableJoinModel model)
        {
            var tableJoinModelMapper = new TableJoinModelMapper();
            model.ParentPrimaryKeys = join.ParentTable.UpdateKeyFields;
            model.ChildForeignKeyFields = join.GetChildVirtualForeignKeyFields().Select(f => f.FieldName).ToArray();
            model.ChildTableJoinExpression = tableJoinModelMapper.GetSQLTableJoinExpression(join, TableJoinModelMapper.JoinDirection.ChildToParent);
            model.ParentTableJoinExpression = tableJoinModelMapper.GetSQLTableJoinExpression(join, TableJoinModelMapper.JoinDirection.ParentToChild);
            model.ParentTable = join[TableJoinElement.ParentTable].Value;
            model.ChildTable = join[TableJoinElement.ChildTable].Value;
            if (join.IsOneToOneJoin())
            {
                model.ChildPrimaryKeys = join.ChildTable.UpdateKeyFields;
                model.ParentForeignKeyFields = join.GetParentVirtualForeignKeyFields().Select(f => f.FieldName).ToArray();
            }
        }

        private string GetVerboseFieldName(DDTableModel table, string fieldName)
        {
            string verboseName = string.Empty;
            var field = table.Fields.FirstOrDefault(f => f[FieldElement.Name].Value == fieldName);
            if (field != null)
            {
                verboseName = field[FieldElement.VerboseName].Value;
            }
            return verboseName;
        }

        private string GetKeyExpression(params string[] verboseNames)
        {
            string keyExpression;
            // A single key field becomes plain member access. For example, ["Code"] gives "i =>
            // i.Code".
            if (verboseNames.Length == 1)
            {
                keyExpression = $"i => i.{ verboseNames[0] }";
            }
            else
            {
                // Several fields are each prefixed with "i." and joined by ", ". In the
                // interpolated string, doubled braces print literal braces, so ["AccountCode",
                // "Period"] gives "i => new { i.AccountCode, i.Period }".
                string commaSeparatedValues = string.Join(", ", verboseNames.Select(v => $"i.{v}"));
                keyExpression = $"i => new {{ {commaSeparatedValues} }}";
            }

            return keyExpression;
        }
    }
}
