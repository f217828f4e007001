/*
 * Describes the dmstrn table to the data dictionary. It supplies fixed metadata (module, short
 * code, caption, table name and availability in XRL and Reporting Services), a column list built
 * when first asked for, and a join list that other code fills through AddJoin. The owning database
 * is passed in at construction. ParentJoins and ChildJoins are worked out from the joins held at
 * the moment they are read.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmstrnTableModel
        : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read. InitialiseFieldList then fills it once, and every later
        /// read reuses the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join added for this table, whichever side the table is on. ParentJoins and
        /// ChildJoins split it according to which side this instance occupies.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal DmstrnTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates, so a join added twice appears twice in Joins
        /// and in the filtered views.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins; 
        string IDataDictionaryTable.Module => "Service Management";
        string IDataDictionaryTable.ModuleShortCode => "T";
        string IDataDictionaryTable.Caption => "Contract Transaction";
        string IDataDictionaryTable.TableName => "dmstrn";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // AsReadOnly wraps the cached list rather than copying it, so every caller gets a
                // read-only view over the one stored instance.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }
        /// <summary>
        /// Matches by reference against this instance, because interfaces cannot overload ==. Each
        /// read builds a fresh list, so a result taken earlier does not pick up joins added later.
        /// A join whose parent and child are both this table appears in ParentJoins and in
        /// ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); 
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); 

        private void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of column name. Each entry gives the column
            // name, two caption strings and a FieldDataTypes value.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("addcost", "Additional Cost", "Additional Cost", FieldDataTypes.Money));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("charge", "Additional Charge", "Additional Charge", FieldDataTypes.Money));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("contid", "contid", "contid", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("contractno", "Contract Number", "Contract Number", FieldDataTypes.Character));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("date", "Date", "Date", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("hours", "Hours", "Hours", FieldDataTypes.Money));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("minutes", "Minutes", "Minutes", FieldDataTypes.Money));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("notes", "Notes", "Notes", FieldDataTypes.Memo));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.ByteArray));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("strnid", "strnid", "strnid", FieldDataTypes.Integer));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("trancode", "Transaction Code", "Transaction Code", FieldDataTypes.Character));
        }
    }
}
