/*
 * Flat query model for a purchase order header. It nests a PurchaseOrderSupplierQuery for the
 * supplier and a list of PurchaseOrderLineQuery for the lines.
 */
using System;
using System.Collections.Generic;

namespace RENLETIX.Shared.QueryModels
{
    /// <summary>
    /// Property aliases are currently required as the DTO and Opera model properties do not match.
    /// </summary>
    public class PurchaseOrderQuery
    {
        public int RecordId { get; set; }
        public string Title { get; set; }
        public string PurchaseOrderReference { get; set; }
        public string Reference { get; set; }
        public DateTime? DeliveryDate { get; set; }
        /// <summary>
        /// Unlike DeliveryDate this is not nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime DateCreated { get; set; }
        public string Comments { get; set; }
        public string SupplierComment { get; set; }
        public PurchaseOrderSupplierQuery Supplier { get; set; }
        public string IntendedWarehouseReference { get; set; }
        public string CurrencyCode { get; set; }
        public string OriginatorEmail { get; set; }
        /// <summary>
        /// There is no initializer, so Lines is null until assigned.
        /// </summary>
        public List<PurchaseOrderLineQuery> Lines { get; set; }
    }
}
