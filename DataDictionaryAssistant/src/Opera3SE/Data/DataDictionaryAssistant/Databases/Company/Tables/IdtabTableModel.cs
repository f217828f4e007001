/*
 * Describes the "idtab" table of the company database for the data dictionary, with the same shape
 * as the other table models. Constant getters supply the module "System", the caption and the
 * table name. The field list is built on the first read of Fields. The join list is filled through
 * AddJoin and filtered into parent and child views by comparing each join's ends with this
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class IdtabTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields = null;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Receives joins only through AddJoin; Joins exposes this list directly, while ParentJoins
        /// and ChildJoins copy filtered subsets of it on each read.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal IdtabTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }


        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

        string IDataDictionaryTable.Module { get { return "System"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "Y"; } }

        string IDataDictionaryTable.Caption { get { return "ID table"; } }
        string IDataDictionaryTable.TableName { get { return "idtab"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }


        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read builds the twelve fields; later reads wrap the same list, so the
                // field objects are shared across calls.
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }


        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        { get { return _joins.Where((j)=>j.ChildTable==this).ToList().AsReadOnly(); } }
        
            
        /// <summary>
        /// Selects joins where this table is the parent end, by reference comparison; a self-join
        /// with this table on both ends is returned here and by ParentJoins as well.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        { get { return _joins.Where((j) => j.ParentTable == this).ToList().AsReadOnly(); } }


        
        /// <summary>
        /// Adds twelve fields sorted by column name, each given a column name, two identical labels
        /// and a FieldDataTypes value; it runs only from the Fields getter while _fields is null.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("id_description", "Narrative", "Narrative", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("id_max_num_width", "Maximum width", "Maximum width", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("id_max_number", "Maxiumum number", "Maxiumum number", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("id_numericid", "Actual number", "Actual number", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("id_oldtable_field", "Legacy information", "Legacy information", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("id_prefix_text", "Prefix text", "Prefix text", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("id_suffix_text", "Suffix text", "Suffix text", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("id_uniqueid", "Record #", "Record #", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));

        }
    }
}
