/*
 * Supplies the data dictionary's description of a single table: constant metadata (name, caption,
 * module and short code, availability flags), a list of 16 column descriptions built on first use,
 * and the joins that involve it. Code in the same assembly constructs it with the owning database
 * and then registers joins through AddJoin. Joins exposes all of them, while ParentJoins and
 * ChildJoins filter them by whether this instance is the child or the parent side. The same join
 * list backs all three properties.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System.Collections.Generic;
    using System.Linq;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    public class DmrlaptopTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first Fields read calls InitialiseFieldList, so no field objects
        /// are created unless Fields is read.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts as an empty list rather than null, so Joins, ParentJoins and ChildJoins can be
        /// read safely before any join is added.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        internal DmrlaptopTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Internal, so only code in this assembly can attach joins. The join is stored as given,
        /// and nothing checks that this table is its parent or child; if it is neither, the join
        /// shows in Joins but in neither filtered list.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // No copy is made, so the returned collection reflects later AddJoin calls, and
                // its Count grows with them.
                return _joins;
            }
        }
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Service Management";
            }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "T";
            }
        }
        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Remote Rules";
            }
        }
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "dmrlaptop";
            }
        }
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read builds the list; every later read skips InitialiseFieldList and
                // wraps the same cached list.
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Filters on the child side: a join whose ParentTable is another table and whose
                // ChildTable is this one lands here. ToList takes a fresh copy on each read, so
                // the result does not change if joins are added afterwards.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirrors ParentJoins by keeping joins in which this instance is the parent; a
                // join naming this table on both sides is returned by both properties.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        private void InitialiseFieldList()
        {
            // Assigning a new list discards any earlier entries, but Fields only calls this while
            // _fields is null, so the list is built once.
            _fields = new List<IDataDictionaryField>();
            // Sixteen entries in alphabetical column-name order, each giving the column name, two
            // descriptive strings and a FieldDataTypes value.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("criteria", "Apply Download Criteria", "Apply Download Criteria", FieldDataTypes.Logical));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("docpath", "Document Path Fields", "Document Path Fields", FieldDataTypes.AlphaNumeric));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("docpathfld", "Document Path Field", "Document Path Field", FieldDataTypes.AlphaNumeric));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("fkeys", "Foreign Key List", "Foreign Key List", FieldDataTypes.AlphaNumeric));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Numeric));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("isdocument", "Transfer Documents?", "Transfer Documents?", FieldDataTypes.Logical));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("isopera", "Opera Table", "Opera Table", FieldDataTypes.Logical));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("joinexpr", "Join Expression", "Join Expression", FieldDataTypes.Memo));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("mode", "Download Mode", "Download Mode", FieldDataTypes.AlphaNumeric));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("primarykey", "Primary Key Name", "Primary Key Name", FieldDataTypes.AlphaNumeric));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("productid", "Product Id", "Product Id", FieldDataTypes.AlphaNumeric));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Date));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("tablename", "Table Name", "Table Name", FieldDataTypes.AlphaNumeric));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("updateord", "Update Order", "Update Order", FieldDataTypes.Integer));
        }
    }
}
