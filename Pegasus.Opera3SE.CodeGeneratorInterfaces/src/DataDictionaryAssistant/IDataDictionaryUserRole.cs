/*
 * Describes a user role: its names, whether it maps to a SQL Server role and under which name,
 * whether it may access all items, and its modules.
 */
namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    public interface IDataDictionaryUserRole
    {
        string Name { get; }

        string DisplayName { get; }

        bool IsSQLServerRole { get; }

        string SQLServerRoleName { get; }

        bool CanAccessAllItems { get; }

        IDataDictionaryModule[] Modules { get; }
    }
}
