namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    
    /// <summary>
    /// Data dictionary entry for the zwximb change-request batch header. It has the same structure
    /// as the other system tables: a lazy field list and joins supplied from outside.
    /// </summary>
    public class ZwximbTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, so the field list is only built on demand.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal ZwximbTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        
        /// <summary>
        /// Both ParentJoins and ChildJoins come from this one list, filtered by which end of each
        /// join is this table. No duplicate check is made.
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
                // The live list is returned without a copy, unlike ParentJoins and ChildJoins,
                // which build a new list.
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
                return "PWX Batch Header";
            }
        }
        
        /// <summary>
        /// Returns the table name of the table.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "zwximb";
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
                
                // This wraps the same list each time, so callers share one set of field objects.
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
                // The match is by reference to this instance, so the join must have been built
                // with this exact table object.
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
                // A fresh filtered list is built on every call, so a result reflects the joins
                // present when it was called.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        
        /// <summary>
        /// The fields are listed in alphabetical order of field name. Keep new fields in that
        /// order.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            // Here id is captioned as the batch identifier, where the audit table uses the plain
            // caption Id.
            _fields.Add(new DataDictionaryAssistantField("id", "Batch ID", "Batch ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            // The creation time is typed as Text, separate from the Date field sq_crdate, so date
            // and time are not combined in a single value.
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
            _fields.Add(new DataDictionaryAssistantField("zb_btchcmt", "Change Request Comment", "Change Request Comment", FieldDataTypes.Text));
            // zb_faildet holds the details that go with the zb_failure flag. It is a Memo because
            // the text can be longer than a Text field allows.
            _fields.Add(new DataDictionaryAssistantField("zb_faildet", "Failure Details", "Failure Details", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("zb_failure", "Failure Indicator", "Failure Indicator", FieldDataTypes.Logical));
            // The incoming batch XML and the outgoing status CSV are stored whole as Memo fields.
            _fields.Add(new DataDictionaryAssistantField("zb_getxml", "Change Request Batch XML", "Change Request Batch XML", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("zb_setcsv", "Status Update Batch CSV", "Status Update Batch CSV", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("zb_svccode", "Service Code", "Service Code", FieldDataTypes.Text));
        }
    }
}
