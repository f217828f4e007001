/*
 * Builds the insert item for the "tag" row that describes one client index of a table, holding its
 * ids, its upper-cased name, its order, expression, filter, type and sort direction.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using System;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    public class TagMapper : CoreClientSupportFileMapper
    {
        #region Field Name Declarations

        private static class Fields
        {
            public const string TagId = "tagid";
            public const string TableId = "tableid";
            public const string Name = "name";
            public const string TagOrder = "tagorder";
            public const string Expression = "expression";
            public const string Filter = "filter";
            public const string Type = "type";
            public const string Descending = "descending";
        }

        #endregion Field Name Declarations

        /// <summary>
        /// Both ids are passed as strings with the Numeric type, and TagOrder passes the model's
        /// raw text. Descending is true only when Order is exactly "Descending".
        /// </summary>
        public string BuildInsertStatement(int tableId, int tagId, DDClientIndexModel model)
        {
            return GetInsertItem("tag", new Field(Fields.TagId, tagId.ToString(), DAOFieldTypes.Numeric),
                                                new Field(Fields.TableId, tableId.ToString(), DAOFieldTypes.Numeric),
                                                new Field(Fields.Name, model[ClientIndexElement.Name].Value.ToUpper(), DAOFieldTypes.Text),
                                                new Field(Fields.TagOrder, model[ClientIndexElement.TagOrder].Value, DAOFieldTypes.Numeric),
                                                new Field(Fields.Expression, model[ClientIndexElement.Expression].Value, DAOFieldTypes.Text),
                                                new Field(Fields.Filter, model[ClientIndexElement.Filter].Value, DAOFieldTypes.Text),
                                                new Field(Fields.Type, GetIndexType(model), DAOFieldTypes.Text),
                                                new Field(Fields.Descending, model[ClientIndexElement.Order].Value == "Descending", DAOFieldTypes.Logical)
                                                );

        }

        /// <summary>
        /// Only "Candidate" and "Unique" pass through. "Regular", "Primary key" and every other
        /// value give an empty string.
        /// </summary>
        private string GetIndexType(DDClientIndexModel model)
        {
            switch (model[ClientIndexElement.IndexType].Value)
            {
                case "Candidate":
                    return "Candidate";
                case "Unique":
                    return "Unique";
                case "Regular":
                    return "";
                default:
                    return string.Empty;
            }
        }
    }
}
