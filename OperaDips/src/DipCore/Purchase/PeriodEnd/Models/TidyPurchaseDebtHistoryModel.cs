/*
 * Holds one row of supplier debt-history figures, identified by record id and account. Each
 * property is a plain wrapper around a private field with no validation, so zero, negative or
 * inconsistent values are stored exactly as given.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd.Models
{
    public class TidyPurchaseDebtHistoryModel
    {
        #region RecordId
        private int recordId;
        public int RecordId
        {
            get { return recordId; }
            set { recordId = value; }
        }
        #endregion
        #region Account
        private string account;
        public string Account
        {
            get { return account; }
            set { account = value; }
        }
        #endregion
        #region DaysInPeriod
        /// <summary>
        /// A decimal rather than an integer, so fractional day counts are kept; its type matches
        /// PeriodDays on the account debt sum model.
        /// </summary>
        private decimal daysInPeriod;
        public decimal DaysInPeriod
        {
            get { return daysInPeriod; }
            set { daysInPeriod = value; }
        }
        #endregion
        #region Turnover
        private decimal turnover;
        public decimal Turnover
        {
            get { return turnover; }
            set { turnover = value; }
        }
        #endregion
        #region VATAmount
        private decimal vATAmount;
        public decimal VATAmount
        {
            get { return vATAmount; }
            set { vATAmount = value; }
        }
        #endregion
        #region Age
        private decimal age;
        public decimal Age
        {
            get { return age; }
            set { age = value; }
        }
        #endregion
        #region OutstandingBalance
        private decimal outstandingBalance;
        public decimal OutstandingBalance
        {
            get { return outstandingBalance; }
            set { outstandingBalance = value; }
        }
        #endregion
        #region AverageCreditorsDays
        /// <summary>
        /// Stored as supplied rather than derived: this class does not compute it from
        /// DaysInPeriod, Turnover or OutstandingBalance, so whoever sets these values must keep
        /// them consistent.
        /// </summary>
        private decimal averageCreditorsDays;
        public decimal AverageCreditorsDays
        {
            get { return averageCreditorsDays; }
            set { averageCreditorsDays = value; }
        }
        #endregion
        #region OrderBalance
        private decimal orderBalance;
        public decimal OrderBalance
        {
            get { return orderBalance; }
            set { orderBalance = value; }
        }
        #endregion
    }
}
