namespace Pegasus.Opera3SE.CodeGeneratorInterfaces
{
    /// <summary>
    /// Extended interface that allows an update to a company database
    /// by specifying the repository folder to use - usually the REL\GEN folder
    /// </summary>

    public interface ICompanyDatabaseSchemaManager : ICoreDatabaseSchemaManager
    {
        /// <summary>
        /// Directory path to code repository containing views and procedures to deploy to database
        /// </summary>
        string RepositoryFolder { get; set; }
    }
}
