/*
 * Describes the "znotes" table to the data dictionary. It exposes a fixed caption, table name,
 * module and module short code, flags that make the table available in XRL and Reporting Services,
 * a list of 21 field definitions, and the joins attached to it. The parent database is supplied at
 * construction and is only read back afterwards. Joins arrive one at a time through AddJoin, and
 * the three join views all read that one list. Field definitions are not created until Fields is
 * first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class ZnotesTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the Fields getter first runs; from then on it holds the same list for
        /// the life of the object.
        /// </summary>
        List<IDataDictionaryField> _fields;

        /// <summary>
        /// Reference to the parent database.
        /// </summary>
        IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Builds the field definitions in a fixed order, so Fields returns them in this order.
        /// Each entry passes the column name, then the same caption text twice, then the data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Starts a new list, so a second call would throw away the earlier instances; only the
            // null check in Fields calls this.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amended Creation Date", "Amended Creation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amended Creation time", "Amended Creation time", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amended User", "Amended User", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_date", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_time", "Creation Time", "Creation Time", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_user", "User", "User", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("zn_account", "Account", "Account", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("zn_actcomp", "Action Completed", "Action Completed", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("zn_actdate", "Action Date", "Action Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("zn_actreq", "Action required", "Action required", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("zn_compdte", "Action Completion Date", "Action Completion Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("zn_email", "E-mail", "E-mail", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("zn_extend", "Extend", "Extend", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("zn_module", "Ledger", "Ledger", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("zn_note", "Memo Notes", "Memo Notes", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("zn_priority", "Priority", "Priority", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("zn_subject", "Subject", "Subject", FieldDataTypes.Character));
        }

        /// <summary>
        /// Only code in this assembly can create the model. The constructor builds neither fields
        /// nor joins: the join list starts empty and the fields wait for the first read of Fields.
        /// </summary>
        internal ZnotesTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// List of optional joins to other tables in the database or other databases.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Called by the parent join collection to add a join.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Nothing checks for duplicates, so a join added twice is listed twice in Joins and in
            // whichever of ParentJoins or ChildJoins it matches.
            _joins.Add(join);
        }
        
        /// <summary>
        /// Returns a reference to the database containing this table.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Hands out the live list rather than a copy, so joins added later through AddJoin
            // show up in a collection a caller already holds.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "System"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "Y"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Notes"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "znotes"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            // Together with the Reporting Services flag below, this marks the table as offered to
            // both reporting routes.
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
                // Lazy set-up: the first read builds the list, and every later read reuses it.
                if (_fields == null)
                    InitialiseFieldList();

                // Each call wraps the same underlying list, so callers see the 21 definitions but
                // cannot add or remove through the wrapper.
                return _fields.AsReadOnly();
            }           
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps the joins in which this table is the child side, comparing by reference.
                // For example, a join whose ChildTable is this model and whose ParentTable is some
                // other table lands here and not in ChildJoins. ToList takes a snapshot, so joins
                // added afterwards do not appear in a collection already returned.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
                
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins: keeps the joins in which this table is the parent. A join
                // whose two sides are both this model appears in both views.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
    }
}
