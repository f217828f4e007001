namespace RENLETIX.Shared.QueryModels
{
    /// <summary>
    /// Property aliases are currently required as the DTO and Opera model properties do not match.
    /// </summary>
    public class PurchaseOrderSupplierQuery
    {
        /// <summary>
        /// Minimal supplier data: code, country and supplier type.
        /// </summary>
        public string Code { get; set; }
        public string CountryCode { get; set; }
        public string SupplierTypeCode { get; set; }
    }
}
