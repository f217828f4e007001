/*
 * Holds one work order row: its reference, its ordered and made quantities, its assembly and
 * intended warehouse references, and an optional completion date.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class BOMWorkOrdersModel
    {
        public string Reference { get; set; }
        public decimal QuantityMade { get; set; }
        public decimal QuantityOrdered { get; set; }
        /// <summary>
        /// Null when no completion date is present, rather than a default date value.
        /// </summary>
        public DateTime? CompletedDate { get; set; }
        public string IntendedWarehouseReference { get; set; }
        public string AssemblyReference { get; set; }
    }
}
