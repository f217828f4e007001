namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    
    /// <summary>
    /// Data dictionary entry for the zwxaudit table. The field list is built on first read of
    /// Fields, and joins are supplied from outside through AddJoin.
    /// </summary>
    public class ZwxauditTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, so the field objects are only created when a
        /// caller asks for them.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal ZwxauditTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        
        /// <summary>
        /// A single join is added to both of its tables, and ParentJoins and ChildJoins later sort
        /// it by which side this table is on. Adding the same join twice lists it twice.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        
        /// <summary>
        /// Returns a reference to the <see cref="DataDictionaryAssistantCompanyDatabase"/> containing the table.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }
        
        /// <summary>
        /// Returns a collection of the <see cref="DataDictionaryAssistantCompanyJoin"/> objects defined for the table.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // This hands back the live list typed as read-only, so a caller that casts it back
                // to a list can change the joins.
                return _joins;
            }
        }
        
        /// <summary>
        /// Returns the name of the module that the table belongs to.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get
            {
                return "System";
            }
        }
        
        /// <summary>
        /// Returns the short code of the module that the table belongs to.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "Y";
            }
        }
        
        /// <summary>
        /// Returns the caption of the table.
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get
            {
                return "PWX Audit Table";
            }
        }
        
        /// <summary>
        /// Returns the table name of the table.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "zwxaudit";
            }
        }
        
        /// <summary>
        /// Returns a flag indicating if the table is available in XRL.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Returns a flag indicating if the table is available in Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Returns a read only list of the fields that belong to the table
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields is null)
                    InitialiseFieldList();
                
                // Each read returns a new read-only wrapper over the same list, so callers cannot
                // add or remove fields through it.
                return _fields.AsReadOnly();
            }
        }
        
        /// <summary>
        /// Returns a list of the <see cref="DataDictionaryAssistantCompanyJoin"/> objects that link this table to a "parent" lookup table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // The test is by reference. A join whose ChildTable is another instance of this
                // class does not match.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        
        /// <summary>
        /// Returns a list of the <see cref="DataDictionaryAssistantCompanyJoin"/> objects that link this table to a "child" data (transaction) table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // A new list is built on every read, so joins added later appear in the next read
                // but not in an earlier result.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        
        /// <summary>
        /// The fields are added in alphabetical order of field name, with au_action first. New
        /// fields should keep that order.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            
            // au_action is built by its own method because it is the only field here with a list
            // of allowed values.
            _fields.Add(Field_au_action());
            _fields.Add(new DataDictionaryAssistantField("au_key", "Table Key", "Table Key", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("au_table", "Table Name", "Table Name", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
        }
        
        /// <summary>
        /// Returns the field object for au_action
        /// </summary>
        private DataDictionaryAssistantField Field_au_action()
        {
            DataDictionaryAssistantField tmpField;
            tmpField = new DataDictionaryAssistantField("au_action", "Action Type", "Action Type", FieldDataTypes.Text);
            // The stored action is a single letter: C for Create, D for Delete and U for Update.
            tmpField.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("C", "Create", "Create", "Create"));
            tmpField.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("D", "Delete", "Delete", "Delete"));
            tmpField.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("U", "Update", "Update", "Update"));
            return tmpField;
        }
    }
}
