/*
 * Produces a script that runs one permission statement on the table for each role in the model's
 * list and then returns the model's feedback message. Unless only a preview is asked for, every
 * statement is executed.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseScripts.SchemaUpdates
{
    /// <summary>
    /// Gives the SQL Server roles their read access to the table.
    /// </summary>
    internal class UpdateTableRolePermissionsTemplate : TemplateBase
    {
        public TablePermissionsModel Permissions { get; set; }

        public UpdateTableRolePermissionsTemplate(TablePermissionsModel permissions)
        {
            Permissions = permissions;
        }

        public virtual string TransformText()
        {
            this.Write("-- Permissions of table [" + Permissions.TableName + "]\r\nDECLARE @previewChangesOnly bit\r\nSET @previewChangesOnly = 0\r\n");
            // The key is the role and the value is the verb put before "SELECT ON". For example,
            // ("r", "GRANT") on table T gives "GRANT SELECT ON [T] TO [r]".
            foreach (KeyValuePair<string, string> roleAccess in Permissions.RoleAccessList)
            {
                this.Write("IF @previewChangesOnly = 0\r\n");
                this.Write("    EXEC('" + roleAccess.Value + " SELECT ON [" + Permissions.TableName + "] TO [" + roleAccess.Key + "]')\r\n");
            }
            // The message is written unquoted after SELECT, so it must already be a SQL
            // expression, such as a quoted literal.
            this.Write("SELECT " + Permissions.FeedbackMessage + "\r\n");
            return this.GenerationEnvironment.ToString();
        }
    }
}
