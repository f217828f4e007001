namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Codes are decimal constants so they compare directly with a decimal type-of-entry column;
    /// each value must stay unique and unchanged once stored.
    /// </summary>
    public static class CashbookRecurringEntryTypeOfEntryCodes
    {
        public const decimal NominalPayment  = 1M; // Nominal Payment
        public const decimal NominalReceipt  = 2M; // Nominal Receipt
        public const decimal SalesRefund     = 3M; // Sales Refund
        public const decimal SalesReceipt    = 4M; // Sales Receipt
        public const decimal PurchasePayment = 5M; // Purchase Payment
        public const decimal PurchaseRefund  = 6M; // Purchase Refund
        public const decimal PayrollPayment  = 7M; // Payroll         
        /// <summary>
        /// Highest code; add new entry types after it.
        /// </summary>
        public const decimal BankTransfer    = 8M;
    }
}
