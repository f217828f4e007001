/*
 * Identifiers for which contacts an activity email goes to, with no code class.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum CRMActivitySendEmailOptionEnums : ulong
    {
        AllContacts = 6613738287301887198,
        InternalContacts = 3174070282888030089,
        Unknown = 16785132881343879304
    }
}
