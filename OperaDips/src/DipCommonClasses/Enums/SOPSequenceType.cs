/*
 * SOP sequences run either by document or by account.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums
{
    public enum SOPSequenceType
    {
        Document,
        Account,
    }
}
