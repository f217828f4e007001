namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Cover letter document type codes paired with identifiers. P60 uses the digit 6 and Payslip
    /// uses Y, so the codes do not follow member initials.
    /// </summary>
    public static class PayrollCoverLetterContentDocumentTypeCodes
    {
        public const string P60 = "6";
        public const string Password = "P";
        public const string Welcome = "W";
        public const string Payslip = "Y";
    }

    public enum PayrollCoverLetterContentDocumentTypeEnums : ulong
    {
        P60 = 15925882975124540129,
        Password = 16217857389624190172,
        Welcome = 13993836660124164483,
        Payslip = 8241833961378889914,
        Unknown = 16785132881343879304
    }
}
