/*
 * Carries one supplier transaction with home and foreign amounts side by side: Balance with
 * ForeignBalance, AdvanceAllocated with ForeignAdvAllocated, and AdvAllocatedValue with
 * AdvAllocatedValF. It holds no logic, so unset decimals read as zero and unset dates as null.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd.Models
{
    public class SupplierTransactionsModel
    {
        #region AccountCode
        public string AccountCode { get; set; }
        #endregion

        #region Advanced
        /// <summary>
        /// Held as text rather than as a flag, so any test against it is a string comparison.
        /// </summary>
        public string Advanced { get; set; }
        #endregion

        #region Balance
        public decimal Balance { get; set; }
        #endregion

        #region Date
        /// <summary>
        /// Nullable, like NLPDate and CreationDate, so callers must handle a missing date rather
        /// than assume DateTime.MinValue.
        /// </summary>
        public DateTime? Date { get; set; }
        #endregion

        #region ForeignCurrencyCode
        public string ForeignCurrencyCode { get; set; }
        #endregion

        #region NLPDate
        public DateTime? NLPDate { get; set; }
        #endregion

        #region RecordId
        public int RecordId { get; set; }
        #endregion

        #region Reference
        public string Reference { get; set; }
        #endregion

        #region TransactionType
        public string TransactionType { get; set; }
        #endregion

        #region Value
        public decimal Value { get; set; }
        #endregion

        #region AdvanceAllocated
        public decimal AdvanceAllocated { get; set; }
        #endregion

        #region ForeignBalance
        public decimal ForeignBalance { get; set; }
        #endregion

        #region ForeignAdvAllocated
        public decimal ForeignAdvAllocated { get; set; }
        #endregion

        #region RecordStatus
        /// <summary>
        /// A 16-bit integer, the same type as RecordStatus on the suppliers list model.
        /// </summary>
        public Int16 RecordStatus { get; set; }
        #endregion

		#region CreationDate
		public DateTime? CreationDate { get; set; }
		#endregion

		#region VatValue
		public decimal VatValue { get; set; }
        #endregion
        #region AdvAllocatedValue
        public decimal AdvAllocatedValue { get; set; }
        #endregion
        #region AdvAllocatedValF
        public decimal AdvAllocatedValF { get; set; }
        #endregion
    }
}
