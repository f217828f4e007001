/*
 * Builds the insert text for one row of the "container" table from a database model. The container
 * id is written as an Integer, and the name as Text. The stored procedures and comment values are
 * Memo, so the base GetInsertItem adds a replace statement after the insert for any of them over
 * 1000 characters.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Models;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    public class ContainerMapper : CoreClientSupportFileMapper
    {
        public string BuildInsertStatement(int containerId, DDDatabaseModel model)
        {
            return this.GetInsertItem("container", new[]
            {
                new Field(Fields.ContainerId, containerId, "Integer"),
                new Field(Fields.Name, model[DatabaseElement.Name].Value, "Text"),
                new Field(Fields.StoredProcedures, model[DatabaseElement.StoredProcedures].Value, "Memo"),
                new Field(Fields.Comment, model[DatabaseElement.Comment].Value, "Memo")
            });
        }

        /// <summary>
        /// These are the column names of the container table, written in this order into the
        /// generated column list.
        /// </summary>
        private static class Fields
        {
            public const string ContainerId = "containerid";
            public const string Name = "name";
            public const string StoredProcedures = "storedprocedures";
            public const string Comment = "comment";
        }
    }
}
