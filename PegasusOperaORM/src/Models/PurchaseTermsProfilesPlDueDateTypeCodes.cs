/*
 * Three decimal constants, 1 to 3, each naming a purchase due-date rule code; being const, their
 * values compile into callers.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class PurchaseTermsProfilesPlDueDateTypeCodes
    {
        public const decimal NumberOfDaysAfterInvoiceDate = 1M;
        public const decimal SpecificDayOfMonthAfterInvoiceMonth = 2M;
        public const decimal SpecificDayOfMonthAnd1AfterInvoiceMonth = 3M;
    }
}
