/*
 * Plain data holders for the sales period-end run, one or more per numbered step in the
 * surrounding comments, with public get/set properties and no behaviour of their own. Row-shaped
 * models carry an int RecordId next to an account string. Dates are nullable DateTime, so a
 * missing date is null rather than a default value. Retention counts and amounts are decimal.
 */
using System;
using Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd.Models;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd.Models
{
    // Step 0

    public class SalesOptionModel
    {
        /// <summary>
        /// The retention settings in this class are declared decimal even where they hold counts,
        /// so a setting of 3 is held as 3m.
        /// </summary>
        public decimal RetainPeriods { get; set; }
        /// <summary>
        /// Unlike the decimal settings around it, Period and ZeroBalances are kept as strings.
        /// </summary>
        public string Period { get; set; }
        public decimal RetainCredit { get; set; }
        public decimal RetainZoom { get; set; }
        public decimal KeepDebtorsHistory { get; set; }
        public decimal PeriodsForDebtorsDays { get; set; }
        public string ZeroBalances { get; set; }
    }

    // Step 1
    public class TidySalesAllocationModel
    {
        public int RecordId { get; set; }
        public string Account { get; set; }
        public bool AdvancedIndicator { get; set; }
        /// <summary>
        /// Nullable, so a record with no paid date carries null here instead of DateTime.MinValue.
        /// </summary>
        public DateTime? PaidDate { get; set; }
        public short RecordStatus { get; set; }
    }

    /// <summary>
    /// The per-account retention values here sit alongside the company-wide ones in
    /// SalesOptionModel, and both are decimal.
    /// </summary>
    public class AccountProfile
    {
        public string Account { get; set; }
        public decimal RetainZoom { get; set; }
        public decimal RetainTransactions { get; set; }
        public decimal RetainCredit { get; set; }
        public bool OpenItemIndicator { get; set; }
        public string ScCode { get; set; }
    }

    // Step 2
    public class TidySalesDebtHistoryModel
    {
        public int RecordId { get; set; }
        public string Account { get; set; }
        public decimal DaysInPeriod { get; set; }
        public decimal Turnover { get; set; }
        public decimal VatAmount { get; set; }
        public decimal Age { get; set; }
        public decimal OutstandingBalance { get; set; }
        public decimal AverageDebtorsDays { get; set; }
        public decimal OrderBalance { get; set; }
    }

    //Step 3
    public class TidyCreditManagementModel
    {
        public int RecordId { get; set; }
        public string CustomerAccountCode { get; set; }
        /// <summary>
        /// Both dates are nullable, so either can be absent on a record.
        /// </summary>
        public DateTime? ActDate { get; set; }
        public DateTime? SqCrDate { get; set; }
        public bool CompletedStatus { get; set; }
        public short RecordStatus { get; set; }
    }

    //Step 4
    public class AccountSumOfDebt
    {
        public string Account { get; set; }

        public decimal PeriodDays { get; set; }
        public decimal TurnOver { get; set; }

        /// <summary>
        /// Declared decimal rather than int, alongside the summed days and turnover for one
        /// account.
        /// </summary>
        public decimal HistoryCounter { get; set; }
    }

    //Step 5
    public class TidySalesTermsProfileModel
    {
        /// <summary>
        /// This model and TidySalesCustomerProfileModel have the same three members, an int id, an
        /// account string and a short status.
        /// </summary>
        public int RecordId { get; set; }
        public string AccountNumber { get; set; }
        public short RecordStatus { get; set; }
    }

    //Step 6
    public class TidySalesCustomerProfileModel
    {
        public int RecordId { get; set; }
        public string AccountNumber { get; set; }
        public short RecordStatus { get; set; }
    }

    //Step 7
    public class TidySalesTransactionModel
    {
        public int RecordId { get; set; }
        public string AccountCode { get; set; }
        public DateTime? Date { get; set; }
        public string Reference { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// A string here, while TidySalesAllocationModel holds its advanced flag as a bool.
        /// </summary>
        public string Advanced { get; set; }
        public decimal Value { get; set; }
        public decimal Balance { get; set; }
        public DateTime? NlPostingDate { get; set; }
        public string ForeignCurrency { get; set; }
        /// <summary>
        /// Balance and ForeignBalance are separate decimals, so a record keeps both amounts side by
        /// side with its currency string.
        /// </summary>
        public decimal ForeignBalance { get; set; }
        public string Memo { get; set; }
    }

    //Step 8 &9
    public class TidySalesNameModel
    {
        public int RecordId { get; set; }
        public string AccountCode { get; set; }
        public decimal CurrentBalance { get; set; }
        public decimal OrderBalance { get; set; }
        public decimal Turnover { get; set; }
        /// <summary>
        /// Short RecordStatus appears on several models with the same type, so status values can be
        /// compared across them.
        /// </summary>
        public bool ModelIndicator { get; set; }
        public short RecordStatus { get; set; }
        public string AccountName { get; set; }
    }

    //Step 8 &9
    public class TidySallocHeaderModel
    {
        public int RecordId { get; set; }
        public string Account { get; set; }
        /// <summary>
        /// Nullable, so a header without a creation date holds null.
        /// </summary>
        public DateTime? CreationDate { get; set; }
    }
}
