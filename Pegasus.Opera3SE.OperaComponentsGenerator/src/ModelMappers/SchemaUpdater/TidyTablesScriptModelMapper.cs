/*
 * Maps one database's table schema models to the tidy-tables script model, keeping only each
 * table's name, in the given order and with duplicates kept.
 */
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.SchemaUpdater
{
    public class TidyTablesScriptModelMapper
    {
        public TidyTablesScriptModel BuildModel(List<UpdateTableSchemaModel> tables)
        {
            return new TidyTablesScriptModel { TableNames = tables.Select(t => t.TableName).ToList() };
        }
    }
}
