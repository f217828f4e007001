/*
 * Outcome of a lock call: a success flag and, on failure, the table name or an error message.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Locking
{
    internal class OperaLockingResultModel
    {
        public bool OperaLockingResult { get; set; }

        public string OperaLockingResultText { get; set; }
    }
}
