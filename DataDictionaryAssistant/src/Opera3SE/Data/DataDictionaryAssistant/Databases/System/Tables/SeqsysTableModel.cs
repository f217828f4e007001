using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// Table Model containing Metadata about the seqsys table in the System Database
    /// </summary>
    public class SeqsysTableModel : IDataDictionaryTable
    {
        #region Attributes

        /// <summary>
        /// Base TableMap containing all tables for this database
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Fields for the table
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// The joins for this table
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Instantiates the model and attaches it to the parent TableMap
        /// </summary>
        /// <param name="parentDatabase">TableMap that the Table model is attached to</param>
        internal SeqsysTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // Stored as passed; a null database is kept and later returned unchanged by Database.
            _database = parentDatabase;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets a read only list of fields
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                // Built on the first read of Fields and reused after that, so the field list is
                // created at most once per instance. The read-only wrapper stops callers from
                // adding or removing fields, but the field objects themselves are shared.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// The database
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// A collection of Joins
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live join list rather than a copy, so joins registered after this call
            // are visible through the returned collection.
            get { return _joins; }
        }

        /// <summary>
        /// Returns the module of this table (e.g. Sales or Purchase)
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "System"; }
        }

        /// <summary>
        /// Returns the module short code for this table (e.g. L for Sales or P for Purchase)
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            // Module and short code are fixed values shared by every table in the System database.
            get { return "Y"; }
        }

        /// <summary>
        /// Returns the caption of this table
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get { return "System Preferences"; }
        }

        /// <summary>
        /// Returns the name of this table (e.g. Cust)
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get { return "seqsys"; }
        }

        /// <summary>
        /// Returns whether this table is available for the design of Extensible Reports
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            // Both report flags are true, so this table is offered in Extensible Report and
            // Reporting Services design.
            get { return true; }
        }

        /// <summary>
        /// Returns whether this table is available for the design of Reports in Reporting Services
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        /// <summary>
        /// Returns a list of tables that this table joins from
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps only the joins in which this instance is the child, compared by reference.
                // ToList takes a snapshot, so joins added later through AddJoin do not show up in
                // a collection that was already returned.
                return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Returns a list of tables that join from this table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins, keeping joins in which this instance is the parent. A
                // join whose ParentTable and ChildTable are both this table appears in both lists.
                return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Registers a join with the parent
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Joins are appended as given, with no check for null or duplicates. Registering the
            // same join twice makes it appear twice in Joins, ParentJoins and ChildJoins.
            this._joins.Add(join);
        }

        /// <summary>
        /// Add fields to the collection
        /// </summary>
        private void InitialiseFieldList()
        {
            this._fields = new List<IDataDictionaryField>();

            // Fields are listed in the order they are added here, and consumers see that order.
            // Each entry takes a column name, two caption strings (identical for every field in
            // this table) and a data type.
            this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateOnly));

            this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateOnly));

            // The row key for this table, listed among the audit columns rather than first.
            this._fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Integer));
            
            this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));

            this._fields.Add(new DataDictionaryAssistantField("sy_fundec", "Foreign Unit Decimal", "Foreign Unit Decimal", FieldDataTypes.Flag));

            this._fields.Add(new DataDictionaryAssistantField("sy_grperm", "Use Group Permissions", "Use Group Permissions", FieldDataTypes.Flag));

            this._fields.Add(new DataDictionaryAssistantField("sy_in_use", "System In Use", "System In Use", FieldDataTypes.Flag));

            this._fields.Add(new DataDictionaryAssistantField("sy_jccnt", "Contract Description", "Contract Description", FieldDataTypes.Character));

            this._fields.Add(new DataDictionaryAssistantField("sy_jcdept", "Department Description", "Department Description", FieldDataTypes.Character));

            this._fields.Add(new DataDictionaryAssistantField("sy_jcjob", "Job Description", "Job Description", FieldDataTypes.Character));

            this._fields.Add(new DataDictionaryAssistantField("sy_jcphs", "Phase Description", "Phase Description", FieldDataTypes.Character));

            this._fields.Add(new DataDictionaryAssistantField("sy_loguser", "Log User", "Log User", FieldDataTypes.Flag));

            // Retention and interval settings such as this one are declared Numeric, not Integer,
            // so any generated code for them uses the numeric type.
            this._fields.Add(new DataDictionaryAssistantField("sy_msdays", "Mobile Orders Retain", "Mobile Orders Retain", FieldDataTypes.Numeric));

            this._fields.Add(new DataDictionaryAssistantField("sy_msitvl", "PWX Mobile Orders interval", "PWX Mobile Orders interval", FieldDataTypes.Numeric));

            this._fields.Add(new DataDictionaryAssistantField("sy_nljob", "AdvNL Dept Description", "AdvNL Dept Description", FieldDataTypes.Character));

            this._fields.Add(new DataDictionaryAssistantField("sy_nlproj", "AdvNL Project Description", "AdvNL Project Description", FieldDataTypes.Character));

            this._fields.Add(new DataDictionaryAssistantField("sy_nsdefn", "Def Num Notif Units", "Def Num Notif Units", FieldDataTypes.Numeric));

            this._fields.Add(new DataDictionaryAssistantField("sy_nsdefu", "Def Notif Unit", "Def Notif Unit", FieldDataTypes.Character));

            this._fields.Add(new DataDictionaryAssistantField("sy_nswarn1", "Notification First Warning", "Notification First Warning", FieldDataTypes.Numeric));

            this._fields.Add(new DataDictionaryAssistantField("sy_nswarn2", "Notification Second Warning", "Notification Second Warning", FieldDataTypes.Numeric));

            // The PDF settings are two flags plus one numeric option value, so sy_pdffval holds a
            // choice among settings rather than a yes/no.
            this._fields.Add(new DataDictionaryAssistantField("sy_pdfdrv", "PDF Printer Flag", "PDF Printer Flag", FieldDataTypes.Flag));

            this._fields.Add(new DataDictionaryAssistantField("sy_pdffont", "PDF Font Full Embedding", "PDF Font Full Embedding", FieldDataTypes.Flag));

            this._fields.Add(new DataDictionaryAssistantField("sy_pdffval", "PDF Printer-Set File Name Opt.", "PDF Printer-Set File Name Opt.", FieldDataTypes.Numeric));

            this._fields.Add(new DataDictionaryAssistantField("sy_pssitvl", "PWX Request Interval", "PWX Request Interval", FieldDataTypes.Numeric));

            this._fields.Add(new DataDictionaryAssistantField("sy_pwdays", "Password Expiry Days", "Password Expiry Days", FieldDataTypes.Numeric));

            this._fields.Add(new DataDictionaryAssistantField("sy_pwxdays", "PWX Retention Days", "PWX Retention Days", FieldDataTypes.Numeric));

            // Typed as a date even though the caption reads like a yes/no setting, so generated
            // code and reports treat this column as a date.
            this._fields.Add(new DataDictionaryAssistantField("sy_rcdate", "Reverse Charge Applicable", "Reverse Charge Applicable", FieldDataTypes.DateOnly));

            this._fields.Add(new DataDictionaryAssistantField("sy_rclimit", "De-minimis level", "De-minimis level", FieldDataTypes.Numeric));

            this._fields.Add(new DataDictionaryAssistantField("sy_results", "Maximum Search Results", "Maximum Search Results", FieldDataTypes.Numeric));

            this._fields.Add(new DataDictionaryAssistantField("sy_tsitvl", "PWX Submission Interval", "PWX Submission Interval", FieldDataTypes.Numeric));

            this._fields.Add(new DataDictionaryAssistantField("sy_txtrep", "Text Report Images", "Text Report Images", FieldDataTypes.Flag));

            this._fields.Add(new DataDictionaryAssistantField("sy_updbals", "Update Balances", "Update Balances", FieldDataTypes.Flag));

            this._fields.Add(new DataDictionaryAssistantField("sy_uselogs", "Use User & Event Logs", "Use User & Event Logs", FieldDataTypes.Flag));

            this._fields.Add(new DataDictionaryAssistantField("sy_wwwdef", "Web site default", "Web site default", FieldDataTypes.Character));
            
        }

        #endregion Methods
    }
}
