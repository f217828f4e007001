/*
 * Builds the client support seeding files by turning data dictionary models into insert statements
 * through mappers and writing them to fixed file names under "DataDictionary" and
 * "SqlDataDictionary". StartGeneration resets all running ids and lookup state, pre-processes the
 * folders and writes every listed file with empty contents; later calls write with the append flag
 * set. PreProcessDatabase must run for a database before ProcessTable runs for its tables, because
 * table rows look up the container id by the parent database code. The nested counter class gives
 * rows running ids that continue across tables and databases, so several files can refer to the
 * same table or field by id.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.Generators;
using Pegasus.Opera3SE.OperaComponentsGenerator.GenerateOutputSettings;
using Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ComponentGenerators
{
    internal class ClientSupportFilesComponentGenerator : CoreComponentGenerator
    {
        private GenerateOptions OutputOptions { get; set; }

        /// <summary>
        /// Holds the running ids and the de-duplication lists for one run; StartGeneration replaces
        /// it so every counter starts at 1 again.
        /// </summary>
        private ClientSupportFilesGeneratorClass ClientSupportFileGeneration { get; set; } = new ClientSupportFilesGeneratorClass();
        /// <summary>
        /// Maps a database code to the container id given to it in PreProcessDatabase;
        /// GenerateTableClientSupportFile reads it to link each table row to its container.
        /// </summary>
        private Dictionary<string, int> ClientSupportFileContainers { get; set; } = new Dictionary<string, int>();

        public ClientSupportFilesComponentGenerator(GenerateOptions outputOptions)
        {
            ComponentName = "Client Support Files";

            // When DoGenerate is off, no generator is added, so every GenerateFile and
            // PreProcessFolder call from this class goes to an empty list and writes nothing.
            if (outputOptions.ClientSupportFiles.DoGenerate)
            {
                AllGenerators.Add(new FileAreaGenerator(GeneratedComponents.ClientSupportFiles, outputOptions.ClientSupportFiles.OutputPath));
            }
            OutputOptions = outputOptions;
        }

        /// <summary>
        /// Writes each listed file with empty contents and the append flag off, before any of the
        /// appending calls that follow.
        /// </summary>
        private void CreateEmptyClientSupportFiles()
        {
            foreach (string filename in ClientSupportFilePaths.DataDictionaryFiles.GetAll())
            {
                GenerateFile(GeneratedComponents.ClientSupportFiles, "DataDictionary", filename, string.Empty);
            }

            foreach (string filename in ClientSupportFilePaths.SqlDataDictionaryFiles.GetAll())
            {
                GenerateFile(GeneratedComponents.ClientSupportFiles, "SqlDataDictionary", filename, string.Empty);
            }
        }

        public override void StartGeneration()
        {
            ClientSupportFileGeneration = new ClientSupportFilesGeneratorClass();
            // Clearing matters because PreProcessDatabase uses Dictionary.Add, which throws if a
            // database code from an earlier run is still present.
            ClientSupportFileContainers.Clear();

            foreach (string folder in ClientSupportFilePaths.Folders.GetAll())
            {
                PreProcessFolder(GeneratedComponents.ClientSupportFiles, folder);
            }

            // Folders are pre-processed first, so the empty files are written only after their
            // folders have been handled.
            CreateEmptyClientSupportFiles();
        }

        public override void ProcessModules(List<DDModuleModel> modules)
        {
            ModuleMapper mapper = new ModuleMapper();

            // Ids follow list order starting at 1, so the third module gets id 3; the statements
            // are joined with no separator.
            int i = 1;
            List<string> sSeedings = new List<string>();
            foreach (DDModuleModel module in modules)
            {
                sSeedings.Add(mapper.BuildInsertStatement(i, module));
                i++;
            }

            // Written without the append flag, unlike the per-table files.
            GenerateFile(GeneratedComponents.ClientSupportFiles, "DataDictionary", "module.seeding", string.Join(string.Empty, sSeedings));
        }

        public override void ProcessPDSContexts(List<DDPDSContextModel> pdsContexts)
        {
            PDSContextMapper mapper = new PDSContextMapper();

            int i = 1;
            List<string> sSeedings = new List<string>();
            foreach (DDPDSContextModel pdsContext in pdsContexts)
            {
                sSeedings.Add(mapper.BuildInsertStatement(i, pdsContext));
                i++;
            }

            GenerateFile(GeneratedComponents.ClientSupportFiles, "DataDictionary", "dscntxts.seeding", string.Join(string.Empty, sSeedings));
        }

        public override void PreProcessDatabase(MetadataDatabase database, DDDatabaseModel databaseModel)
        {
            ContainerMapper mapper = new ContainerMapper();

            // Post-increment: the first database gets id 1 and the counter moves to 2.
            int id = ClientSupportFileGeneration.ContainerNextId++;

            // Add throws ArgumentException if two databases with the same code are pre-processed
            // in one run.
            ClientSupportFileContainers.Add(databaseModel[DatabaseElement.Code].Value, id);

            string sSeeding = mapper.BuildInsertStatement(id, databaseModel);
            GenerateFile(GeneratedComponents.ClientSupportFiles, "DataDictionary", "container.seeding", sSeeding, true);
        }

        public override void ProcessTable(MetadataDatabase database, DDTableModel tableDefinition)
        {
            // One table id is shared by the table, field, tag, SQL definition, table name and
            // table defaults rows, so they all point at the same table.
            int tableId = ClientSupportFileGeneration.TableNextId++;

            GenerateTableClientSupportFile(tableId, tableDefinition);
            GenerateFieldClientSupportFile(tableId, tableDefinition);
            GenerateTagClientSupportFile(tableId, tableDefinition);

            GenerateSqlDefinitionClientSupportFile(tableId, tableDefinition);
            GenerateTableNameClientSupportFile(tableId, tableDefinition);
            GenerateTableDefaultsClientSupportFile(tableId, tableDefinition);

            // The PDS rows use their own counters rather than tableId.
            GeneratePDSTableClientSupportFiles(tableDefinition);
        }

        private void GenerateTableClientSupportFile(int tableId, DDTableModel tableModel)
        {
            TableMapper mapper = new TableMapper();
            // The indexer throws KeyNotFoundException if PreProcessDatabase was not called for
            // this table's parent database.
            string sSeeding = mapper.BuildInsertStatement(ClientSupportFileContainers[tableModel.ParentDatabase[DatabaseElement.Code].Value], tableId, tableModel);

            GenerateFile(GeneratedComponents.ClientSupportFiles, "DataDictionary", "table.seeding", sSeeding, true);
        }

        private void GenerateFieldClientSupportFile(int tableId, DDTableModel tableModel)
        {
            // Since we now allow changes to the id field, there may be a case where rowid is a regular field
            // in the Data Dictionary. We therefore need to exclude it here as rowid is a hard field in the database
            string[] excludedFields = AutoAddedFields.GetAllTypes().Where(n => n != "id").ToArray();

            FieldMapper mapper = new FieldMapper();

            StringBuilder sSeeding = new StringBuilder();
            // order restarts at 1 for each table, while FieldNextId keeps counting across tables.
            // Fields with no Position sort as 9998, after positioned ones; positions "3", "" and
            // "1" give order 1 to "1", 2 to "3" and 3 to the blank one. OrderBy is stable, so ties
            // keep list order.
            int order = 1;
            // Fields that are owned by a relationship are skipped.
            foreach (DDFieldModel field in tableModel.Fields
                .Where(f => f[FieldElement.OwnedByRelationship].Value != "Yes" &&
                    !excludedFields.Contains(f[FieldElement.Name].Value))
                .OrderBy(f => string.IsNullOrEmpty(f[FieldElement.Position].Value) ? 9998 : f[FieldElement.Position].Value.ToInt()))
            {
                // FieldNextId and order advance even when the mapper reports errors and the
                // statement is dropped, so ids and order values can have gaps.
                string sFieldSeeding = mapper.BuildInsertStatement(tableId, ClientSupportFileGeneration.FieldNextId++, order++, field);
                if (mapper.Errors.Count == 0)
                {
                    sSeeding.Append(sFieldSeeding);
                }
                // Feedback is reported and then cleared for every field, so errors from one field
                // do not block the next field's statement.
                ReportMapperFeedback(mapper);
                mapper.ClearFeedback();
            }

            GenerateFile(GeneratedComponents.ClientSupportFiles, "DataDictionary", "field.seeding", sSeeding.ToString(), true);
        }

        private void GenerateTagClientSupportFile(int tableId, DDTableModel tableModel)
        {
            TagMapper mapper = new TagMapper();

            StringBuilder sSeeding = new StringBuilder();
            foreach (DDClientIndexModel index in tableModel.ClientIndexes)
            {
                // Unlike fields, tag statements are appended with no error check and no feedback
                // reporting.
                sSeeding.Append(mapper.BuildInsertStatement(tableId, ClientSupportFileGeneration.ClientIndexNextId++, index));
            }

            GenerateFile(GeneratedComponents.ClientSupportFiles, "DataDictionary", "tag.seeding", sSeeding.ToString(), true);
        }

        private void GenerateSqlDefinitionClientSupportFile(int tableId, DDTableModel tableModel)
        {
            SqlDefinitionMapper mapper = new SqlDefinitionMapper();

            StringBuilder sSeedingBuilder = new StringBuilder();
            foreach (DDSqlDefinitionModel sqlDefinition in tableModel.SqlDefinitions)
            {
                string sqlDefinitionName = sqlDefinition[SqlDefinitionElement.Name].Value;

                // We cannot allow the same SQL definition to be written into the seeding file twice
                if (!ClientSupportFileGeneration.SqlDefinitionsGenerated.Contains(sqlDefinitionName))
                {
                    string sSeeding = mapper.BuildInsertStatement(sqlDefinition);
                    if (mapper.Errors.Count == 0)
                    {
                        sSeedingBuilder.Append(sSeeding);
                        // The name is recorded only on success, so a definition that failed can be
                        // tried again when another table lists it.
                        ClientSupportFileGeneration.SqlDefinitionsGenerated.Add(sqlDefinitionName);
                    }
                    ReportMapperFeedback(mapper);
                    mapper.ClearFeedback();
                }
            }

            // The file is written even when nothing was added for this table.
            GenerateFile(GeneratedComponents.ClientSupportFiles, "SqlDataDictionary", "sqldefinition.seeding", sSeedingBuilder.ToString(), true);
        }

        private void GenerateTableNameClientSupportFile(int tableId, DDTableModel tableModel)
        {
            TableNameMapper mapper = new TableNameMapper();

            string sSeeding = mapper.BuildInsertStatement(tableId, tableModel);

            GenerateFile(GeneratedComponents.ClientSupportFiles, "SqlDataDictionary", "tablename.seeding", sSeeding, true);
        }

        private void GenerateTableDefaultsClientSupportFile(int tableId, DDTableModel tableModel)
        {
            // De-duplicated by table code: a second table with the same code still gets a table id
            // and the other rows, but no defaults row.
            if (!ClientSupportFileGeneration.TableDefaultsGenerated.Contains(tableModel[TableElement.Code].Value))
            {
                TableDefaultsMapper mapper = new TableDefaultsMapper();

                string sSeeding = mapper.BuildInsertStatement(tableId, tableModel);

                GenerateFile(GeneratedComponents.ClientSupportFiles, "SqlDataDictionary", "tabledefaults.seeding", sSeeding, true);
                ClientSupportFileGeneration.TableDefaultsGenerated.Add(tableModel[TableElement.Code].Value);
            }
        }

        private void GeneratePDSTableClientSupportFiles(DDTableModel tableModel)
        {
            // PDS rows are only considered when the table has display items or at least one field
            // has PDS contexts.
            if (tableModel.PDSDisplayItems.Count > 0 || tableModel.Fields.Any(f => f.PDSContexts.Count > 0))
            {
                bool bExecute = GeneratePDSFieldClientSupportFiles(tableModel);
                // The non-short-circuit |= makes sure data items are generated even when the field
                // step already returned true.
                bExecute |= GeneratePDSDataItemClientSupportFiles(tableModel);

                if (bExecute)
                {
                    PDSTableMapper mapper = new PDSTableMapper();
                    // The PDS table id is used and then incremented only when a row is written, so
                    // PDS table ids have no gaps.
                    string sPDSTableSeeding = mapper.BuildInsertStatement(ClientSupportFileGeneration.PDSTableNextId, tableModel);

                    GenerateFile(GeneratedComponents.ClientSupportFiles, "DataDictionary", "dstables.seeding", sPDSTableSeeding, true);
                    ClientSupportFileGeneration.PDSTableNextId++;
                }
            }
        }

        private bool GeneratePDSFieldClientSupportFiles(DDTableModel tableModel)
        {
            bool bExecuted = false;
            PDSFieldMapper mapper = new PDSFieldMapper();

            // Only fields with PDS contexts that are not owned by a relationship are considered.
            foreach (DDFieldModel field in tableModel.Fields.Where(f => f.PDSContexts.Count > 0 && f[FieldElement.OwnedByRelationship].Value != "Yes"))
            {
                // A field row is written only if at least one of its context rows was written; the
                // context rows are written first, with their own counter.
                if (GeneratePDSFieldContextClientSupportFiles(field))
                {
                    string sPDSFieldSeeding = mapper.BuildInsertStatement(ClientSupportFileGeneration.PDSFieldNextId, field);
                    GenerateFile(GeneratedComponents.ClientSupportFiles, "DataDictionary", "dsfields.seeding", sPDSFieldSeeding, true);
                    ClientSupportFileGeneration.PDSFieldNextId++;
                    bExecuted = true;
                }
            }

            return bExecuted;
        }

        private bool GeneratePDSFieldContextClientSupportFiles(DDFieldModel fieldModel)
        {
            bool bExecuted = false;
            PDSFieldContextMapper mapper = new PDSFieldContextMapper();

            // Each context not owned by a relationship gets one row and the next field-context id.
            foreach (DDFieldPDSContextModel model in fieldModel.PDSContexts.Where(fc => fc[FieldPDSContextElement.OwnedByRelationship].Value != "Yes"))
            {
                string sPDSFieldContextSeeding = mapper.BuildInsertStatement(ClientSupportFileGeneration.PDSFieldContextNextId, model);
                GenerateFile(GeneratedComponents.ClientSupportFiles, "DataDictionary", "dsfcntx.seeding", sPDSFieldContextSeeding, true);
                ClientSupportFileGeneration.PDSFieldContextNextId++;
                bExecuted = true;
            }

            return bExecuted;
        }

        private bool GeneratePDSDataItemClientSupportFiles(DDTableModel tableModel)
        {
            bool bExecuted = false;
            PDSDataItemMapper mapper = new PDSDataItemMapper();

            // Each display item not owned by a relationship gets one row and the next display item
            // id.
            foreach (DDPDSDisplayItemModel displayItem in tableModel.PDSDisplayItems.Where(d => d[PDSDisplayItemElement.OwnedByRelationship].Value != "Yes"))
            {
                string sPDSDisplayItemSeeding = mapper.BuildInsertStatement(ClientSupportFileGeneration.PDSDisplayItemNextId, displayItem);
                GenerateFile(GeneratedComponents.ClientSupportFiles, "DataDictionary", "dsrepdat.seeding", sPDSDisplayItemSeeding, true);
                ClientSupportFileGeneration.PDSDisplayItemNextId++;
                bExecuted = true;
            }

            return bExecuted;
        }

        /// <summary>
        /// Every counter starts at 1 and is read, then incremented, by the method that writes the
        /// matching row.
        /// </summary>
        private class ClientSupportFilesGeneratorClass
        {
            public int ContainerNextId { get; set; } = 1;

            public int TableNextId { get; set; } = 1;

            public int FieldNextId { get; set; } = 1;

            public int ClientIndexNextId { get; set; } = 1;

            public int PDSContextNextId { get; set; } = 1;

            public int PDSTableNextId { get; set; } = 1;

            public int PDSFieldNextId { get; set; } = 1;

            public int PDSFieldContextNextId { get; set; } = 1;

            public int PDSDisplayItemNextId { get; set; } = 1;

            /// <summary>
            /// Names of SQL definitions already written in this run, used to write each definition
            /// only once.
            /// </summary>
            public List<string> SqlDefinitionsGenerated { get; set; } = new List<string>();

            /// <summary>
            /// Codes of tables whose defaults row has already been written in this run.
            /// </summary>
            public List<string> TableDefaultsGenerated { get; set; } = new List<string>();
        }

    }
}
