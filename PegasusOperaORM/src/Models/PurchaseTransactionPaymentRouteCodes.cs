namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Constants for setting the Payment Route field in the Purchase Transaction object
    /// </summary>
    public static class PurchaseTransactionPaymentRouteCodes
    {
        /// <summary>
        /// Payment route is manual cheque
        /// </summary>
        public const decimal Manual = 0;

        /// <summary>
        /// Payment route via Cheques
        /// </summary>
        public const decimal AuthoriseCheques = 1;

        /// <summary>
        /// Payment route via BACS
        /// </summary>
        public const decimal AuthoriseBACS = 2;
    }
}
