/*
 * Pairs a transaction posting date with a period number and a year, both held as decimal.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.PeriodEnd.Models
{
    public class NominalTransactionNextCalendarModel
    {
        public System.DateTime TransactionPostingDate { get; set; }
        public decimal PeriodNumber { get; set; }
        public decimal Year { get; set; }
    }
}
