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
                "DECLARE @object sysname\r\nDECLARE @type char(2)\r\n");
            foreach (SqlUserRoleModel role in Database.UserRoles)
            {
                this.Write("DECLARE grantObjects CURSOR LOCAL FOR SELECT [name], [type] FROM sys.objects WHERE [type] IN ('P', 'FN', 'IF', 'TF') AND ([name] LIKE 'pgfn%' OR [name] LIKE 'pgsp%')\r\n" +
                    "OPEN grantObjects\r\nFETCH NEXT FROM grantObjects INTO @object, @type\r\nWHILE @@FETCH_STATUS = 0\r\nBEGIN\r\n" +
                    "    IF DATABASE_PRINCIPAL_ID('" + role.SqlServerRoleName + "') IS NOT NULL\r\n" +
                    "        EXEC('GRANT ' + CASE WHEN @type IN ('IF', 'TF') THEN 'SELECT' ELSE 'EXECUTE' END + ' ON [' + @object + '] TO [" + role.SqlServerRoleName + "]')\r\n" +
                    "    FETCH NEXT FROM grantObjects INTO @object, @type\r\nEND\r\nCLOSE grantObjects\r\nDEALLOCATE grantObjects\r\n");
            }
            return this.GenerationEnvironment.ToString();
        }
    }
}
