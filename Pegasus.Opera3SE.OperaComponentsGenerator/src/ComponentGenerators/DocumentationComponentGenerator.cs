/*
 * Produces a plain-text table mapping document for each database. Tables are added to a static
 * list while they are processed, and the list is written out when ProcessDatabase runs.
 * PreProcessDatabase replaces the list, so each document holds only the tables of its own
 * database.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.Generators;
using Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.Documentation;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.Documentation;
using Pegasus.Opera3SE.OperaComponentsGenerator.Templates.Documentation;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ComponentGenerators
{
    class DocumentationComponentGenerator : CoreComponentGenerator
    {
        #region Constructors
        public DocumentationComponentGenerator(GenerateOutputSettings.GenerateOptions outputOptions)
        {
            ComponentName = "Documentation";

            // With documentation turned off, no generator is registered for this component.
            if (outputOptions.Documentation.DoGenerate)
            {
                AllGenerators.Add(new FileAreaGenerator(GeneratedComponents.Documentation, outputOptions.Documentation.OutputPath));
            }
        }
        #endregion

        #region  Virtual Function Overrides
        public override void PreProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {
            DocumentationCache.Reset();
        }

        public override void ProcessTable(MetadataDatabase database, DDTableModel tableDefinition)
        {
            var tableMapper = new DocumentationTableModelMapper();
            // The list is null until the first Reset, so PreProcessDatabase must run before this
            // method.
            DocumentationCache.DocumentationTables.Add(tableMapper.BuildModel(tableDefinition));
        }

        /// <summary>
        /// The file is named after the database and written at the root of the output area; for
        /// example, database "Sales" gives "SalesDatabaseMapping.txt".
        /// </summary>
        public override void ProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {
            var tableTemplate = new DataMappingDocumentTemplate(DocumentationCache.DocumentationTables);
            GenerateFile(GeneratedComponents.Documentation, string.Empty, $"{database.Name}DatabaseMapping.txt", tableTemplate.TransformText());
        }
        #endregion

        private static class DocumentationCache
        {
            public static void Reset()
            {
                // Reset assigns a new list rather than clearing the old one, so a list already
                // handed to a template is not altered.
                DocumentationTables = new List<DocumentationTableModel>();
            }

            public static List<DocumentationTableModel> DocumentationTables { get; set; }
        }
    }
}
