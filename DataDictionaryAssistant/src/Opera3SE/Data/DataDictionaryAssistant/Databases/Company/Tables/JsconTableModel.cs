using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Table Model for jscon.dbf
    /// </summary>
    public class JsconTableModel : IDataDictionaryTable
    {
        #region Properties

        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Gets an IReadOnlyCollection of the fields in the table
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The field list is built on first read and kept; every later read wraps the same
                // list, so changes to InitialiseFieldList only take effect for tables not yet
                // read. Two threads reading at once for the first time can each build a list, and
                // one replaces the other.
                if (this._fields == null)
                    this.InitialiseFieldList();
                
                // AsReadOnly wraps rather than copies, so callers see a view of the cached list
                // that they cannot add to.
                return this._fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the joins that are defined in this table's parent database that reference this table as their child table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Filters by reference equality against this instance, so only joins whose
                // ChildTable is this exact object count. A new list is built on every read, so
                // callers get a snapshot that later AddJoin calls do not change.
                return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the joins that are defined in this table's parent database that reference this table as their parent table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Same reference test as ParentJoins but on ParentTable. A join that names this
                // table on both sides appears in both collections.
                return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion
        #region Constructor

        internal JsconTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // The database is stored as given, with no null check; the Database property returns
            // whatever was passed here.
            this._database = parentDatabase;
        }

        /// <summary>
        /// Joins are appended in call order with no duplicate check, so adding the same join twice
        /// makes it appear twice in Joins, ParentJoins and ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        #endregion
        #region IDataDictionaryTable Interface Implementation

        /// <summary>
        /// Gets a reference to the IDataDictionaryDatabase object to which this table belongs
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return this._database; }
        }

        /// <summary>
        /// Gets an IReadOnlyCollection containing all joins defined for this table and the database to which it belongs
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live list typed as read-only, not a wrapped copy, so it reflects joins
            // added after the read.
            get { return this._joins; }
        }

        /// <summary>
        /// Gets the module to which this table belongs
        /// </summary>
        string IDataDictionaryTable.Module { get { return "Job Costing"; } }

        /// <summary>
        /// Gets the module short-code for this table
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode { get { return "J"; } }

        /// <summary>
        /// Gets the description or caption for the table;
        /// </summary>
        string IDataDictionaryTable.Caption { get { return "Subcontractors"; } }

        /// <summary>
        /// Gets the system name of this table
        /// </summary>
        string IDataDictionaryTable.TableName { get { return "jscon"; } }

        /// <summary>
        /// Gets a value indicating whether this table is available for use in the XRL reporting service
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }

        /// <summary>
        /// Gets a value indicating whether this table is available for use in the Reporting Services reporting service
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

        #endregion
        #region Private Functions

        /// <summary>
        /// Field order here is the order exposed by Fields. Names are the lower-case system column
        /// names and must match the jscon table; the caption is passed twice, as two separate
        /// descriptive arguments.
        /// </summary>
        private void InitialiseFieldList()
        {
            this._fields = new List<IDataDictionaryField>();

            // datecreated
            this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));

            // datemodified
            this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));

            // id
            this._fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));

            // js_crtcode
            this._fields.Add(new DataDictionaryAssistantField("js_crtcode", "Certifying Code", "Certifying Code", FieldDataTypes.Character));

            // js_crtregno
            this._fields.Add(new DataDictionaryAssistantField("js_crtregno", "Reg/Certification Number", "Reg/Certification Number", FieldDataTypes.Numeric));

            // js_expdate
            this._fields.Add(new DataDictionaryAssistantField("js_expdate", "Expiry Date", "Expiry Date", FieldDataTypes.Date));

            // js_nicomp
            this._fields.Add(new DataDictionaryAssistantField("js_nicomp", "Ni/Co Reg Number", "Ni/Co Reg Number", FieldDataTypes.Character));

            // js_search
            this._fields.Add(new DataDictionaryAssistantField("js_search", "Subcontractor's Search", "Subcontractor's Search", FieldDataTypes.Character));

            // js_stdate
            this._fields.Add(new DataDictionaryAssistantField("js_stdate", "Start Date", "Start Date", FieldDataTypes.Date));

            // js_subcnt
            this._fields.Add(new DataDictionaryAssistantField("js_subcnt", "Subcontractor", "Subcontractor", FieldDataTypes.Character));

            // js_taxrate
            this._fields.Add(new DataDictionaryAssistantField("js_taxrate", "Tax Rate", "Tax Rate", FieldDataTypes.Numeric));

            // js_taxref
            this._fields.Add(new DataDictionaryAssistantField("js_taxref", "Tax Reference", "Tax Reference", FieldDataTypes.Character));

            // sq_amdate
            this._fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.Date));

            // sq_amtime
            this._fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.Character));

            // sq_amuser
            this._fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amendment", "User Last Amendment", FieldDataTypes.Character));

            // sq_crdate
            this._fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));

            // sq_crtime
            this._fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Character));

            // sq_cruser
            this._fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Character));

            // sq_memo
            this._fields.Add(new DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.Memo));

            // state
            this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Logical));

        }

        #endregion
    }
}
