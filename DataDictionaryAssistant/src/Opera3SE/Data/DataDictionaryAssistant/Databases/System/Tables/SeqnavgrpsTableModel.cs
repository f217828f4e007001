using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// This class defines the Nav Groups (seqnavgrps) database table.
    /// </summary>
    public class SeqnavgrpsTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList is the only place that
        /// assigns it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Table's constructor. Requires the database that the table is part of.
        /// </summary>
        /// <param name="parentDatabase"></param>
        internal SeqnavgrpsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // Kept without validation, so a null parent database surfaces only when a caller reads
            // Database.
            this._database = parentDatabase;
        }

        /// <summary>
        /// Used to add a join to the join list
        /// </summary>
        /// <param name="join">The join to add</param>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Joins are appended in call order and duplicates are kept; ParentJoins and ChildJoins
            // filter this single list.
            _joins.Add(join);
        }

        /// <summary>
        /// Database Connection that this table belongs to
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// All join associated with this table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }


        /// <summary>
        /// ERP Project: System
        /// </summary>
        string IDataDictionaryTable.Module => "System";

        /// <summary>
        /// ERP Module Project: Y
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode => "Y";

        /// <summary>
        /// Table Title for end-user
        /// </summary>
        string IDataDictionaryTable.Caption => "Nav Groups";

        /// <summary>
        /// The actual database table name
        /// </summary>
        string IDataDictionaryTable.TableName => "seqnavgrps";

        /// <summary>
        /// Flag indicating the table is available in the XRL Report Writer
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL => false;

        /// <summary>
        /// Flag indicating the table is available in SQL Reporting Services
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices => false;

        /// <summary>
        /// A list of all the fields in the table
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Built once on first access with no lock, so concurrent first reads may build the
                // list twice.
                if (_fields == null)
                    InitialiseFieldList();

                // Returns a read-only view over the cached list each time, not a snapshot copy.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Joins that are associated with this table as the child
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Matches on object reference to this instance, and rebuilds the filtered list on
            // every access.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Join that are associated with this tabel as the parent
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Joins whose ParentTable is this instance. A join listing this table on both sides is
            // returned by both properties.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }


        /// <summary>
        /// Initialise the list of fields.
        /// Done in a function because generating the Field_<insert name> functions can become quite large over time.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Unlike the notification table, no field here has a shortlist, so every field is a
            // plain definition in name order.
            this._fields = new List<IDataDictionaryField>();


            _fields.Add(new DataDictionaryAssistantField(strName: "commandid",strTitle: "COMMANDID" ,strDesc: "COMMANDID",eFieldDataType: FieldDataTypes.Character)); 
            _fields.Add(new DataDictionaryAssistantField(strName: "datecreated",strTitle: "Date created" ,strDesc: "Date created",eFieldDataType: FieldDataTypes.DateTime)); 
            _fields.Add(new DataDictionaryAssistantField(strName: "datemodified",strTitle: "Date modified" ,strDesc: "Date modified",eFieldDataType: FieldDataTypes.DateTime)); 
            _fields.Add(new DataDictionaryAssistantField(strName: "id",strTitle: "Unique ID" ,strDesc: "Unique ID",eFieldDataType: FieldDataTypes.Float)); 
            // The column is named order, a reserved word in SQL, so any query text built from this
            // name must quote it.
            _fields.Add(new DataDictionaryAssistantField(strName: "order",strTitle: "ORDER" ,strDesc: "ORDER",eFieldDataType: FieldDataTypes.Integer)); 
            _fields.Add(new DataDictionaryAssistantField(strName: "state",strTitle: "State" ,strDesc: "State",eFieldDataType: FieldDataTypes.Blank)); 
            _fields.Add(new DataDictionaryAssistantField(strName: "sysid",strTitle: "System ID" ,strDesc: "System ID",eFieldDataType: FieldDataTypes.Character)); 
            // The column is named user, a reserved word in SQL, so any query text built from this
            // name must quote it.
            _fields.Add(new DataDictionaryAssistantField(strName: "user",strTitle: "User" ,strDesc: "User",eFieldDataType: FieldDataTypes.Character)); 

        }

    }
}
