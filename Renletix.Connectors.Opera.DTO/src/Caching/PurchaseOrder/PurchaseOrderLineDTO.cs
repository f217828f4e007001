/*
 * Describes one purchase order line: its quantity, its unit cost and amounts as decimals, and the
 * analysis codes applied to it. It exposes a record id through IRecord but, unlike the header,
 * does not inherit the cache item fields.
 */
using System;

namespace Renletix.Connectors.Opera.DTO.Caching.PurchaseOrder
{
    public class PurchaseOrderLineDTO : Common.Caching.Interfaces.IRecord
    {
        public int RecordId { get; set; }

        public string ItemCode { get; set; }

        public string Description { get; set; }

        public decimal UnitCost { get; set; }

        public decimal Gross { get; set; }

        public decimal Net { get; set; }

        public decimal Tax { get; set; }

        public decimal Quantity { get; set; }

        /// <summary>
        /// Nullable, so a line can leave its own delivery date unset.
        /// </summary>
        public DateTime? DeliveryDate { get; set; }

        public string TaxCode { get; set; }

        public string ProjectCode { get; set; }

        public string DepartmentCode { get; set; }

        public string CostCentreCode { get; set; }

        public string SupplyCode { get; set; }

        public string JobCode { get; set; }

        public string JobCostCode { get; set; }

        public string StockReference { get; set; }

        /// <summary>
        /// Declared as a decimal, not an integer, so the type itself does not force whole numbers.
        /// </summary>
        public decimal PurchaseOrderLineNumber { get; set; }
    }
}
