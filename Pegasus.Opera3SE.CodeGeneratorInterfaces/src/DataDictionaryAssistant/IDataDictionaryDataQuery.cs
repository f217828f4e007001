/*
 * Describes one stored data query: the database it belongs to, its names and caption, its module,
 * and whether a SQL Server view exists for it.
 */
namespace Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant
{
    public interface IDataDictionaryDataQuery
    {
        IDataDictionaryDatabase Database { get; }

        string Name { get; }

        string VerboseName { get; }

        string Caption { get; }

        string Module { get; }

        string ModuleShortCode { get; }

        bool IsSQLServerViewCreated { get; }

        string SQLServerViewName { get; }
    }
}
