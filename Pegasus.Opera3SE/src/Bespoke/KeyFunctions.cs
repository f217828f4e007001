/*
 * Assigns fixed integer codes to the named bespoke key functions.
 */
namespace Pegasus.Opera3SE.Bespoke
{
    public enum KeyFunctions
    {
        LinkedOpera3SELicenceNo = 52,
        ExpiryDate = 300,
        DataConnectorExpiryDate = 301,
        Security = 333
    }
}
