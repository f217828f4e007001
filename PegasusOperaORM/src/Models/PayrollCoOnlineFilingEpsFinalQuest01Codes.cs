/*
 * Names the decimal codes 0 and 1 used as a no/yes answer.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class PayrollCoOnlineFilingEpsFinalQuest01Codes
    {
        public const decimal No = 0;
        public const decimal Yes = 1;
    }
}
