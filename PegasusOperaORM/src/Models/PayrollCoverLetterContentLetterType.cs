namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Cover letter type codes D and E with identifiers, separating a default email cover from a
    /// payroll group email cover.
    /// </summary>
    public static class PayrollCoverLetterContentLetterTypeCodes
    {
        public const string DefaultEMailCover = "D";
        public const string PayrollGroupEMailCover = "E";
    }

    public enum PayrollCoverLetterContentLetterTypeEnums : ulong
    {
        DefaultEMailCover = 5580861848692415049,
        PayrollGroupEMailCover = 6826732375222999797,
        Unknown = 16785132881343879304
    }
}
