/*
 * Lists, in alphabetical order, the ten columns a CopyRecord request can include or exclude; Into
 * checks each one once.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class SystemPwxBatchHeader
    {
        public enum Fields
        {
            ChangeRequestBatchXml,
            ChangeRequestComment,
            CreationDate,
            CreationTime,
            CreationUser,
            FailureDetails,
            FailureIndicator,
            RecordStatus,
            ServiceCode,
            StatusUpdateBatchCsv
        }
    }
}
