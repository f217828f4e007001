/*
 * Wide settable holder for one stock item, with references, keys, prices, quantities and dates,
 * and no logic of its own.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.SOP.Reorganise.Models
{
    public class SOPStockItemForPurgeModel
    {
        public int RecordId { get; set; }
        public string StockReference { get; set; }
        public string StockProfileCode { get; set; }
        public string Description { get; set; }
        public string AnalysisCode { get; set; }
        public string Key1Field { get; set; }
        public string Key2Field { get; set; }
        public string Key3Field { get; set; }
        public string Key4Field { get; set; }
        /// <summary>
        /// NextPriceStart and NextPrice are stored separately, so a null start date can sit beside
        /// any price value.
        /// </summary>
        public DateTime? NextPriceStart { get; set; }
        public decimal NextPrice { get; set; }
        public DateTime? UpdateDate { get; set; }
        /// <summary>
        /// Stored as a string, apart from the nullable UpdateDate.
        /// </summary>
        public string UpdateTime { get; set; }
        public decimal SalesOrderQuantity { get; set; }
        public decimal SellingPrice { get; set; }
        public decimal SalePrice { get; set; }
        public DateTime? SaleStartDate { get; set; }
        public DateTime? SaleEndDate { get; set; }
        /// <summary>
        /// Held as int here, while the transaction model's RecordStatus is short.
        /// </summary>
        public int RecordStatus { get; set; }
    }
}
