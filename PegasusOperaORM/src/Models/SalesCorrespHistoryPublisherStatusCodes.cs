/*
 * Holds the publisher status letters; several are not initials, for example Printed is L,
 * EMailSent is P and EMailPending is R.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesCorrespHistoryPublisherStatusCodes
    {
        public const string EMailFailed = "F";
        public const string Printed = "L";
        public const string EMailSent = "P";
        public const string EMailPending = "R";
        public const string Scheduled = "S";
        public const string GenerationPending = "T";
    }
}
