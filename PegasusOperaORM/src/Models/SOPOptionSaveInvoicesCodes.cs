/*
 * Holds single-letter codes for the save-invoices option, one per choice: A, F, M and N.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionSaveInvoicesCodes
    {
        public const string All = "A";
        public const string FreeStocky = "F";
        public const string MinimumStock = "M";
        public const string None = "N";
    }
}
