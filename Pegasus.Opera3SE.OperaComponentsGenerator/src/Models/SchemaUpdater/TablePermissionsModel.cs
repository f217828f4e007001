using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater
{
    /// <summary>
    /// The grants of a table to the SQL Server roles, with the message the update script gives.
    /// </summary>
    public class TablePermissionsModel
    {
        public string TableName { get; set; }
        public string FeedbackMessage { get; set; }
        public List<KeyValuePair<string, string>> RoleAccessList { get; set; } = new List<KeyValuePair<string, string>>();
    }
}
