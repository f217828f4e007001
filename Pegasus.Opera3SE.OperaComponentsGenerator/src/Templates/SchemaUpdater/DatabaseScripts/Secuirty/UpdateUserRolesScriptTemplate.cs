/*
 * Builds a T-SQL script that creates one database role for each entry of the model's UserRoles.
 * Each CREATE ROLE is guarded, so a role that already exists is left alone.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.Secuirty
{
    /// <summary>
    /// Makes the database's SQL Server roles, one per user role of the data dictionary.
    /// </summary>
    internal class UpdateUserRolesScriptTemplate : TemplateBase
    {
        public UpdateDatabaseSchemaModel Database { get; set; }

        public UpdateUserRolesScriptTemplate(UpdateDatabaseSchemaModel database)
        {
            Database = database;
        }

        public virtual string TransformText()
        {
            this.Write("-- User roles of the " + Database.DatabaseName + " database\r\nSET NOCOUNT ON\r\n");
            foreach (SqlUserRoleModel role in Database.UserRoles)
            {
                // DATABASE_PRINCIPAL_ID returns NULL only when no principal has that name, so
                // running the script again creates nothing twice; a role named R yields the IF
                // line, then an indented CREATE ROLE [R].
                this.Write("IF DATABASE_PRINCIPAL_ID('" + role.SqlServerRoleName + "') IS NULL\r\n    CREATE ROLE [" + role.SqlServerRoleName + "]\r\n");
            }
            return this.GenerationEnvironment.ToString();
        }
    }
}
