/*
 * Builds the model for one database variant's health-checker class. It derives the class and file
 * names from the variant and database name and picks the data reader type. It keeps only tables
 * that have validation rules and groups all the given tables into module totals.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DatabaseHealthChecker;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DatabaseHealthChecker
{
    internal class DatabaseHealthCheckerVariantModelMapper
    {
        public DatabaseHealthCheckerVariantModel BuildModel(string databaseVariant, MetadataDatabase database, List<DatabaseHealthCheckerTableModel> databaseTables)
        {
            var result = new DatabaseHealthCheckerVariantModel();
            result.CheckerClassName = GetClassName(databaseVariant, database.Name);
            result.CheckerFilename = result.CheckerClassName + ".cs";
            result.DatabaseName = database.Name;
            result.DatabaseVariant = databaseVariant;
            // Only the exact string "Foxpro" selects OleDbDataReader. Any other variant, including
            // a different casing, gets SqlDataReader.
            result.DataReaderType = result.DatabaseVariant == "Foxpro" ? "OleDbDataReader" : "SqlDataReader";

            // Tables without rules are left out here, but GetModules below still receives the full
            // list.
            result.Tables = databaseTables.Where(t => t.ValidationRuleCount > 0).ToList();
            result.Modules = GetModules(databaseTables);
            return result;
        }

        /// <summary>
        /// Joins the parts with no separator. For example, variant "Foxpro" and database "Company"
        /// give "FoxproCompanyDatabaseHealthChecker".
        /// </summary>
        private string GetClassName(string databaseVariant, string databaseName)
        {
            return databaseVariant + databaseName + "DatabaseHealthChecker";
        }

        private List<DatabaseHealthCheckerModuleModel> GetModules(List<DatabaseHealthCheckerTableModel> tables)
        {
            // Groups by long and short name together. A long name that appears with two different
            // short codes therefore makes two modules, and TableCount also includes tables that
            // have no validation rules.
            return tables.GroupBy(t => new { LongName = t.LongModuleName, ShortName = t.ShortModuleName })
                         .Select(t => new DatabaseHealthCheckerModuleModel
                         {
                             LongModuleName = t.Key.LongName,
                             ShortModuleName = t.Key.ShortName,
                             TableCount = t.Count()
                         })
                         .ToList();
        }
    }
}
