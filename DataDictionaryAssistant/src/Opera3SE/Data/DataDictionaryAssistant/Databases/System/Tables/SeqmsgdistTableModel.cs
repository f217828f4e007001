using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// This class defines the Notification Details (seqmsgdist) database table.
    /// </summary>
    public class SeqmsgdistTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Built on the first read of Fields, so a table that is never asked for its fields never
        /// builds them.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Table's constructor. Requires the database that the table is part of.
        /// </summary>
        /// <param name="parentDatabase"></param>
        internal SeqmsgdistTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // Stored as given with no null check; Database returns exactly this reference.
            this._database = parentDatabase;
        }

        /// <summary>
        /// Used to add a join to the join list
        /// </summary>
        /// <param name="join">The join to add</param>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // No duplicate check, so adding the same join twice lists it twice in Joins,
            // ParentJoins and ChildJoins.
            _joins.Add(join);
        }

        /// <summary>
        /// Database Connection that this table belongs to
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            // Explicit interface member, so it can only be reached through an IDataDictionaryTable
            // reference.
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
        string IDataDictionaryTable.Caption => "Notification Details";

        /// <summary>
        /// The actual database table name
        /// </summary>
        string IDataDictionaryTable.TableName => "seqmsgdist";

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
                // Lazy build with no locking: two threads reading Fields at once can both build
                // the list, and one of them may briefly read the list while it is still being
                // filled.
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the cached list rather than copying it, so every caller sees
                // the same list, and callers cannot change it through the wrapper.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Joins that are associated with this table as the child
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Compares by reference, so a join only counts when its ChildTable is this exact
            // instance, not another model of the same table. A new list is built on every call.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Join that are associated with this tabel as the parent
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Same reference test on ParentTable. A join that names this table on both sides shows
            // up in both ParentJoins and ChildJoins.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }


        /// <summary>
        /// Initialise the list of fields.
        /// Done in a function because generating the Field_<insert name> functions can become quite large over time.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Fields are listed in name order except for md_rectype, whose pick list is built in
            // its own method, and this is the order callers receive.
            this._fields = new List<IDataDictionaryField>();


            _fields.Add(new DataDictionaryAssistantField(strName: "datecreated",strTitle: "Date created" ,strDesc: "Date created",eFieldDataType: FieldDataTypes.DateTime)); 
            _fields.Add(new DataDictionaryAssistantField(strName: "datemodified",strTitle: "Date modified" ,strDesc: "Date modified",eFieldDataType: FieldDataTypes.DateTime)); 
            _fields.Add(new DataDictionaryAssistantField(strName: "id",strTitle: "Id" ,strDesc: "Id",eFieldDataType: FieldDataTypes.Float)); 
            _fields.Add(new DataDictionaryAssistantField(strName: "md_msgid",strTitle: "Message ID" ,strDesc: "Message ID",eFieldDataType: FieldDataTypes.Character)); 
            _fields.Add(Field_md_rectype()); 
            _fields.Add(new DataDictionaryAssistantField(strName: "md_usrgrp",strTitle: "User Group Code" ,strDesc: "User Group Code",eFieldDataType: FieldDataTypes.Character)); 
            _fields.Add(new DataDictionaryAssistantField(strName: "state",strTitle: "State" ,strDesc: "State",eFieldDataType: FieldDataTypes.Blank)); 
        }


        #region Initialise List Fields


        /// <summary>
        /// The stored codes are the single letters G and U, and each shortlist value repeats its
        /// label three times. A code not in this list gets no label here.
        /// </summary>
        private DataDictionaryAssistantField Field_md_rectype()
        {
            DataDictionaryAssistantField dataDictionaryAssistantField = new DataDictionaryAssistantField(
                strName: "md_rectype",
                strTitle: "Record Type",
                strDesc: "Record Type",
                eFieldDataType: FieldDataTypes.Character);
            dataDictionaryAssistantField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue ("G", "Group","Group","Group"));
            dataDictionaryAssistantField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue ("U", "User","User","User"));
            return dataDictionaryAssistantField;
        }

        #endregion

    }
}
