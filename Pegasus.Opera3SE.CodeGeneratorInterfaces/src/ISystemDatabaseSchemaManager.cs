namespace Pegasus.Opera3SE.CodeGeneratorInterfaces
{
    /// <summary>
    /// Interface that allows an update to the system database; the system schema manager
    /// exports itself under it.
    /// </summary>
    public interface ISystemDatabaseSchemaManager : ICoreDatabaseSchemaManager
    {
    }
}
