using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Table Model for jsctr.dbf
    /// </summary>
    public class JsctrTableModel : IDataDictionaryTable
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
                // Fields are created lazily on first access and cached for the life of the
                // instance. The first-time check is not locked, so concurrent first reads may each
                // build a list and one result replaces the other.
                if (this._fields == null)
                    this.InitialiseFieldList();
                
                // The read-only wrapper is a view over the cached list, not a copy, so callers
                // cannot change the field set through it.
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
                // Joins count here only when ChildTable is this same instance by reference. The
                // result is a fresh list on every call, so it does not track joins added later.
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
                // Uses the same reference test on ParentTable. A self-join, where both sides are
                // this table, shows up in both ParentJoins and ChildJoins.
                return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion
        #region Constructor

        internal JsctrTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // The parent database is kept as passed, without a null check, and handed back
            // unchanged by the Database property.
            this._database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates; a join added twice is listed twice by Joins,
        /// ParentJoins and ChildJoins.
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
            // Exposes the underlying list itself rather than a wrapper or copy, so later AddJoin
            // calls are visible to anyone holding this collection.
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
        string IDataDictionaryTable.Caption { get { return "Subcontractor Trans"; } }

        /// <summary>
        /// Gets the system name of this table
        /// </summary>
        string IDataDictionaryTable.TableName { get { return "jsctr"; } }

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
        /// The order of Add calls defines the order of Fields. Each first argument is the jsctr
        /// system column name and must match the physical table; the caption is supplied for both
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
            this._fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIncrement));

            // ju_cstdoc
            this._fields.Add(new DataDictionaryAssistantField("ju_cstdoc", "Job", "Job", FieldDataTypes.Character));

            // ju_line
            this._fields.Add(new DataDictionaryAssistantField("ju_line", "Costing Line", "Costing Line", FieldDataTypes.Character));

            // ju_payval
            this._fields.Add(new DataDictionaryAssistantField("ju_payval", "Payment Value", "Payment Value", FieldDataTypes.Numeric));

            // ju_phase
            this._fields.Add(new DataDictionaryAssistantField("ju_phase", "Phase", "Phase", FieldDataTypes.Character));

            // ju_ptax
            this._fields.Add(new DataDictionaryAssistantField("ju_ptax", "This Period Tax", "This Period Tax", FieldDataTypes.Currency));

            // ju_subcnt
            this._fields.Add(new DataDictionaryAssistantField("ju_subcnt", "Code", "Code", FieldDataTypes.Character));

            // ju_taxheld
            this._fields.Add(new DataDictionaryAssistantField("ju_taxheld", "Tax Withheld", "Tax Withheld", FieldDataTypes.Numeric));

            // ju_trdate
            this._fields.Add(new DataDictionaryAssistantField("ju_trdate", "Transaction Date", "Transaction Date", FieldDataTypes.Date));

            // ju_ytax
            this._fields.Add(new DataDictionaryAssistantField("ju_ytax", "This Year Tax", "This Year Tax", FieldDataTypes.Currency));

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
