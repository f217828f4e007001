/*
 * Turns a data-dictionary linked-database entry into a LinkedDatabaseModel. Name and comments are
 * copied directly. The linked table and column names are resolved against the parent database by
 * GetTableAndFieldVerboseNames, and the pair it returns is unpacked into the model's two
 * verbose-name properties.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers
{
    using DataDictionaryHelper.Models;
    using Models;
    using System;
    using System.Linq;
    public class LinkedDatabaseModelMapper
    {
        public LinkedDatabaseModel BuildViewModel(DDLinkedDatabaseModel fromModel)
        {
            var linkedDatabase = new LinkedDatabaseModel()
            {
                Name = fromModel[LinkedDatabaseElement.Name].Value,
                Comments = fromModel[LinkedDatabaseElement.Comments].Value
            };
            var verboseNames = this.GetTableAndFieldVerboseNames(fromModel.ParentDatabase,
                fromModel[LinkedDatabaseElement.LinkedTable].Value,
                fromModel[LinkedDatabaseElement.LinkedColumn].Value);
            linkedDatabase.LinkedTableVerboseName = verboseNames.Item1;
            linkedDatabase.LinkedFieldVerboseName = verboseNames.Item2;
            return linkedDatabase;
        }

        /// <summary>
        /// Returns empty strings for whatever cannot be resolved. A missing table leaves both names
        /// empty. A table with no field whose FieldName exactly equals fieldName (ordinary
        /// case-sensitive string equality) leaves only the field name empty.
        /// </summary>
        public Tuple<string, string> GetTableAndFieldVerboseNames(DDDatabaseModel database, string tableName, string fieldName)
        {
            var tableVerboseName = string.Empty;
            var fieldVerboseName = string.Empty;
            var linkedTable = database.Tables(tableName, false);
            if (linkedTable != null)
            {
                tableVerboseName = linkedTable[TableElement.VerboseName].Value;
                var linkedField = linkedTable.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == fieldName);
                if (linkedField != null)
                    fieldVerboseName = linkedField[FieldElement.VerboseName].Value;
            }
            return new Tuple<string, string>(tableVerboseName, fieldVerboseName);
        }
    }
}
