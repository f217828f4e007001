/*
 * Describes one company-database table to the data dictionary: fixed metadata, a lazily built list
 * of column definitions and a set of joins. The owning database passes itself to the internal
 * constructor and registers joins through AddJoin. Fields builds its list on first read and reuses
 * it afterwards. The ParentJoins and ChildJoins views are recomputed from the shared join list on
 * every read, so they reflect joins added at any time before the read.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Represents a table in an Opera company database.
    /// </summary>
    public class IwxheadTableModel : IDataDictionaryTable
    {
        #region Members

        /// <summary>
        /// The field list.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// The pointer to the parent <see cref="IDataDictionaryDatabase"/>.
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// The list of <see cref="IDataDictionaryJoin"/>'s describing the join information.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="parentDatabase">The parent <see cref="IDataDictionaryDatabase"/>.</param>
        internal IwxheadTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // Stored as given without a null check, so the explicit Database property returns
            // exactly what the creator passed, including null.
            _database = parentDatabase;
        }

        /// <summary>
        /// Adds a new join to this set.
        /// </summary>
        /// <param name="join">The join to be added.</param>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Appends with no duplicate or direction check, so registering the same join twice
            // makes it appear twice in Joins and in whichever filtered view matches it.
            _joins.Add(join);
        }

        #endregion

        #region IDataDictionaryTable Members

        /// <summary>
        /// Gets the table's fields.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read of Fields builds the column list; later reads skip this and
                // return the same underlying list, so InitialiseFieldList runs once per instance
                // here.
                if (_fields == null)
                    InitialiseFieldList();

                // Each read wraps the same list in a new read-only view, so callers can enumerate
                // the fields but cannot add or remove them.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the table's parent database information.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// A read-only enumerable list of <see cref="IDataDictionaryJoin"/> objects.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live join list itself rather than a copy, so joins added later through
            // AddJoin also show up in a collection a caller obtained earlier.
            get { return _joins; }
        }

        /// <summary>
        /// Gets the Opera module name.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Web Xchange"; }
        }

        /// <summary>
        /// Gets the module short code for this table.
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            // A verbatim string holding a single backslash character; the @ prefix keeps it from
            // being read as an escape.
            get { return @"\"; }
        }

        /// <summary>
        /// Gets the table's friendly name.
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get { return "Mobile Order Header"; }
        }

        /// <summary>
        /// Gets the table's actual DBF name.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get { return "iwxhead"; }
        }

        /// <summary>
        /// Returns whether the table is accessible from Crystal Reports XI R2 (XRL16.509.1).
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            // Both reporting-availability flags are fixed to false for this table, whatever joins
            // or fields it has.
            get { return false; }
        }

        /// <summary>
        /// Returns whether the table is accessible from Microsoft Sql Server Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Gets a read-only enumerable list of joins where this table is the child.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Keeps joins whose ChildTable is this exact instance, compared by reference rather
            // than equality, and copies them into a new list on each read. With one join whose
            // ChildTable is this and another whose ParentTable is this, only the first is returned
            // here; a join naming this table on both sides appears here and in ChildJoins.
            get { return _joins.Where(j => ReferenceEquals(j.ChildTable, this)).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Gets a read-only enumerable list of joins where this table is the parent.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Mirror of ParentJoins: selects joins whose ParentTable is this same object by
            // reference, building a fresh list on every read, so a different table instance with
            // the same name never matches.
            get { return _joins.Where(j => ReferenceEquals(j.ParentTable, this)).ToList().AsReadOnly(); }
        }

        #endregion

        #region Field List

        /// <summary>
        /// Initialises the field list.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Called only from the Fields getter while _fields is null; the order of the Add calls
            // below is the order callers see in Fields, and the entries are listed alphabetically
            // by column name.
            _fields = new List<IDataDictionaryField>();
			// Each entry passes the column name first, then two text arguments that are identical
			// for every column in this table, then the data type.
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			// The id column is the only one typed as Autoincrement in this table.
			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Autoincrement));
			_fields.Add(new DataDictionaryAssistantField("ii_account", "Account", "Account", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_addpc", "Post code", "Post code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_addr1", "Address line 1", "Address line 1", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_addr2", "Address line 2", "Address line 2", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_addr3", "Address line 3", "Address line 3", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_addr4", "Address line 4", "Address line 4", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_cmt", "Comment", "Comment", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_custref", "Customer reference", "Customer reference", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_date", "Date", "Date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ii_delad1", "Delivery addr. line 1", "Delivery addr. line 1", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_delad2", "Delivery addr. line 2", "Delivery addr. line 2", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_delad3", "Delivery addr. line 3", "Delivery addr. line 3", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_delad4", "Delivery addr. line 4", "Delivery addr. line 4", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_delad5", "Delivery addr. line 5", "Delivery addr. line 5", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_deladpc", "Del. addr. post code", "Del. addr. post code", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_doc", "Document number", "Document number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_due", "Due date", "Due date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("ii_exvat", "Total exc. VAT", "Total exc. VAT", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("ii_hidden", "Hidden on device", "Hidden on device", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("ii_ldovr", "Line disc. ovr.", "Line disc. ovr.", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("ii_lpovr", "Line price ovr.", "Line price ovr.", FieldDataTypes.Boolean));
			// ii_memo is the only Memo-typed column here.
			_fields.Add(new DataDictionaryAssistantField("ii_memo", "Memo", "Memo", FieldDataTypes.Memo));
			_fields.Add(new DataDictionaryAssistantField("ii_name", "Customer name", "Customer name", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_narr1", "Narrative line 1", "Narrative line 1", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_narr2", "Narrative line 2", "Narrative line 2", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_odisc", "Overall disc.", "Overall disc.", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("ii_odovr", "Overall disc. ovr.", "Overall disc. ovr.", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("ii_oodisc", "Orig. overall disc.", "Orig. overall disc.", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("ii_osdays1", "Original sett1 days", "Original sett1 days", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("ii_osdays2", "Original sett2 days", "Original sett2 days", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("ii_osdis1", "Original sett1 disc.", "Original sett1 disc.", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("ii_osdis2", "Original sett2 disc.", "Original sett2 disc.", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("ii_overval", "Overall Disc. Value", "Overall Disc. Value", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("ii_raised", "Raised By", "Raised By", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ii_s1ovr", "Sett1. disc. ovr.", "Sett1. disc. ovr.", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("ii_s2ovr", "Sett2. disc. ovr.", "Sett2. disc. ovr.", FieldDataTypes.Boolean));
			// ii_said is typed Double even though its captions describe an identifier.
			_fields.Add(new DataDictionaryAssistantField("ii_said", "Sales App ID", "Sales App ID", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("ii_sd1ovr", "Sett1. Days ovr.", "Sett1. Days ovr.", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("ii_sd2ovr", "Sett2. Days ovr.", "Sett2. Days ovr.", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("ii_sdays1", "Sett1 disc. Days", "Sett1 disc. Days", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("ii_sdays2", "Sett2 disc. Days", "Sett2 disc. Days", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("ii_sdis1", "Sett1 disc.", "Sett1 disc.", FieldDataTypes.Double));
			_fields.Add(new DataDictionaryAssistantField("ii_sdis2", "Sett2 disc.", "Sett2 disc.", FieldDataTypes.Double));
			// ii_status comes from a helper rather than an inline constructor because it also
			// carries shortlist values, and it is added here to keep its alphabetical position
			// between ii_sdis2 and sq_amdate.
			_fields.Add(Field_ii_status());
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment date", "Amendment date", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation date", "Creation date", FieldDataTypes.Date));
			// The state column is the only one typed as BinaryData and closes the list.
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.BinaryData));
        }
        
		#region Field Definitions

        /// <summary>
        /// Field definition for "ii_status"
        /// </summary>
        private DataDictionaryAssistantField Field_ii_status()
        {
            // The status column is numeric, but its shortlist values below are given as text
            // codes.
            DataDictionaryAssistantField newField = new DataDictionaryAssistantField("ii_status", "Mobile order status", "Mobile order status", FieldDataTypes.Double);
            // Each shortlist entry passes a value code (here with a trailing space), an
            // identifier-style name, and two descriptions that start with a leading space; only
            // codes 2, 3 and 4 are defined, so other stored numbers have no shortlist entry.
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2 ", "AwaitingImportRejection", " Awaiting import/rejection", " Awaiting import/rejection"));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3 ", "HasBeenImportedIntoOpera3IeProgressedToADocument", " Has been imported (into Opera 3) ie progressed to a document.", " Has been imported (into Opera 3) ie progressed to a document."));
            newField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4 ", "HasBeenRejectedIeNotImported", " Has been rejected (ie not imported)", " Has been rejected (ie not imported)"));
            // Returned fully populated, so the caller only needs to add it to the field list.
            return newField;
        }

		#endregion

		#endregion
    }
}
