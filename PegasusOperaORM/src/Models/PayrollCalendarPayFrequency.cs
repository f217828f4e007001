namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Pay frequency codes paired with identifiers. NotPaid is the empty code, and the two-weekly
    /// and four-weekly codes are digits.
    /// </summary>
    public static class PayrollCalendarPayFrequencyCodes
    {
        public const string NotPaid = "";
        public const string TwoWeekly = "2";
        public const string FourWeekly = "4";
        public const string Monthly = "M";
        public const string Weekly = "W";
    }

    public enum PayrollCalendarPayFrequencyEnums : ulong
    {
        NotPaid = 7328803452503262784,
        TwoWeekly = 16905122153016561853,
        FourWeekly = 7605497689327530351,
        /// <summary>
        /// Monthly and Weekly reuse the CRM activity frequency numbers.
        /// </summary>
        Monthly = 6353755542693032080,
        Weekly = 15398816317245367660,
        Unknown = 16785132881343879304
    }
}
