/*
 * Lists three credential fields for validation: tenant, app and client secret.
 */
namespace Pegasus.Opera3SE.SAM.ValidationRules
{
    public enum GraphField
    {
        TenantId,
        AppId,
        ClientSecret
    }
}
