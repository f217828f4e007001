namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Print state codes for uncommitted documents, with identifiers paired by member name. The
    /// empty code is NotPrinted.
    /// </summary>
    public static class POPUncommittedDocumentPrintStatusCodes
    {
        public const string NotPrinted = "";
        public const string Emailed = "E";
        public const string File = "F";
        public const string Printed = "P";
        public const string Reprinted = "R";
        /// <summary>
        /// Viewed is code S, so S here does not mean Sales; File is F and Emailed is E.
        /// </summary>
        public const string Viewed = "S";
    }

    public enum POPUncommittedDocumentPrintStatusEnums : ulong
    {
        NotPrinted = 2834296059355827209,
        Emailed = 4940679713841881235,
        File = 2545659210525386507,
        Printed = 15253660735616649115,
        Reprinted = 5513160926647275337,
        Viewed = 14512579195903701598,
        Unknown = 16785132881343879304
    }
}
