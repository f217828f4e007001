/*
 * Holds decimal option codes numbered zero to four, with zero meaning no default.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionShippingLabelSequenceDefautCodes
    {
        public const decimal NoDefault = 0M;
        public const decimal Orders = 1M;
        public const decimal Deliveries = 2M;
        public const decimal Invoices = 3M;
        /// <summary>
        /// Code four is a single value that names deliveries and invoices together.
        /// </summary>
        public const decimal DeliveriesAndInvoices = 4M;
    }
}
