/*
 * Holds one stock transaction: its type, optional date, cost, quantity and quantity moved, its
 * warehouse, and the goods received note line it refers to.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class StockTransactionModel
    {
        public int RecordId { get; set; }
        public string StockReference { get; set; }
        public string TranType { get; set; }
        public DateTime? TransactionDate { get; set; }
        public decimal StockTransactionCosts { get; set; }
        public decimal TransactionQuantity { get; set; }
        public decimal QuantityMoved { get; set; }
        public string GrnReference { get; set; }
        /// <summary>
        /// Pairs with GrnReference to name a note line; it is a decimal, like the other note line
        /// numbers.
        /// </summary>
        public decimal GrnlineNumber { get; set; }
        public string Warehouse { get; set; }
    }
}
