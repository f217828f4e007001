/*
 * Lists the publisher status states as ulong values in code order; Scheduled equals the
 * destination enum's Scheduled, so the two cannot be distinguished by value alone.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesCorrespHistoryPublisherStatusEnums : ulong
    {
        EMailFailed = 10599922810559024470ul,
        Printed = 15253660735616649115ul,
        EMailSent = 5812571050357797809ul,
        EMailPending = 13873910612277452108ul,
        Scheduled = 16405336912642669867ul,
        GenerationPending = 3855414872471050017ul,
        Unknown = 16785132881343879304ul
    }
}
