/*
 * Lists the due date types for terms profiles: three methods named by their rule, each with a
 * fixed ulong value, plus Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesTermsProfilesSlDueDateTypeEnums : ulong
    {
        NumberOfDaysAfterInvoiceDate = 16041140174025886545ul,
        SpecificDayOfMonthAfterInvoiceMonth = 11160040282735596245ul,
        SpecificDayOfMonthAnd1AfterInvoiceMonth = 6034101260521705020ul,
        Unknown = 16785132881343879304ul
    }
}
