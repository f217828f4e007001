/*
 * Produces SeedTableModel instances describing how one dictionary table is seeded.
 * BuildContentsHash gathers only the script file names and the contents hash of the seeding data,
 * while BuildModel generates the SQL insert statements. Both derive the script names from the
 * table and parent database names. Both also choose which outputs to fill from the table's "Yes"
 * flags for seeding on migration, seeding on clean install and inclusion in demo data.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers
{
    using DataDictionaryHelper.Helpers;
    using DataDictionaryHelper.Models;
    using ExtensionMethods;
    using Models;

    public class SeedTableModelMapper : CoreMapper
    {
        public SeedTableModel BuildContentsHash(DDTableModel tableModel)
        {
            var seedTableModel = new SeedTableModel();
            // Because the hashes start as empty strings, a table with no flags set yields empty
            // hashes rather than null, and the appends below add to a known value.
            seedTableModel.ContentsHashForDemodata = string.Empty;
            seedTableModel.ContentsHashForStandardSeeding = string.Empty;
            seedTableModel.TableName = tableModel[TableElement.TableName].Value;
            // For a table CUST in database MAIN, this gives CUST_MAIN_Seeding.sql; the demo data
            // name differs only in its suffix.
            seedTableModel.SeedingScriptFileName = tableModel[TableElement.TableName].Value + "_" +
                                                   tableModel.ParentDatabase[DatabaseElement.DatabaseName].Value +
                                                   "_Seeding.sql";
            seedTableModel.DemodataScriptFileName = tableModel[TableElement.TableName].Value + "_" +
                                                    tableModel.ParentDatabase[DatabaseElement.DatabaseName].Value +
                                                    "_Demodata.sql";
            // Either migration or clean-install seeding puts the seeding data's hash into the
            // standard-seeding hash. The demo data hash is decided separately, so one table can
            // contribute to both.
            if (tableModel[TableElement.SeedDataOnMigration].Value == "Yes" || 
                tableModel[TableElement.SeedCleanInstallData].Value == "Yes")
            {
                seedTableModel.ContentsHashForStandardSeeding += tableModel.SeedingData.ContentsHash;
            }
            if (tableModel[TableElement.IncludeSeedingInDemodata].Value == "Yes")
            {
                seedTableModel.ContentsHashForDemodata += tableModel.SeedingData.ContentsHash;
            }

            return seedTableModel;
        }

        public SeedTableModel BuildModel(DDTableModel tableModel)
        {
            var seedTableModel = new SeedTableModel();
            // Each output has its own counter passed by reference to ToInsertSql, while the single
            // seedingScript string is shared by all three calls.
            int onUpgradeCount = 0;
            int onCreationCount = 0;
            int fromDemodataCount = 0;
            seedTableModel.TableName = tableModel[TableElement.TableName].Value;
            seedTableModel.SeedingScriptFileName = tableModel[TableElement.TableName].Value + "_" +
                                                   tableModel.ParentDatabase[DatabaseElement.DatabaseName].Value +
                                                   "_Seeding.sql";
            seedTableModel.DemodataScriptFileName = tableModel[TableElement.TableName].Value + "_" +
                                                    tableModel.ParentDatabase[DatabaseElement.DatabaseName].Value +
                                                    "_Demodata.sql";
            string seedingScript = string.Empty;
            var seedingDataTable = tableModel.SeedingData;
            if (tableModel != null)
            {
                if (tableModel[TableElement.SeedDataOnMigration].Value == "Yes")
                {
                    seedTableModel.SeedStatementsOnUpgrade = Combine(seedTableModel.SeedStatementsOnUpgrade,
                        seedingDataTable.ToInsertSql(ref onUpgradeCount, ref seedingScript));
                }
                // Clean-install statements are generated only when migration seeding is off, so a
                // table flagged for both gets upgrade statements alone.
                if (tableModel[TableElement.SeedCleanInstallData].Value == "Yes" &&
                    tableModel[TableElement.SeedDataOnMigration].Value != "Yes")
                {
                    seedTableModel.SeedStatementsOnCreation = Combine(seedTableModel.SeedStatementsOnCreation,
                        seedingDataTable.ToInsertSql(ref onCreationCount, ref seedingScript));
                }
                if (tableModel[TableElement.IncludeSeedingInDemodata].Value == "Yes")
                {
                    seedTableModel.SeedStatementsForDemodata = Combine(seedTableModel.SeedStatementsForDemodata,
                        seedingDataTable.ToInsertSql(ref fromDemodataCount, ref seedingScript));
                }
            }
            return seedTableModel;
        }

        /// <summary>
        /// Joins two batches of statements with CRLF, returning the added batch unchanged when
        /// nothing has been collected yet.
        /// </summary>
        private string Combine(string currentSeed, string addSeed)
        {
            if (string.IsNullOrEmpty(currentSeed))
            {
                return addSeed;
            }
            else
            {
                return currentSeed + "\r\n" + addSeed;
            }
        }
    }
}
