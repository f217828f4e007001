/*
 * Describes the dmsession table for the data dictionary: a "Session Contact IDs" table in the
 * Sales Pipeline Management module with short code X, usable from XRL and Reporting Services.
 * Explicit interface members return fixed metadata, and only Fields is public. The field list is
 * built lazily on first access. The join list is filled through AddJoin and split on read into
 * ParentJoins and ChildJoins by checking which side of each join this instance is on.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System.Collections.Generic;
    using System.Linq;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
    public class DmsessionTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first Fields read triggers InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Internal constructor, so instances come only from code in this assembly. It keeps the
        /// owning database for the Database property.
        /// </summary>
        internal DmsessionTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
    
        /// <summary>
        /// Duplicates are not filtered, so a join added twice is listed twice by every join
        /// property.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable Members
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }
    
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Hands out the underlying list typed as read-only, so later AddJoin calls show
            // through it.
            get { return _joins; }
        }
    
        string IDataDictionaryTable.Module
        {
            get { return "Sales Pipeline Management"; }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "X"; }
        }
        string IDataDictionaryTable.Caption
        {
            get { return "Session Contact IDs"; }
        }
        string IDataDictionaryTable.TableName
        {
            get { return "dmsession"; }
        }
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the six entries once, and every later read wraps that same list in a new
                // read-only view.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }
    
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }
    
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // A join belongs here when this instance is its parent table, compared by reference.
            // Each read copies the matches into a new list.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
        #endregion
    
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // contactid is typed Identity like id, so this table has two Identity fields. Entries
            // run alphabetically from contactid to state.
            _fields.Add(new DataDictionaryAssistantField("contactid", "Contact Id (Server)", "Contact Id (Server)", FieldDataTypes.Identity));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Identity));
            // sessionid is stored as Text, not Identity.
            _fields.Add(new DataDictionaryAssistantField("sessionid", "Session ID", "Session ID", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Picker));
        }
    }
}
