/*
 * Builds the insert item for the "table" row of one data dictionary table. The table name is
 * lower-cased and the primary key name is taken from the table's client indexes. newtable is
 * always written as false, validationclass as empty and phase as 0.
 */
using System;
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    public class TableMapper : CoreClientSupportFileMapper
    {
        #region Field Name Declarations

        private static class Fields
        {
            public const string TableId = "tableid";
            public const string ContainerId = "containerid";
            public const string Name = "name";
            public const string PrimaryKey = "primarykey";
            public const string InsertTrigger = "inserttrigger";
            public const string UpdateTrigger = "updatetrigger";
            public const string DeleteTrigger = "deletetrigger";
            public const string RuleExpression = "ruleexpression";
            public const string RuleText = "ruletext";
            public const string Comment = "comment";
            public const string NewTable = "newtable";
            public const string ValidationClass = "validationclass";
            public const string Phase = "phase";
            public const string Caption = "caption";
            public const string ModuleId = "moduleid";
        }

        #endregion Field Name Declarations

        /// <summary>
        /// containerId and tableId come from the caller. The module value is written as Text
        /// exactly as it is held in the model.
        /// </summary>
        public string BuildInsertStatement(int containerId, int tableId, DDTableModel model)
        {
            return GetInsertItem("table", new Field(Fields.TableId, tableId, DAOFieldTypes.Integer),
                                                new Field(Fields.ContainerId, containerId, DAOFieldTypes.Integer),
                                                new Field(Fields.Name, model[TableElement.Name].Value.ToLower(), DAOFieldTypes.Text),
                                                new Field(Fields.PrimaryKey, GetPrimaryKey(model), DAOFieldTypes.Text),
                                                new Field(Fields.RuleExpression, model[TableElement.RuleExpression].Value, DAOFieldTypes.Text),
                                                new Field(Fields.RuleText, model[TableElement.RuleText].Value, DAOFieldTypes.Text),
                                                new Field(Fields.Comment, model[TableElement.Description].Value, DAOFieldTypes.Memo),
                                                new Field(Fields.NewTable, false, DAOFieldTypes.Logical),
                                                new Field(Fields.ValidationClass, string.Empty, DAOFieldTypes.Text),
                                                new Field(Fields.Phase, 0, DAOFieldTypes.Numeric),
                                                new Field(Fields.Caption, model[TableElement.Caption].Value, DAOFieldTypes.Text),
                                                new Field(Fields.ModuleId, model[TableElement.Module].Value, DAOFieldTypes.Text)
                                                );
        }

        /// <summary>
        /// Takes the first client index whose type is exactly "Primary key" and upper-cases its
        /// name, so "cust_pk" gives "CUST_PK". If there is no such index, the result is an empty
        /// string.
        /// </summary>
        private string GetPrimaryKey(DDTableModel model)
        {
            string result = string.Empty;

            var key = model.ClientIndexes.FirstOrDefault(i => i[ClientIndexElement.IndexType].Value == "Primary key");

            if (key != null)
            {
                result = key[ClientIndexElement.Name].Value.ToUpper();
            }

            return result;
        }
    }
}
