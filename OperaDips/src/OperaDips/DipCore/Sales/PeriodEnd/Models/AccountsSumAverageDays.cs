/*
 * Holds per-account totals of period days, turnover and VAT, with a history record counter.
 */
namespace OperaDips.DipCore.Sales.PeriodEnd.Models
{
    public class AccountsSumAverageDays
    {
        public string Account { get; set; }
        public decimal PeriodDays { get; set; }
        public int HistoryCounter { get; set; }
        public decimal TurnOver { get; set; }
        public decimal VatAmount { get; set; }
    }
}
