/*
 * Produces the script that grants every role in the model access to the database's procedures and
 * functions whose names start with pgfn or pgsp. The objects are read from sys.objects once into
 * @objects. For each role, a copy goes into @grant and is consumed one name at a time. This script
 * has no preview setting, so the grants always run. SET NOCOUNT ON keeps the row counts of the
 * table-variable steps out of the output.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.Secuirty
{
    /// <summary>
    /// Lets the SQL Server roles run the database's functions and procedures (pgfn*, pgsp*), which
    /// the SQL object scripts have just made.
    /// </summary>
    internal class UpdateFunctionRolePermissionsTemplate : TemplateBase
    {
        public UpdateDatabaseSchemaModel Database { get; set; }

        public UpdateFunctionRolePermissionsTemplate(UpdateDatabaseSchemaModel database)
        {
            Database = database;
        }

        public virtual string TransformText()
        {
            this.Write("-- Function and procedure permissions of the " + Database.DatabaseName + " database\r\nSET NOCOUNT ON\r\n" +
                "DECLARE @objects TABLE ([name] sysname, [type] char(2))\r\nDECLARE @grant TABLE ([name] sysname, [type] char(2))\r\n" +
                "INSERT INTO @objects ([name], [type]) SELECT [name], [type] FROM sys.objects WHERE [type] IN ('P', 'FN', 'IF', 'TF') AND ([name] LIKE 'pgfn%' OR [name] LIKE 'pgsp%')\r\n" +
                "DECLARE @object sysname\r\nDECLARE @type char(2)\r\n");
            // @grant is refilled for each role because the loop empties it. Inline and
            // multi-statement table-valued functions (IF, TF) get SELECT, while procedures and
            // scalar functions (P, FN) get EXECUTE. With no roles, the script only collects the
            // objects.
            foreach (SqlUserRoleModel role in Database.UserRoles)
            {
                this.Write("INSERT INTO @grant ([name], [type]) SELECT [name], [type] FROM @objects\r\n" +
                    "SET @object = (SELECT TOP 1 [name] FROM @grant)\r\nWHILE @object IS NOT NULL\r\nBEGIN\r\n" +
                    "    SET @type = (SELECT TOP 1 [type] FROM @grant WHERE [name] = @object)\r\n" +
                    "    EXEC('GRANT ' + CASE WHEN @type IN ('IF', 'TF') THEN 'SELECT' ELSE 'EXECUTE' END + ' ON [' + @object + '] TO [" + role.SqlServerRoleName + "]')\r\n" +
                    "    DELETE FROM @grant WHERE [name] = @object\r\n    SET @object = (SELECT TOP 1 [name] FROM @grant)\r\nEND\r\n");
            }
            return this.GenerationEnvironment.ToString();
        }
    }
}
