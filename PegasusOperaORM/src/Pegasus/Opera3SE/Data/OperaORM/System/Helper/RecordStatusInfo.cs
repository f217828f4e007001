// Written for this build: the record status values SystemReportManager reads through its using of
// this namespace, which no file held. They are the stored "state" values of RecordStatusCodes.
namespace Pegasus.Opera3SE.Data.OperaORM.System.Helper
{
    public enum RecordStatusInfo : short
    {
        STATUS_ACTIVE = 1,
        STATUS_DELETED = 2,
        STATUS_TRANSACTION = 3,
    }
}
