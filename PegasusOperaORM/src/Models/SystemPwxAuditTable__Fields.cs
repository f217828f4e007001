/*
 * Names the columns a CopyRecord request can select; Into checks each one once.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class SystemPwxAuditTable
    {
        public enum Fields
        {
            ActionType,
            RecordStatus,
            TableKey,
            TableName
        }
    }
}
