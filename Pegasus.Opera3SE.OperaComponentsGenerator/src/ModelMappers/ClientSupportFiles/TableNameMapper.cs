/*
 * Builds the insert item for the "tablename" row of one data dictionary table, made up of its id,
 * its lower-cased name and an empty comment.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using System;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    public class TableNameMapper : CoreClientSupportFileMapper
    {
        #region Field Name Declarations

        private static class Fields
        {
            public const string TableNameId = "tableid";
            public const string Name = "tablename";
            public const string Comments = "comments";
        }
        #endregion Field Name Declarations

        /// <summary>
        /// The "tableid" column is typed Numeric here, whereas the table defaults mapper sends the
        /// same column name as Integer.
        /// </summary>
        public string BuildInsertStatement(int tableNameId, DDTableModel model)
        {
            return GetInsertItem("tablename", new Field(Fields.TableNameId, tableNameId, DAOFieldTypes.Numeric),
                                                new Field(Fields.Name, model[TableElement.Name].Value.ToLower(), DAOFieldTypes.Text),
                                                new Field(Fields.Comments, string.Empty, DAOFieldTypes.Text));
        }
    }
}
