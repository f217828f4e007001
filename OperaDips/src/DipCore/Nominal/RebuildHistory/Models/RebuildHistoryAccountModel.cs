/*
 * Holds one nominal account's history figures for a given year and period: account and analysis
 * codes plus balance, foreign balance and period-to-date debit and credit totals.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildHistory.Models
{
    public class RebuildHistoryAccountModel
    {
        public string AccountCode { get; set; }
        public string AccountCostCentreCode { get; set; }
        public string AccountTypeCode { get; set; }
        public string AccountSubTypeCode { get; set; }
        public string DepartmentCode { get; set; }
        public string ProjectCode { get; set; }
        public string NominalTypeCategory { get; set; }
        /// <summary>
        /// Year and Period are stored as decimals, not integers.
        /// </summary>
        public decimal Year { get; set; }
        public decimal Period { get; set; }
        public decimal Balance { get; set; }
        public decimal ForeignBalance { get; set; }
        public decimal PeriodToDateDebit { get; set; }
        public decimal PeriodToDateCredit { get; set; }
    }
}
