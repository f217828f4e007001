/*
 * Fills a database's schema manager model from the database's name and project namespaces and from
 * the parts gathered for it. Class and interface names are derived from the name, so a database
 * named Sales gives SalesDatabaseSchemaManager and ISalesDatabaseSchemaManager. Script file names
 * become resource names by prefixing the namespace of the project that holds them.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.SchemaUpdater
{
    /// <summary>
    /// Builds a database's schema manager model from everything gathered for the database. The SQL
    /// object scripts run in the order given, followed by the role function permissions script.
    /// </summary>
    public class UpdateDatabaseSchemaModelMapper
    {
        public UpdateDatabaseSchemaModel BuildModel(MetadataDatabase database, List<UpdateTableSchemaModel> tables, List<string> sqlScriptFilenames,
            List<KeyValuePair<string, string>> seedingScripts, List<KeyValuePair<string, string>> demodataScripts, CreateDatabaseVersionModel databaseVersion,
            List<SqlUserRoleModel> userRoles, List<KeyValuePair<string, string>> views)
        {
            // The lists passed in are copied with ToList, so the model does not share them with
            // the caller; a null list throws.
            var model = new UpdateDatabaseSchemaModel
            {
                DatabaseName = database.Name,
                ClassName = database.Name + "DatabaseSchemaManager",
                InterfaceName = "I" + database.Name + "DatabaseSchemaManager",
                Namespace = database.DatabaseSchemaManagerProjectNamespace,
                DatabaseVersionId = databaseVersion.DatabaseVersionId,
                DatabaseVersionScriptFilenameWithNamespace = databaseVersion.FilenameWithNamespace,
                SecurityUpdateUserRolesScriptName = "UpdateUserRoles",
                SecurityScriptsNamespace = database.SecurityScriptsProjectNamespace,
                Tables = tables.ToList(),
                SeedingScripts = seedingScripts.ToList(),
                DemodataScripts = demodataScripts.ToList(),
                UserRoles = userRoles.ToList()
            };

            // Each file name becomes a pair of name and qualified name: with namespace A.Sql and
            // file x.sql the pair is (x.sql, A.Sql.x.sql).
            model.SqlScripts = sqlScriptFilenames.Select(s => new KeyValuePair<string, string>(s, database.SqlScriptsProjectNamespace + "." + s)).ToList();
            // Uses the security scripts namespace rather than the SQL scripts one.
            model.SqlScripts.Add(new KeyValuePair<string, string>("UpdateRoleFunctionPermissions.sql", database.SecurityScriptsProjectNamespace + ".UpdateRoleFunctionPermissions.sql"));
            // Views keep their key; only the value gets the database's views namespace as a
            // prefix.
            model.Views = views.Select(v => new KeyValuePair<string, string>(v.Key, Constants.SchemaUpdaterPaths.Namespaces.Views(database.Name) + "." + v.Value)).ToList();
            return model;
        }
    }
}
