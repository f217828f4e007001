/*
 * Builds the reporting service model for one table. It copies table metadata and namespaces, then
 * fills the model's collections in a fixed order. The field list gets the table's own
 * non-anonymised fields first and the fields generated from each join after them. Joins that cross
 * databases are skipped in both the join and the join field steps. After that come key fields
 * resolved against the table's fields, then one permission model per table permission.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService
{
    using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
    using Pegasus.Opera3SE.DataDictionaryHelper.Models;
    using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
    using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;

    using System.Linq;

    internal class ReportingServiceTableModelMapper
    {
        public ReportingServiceTableModel BuildModel(DDTableModel table)
        {
            var model = new ReportingServiceTableModel();

            model.TableName = table[TableElement.TableName].Value;
            // The module name and a space are passed to WithPrefix together with the table
            // description to form the caption.
            model.TableCaption = table[TableElement.TableDescription].Value.WithPrefix(table[TableElement.Module].Value + " ");
            model.EntityClassName = table[TableElement.TableRowClass].Value;
            model.DbSetName = table[TableElement.ShortTableName].Value;
            model.EntityNamespace = ReportingServicePaths.Namespaces.ReportingORMModel(table.ParentDatabase[DatabaseElement.Name].Value);
            // The controller name is the short table name plus "Controller", so a DbSet "X" gives
            // "XController".
            model.ODataControllerName = model.DbSetName + "Controller";
            model.ODataControllerNamespace = ReportingServicePaths.Namespaces.ODataControllers(table.ParentDatabase[DatabaseElement.Name].Value);
            model.Minimal = table[TableElement.Minimal].Value;
            model.MandatoryIncludes = table[TableElement.MandatoryIncludes].Value;
            model.UpdateKeyField = table[TableElement.UpdateKeyField].Value;
            model.AvailableInReportingServices = table[TableElement.AvailableForReportingServices].Value;

            var fieldModelMapper = new ReportingServiceFieldModelMapper();

            // The field mapper returns a sequence for each field, so one field can add several
            // models, or none.
            foreach (var field in table.Fields.Where(f => f[FieldElement.AnonymisationType].Value != "Yes"))
            {
                foreach (var fieldModel in fieldModelMapper.BuildModel(field))
                {
                    model.Fields.Add(fieldModel);
                }
            }

            var joinMapper = new ReportingServiceDatabaseTableJoinModelMapper();

            // Only joins where this table is the parent produce join models. Joins where it is the
            // child are left for the field step below.
            foreach (var join in table.Joins.Where(j => j[TableJoinElement.ParentTable].Value == table[TableElement.TableName].Value && !j.IsInterDatabaseJoin()))
            {
                model.Joins.Add(joinMapper.BuildModel(table, join));
            }

            // Every join within the database, whichever side this table is on, is passed with the
            // table to the field mapper. The resulting fields are appended after the table's own
            // fields.
            foreach (var join in table.Joins.Where(j => !j.IsInterDatabaseJoin()))
            {
                foreach (var fieldModel in fieldModelMapper.BuildModel(table, join))
                {
                    model.Fields.Add(fieldModel);
                }
            }

            var keyFieldMapper = new ReportingServiceTableKeyFieldModelMapper();

            // Key fields follow the order of UpdateKeyFields. A name with no exactly matching
            // field is skipped silently. The lookup uses the unfiltered table.Fields, so an
            // anonymised key field still matches.
            foreach (var keyField in table.UpdateKeyFields)
            {
                var tableField = table.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == keyField);

                if (tableField != null)
                {
                    // The count passed is the full UpdateKeyFields length, including any names
                    // skipped above.
                    model.KeyFields.Add(keyFieldMapper.BuildModel(tableField, table.UpdateKeyFields.Length));
                }
            }

            var permissionMapper = new ReportingServicePermissionModelMapper();

            // One permission model is added per table permission, in source order.
            foreach (var permission in table.Permissions)
            {
                var permissionModel = permissionMapper.BuildModel(permission);
                model.Permissions.Add(permissionModel);
            }

            return model;
        }
    }
}
