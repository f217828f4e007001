/*
 * Describes the Personnel table Job Details ("hjhtrn") to the data dictionary. Module, caption,
 * table name and the XRL and Reporting Services flags are constant answers. The column list is
 * created on the first read of Fields and kept afterwards. Joins are pushed in from outside
 * through AddJoin and kept in one list. Joins returns that list directly, while ParentJoins and
 * ChildJoins each return a filtered copy based on whether this instance is the child or the parent
 * side of a join.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel.Composition;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

    public class HjhtrnTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read, then holds the 31 columns from InitialiseFieldList and
        /// is never rebuilt.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// Set once by the constructor from whatever database is passed, including null, and
        /// returned unchanged through Database.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        
        /// <summary>
        /// The only collection that changes after construction. It starts empty so that every join
        /// property can be read before any join is added.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        
        /// <summary>
        /// Constructor
        /// </summary>
        internal HjhtrnTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // No duplicate or null check, so adding the same join twice makes it appear twice in
            // Joins and in whichever side list matches it.
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }

        /// <summary>
        /// The live list itself, not a copy, so it reflects joins added after the caller obtained
        /// it.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        
        string IDataDictionaryTable.Module { get { return "Personnel"; } }

        string IDataDictionaryTable.ModuleShortCode { get { return "H"; } }

        string IDataDictionaryTable.Caption { get { return "Job Details"; } }

        string IDataDictionaryTable.TableName { get { return "hjhtrn"; } }

        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Lazy build on first access. Each read wraps the same list in a new read-only
                // view, so every view sees the same 31 entries.
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Keeps the joins whose child side is this instance, matched with ==. For example, a
            // join whose parent is another table and whose child is this one lands here and not in
            // ChildJoins. The list is copied, so later AddJoin calls do not alter a result already
            // returned.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Same filtering as ParentJoins, but on the parent side. A join naming this table on
            // both sides appears in both collections.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of column name, and each one passes the same
            // text twice after the name.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("hj_contrac", "Contract Details", "Contract Details", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("hj_dept", "Department Number", "Department Number", FieldDataTypes.Text));
            // Daily rate, annual holiday and standard hours are all typed as Currency, not only
            // the money amount.
            _fields.Add(new DataDictionaryAssistantField("hj_drate", "Daily Rate", "Daily Rate", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("hj_fdate", "From Date", "From Date", FieldDataTypes.Date));
            // Full/Part Time and Permament/Temporary further down are the two columns typed
            // Binary.
            _fields.Add(new DataDictionaryAssistantField("hj_fulprt", "Full/Part Time", "Full/Part Time", FieldDataTypes.Binary));
            _fields.Add(new DataDictionaryAssistantField("hj_group", "Group Code", "Group Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("hj_holent", "Annual Holiday", "Annual Holiday", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("hj_hours", "Standard Hours", "Standard Hours", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("hj_jcode", "Job Code", "Job Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("hj_lstrev", "Last Review Date", "Last Review Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("hj_memo", "Extended Description", "Extended Description", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("hj_nextrev", "Next Review Date", "Next Review Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("hj_noticee", "Notice Employee", "Notice Employee", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("hj_noticer", "Notice Employer", "Notice Employer", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("hj_prmtmp", "Permament/Temporary", "Permament/Temporary", FieldDataTypes.Binary));
            _fields.Add(new DataDictionaryAssistantField("hj_ref", "Employee Reference", "Employee Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("hj_reviewr", "Reviewer", "Reviewer", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("hj_superv", "Supervisor", "Supervisor", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("hj_supref", "Supervisor Reference", "Supervisor Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("hj_tdate", "To Date", "To Date", FieldDataTypes.Date));
            // The only AutoIncrement column. The final column, "state", is the only one typed
            // List.
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("pwxid", "PWX Unique ID", "PWX Unique ID", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.List));
        }
    }
}
