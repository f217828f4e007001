/*
 * Describes the dmservtype table for the data dictionary: a "Contract Types" table in the Service
 * Management module with short code T, usable from XRL and Reporting Services. Fixed metadata is
 * given through explicit IDataDictionaryTable members, so callers reach it only through that
 * interface. Fields is the one public member and is built on first read. Joins are added from
 * inside the assembly through AddJoin, and ParentJoins and ChildJoins both filter that one list.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System.Collections.Generic;
    using System.Linq;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
    public class DmservtypeTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, and InitialiseFieldList then fills it once.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Internal, so only code in this assembly can create the table. The database passed in is
        /// what the Database property returns.
        /// </summary>
        internal DmservtypeTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
    
        /// <summary>
        /// Appends with no duplicate check, so adding the same join twice makes it appear twice in
        /// Joins, ParentJoins and ChildJoins.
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
            // Returns the backing list itself rather than a copy, so joins added later also appear
            // through a reference obtained earlier.
            get { return _joins; }
        }
    
        string IDataDictionaryTable.Module
        {
            get { return "Service Management"; }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "T"; }
        }
        string IDataDictionaryTable.Caption
        {
            get { return "Contract Types"; }
        }
        string IDataDictionaryTable.TableName
        {
            get { return "dmservtype"; }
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
                // The first read builds the list and later reads reuse it, so each call wraps the
                // same six entries in a fresh read-only view.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }
    
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Matches by reference: a join counts here when this instance is its child table. A
            // new list is built on every read, so the result is a snapshot.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }
    
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
        #endregion
    
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // Entries are in alphabetical order of column name, from code to state, with the
            // column name first and the data type last.
            _fields.Add(new DataDictionaryAssistantField("code", "Code", "Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("descript", "Description", "Description", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Identity));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Picker));
        }
    }
}
