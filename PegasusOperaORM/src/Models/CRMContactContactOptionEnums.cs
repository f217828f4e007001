/*
 * Identifiers for a contact's role (accounts, order or other), with no string code class.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum CRMContactContactOptionEnums : ulong
    {
        AccountsContact = 16895108729622465814,
        OrderContact = 16853781312314481132,
        OtherContact = 3373114190621697307,
        Unknown = 16785132881343879304
    }
}
