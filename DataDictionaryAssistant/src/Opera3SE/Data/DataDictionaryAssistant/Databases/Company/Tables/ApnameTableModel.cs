/*
 * Describes one table to a data dictionary: its fixed module, caption and table name, two
 * availability flags, its columns and its joins. The column list is built on the first read of
 * Fields and reused after that. The owning code adds joins through AddJoin. Parent and child joins
 * are then picked out of that single list by checking which end of each join is this instance.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Every member except Fields is an explicit interface implementation, so callers can only
    /// reach it through an IDataDictionaryTable reference.
    /// </summary>
    public class ApnameTableModel : IDataDictionaryTable
    {
        #region Private members

        //Field collections
        private List<IDataDictionaryField> _fields;
        
        //Join/relationship collections
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins in both directions; the two join properties below tell them apart by
        /// filtering on which end is this table.
        /// </summary>
        private readonly List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();


        #endregion

        #region Constructor

        /// <summary>
        /// The parent database is stored without any check and is returned as-is by the Database
        /// property.
        /// </summary>
        internal ApnameTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        //Method for adding join/relationship objects to this table
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // There is no duplicate check, so adding the same join twice makes it appear twice in
            // Joins and in whichever filtered view matches it.
            _joins.Add(join);
        }

        #endregion

        #region Properties

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        /// <summary>
        /// Returns the list itself rather than a copy, so joins added later also show up in a
        /// collection obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        #endregion

        #region IDataDictionaryTable members

        /// <summary>
        /// These values are constants, identical for every instance of this table model.
        /// </summary>
        string IDataDictionaryTable.Module => "Cashbook";
        string IDataDictionaryTable.ModuleShortCode => "A";
        string IDataDictionaryTable.Caption => "Payee Names";
        string IDataDictionaryTable.TableName => "apname";

        /// <summary>
        /// Both availability flags are hard-coded to true.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Only the first read pays for building the list; later reads find it already set.
                if (_fields == null) InitialiseFieldList();
                // Each read creates a new read-only wrapper, but every wrapper is a view over the
                // same underlying list.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Keeps joins where this table is the child, meaning joins that lead up to a parent.
        /// Comparing interface references with == tests reference identity. ToList takes a
        /// snapshot, so joins added afterwards do not appear in a collection already returned.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Mirrors ParentJoins from the other end. A join whose parent and child are both this
        /// table would appear in both views.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        #endregion

        #region Private methods

        private void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of column name. Calls with three arguments
            // pass no data type, while the last five columns state theirs explicitly.
            _fields = new List<IDataDictionaryField>();

            
            _fields.Add(new DataDictionaryAssistantField("an_addr1", "Address Line 1", "Address Line 1"));
            _fields.Add(new DataDictionaryAssistantField("an_addr2", "Address Line 2", "Address Line 2"));
            _fields.Add(new DataDictionaryAssistantField("an_addr3", "Address Line 3", "Address Line 3"));
            _fields.Add(new DataDictionaryAssistantField("an_addr4", "Address Line 4", "Address Line 4"));
            _fields.Add(new DataDictionaryAssistantField("an_atpycd", "Bank Ref.", "Bank Ref."));
            _fields.Add(new DataDictionaryAssistantField("an_bic", "BIC", "BIC"));
            _fields.Add(new DataDictionaryAssistantField("an_bsname", "BACS Ref.", "BACS Ref."));
            _fields.Add(new DataDictionaryAssistantField("an_bsref", "Ref/Roll No.", "Ref/Roll No."));
            _fields.Add(new DataDictionaryAssistantField("an_contact", "Contact", "Contact"));
            _fields.Add(new DataDictionaryAssistantField("an_email", "Payee Email", "Payee Email"));
            _fields.Add(new DataDictionaryAssistantField("an_faxno", "Facsimile", "Facsimile"));
            _fields.Add(new DataDictionaryAssistantField("an_iban", "IBAN", "IBAN"));
            _fields.Add(new DataDictionaryAssistantField("an_key1", "Key 1 Field", "Key 1 Field"));
            _fields.Add(new DataDictionaryAssistantField("an_key2", "Key 2 Field", "Key 2 Field"));
            _fields.Add(new DataDictionaryAssistantField("an_key3", "Key 3 Field", "Key 3 Field"));
            _fields.Add(new DataDictionaryAssistantField("an_key4", "Key 4 Field", "Key 4 Field"));
            _fields.Add(new DataDictionaryAssistantField("an_name", "Name", "Name"));
            _fields.Add(new DataDictionaryAssistantField("an_number", "Account No", "Account No"));
            _fields.Add(new DataDictionaryAssistantField("an_payee", "Payee", "Payee"));
            _fields.Add(new DataDictionaryAssistantField("an_pstcode", "Post Code", "Post Code"));
            _fields.Add(new DataDictionaryAssistantField("an_sepayee", "SEPA Payee Name", "SEPA Payee Name"));
            _fields.Add(new DataDictionaryAssistantField("an_sepctry", "SEPA Country Code", "SEPA Country Code"));
            _fields.Add(new DataDictionaryAssistantField("an_seppstc", "SEPA Post Code", "SEPA Post Code"));
            _fields.Add(new DataDictionaryAssistantField("an_sepstnm", "Street Name", "Street Name"));
            _fields.Add(new DataDictionaryAssistantField("an_septown", "City/Town", "City/Town"));
            _fields.Add(new DataDictionaryAssistantField("an_sort", "Sort Code", "Sort Code"));
            _fields.Add(new DataDictionaryAssistantField("an_teleno", "Telephone", "Telephone"));
            _fields.Add(new DataDictionaryAssistantField("an_wwwpage", "Payee Web Site", "Payee Web Site"));
            // From here on, each column carries an explicit type: date-time for the created and
            // modified stamps, UUID for id, memo for sq_memo and int for state.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.EfwDateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.EfwDateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.EfwUUID));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Memo", "Memo", FieldDataTypes.EfwMemo));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.EfwInt));
        }

        #endregion

    }
}
