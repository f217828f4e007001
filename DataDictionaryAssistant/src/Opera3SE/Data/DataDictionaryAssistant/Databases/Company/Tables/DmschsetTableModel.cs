/*
 * Describes one company-database table to the data dictionary. It returns fixed metadata: module,
 * short code, caption, table name and two availability flags. The field list is built on the first
 * read of Fields and reused after that. Joins are supplied after construction through AddJoin, and
 * the Joins, ParentJoins and ChildJoins views all read that one list, with the last two filtering
 * it by which side of each join this instance sits on.
 */
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Linq;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmschsetTableModel:IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, which is the only path that calls
        /// InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// One list holds every join this table takes part in, whichever side it is on, so
        /// ParentJoins and ChildJoins both read from it. A join whose parent and child are both
        /// this instance would appear in both views.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Only stores the parent database. No fields are created here, so building a table object
        /// stays cheap until Fields is requested.
        /// </summary>
        internal DmschsetTableModel(IDataDictionaryDatabase parentDatabase) 
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without any checks, so adding the same join twice makes it appear twice in Joins
        /// and in the filtered views. A join that names neither side as this table is kept in Joins
        /// but appears in neither filtered view.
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
        /// Returns the list itself typed as a read-only collection rather than a copy, so a caller
        /// holding it sees joins added later.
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
                return "Scheduler User Setti";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "dmschset";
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

        /// <summary>
        /// Public, unlike the other members, which are explicit interface implementations, so it
        /// can also be reached through the class type without a cast.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the list on first access only. Later reads reuse the same instances, so
                // field order and identity stay stable between calls.
                if (_fields == null) InitialiseFieldList();
                // Each read returns a new read-only wrapper over the same underlying list, so
                // callers cannot add or remove fields through it.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Selects the joins in which this instance is the child table, meaning the joins
                // that lead up to its parents. The comparison uses ==, and the result is copied
                // into a new list, so a collection already returned does not change when AddJoin
                // is called later.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins. It keeps the joins in which this instance is the parent
                // table, also as a snapshot taken at the time of the call.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            // The order of the Add calls below is the order Fields exposes. Here it follows the
            // column names alphabetically, from autorefrsh to usersched.
            _fields = new List<IDataDictionaryField>();

            // Each entry passes the column name, then two text labels, which are identical for
            // every field in this table, then the field's data type.
            _fields.Add(new DataDictionaryAssistantField("autorefrsh", "Auto Refresh", "Auto Refresh", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("expandsize", "Screen Expand Size", "Screen Expand Size", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("jallocate", "Job List Allocated", "Job List Allocated", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jarea", "Job List Service Area", "Job List Service Area", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("jcalltype", "Job List Call Types", "Job List Call Types", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("jcompany", "Job List Company", "Job List Company", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("jcompcat", "Job List Company Categories", "Job List Company Categories", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("jcomplete", "Job List Completed", "Job List Completed", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jcr", "Job List Change Request", "Job List Change Request", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jhd", "Job List Helpdesk", "Job List Helpdesk", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jin", "Job List Installation", "Job List Installation", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jonhold", "Job List On Hold", "Job List On Hold", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("joutcome", "Job List Outcome", "Job List Outcome", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("jowner", "Job List Owner", "Job List Owner", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("jplan", "Job List Planned", "Job List Planned", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jpm", "Job List Plannned Maintenance", "Job List Plannned Maintenance", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jpriorty", "Job List Priority", "Job List Priority", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("jraise", "Job List Raised", "Job List Raised", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jreseller", "Job List Reseller", "Job List Reseller", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("jtravel", "Job List Travelling", "Job List Travelling", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("jwork", "Job List Working", "Job List Working", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("numdays", "Calendar Number Of Days", "Calendar Number Of Days", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("refreshint", "Refresh Interval", "Refresh Interval", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("sarea", "Scheduler Service Srea", "Scheduler Service Srea", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sbankhols", "Scheduler Bank Holidays", "Scheduler Bank Holidays", FieldDataTypes.Boolean));
            _fields.Add(new DataDictionaryAssistantField("scplan", "Sort Column Planned", "Sort Column Planned", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("scunplan", "Sort Column Unplanned", "Sort Column Unplanned", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("sdplan", "Sort Direction Planned", "Sort Direction Planned", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sdunplan", "Sort Direction Unplanned", "Sort Direction Unplanned", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("southours", "Scheduler Out Of Hours", "Scheduler Out Of Hours", FieldDataTypes.Boolean));
            // The only field typed as Blob. Every other field is Boolean, Date, Integer, Character
            // or Memo.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
            _fields.Add(new DataDictionaryAssistantField("steam", "Scheduler Team", "Scheduler Team", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("userid", "User ID", "User ID", FieldDataTypes.Character));
            // Last entry: after this call the list holds 37 fields, and it is not changed again
            // for the life of the object.
            _fields.Add(new DataDictionaryAssistantField("usersched", "Use Resource Schedule", "Use Resource Schedule", FieldDataTypes.Boolean));
        }
    }
}
