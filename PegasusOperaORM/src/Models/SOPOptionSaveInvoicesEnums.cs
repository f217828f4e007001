/*
 * Lists the save-invoices states as ulong values in the same order as the codes, with Unknown
 * last; None's value differs from the No value used in the yes/no enums.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SOPOptionSaveInvoicesEnums : ulong
    {
        All = 10369472152571005361ul,
        FreeStocky = 1568029136996170726ul,
        MinimumStock = 8416287989864386828ul,
        None = 6009155655004839786ul,
        Unknown = 16785132881343879304ul
    }
}
