/*
 * Describes one database table through the data dictionary interfaces: fixed metadata such as its
 * name, caption and module, a list of 11 column descriptions built on first use, and the joins it
 * takes part in. Code in the same assembly creates it with its parent database and then adds joins
 * through AddJoin. The join properties read back that one shared list, either whole or filtered by
 * which side of each join this table is on.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System.Collections.Generic;
    using System.Linq;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    public class DmremlogTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read; InitialiseFieldList then fills it once, and later reads
        /// reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered through AddJoin, whether this table is the parent, the child
        /// or both; it starts empty, so the join properties return empty collections rather than
        /// null before any join is added.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        internal DmremlogTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Nothing checks for duplicates, so adding the same join twice makes it appear twice in
        /// Joins and in the filtered lists.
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
        /// <summary>
        /// Returns the live list typed as read-only, so callers see joins added later by AddJoin.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Sales Pipeline Management";
            }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "X";
            }
        }
        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Remote Audit Log";
            }
        }
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "dmremlog";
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
                if (_fields == null)
                    InitialiseFieldList();
                // AsReadOnly wraps the cached list on each call without copying it, so callers
                // cannot add or remove fields through the result.
                return _fields.AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Builds a new snapshot on each read, and the == test compares references, so only
                // joins whose ChildTable is this exact instance count; a join naming this table on
                // both sides appears here and in ChildJoins.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // Entries follow alphabetical column-name order; each gives the column name, two
            // descriptive strings and the data type.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("canceltime", "Cancelled Time", "Cancelled Time", FieldDataTypes.Time));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("contid", "Contact ID", "Contact ID", FieldDataTypes.Numeric));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("dnloadtime", "Download Time", "Download Time", FieldDataTypes.Time));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Numeric));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("remlogid", "Item", "Item", FieldDataTypes.Numeric));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("sessionid", "Remote Session ID", "Remote Session ID", FieldDataTypes.AlphaNumeric));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Date));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("uploadtime", "Upload Time", "Upload Time", FieldDataTypes.Time));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("userid", "User ID", "User ID", FieldDataTypes.AlphaNumeric));
        }
    }
}
