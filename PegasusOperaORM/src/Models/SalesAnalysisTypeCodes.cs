namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Only invoices and credit notes appear in this table's type codes.
    /// </summary>
    public static class SalesAnalysisTypeCodes
    {
        public const string Invoice = "I";
        public const string CreditNote = "C";
    }
}
