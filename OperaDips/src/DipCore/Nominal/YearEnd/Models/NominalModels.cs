/*
 * Data holders used by nominal year end work, with no behaviour of their own. They cover
 * transaction and journal memo keys by record id and journal number, and a nominal account with
 * type settings, currency conversion settings and previous-year and year-to-date debit and credit
 * totals. A nominal type description, a history row keyed by account, cost centre, year and
 * period, and a bank link from account and cost centre to a foreign currency complete the set.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd.Models
{
	public class NominalTransactionsModel
	{
		public int RecordId { get; set; }
		/// <summary>
		/// Year is an int here while the history model holds Year and Period as decimal, so moving
		/// a value from history into this model needs an explicit cast.
		/// </summary>
		public int Year { get; set; }
		public int JournalNumber { get; set; }
	}

	public class NominalJournalMemoModel
	{
		public int RecordId { get; set; }
		public int JournalNumber { get; set; }
	}

    public class NominalAccountsModel
    {
        public string AccountCode { get; set; }
        public string CostCentreCode { get; set; }
        public string TypeCode { get; set; }
        public string SubTypeCode { get; set; }
        public bool DistributionAccountCode { get; set; }
        public bool OpenItem { get; set; }
        public bool SummaryTransfer { get; set; }
        public bool PrivateAccount { get; set; }
        public decimal ExchangeRate { get; set; }
        public decimal ForeignCurrencyDecimalPlaces { get; set; }
        public bool ForeignCurrencyMultiply { get; set; }
        public string CurrencyCode { get; set; }
        /// <summary>
        /// Previous-year and year-to-date figures are kept as separate debit and credit totals
        /// rather than one net balance, each in home and foreign currency.
        /// </summary>
        public decimal CreditPreviousYear { get; set; }
        public decimal ForeignCreditPreviousYear { get; set; }
        public decimal DebitPreviousYear { get; set; }
        public decimal ForeignDebitPreviousYear { get; set; }
        public decimal DebitYearToDate { get; set; }
        public decimal CreditYearToDate { get; set; }
        public decimal ForeignDebitYearToDate { get; set; }
        public decimal ForeignCreditYearToDate { get; set; }
    }

    public class NominalTypeModel
    {
        public string Type { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// Class is a valid property name because C# reserves only the lowercase keyword.
        /// </summary>
        public string Class { get; set; }
    }

	public class NominalHistoryModel
	{
		public string AccountCode { get; set; }
		public string CostCentreCode { get; set; }
		public string TypeCode { get; set; }
		public string SubTypeCode { get; set; }
		public string NominalDepartmentCode { get; set; }
		public string NominalProjectCode { get; set; }
		public decimal Year { get; set; }
		public decimal Period { get; set; }
		public decimal RecordType { get; set; }
		/// <summary>
		/// Balance and ForeignCurrencyBalance sit beside separate Credit and Debit figures, so a
		/// row carries both the net and the two sides.
		/// </summary>
		public decimal Balance { get; set; }
		public decimal Budget { get; set; }
		public decimal ForeignCurrencyBalance { get; set; }
		public decimal Credit { get; set; }
		public decimal Debit { get; set; }
		public decimal Revised { get; set; }
	}

	public class NominalNbankModel
	{
		public string Account { get; set; }
		public string CostCentre { get; set; }
		public string ForeignCurrency { get; set; }
	}
}
