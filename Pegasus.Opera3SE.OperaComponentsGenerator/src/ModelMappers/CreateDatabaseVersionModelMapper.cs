/*
 * Builds the model for a database version update script: a fresh identifier, plus a script
 * filename made from the database name and then prefixed with the update scripts project
 * namespace.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers
{
    public class CreateDatabaseVersionModelMapper
    {
        public CreateDatabaseVersionModel BuildModel(MetadataDatabase database)
        {
            CreateDatabaseVersionModel model = new CreateDatabaseVersionModel();
            // The Guid becomes 32 hex digits once the hyphens are removed, and it differs on each
            // call.
            model.DatabaseVersionId = System.Guid.NewGuid().ToString().Replace("-", string.Empty);

            model.Filename = $"__DatabaseVersion_{database.Name}_Update.sql";
            model.FilenameWithNamespace = $"{database.SchemaUpdateScriptsProjectNamespace}.{model.Filename}";

            return model;
        }
    }
}
