/*
 * Plain settable record holding account, stock, warehouse and currency references, received and
 * required quantities, a discounted value and a nullable creation date; no property checks or
 * derives another.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.POP.Reorganise.Models
{
    public class POPOrderLineModel
    {
        public int RecordId
        {
            get;
            set;
        }
        public string PurchaseAccountCode
        {
            get;
            set;
        }
        /// <summary>
        /// Independent of QuantityRequired; nothing here stops QuantityReceived from exceeding it.
        /// </summary>
        public decimal QuantityReceived
        {
            get;
            set;
        }
        public decimal QuantityRequired
        {
            get;
            set;
        }
        public decimal DiscountedValue
        {
            get;
            set;
        }
        public string CommittedPurchaseOrderReference
        {
            get;
            set;
        }
        public string StockReference
        {
            get;
            set;
        }
        public string IntendedWarehouseReference
        {
            get;
            set;
        }   
        public string CurrencyCode
        {
            get;
            set;
        }
        /// <summary>
        /// A decimal although it names a count of places, so it must be converted to int before use
        /// with Math.Round.
        /// </summary>
        public decimal DecimalPlaces
        {
            get;
            set;
        }
        /// <summary>
        /// Null when no creation date is set.
        /// </summary>
        public DateTime? DateCreated
        {
            get;
            set;
        }       
    }
}
