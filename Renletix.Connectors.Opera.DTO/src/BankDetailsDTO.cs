/*
 * Groups four bank strings, and SupplierDTO's constructor creates an empty instance for each
 * supplier.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class BankDetailsDTO
    {
        public string BankAccountCode { get; set; }
        public string BankAccountName { get; set; }
        public string BankReference { get; set; }
        public string BankSortCode { get; set; }
    }
}
