/*
 * Describes a purchase order header for the cache. It inherits the shared name, code and link
 * fields and also exposes an integer record id through IRecord. Its lines are separate line
 * objects held in a collection.
 */
using System;
using System.Collections.Generic;

namespace Renletix.Connectors.Opera.DTO.Caching.PurchaseOrder
{
    public class PurchaseOrderDTO : CacheItemDTO, Common.Caching.Interfaces.IRecord
    {
        public int RecordId { get; set; }

        public string Title { get; set; }

        public string Reference { get; set; }

        public string PurchaseOrderReference { get; set; }

        public string CurrencyCode { get; set; }

        public string SupplierCode { get; set; }

        public string SupplierName { get; set; }

        public string DeliverySiteCode { get; set; }

        public string SupplierTypeCode { get; set; }

        public string Comments { get; set; }

        public string SupplierComment { get; set; }

        public string OwnerEmail { get; set; }

        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Nullable, unlike DateCreated, so a missing delivery date stays null rather than becoming
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? DeliveryDate { get; set; }

        /// <summary>
        /// Not initialised here, so Lines is null until a caller assigns a collection.
        /// </summary>
        public ICollection<PurchaseOrderLineDTO> Lines { get; set; }
    }
}
