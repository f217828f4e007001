// Written here from their callers (no file held them): the record-status values the processes
// compare the tables' state columns with, and the other small enums they name. The stored codes are
// those of the ORM's RecordStatusCodes: 1 live, 2 deleted (also read as hidden, disabled, archived,
// soft-deleted or closed), 3 transaction (read as completed).
namespace Pegasus.Opera3SE.OperaDips
{
    public enum RecordStatusEnum
    {
        Active = 1,
        Deleted = 2,
        Del = 2,
        DELETED = 2,
        Disabled = 2,
        Hidden = 2,
        Completed = 3
    }

    public enum RECORD_INUSE_STATUS
    {
        ACTIVE = 1,
        DELETED = 2
    }

    public enum RecordStatusType
    {
        Active = 1,
        SoftDelete = 2
    }

    public enum RecordStatuses
    {
        Active = 1,
        Deleted = 2
    }

    public enum TransCalendarStatus
    {
        Open = 1,
        Closed = 2
    }

    public enum EPurchaseTransactionRecord_Status
    {
        Active = 1,
        Deleted = 2
    }

    public enum ECreditorRecStatus
    {
        Active = 1,
        Archived = 2
    }

    /// <summary>
    /// A ledger's status on a calendar period: 0 is open for posting, anything else blocked.
    /// </summary>
    public enum LedgerPeriodStatusType
    {
        LedgerWrite = 0,
        LedgerRead = 1
    }

    /// <summary>
    /// The period posting flags of TransferUtil.GetOpaPostingPeriodFlag: 1 prior year, 2 prior
    /// period, 3 current period, 4 next period and later. Account balances move below comp.
    /// </summary>
    public static class PeriodPostStatus
    {
        public const int year = 1;
        public const int current = 3;
        public const int comp = 4;
    }

    public enum Month
    {
        Jan = 1, Feb, Mar, Apr, May, Jun, Jul, Aug, Sep, Oct, Nov, Dec
    }
}

namespace Pegasus.Opera3SE.OperaDips.Enums
{
    /// <summary>
    /// Compared with the short state columns directly, so these are short constants.
    /// </summary>
    public static class OperaRecordStatusEnum
    {
        public const short Alive = 1;
        public const short Deleted = 2;
    }

    /// <summary>
    /// A purchase transaction's state; fully allocated (settled) items carry the ORM's
    /// transaction code 3.
    /// </summary>
    public enum SupplierTransactionType
    {
        Active = 1,
        Deleted = 2,
        FullyAllocated = 3
    }
}
