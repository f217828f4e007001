namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// The record states of a system user (seqpeopl "state" column), as the ORM models read them:
    /// 1 is Active, 2 is Deleted, 3 is Transaction.
    /// </summary>
    internal enum SystemUserControlStatus
    {
        Active = 1,
        Deleted = 2,
        Transaction = 3
    }
}
