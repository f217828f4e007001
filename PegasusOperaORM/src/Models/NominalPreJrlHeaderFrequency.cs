namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Recurring journal frequency codes paired with identifiers. NonRepeating is the empty code,
    /// and Period (P) sits beside D, M and W.
    /// </summary>
    public static class NominalPreJrlHeaderFrequencyCodes
    {
        public const string NonRepeating = "";
        public const string Days = "D";
        public const string Month = "M";
        public const string Period = "P";
        public const string Week = "W";
    }

    public enum NominalPreJrlHeaderFrequencyEnums : ulong
    {
        NonRepeating = 6397200252216287589,
        Days = 10109687229570025448,
        /// <summary>
        /// Month has a number of its own, distinct from the Monthly number in the frequency enums.
        /// </summary>
        Month = 4128418365679647612,
        Period = 4442917170168463641,
        Week = 848608110519045842,
        Unknown = 16785132881343879304
    }
}
