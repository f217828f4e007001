/*
 * Records one tracking row for a stock item in a warehouse by batch and serial number, with an
 * optional transaction date.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class StockTrackingModel
    {
        public int RecordId { get; set; }
        public string StockReference { get; set; }
        public string Warehouse { get; set; }
        public string BatchNumber { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// Null when the row carries no transaction date.
        /// </summary>
        public DateTime? TransactionDate { get; set; }
    }
}
