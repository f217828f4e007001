namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    /// <summary>
    /// Only two levels exist: read-only access or no access.
    /// </summary>
    public enum UserRolePermissionTypes
    {
        ReadOnlyAccess,
        NoAccess,

        // Other names the role permissions use for the two levels.
        GrantSelect = ReadOnlyAccess,
        Read = ReadOnlyAccess,
        DenySelect = NoAccess
    }
}
