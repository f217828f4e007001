namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Recurring frequency codes. There is no code for yearly or once, unlike the activity
    /// frequency enum.
    /// </summary>
    public static class CashbookRecurringEntryFrequencyCodes
    {
        public const string Daily = "D";
        public const string Monthly = "M";
        public const string Weekly = "W";
    }

#if false // repeat of CashbookRecurringEntryFrequencyEnums in CashbookRecurringEntry.cs, which is built
    /// <summary>
    /// Frequency identifiers. They reuse the CRM activity frequency numbers for the same names.
    /// </summary>
    public enum CashbookRecurringEntryFrequencyEnums : ulong
    {
        Daily = 15727008893923365573,
        Monthly = 6353755542693032080,
        Weekly = 15398816317245367660,
        Unknown = 16785132881343879304
    }
#endif
}
